/*
 * Client migration 7 rebuilds the users table with an extra PrivateInfo column. It creates
 * users_new and copies every existing row into it. PrivateInfo is filled from the "privateInfo"
 * string inside each row's AdditionalString JSON. The old table is then dropped and users_new is
 * renamed to users, so the steps must run in this order.
 */
using System;
using SQLite;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Events.DAL.Migrations.ClientMigrations
{
    [ClientMigration(7)]
    public class EV_7584_NewUserInfoFields_Migration: IMigration
    {
        /// <summary>
        /// Maps the users table with its columns as they stand before this migration and is used
        /// only to read existing rows.
        /// </summary>
        [TableAttribute("users")]
        class OldUserInfo
        {
            public OldUserInfo()
            {

            }

            [PrimaryKey, AutoIncrement]
            public int Id { get; set; }

            [Indexed(Unique = true)]
            public int ConferenceId { get; set; }

            public int LoginType { get; set; }

            public int Permissions { get; set; }

            public string FirstName { get; set; }

            public string LastName { get; set; }

            public string Company { get; set; }

            public string Position { get; set; }

            public string ThumbnailUrl { get; set; }

            [MaxLength(10)]
            public string Pincode { get; set; }

            public string Email { get; set; }

            public string Phone { get; set; }

            public string AdditionalString { get; set; }
        }

        /// <summary>
        /// Inheriting gives the new table every old column plus PrivateInfo, mapped to a separate
        /// table so that source and target exist side by side during the copy.
        /// </summary>
        [TableAttribute("users_new")]
        class NewUserInfo : OldUserInfo
        {
            public string PrivateInfo { get; set; }
        }

        public EV_7584_NewUserInfoFields_Migration()
        {

        }

        public void Execute(SQLiteConnection connection)
        {
            // The target table must exist before the loop inserts into it.
            connection.CreateTable<NewUserInfo>();
            var oldUserInfos = connection.Table<OldUserInfo>();
            foreach (var oldUserInfo in oldUserInfos)
            {
                string privateInfo = null;
                // A null AdditionalString skips parsing and leaves PrivateInfo null; text that is
                // not a JSON object makes JObject.Parse throw and stops the migration.
                var additionalJson = oldUserInfo.AdditionalString != null ? JObject.Parse(oldUserInfo.AdditionalString) : null;
                if (additionalJson != null)
                {
                    var privateInfoToken = additionalJson.GetValue("privateInfo");

                    // Only a string token is taken: {"privateInfo":"abc"} gives "abc", while a
                    // missing key (GetValue returns null), a number, an object or a JSON null
                    // leaves privateInfo null.
                    if (privateInfoToken?.Type == JTokenType.String)
                    {
                        privateInfo = (string)privateInfoToken;
                    }
                }

                // Id is copied explicitly so primary keys survive the rebuild, and
                // AdditionalString is kept unchanged, so the value also stays in the JSON.
                var newUserInfo = new NewUserInfo()
                {
                    Id = oldUserInfo.Id,
                    ConferenceId = oldUserInfo.ConferenceId,
                    LoginType = oldUserInfo.LoginType,
                    Permissions = oldUserInfo.Permissions,
                    FirstName = oldUserInfo.FirstName,
                    LastName = oldUserInfo.LastName,
                    Pincode = oldUserInfo.Pincode,
                    AdditionalString = oldUserInfo.AdditionalString,
                    Company = oldUserInfo.Company,
                    Position = oldUserInfo.Position,
                    ThumbnailUrl = oldUserInfo.ThumbnailUrl,
                    Email = oldUserInfo.Email,
                    Phone = oldUserInfo.Phone,
                    PrivateInfo = privateInfo
                };
                // InsertOrReplace replaces a row with the same primary key instead of failing on
                // it.
                connection.InsertOrReplace(newUserInfo);
            }

            // Dropping first frees the name users for the rename; between these two statements no
            // users table exists.
            connection.Execute("DROP TABLE users");
            connection.Execute("ALTER TABLE users_new RENAME TO users");
        }
    }
}
