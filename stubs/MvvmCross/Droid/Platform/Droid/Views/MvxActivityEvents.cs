// Stand-in for MvvmCross 4's activity event sources (MvvmCross.Platform.Droid.Views): activities that tell their
// lifecycle through events, adapters that listen to them, and the lifetime listener.
using System;
using Android.App;
using Android.Content;
using Android.OS;
using MvvmCross.Platform.Core;

namespace MvvmCross.Platform.Droid.Views
{
	public interface IMvxDisposeSource
	{
		event EventHandler DisposeCalled;
	}

	public class MvxStartActivityForResultParameters
	{
		public MvxStartActivityForResultParameters(Intent intent, int requestCode)
		{
			Intent = intent;
			RequestCode = requestCode;
		}

		public Intent Intent { get; private set; }
		public int RequestCode { get; private set; }
	}

	public class MvxActivityResultParameters
	{
		public MvxActivityResultParameters(int requestCode, Result resultCode, Intent data)
		{
			RequestCode = requestCode;
			ResultCode = resultCode;
			Data = data;
		}

		public int RequestCode { get; private set; }
		public Result ResultCode { get; private set; }
		public Intent Data { get; private set; }
	}

	public class MvxIntentResultEventArgs : EventArgs
	{
		public MvxIntentResultEventArgs(int requestCode, Result resultCode, Intent data)
		{
			RequestCode = requestCode;
			ResultCode = resultCode;
			Data = data;
		}

		public int RequestCode { get; private set; }
		public Result ResultCode { get; private set; }
		public Intent Data { get; private set; }
	}

	public interface IMvxIntentResultSink
	{
		void OnResult(MvxIntentResultEventArgs result);
	}

	public interface IMvxIntentResultSource
	{
		event EventHandler<MvxIntentResultEventArgs> Result;
	}

	/// <summary>
	/// Routes activity results from the activities to whoever listens for them.
	/// </summary>
	public class MvxIntentResultSink : IMvxIntentResultSink, IMvxIntentResultSource
	{
		public event EventHandler<MvxIntentResultEventArgs> Result;

		public void OnResult(MvxIntentResultEventArgs result)
		{
			Result?.Invoke(this, result);
		}
	}

	public interface IMvxEventSourceActivity : IMvxDisposeSource
	{
		event EventHandler<MvxValueEventArgs<Bundle>> CreateWillBeCalled;
		event EventHandler<MvxValueEventArgs<Bundle>> CreateCalled;
		event EventHandler DestroyCalled;
		event EventHandler<MvxValueEventArgs<Intent>> NewIntentCalled;
		event EventHandler ResumeCalled;
		event EventHandler PauseCalled;
		event EventHandler StartCalled;
		event EventHandler RestartCalled;
		event EventHandler StopCalled;
		event EventHandler<MvxValueEventArgs<Bundle>> SaveInstanceStateCalled;
		event EventHandler<MvxValueEventArgs<MvxStartActivityForResultParameters>> StartActivityForResultCalled;
		event EventHandler<MvxValueEventArgs<MvxActivityResultParameters>> ActivityResultCalled;
	}

	/// <summary>
	/// Listens to an event-source activity; each event calls an overridable method.
	/// </summary>
	public class MvxBaseActivityAdapter
	{
		private readonly IMvxEventSourceActivity _eventSource;

		public MvxBaseActivityAdapter(IMvxEventSourceActivity eventSource)
		{
			_eventSource = eventSource;
			eventSource.CreateCalled += EventSourceOnCreateCalled;
			eventSource.CreateWillBeCalled += EventSourceOnCreateWillBeCalled;
			eventSource.StartCalled += EventSourceOnStartCalled;
			eventSource.RestartCalled += EventSourceOnRestartCalled;
			eventSource.ResumeCalled += EventSourceOnResumeCalled;
			eventSource.PauseCalled += EventSourceOnPauseCalled;
			eventSource.StopCalled += EventSourceOnStopCalled;
			eventSource.DestroyCalled += EventSourceOnDestroyCalled;
			eventSource.DisposeCalled += EventSourceOnDisposeCalled;
			eventSource.SaveInstanceStateCalled += EventSourceOnSaveInstanceStateCalled;
			eventSource.NewIntentCalled += EventSourceOnNewIntentCalled;
			eventSource.ActivityResultCalled += EventSourceOnActivityResultCalled;
			eventSource.StartActivityForResultCalled += EventSourceOnStartActivityForResultCalled;
		}

