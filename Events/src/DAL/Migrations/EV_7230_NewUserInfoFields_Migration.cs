/*
 * Rebuilds the users table with three extra text columns filled from each row's JSON
 * AdditionalString. Execute creates users_new from NewUserInfo and reads every row of the old
 * users table through OldUserInfo. From each row's JSON it pulls the string values at position,
 * thumbnailPath and company.name, then writes a copy of the row with those values into users_new.
 * Once all rows are copied it drops users and renames users_new in its place. The two nested
 * classes only describe the old and new schemas for sqlite-net.
 */
using Newtonsoft.Json.Linq;
using SQLite;

namespace Events.DAL.Migrations
{
    // Does not migrate AdditionalString's ACL part
    [ClientMigration(2)]
    public class EV_7230_NewUserInfoFields_Migration : IMigration
    {

        public void Execute(SQLiteConnection connection)
        {
            // sqlite-net builds users_new from every public property of NewUserInfo, including
            // those inherited from OldUserInfo, so the new table has the old columns plus Company,
            // Position and ThumbnailUrl.
            connection.CreateTable<NewUserInfo>();
            var oldUsers = connection.Table<OldUserInfo>();
            foreach (var oldUser in oldUsers)
            {
                string companyName = null;
                string position = null;
                string thumb = null;

                // A null AdditionalString leaves all three new columns null; text that
                // JObject.Parse cannot read as a JSON object throws, and Execute stops before the
                // old table is dropped.
                var json = oldUser.AdditionalString != null
                    ? JObject.Parse(oldUser.AdditionalString)
                    : null;
                if (json != null)
                {
                    // GetValue returns null for a missing key and the null-conditional Type check
                    // then fails, so only string values are taken; a number under position leaves
                    // Position null.
                    var positionElement = json.GetValue("position");
                    if (positionElement?.Type == JTokenType.String)
                    {
                        position = (string)positionElement;
                    }

                    var thumbElement = json.GetValue("thumbnailPath");
                    if (thumbElement?.Type == JTokenType.String)
                    {
                        thumb = (string)thumbElement;
                    }

                    var companyElement = json.GetValue("company");
                    // Company must be a nested object: {"company":{"name":"X"}} yields "X", while
                    // {"company":"X"} leaves Company null.
                    if (companyElement?.Type == JTokenType.Object)
                    {
                        var company = (JObject)companyElement;
                        var companyNameElement = company.GetValue("name");
                        if (companyNameElement?.Type == JTokenType.String)
                        {
                            companyName = (string)companyNameElement;
                        }
                    }
                }

                // Id is copied explicitly and written by InsertOrReplace, so the primary key
                // survives the copy despite AutoIncrement.
                var newUser = new NewUserInfo
                {
                    Id = oldUser.Id,
                    ConferenceId = oldUser.ConferenceId,
                    LoginType = oldUser.LoginType,
                    Permissions = oldUser.Permissions,
                    Name = oldUser.Name,
                    Pincode = oldUser.Pincode,
                    AdditionalString = oldUser.AdditionalString,
                    Company = companyName,
                    Position = position,
                    ThumbnailUrl = thumb
                };
                connection.InsertOrReplace(newUser);
            }

            // Drop and rename run only after every row has been copied, and the renamed table
            // keeps its columns, so later code reading users sees the new schema.
            connection.Execute("DROP TABLE users");
            connection.Execute("ALTER TABLE users_new RENAME TO users");
        }

        /// <summary>
        /// Mirrors the existing users schema so that Table&lt;OldUserInfo&gt; reads the rows as
        /// they are before this migration.
        /// </summary>
        [Table("users")]
        class OldUserInfo
        {
            [PrimaryKey, AutoIncrement]
            public int Id { get; set; }

            [Indexed(Unique = true)]
            public int ConferenceId { get; set; }

            public int LoginType { get; set; }

            public int Permissions { get; set; }

            public string Name { get; set; }

            [MaxLength(10)]
            public string Pincode { get; set; }

            public string AdditionalString { get; set; }
        }

        /// <summary>
        /// Inherits every old column and adds three; its own Table attribute names it users_new so
        /// both tables can exist until the rename.
        /// </summary>
        [Table("users_new")]
        class NewUserInfo : OldUserInfo
        {
            public string Company { get; set; }

            public string Position { get; set; }

            public string ThumbnailUrl { get; set; }
        }
    }
}
