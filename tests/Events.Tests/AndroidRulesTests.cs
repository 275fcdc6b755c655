using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Events.DAL;
using Events.EVResource;
using Events.Logging;
using Events.Services.Notifications;
using Events.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Droid;
using MvvmCross.Plugins.File;
using Xunit;
using BindingFlags = System.Reflection.BindingFlags;

namespace Events.Tests
{
	/// <summary>
	/// The rules of the Android app (001) its jobs rest on: links, local notifications, push payloads, converters.
	/// </summary>
	[Collection ("app")]
	public sealed class AndroidRulesTests
	{
		readonly TestApp _app;

		public AndroidRulesTests (TestApp app)
		{
			_app = app;
		}

		static string Describe (object receiver)
		{
			if (receiver == null)
				return null;
			var text = receiver.GetType ().Name + " " + Droid.Get (receiver, "ConferenceId") + " " + Droid.Get (receiver, "Pincode");
			return receiver.GetType ().Name == "MeetingLinkReceiver" ? text + " " + Droid.Get (receiver, "_meetingId") : text;
		}

		/// <summary>
		/// DeepLinkReceiver.TryCreate (the splash screen's links): an autologin link of the startup networking
		/// component with a pin (a repeated query key keeps its last value), or an https meeting link; any other form
		/// is refused, not thrown on.
		/// </summary>
		[Theory]
		[InlineData ("bravodor1://bravodor.com/startup/101/networking?action=autologin&pin=1234", "AutologinLinkReceiver 101 1234")]
		[InlineData ("https://networking.bravodor.com/1/101/my-conf/redirect/meetings/7/0042", "MeetingLinkReceiver 101 0042 7")]
		[InlineData ("bravodor1://bravodor.com/startup/101/networking?action=autologin&pin=1&pin=2", "AutologinLinkReceiver 101 2")]
		[InlineData ("bravodor1://bravodor.com/startup/101/networking?action=autologin", null)]
		[InlineData ("bravodor1://bravodor.com/startup/101/timetable?action=autologin&pin=1", null)]
		[InlineData ("bravodor1://bravodor.com/startup/99999999999/networking?action=autologin&pin=1", null)]
		[InlineData ("http://networking.bravodor.com/1/101/my-conf/redirect/meetings/7/0042", null)]
		[InlineData ("https://bravodor.com/startup/101/networking?action=autologin&pin=1", null)]
		public void A_deep_link_opens_autologin_or_a_meeting_and_another_form_is_refused (string link, string expected)
		{
			Assert.Equal (expected, Describe (Droid.Call (Droid.Type ("Utils.DeepLinking.DeepLinkReceiver"), "TryCreate", link)));
		}

		/// <summary>
		/// StartupLink.Parse (the older link activities): the autologin link's parts and its query as "param." keys,
		/// the meeting link's ids and pin; another link gives null.
		/// </summary>
		[Theory]
		[InlineData ("bravodor12://bravodor.com/startup/101/networking?action=autologin&pin=0042",
			"action=startup appstart#autologin=True component=networking conferenceId=101 param.action=autologin param.pin=0042")]
		[InlineData ("https://meetings.example/1/101/redirect/meetings/7/0042", "appId=1 appstart#meeting=True conferenceId=101 meetingId=7 pin=0042")]
		[InlineData ("bravodor1://app.example/startup/101/networking?action=autologin&pin=1", null)]
		[InlineData (null, null)]
		public void A_startup_link_gives_its_parameters (string link, string expected)
		{
			var parsed = Droid.Call (Droid.Type ("Utils.StartupLink"), "Parse", link);
			var parameters = (IDictionary<string, string>) (parsed == null ? null : Droid.Get (parsed, "Params"));
			Assert.Equal (expected, parameters == null ? null : string.Join (" ", parameters.OrderBy (p => p.Key, StringComparer.Ordinal).Select (p => p.Key + "=" + p.Value)));
		}

		static object Notification (string type, int id, int conferenceId, DateTime time)
		{
			var notification = Droid.New ("Utils.LocalNotifications." + type);
			Droid.Set (notification, "Id", id);
			Droid.Set (notification, "ConferenceId", conferenceId);
			Droid.Set (notification, "TimeUtc", time);
			Droid.Set (notification, "Message", "About " + id);
			if (type == "FavoriteNotification")
				Droid.Set (notification, "EventId", id);
			return notification;
		}

		static object Scheduler ()
		{
			return Droid.New ("Services.Notifications.NotificationsScheduler", Droid.Globals, LoggerFactory.Create ("test"));
		}