		protected Activity Activity
		{
			get { return _eventSource as Activity; }
		}

		protected virtual void EventSourceOnDisposeCalled(object sender, EventArgs e)
		{
			_eventSource.CreateCalled -= EventSourceOnCreateCalled;
			_eventSource.CreateWillBeCalled -= EventSourceOnCreateWillBeCalled;
			_eventSource.StartCalled -= EventSourceOnStartCalled;
			_eventSource.RestartCalled -= EventSourceOnRestartCalled;
			_eventSource.ResumeCalled -= EventSourceOnResumeCalled;
			_eventSource.PauseCalled -= EventSourceOnPauseCalled;
			_eventSource.StopCalled -= EventSourceOnStopCalled;
			_eventSource.DestroyCalled -= EventSourceOnDestroyCalled;
			_eventSource.DisposeCalled -= EventSourceOnDisposeCalled;
			_eventSource.SaveInstanceStateCalled -= EventSourceOnSaveInstanceStateCalled;
			_eventSource.NewIntentCalled -= EventSourceOnNewIntentCalled;
			_eventSource.ActivityResultCalled -= EventSourceOnActivityResultCalled;
			_eventSource.StartActivityForResultCalled -= EventSourceOnStartActivityForResultCalled;
		}

		protected virtual void EventSourceOnCreateWillBeCalled(object sender, MvxValueEventArgs<Bundle> e)
		{
		}

		protected virtual void EventSourceOnCreateCalled(object sender, MvxValueEventArgs<Bundle> eventArgs)
		{
		}

		protected virtual void EventSourceOnStartCalled(object sender, EventArgs eventArgs)
		{
		}

		protected virtual void EventSourceOnRestartCalled(object sender, EventArgs eventArgs)
		{
		}

		protected virtual void EventSourceOnResumeCalled(object sender, EventArgs eventArgs)
		{
		}

		protected virtual void EventSourceOnPauseCalled(object sender, EventArgs eventArgs)
		{
		}

		protected virtual void EventSourceOnStopCalled(object sender, EventArgs eventArgs)
		{
		}

		protected virtual void EventSourceOnDestroyCalled(object sender, EventArgs eventArgs)
		{
		}

		protected virtual void EventSourceOnSaveInstanceStateCalled(object sender, MvxValueEventArgs<Bundle> bundleArgs)
		{
		}

		protected virtual void EventSourceOnNewIntentCalled(object sender, MvxValueEventArgs<Intent> e)
		{
		}

		protected virtual void EventSourceOnActivityResultCalled(object sender, MvxValueEventArgs<MvxActivityResultParameters> e)
		{
		}

		protected virtual void EventSourceOnStartActivityForResultCalled(object sender, MvxValueEventArgs<MvxStartActivityForResultParameters> e)
		{
		}
	}

	/// <summary>
	/// Raises the events of an event-source activity (shared by the activity bases).
	/// </summary>
	public sealed class MvxActivityEventRaiser
	{
		public EventHandler<MvxValueEventArgs<Bundle>> CreateWillBeCalled;
		public EventHandler<MvxValueEventArgs<Bundle>> CreateCalled;
		public EventHandler DestroyCalled;
		public EventHandler<MvxValueEventArgs<Intent>> NewIntentCalled;
		public EventHandler ResumeCalled;
		public EventHandler PauseCalled;
		public EventHandler StartCalled;
		public EventHandler RestartCalled;
		public EventHandler StopCalled;
		public EventHandler DisposeCalled;
		public EventHandler<MvxValueEventArgs<Bundle>> SaveInstanceStateCalled;
		public EventHandler<MvxValueEventArgs<MvxStartActivityForResultParameters>> StartActivityForResultCalled;
		public EventHandler<MvxValueEventArgs<MvxActivityResultParameters>> ActivityResultCalled;

		public static void Raise(EventHandler handler, object sender)
		{
			handler?.Invoke(sender, EventArgs.Empty);
		}

		public static void Raise<T>(EventHandler<MvxValueEventArgs<T>> handler, object sender, T value)
		{
			handler?.Invoke(sender, new MvxValueEventArgs<T>(value));
		}
	}
}
