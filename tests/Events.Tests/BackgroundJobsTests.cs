using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml.Serialization;
using Xunit;

namespace Events.Tests
{
	/// <summary>
	/// The background jobs run from the start on the device stand-in against the backend stand-in: content updates,
	/// push messages, alerts and toasts, device events, beacons, analytics and crash reporting.
	/// </summary>
	public sealed class BackgroundJobsTests
	{
		const string Updated = "The conference content has been updated.";
		const string IncorrectTime = "\"Incorrect time\"";
		static readonly string [] OpenDevDays = { "tap Mobile DevDays", "tap Open", "tap Skip" };

		static string [] Script (params string [] commands) => OpenDevDays.Concat (commands).Concat (new [] { "quit" }).ToArray ();

		/// <summary>The screen after the n-th command starting with the text (0: the first).</summary>
		static string After (string [] screens, string command, int n = 0) =>
			screens.Where (s => s.StartsWith (command, StringComparison.Ordinal)).ElementAt (n);

		static int Count (string text, string part) => Regex.Matches (text, Regex.Escape (part)).Count;

		static string NewFolder () => Path.Combine (Path.GetTempPath (), "events-jobs-" + Guid.NewGuid ().ToString ("N"));

		/// <summary>
		/// The update check at the five-minute tick finds the same version and downloads nothing; so does the next start
		/// (the server started again, nothing changed: no notice of an update). After the server got a new version,
		/// the next start's check downloads it, the timetable on screen applies it (its locations reload,
		/// "Content updated" goes to analytics) and the next tick downloads nothing again.
		/// </summary>
		[Fact]
		public void Content_updates_download_a_new_version_only_and_apply_it_on_the_timetable ()
		{
			var backend = Path.Combine (AppContext.BaseDirectory, "backend-" + Guid.NewGuid ().ToString ("N"));
			var data = NewFolder ();
			ScheduleJobsTests.Copy (Path.Combine (AppContext.BaseDirectory, "data"), backend);
			try {
				var first = DeviceRun.RunWithBackend (backend, data, Script ("wait 6", "reports"));
				Assert.Contains ("the clock is now", After (first, "wait 6"));
				Assert.Contains ("\"Workshop room\"", After (first, "wait 6"));
				Assert.DoesNotContain (Updated, After (first, "wait 6"));
				Assert.DoesNotContain ("Content updated", After (first, "reports"));
				Assert.DoesNotContain (Updated, string.Concat (DeviceRun.RunWithBackend (backend, data, "quit")));

				var content = Path.Combine (backend, "conferences", "101", "content", "en", "UpdatedContent.json");
				File.WriteAllText (content, File.ReadAllText (content).Replace ("\"Workshop room\"", "\"Workshop room 2\""));
				var second = DeviceRun.RunWithBackend (backend, data, "wait 6", "reports", "quit");
				Assert.Contains ("\"Workshop room 2\"", After (second, "wait 6"));
				Assert.DoesNotContain (Updated, After (second, "wait 6"));
				Assert.Equal (1, Count (After (second, "reports"), "&ea=\"Content updated\""));
			} finally {
				Directory.Delete (backend, true);
				Directory.Delete (data, true);
			}
		}

		/// <summary>
		/// The app registers with the push service and the hub with its tags; a text message in the foreground shows in
		/// the app, a chat message goes to the status bar, a web message opens its page in the app, and with the app
		/// gone a text message becomes a notification whose tap opens the app through the splash screen with it.
		/// </summary>
		[Fact]
		public void Push_messages_show_in_the_app_or_in_the_status_bar ()
		{
			var data = NewFolder ();
			try {
				var screens = DeviceRun.Run (data, Script (
					"push {\"alert\":\"Keynote moved\",\"inAppMessage\":\"The keynote starts at 10:30.\"}", "tap OK",
					"push {\"notificationTitle\":\"Anna Berg\",\"chatMessage\":\"Coffee?\",\"chatUsername\":\"anna.berg\",\"chatIdentifier\":\"anna.berg@chat.test.example\",\"eventId\":\"101\",\"shouldAccept\":\"false\"}",
					"back", "push {\"alert\":\"Room change\",\"inAppMessage\":\"Workshop moved to Hall A.\"}", "tap Events", "tap OK",
					"push {\"alert\":\"Sponsors\",\"url\":\"https://production.example/pages/sponsor.html\"}"));
				var registration = Regex.Match (File.ReadAllText (Path.Combine (data, "shared_prefs", "PushSharp.Client.json")), "\"value\": \"(\\w+)\"").Groups [1].Value;
				var tags = File.ReadAllText (Path.Combine (data, "shared_prefs", "__pushTagsStore_sharedPreferencesName.json"));
				Assert.Contains ("application-1", tags);
				Assert.Contains ("event-101", tags);

				var text = After (screens, "push {\"alert\":\"Keynote moved\"");
				Assert.Contains ("pushed through the backend to registration " + registration, text);
				Assert.Contains ("Message TextView \"The keynote starts at 10:30.\"", text);
				Assert.Contains ("notification", After (screens, "push {\"notificationTitle\""));
				Assert.Contains ("\"Anna Berg\" \"Coffee?\"", After (screens, "push {\"notificationTitle\""));
				var background = After (screens, "push {\"alert\":\"Room change\"");
				Assert.Contains ("== (no activity) ==", background);
				Assert.Contains ("\"Events\" \"Room change\"", background);
				var tapped = After (screens, "tap Events");
				Assert.Contains ("== ConferencePresentationView", tapped);
				Assert.Contains ("\"Workshop moved to Hall A.\"", tapped);
				Assert.DoesNotContain ("\"Room change\"", tapped);
				Assert.Contains ("universalWebView WebView https://production.example/pages/sponsor.html", After (screens, "push {\"alert\":\"Sponsors\""));
			} finally {
				Directory.Delete (data, true);
			}
		}

