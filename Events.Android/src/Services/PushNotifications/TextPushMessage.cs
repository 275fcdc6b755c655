/*
 * Carries a plain text push: alert becomes the title and inAppMessage the description. The status
 * bar shows the app name over the title, while inside the app a dialog shows the description, or
 * the title when the description is empty.
 */
using System;
using Android.Content;
using Android.OS;

namespace Events.Android.Services.PushNotifications
{
	internal sealed class TextPushMessage : IPushMessage
	{
		private const string KeyAlert = "alert";
		private const string KeyInApp = "inAppMessage";
		private readonly string _title;
		private readonly string _description;

		private TextPushMessage(string title, string description)
		{
			_title = title;
			_description = description;
		}

		/// <summary>
		/// Both extras must be present, but unlike in ChatPushMessage empty strings pass.
		/// </summary>
		public static bool TryCreate(Intent src, out TextPushMessage result)
		{
			var inAppMessage = src.GetStringExtra(KeyInApp);
			var alert = src.GetStringExtra(KeyAlert);

			var success = alert != null && inAppMessage != null;
		    result = success ? new TextPushMessage(alert, inAppMessage) : null;

			return success;
		}

		/// <summary>
		/// Reads title then description, the order Fill writes them.
		/// </summary>
		internal static IPushMessage FromParcel(Parcel parcel)
		{
			return new TextPushMessage(parcel.ReadString(), parcel.ReadString());
		}

		public void Fill(Parcel dest)
		{
			dest.WriteString(_title);
			dest.WriteString(_description);
		}

		public override string ToString()
		{
			return string.Format("[TextMessage: title={0} message={1}]", _title, _description);
		}

		public void NotifyStatusBar(Context context)
		{
			new PushMessageNotification(context, this, context.Resources.GetString(Resource.String.app_name), _title).Show();
		}

        /// <summary>
        /// Show queues the dialog before the launcher is asked to start the app if needed.
        /// </summary>
        public void ShowInApp(Navigation.AndroidActivityTaskLauncher presenter, bool fromNotification)
        {
            Show(presenter.Context);
            presenter.LaunchApplicationFromStartIfNeeded();
        }

		public void Show(Context context)
		{
			Events.Services.Alert.AlertService.Instance.Schedule(
				new Events.Services.Alert.DialogAlert.Builder(!string.IsNullOrEmpty(_description) ? _description : _title)
				.WithPositive(Strings.Common_OK).Build());
		}
	}
}
