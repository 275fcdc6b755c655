using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using SQLite;
using Xunit;

namespace Events.Tests
{
	/// <summary>
	/// Chat, questions and sync from the start on the device stand-in, the test being another user of its backend stand-in
	/// (chat relay and tables, through the proxy the device names on standard error). Anna (PIN 4711) signs in by link.
	/// </summary>
	public sealed class ChatJobsTests
	{
		const string Relay = "http://chat.test.example:5222/xmpp/", Tables = "http://mobile.test.example/tables/", Anna = "anna.berg@chat.test.example";
		const string Link = "link bravodor1://bravodor.com/startup/101/networking?action=autologin&pin=4711";
		internal static readonly string [] SignIn = { "tap Mobile DevDays", "tap Open", "tap Skip", Link, "back" };

		/// <summary>
		/// The device, given its commands as the test goes on; its screens follow "> command".
		/// </summary>
		internal sealed class Live : IDisposable
		{
			readonly Process _device;
			readonly StringBuilder _output = new StringBuilder ();
			readonly HttpClient _http;
			public readonly string Data = Directory.CreateDirectory (Path.Combine (Path.GetTempPath (), "events-live-" + Guid.NewGuid ().ToString ("N"))).FullName;

			public Live (string backend = null)
			{
				var start = new ProcessStartInfo (Environment.GetEnvironmentVariable ("DOTNET_HOST_PATH") ?? "dotnet") {
					RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false, WorkingDirectory = Data
				};
				foreach (var arg in new [] { Path.Combine (AppContext.BaseDirectory, "Device.dll"), "--data", Data, "--script", "/dev/stdin" })
					start.ArgumentList.Add (arg);
				if (backend != null) {
					start.ArgumentList.Add ("--backend");
					start.ArgumentList.Add (backend);
				}
				var port = new TaskCompletionSource<int> ();
				_device = Process.Start (start);
				_device.ErrorDataReceived += (s, e) => { if (e.Data?.StartsWith ("backend 127.0.0.1:") == true) port.TrySetResult (int.Parse (e.Data.Substring (18))); };
				_device.OutputDataReceived += (s, e) => { lock (_output) _output.Append (e.Data).Append ('\n'); };
				_device.BeginErrorReadLine ();
				_device.BeginOutputReadLine ();
				Assert.True (port.Task.Wait (TimeSpan.FromMinutes (2)), "the device did not start");
				_http = new HttpClient (new HttpClientHandler { Proxy = new WebProxy ("127.0.0.1", port.Task.Result) }) { Timeout = TimeSpan.FromSeconds (40) };
			}

			public int Mark { get { lock (_output) return _output.Length; } }

			public void Do (params string [] commands)
			{
				foreach (var command in commands)
					_device.StandardInput.WriteLine (command);
				_device.StandardInput.Flush ();
			}

			/// <summary>
			/// The first whole screen after the mark that matches (asking for the screen each second).
			/// </summary>
			public string Screen (Func<string, bool> match, int from)
			{
				for (var i = 0; i < 90; i++, Thread.Sleep (1000)) {
					string seen;
					lock (_output)
						seen = _output.ToString (from, _output.Length - from).Replace ("\0", "");
					var screen = seen.Split ("\n> ").SkipLast (1).FirstOrDefault (match);
					if (screen != null)
						return screen;
					Do ("screen");
				}
				throw new Xunit.Sdk.XunitException ("no such screen after:\n" + _output.ToString (from, _output.Length - from));
			}

			public JsonNode Call (HttpMethod method, string url, JsonObject body = null)
			{
				var request = new HttpRequestMessage (method, url);
				request.Headers.Add ("X-Application-Key", "YOUR_TEST_AZURE_MOBILE_SERVICES_KEY");
				if (body != null)
					request.Content = new StringContent (body.ToJsonString (), Encoding.UTF8, "application/json");
				using (var response = _http.Send (request)) {
					var text = response.Content.ReadAsStringAsync ().Result;
					Assert.True (response.IsSuccessStatusCode, url + ": " + text);
					return text.Length == 0 ? null : JsonNode.Parse (text);
				}
			}

