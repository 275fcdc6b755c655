using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Events.AppSettings;
using Events.DAL;
using Events.DAL.Accessors.Interface;
using Events.Domain.Entities;
using Events.Net.Reachability;
using Events.Services.Chat;
using Events.Services.Login;
using Events.Services.MobileServiceSync;
using Events.Services.Schedule;
using Events.Services.Update;
using Events.Utils.Messaging;
using Events.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Events.Tests
{
	/// <summary>
	/// The services behind the conference's screens: updates, offline sync, login, schedule, chat, preview PIN.
	/// </summary>
	[Collection ("app")]
	public sealed class ServiceTests
	{
		readonly TestApp _app;

		public ServiceTests (TestApp app)
		{
			_app = app;
		}

		static void WaitUntil (Func<bool> condition)
		{
			for (var i = 0; i < 200 && !condition (); i++)
				Thread.Sleep (50);
		}

		[Fact]
		public void An_update_check_downloads_what_the_server_changed_and_applying_it_notifies ()
		{
			// Before any run, waiting for the running one (as a culture change does before its check) ends at once.
			Assert.True (Mvx.IocConstruct<UpdateService> ().CancelUpdatesIfNeededAsync ().Wait (TimeSpan.FromSeconds (5)));
			_app.Open (101);
			File.SetLastWriteTimeUtc (Path.Combine (TestApp.DataDir, "conferences", "101", "content", "en", "Places.json"), DateTime.UtcNow);
			var updates = Mvx.Resolve<IUpdateService> ();
			int downloaded = 0, applied = 0;
			EventHandler onDownload = (s, e) => downloaded++, onApply = (s, e) => applied++;
			updates.UpdateDownload += onDownload;
			updates.UpdateApplied += onApply;
			try {
				updates.CheckForUpdatesAsync ();
				TestApp.WaitForUpdateCheck ();
				Assert.Equal (1, downloaded);
				Assert.True (updates.ApplyUpdate ());
				Assert.False (updates.ApplyUpdate ());
				Assert.Equal (1, applied);
			} finally {
				updates.UpdateDownload -= onDownload;
				updates.UpdateApplied -= onApply;
			}
		}

		/// <summary>
		/// VersionsHelper.ShouldUpdate: a part is loaded when nothing is installed, the server's timestamp is newer or
		/// the content version differs; not when there is no record, or it is the same or older.
		/// </summary>
		[Theory]
		[InlineData (null, 0, null, false)]
		[InlineData ("1", 0, null, true)]
		[InlineData ("1", 0, "1", false)]
		[InlineData ("1", 1, "1", true)]
		[InlineData ("1", -1, "1", false)]
		[InlineData ("2", 0, "1", true)]
		public void VersionsHelper_asks_to_update_only_a_changed_part (string available, int minutes, string installed, bool expected)
		{
			_app.Open (101);
			var accessor = Mvx.Resolve<IUpdateVersionsAccessor> ();
			var time = new DateTime (2025, 5, 1, 10, 0, 0, DateTimeKind.Utc);
			accessor.ClearAll ("rule");
			if (available != null) {
				var info = VersionsHelper.FindOrCreateUpdateInfo (accessor, "rule", "en");
				info.AvailableVersion = VersionsHelper.SerializeVersion (new UpdateVersion { ContentVersion = available, Timestamp = time.AddMinutes (minutes) });
				info.ActualVersion = installed == null ? null : VersionsHelper.SerializeVersion (new UpdateVersion { ContentVersion = installed, Timestamp = time });
				accessor.AddOrUpdate (info);
			}
			Assert.Equal (expected, VersionsHelper.ShouldUpdate ("rule", "en"));
		}

		/// <summary>
		/// A device whose server cannot be reached keeps its favourites and questions queued (its scheduler's first push
		/// fails); the next sync, once the server is there again, pushes them.
		/// </summary>
		[Fact]
		public async Task Favourites_and_questions_made_offline_are_pushed_when_sync_runs ()
		{
			var server = TestApp.StartServer (0);
			var port = server.Port;
			var device = new DeviceIdService (new TestPreferences ("offline-device"));
			var client = new MobileServiceSyncClient (new TestSyncDatabase (Path.Combine (_app.Root, "offline-sync.db")), new TestReachability (),
				Mvx.Resolve<IAppSettings> (), new TestPlatform (_app.Root, port), device, Mvx.Resolve<IMvxMessenger> ());
			server.Dispose ();

			await client.FavoriteEventAsync (new EventFavorite { ApplicationId = device.DeviceId, ConferenceId = 101, EventId = 5 });
			await client.AddQuestionAsync (new Questions { ApplicationId = device.DeviceId, EventId = 101, SessionId = 5, UserName = "Offline Olga",
				Question = "Asked on the train?", Accepted = true, Timestamp = DateTime.UtcNow });

			using (server = TestApp.StartServer (port)) {
				Assert.True (await client.SyncQuestionsAndLikesAsync (101, device.DeviceId));
				Assert.Contains (server.Site.Tables.Snapshot ("EventFavorite"), r => (string) r ["ApplicationId"] == device.DeviceId && (int) r ["EventId"] == 5);
				Assert.Contains (server.Site.Tables.Snapshot ("Questions"), r => (string) r ["Question"] == "Asked on the train?");
			}
		}

		/// <summary>
		/// The login stores the user of a conference (from the networking additional info, or from a name) with its
		/// permissions, and the schedule shows the sessions of those permissions; new additional info is announced with
		/// the user before and after it; logout clears it.
		/// </summary>
		[Fact]
		public void Login_stores_the_user_and_logout_clears_it ()
		{
			var conference = _app.Open (101);
			var login = Mvx.Resolve<ILoginService> ();
			var schedule = Mvx.Resolve<IScheduleCalculatorService> ();
			bool WorkshopShown () => schedule.Schedule.ScheduleForDay (schedule.Schedule.Days [1]).Events.Any (e => e.Title == "Workshop: accessible colours");
			Assert.False (WorkshopShown ());

			login.Authorize ("ignored", "6933", 101, JObject.Parse ("{id: 'clara.hoffmann', firstName: 'Clara', lastName: 'Hoffmann', acl: {permissions: [1, 2]}}"));
			login.Authorize ("Anna Maria Berg", 102, LoginType.ByName);
			try {
				var user = conference.User;
				Assert.Equal (new object [] { "Clara", "Hoffmann", "6933", "clara.hoffmann", UserPermissions.Full }, new object [] { user.FirstName, user.LastName, user.Pincode, user.ChatUsername, user.Permissions });
				Assert.Equal (new [] { 1, 2 }, user.Acl.Permissions);
				Assert.True (WorkshopShown ());
				var named = login.UserInfo (102);
				Assert.Equal (new object [] { "Anna Maria", "Berg", null, UserPermissions.Initial }, new object [] { named.FirstName, named.LastName, named.Pincode, named.Permissions });

				UserInfoChangedMessage changed = null;
				using (Mvx.Resolve<IMvxMessenger> ().Subscribe<UserInfoChangedMessage> (m => changed = m, MvxReference.Strong))
					login.SetUserAdditionalInfo (101, JObject.Parse ("{id: 'clara.hoffmann', firstName: 'Klara', lastName: 'Hoffmann', acl: {permissions: [1, 2]}}"));
				Assert.Equal (new [] { "Clara", "Klara" }, new [] { changed.UserInfoBefore.FirstName, changed.UserInfoAfter.FirstName });
			} finally {
				login.Logout (101);
				login.Logout (102);
			}
			Assert.Null (conference.User);
			Assert.False (login.IsLoggedIn (102));
			Assert.False (WorkshopShown ());
		}

		/// <summary>
		/// A day of 101 (Berlin time): halls as columns by position, a common event across all of them, a break beside
		/// an advertisement, a described track as one block (its sessions not drawn apart), lunch drawn at half height
		/// by the time curvature, and each session on the day it starts. 102 asks for a single column, where
		/// overlapping items give way.
		/// </summary>
		[Fact]
		public void Schedule_lays_out_a_day_by_location_time_and_track ()
		{
			_app.Open (101);
			var schedule = Mvx.Resolve<IScheduleCalculatorService> ().Schedule;
			Assert.Equal (3, schedule.Days.Count);
			Assert.Equal (schedule.Days [0].AddDays (2), schedule.Days [2]);
			var day = schedule.ScheduleForDay (schedule.Days [0]);
			string Item (ScheduledViewModel e) => e.Title + " " + e.X + "+" + e.Width + " @" + e.Y + " " + e.Minutes;

			Assert.Equal (new [] { "Hall A", "Hall B", "Workshop room" }, day.Locations.Select (l => l.Title));
			Assert.Equal (new [] { "Registration and breakfast 0+3 @14 60", "Opening 0+1 @74 15", "Keynote: offline first 0+1 @89 45", "Coffee break 0+2 @134 30",
				"Local databases that scale down 0+1 @164 60", "Lunch 0+3 @284 30", "Push at scale 1+1 @314 60" }, day.Events.OrderBy (e => e.Y).Select (Item));
			Assert.Equal ("2+1 @134", day.Advertising.Select (a => a.X + "+" + a.Width + " @" + a.Y).Single ());
			Assert.Equal ("Hands-on design workshops. 2+1 @164", day.VisibleTracks.Select (t => t.Title + " " + t.X + "+" + t.Width + " @" + t.Y).Single ());
			Assert.Equal (new [] { "Chat without tears", "Designing for one hand" }, schedule.ScheduleForDay (schedule.Days [1]).Events.Select (e => e.Title));

			_app.Open (102);
			var single = Mvx.Resolve<IScheduleCalculatorService> ().Schedule;
			day = single.ScheduleForDay (single.Days [0]);
			Assert.Single (day.Locations);
			Assert.Equal (5, day.Events.Count (e => e.X == 0 && e.Width == 1));
			Assert.Empty (day.Advertising);
		}

		[Fact]
		public void Chat_connects_a_user_when_the_network_comes_back ()
		{
			var chat = Mvx.Resolve<IChatService> ();
			_app.Reachability.Set (NetworkStatus.NotReachable);
			try {
				chat.ConnectUser ("ben.okafor", "5822", "chat.test.example", 5222);
				WaitUntil (() => chat.GetChatClient ("ben.okafor") != null);
				Assert.False (chat.GetChatClient ("ben.okafor").IsConnected);
			} finally {
				_app.Reachability.Set (NetworkStatus.Reachable);
			}
			WaitUntil (() => chat.GetChatClient ("ben.okafor").IsConnected);
			Assert.True (chat.GetChatClient ("ben.okafor").IsConnected);
			chat.DisconnectUser ("ben.okafor");
		}

		/// <summary>
		/// The preview PIN's last digit is the other five folded with XOR into 3 bits: a good PIN goes on to the server,
		/// a wrong one, or one with a character other than a digit, stops with the app's error.
		/// </summary>
		[Theory]
		[InlineData ("123451", true)]
		[InlineData ("202514", true)]
		[InlineData ("123452", false)]
		[InlineData ("12345", false)]
		[InlineData (" 12345", false)]
		public void Preview_PIN_check_digit_accepts_a_good_PIN_and_refuses_a_wrong_one (string pin, bool accepted)
		{
			var screen = new StartScanViewModel (null, Mvx.Resolve<IConferenceAccessor> (), null, Logging.LoggerFactory.Create ("test"),
				Null<PlatformBridge.IAlertService>.Create (), null, null);
			screen.PinCode = pin;
			screen.OpenByPinCommand.Execute (null);
			Assert.Equal (accepted ? null : Strings.Error_IncorrectPin, screen.PinCodeErrorMessage);
			Assert.Equal (accepted ? OpenConferenceStage.ParsingPin : OpenConferenceStage.Idle, screen.OpeningStage);
		}
	}
}
