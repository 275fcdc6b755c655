/*
 * Posts a status bar notification for a push message, whose tap opens the splash screen with that
 * message. The seven-argument constructor takes every setting, while the four-argument one uses
 * auto-cancel, high priority and the default notification sound. Each Show posts under a random
 * id.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Support.V4.App;
using Events.Utils;

namespace Events.Android.Services.PushNotifications
{
	internal sealed class PushMessageNotification
	{
		/// <summary>
		/// Android reads this as off 0 ms, vibrate 100 ms, off 100 ms, vibrate 100 ms.
		/// </summary>
		private static readonly long[] _vibratePattern = { 0, 100, 100, 100 };
        private static readonly Random _random = new Random(DateTime.Now.Millisecond);

		private readonly Context _context;
		private readonly IPushMessage _message;
		private readonly string _title;
		private readonly string _text;
		private readonly bool _autocancel;
		private readonly int _priority;
		private readonly RingtoneType _ringtoneType;

		public PushMessageNotification(Context context, IPushMessage message, string title, string text, bool autocancel, int priority, RingtoneType ringtoneType)
		{
			_context = context;
			_message = message;
			_title = title;
			_text = text;
			_autocancel = autocancel;
			_priority = priority;
			_ringtoneType = ringtoneType;
		}

        public PushMessageNotification(Context text, IPushMessage message, string title, string content): this(
            text, message, title, content, true, NotificationCompat.PriorityHigh, RingtoneType.Notification)
		{
		}

		private NotificationCompat.Builder Builder()
		{
			// Lights blink white, on 500 ms and off 2000 ms; BigTextStyle lets long text expand
			// beyond one line.
			return new NotificationCompat.Builder(_context)
			    .SetContentTitle(_title)
			    .SetLargeIcon(BitmapFactory.DecodeResource(_context.Resources,Resource.Drawable.Icon))
			    .SetSmallIcon(Resource.Drawable.notify_icon)
			    .SetAutoCancel(_autocancel)
			    .SetPriority(_priority)
			    .SetVibrate(_vibratePattern)
			    .SetLights((int)Color.White, 500, 2000)
			    .SetSound(RingtoneManager.GetDefaultUri(_ringtoneType))
			    .SetContentText(_text)
			    .SetStyle(new NotificationCompat.BigTextStyle().BigText(_text))
			    .SetContentIntent(SplashScreenActivity.PendingNotification(_context, _message));
		}


		private NotificationManager NotificationManager()
		{
			return (NotificationManager)_context.GetSystemService(Context.NotificationService);
		}

		/// <summary>
		/// A fresh random id means a new notification is added instead of replacing the previous
		/// one.
		/// </summary>
		private int NotificationId()
		{
            return _random.Next();
		}

		public void Show()
		{
			// The pending intent set here replaces the one Builder already set, since it is
			// applied last.
			using (var intent = SplashScreenActivity.PendingNotification(_context, _message))
            using (var builder = Builder().SetContentIntent(intent))
            using (var manager = NotificationManager())
            {
			    manager.Notify(NotificationId(), builder.Build());
            }
		}
	}
}