			public JsonArray Rows (string table) => (JsonArray) Call (HttpMethod.Get, Tables + table);

			/// <summary>
			/// Posts a form, as a browser does.
			/// </summary>
			public void Post (string url, params (string Name, string Value) [] fields)
			{
				using (var response = _http.PostAsync (url, new FormUrlEncodedContent (fields.Select (f => System.Collections.Generic.KeyValuePair.Create (f.Name, f.Value)))).Result)
					Assert.True (response.IsSuccessStatusCode, url + ": " + response.StatusCode);
			}

			public void Quit ()
			{
				Do ("quit");
				_device.WaitForExit (60000);
			}

			public void Dispose ()
			{
				if (!_device.HasExited)
					_device.Kill (true);
				Directory.Delete (Data, true);
			}
		}

		/// <summary>
		/// Another user of the chat relay.
		/// </summary>
		sealed class ChatUser
		{
			readonly Live _live;
			readonly string _session;

			public ChatUser (Live live, string user, string pin)
			{
				_live = live;
				_session = (string) live.Call (HttpMethod.Post, Relay + "login", new JsonObject { ["user"] = user, ["password"] = pin }) ["session"];
			}

			void Post (string action, JsonObject body)
			{
				body ["session"] = _session;
				body ["jid"] = Anna;
				_live.Call (HttpMethod.Post, Relay + action, body);
			}

			public void Send (string text) => Post ("send", new JsonObject { ["to"] = Anna, ["body"] = text, ["messageType"] = "chat" });

			public void Roster (params string [] groups) => Post ("roster/add", new JsonObject { ["name"] = "Anna Berg", ["groups"] = new JsonArray (groups.Select (g => (JsonNode) g).ToArray ()) });

			public void Await (string type, string body = null)
			{
				for (var i = 0; i < 4; i++)
					foreach (var stanza in (JsonArray) _live.Call (HttpMethod.Get, Relay + "poll?session=" + _session))
						if ((string) stanza ["type"] == type && (body == null || (string) stanza ["body"] == body) && ((string) stanza ["from"]).StartsWith (Anna))
							return;
				throw new Xunit.Sdk.XunitException ("no " + type + " " + body + " from Anna");
			}
		}

