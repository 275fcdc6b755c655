/*
 * Schedule container view whose enter and leave hooks start and stop tracking on the entered or
 * left fragment's view model, after the base handling has run.
 */
using Android.Runtime;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Shared.Attributes;

using Events.ViewModels;

namespace Events.Android.Views
{
    [MvxFragment(typeof(MainMenuViewModel), Resource.Id.content_frame, false), Register("events.android.views.ScheduleView")]
    internal sealed class ScheduleView : ObservableSegmentedView<ScheduleViewModel>
    {
        public ScheduleView()
        {
        }

        /// <summary>
        /// The cast requires every fragment passed here to have a view model deriving from
        /// BaseTrackableViewModel. Any other view model makes the cast throw.
        /// </summary>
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
