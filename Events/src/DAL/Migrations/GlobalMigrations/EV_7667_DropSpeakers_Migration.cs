/*
 * Global migration 2 replaces the contacts table with an empty one of fixed schema. Existing rows
 * are discarded, Id is the primary key and ConferenceId defaults to 0.
 */
using SQLite;

namespace Events.DAL.Migrations.GlobalMigrations
{
	[GlobalMigration(2)]
	public class EV_7667_DropSpeakers_Migration : IMigration
	{
		public void Execute(SQLiteConnection connection)
		{
			// IF EXISTS keeps the drop from failing on a database that never had the table.
			connection.Execute("DROP TABLE IF EXISTS `contacts`;");
			connection.Execute(@"CREATE TABLE IF NOT EXISTS `contacts` (
				`City`				varchar,
				`FacebookAccount`	varchar,
				`TwitterAccount`	varchar,
				`VKAccount`			varchar,
				`ImagePath`			varchar,
				`Phone`				varchar,
				`Email`				varchar,
				`Role`				integer,
				`FirstName`			varchar,
				`LastName`			varchar,
				`Company`			varchar,
				`Description`		varchar,
				`ThumbnailPath`		varchar,
				`Position`			varchar,
				`ConferenceId` 		integer NOT NULL DEFAULT 0,
				`Id`				integer NOT NULL,
				PRIMARY KEY(Id)
			);");
		}
	}
}