		/// <summary>
		/// Alerts scheduled while no activity shows wait for the next one; one with the uniqueness id of one waiting is
		/// dropped. Each shows on the activity that comes, and its button closes it.
		/// </summary>
		[Fact]
		public void Alerts_wait_for_the_next_activity_and_close_with_their_button ()
		{
			var screens = DeviceRun.Run (null, Script ("back", "clock 30", "clock 30",
				"push {\"alert\":\"Hello\",\"inAppMessage\":\"Welcome back.\"}", "tap Events", "tap OK", "tap OK"));

			Assert.DoesNotContain (IncorrectTime, After (screens, "clock 30", 1));
			var back = After (screens, "tap Events");
			Assert.Contains ("== ConferencePresentationView", back);
			Assert.Equal (1, Count (back, IncorrectTime));
			Assert.Contains ("\"Welcome back.\"", back);
			Assert.Equal (1, Count (After (screens, "tap OK"), "-- dialog"));
			Assert.DoesNotContain ("-- dialog", After (screens, "tap OK", 1));
		}

		/// <summary>
		/// A new time zone is no clock change: no time check. Setting the clock 30 minutes off the server's time shows
		/// the incorrect-time alert. With the network off the app sees no connection (News), and the activity
		/// lifecycle counters are back at one started and one resumed activity.
		/// </summary>
		[Fact]
		public void Device_events_reach_the_app ()
		{
			var data = NewFolder ();
			try {
				var screens = DeviceRun.Run (data, Script ("timezone Asia/Tokyo", "clock 30", "tap OK", "network off", "menu", "tap News", "tap OK", "network on"));

				Assert.Contains ("the time zone is Asia/Tokyo", After (screens, "timezone Asia/Tokyo"));
				Assert.DoesNotContain (IncorrectTime, After (screens, "timezone Asia/Tokyo"));
				Assert.Contains (IncorrectTime, After (screens, "clock 30"));
				Assert.Contains ("\"No internet connection. Please check your connection and try again.\"", After (screens, "tap News"));
				Assert.DoesNotContain ("-- dialog", After (screens, "network on"));
				var lifecycle = File.ReadAllText (Path.Combine (data, "shared_prefs", "lifecycle.json"));
				Assert.Matches ("\"started\": \\{\\s*\"type\": \"int\",\\s*\"value\": 1", lifecycle);
				Assert.Matches ("\"resumed\": \\{\\s*\"type\": \"int\",\\s*\"value\": 1", lifecycle);
			} finally {
				Directory.Delete (data, true);
			}
		}

		/// <summary>
		/// A conference whose settings hold the BeaconsTracker service (sample 102) opens with it to its drawer, and
		/// closes again (Exit) to the conference list.
		/// </summary>
		[Fact]
		public void A_conference_with_the_beacons_tracker_opens_and_closes ()
		{
			var screens = DeviceRun.Run (null, "tap Northern Health Summit", "tap Open", "tap Tuesday", "menu", "tap Exit", "quit");

			Assert.Contains ("\"Remote care that works\"", After (screens, "tap Tuesday"));
			Assert.Contains ("(drawer open)", After (screens, "menu"));
			Assert.Contains ("== MultiEventListActivity", After (screens, "tap Exit"));
		}

		/// <summary>
		/// The BeaconsTracker service element as XmlServices reads it: its regions with their ids and UUIDs, a major or
		/// minor only where the attribute is given.
		/// </summary>
		[Fact]
		public void Beacon_regions_read_from_the_settings_with_optional_major_and_minor ()
		{
			var settings = XDocument.Load (Path.Combine (AppContext.BaseDirectory, "data", "conferences", "102", "content", "en", "Settings.xml"));
			var element = settings.Root.Element ("Services").Element ("BeaconsTracker");
			var tracker = (BeaconsTrackerServiceComponent) new XmlSerializer (typeof (BeaconsTrackerServiceComponent)).Deserialize (element.CreateReader ());

			Assert.True (tracker.ProximityTracking);
			Assert.Equal (new [] { "harbour-hall", "foyer" }, tracker.Regions.Select (r => r.Id));
			Assert.All (tracker.Regions, r => Assert.Equal ("f7826da6-4fa2-4e98-8024-bc5b71e0893e", r.ProximityUuid));
			Assert.Equal (new ushort? [] { 1, 2 }, tracker.Regions.Select (r => r.Major));
			Assert.Equal (new ushort? [] { null, 7 }, tracker.Regions.Select (r => r.Minor));
		}

		/// <summary>
		/// Screen views and events reach analytics with the open conference as custom dimension 1; the crash reporter is
		/// initialised and its user registered at the start.
		/// </summary>
		[Fact]
		public void Analytics_and_crash_reports_leave_the_phone ()
		{
			var reports = After (DeviceRun.Run (null, Script ("menu", "tap Speakers", "reports")), "reports");

			Assert.Contains ("&ea=\"App opened\" &ec=\"General\" &t=\"event\" &tid=\"analytics-id-placeholder\"", reports);
			Assert.Contains ("&cd=\"Conference Mobile DevDays\" &t=\"screenview\"", reports);
			Assert.Contains ("&cd=\"Schedule\" &cd1=\"Mobile DevDays\" &t=\"screenview\"", reports);
			Assert.Contains ("&cd1=\"Mobile DevDays\" &ea=\"Speakers\" &ec=\"menuItem\" &t=\"event\"", reports);
			Assert.Contains ("crash reporter: initialize", reports);
			Assert.Matches ("crash reporter: identify [0-9a-f-]{36}", reports);
		}
	}
}
