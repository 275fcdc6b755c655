/*
 * Drops the UpdateInfo table if it exists, as conference migration version 1.
 */
using SQLite;

namespace Events.DAL.Migrations
{
    [ConferenceMigration(1)]
    public class EV_6211_ChangeVersionsFormat_Migration : IMigration
    {
        public void Execute(SQLiteConnection connection)
        {
            connection.Execute("DROP TABLE IF EXISTS UpdateInfo");
        }
    }
}
