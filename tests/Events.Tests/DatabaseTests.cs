/*
 * Tests for the app's local SQLite databases, all run against the shared TestApp fixture and the
 * services it registers with Mvx. Each test first brings a database into shape through
 * DatabaseInitializer, either from nothing or from a hand-built older schema. It then checks the
 * result with a raw SQLiteConnection or through the repository, merger and accessor services.
 * Conference ids 901 to 904 give each test its own conference database, and 101 is the sample
 * conference read from content.
 */
using System.IO;
using System.Linq;
using Events.Components.Impl;
using Events.Conference;
using Events.DAL;
using Events.DAL.Merger;
using Events.DAL.Repository;
using Events.Domain.Entities;
using Events.PlatformBridge;
using MvvmCross.Platform;
using MvvmCross.Plugins.Sqlite;
using SQLite;
using Xunit;

namespace Events.Tests
{
	/// <summary>
	/// The local databases: their creation and migration, the conference settings, the merger and the accessors.
	/// </summary>
	[Collection ("app")]
	public sealed class DatabaseTests
	{
		/// <summary>
		/// Shared through the "app" collection, so every test class in that collection uses the
		/// same instance, and xUnit runs those classes one after another.
		/// </summary>
		readonly TestApp _app;

		public DatabaseTests (TestApp app)
		{
			_app = app;
		}

		/// <summary>
		/// Opens a new connection on the database file the platform path provider names, so callers
		/// must dispose it; the using blocks below do that.
		/// </summary>
		static SQLiteConnection Connect (string name) => new SQLiteConnection (Mvx.Resolve<IPlatformPathProvider> ().DatabasePath (name));

		/// <summary>
		/// Runs the conference database initialization for one conference id and returns its
		/// context, which the merger test needs to open units of work.
		/// </summary>
		static ConferenceContext InitializeConferenceDatabase (int id)
		{
			var context = Conference.Conference.GetById (id).Context;
			DatabaseInitializer.Instance.InitializeConferenceDB (context, Mvx.Resolve<IMvxSqliteConnectionFactory> (), Mvx.Resolve<IDatabaseProvider> ());
			return context;
		}

		/// <summary>
		/// The global (app context), client and conference databases get their tables and their schema version.
		/// </summary>
		[Theory]
		[InlineData ("default", "downloaded_conferences", DatabaseInitializer.GlobalDbSchemaVersion)]
		[InlineData ("client.db", "users", DatabaseInitializer.ClientDbSchemaVersion)]
		[InlineData ("901", "Sessions", DatabaseInitializer.ConferenceDbSchemaVersion)]
		public void DatabaseInitializer_creates_each_database_at_its_version (string file, string table, int version)
		{
			// Both initializers run for every data row, so whichever of them creates client.db has
			// run before any row is checked.
			DatabaseInitializer.Instance.InitializeGlobalDB (Mvx.Resolve<IMvxSqliteConnectionFactory> (), Mvx.Resolve<IDatabaseProvider> ());
			InitializeConferenceDatabase (901);
			using (var db = Connect (file)) {
				// Exactly one table of that name exists in the file.
				Assert.Equal (1, db.ExecuteScalar<int> ("SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = ?", table));
				Assert.Equal (version, db.ExecuteScalar<int> ("PRAGMA user_version"));
			}
		}

		/// <summary>
		/// A conference database of version 3 gets migration 4 (map points gain an icon and a colour) once: a second
		/// start keeps what was written since.
		/// </summary>
		[Fact]
		public void Migrator_brings_an_older_database_to_the_current_version_once ()
		{
			// Builds a version 3 conference database by hand: the map point table without Icon and
			// Color, holding one row, and user_version 3.
			using (var db = Connect ("902")) {
				db.Execute ("CREATE TABLE MapPointEntity (Id integer PRIMARY KEY, Title varchar, Text varchar, Latitude float, Longitude float)");
				db.Execute ("INSERT INTO MapPointEntity VALUES (7, 'Entrance', 'Gate 1', 52.5, 13.4)");
				db.Execute ("PRAGMA user_version = 3");
			}

			InitializeConferenceDatabase (902);
			using (var db = Connect ("902")) {
				Assert.Equal (4, db.ExecuteScalar<int> ("PRAGMA user_version"));
				// After migration the existing row has the new columns filled, reading "Entrance s
				// #FA5252", and the version is 4.
				Assert.Equal ("Entrance s #FA5252", db.ExecuteScalar<string> ("SELECT Title || ' ' || Icon || ' ' || Color FROM MapPointEntity WHERE Id = 7"));
				db.Execute ("UPDATE MapPointEntity SET Icon = 'pin'");
			}

			InitializeConferenceDatabase (902);
			using (var db = Connect ("902")) {
				Assert.Equal (4, db.ExecuteScalar<int> ("PRAGMA user_version"));
				Assert.Equal ("7 pin", db.ExecuteScalar<string> ("SELECT group_concat(Id || ' ' || Icon) FROM MapPointEntity"));
			}
		}