		/// <summary>
		/// Signed out, Chat asks the user to sign in. Ben and Clara write: the app adds them as contacts and its list, opened again, shows their last messages. Ben's
		/// dialog has Accept, Decline and the not-accepted notice; accepted, Anna's reply reaches him once and his answer
		/// shows; after the server and then the device's network came back (the retry a minute on) his next one too; his block shows its notice. Clara,
		/// declined and blocked, leaves the list. The messages are kept in the client database; a chat push opens a dialog.
		/// </summary>
		[Fact]
		public void Chat_with_another_user_of_the_backend ()
		{
			using (var live = new Live ()) {
				var ben = new ChatUser (live, "ben.okafor", "5822");
				var clara = new ChatUser (live, "clara.hoffmann", "6933");
				var mark = live.Mark;
				live.Do ("tap Mobile DevDays", "tap Open", "tap Skip", "menu", "tap Chat");
				Assert.Contains ("text_view TextView \"Sign in to chat with other attendees.\"", live.Screen (s => s.StartsWith ("tap Chat"), mark));
				mark = live.Mark;
				live.Do (Link, "back", "menu", "tap Chat");
				Assert.Contains ("\"No contacts yet\"", live.Screen (s => s.StartsWith ("tap Chat"), mark));
				ben.Send ("Hello Anna, coffee later?");
				clara.Send ("Hi from Clara");
				ben.Await ("subscribe");
				clara.Await ("subscribe");

				mark = live.Mark;
				live.Do ("menu", "tap Schedule", "menu", "tap Chat", "tap Ben Okafor");
				var list = live.Screen (s => s.StartsWith ("tap Chat"), mark);
				Assert.Matches ("\"Ben Okafor\"\\s+.*\"Hello Anna, coffee later\\?\"", list);
				Assert.Matches ("\"Clara Hoffmann\"\\s+.*\"Hi from Clara\"", list);
				var dialog = live.Screen (s => s.StartsWith ("tap Ben Okafor"), mark);
				foreach (var text in new [] { "Hello Anna, coffee later?", "Accept", "Decline", "The invitation has not been accepted yet." })
					Assert.Contains ("\"" + text + "\"", dialog);

				live.Do ("tap Accept", "type input_field Yes, at ten", "tap send_button");
				ben.Await ("message", "Yes, at ten");
				ben.Roster ("All", "Accepted");
				ben.Send ("Great, see you");
				dialog = live.Screen (s => s.Contains ("\"Great, see you\"") && !s.Contains ("not been accepted"), live.Mark);
				Assert.Single (dialog.Split ("\"Yes, at ten\"").Skip (1));
				Assert.DoesNotContain ("\"Accept\"", dialog);

				mark = live.Mark;
				live.Do ("server down", "server up", "wait 1");
				live.Screen (s => s.StartsWith ("wait 1"), mark);
				mark = live.Mark;
				live.Do ("network off", "network on", "wait 1");
				live.Screen (s => s.StartsWith ("wait 1"), mark);
				ben.Send ("Back online?");
				live.Screen (s => s.Contains ("\"Back online?\""), mark);
				ben.Roster ("All", "Accepted", "Blocked");
				live.Screen (s => s.Contains ("\"This contact has blocked you.\""), mark);

				mark = live.Mark;
				live.Do ("back", "tap Clara Hoffmann", "tap Decline", "tap Block", "menu", "tap Schedule", "menu", "tap Chat");
				Assert.Contains ("\"Block this contact?\"", live.Screen (s => s.StartsWith ("tap Decline"), mark));
				list = live.Screen (s => s.StartsWith ("tap Chat"), mark);
				Assert.Contains ("\"Back online?\"", list);
				Assert.DoesNotContain ("Clara", list);

				live.Do ("push {\"chatMessage\":\"At the booth?\",\"chatUsername\":\"David Lindqvist\",\"chatIdentifier\":\"david.lindqvist@chat.test.example\","
					+ "\"notificationTitle\":\"David Lindqvist\",\"eventId\":\"101\",\"shouldAccept\":\"true\"}", "tap David Lindqvist");
				var opened = live.Screen (s => s.StartsWith ("tap David Lindqvist"), mark);
				Assert.Contains ("tapped notification", opened);
				foreach (var text in new [] { "David Lindqvist", "Mobile developer", "Accept" })
					Assert.Contains ("\"" + text + "\"", opened);

				live.Quit ();
				using (var db = new SQLiteConnection (Path.Combine (live.Data, "databases", "client.db")))
					foreach (var text in new [] { "Hello Anna, coffee later?", "Yes, at ten", "Back online?" })
						Assert.Equal (1, db.ExecuteScalar<int> ("select count(*) from ChatMessage where Text = ? and SessionId = ?", text, Anna));
			}
		}

