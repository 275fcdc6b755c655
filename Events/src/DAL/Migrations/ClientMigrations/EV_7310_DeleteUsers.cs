/*
 * Client migration 6 drops and recreates the users and UserAcl tables. This discards every stored
 * user and permission row and leaves both tables empty, with the schema declared by the nested
 * classes. The nested classes fix the table layout for this migration apart from the live entity
 * types.
 */
using Events.PlatformBridge;
using Events.Services.Login;
using SQLite;

namespace Events.DAL.Migrations.ClientMigrations
{
	[ClientMigration(6)]
	class EV_7310_DeleteUsers : IMigration
	{
		[ClientTable("users")]
		sealed class UserInfoSQLite
		{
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
			public string ThumbnailUrl { get;  set; }
			[MaxLength(10)]
			public string Pincode { get; set; }

			public string Email { get; set; }
			public string Phone { get; set; }
			public string PrivateInfo { get; set; }

			public string AdditionalString { get; set; }
		}

		[ClientTable("UserAcl")]
		public class UserAcl
		{
			[PrimaryKey, AutoIncrement]
			public int Id { get; set; }
			[Column("UserId")]
			public int UserId { get; set; }
			[Column("PermissionId")]
			public int PermissionId { get; set; }
		}

		public void Execute(SQLiteConnection connection)
		{
			// Dropping before creating rebuilds each table from scratch instead of altering it, so
			// all existing rows are lost.
			connection.DropTable<UserInfoSQLite>();

			connection.CreateTable<UserInfoSQLite>();

			connection.DropTable<UserAcl>();

			connection.CreateTable<UserAcl>();

		}
	}
}
