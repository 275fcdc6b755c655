/*
 * Presents received notifications. Web-kind notifications open a modal web view model through the
 * MvvmCross view dispatcher, and every other kind shows an alert dialog with an OK button. The
 * Handler property is what callers subscribe to the receiver's NotificationReceived event.
 */
using Android.App;
using Android.Content;
using MvvmCross.Platform;
using Events.Android.Services.Notifications.Entities;
using Events.Android.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using Events.Android;
using Events.Navigation;
using Events.ViewModels;
using Events;
using Events.Android.Services.Notifications;
using Events.Services;

namespace Events.Android.Services.Notifications
{
    internal class BasicNotificationPresenter
    {
        private readonly Context _context;

        public BasicNotificationPresenter(Context context)
        {
            _context = context;
        }

        public System.EventHandler<NotificationReceivedEventArgs<Notification>> Handler
        {
            // Each read returns a new delegate over the same method. Delegates compare by target
            // and method, so removing one still matches an earlier subscription.
            get { return OnNotificationReceived; }
        }

        private void OnNotificationReceived(object sender, NotificationReceivedEventArgs<Notification> e)
        {
            if (e.Kind == NotificationKind.Web)
            {
                // The cast expects Web-kind events to carry a WebNotification, which the receiver
                // creates for that kind.
                ShowWebNotification((WebNotification)e.Notification);
            }
            else
            {
                // The stored context is needed here because AlertDialog.Builder must have a
                // context to build against.
                ShowAlertNotification(_context, e.Notification);
            }
        }

        private static void ShowWebNotification(WebNotification notification)
        {
            var viewModelParameters = UniversalWebViewModel.CreateViewModelParametersBundle
                (WebViewResource.FromUri(notification.Url),
                    notification.Title,
                    navigationEnabled: true,
                    defaultLeftImageType: Components.Impl.WebViewImageType.Blog,
                    screenName: string.Format("Notification: \"{0}\"", notification.Title)
                );

            var presentation = PresentationFactory.CreateModal();
			// Presentation data holds strings, so the flag is stored as Boolean.TrueString.
			presentation.Data.Add("events.recreate_view", System.Boolean.TrueString);

            // The request is marked as made by an automated service rather than by the user.
            var request = new MvxViewModelRequest<UniversalWebViewModel>(viewModelParameters, presentation, new MvxRequestedBy(MvxRequestedByType.AutomatedService, null));

            Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(request);
        }

        private static void ShowAlertNotification(Context context, Notification notification)
        {
            new AlertDialog.Builder(context)
                .SetTitle(notification.Title)
                .SetMessage(notification.Message)
                .SetPositiveButton(Strings.Common_OK, (s, a) =>
                {
                    (s as AlertDialog).Dismiss();
                })
                .Show();
        }
    }
}