		/// <summary>
		/// Anna's keynote's questions, synced from the server: an empty field posts nothing; her question shows with its
		/// options and reaches the server with her PIN; a like counts. The next sync (every 30 s) shows one posted
		/// elsewhere; her question, deleted, leaves the list and the server; the sync after counts her like.
		/// </summary>
		[Fact]
		public void Questions_are_posted_liked_deleted_and_synced ()
		{
			using (var live = new Live ()) {
				var mark = live.Mark;
				live.Do (SignIn);
				live.Do ("menu", "tap Speakers", "tap Anna Berg", "tap Keynote: offline first", "tap btnMyQuestions", "tap send",
					"type edit_question Will the slides be online?", "tap send", "tap button_like");
				Assert.Contains ("\"Which local database do you recommend?\"", live.Screen (s => s.StartsWith ("tap btnMyQuestions"), mark));
				Assert.DoesNotContain ("(row 2)", live.Screen (s => s.StartsWith ("tap send"), mark));
				var liked = live.Screen (s => s.StartsWith ("tap button_like"), mark);
				Assert.Matches ("\"Anna Berg\"\\s+.*\"Will the slides be online\\?\"\\s+.*\\s+button_like Button \"0\"\\s+button_options", liked);
				Assert.Contains ("button_like Button \"2\" (selected)", liked);
				Assert.Equal ("4711", (string) live.Rows ("Questions").Single (q => (string) q ["Question"] == "Will the slides be online?") ["UserId"]);

				live.Call (HttpMethod.Post, Tables + "Questions", new JsonObject { ["SessionId"] = 3, ["EventId"] = 101, ["ApplicationId"] = "another",
					["UserName"] = "Ben Okafor", ["Question"] = "Is there a recording?", ["Accepted"] = true, ["Timestamp"] = "2026-12-13T09:30:00Z" });
				mark = live.Mark;
				live.Do ("wait 1", "tap button_options", "tap Delete", "tap Yes", "wait 1");
				Assert.Contains ("\"Is there a recording?\"", live.Screen (s => s.StartsWith ("wait 1"), mark));
				Assert.Contains ("\"Delete question\"", live.Screen (s => s.StartsWith ("tap Delete"), mark));
				Assert.Contains ("button_like Button \"2\" (selected)", live.Screen (s => s.StartsWith ("wait 1") && !s.Contains ("Will the slides"), mark));
				Assert.True ((bool) live.Rows ("Questions?includeDeleted=true").Single (q => (string) q ["Question"] == "Will the slides be online?") ["deleted"]);
			}
		}

		/// <summary>
		/// A session starred before signing in reaches the server with the 5-minute sync, as this device's; signing in
		/// links it to Anna's PIN, and this device's user events too (one the server kept is pulled back for that), and
		/// adds her sign-in event. The next update brings the attendees changed since: a company, a removal.
		/// </summary>
		[Fact]
		public void Favourites_user_events_and_attendees_sync_with_the_server ()
		{
			using (var live = new Live ()) {
				var mark = live.Mark;
				live.Do ("tap Mobile DevDays", "tap Open", "tap Skip", "menu", "tap Speakers", "tap Anna Berg", "tap Keynote: offline first", "tap image_star", "wait 5");
				live.Screen (s => s.StartsWith ("wait 5"), mark);
				var favourite = live.Rows ("EventFavorite").Single ();
				Assert.Equal (3, (int) favourite ["EventId"]);
				Assert.Null (favourite ["UserId"]);
				var device = (string) favourite ["ApplicationId"];
				live.Call (HttpMethod.Post, Tables + "UserEvent", new JsonObject { ["Name"] = "DocumentOpened", ["ConferenceId"] = 101, ["ApplicationId"] = device, ["TimestampUtc"] = "2026-12-13T09:00:00Z" });
				live.Call (HttpMethod.Patch, Tables + "AttendeesV5/att-101-2", new JsonObject { ["Company"] = "Pixel & Partners" });
				live.Call (HttpMethod.Delete, Tables + "AttendeesV5/att-101-1003");

				mark = live.Mark;
				live.Do (Link, "back", "wait 5");
				live.Screen (s => s.StartsWith ("wait 5"), mark);
				Assert.Equal ("4711", (string) live.Rows ("EventFavorite").Single () ["UserId"]);
				var events = live.Rows ("UserEvent");
				Assert.All (events, e => Assert.Equal (device + " 4711", e ["ApplicationId"] + " " + e ["UserId"]));
				Assert.Contains (events, e => (string) e ["Name"] == "DocumentOpened");
				Assert.Contains (events, e => (string) e ["Name"] == "UserLoggedIn");
				live.Quit ();
				using (var db = new SQLiteConnection (Path.Combine (live.Data, "databases", "default"))) {
					Assert.Equal ("Pixel & Partners", db.ExecuteScalar<string> ("select Company from Attendee where Id = ?", "att-101-2"));
					Assert.Equal (0, db.ExecuteScalar<int> ("select count(*) from Attendee where Id = ?", "att-101-1003"));
				}
			}
		}
	}
}