		static Intent IntentOf (PendingIntent operation)
		{
			return (Intent) typeof (PendingIntent).GetProperty ("Intent", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (operation);
		}

		/// <summary>
		/// The alarms set for the hour before the time: request code, trigger time, and the notification the
		/// receiver rebuilds from the intent (its type, id, conference, count of favourites).
		/// </summary>
		static string [] AlarmsBefore (DateTime time)
		{
			return Device.Alarms.Where (a => a.TriggerTime > time.AddHours (-1) && a.TriggerTime <= time).Select (a => {
				var notification = Droid.Get (ReceiverOf (IntentOf (a.Operation).Extras), "_notification");
				return a.Operation.RequestCode + " " + a.TriggerTime.ToString ("HH:mm") + " " + notification.GetType ().Name
					+ " " + Droid.Get (notification, "Id") + " " + Droid.Get (notification, "ConferenceId")
					+ (notification.GetType ().Name == "WhatsOnNotification" ? " " + Droid.Get (notification, "FavoritesCount") : "");
			}).ToArray ();
		}

		static object ReceiverOf (Bundle extras)
		{
			return Droid.Call (Droid.Type ("Utils.LocalNotifications.LocalNotificationReceiver"), "TryCreate", extras);
		}

		/// <summary>
		/// NotificationsScheduler: a favourite's alarm is at its time plus the offset, request code (13*17+id)*17+conference;
		/// a second and a third favourite at the same time replace them with one "what's on" five minutes before,
		/// counting all of them, whose id (minus the minutes since 1970) no favourite has; two at another time get a
		/// summary of their own beside it.
		/// </summary>
		[Fact]
		public void Favourites_at_one_time_are_grouped_into_one_whats_on_five_minutes_before ()
		{
			var scheduler = Scheduler ();
			var time = new DateTime (2031, 5, 6, 9, 0, 0, DateTimeKind.Utc);
			Droid.Call (scheduler, "ScheduleFavoriteNotification", Notification ("FavoriteNotification", 41, 7, time), TimeSpan.FromMinutes (-10));
			Assert.Equal (new [] { "4461 08:50 FavoriteNotification 41 7" }, AlarmsBefore (time));

			Droid.Call (scheduler, "ScheduleFavoriteNotification", Notification ("FavoriteNotification", 42, 7, time), TimeSpan.FromMinutes (-10));
			Assert.Equal (new [] { "-548479816 08:55 WhatsOnNotification -32263740 7 2" }, AlarmsBefore (time));

			Droid.Call (scheduler, "ScheduleFavoriteNotification", Notification ("FavoriteNotification", 43, 7, time), TimeSpan.FromMinutes (-10));
			Assert.Equal (new [] { "-548479816 08:55 WhatsOnNotification -32263740 7 3" }, AlarmsBefore (time));

			foreach (var id in new [] { 44, 45 })
				Droid.Call (scheduler, "ScheduleFavoriteNotification", Notification ("FavoriteNotification", id, 7, time.AddHours (1)), TimeSpan.FromMinutes (-10));
			Assert.Equal (new [] { "-548479816 08:55 WhatsOnNotification -32263740 7 3" }, AlarmsBefore (time));
			Assert.Equal (new [] { "-548480836 09:55 WhatsOnNotification -32263800 7 2" }, AlarmsBefore (time.AddHours (1)));
		}

		/// <summary>
		/// A scheduled notification's alarm is at its own time, and the intent the scheduler builds (type name and
		/// JSON) gives back the same notification to its receiver, as the notification service gets it.
		/// </summary>
		[Fact]
		public void A_scheduled_notification_s_alarm_is_at_its_time_and_its_intent_gives_it_back ()
		{
			var time = new DateTime (2031, 5, 7, 12, 30, 0, DateTimeKind.Utc);
			var notification = Notification ("ScheduledNotification", 5, 2, time);
			Droid.Set (notification, "Title", "Doors open");
			Droid.Call (Scheduler (), "ScheduleNotification", notification);

			var alarm = Device.Alarms.Single (a => a.TriggerTime == time);
			Assert.Equal (3844, alarm.Operation.RequestCode);
			var back = Droid.Get (ReceiverOf (IntentOf (alarm.Operation).Extras), "_notification");
			Assert.Equal ("ScheduledNotification 5 2 Doors open About 5", back.GetType ().Name + " "
				+ string.Join (" ", new [] { "Id", "ConferenceId", "Title", "Message" }.Select (p => Droid.Get (back, p))));
			Assert.Equal (time, ((DateTime) Droid.Get (back, "TimeUtc")).ToUniversalTime ());
		}

		/// <summary>
		/// Un-favouriting a session through the notification service cancels the reminder favouriting set.
		/// </summary>
		[Fact]
		public void Unfavouriting_a_session_cancels_its_reminder ()
		{
			_app.Open (101);
			var service = (AbstractNotificationService) Droid.New ("Services.Notifications.NotificationService", Scheduler (),
				Mvx.Resolve<ISessionsAccessor> (), Mvx.Resolve<IConferenceManager> (), Mvx.Resolve<INotificationAccessor> ());
			var session = Mvx.Resolve<ISessionsAccessor> ().Find (8);
			service.ScheduleNotification (101, NotificationType.Favorite, 8);
			Assert.Single (AlarmsBefore (session.RealStartTimeUtc));

			service.StopScheluleNotification (101, NotificationType.Favorite, 8);
			Assert.Empty (AlarmsBefore (session.RealStartTimeUtc));
		}

		/// <summary>
		/// LocalNotificationReceiver.TryCreate: extras without the type or the content, or of a type no receiver
		/// takes, give none; a type the app lacks is an error.
		/// </summary>
		[Theory]
		[InlineData (null, "{}", "none")]
		[InlineData ("Events.Android.Utils.LocalNotifications.FavoriteNotification", null, "none")]
		[InlineData ("Events.Android.Utils.LocalNotifications.LocalNotificationIntentBuilder", "{}", "none")]
		[InlineData ("Events.Android.Utils.LocalNotifications.Missing", "{}", "InvalidOperationException")]
		public void Notification_extras_of_another_form_make_no_receiver (string type, string content, string outcome)
		{
			var extras = new Bundle ();
			extras.PutString ("__notificationType", type);
			extras.PutString ("__notificationContent", content);
			try {
				Assert.Equal (outcome, ReceiverOf (extras) == null ? "none" : "a receiver");
			} catch (TargetInvocationException e) {
				Assert.Equal (outcome, e.InnerException.GetType ().Name);
			}
		}

		/// <summary>
		/// TryCreate of each push form from the GCM intent's extras (web: an absolute http(s) url; chat: every text
		/// field, an integer event id and a bool; text: alert and in-app message, empty allowed), and the message the
		/// router gets after the parcel its intent carries it in.
		/// </summary>
		[Theory]
		[InlineData ("Web", "url=https://example.org/news|alert=News", "[WebMessage: title=News url=https://example.org/news]")]
		[InlineData ("Web", "url=ftp://example.org/news|alert=News", null)]
		[InlineData ("Web", "url=news|alert=News", null)]
		[InlineData ("Chat", "chatMessage=Hi|chatUsername=Ann|chatIdentifier=a1|notificationTitle=Chat|eventId=101|shouldAccept=true",
			"[ChatMessage: title=Chat, message=Hi, username=Ann, identifier=a1] 101 True")]
		[InlineData ("Chat", "chatMessage=Hi|chatUsername=Ann|chatIdentifier=a1|notificationTitle=Chat|eventId=x|shouldAccept=true", null)]
		[InlineData ("Chat", "chatMessage=Hi|chatUsername=Ann|chatIdentifier=a1|notificationTitle=Chat|eventId=101|shouldAccept=yes", null)]
		[InlineData ("Chat", "chatMessage=Hi|chatUsername=|chatIdentifier=a1|notificationTitle=Chat|eventId=101|shouldAccept=false", null)]
		[InlineData ("Text", "alert=Hello|inAppMessage=", "[TextMessage: title=Hello message=]")]
		[InlineData ("Text", "inAppMessage=Hello", null)]
		public void A_push_payload_makes_the_message_its_extras_fit (string form, string extras, string expected)
		{
			var intent = new Intent ();
			foreach (var pair in extras.Split ('|'))
				intent.PutExtra (pair.Substring (0, pair.IndexOf ('=')), pair.Substring (pair.IndexOf ('=') + 1));
			var arguments = new object [] { intent, null };
			var made = (bool) Droid.Type ("Services.PushNotifications." + form + "PushMessage").GetMethod ("TryCreate").Invoke (null, arguments);
			Assert.Equal (expected != null, made);
			if (!made)
				return;
			var parcel = Parcel.Obtain ();
			parcel.WriteParcelable ((IParcelable) Droid.New ("Services.PushNotifications.ParcelablePushMessage", arguments [1]), ParcelableWriteFlags.None);
			parcel.SetDataPosition (0);
			var message = Droid.Get (parcel.ReadParcelable (null), "_origin");
			Assert.Equal (expected, message + (form == "Chat" ? " " + Droid.Get (message, "_conferenceId") + " " + Droid.Get (message, "_shouldAccept") : ""));
		}

		static object Convert (IMvxValueConverter converter, object value, object parameter = null)
		{
			return converter.Convert (value, typeof (object), parameter, CultureInfo.InvariantCulture);
		}

		[Theory]
		[InlineData (null, "")]
		[InlineData (new string [0], "")]
		[InlineData (new [] { "Hall A" }, "Hall A")]
		[InlineData (new [] { "Hall A", "Hall B" }, "Hall A,\nHall B")]
		public void ReportLocationsConverter_lists_the_locations_one_a_line (string [] locations, string expected)
		{
			Assert.Equal (expected, Convert (new Android.ValuesConversion.ReportLocationsConverter (), locations?.ToList ()));
		}

		/// <summary>
		/// ImageNameFromResourceConverter: an existing resource's name, else the parameter as a "res:" name, else null.
		/// </summary>
		[Theory]
		[InlineData (true, "placeholder", "logo.png")]
		[InlineData (false, "placeholder", "res:placeholder")]
		[InlineData (false, null, null)]
		public void ImageNameFromResourceConverter_falls_back_to_the_named_resource (bool exists, string parameter, string expected)
		{
			var store = Mvx.Resolve<IMvxFileStore> ();
			store.WriteFile ("logo.png", "png");
			IResource resource = exists ? new LocalResource ("logo.png", store) : new EmptyResource ();
			Assert.Equal (expected, Convert (new Android.ValuesConversion.ImageNameFromResourceConverter (), resource, parameter));
		}

		/// <summary>
		/// FavoriteItemTimeVauleConverter: "start#end" shown with a dash; the start dimmed when the item is intersected
		/// at its beginning, the end dimmed and the intersection icon after it when at its end.
		/// </summary>
		[Theory]
		[InlineData (false, false, "10:00–11:00", "")]
		[InlineData (true, false, "10:00–11:00", "dim 0-5")]
		[InlineData (false, true, "10:00–11:00 ", "dim 6-11 icon 11-12")]
		[InlineData (true, true, "10:00–11:00 ", "dim 0-5 dim 6-11 icon 11-12")]
		public void FavoriteItemTimeConverter_dims_the_intersected_times (bool beginning, bool end, string text, string spans)
		{
			var converter = (IMvxValueConverter) Droid.New ("ValuesConversion.FavoriteItemTimeVauleConverter", Droid.Globals);
			var result = (SpannableString) Convert (converter, "10:00#11:00", new IntersectionFlags (beginning, end, false));
			Assert.Equal (text, result.ToString ());
			Assert.Equal (spans, string.Join (" ", result.GetSpans<Java.Lang.Object> (0, text.Length).OrderBy (s => result.GetSpanStart (s))
				.Select (s => (s is ImageSpan ? "icon " : "dim ") + result.GetSpanStart (s) + "-" + result.GetSpanEnd (s))));
		}
	}

