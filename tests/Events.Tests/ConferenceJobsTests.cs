using System;
using System.Globalization;
using System.IO;
using System.Linq;
using SQLite;
using Xunit;

namespace Events.Tests
{
	/// <summary>
	/// Finding and opening a conference, links and language, run from the start on the device stand-in against the
	/// backend stand-in (see StartTests for list → open → drawer). Each screen of a run follows its command:
	/// screens [i + 1] is the screen after commands [i].
	/// </summary>
	public sealed class ConferenceJobsTests
	{
		static string [] Run (string data, params string [] commands) => DeviceRun.RunChecked (null, data, commands);

		static int Scalar (string data, string database, string sql)
		{
			using (var db = new SQLiteConnection (Path.Combine (data, "databases", database)))
				return db.ExecuteScalar<int> (sql);
		}

		/// <summary>
		/// While the backend does not answer, a retry (the network error image) keeps the list stored from the last
		/// download on screen; once it answers, a retry downloads and stores the list again (its sections are written
		/// anew: the start's two, then the retry's two).
		/// </summary>
		[Fact]
		public void A_retry_while_the_server_is_down_keeps_the_stored_list_and_one_after_it_answers_loads_it ()
		{
			var data = Path.Combine (Path.GetTempPath (), "events-list-" + Guid.NewGuid ().ToString ("N"));
			try {
				var screens = Run (data, "server down", "tap networkErrorImage", "server up", "tap networkErrorImage");
				foreach (var screen in new [] { screens [2], screens [4] })
					foreach (var text in new [] { "Upcoming conferences", "Mobile DevDays", "Past conferences", "Northern Health Summit" })
						Assert.Contains ("\"" + text + "\"", screen);
				Assert.Equal (4, Scalar (data, "default", "select max(Id) from conference_section"));
			} finally {
				Directory.Delete (data, true);
			}
		}

		/// <summary>
		/// The card of a conference; opening it while the backend is down shows the app's network message and leaves
		/// no downloaded conference; the registration link opens in a web view; opened once (with the download and the
		/// networking start), it opens again while the backend is down straight to its drawer, with no download.
		/// </summary>
		[Fact]
		public void A_failed_download_leaves_nothing_and_a_downloaded_conference_reopens_without_the_server ()
		{
			var data = Path.Combine (Path.GetTempPath (), "events-open-" + Guid.NewGuid ().ToString ("N"));
			try {
				var screens = Run (data, "server down", "tap Northern Health Summit", "tap Open", "tap OK", "server up", "back",
					"tap Mobile DevDays", "tap Register", "back", "tap Open", "tap Skip", "menu", "tap Exit",
					"server down", "tap Mobile DevDays", "tap Open", "menu");

				var card = screens [2];
				Assert.Contains ("== OpenConferenceView", card);
				foreach (var text in new [] { "Northern Health Summit", "Helsinki, Harbour Hall", "Two days on digital health", "Open" })
					Assert.Contains ("\"" + text, card);
				Assert.DoesNotContain ("\"Register\"", card);
				Assert.Contains ("-- dialog", screens [3]);
				Assert.Contains ("\"No internet connection. Please check your connection and try again.\"", screens [3]);
				Assert.Contains ("== OpenConferenceView", screens [3]);
				Assert.Contains ("\"Register\"", screens [7]);
				Assert.Contains ("description TextView \"Three days of talks and workshops on building mobile apps: design, offline data, chat and push.\"", screens [7]);
				Assert.Contains ("universalWebView WebView https://test.example/pages/register.html?event=101", screens [8]);
				Assert.Contains ("== NetworkingLoginStartView", screens [10]);

				Assert.Contains ("== ConferencePresentationView", screens [16]);
				Assert.DoesNotContain ("-- dialog", screens [16]);
				Assert.Contains ("(drawer open)", screens [17]);
				Assert.Contains ("\"Schedule\"", screens [17]);
				Assert.Equal (0, Scalar (data, "default", "select count(*) from downloaded_conferences where Id = 102"));
				Assert.Equal (1, Scalar (data, "default", "select count(*) from downloaded_conferences where Id = 101"));
			} finally {
				Directory.Delete (data, true);
			}
		}

		/// <summary>
		/// The splash screen opens an autologin link on the networking page that signs its PIN in (so the conference
		/// then opens without the networking start) and a meeting link on the meeting's page; the older
		/// StartedByLinkModalView (when the user picks it for the autologin link) and MeetingLinkActivity open theirs.
		/// </summary>
		[Fact]
		public void Autologin_and_meeting_links_open_their_networking_pages ()
		{
			const string Autologin = "bravodor1://bravodor.com/startup/101/networking?action=autologin&pin=4711";
			var screens = Run (null, "link " + Autologin, "back", "tap Mobile DevDays", "tap Open",
				"link https://networking.bravodor.com/1/101/mobile-devdays/redirect/meetings/1/4711", "back",
				"link " + Autologin + " events.android.StartedByLinkModalView", "back",
				"link https://meetings.example/1/101/redirect/meetings/1/4711");

			const string Networking = "universalWebView WebView https://networking.test.example/1/101/en-US/";
			Assert.Contains ("== FragmentHostActivity", screens [1]);
			Assert.Contains ("== ConferencePresentationView", screens [4]);
			Assert.Contains (Networking + "notifications/meetings/1?pin=4711", screens [5]);
			Assert.Contains ("== StartedByLinkModalView", screens [7]);
			Assert.Contains (Networking + "autologin/login/4711", screens [7]);
			Assert.Contains (Networking + "notifications/meetings/1?pin=4711", screens [9]);
		}

		/// <summary>
		/// The device language changed (LOCALE_CHANGED): a supported one (ru) becomes the app's culture and the
		/// timetable's day names follow it; an unsupported one (de) gives the default (en).
		/// </summary>
		[Fact]
		public void A_device_language_change_changes_the_app_s_culture_and_its_texts ()
		{
			var screens = Run (null, "tap Mobile DevDays", "tap Open", "tap Skip", "locale ru-RU", "locale de-DE");

			string [] DayNames (string screen) => screen.Split ('\n').Where (l => l.Contains ("item_schedule_day_name"))
				.Select (l => l.Substring (l.IndexOf ('"') + 1).TrimEnd ('"', '\r')).ToArray ();
			var english = CultureInfo.GetCultureInfo ("en").DateTimeFormat.DayNames;
			var russian = CultureInfo.GetCultureInfo ("ru").DateTimeFormat.DayNames;
			Assert.Equal (3, DayNames (screens [3]).Length);
			Assert.All (DayNames (screens [3]), n => Assert.Contains (n, english));
			Assert.Equal (DayNames (screens [3]).Select (n => russian [Array.IndexOf (english, n)]), DayNames (screens [4]));
			Assert.Equal (DayNames (screens [3]), DayNames (screens [5]));
		}
	}
}
