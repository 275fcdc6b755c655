// Stand-in for MvvmCross 4's support event-source fragment (MvvmCross.Droid.Support.V4.EventSource): a fragment that
// tells its lifecycle through the IMvxEventSourceFragment events.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Droid.Shared.Fragments.EventSource;
using MvvmCross.Platform.Core;
using Fragment = Android.Support.V4.App.Fragment;

namespace MvvmCross.Droid.Support.V4.EventSource
{
	public class MvxEventSourceFragment : Fragment, IMvxEventSourceFragment
	{
		protected MvxEventSourceFragment()
		{
		}

		protected MvxEventSourceFragment(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public event EventHandler<MvxValueEventArgs<Context>> AttachCalled;
		public event EventHandler<MvxValueEventArgs<Bundle>> CreateWillBeCalled;
		public event EventHandler<MvxValueEventArgs<Bundle>> CreateCalled;
		public event EventHandler<MvxValueEventArgs<MvxCreateViewParameters>> CreateViewCalled;
		public event EventHandler StartCalled;
		public event EventHandler ResumeCalled;
		public event EventHandler PauseCalled;
		public event EventHandler StopCalled;
		public event EventHandler DestroyViewCalled;
		public event EventHandler DestroyCalled;
		public event EventHandler DetachCalled;
		public event EventHandler DisposeCalled;
		public event EventHandler<MvxValueEventArgs<Bundle>> SaveInstanceStateCalled;

		public override void OnAttach(Context context)
		{
			AttachCalled?.Invoke(this, new MvxValueEventArgs<Context>(context));
			base.OnAttach(context);
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			CreateWillBeCalled?.Invoke(this, new MvxValueEventArgs<Bundle>(savedInstanceState));
			base.OnCreate(savedInstanceState);
			CreateCalled?.Invoke(this, new MvxValueEventArgs<Bundle>(savedInstanceState));
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			CreateViewCalled?.Invoke(this, new MvxValueEventArgs<MvxCreateViewParameters>(new MvxCreateViewParameters(inflater, container, savedInstanceState)));
			return base.OnCreateView(inflater, container, savedInstanceState);
		}

		public override void OnStart()
		{
			base.OnStart();
			StartCalled?.Invoke(this, EventArgs.Empty);
		}

		public override void OnResume()
		{
			base.OnResume();
			ResumeCalled?.Invoke(this, EventArgs.Empty);
		}

		public override void OnPause()
		{
			PauseCalled?.Invoke(this, EventArgs.Empty);
			base.OnPause();
		}

		public override void OnStop()
		{
			StopCalled?.Invoke(this, EventArgs.Empty);
			base.OnStop();
		}

		public override void OnDestroyView()
		{
			DestroyViewCalled?.Invoke(this, EventArgs.Empty);
			base.OnDestroyView();
		}

		public override void OnDestroy()
		{
			DestroyCalled?.Invoke(this, EventArgs.Empty);
			base.OnDestroy();
		}

		public override void OnDetach()
		{
			DetachCalled?.Invoke(this, EventArgs.Empty);
			base.OnDetach();
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			SaveInstanceStateCalled?.Invoke(this, new MvxValueEventArgs<Bundle>(outState));
			base.OnSaveInstanceState(outState);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				DisposeCalled?.Invoke(this, EventArgs.Empty);
			base.Dispose(disposing);
		}
	}
}
