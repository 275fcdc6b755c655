/*
 * Shows a short message as a toast-like dialog pinned to the bottom of the screen, coloured and
 * given an icon by message type, which dismisses itself after three seconds. Colours and icons
 * come from two static maps that the static constructor fills once. Each instance holds an
 * activity, a text and a type. Show inflates the custom layout, applies the type's colour and
 * icon, and shows the dialog. It then resizes the dialog's window to full width at the bottom.
 * Show does nothing when the activity is null.
 */
namespace Events.Android.PlatformBridge.Alert
{
	using System.Collections.Generic;
	using global::Android.App;
	using global::Android.Graphics;
	using global::Android.OS;
	using global::Android.Views;
	using global::Android.Widget;
	using Events.PlatformBridge;

	internal sealed class CustomToast
	{
		/// <summary>
		/// Keyed by MessageType; only Error, Info and Success are added, so any other type makes
		/// Show throw KeyNotFoundException.
		/// </summary>
		private static readonly Dictionary<MessageType, Color> _colorByTypeMap = new Dictionary<MessageType, Color>();
		private static readonly Dictionary<MessageType, int> _iconByTypeMap = new Dictionary<MessageType, int>();

		static CustomToast()
		{
			_colorByTypeMap.Add(MessageType.Error, Color.Rgb(250, 106, 77));
			_colorByTypeMap.Add(MessageType.Info, Color.Rgb(51, 149, 255));
			_colorByTypeMap.Add(MessageType.Success, Color.Rgb(46, 184, 120));

			_iconByTypeMap.Add(MessageType.Error, Resource.Drawable.icon_green_check);
			_iconByTypeMap.Add(MessageType.Info, Resource.Drawable.icon_information);
			_iconByTypeMap.Add(MessageType.Success, Resource.Drawable.icon_check);
		}

		private readonly Activity _activity;
		private readonly string _title;
		private readonly MessageType _messageType;

		public CustomToast(Activity activity, string title, MessageType messageType)
		{
			_activity = activity;
			_title = title;
			_messageType = messageType;
		}

		public void Show()
		{
			if (_activity != null)
			{
				// Instantiate the builder and customize our toast alert
				var builder = new AlertDialog.Builder(_activity, Resource.Style.InnerDialog);

				// Get our custom alert XML for the content 
				// Make sure the root is null since there is no parent
				var layout = _activity.LayoutInflater.Inflate(Resource.Layout.notification_custom_toast_form, null);

				// Set the toast text in our custom alert XML
				var text = layout.FindViewById<TextView>(Resource.Id.toast_text);
				text.Text = _title;

				// Get the root and set the background color.
				layout.SetBackgroundColor(_colorByTypeMap[_messageType]);

				// The icon is set as the background of the view named circle, not as its image.
				layout.FindViewById<ImageView>(Resource.Id.circle).SetBackgroundResource(_iconByTypeMap[_messageType]);
				
				// Lets a back press close the message before the timed dismissal.
				builder.SetCancelable(true);
				var alertDialog = builder.Create();

				// LayoutInScreen lets the window be placed relative to the whole screen. DimBehind
				// is cleared so the content behind stays undimmed.
				alertDialog.Window.SetFlags(
					WindowManagerFlags.LayoutInScreen,
					WindowManagerFlags.LayoutInScreen);
				alertDialog.Window.ClearFlags(WindowManagerFlags.DimBehind);

				alertDialog.Show();
				// Replaces the builder's default dialog layout with the custom one, on the dialog
				// already showing.
				alertDialog.SetContentView(layout);

				// Copies the current attributes and overrides only size, gravity, margins and
				// offsets: full width, content height, flush with the bottom edge.
				var layoutParams = new WindowManagerLayoutParams();
				layoutParams.CopyFrom(alertDialog.Window.Attributes);
				layoutParams.Width = ViewGroup.LayoutParams.MatchParent;
				layoutParams.Height = ViewGroup.LayoutParams.WrapContent;
				layoutParams.Gravity = GravityFlags.Bottom;
				layoutParams.HorizontalMargin = 0;
				layoutParams.VerticalMargin = 0;
				layoutParams.X = 0;
				layoutParams.Y = 0;

				alertDialog.Window.Attributes = layoutParams;

				// Dismiss runs on the activity's main looper about 3000 ms after Show.
				using (var handler = new Handler(_activity.MainLooper))
				{
					handler.PostDelayed(alertDialog.Dismiss, 3000);
				}
			}
		}
	}
}
