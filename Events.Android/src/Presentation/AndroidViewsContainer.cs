/*
 * Adjusts MvvmCross Android navigation so that views implementing IClearTopActivity start with
 * NewTask and ClearTask flags, clearing the existing task; other intents are left unchanged here.
 */
using Android.Content;
using Events;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Views;
using MvvmCross.Platform.Platform;

namespace Events.Android.Presentation
{
    public class AndroidViewsContainer : MvxAndroidViewsContainer
    {
        public AndroidViewsContainer (Context applicationContext) : base(applicationContext)
        {
        }

        protected override void AdjustIntentForPresentation (Intent intent, MvxViewModelRequest request)
        {
            var viewType = GetViewType (request.ViewModelType);
            if (typeof (IClearTopActivity).IsAssignableFrom (viewType)) {
                // SetFlags replaces any flags already on the intent rather than adding to them.
                intent.SetFlags (
                    ActivityFlags.NewTask
                    | ActivityFlags.ClearTask);
            }
        }
    }
}
