/*
 * Tests that the core's server-facing classes work against the backend: the conference list and
 * search, downloading a conference, redeeming an access code, and syncing questions between
 * devices. The tests share one TestApp through the "app" collection and resolve their services
 * from the MvvmCross container, so each test sees state that earlier tests left behind. Async
 * calls are mostly blocked on with Result.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Events.AppSettings;
using Events.DAL;
using Events.DAL.Accessors.Interface;
using Events.Domain.Entities;
using Events.Services.Localization;
using Events.Services.MobileServiceSync;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Plugins.Network.Rest;
using Xunit;

namespace Events.Tests
{
	/// <summary>
	/// The jobs that talk to the servers, through the core's classes against the backend stand-in.
	/// </summary>
	[Collection ("app")]
	public sealed class BackendTests
	{
		readonly TestApp _app;

		public BackendTests (TestApp app)
		{
			_app = app;
		}

		[Fact]
		public void The_conference_list_has_the_application_s_sections_and_a_search_finds_by_words ()
		{
			var sections = Mvx.Resolve<IConferencesHomePageDAO> ().FetchConferencesHomePageAsync (CancellationToken.None).Result;
			// Each section is flattened to "Section:ids", so one comparison checks section order
			// and event order together. For example, an upcoming section holding only event 101
			// gives "Upcoming conferences:101".
			Assert.Equal (new [] { "Upcoming conferences:101", "Past conferences:102" },
				sections.Select (s => s.Section + ":" + string.Join (",", s.Events.Select (e => e.Id))));
			Assert.Equal ("Mobile DevDays", sections [0].Events [0].Title);

			// The search keeps two lists: Result holds the matches (102), while Featured is
			// checked separately and holds 101.
			var found = Mvx.Resolve<IConferenceSearchDAO> ().Search ("health helsinki").Result;
			Assert.Equal (new [] { 102 }, found.Result.Select (e => e.Id));
			Assert.Equal (new [] { 101 }, found.Featured.Select (e => e.Id));
		}

		[Fact]
		public void Downloading_a_conference_fills_its_database_and_a_second_check_downloads_nothing ()
		{
			_app.Open (102);

			Assert.Equal (6, Mvx.Resolve<ISessionsAccessor> ().All ().Count);
			Assert.Equal (2, Mvx.Resolve<IContactAccessor> ().AllSpeakers<ContactShortEntity> (102).Count);
			Assert.Equal (2, Mvx.Resolve<ITrackAccessor> ().AllFull ().Count);
			Assert.Equal (2, Mvx.Resolve<ILocationAccessor> ().GetAllUsedLocations ().Count);
			Assert.Single (Mvx.Resolve<IDocumentAccessor> ().All ());

			// This first wait lets any check already running finish before the handler is
			// attached, so only the check started below is counted.
			TestApp.WaitForUpdateCheck ();
			var updates = Mvx.Resolve<IUpdateService> ();
			var downloads = 0;
			EventHandler onDownload = (s, e) => downloads++;
			updates.UpdateDownload += onDownload;
			// The check is not awaited; the wait that follows is what lets it finish.
			updates.CheckForUpdatesAsync ();
			TestApp.WaitForUpdateCheck ();
			// The handler is detached so that later checks on the shared app no longer change this
			// local count.
			updates.UpdateDownload -= onDownload;
			Assert.Equal (0, downloads);
			Assert.False (updates.ApplyUpdate ());
		}

		/// <summary>
		/// The access code screen's request (AuthAccessApi): a known code, in any case, gives its conference; a wrong one
		/// the app's invalid-code error.
		/// </summary>
		[Theory]
		[InlineData ("devdays", "101")]
		[InlineData ("NOSUCHCODE", "InvalidPinCodeException")]
		public void An_access_code_gives_its_conference_and_a_wrong_one_the_invalid_code_error (string code, string outcome)
		{
			// AuthAccessApi is found by name in App's assembly, and a missing type throws. It is
			// built from the three resolved services.
			var api = Activator.CreateInstance (typeof (App).Assembly.GetType ("Events.Services.AuthAccess.AuthAccessApi", true),
				Mvx.Resolve<IMvxJsonRestClient> (), Mvx.Resolve<IAppSettings> (), Mvx.Resolve<ICultureInfoProvider> ());
			var request = (Task<ConferenceDescriptionEntity>) api.GetType ().GetMethod ("RequestConferenceByPinCodeAsync").Invoke (api, new object [] { code, CancellationToken.None });
			// ContinueWith turns either outcome into a string. A faulted task gives the type name
			// of the exception wrapped inside its AggregateException, and a successful one gives
			// the conference Id. For example, "devdays" gives "101".
			Assert.Equal (outcome, request.ContinueWith (t => t.IsFaulted ? t.Exception.InnerException.GetType ().Name : t.Result.Id.ToString ()).Result);
		}

		[Fact]
		public async Task A_question_pushed_by_one_device_is_pulled_by_another ()
		{
			var first = Mvx.Resolve<IQuestionsSyncService> ();
			var firstId = Mvx.Resolve<IDeviceIdService> ().DeviceId;
			// The second device has its own preferences and its own sync database file, so it has
			// a separate device id and separate local state.
			var secondId = new DeviceIdService (new TestPreferences ("device2"));
			var second = new MobileServiceSyncClient (new TestSyncDatabase (Path.Combine (_app.Root, "device2-sync.db")), new TestReachability (),
				Mvx.Resolve<IAppSettings> (), new TestPlatform (_app.Root), secondId, Mvx.Resolve<IMvxMessenger> ());

			await first.AddQuestionAsync (new Questions { ApplicationId = firstId, EventId = 101, SessionId = 8, UserName = "Clara Hoffmann",
				Question = "Does a tag survive a reinstall?", Accepted = true, Timestamp = DateTime.UtcNow });
			// The first device pushes to the shared backend, and the second then pulls from it.
			await first.SyncQuestionsAndLikesAsync (101, firstId);
			await second.SyncQuestionsAndLikesAsync (101, secondId.DeviceId);

			var pulled = await second.GetAllSortedQuestionsAsync (101, 8);
			Assert.Equal (new [] { "Clara Hoffmann: Does a tag survive a reinstall?" }, pulled.Select (q => q.UserName + ": " + q.Question));
		}
	}
}
