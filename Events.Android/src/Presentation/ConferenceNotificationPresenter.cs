/*
 * Turns incoming notifications into UI: a plain alert, a confirmation for a favourite event, or a
 * modal web view. Services are resolved through Mvx when needed. For a favourite from the current
 * conference, the confirmation offers submit and cancel. Confirming calls OpenEvent, which builds
 * a request for the event's timetable item view model and passes it to the container given to the
 * constructor. For a favourite from another conference, only an OK button is shown.
 */
namespace Events.Android.Presentation
{
    using Events.Components.CustomNavigation;
    using Cirrious.MvvmCross.ViewModels;
    using Cirrious.MvvmCross.Views;
    using Cirrious.CrossCore;
    using Events.DAL;
    using Events.Image;
    using Events.PlatformBridge;
    using Services.Notifications;
    using Events.ViewModels;
    using Events.Analytics;
    using Android;
    using Events.Components.Impl;
    using Events.Navigation;
    using Events.Components;

    internal sealed class ConferenceNotificationPresenter : MvxNavigatingObject
    {

        public ConferenceNotificationPresenter(IComponentContainer presenter)
        {
            _presenter = presenter;
        }
        readonly IComponentContainer _presenter;
        /// <summary>
        /// Resolved during construction, so ISessionsAccessor must be registered with Mvx before
        /// this presenter is created.
        /// </summary>
        readonly ISessionsAccessor _sessionAccessor = Mvx.Resolve<ISessionsAccessor>();

        public void ShowNotification(Notification notification)
        {
            Mvx.Resolve<IAlertService>().Show(notification.Title, notification.Message);
        }

        public void ShowFavoriteNotification(FavoriteNotification notification, bool fromThisConference)
        {
            var confirm = new Confirmation
            {
                Message = notification.Message
            };
            if (fromThisConference)
            {
                confirm.PositiveButtonText = Strings.Notification_submit_button;
                confirm.NegativeButtonText = Strings.Notification_cancel_button;
                confirm.SuccessCallback = () => OpenEvent(notification.EventId);
            }
            else
            {
                // Only an OK negative button and no success callback, so dismissing the dialog
                // does nothing further.
                confirm.NegativeButtonText = Strings.Common_OK;
            }

            Mvx.Resolve<IConfirmationService>().ShowConfirmationDialog(confirm);
        }

        void OpenEvent(int eventId)
        {
            var timeTableEventInfoBundle = new MvxBundle();
            // The id travels as a string under eventId; for example 42 becomes "42".
            timeTableEventInfoBundle.Data.Add("eventId", eventId.ToString());
            var request = new MvxViewModelRequest<TimeTableItemViewModel>(timeTableEventInfoBundle,
               null,
              new MvxRequestedBy(MvxRequestedByType.Bookmark));
            // Navigation goes through the injected container, unlike the web notification below,
            // which uses ShowViewModel.
            _presenter.Show(request);
        }

        public void ShowWebNotification(WebNotification notification)
        {
            // Shown modally via PresentationFactory.CreateModal. The URL and title come from the
            // notification, and the last argument quotes the title after "Notification: ".
            ShowViewModel<UniversalWebViewModel>(UniversalWebViewModel.CreateViewModelParametersBundle(notification.Url,
                null, notification.Title, null, true, true, null, WebViewImageType.Local, true,
                $"Notification: \"{notification.Title}\""),
                PresentationFactory.CreateModal());
        }
    }
}
