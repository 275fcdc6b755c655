/*
 * Handles the intents that the notification alarms deliver, on the IntentService worker thread. It
 * makes sure MvvmCross is set up, then lets a receiver built from the intent extras act on them.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Events.Android.Utils.LocalNotifications;
using MvvmCross.Droid.Platform;

namespace Events.Android.Services.Notifications
{
    [Service(Exported = false)]
    internal class LocalNotificationsHanderService : IntentService
    {
        public LocalNotificationsHanderService()
            : base()
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            // An alarm can start this service while no activity has run the MvvmCross setup, so
            // the setup runs here before any intent is handled.
            MvxAndroidSetupSingleton setup = MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext);
            setup.EnsureInitialized();
        }

        protected override void OnHandleIntent(Intent intent)
        {
            Log.Debug(GetType().Name, "OnHandleIntent: {0}", intent.Action);
            var receiver = LocalNotificationReceiver.TryCreate(intent.Extras);
            if (receiver != null)
            {
                receiver.ReceiveFromService(this);
            }
        }
    }
}
