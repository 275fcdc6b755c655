using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace Events.Tests
{
	/// <summary>
	/// The drawer menu, schedule and timetable, session details, favourites, what's on and reminders of the first sample
	/// conference, run from the start on the device stand-in against the backend stand-in. The sample conference starts
	/// today in Berlin: its days are today and the two after. screens [i + 1] is the screen after commands [i].
	/// </summary>
	public sealed class ScheduleJobsTests
	{
		static readonly string [] Open = { "tap Mobile DevDays", "tap Open", "tap Skip" };
		static readonly CultureInfo English = CultureInfo.GetCultureInfo ("en-US");
		static readonly TimeZoneInfo Berlin = TimeZoneInfo.FindSystemTimeZoneById ("Europe/Berlin");

		static string [] Run (string backend, params string [] commands) => DeviceRun.RunChecked (backend, null, commands);

		static DateTime Day (int n) => TimeZoneInfo.ConvertTimeFromUtc (DateTime.UtcNow, Berlin).Date.AddDays (n);

		static string DayName (int n) => Day (n).ToString ("dddd", English);

		// The app's short time of that hour and minute (the culture's separator before AM/PM, a narrow space on ICU).
		static string ShortTime (int hour, int minute) => new DateTime (2000, 1, 1, hour, minute, 0).ToString ("t", English);

		static string DayHeader (int n) => "\"" + Day (n).ToString ("dddd, MMMM d", English) + "\"";

		static void InOrder (string screen, params string [] texts)
		{
			var at = 0;
			foreach (var text in texts) {
				at = screen.IndexOf (text, at, StringComparison.Ordinal);
				Assert.True (at >= 0, text + " is not (in order) on the screen:\n" + screen);
			}
		}

		/// <summary>
		/// Signed in (its PIN) as an attendee whose ACL lets her see the ACL-only component, the drawer shows it among
		/// the others, with the logo above and the footer below; the footer opens the conference's website; an item
		/// shows its panel in place of the schedule (the loading placeholder gone), and back returns to the schedule.
		/// </summary>
		[Fact]
		public void The_drawer_shows_the_components_the_user_may_see_and_its_panels_stack_with_back ()
		{
			var screens = Run (null, "tap Mobile DevDays", "tap Open", "tap Sign in", "type pin 4711", "tap Sign in", "menu",
				"tap footerImage", "menu", "tap Favourites", "back");

			var drawer = screens [6];
			Assert.Contains ("(drawer open)", drawer);
			InOrder (drawer, "image_stub MvxImageView (image", "\"Schedule\"", "\"Favourites\"", "\"Venue guide\"", "\"Workshop info\"",
				"\"About\"", "\"Exit\"", "footerImage MvxImageView (image");
			Assert.Contains ("left the app: android.intent.action.VIEW https://test.example/pages/register.html?event=101", screens [7]);
			Assert.Contains ("list_events MvxListView", screens [9]);
			Assert.DoesNotContain ("gridRecicleView", screens [9]);
			Assert.DoesNotContain ("ProgressBar (busy)", screens [9]);
			Assert.Contains ("gridRecicleView", screens [10]);
			Assert.DoesNotContain ("list_events", screens [10]);
		}

		/// <summary>
		/// The timetable of the first day (signed in by PIN, with the attendee's workshops): its days as tabs, its
		/// locations, the day header, a common event, sessions, a filler; swiped over, the advertisement in the third
		/// location, which opens its page, and the described track as one block. Back from there and scrolled down,
		/// another day shows its own sessions (with speaker) and locations, and swipes over.
		/// </summary>
		[Fact]
		public void The_timetable_shows_a_day_in_its_locations_and_switching_day_shows_that_day ()
		{
			var screens = Run (null, "tap Mobile DevDays", "tap Open", "tap Sign in", "type pin 4711", "tap Sign in", "swipe gridRecicleView left",
				"tap clickable_area", "back", "swipe gridRecicleView up", "tap " + DayName (1), "swipe gridRecicleView left");

			var first = screens [5];
			InOrder (first, DayHeader (0), "\"8:00\"", "\"Registration and breakfast\"", "\"9:00\"", "\"Opening\"", "\"Keynote: offline first\"",
				"\"Coffee break\"", "\"10:30\"", "\"Local databases that scale down\"", "\"Hall A\"", "\"Hall B\"", "\"Workshop room\"",
				"\"" + DayName (0) + "\"", "\"" + DayName (1) + "\"", "\"" + DayName (2) + "\"");
			Assert.DoesNotContain ("Coffee by Roastery", first);
			Assert.DoesNotContain ("Hands-on design workshops.", first);
			InOrder (screens [6], "title TextView \"Coffee by Roastery\"", "\"10:30 - 12:30\"", "\"Hands-on design workshops.\"");
			Assert.Contains ("universalWebView WebView https://test.example/pages/sponsor.html", screens [7]);
			InOrder (screens [10], DayHeader (1), "\"9:30\"", "\"Chat without tears\"", "\"Chen Wei\"", "\"Hall A\"", "\"Hall B\"", "\"Workshop room\"");
			InOrder (screens [11], "\"Chat without tears\"", "\"Workshop: accessible colours\"", "\"Hall A\"", "\"Hall B\"", "\"Workshop room\"");
			foreach (var second in new [] { screens [10], screens [11] })
				Assert.DoesNotContain ("Registration and breakfast", second);
		}

		/// <summary>
		/// A session (the device in another time zone): its times in the conference's zone, track, location (its map),
		/// rating and questions buttons, speaker. A rating is sent (the button shows the server's mean of the ratings);
		/// one made offline stays with the app and is sent once the network is back. The session opens offline too.
		/// The questions open for the session; the speaker opens his contact, whose other session has an attachment
		/// that downloads and opens.
		/// </summary>
		[Fact]
		public void A_session_shows_its_details_and_its_rating_is_sent_even_when_made_offline ()
		{
			var screens = Run (null, Open.Concat (new [] { "timezone America/New_York", "tap " + DayName (1), "tap Chat without tears",
				"tap Hall B", "back", "tap btnRate", "tap report_rating4", "network off", "tap btnRate", "tap report_rating2", "back",
				"tap Chat without tears", "network on", "back", "tap Chat without tears", "tap btnMyQuestions", "back", "tap Chen Wei",
				"tap Push at scale", "tap Code of conduct for push" }).ToArray ());

			InOrder (screens [6], "\"Chat without tears\"", "\"" + Day (1).ToString ("ddd", English) + " " + ShortTime (9, 30) + "\"", "\"" + ShortTime (10, 30) + "\"", "\"Backend\"",
				"\"Hall B\"", "image_star", "btnRate", "\"Rate\"", "btnMyQuestions", "\"Ask a question\"", "\"Rosters, presence and offline messages.\"",
				"\"Chen Wei\"", "\"Backend architect\"");
			InOrder (screens [7], "\"Hall B\"", "touch_view ImageViewTouch (image");
			Assert.Contains ("report_rating4 Button \"4\"", screens [9]);
			Assert.Contains ("btnRate Button \"4.0\"", screens [10]);
			Assert.Contains ("btnRate Button \"4.0\"", screens [13]);
			InOrder (screens [15], "\"Chat without tears\"", "btnRate", "btnMyQuestions");
			Assert.Contains ("btnRate Button \"2.0\"", screens [18]);
			InOrder (screens [19], "\"Questions\"", "\"Chat without tears\"", "edit_question");
			InOrder (screens [21], "\"Chen Wei\"", "\"Push at scale\"", "\"Chat without tears\"");
			InOrder (screens [22], "\"Push at scale\"", "\"Code of conduct for push\"");
			Assert.Contains ("left the app: android.intent.action.VIEW file://", screens [23]);
			Assert.Contains ("Code%20of%20conduct%20for%20push.txt", screens [23]);
		}

		/// <summary>
		/// Sessions starred on the timetable and on a session's page are listed under their days; unstarred, one goes.
		/// </summary>
		[Fact]
		public void Starred_sessions_are_listed_by_day_and_unstarring_removes_them ()
		{
			var screens = Run (null, Open.Concat (new [] { "tap " + DayName (1), "tap image_star", "tap Chat without tears", "tap Chen Wei",
				"tap Push at scale", "tap image_star", "menu", "tap Favourites", "tap image_star" }).ToArray ());

			InOrder (screens [11], DayHeader (0), "\"Push at scale\"", "image_star", DayHeader (1), "\"Chat without tears\"", "image_star");
			Assert.DoesNotContain ("Push at scale", screens [12]);
			Assert.DoesNotContain (DayHeader (0), screens [12]);
			InOrder (screens [12], DayHeader (1), "\"Chat without tears\"");
		}

		/// <summary>
		/// Each conference keeps its own favourites: a session starred in one is not starred in another where a session
		/// has the same id (the second sample conference's first talk given the id of the first one's "Opening").
		/// </summary>
		[Fact]
		public void Favourites_of_one_conference_are_not_another_s ()
		{
			var backend = Path.Combine (Path.GetTempPath (), "events-backend-" + Guid.NewGuid ().ToString ("N"));
			try {
				Copy (Path.Combine (AppContext.BaseDirectory, "data"), backend);
				var content = Path.Combine (backend, "conferences", "102", "content", "en", "UpdatedContent.json");
				const string Talk = "\"id\": 102, \"style\": \"Report\", \"title\": \"Remote care that works\"";
				Assert.Contains (Talk, File.ReadAllText (content));
				File.WriteAllText (content, File.ReadAllText (content).Replace (Talk, Talk.Replace ("102", "2")));

				var screens = Run (backend, Open.Concat (new [] { "tap image_star", "menu", "tap Exit", "tap Northern Health Summit", "tap Open" }).ToArray ());

				InOrder (screens [4], "icon_filled_star", "\"Opening\"");
				InOrder (screens [8], "\"Remote care that works\"");
				Assert.DoesNotContain ("icon_filled_star", screens [8]);
			} finally {
				Directory.Delete (backend, true);
			}
		}

		/// <summary>
		/// With one session running and two starting soon (the backend's sample data moved to now): what's on lists them
		/// under Now and Soon. Both soon ones starred, their reminders at the same time come as one notice that opens the
		/// list from the notification.
		/// </summary>
		[Fact]
		public void What_is_on_lists_the_sessions_now_and_soon_and_a_notice_of_several_opens_it ()
		{
			var backend = Path.Combine (Path.GetTempPath (), "events-backend-" + Guid.NewGuid ().ToString ("N"));
			try {
				Copy (Path.Combine (AppContext.BaseDirectory, "data"), backend);
				var content = Path.Combine (backend, "conferences", "101", "content", "en", "UpdatedContent.json");
				var now = TimeZoneInfo.ConvertTimeFromUtc (DateTime.UtcNow, Berlin);
				string Time (int minutes) => now.AddMinutes (minutes).ToString ("yyyy-MM-ddTHH:mm:00", CultureInfo.InvariantCulture);
				var text = File.ReadAllText (content);
				foreach (var (day, from, to, start) in new [] { ("1", "09:30", "10:30", -10), ("0", "10:30", "11:30", 10), ("1", "13:30", "14:30", 10) }) {
					var times = "\"startTime\": \"{{day+" + day + "}}T" + from + ":00\", \"endTime\": \"{{day+" + day + "}}T" + to + ":00\"";
					Assert.Contains (times, text);
					text = text.Replace (times, "\"startTime\": \"" + Time (start) + "\", \"endTime\": \"" + Time (start + 60) + "\"");
				}
				File.WriteAllText (content, text);

				var screens = Run (backend, Open.Concat (new [] { "menu", "tap What's on now", "tap Local databases that scale down", "tap image_star",
					"back", "tap Designing for one hand", "tap image_star", "back", "back", "wait 6", "alarms", "tap Open" }).ToArray ());

				InOrder (screens [5], "\"Now\"", "\"Chat without tears\"", "\"Soon\"", "\"Local databases that scale down\"", "\"Designing for one hand\"");
				Assert.Contains ("gridRecicleView", screens [12]);
				InOrder (screens [14] + screens [15], "-- dialog", "\"Some sessions are about to start\"", "\"Open\"", "tapped Button1");
				Assert.DoesNotContain ("gridRecicleView", screens [15]);
				InOrder (screens [15], "\"Soon\"", "\"Local databases that scale down\"", "\"Designing for one hand\"");
			} finally {
				Directory.Delete (backend, true);
			}
		}

		internal static void Copy (string from, string to)
		{
			Directory.CreateDirectory (to);
			foreach (var dir in Directory.GetDirectories (from, "*", SearchOption.AllDirectories))
				Directory.CreateDirectory (Path.Combine (to, Path.GetRelativePath (from, dir)));
			foreach (var file in Directory.GetFiles (from, "*", SearchOption.AllDirectories))
				File.Copy (file, Path.Combine (to, Path.GetRelativePath (from, file)));
		}

		/// <summary>
		/// Starring a session schedules its reminder: with the app closed it comes to the status bar, whose tap opens the
		/// app with it (Open shows the session); a conference notice of NotificationsContent.json comes into the app
		/// while it is in front.
		/// </summary>
		[Fact]
		public void A_starred_session_reminds_through_the_status_bar_and_a_conference_notice_shows_in_the_app ()
		{
			// The reminder is due five minutes before 9:30 in Berlin tomorrow; the notice at 15:45 the day after.
			var first = (int) (TimeZoneInfo.ConvertTimeToUtc (Day (1).AddHours (9).AddMinutes (26), Berlin) - DateTime.UtcNow).TotalMinutes + 1;
			var second = (int) (TimeZoneInfo.ConvertTimeToUtc (Day (2).AddHours (15).AddMinutes (46), Berlin) - DateTime.UtcNow).TotalMinutes + 1 - first;
			var screens = Run (null, Open.Concat (new [] { "tap " + DayName (1), "tap Chat without tears", "tap image_star", "back", "back",
				"wait " + first, "alarms", "tap Chat without tears", "tap Open", "wait " + second, "alarms" }).ToArray ());

			// A notice may come a little after its command's screen: what a tap waits for is checked with the next one.
			Assert.Contains ("== (no activity) ==", screens [8]);
			Assert.Contains ("notification #9: \"Events\" \"\"Chat without tears\" starts at " + ShortTime (9, 30) + "\"", screens [10] + screens [11]);
			InOrder (screens [11], "tapped notification", "== ConferencePresentationView");
			InOrder (screens [11] + screens [12], "-- dialog", "\"\"Chat without tears\" starts at " + ShortTime (9, 30) + "\"", "\"Open\"", "tapped Button1");
			InOrder (screens [12], "\"Chat without tears\"", "btnRate");
			InOrder (screens [14], "-- dialog", "\"See you at the Terrace Bar at 16:00.\"");
		}
	}
}
