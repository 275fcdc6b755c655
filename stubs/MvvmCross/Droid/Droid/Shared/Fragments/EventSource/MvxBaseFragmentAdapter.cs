// Stand-in for MvvmCross 4's fragment event sources (MvvmCross.Droid.Shared.Fragments.EventSource): fragments that
// tell their lifecycle through events, the adapters listening to them, and the one that binds a fragment view.
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Platform;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Droid.Views;
using MvvmCross.Platform.Platform;
using Fragment = Android.Support.V4.App.Fragment;

namespace MvvmCross.Droid.Shared.Fragments.EventSource
{
	public class MvxCreateViewParameters
	{
		public MvxCreateViewParameters(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			Inflater = inflater;
			Container = container;
			SavedInstanceState = savedInstanceState;
		}

		public LayoutInflater Inflater { get; private set; }
		public ViewGroup Container { get; private set; }
		public Bundle SavedInstanceState { get; private set; }
	}

	public interface IMvxEventSourceFragment : IMvxDisposeSource
	{
		event EventHandler<MvxValueEventArgs<Context>> AttachCalled;
		event EventHandler<MvxValueEventArgs<Bundle>> CreateWillBeCalled;
		event EventHandler<MvxValueEventArgs<Bundle>> CreateCalled;
		event EventHandler<MvxValueEventArgs<MvxCreateViewParameters>> CreateViewCalled;
		event EventHandler StartCalled;
		event EventHandler ResumeCalled;
		event EventHandler PauseCalled;
		event EventHandler StopCalled;
		event EventHandler DestroyViewCalled;
		event EventHandler DestroyCalled;
		event EventHandler DetachCalled;
		event EventHandler<MvxValueEventArgs<Bundle>> SaveInstanceStateCalled;
	}

	public class MvxBaseFragmentAdapter
	{
		private readonly IMvxEventSourceFragment _eventSource;

		public MvxBaseFragmentAdapter(IMvxEventSourceFragment eventSource)
		{
			// Unlike MvvmCross, whose fragment adapter throws an ArgumentException for a null
			// source or one that is not a Fragment, this stub subscribes without checking. A null
			// source therefore fails at the first subscription, and a source that is not a
			// Fragment leaves the Fragment property null.
			_eventSource = eventSource;
			eventSource.AttachCalled += HandleAttachCalled;
			eventSource.CreateWillBeCalled += HandleCreateWillBeCalled;
			eventSource.CreateCalled += HandleCreateCalled;
			eventSource.CreateViewCalled += HandleCreateViewCalled;
			eventSource.StartCalled += HandleStartCalled;
			eventSource.ResumeCalled += HandleResumeCalled;
			eventSource.PauseCalled += HandlePauseCalled;
			eventSource.StopCalled += HandleStopCalled;
			eventSource.DestroyViewCalled += HandleDestroyViewCalled;
			eventSource.DestroyCalled += HandleDestroyCalled;
			eventSource.DetachCalled += HandleDetachCalled;
			eventSource.SaveInstanceStateCalled += HandleSaveInstanceStateCalled;
			eventSource.DisposeCalled += HandleDisposeCalled;
		}

		protected IMvxEventSourceFragment EventSource
		{
			get { return _eventSource; }
		}

		protected Fragment Fragment
		{
			get { return _eventSource as Fragment; }
		}

		protected virtual void HandleAttachCalled(object sender, MvxValueEventArgs<Context> e)
		{
		}

		protected virtual void HandleCreateWillBeCalled(object sender, MvxValueEventArgs<Bundle> e)
		{
		}

		protected virtual void HandleCreateCalled(object sender, MvxValueEventArgs<Bundle> e)
		{
		}

		protected virtual void HandleCreateViewCalled(object sender, MvxValueEventArgs<MvxCreateViewParameters> e)
		{
		}

		protected virtual void HandleStartCalled(object sender, EventArgs e)
		{
		}

		protected virtual void HandleResumeCalled(object sender, EventArgs e)
		{
		}

		protected virtual void HandlePauseCalled(object sender, EventArgs e)
		{
		}

