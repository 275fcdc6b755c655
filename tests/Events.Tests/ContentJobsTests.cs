using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using SQLite;
using Xunit;

namespace Events.Tests
{
	/// <summary>
	/// Maps, gallery, documents, about, web pages, news and help of the first sample conference, run from the start on
	/// the device stand-in against the backend stand-in (list → open → skip → drawer, as StartTests). Each screen of a
	/// run follows its command: screens [i + 1] is the screen after commands [i].
	/// </summary>
	public sealed class ContentJobsTests
	{
		static readonly string [] Drawer = { "tap Mobile DevDays", "tap Open", "tap Skip", "menu" };

		static readonly string Content = Path.Combine (AppContext.BaseDirectory, "data", "conferences", "101", "content", "en");

		static string [] Run (string data, params string [] commands) =>
			DeviceRun.RunChecked (null, data, Drawer.Concat (commands).ToArray ()).Skip (Drawer.Length + 1).ToArray ();

		static string NewData () => Path.Combine (Path.GetTempPath (), "events-content-" + Guid.NewGuid ().ToString ("N"));

		/// <summary>
		/// The map shows a marker for each place of the conference; a tap on one shows its info window, a tap on that
		/// opens the maps app at the place. The floor plan lists the floors and shows the first one's image; a tap on
		/// the second shows its own.
		/// </summary>
		[Fact]
		public void The_map_shows_the_places_and_opens_one_in_the_maps_app_and_the_floor_plan_switches_floors ()
		{
			var screens = Run (null, "tap Map", "tap Hotel Am Ufer", "tap Hotel Am Ufer", "menu", "tap Floor plan", "tap First floor");
			foreach (var place in JsonNode.Parse (File.ReadAllText (Path.Combine (Content, "Places.json"))).AsArray ())
				Assert.Contains ("marker \"" + place ["Title"] + "\"", screens [0]);
			Assert.Contains ("marker \"Hotel Am Ufer\" (info window)", screens [1]);
			Assert.Contains ("info TextView \"Partner hotel, 5 minutes on foot.\"", screens [1]);
			Assert.Contains ("left the app: android.intent.action.VIEW geo:52.52", screens [2]);
			Assert.Contains ("(Hotel Am Ufer)", screens [2]);
			Assert.Contains ("TextView \"Ground floor\" (selected)", screens [4]);
			Assert.Contains ("ImageViewTouch (image 16x16)", screens [4]);
			Assert.Contains ("TextView \"First floor\" (selected)", screens [5]);
			Assert.Contains ("ImageViewTouch (image 32x24)", screens [5]);
		}

		/// <summary>
		/// The gallery shows the images in their order with their descriptions; a swipe to the left or a tap on the
		/// page dots turns to the next image, and the last one stays; a swipe to the right turns back.
		/// </summary>
		[Fact]
		public void The_gallery_pages_through_its_images_in_order ()
		{
			var screens = Run (null, "tap Gallery", "swipe galleryPager left", "tap galleryPagerIndicator", "tap galleryPagerIndicator",
				"swipe galleryPager right");
			var gallery = JsonNode.Parse (File.ReadAllText (Path.Combine (Content, "ExtendedUpdatedContent.json"))) ["afterparty"].AsArray ();
			var descriptions = gallery.OrderBy (g => (int) g ["Order"]).Select (g => (string) g ["Description"]).ToArray ();
			var pages = new [] { 0, 1, 2, 2, 1 };
			Assert.Equal (3, descriptions.Length);
			for (var i = 0; i < pages.Length; i++) {
				Assert.Contains ("gallery_item_description TextView \"" + descriptions [pages [i]] + "\"", screens [i]);
				Assert.Contains ("gallery_item_image ImageView (image 16x16)", screens [i]);
			}
		}

		/// <summary>
		/// A tap on a document downloads it into the app's files and opens it (then it is marked to open); while the
		/// server cannot be reached a download ends with the app's message and nothing kept.
		/// </summary>
		[Fact]
		public void A_document_downloads_and_opens_and_one_the_server_cannot_give_shows_the_message ()
		{
			var data = NewData ();
			try {
				var screens = Run (data, "tap Documents", "tap Code of conduct", "server down", "tap Venue guide");
				Assert.Contains ("TextView \"Code of conduct\"", screens [0]);
				Assert.Contains ("TextView \"186\"", screens [0]);
				Assert.Contains ("left the app: android.intent.action.VIEW file://", screens [1]);
				var kept = File.ReadAllBytes (Path.Combine (data, "files", "Documents", "602_code-of-conduct.txt"));
				Assert.Equal (File.ReadAllBytes (Path.Combine (Content, "docs", "code-of-conduct.txt")), kept);
				Assert.Contains ("TextView \"Open\"", screens [1]);
				Assert.Contains ("Message TextView \"The document could not be downloaded.\"", screens [3]);
				Assert.Empty (Directory.GetFiles (data, "601_*", SearchOption.AllDirectories));
			} finally {
				Directory.Delete (data, true);
			}
		}

