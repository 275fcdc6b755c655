/*
 * Conference migration 2 drops the contacts table, mapped through an empty Entity subclass, and
 * the UpdateInfo table.
 */
using Events.Domain.Entities;
using SQLite;

namespace Events.DAL.Migrations.ConferenceMigrations
{
	[ConferenceMigration(2)]
	class EV_7362_MoveSpeakersToGlobalDatabase : IMigration
	{
		[ConferenceTable("contacts")]
		public class OldSpeaker : Entity
		{
		}

		public void Execute(SQLiteConnection con)
		{
			con.DropTable<OldSpeaker>();
			con.DropTable<UpdateInfo>();
		}
	}
}
