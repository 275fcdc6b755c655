/*
 * Forwards a fragment's resume and pause events to its view model. The base adapter handles each
 * event first, then the view model's Resume or Pause is called. A fragment without a view model is
 * skipped.
 */
using System;
using MvvmCross.Droid.Shared.Fragments;
using MvvmCross.Droid.Shared.Fragments.EventSource;
using MvvmCross.Droid.Support.V4.EventSource;
using Events.Android.Views;

namespace Events.Android
{
	public class LifecycleFragmentViewAdapter : MvxBaseFragmentAdapter
	{
		public LifecycleFragmentViewAdapter(IMvxEventSourceFragment fragment)
			: base(fragment)
		{
		}

		protected override void HandleResumeCalled(object sender, EventArgs e)
		{
			base.HandleResumeCalled(sender, e);

			// GetMxvViewModel returns null when the fragment has no view model or when it is not a
			// BaseViewModel, and the null-conditional call absorbs both cases.
			var viewModel = FragmentViewAdaptersExtension.GetMxvViewModel(Fragment);
			viewModel?.Resume();
		}

		protected override void HandlePauseCalled(object sender, EventArgs e)
		{
			base.HandlePauseCalled(sender, e);

			var viewModel = FragmentViewAdaptersExtension.GetMxvViewModel(Fragment);
			viewModel?.Pause();
		}
	}
}