		/// <summary>
		/// The parsed conference settings list only the known component elements, in document
		/// order, with subcomponents and ACL permission ids.
		/// </summary>
		[Fact]
		public void Conference_settings_give_the_components_in_order_with_their_permissions ()
		{
			var settings = new ConferenceParser ().Parse (@"<Conference id=""903"" conferenceColor=""#123456"">
  <ConferenceTitle>Test</ConferenceTitle>
  <UIComponents>
    <Schedule name=""Schedule"" icon=""schedule"" />
    <Segment name=""Programme"" icon=""schedule"">
      <Reports name=""Timetable"" icon=""schedule"" />
      <Favorites name=""Mine"" icon=""favorites""><ACL><Permissions><Permission id=""3"" /></Permissions></ACL></Favorites>
    </Segment>
    <NoSuchComponent name=""Skipped"" />
    <Speakers name=""Speakers"" icon=""speakers""><ACL><Permissions><Permission id=""1"" /><Permission id=""2"" /></Permissions></ACL></Speakers>
    <Documents name=""Documents"" icon=""documents"" />
  </UIComponents>
</Conference>");

			var components = settings.UIComponents.ToList ();
			// NoSuchComponent is left out of the list, so Speakers moves to index 2 and Documents
			// to index 3.
			Assert.Equal (new [] { "ScheduleComponent", "SegmentComponent", "SpeakersComponent", "DocumentsComponent" }, components.Select (c => c.GetType ().Name));
			var segment = (SegmentComponent) components [1];
			Assert.Equal (new [] { "ReportsComponent", "FavoritesComponent" }, segment.Subcomponents.Select (c => c.GetType ().Name));
			// The Segment element has no ACL of its own, yet the test expects it to carry
			// permission 3, which is declared only on its Favorites child.
			Assert.Equal (new [] { 3 }, segment.Acl.Permissions);
			Assert.Equal (new [] { 1, 2 }, components [2].Acl.Permissions);
			// Documents has no ACL, and the null-conditional lets the check pass whether Acl
			// itself or its Permissions is null.
			Assert.Null (components [3].Acl?.Permissions);
			Assert.Same (components [2], settings.GetComponent<SpeakersComponent> ());
		}

		/// <summary>
		/// The merger makes the table hold the new data: new rows added, changed rows replaced, missing rows gone; rows
		/// that get their key from the database (a track's hosts) are all kept.
		/// </summary>
		[Fact]
		public void Merger_applies_new_changed_and_deleted_rows ()
		{
			var context = InitializeConferenceDatabase (904);
			var repositories = Mvx.Resolve<IRepositoryFactory> ();
			void Merge (params DocumentEntity [] rows)
			{
				using (var session = repositories.NewUnitOfWork (context)) {
					Mvx.Resolve<IMergerFactory> ().NewMerger<DocumentEntity> ().Merge (session, rows);
					// Nothing reaches the table until Save is called on the unit of work.
					session.Save ();
				}
			}

			Merge (new DocumentEntity { Id = 1, Name = "a" }, new DocumentEntity { Id = 2, Name = "b" }, new DocumentEntity { Id = 3, Name = "c" });
			// Trace of the second merge: row 2 is missing so it is deleted, row 1 is replaced by
			// "a2", row 3 stays and row 4 is added, giving 1a2, 3c, 4d.
			Merge (new DocumentEntity { Id = 1, Name = "a2" }, new DocumentEntity { Id = 3, Name = "c" }, new DocumentEntity { Id = 4, Name = "d" });

			using (var session = repositories.NewUnitOfWork (context, false))
			using (var documents = repositories.NewRepository<DocumentEntity> (session))
				Assert.Equal (new [] { "1a2", "3c", "4d" }, documents.All.OrderBy (d => d.Id).Select (d => d.Id + d.Name));

			using (var session = repositories.NewUnitOfWork (context)) {
				// These relation rows carry no Id of their own, so both rows with TrackId 1 have
				// to survive the merge.
				Mvx.Resolve<IMergerFactory> ().NewMerger<TrackToSpeakerRelation> ().Merge (session,
					new [] { new TrackToSpeakerRelation { TrackId = 1, SpeakerId = 1 }, new TrackToSpeakerRelation { TrackId = 1, SpeakerId = 2 } });
				session.Save ();
			}
			using (var session = repositories.NewUnitOfWork (context, false))
			using (var hosts = repositories.NewRepository<TrackToSpeakerRelation> (session))
				Assert.Equal (new [] { 1, 2 }, hosts.All.Select (h => h.SpeakerId).OrderBy (id => id));
		}

		/// <summary>
		/// What the schedule reads: the sessions by start time, each with its speakers in the content's order.
		/// </summary>
		[Fact]
		public void Sessions_accessor_returns_sessions_by_start_time_with_their_speakers_in_order ()
		{
			// Opens sample conference 101 so that the accessor reads its content.
			_app.Open (101);
			var sessions = Mvx.Resolve<ISessionsAccessor> ().AllSortedByLocalStartTime ();

			Assert.Equal (13, sessions.Count);
			Assert.Equal (sessions.Select (s => s.StartTimeUtc).OrderBy (t => t), sessions.Select (s => s.StartTimeUtc));
			// Start-time order here matches id order for the first five sessions of the sample
			// content.
			Assert.Equal (new [] { 1, 2, 3, 4, 5 }, sessions.Take (5).Select (s => s.Id));
			// SpeakersId follows the content's order, not a sorted one; session 3 lists speakers 1
			// and 4.
			Assert.Equal (new [] { 1, 4 }, sessions.Single (s => s.Id == 3).SpeakersId);
			Assert.Equal (new [] { 1, 2 }, sessions.Single (s => s.Id == 12).SpeakersId);
		}
	}
}
