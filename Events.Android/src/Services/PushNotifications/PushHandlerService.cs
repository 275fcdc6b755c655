/*
 * Handles push-service callbacks in a background service. Registration makes sure the app setup is
 * initialized, then passes the device token and the preferred API culture to the push
 * registrations manager. Incoming messages are parsed as web, chat or text messages in that order;
 * chat messages go straight to the chat service when one can be resolved, and any other parsed
 * message is handed to PushMessageRouter.
 */
using System;
using Events.Android.MVX;
using Events.Android.Plugins.PushNotifications;
using Events.Logging;
using Events.Plugins.PushNotifications;
using Events.Services.Chat;
using Events.Services.Localization;
using Events.Services.PushNotifications;
using Events.Utils;

using PushSharp.Client;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;

using MvvmCross.Platform;

namespace Events.Android.Services.PushNotifications
{
	/// <summary>See http://developer.xamarin.com/guides/cross-platform/application_fundamentals/backgrounding</summary>
	/// <remarks>
	/// <para>Pre-android 3.1 you must have a non-exported(!) BroadcastReceiver and a Service to receive C2DM messages. As per Xamarin docs:
	/// http://developer.xamarin.com/guides/cross-platform/application_fundamentals/backgrounding/part_3_android_backgrounding_using_c2dm/</para>
	/// <para>Post-android 3.1, you can extend WakefulBroadcastReceiver which eliminates the need for a Service in your app.</para>
	/// </remarks>
	[Service] // Must use the service tag
	public class PushHandlerService : PushHandlerServiceBase
	{
		readonly ILogger _logger = LoggerFactory.Create<PushHandlerService> ();

		public PushHandlerService() : base(PushHandlerBroadcastReceiver.SENDER_IDS)
		{
		}

		protected override void OnRegistered (Context context, string registrationId)
		{
			// The service can run while no activity has started, so setup is made available and
			// initialized before anything is resolved from the container.
			AndroidSetupSingleton
				.EnsureSingletonAvailable (ApplicationContext)
				.EnsureInitialized ();
			
			// The nested callbacks run once both the registrations manager and the culture
			// provider are registered, now or later.
			Mvx.CallbackWhenRegistered<IPushRegistrationsManager>(manager =>
			{
				Mvx.CallbackWhenRegistered<ICultureInfoProvider>(cultureProvider =>
				{
					var token = new PushDeviceToken(registrationId);
					var cultureInfo = cultureProvider.GetPreferredCultureForType(CultureInfoType.Api);

					manager.SetDeviceToken(token);
					manager.PerformStartupRegistrations(cultureInfo);
				});
			});
		}

		protected override void OnUnRegistered (Context context, string registrationId)
		{
			_logger.Info ("Unregistered. registrationId={0}", registrationId);
		}

		protected override bool OnRecoverableError (Context context, string errorId)
		{
			_logger.Warning ("PUSH Error: {0}", errorId);

			// The warning is logged and the base class's result is returned unchanged.
			return base.OnRecoverableError (context, errorId);
		}

		protected override void OnError (Context context, string errorId)
		{
			_logger.Error ("PUSH Error: {0}", errorId);
		}

		protected override void OnMessage (Context context, Intent intent)
		{
			if (intent?.Extras == null)
			{
				return;
			}

			// An instance-ID full reset command is only logged and not parsed as a message.
			if (intent.Extras.GetString ("CMD", string.Empty).Equals ("RST_FULL")
				&& intent.Extras.GetString ("from", string.Empty).Equals ("google.com/iid"))
			{
				_logger.Verbose ("OnMessage: CMD=RST_FULL");
			}
			else
			{
				IPushMessage message;

				WebPushMessage webPushMessage;
				ChatPushMessage chatPushMessage;
				TextPushMessage textPushMessage;

				// The first TryCreate that succeeds decides the type, so an intent matching
				// several formats is treated as a web message first, then as chat.
				if (WebPushMessage.TryCreate (intent, out webPushMessage))
				{
					message = webPushMessage;
				}
				else if (ChatPushMessage.TryCreate (intent, out chatPushMessage))
				{
					IChatNotifyingService chatService;

					if (MvxUtils.SafeTryResolve (out chatService))
					{
						chatPushMessage.SendToService (chatService);
						// Delivered to the chat service already, so nothing is routed.
						message = null;
					}
					else
					{
						message = chatPushMessage;
					}
				}
				else if (TextPushMessage.TryCreate (intent, out textPushMessage))
				{
					message = textPushMessage;
				}
				else
				{
					// Intents matching none of the formats are dropped.
					message = null;
				}

				if (message != null)
				{
					_logger.Verbose ($"Message received: {message}");
					PushMessageRouter.Api (this).Route (message);
				}
			}
		}
	}
}