		protected virtual void HandleStopCalled(object sender, EventArgs e)
		{
		}

		protected virtual void HandleDestroyViewCalled(object sender, EventArgs e)
		{
		}

		protected virtual void HandleDestroyCalled(object sender, EventArgs e)
		{
		}

		protected virtual void HandleDetachCalled(object sender, EventArgs e)
		{
		}

		protected virtual void HandleSaveInstanceStateCalled(object sender, MvxValueEventArgs<Bundle> e)
		{
		}

		protected virtual void HandleDisposeCalled(object sender, EventArgs e)
		{
			_eventSource.AttachCalled -= HandleAttachCalled;
			_eventSource.CreateWillBeCalled -= HandleCreateWillBeCalled;
			_eventSource.CreateCalled -= HandleCreateCalled;
			_eventSource.CreateViewCalled -= HandleCreateViewCalled;
			_eventSource.StartCalled -= HandleStartCalled;
			_eventSource.ResumeCalled -= HandleResumeCalled;
			_eventSource.PauseCalled -= HandlePauseCalled;
			_eventSource.StopCalled -= HandleStopCalled;
			_eventSource.DestroyViewCalled -= HandleDestroyViewCalled;
			_eventSource.DestroyCalled -= HandleDestroyCalled;
			_eventSource.DetachCalled -= HandleDetachCalled;
			_eventSource.SaveInstanceStateCalled -= HandleSaveInstanceStateCalled;
			_eventSource.DisposeCalled -= HandleDisposeCalled;
		}
	}

	/// <summary>
	/// Gives a fragment view its view model when created (from the request in its arguments, else its own view
	/// model type, with saved state), a binding context over its inflater when its view is made, and saves state.
	/// </summary>
	public class MvxBindingFragmentAdapter : MvxBaseFragmentAdapter
	{
		public const string ViewModelRequestBundleKey = "__mvxViewModelRequest";

		public MvxBindingFragmentAdapter(IMvxEventSourceFragment eventSource)
			: base(eventSource)
		{
			if (!(eventSource is IMvxFragmentView))
				throw new ArgumentException("eventSource must be an IMvxFragmentView");
		}

		protected IMvxFragmentView FragmentView
		{
			get { return Fragment as IMvxFragmentView; }
		}

		protected override void HandleCreateCalled(object sender, MvxValueEventArgs<Bundle> bundleArgs)
		{
			FragmentView.EnsureSetupInitialized();
			if (Fragment.Activity != null && FragmentView.GetType().IsFragmentCacheable(Fragment.Activity.GetType()))
				Support.V4.MvxFragmentExtensions.RegisterFragmentViewToCacheIfNeeded(FragmentView, Fragment.Activity.GetType());
			MvxViewModelRequest request = null;
			var serializedRequest = Fragment.Arguments?.GetString(ViewModelRequestBundleKey);
			IMvxNavigationSerializer serializer;
			if (!string.IsNullOrEmpty(serializedRequest) && Mvx.TryResolve(out serializer))
				request = serializer.Serializer.DeserializeObject<MvxViewModelRequest>(serializedRequest);
			IMvxBundle savedState = null;
			IMvxSavedStateConverter converter;
			if (bundleArgs?.Value != null && Mvx.TryResolve(out converter))
				savedState = converter.Read(bundleArgs.Value);
			FragmentView.OnCreate(savedState, request);
		}

		protected override void HandleCreateViewCalled(object sender, MvxValueEventArgs<MvxCreateViewParameters> e)
		{
			FragmentView.EnsureBindingContextIsSet(e.Value.Inflater);
		}

		protected override void HandleSaveInstanceStateCalled(object sender, MvxValueEventArgs<Bundle> bundleArgs)
		{
			var viewModel = FragmentView.ViewModel;
			IMvxSavedStateConverter converter;
			if (viewModel != null && bundleArgs?.Value != null && Mvx.TryResolve(out converter))
				converter.Write(bundleArgs.Value, viewModel.SaveStateBundle());
		}

		protected override void HandleDestroyViewCalled(object sender, EventArgs e)
		{
			FragmentView.BindingContext?.ClearAllBindings();
		}
	}
}
