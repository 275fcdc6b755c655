/*
 * Segmented container fragment that, after the base class handles a segment switch, starts
 * tracking in the entered fragment's view model and finishes it in the one being left.
 */
using Android.Runtime;
using MvvmCross.Droid.Shared.Attributes;
using Events.ViewModels;

namespace Events.Android.Views
{
	[MvxFragmentAttribute (typeof(MainMenuViewModel), Resource.Id.content_frame, false)]
	[Register ("events.android.views.SimpleSegmentedView")]
	internal sealed class SimpleSegmentedView : ObservableSegmentedView<SegmentedViewModel>
	{
		public SimpleSegmentedView ()
		{
		}

		public override void OnEnterFragment (BaseFragmentView fragment)
		{
			base.OnEnterFragment (fragment);
			fragment.ViewModel.StartTracking ();
		}

		public override void OnLeaveFragment (BaseFragmentView fragment)
		{
			base.OnLeaveFragment (fragment);
			fragment.ViewModel.FinishTracking ();
		}
	}
}
