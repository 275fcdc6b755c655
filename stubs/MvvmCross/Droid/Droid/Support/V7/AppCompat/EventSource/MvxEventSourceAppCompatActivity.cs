// Stand-in for MvvmCross 4's event-source AppCompat activity (MvvmCross.Droid.Support.V7.AppCompat.EventSource): an
// AppCompatActivity that tells its lifecycle through the IMvxEventSourceActivity events.
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Droid.Views;

namespace MvvmCross.Droid.Support.V7.AppCompat.EventSource
{
	public abstract class MvxEventSourceAppCompatActivity : AppCompatActivity, IMvxEventSourceActivity
	{
		private readonly MvxActivityEventRaiser _events = new MvxActivityEventRaiser();

		protected MvxEventSourceAppCompatActivity()
		{
		}

		protected MvxEventSourceAppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public event EventHandler<MvxValueEventArgs<Bundle>> CreateWillBeCalled { add { _events.CreateWillBeCalled += value; } remove { _events.CreateWillBeCalled -= value; } }
		public event EventHandler<MvxValueEventArgs<Bundle>> CreateCalled { add { _events.CreateCalled += value; } remove { _events.CreateCalled -= value; } }
		public event EventHandler DestroyCalled { add { _events.DestroyCalled += value; } remove { _events.DestroyCalled -= value; } }
		public event EventHandler<MvxValueEventArgs<Intent>> NewIntentCalled { add { _events.NewIntentCalled += value; } remove { _events.NewIntentCalled -= value; } }
		public event EventHandler ResumeCalled { add { _events.ResumeCalled += value; } remove { _events.ResumeCalled -= value; } }
		public event EventHandler PauseCalled { add { _events.PauseCalled += value; } remove { _events.PauseCalled -= value; } }
		public event EventHandler StartCalled { add { _events.StartCalled += value; } remove { _events.StartCalled -= value; } }
		public event EventHandler RestartCalled { add { _events.RestartCalled += value; } remove { _events.RestartCalled -= value; } }
		public event EventHandler StopCalled { add { _events.StopCalled += value; } remove { _events.StopCalled -= value; } }
		public event EventHandler DisposeCalled { add { _events.DisposeCalled += value; } remove { _events.DisposeCalled -= value; } }
		public event EventHandler<MvxValueEventArgs<Bundle>> SaveInstanceStateCalled { add { _events.SaveInstanceStateCalled += value; } remove { _events.SaveInstanceStateCalled -= value; } }
		public event EventHandler<MvxValueEventArgs<MvxStartActivityForResultParameters>> StartActivityForResultCalled { add { _events.StartActivityForResultCalled += value; } remove { _events.StartActivityForResultCalled -= value; } }
		public event EventHandler<MvxValueEventArgs<MvxActivityResultParameters>> ActivityResultCalled { add { _events.ActivityResultCalled += value; } remove { _events.ActivityResultCalled -= value; } }

		protected override void OnCreate(Bundle bundle)
		{
			MvxActivityEventRaiser.Raise(_events.CreateWillBeCalled, this, bundle);
			base.OnCreate(bundle);
			MvxActivityEventRaiser.Raise(_events.CreateCalled, this, bundle);
		}

		protected override void OnNewIntent(Intent intent)
		{
			base.OnNewIntent(intent);
			MvxActivityEventRaiser.Raise(_events.NewIntentCalled, this, intent);
		}

		protected override void OnResume()
		{
			base.OnResume();
			MvxActivityEventRaiser.Raise(_events.ResumeCalled, this);
		}

		protected override void OnPause()
		{
			MvxActivityEventRaiser.Raise(_events.PauseCalled, this);
			base.OnPause();
		}

		protected override void OnStart()
		{
			base.OnStart();
			MvxActivityEventRaiser.Raise(_events.StartCalled, this);
		}

		protected override void OnRestart()
		{
			base.OnRestart();
			MvxActivityEventRaiser.Raise(_events.RestartCalled, this);
		}

		protected override void OnStop()
		{
			MvxActivityEventRaiser.Raise(_events.StopCalled, this);
			base.OnStop();
		}

		protected override void OnDestroy()
		{
			MvxActivityEventRaiser.Raise(_events.DestroyCalled, this);
			base.OnDestroy();
		}

		protected override void OnSaveInstanceState(Bundle outState)
		{
			MvxActivityEventRaiser.Raise(_events.SaveInstanceStateCalled, this, outState);
			base.OnSaveInstanceState(outState);
		}

		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			MvxActivityEventRaiser.Raise(_events.ActivityResultCalled, this, new MvxActivityResultParameters(requestCode, resultCode, data));
			base.OnActivityResult(requestCode, resultCode, data);
		}

		public override void StartActivityForResult(Intent intent, int requestCode)
		{
			MvxActivityEventRaiser.Raise(_events.StartActivityForResultCalled, this, new MvxStartActivityForResultParameters(intent, requestCode));
			base.StartActivityForResult(intent, requestCode);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				MvxActivityEventRaiser.Raise(_events.DisposeCalled, this);
			base.Dispose(disposing);
		}
	}
}