		/// <summary>
		/// About shows the conference's about page (downloaded with it) in its web view.
		/// </summary>
		[Fact]
		public void About_shows_the_conference_page ()
		{
			var screens = Run (null, "tap About");
			Assert.Contains ("TextView \"About\"", screens [0]);
			Assert.Contains ("content_web_view WebView file:///android_asset/ \"Mobile DevDays Mobile DevDays brings together people who build apps", screens [0]);
		}

		/// <summary>
		/// The zipped venue guide opens from the conference's files; its page sets the right bar button and a local
		/// notification through the JS bridge. The networking page (a link) signs in by PIN through the bridge, which
		/// shows the workshop page only signed-in attendees see; a sign-out on the page asks first, then the app signs
		/// out (the workshop page goes); signed in again, a meeting accepted on its page is stored in the app.
		/// </summary>
		[Fact]
		public void Web_pages_open_from_a_bundle_and_a_link_and_their_bridge_calls_reach_the_app ()
		{
			var data = NewData ();
			try {
				var screens = Run (data, "tap Venue guide", "wait 11", "alarms", "tap OK",
					"menu", "tap Meetings", "type pin 6933", "tap Sign in", "menu", "tap Workshop info",
					"menu", "tap Meetings", "tap Sign out", "tap Yes", "menu",
					"tap Meetings", "type pin 6933", "tap Sign in", "menu", "tap Meetings", "tap NeedConfirmation", "tap Accept");
				Assert.Contains ("webviews/guide.zip/index.html \"Venue guide Hall A: keynotes", screens [0]);
				Assert.Contains ("TextView \"Floors\"", screens [0]);
				Assert.Contains ("Message TextView \"The closing party on the terrace starts in 10 minutes.\"", screens [2]);
				Assert.Contains ("WebView https://networking.test.example/1/101/en-US/myoffice/login \"Sign in to Mobile DevDays", screens [5]);
				Assert.Contains ("WebView https://test.example/pages/register.html?event=101 \"Registration", screens [9]);
				Assert.Contains ("Message TextView \"Do you want to log out?\"", screens [12]);
				Assert.DoesNotContain ("\"Workshop info\"", screens [14]);
				Assert.Contains ("Status: NeedConfirmation", screens [20]);
				Assert.Equal (3, Scalar (data, "default", "select Status from Meetings where Id = 2"));
				Assert.Equal (1, Scalar (data, "client.db", "select count(*) from users where ConferenceId = 101"));
			} finally {
				Directory.Delete (data, true);
			}
		}

		/// <summary>
		/// A page's exit through the bridge goes back as the back button does: the menu's page leaves the conference.
		/// </summary>
		[Fact]
		public void A_web_page_s_exit_goes_back ()
		{
			var backend = Path.Combine (Path.GetTempPath (), "events-backend-" + Guid.NewGuid ().ToString ("N"));
			try {
				ScheduleJobsTests.Copy (Path.Combine (AppContext.BaseDirectory, "data"), backend);
				var page = Path.Combine (backend, "pages", "register.html");
				File.WriteAllText (page, File.ReadAllText (page).Replace ("</body>", "<!-- bridge: BravodorSDKImpl.exit() -->\n</body>"));
				var screens = DeviceRun.RunChecked (backend, null, Drawer.Concat (new [] { "tap Meetings", "type pin 6933", "tap Sign in", "menu",
					"tap Workshop info" }).ToArray ());
				Assert.StartsWith ("tap Workshop info", screens [9]);
				Assert.Contains ("== (no activity) ==", screens [9]);
			} finally {
				Directory.Delete (backend, true);
			}
		}

		static int Scalar (string data, string database, string sql)
		{
			using (var db = new SQLiteConnection (Path.Combine (data, "databases", database)))
				return db.ExecuteScalar<int> (sql);
		}

