using System;
using System.IO;
using System.Linq;
using SQLite;
using Xunit;

namespace Events.Tests
{
	/// <summary>
	/// Speakers, attendees, networking, my office and sign-in, run from the start on the device stand-in against the
	/// backend stand-in (see StartTests for list → open → drawer). Each screen of a run follows its command:
	/// screens [i + 1] is the screen after commands [i].
	/// </summary>
	public sealed class PeopleJobsTests
	{
		static readonly string [] OpenDevDays = { "tap Mobile DevDays", "tap Open" };

		static string [] Run (string data, params string [] commands) => DeviceRun.RunChecked (null, data, commands);

		static string [] Then (string [] first, params string [] more) => first.Concat (more).ToArray ();

		/// <summary>
		/// The speakers (the contacts of role Speaker, by last name); a speaker's card with the city, description,
		/// Twitter link and e-mail address (both leaving the app), sessions and favourite star; a session opens; the
		/// list then shows the speaker as a favourite.
		/// </summary>
		[Fact]
		public void A_speaker_shows_details_links_sessions_and_becomes_a_favourite ()
		{
			var s = Run (null, Then (OpenDevDays, "tap Skip", "menu", "tap Speakers", "tap Anna Berg", "tap Twitter",
				"tap anna.berg@nordlicht.example.org", "tap actionbar_favorite_false", "tap Release day", "menu", "tap Speakers"));
			var list = s [5];
			Assert.True (list.IndexOf ("\"Anna Berg\"") < list.IndexOf ("\"Ben Okafor\"") && list.IndexOf ("\"Ben Okafor\"") < list.IndexOf ("\"Chen Wei\""), list);
			Assert.DoesNotContain ("Dana Keller", list);
			foreach (var text in new [] { "Hamburg", "Anna builds offline-first apps", "Button \"Twitter\"", "Keynote: offline first",
				"Local databases that scale down", "Release day", "(actionbar_favorite_false)" })
				Assert.Contains (text, s [6]);
			Assert.DoesNotContain ("Button \"Facebook\"", s [6]);
			Assert.Contains ("left the app: android.intent.action.VIEW https://twitter.com/anna_berg", s [7]);
			Assert.Contains ("left the app: android.intent.action.VIEW mailto:anna.berg@nordlicht.example.org", s [8]);
			Assert.Contains ("(actionbar_favorite_true)", s [9]);
			Assert.Contains ("btnRate", s [10]);
			var again = s [12];
			Assert.Contains ("[x] \"Favourite\"", again.Substring (again.IndexOf ("\"Anna Berg\""), again.IndexOf ("\"Ben Okafor\"") - again.IndexOf ("\"Anna Berg\"")));
			Assert.Single (again.Split ("[x]").Skip (1));
		}

		/// <summary>
		/// The segmented attendees screen: all attendees of the Attendee table by last name, a search by company, an
		/// empty search showing all again, and a favourite attendee in the favourites tab.
		/// </summary>
		[Fact]
		public void The_attendees_are_searched_and_a_favourite_shows_in_the_favourites_tab ()
		{
			var s = Run (null, Then (OpenDevDays, "tap Skip", "menu", "tap Networking", "type search fjord", "type search", "tap Favourite",
				"tap FAVORITES"));
			var names = new [] { "Anna Berg", "Clara Hoffmann", "David Lindqvist", "Eva Novak", "Ben Okafor" };
			foreach (var screen in new [] { s [5], s [7] }) {
				Assert.Contains ("\"FAVORITES\"", screen);
				var at = 0;
				foreach (var name in names)
					Assert.True ((at = screen.IndexOf ("\"" + name + "\"", at, StringComparison.Ordinal)) >= 0, name + ":\n" + screen);
			}
			Assert.Contains ("\"David Lindqvist\"", s [6]);
			Assert.DoesNotContain ("\"Anna Berg\"", s [6]);
			Assert.Contains ("\"Anna Berg\"", s [9]);
			Assert.DoesNotContain ("\"Clara Hoffmann\"", s [9]);
		}

		/// <summary>
		/// Signing in from the networking start (a wrong PIN refused), asking an attendee with no meeting yet for one on
		/// the meeting page, the request's status in the attendees list and on the card, and the meetings page; a
		/// meeting that the other attendee cancels.
		/// </summary>
		[Fact]
		public void A_meeting_asked_for_after_the_networking_sign_in_shows_its_status ()
		{
			var s = Run (null, Then (OpenDevDays, "tap Sign in", "type pin 0000", "tap Sign in", "type pin 6933", "tap Sign in", "menu",
				"tap Networking", "tap Eva Novak", "tap MAKE AN APPOINTMENT", "type time 2030-01-01T10:00", "type info Coffee corner",
				"tap Send request", "menu", "tap Networking", "tap Eva Novak", "menu", "tap Meetings"));
			Assert.Contains ("start/login", s [3]);
			Assert.Contains ("The PIN is not known for this conference.", s [5]);
			Assert.Contains ("== ConferencePresentationView", s [7]);
			Assert.Contains ("\"MAKE AN APPOINTMENT\"", s [10]);
			Assert.Contains ("Meeting with Eva Novak", s [11]);
			var row = s [16].Substring (s [16].IndexOf ("\"Eva Novak\""));
			Assert.Contains ("NetworkingContactStatusTextView \"Waiting for confirmation\"", row.Substring (0, row.IndexOf ("(row")));
			Assert.Contains ("connection_text TextView \"WAITING FOR CONFIRMATION\"", s [17]);
			Assert.Contains ("Meetings Anna Berg, ", s [19]);
			Assert.Contains ("(Confirmed)", s [19]);

			// Clara cancels her meeting with Anna on the networking pages: Anna's app gets it with its next content update.
			using (var live = new ChatJobsTests.Live ()) {
				var mark = live.Mark;
				live.Do (ChatJobsTests.SignIn);
				live.Screen (s => s.StartsWith ("back"), mark);
				live.Post ("http://networking.test.example/1/101/en-US/attendee/meetings/1", ("pin", "6933"), ("action", "cancel"));
				live.Do ("wait 6", "menu", "tap Networking");
				var list = live.Screen (s => s.StartsWith ("tap Networking"), mark);
				Assert.Contains ("NetworkingContactStatusTextView \"Canceled\"", list.Substring (list.IndexOf ("\"Clara Hoffmann\"")).Split ("(row") [0]);
			}
		}

