/*
 * Conference migration 4 rebuilds MapPointEntity with new Icon and Color columns and clears the
 * stored "locations" entry in UpdateInfo. It copies each old point into MapPointEntity_new with
 * fixed default styling, drops the old table and renames the new one. Clearing the "locations"
 * entry removes the version record kept for map points.
 */
using SQLite;

namespace Events.DAL.Migrations.ConferenceMigrations
{
    [ConferenceMigration(4)]
    public class EV_7662_NewMapPointEntityFields_Migration : IMigration
    {
        /// <summary>
        /// Describes MapPointEntity as it is before this migration; it is used only to read the
        /// existing rows.
        /// </summary>
        [ConferenceTable("MapPointEntity")]
        public class OldMapPointEntity
        {
            public OldMapPointEntity() { }

            [PrimaryKey]
            public int Id { get; set; }
            public string Title { get; set; }
            public string Text { get; set; }
            public float Latitude { get; set; }
            public float Longitude { get; set; }
        }

        /// <summary>
        /// Adds Icon and Color to the old columns and maps to a separate table, so copying never
        /// writes into the table being read.
        /// </summary>
        [ConferenceTable("MapPointEntity_new")]
        public class NewMapPointEntity : OldMapPointEntity
        {
            public NewMapPointEntity() { }

            public string Icon { get; set; }
            public string Color { get; set; }
        }

        /// <summary>
        /// Local mapping of UpdateInfo, used only to ensure the table exists and to delete one
        /// entry from it.
        /// </summary>
        [ConferenceTable("UpdateInfo")]
        public sealed class UpdateInfo
        {
            [PrimaryKey, AutoIncrement]
            public int Id { get; set; }

            public string Name { get; set; }

            public string Locale { get; set; }

            public string ActualVersion { get; set; }

            public string AvailableVersion { get; set; }
        }

        /// <summary>
        /// All three tables are created up front so that the read, the copy and the final delete
        /// never hit a missing table. The old table is dropped only after the loop, and the new
        /// table then takes its name.
        /// </summary>
        public void Execute(SQLiteConnection connection)
        {
            // Create old mappoint table
            connection.CreateTable<OldMapPointEntity>();

            // Create new mappoint table
            connection.CreateTable<NewMapPointEntity>();

            // Create updateInfo table
            connection.CreateTable<UpdateInfo>();

            // Copy data from old to new mappoint table
            var oldMappoinTEntities = connection.Table<OldMapPointEntity>();
            foreach (var mappointEntity in oldMappoinTEntities)
            {
                // Old rows carry no styling, so every copied point gets the same icon "s" and
                // colour "#FA5252".
                var newMappointEntity = new NewMapPointEntity
                {
                    Id = mappointEntity.Id,
                    Title = mappointEntity.Title,
                    Text = mappointEntity.Text,
                    Latitude = mappointEntity.Latitude,
                    Longitude = mappointEntity.Longitude,
                    Icon = "s",
                    Color = "#FA5252"
                };

                // Plain Insert throws on a primary-key clash, for example if MapPointEntity_new
                // already holds a row with this Id, and that stops the migration.
                connection.Insert(newMappointEntity);
            }

            // Delete old mappoint table
            connection.Execute("DROP TABLE MapPointEntity");

            // Rename new table to right name
            connection.Execute("ALTER TABLE MapPointEntity_new RENAME TO MapPointEntity");

            // Clear mappoint history
            connection.Table<UpdateInfo>().Delete(x => x.Name == "locations");
        }
    }
}
