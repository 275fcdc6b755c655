/*
 * A segmented fragment in the main menu container that reports each child segment's view model to
 * its own view model, both when a segment is created and after state restore. When a child
 * fragment is entered or left, tracking starts or finishes on that child's view model.
 */
using Android.OS;
using Android.Runtime;
using Events.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Shared.Fragments;

namespace Events.Android.Views
{
    [MvxFragment(typeof(MainMenuViewModel), Resource.Id.mainFragmentContainer, false)]
    [Register("events.android.views.MintAttendeesView")]
    internal sealed class MintAttendeesView : ObservableSegmentedView<MintAttendeesViewModel>
    {
        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);
            // Restored child fragments are registered again, so the view model once more knows
            // every segment view model that belongs to an MvvmCross fragment view.
            foreach (var frag in this.ChildFragmentManager.Fragments)
            {
                if (frag is IMvxFragmentView)
                {
                    this.ViewModel.OnSegmentedViewModelCreated((frag as IMvxFragmentView).ViewModel);
                }
            }
        }

        protected override void OnSegmentedViewModelCreated(IMvxViewModel viewModel)
        {
            base.OnSegmentedViewModelCreated(viewModel);
            this.ViewModel.OnSegmentedViewModelCreated(viewModel);
        }

        public override void OnEnterFragment(BaseFragmentView fragment)
        {
            base.OnEnterFragment(fragment);
            ((BaseTrackableViewModel)fragment.ViewModel).StartTracking();
        }

        public override void OnLeaveFragment(BaseFragmentView fragment)
        {
            base.OnLeaveFragment(fragment);
            ((BaseTrackableViewModel)fragment.ViewModel).FinishTracking();
        }
    }
}
