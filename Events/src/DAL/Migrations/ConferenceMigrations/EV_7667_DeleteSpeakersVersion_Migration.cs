/*
 * Conference migration 3 deletes the UpdateInfo entry named "content". It creates the table first,
 * so the delete never runs against a missing table.
 */
using SQLite;

namespace Events.DAL.Migrations.ConferenceMigrations
{
	[ConferenceMigration(3)]
	public class EV_7667_DeleteSpeakersVersion_Migration : IMigration
	{
		[Table("UpdateInfo")]
		public sealed class UpdateInfo
		{
			[AutoIncrement, PrimaryKey]
			public int Id { get; set; }

			public string Name { get; set; }

			public string Locale { get; set; }

			public string ActualVersion { get; set; }

			public string AvailableVersion { get; set; }
		}

		public void Execute(SQLiteConnection connection)
		{
			connection.CreateTable<UpdateInfo> ();
			connection.Table<UpdateInfo>().Delete(x => x.Name == "content");
		}
	}
}
