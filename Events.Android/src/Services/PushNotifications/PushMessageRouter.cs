/*
 * Routes push messages through an IntentService. RouterApi wraps the message in a
 * ParcelablePushMessage, puts it in an intent extra and starts the service. The service's handler
 * shows the message in the app when the app is in the foreground, and as a status bar notification
 * otherwise.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Events.Android.MVX;
using Events.Utils;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace Events.Android.Services.PushNotifications
{
    [Service(Exported = false, Enabled = true, Label = "Notifications router")]
	internal sealed class PushMessageRouter : IntentService
	{
        private const string KeyMessage = "message";

		public PushMessageRouter()
		{
		}

		public static IMessageRouter Api(Context context)
		{
			return new RouterApi(context);
		}

		protected override void OnHandleIntent(Intent intent)
		{
			if (intent != null)
			{
                OnMessage((ParcelablePushMessage)intent.GetParcelableExtra(KeyMessage));
			}
		}

		private void OnMessage(IPushMessage message)
		{
            MvxTrace.TaggedTrace(nameof(PushMessageRouter), () => $"#OnMessage({message})");
            // IsMvxInitialized is checked first so Resolve is not reached before MvvmCross setup;
            // until then messages go to the status bar.
            if (MvxUtils.IsMvxInitialized 
                && Mvx.Resolve<ILifetimeMonitor>().IsInForeground)
			{
				message.Show(this);
			}
			else
			{
				message.NotifyStatusBar(this);
			}
		}

        private sealed class RouterApi : IMessageRouter
		{
			private readonly Context _context;

			public RouterApi(Context context)
			{
				_context = context;
			}

			public void Route(IPushMessage message)
			{
				using (var intent = new Intent(_context, typeof(PushMessageRouter)))
				{
					_context.StartService(intent.PutExtra(KeyMessage, new ParcelablePushMessage(message)));
				}
			}
		}
    }
}
