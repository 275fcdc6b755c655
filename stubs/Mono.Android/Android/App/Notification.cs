// Stand-in for Mono.Android's Android.App.Notification (+Builder) and NotificationManager: a posted
// notification is kept in Android.Host.Device.Notifications, where Device.TapNotification opens it.
using System;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
	[Flags]
	public enum NotificationFlags
	{
		ShowLights = 1, OngoingEvent = 2, Insistent = 4, OnlyAlertOnce = 8, AutoCancel = 16, NoClear = 32,
		ForegroundService = 64, HighPriority = 128, LocalOnly = 256, GroupSummary = 512,
	}

	[Flags]
	public enum NotificationDefaults { All = -1, Sound = 1, Vibrate = 2, Lights = 4 }

	public enum NotificationPriority { Min = -2, Low = -1, Default = 0, High = 1, Max = 2 }

	[Register ("android/app/Notification", DoNotGenerateAcw = true)]
	public class Notification : Java.Lang.Object, IParcelable
	{
		public const string ExtraTitle = "android.title";
		public const string ExtraText = "android.text";
		public const string ExtraBigText = "android.bigText";
		public const string ExtraSubText = "android.subText";

		public Notification () { When = Device.CurrentTimeMillis; }
		public Notification (int icon, Java.Lang.ICharSequence tickerText, long when) { Icon = icon; TickerText = tickerText; When = when; }
		protected Notification (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public int Icon { get; set; }
		public Android.Graphics.Bitmap LargeIcon { get; set; }
		public Java.Lang.ICharSequence TickerText { get; set; }
		public long When { get; set; }
		public int Number { get; set; }
		public NotificationFlags Flags { get; set; }
		public NotificationDefaults Defaults { get; set; }
		public int Priority { get; set; }
		public PendingIntent ContentIntent { get; set; }
		public PendingIntent DeleteIntent { get; set; }
		public Android.Net.Uri Sound { get; set; }
		public long [] Vibrate { get; set; }
		public int LedARGB { get; set; }
		public int LedOnMS { get; set; }
		public int LedOffMS { get; set; }
		public Bundle Extras { get; set; } = new Bundle ();
		public string Category { get; set; }
		public string Group { get; set; }

		internal string Title => Extras.GetCharSequence (ExtraTitle);
		internal string Text => Extras.GetCharSequence (ExtraBigText) ?? Extras.GetCharSequence (ExtraText);

		public int DescribeContents () => 0;
		/// <summary>
		/// Writes nothing into the parcel in this stub, unlike Android, which flattens the
		/// notification's fields into it.
		/// </summary>
		public void WriteToParcel (Parcel dest, ParcelableWriteFlags flags) { }

		public override string ToString () => "Notification(" + Title + ": " + Text + ")";

		[Register ("android/app/Notification$Builder", DoNotGenerateAcw = true)]
		public class Builder : Java.Lang.Object
		{
			readonly Notification n = new Notification ();

			public Builder (Context context) { }
			protected Builder (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

			public Builder SetContentTitle (Java.Lang.ICharSequence title) { n.Extras.PutCharSequence (ExtraTitle, title); return this; }
			public Builder SetContentTitle (string title) => SetContentTitle (title == null ? null : new Java.Lang.String (title));
			public Builder SetContentText (Java.Lang.ICharSequence text) { n.Extras.PutCharSequence (ExtraText, text); return this; }
			public Builder SetContentText (string text) => SetContentText (text == null ? null : new Java.Lang.String (text));
			public Builder SetSmallIcon (int icon) { n.Icon = icon; return this; }
			public Builder SetContentIntent (PendingIntent intent) { n.ContentIntent = intent; return this; }
			public Builder SetAutoCancel (bool autoCancel) { n.Flags = autoCancel ? n.Flags | NotificationFlags.AutoCancel : n.Flags & ~NotificationFlags.AutoCancel; return this; }
			public Builder SetWhen (long when) { n.When = when; return this; }
			public Builder SetNumber (int number) { n.Number = number; return this; }
			public Notification Build () => n;
		}
	}

	[Register ("android/app/NotificationManager", DoNotGenerateAcw = true)]
	public class NotificationManager : Java.Lang.Object
	{
		internal static readonly NotificationManager Instance = new NotificationManager ();

		NotificationManager () { }
		protected NotificationManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public void Notify (int id, Notification notification) => Notify (null, id, notification);
		public void Notify (string tag, int id, Notification notification) => Device.PostNotification (tag, id, notification);
		public void Cancel (int id) => Cancel (null, id);
		public void Cancel (string tag, int id) => Device.CancelNotification (tag, id);
		public void CancelAll () => Device.CancelAllNotifications ();
		/// <summary>
		/// Always true in this stub, unlike Android, which returns false when the user has blocked
		/// the app's notifications.
		/// </summary>
		public bool AreNotificationsEnabled () => true;
	}
}