	/// <summary>
	/// The app's (001) classes, most of them internal, reached by name; a context of the device for them.
	/// </summary>
	static class Droid
	{
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		public static readonly Assembly Assembly = typeof (Events.Android.Resource).Assembly;

		/// <summary>The app's Setup over a plain context, as the classes that take the Android globals get it.</summary>
		public static readonly IMvxAndroidGlobals Globals;

		static Droid ()
		{
			Device.AppAssembly = Assembly;
			Application.Context = Application.Context ?? new Application ();
			Globals = (IMvxAndroidGlobals) New ("Setup", Application.Context);
		}

		public static Type Type (string name) => Assembly.GetType ("Events.Android." + name, true);

		public static object New (string name, params object [] args) => Activator.CreateInstance (Type (name), Any, null, args, null);

		/// <summary>Calls a method of the object (or the static one of the type) by name and number of arguments.</summary>
		public static object Call (object target, string name, params object [] args)
		{
			for (var type = target as Type ?? target.GetType (); type != null; type = type.BaseType) {
				var method = type.GetMethods (Any | BindingFlags.DeclaredOnly).FirstOrDefault (m => m.Name == name && m.GetParameters ().Length == args.Length);
				if (method != null)
					return method.Invoke (method.IsStatic ? null : target, args);
			}
			throw new MissingMethodException (target.ToString (), name);
		}

		/// <summary>A property or field of the object, of its class or a base class.</summary>
		public static object Get (object target, string name)
		{
			for (var type = target.GetType (); type != null; type = type.BaseType) {
				var property = type.GetProperty (name, Any | BindingFlags.DeclaredOnly);
				if (property != null)
					return property.GetValue (target);
				var field = type.GetField (name, Any | BindingFlags.DeclaredOnly);
				if (field != null)
					return field.GetValue (target);
			}
			throw new MissingMemberException (target.GetType ().Name, name);
		}

		public static void Set (object target, string name, object value) => target.GetType ().GetProperty (name, Any).SetValue (target, value);
	}
}
