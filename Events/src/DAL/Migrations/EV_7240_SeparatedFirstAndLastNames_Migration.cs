/*
 * Replaces the single Name column of users with FirstName and LastName, copying every other column
 * unchanged. Like the earlier migration, it creates users_new, copies each row through typed views
 * of the old and new schemas, then drops users and renames users_new. The split uses a regular
 * expression that breaks the name at its last space.
 */
using System.Text.RegularExpressions;
using SQLite;

namespace Events.DAL.Migrations
{
    // Needs to be applied after Events.DAL.Migrations.EV_7230_NewUserInfoFields_Migration
    [ClientMigration(3)]
    public class EV_7240_SeparatedFirstAndLastNames_Migration : IMigration
    {
        public void Execute(SQLiteConnection connection)
        {
            connection.CreateTable<NewUserInfo>();
            var oldUsers = connection.Table<OldUserInfo>();
            // The greedy first group makes the match split at the last space: "A B C" gives
            // FirstName "A B" and LastName "C".
            var nameExpression = new Regex("^(?<firstName>.*) (?<lastName>.*)$");
            foreach (var oldUser in oldUsers)
            {
                var newUser = new NewUserInfo
                {
                    Id = oldUser.Id,
                    ConferenceId = oldUser.ConferenceId,
                    LoginType = oldUser.LoginType,
                    Permissions = oldUser.Permissions,
                    Pincode = oldUser.Pincode,
                    AdditionalString = oldUser.AdditionalString,
                    Company = oldUser.Company,
                    Position = oldUser.Position,
                    ThumbnailUrl = oldUser.ThumbnailUrl
                };

                var nameMatch = nameExpression.Match(oldUser.Name);
                // A name with no space fails the match, so the whole name becomes FirstName and
                // LastName stays null; "A " matches with an empty LastName.
                if (nameMatch.Success)
                {
                    newUser.FirstName = nameMatch.Groups["firstName"].Value;
                    newUser.LastName = nameMatch.Groups["lastName"].Value;
                }
                else
                {
                    newUser.FirstName = oldUser.Name;
                }

                connection.InsertOrReplace(newUser);
            }

            connection.Execute("DROP TABLE users");
            connection.Execute("ALTER TABLE users_new RENAME TO users");
        }

        /// <summary>
        /// Holds the columns common to both schemas, so the old and new table types differ only in
        /// their name fields.
        /// </summary>
        private class BaseUserInfo
        {
            [PrimaryKey, AutoIncrement]
            public int Id { get; set; }

            [Indexed(Unique = true)]
            public int ConferenceId { get; set; }

            public int LoginType { get; set; }

            public int Permissions { get; set; }

            public string Company { get; set; }

            public string Position { get; set; }

            public string ThumbnailUrl { get; set; }

            [MaxLength(10)]
            public string Pincode { get; set; }

            public string AdditionalString { get; set; }
        }

        /// <summary>
        /// The Name column exists only here; since NewUserInfo lacks it, the column is gone once
        /// users is dropped and users_new is renamed.
        /// </summary>
        [Table("users")]
        class OldUserInfo : BaseUserInfo
        {
            public string Name { get; set; }
        }

        [Table("users_new")]
        class NewUserInfo : BaseUserInfo
        {
            public string FirstName { get; set; }

            public string LastName { get; set; }
        }
    }
}