		/// <summary>
		/// My office: signing in on its PIN page, the profile with its QR code, the personal info, sharing contacts by
		/// mail (an invalid address refused), then signing out on the profile page.
		/// </summary>
		[Fact]
		public void My_office_shows_the_profile_and_its_code_sends_contacts_and_signs_out ()
		{
			var s = Run (null, Then (OpenDevDays, "tap Skip", "menu", "tap My office", "tap Log in", "type pin 4711", "tap Sign in", "menu",
				"tap My office", "tap Personal info", "tap My profile", "tap Share contacts", "tap Next", "type emailEditText someone@example",
				"type emailEditText someone@partner.example", "tap sendLayout", "menu", "tap My office", "tap Edit profile", "tap Sign out",
				"tap Yes", "menu", "tap My office"));
			Assert.Contains ("login_button Button \"Log in\"", s [5]);
			Assert.Contains ("text_view TextView \"Sign in to open your office.\"", s [5]);
			Assert.Contains ("offlineoffice/login", s [6]);
			foreach (var text in new [] { "\"Anna Berg\"", "\"Lead developer\"", "ImageView (image 250x250)", "\"My profile\"", "\"Personal info\"" })
				Assert.Contains (text, s [10]);
			Assert.Contains ("\"Speaker badge 1\"", s [11]);
			Assert.Contains ("\"anna.berg@nordlicht.example.org\"", s [13]);
			Assert.Contains ("sendLayout LinearLayout (disabled)", s [15]);
			Assert.Contains ("sendLayout LinearLayout\n", s [16]);
			Assert.Contains ("sendTitleTextView TextView \"Sent\"", s [17]);
			Assert.Contains ("\"Do you want to log out?\"", s [21]);
			Assert.Contains ("login_button Button \"Log in\"", s [24]);
			Assert.DoesNotContain ("\"Lead developer\"", s [24]);
		}

		/// <summary>
		/// Signing in on the questions of a session: a question sent while signed out opens the sign-in, where a blank
		/// name is refused and a name signs in, and the question is then posted under that name; signing out clears it;
		/// then VK and Facebook (the sign-in screen's answer, the user from the network's API); the last user is the one
		/// stored.
		/// </summary>
		[Fact]
		public void Signing_in_by_name_vk_and_facebook_stores_the_user_and_signing_out_clears_it ()
		{
			var data = Path.Combine (Path.GetTempPath (), "events-signin-" + Guid.NewGuid ().ToString ("N"));
			try {
				var s = Run (data, "tap Northern Health Summit", "tap Open", "menu", "tap Speakers", "tap Helmi Virtanen", "tap Remote care that works",
					"tap btnMyQuestions", "type edit_question How many patients took part?", "tap send", "type editText \"   \"", "tap buttonSendForm",
					"type editText Kari Nordmann", "tap buttonSendForm", "tap Log out", "tap Yes", "tap Log in",
					"signin access_token=vk-token-mira user_id=52001", "tap VK", "type edit_question And the costs?", "tap send", "tap Log out",
					"tap Yes", "tap Log in", "signin access_token=fb-token-tom", "tap Facebook");
				Assert.Contains ("\"Log in\"", s [7]);
				Assert.Contains ("buttonSendForm Button \"Sign up\" (disabled)", s [10]);
				Assert.Contains ("(disabled: nothing happens)", s [11]);
				Assert.Contains ("\"Log out\"", s [13]);
				Assert.Matches ("\"Kari Nordmann\"\\s+.*\"How many patients took part\\?\"", s [13]);
				Assert.Contains ("\"Log in\"", s [15]);
				Assert.Contains ("\"Log out\"", s [18]);
				Assert.Contains ("\"Mira Sokolova\"", s [20]);
				Assert.Contains ("\"Log out\"", s [25]);
				using (var db = new SQLiteConnection (Path.Combine (data, "databases", "client.db"))) {
					Assert.Equal (1, db.ExecuteScalar<int> ("select count(*) from users where ConferenceId = 102"));
					Assert.Equal ("Tom Becker", db.ExecuteScalar<string> ("select FirstName || ' ' || LastName from users where ConferenceId = 102"));
				}
			} finally {
				Directory.Delete (data, true);
			}
		}
	}
}
