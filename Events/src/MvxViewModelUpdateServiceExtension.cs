/*
 * Lets any view model apply a pending update in the background and then report it. If an update
 * was applied, it sends an analytics event, shows an info toast and refreshes the model's
 * bindings.
 */
using System.Threading.Tasks;
using Events.Analytics;
using Events.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;

namespace Events
{
    public static class MvxViewModelUpdateServiceExtension
    {
        public static async Task<bool> ApplyUpdateIfNeeded(this MvxViewModel model)
        {
            // ApplyUpdate runs on a thread-pool thread, so the caller's thread stays free while it
            // works.
            var wasUpdateApplied = await Task.Run(() => Mvx.Resolve<IUpdateService>().ApplyUpdate());

            if (wasUpdateApplied)
            {
                // track update event
                var name = (model as IAnalyticsTrackable)?.Name;
                // Only models that implement IAnalyticsTrackable and have a non-null name are
                // tracked.
                if (name != null)
                    Mvx.Resolve<IAnalyticsService>().TrackScheduleUpdatedEvent(name);

                // show toast and update model state
                Mvx.Resolve<IMvxViewDispatcher>().ChangePresentation(new Presentation.ToastPresentationHint(Strings.Update_dialog_message, Presentation.ToastType.Info));
                // The timetable view model is left out of the blanket property refresh.
                if (!(model is TimetableViewModel))
                    model.RaiseAllPropertiesChanged();
            }

            return wasUpdateApplied;
        }
    }
}