		/// <summary>
		/// News opened without network shows the app's message, and so does a pull; pulled down once the network is
		/// back it shows the account's timeline from the server with mentions and web links as links and tags coloured; pulled down
		/// when full, the list (not a row) takes the pull; the tag's tab shows the search for the tag (other users'
		/// posts too); a mention opens its profile outside the app. With 40 more tweets than a page, the list scrolls by the
		/// finger to its end, where a pull up brings the older ones; a tweet the server gets while the app runs comes with a
		/// pull down.
		/// </summary>
		[Fact]
		public void News_pulls_the_timeline_and_the_tag_search_with_their_mentions_and_tags_formatted ()
		{
			const string Offline = "Message TextView \"No internet connection. Please check your connection and try again.\"";
			var screens = Run (null, "network off", "tap News", "tap OK", "swipe pullToRefreshList down", "tap OK", "network on",
				"swipe pullToRefreshList down", "network off", "swipe pullToRefreshList down", "tap OK", "network on", "tap DEVDAYS25",
				"tap @anna_berg");
			Assert.Contains (Offline, screens [1]);
			Assert.Contains (Offline, screens [3]);
			Assert.DoesNotContain ("TweetFormatedTextView", screens [5]);
			Assert.Contains ("TweetFormatedTextView \"Keynote by @anna_berg on offline-first apps starts now in Hall A #devdays25 #offline\" links: \"@anna_berg\" coloured: \"#devdays25\" \"#offline\"", screens [6]);
			Assert.DoesNotContain ("\"Slides of my keynote", screens [6]);
			Assert.Contains (Offline, screens [8]);
			Assert.Contains ("TweetFormatedTextView \"Slides of my keynote: https://example.org/slides/offline-first #devdays25\" links: \"https://example.org/slides/offline-first\" coloured: \"#devdays25\"", screens [11]);
			Assert.Contains ("left the app: android.intent.action.VIEW https://twitter.com/@anna_berg", screens [12]);

			var backend = Path.Combine (Path.GetTempPath (), "events-backend-" + Guid.NewGuid ().ToString ("N"));
			try {
				ScheduleJobsTests.Copy (Path.Combine (AppContext.BaseDirectory, "data"), backend);
				var feed = Path.Combine (backend, "tweets.json");
				var tweets = JsonNode.Parse (File.ReadAllText (feed));
				JsonNode Tweet (int i) => new JsonObject { ["id"] = (900000000000001000 + i).ToString (), ["createdAt"] = "2025-06-03T10:00:00Z", ["user"] = "devdays", ["text"] = "Update " + i };
				for (var i = 0; i < 40; i++)
					tweets ["tweets"].AsArray ().Add (Tweet (i));
				File.WriteAllText (feed, tweets.ToJsonString ());
				using (var live = new ChatJobsTests.Live (backend)) {
					var mark = live.Mark;
					live.Do (Drawer.Append ("tap News").Concat (Enumerable.Repeat ("swipe pullToRefreshList up", 25)).ToArray ());
					Assert.DoesNotContain ("\"Update 9\"", live.Screen (s => s.StartsWith ("tap News") && s.Contains ("\"Update 10\""), mark));
					live.Screen (s => s.Contains ("\"Update 0\""), mark);

					tweets ["tweets"].AsArray ().Add (Tweet (40));
					File.WriteAllText (feed, tweets.ToJsonString ());
					mark = live.Mark;
					live.Do ("menu", "tap Schedule", "menu", "tap News", "swipe pullToRefreshList down");
					Assert.DoesNotContain ("\"Update 40\"", live.Screen (s => s.StartsWith ("tap News"), mark));
					live.Screen (s => s.Contains ("\"Update 40\""), mark);
					live.Quit ();
				}
			} finally {
				Directory.Delete (backend, true);
			}
		}

		/// <summary>
		/// Help opens the help desk's FAQ (without its contact button) and conversation with the key, domain, app and
		/// language of the conference's settings; the call row dials the help desk's phone.
		/// </summary>
		[Fact]
		public void Help_opens_the_help_desk_with_the_conference_settings_and_dials_its_phone ()
		{
			var screens = Run (null, "tap Help", "tap FAQ", "tap Chat with support", "tap Call");
			var desk = "help desk help.devdays.example (key devdays-help, app devdays-android, language en): ";
			Assert.Contains (desk + "FAQs enableContactUs=NEVER", screens [1]);
			Assert.Contains (desk + "Conversation", screens [2]);
			Assert.Contains ("left the app: android.intent.action.DIAL tel:%2B49305550100", screens [3]);
		}
	}
}
