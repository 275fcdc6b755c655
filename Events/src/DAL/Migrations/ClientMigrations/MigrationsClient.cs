/*
 * Two client-side migrations, both tagged with migration number 4, each drop one SQLite table: the
 * user-info table and the chat message table.
 */
using Events.DAL.Accessors;
using Events.Domain.Entities;
using SQLite;

namespace Events.DAL.Migrations.ClientMigrations
{
  [ClientMigration(4)]
  class EV_7310_DropUsers : IMigration
  {
    public void Execute(SQLiteConnection connection)
    {
      connection.DropTable<UserInfoSQLite>();
    }
  }

  [ClientMigration(4)]
  public class EV_7361_ChatMessage_DropHistory_Migration : IMigration
  {
    public void Execute(SQLiteConnection connection)
    {
      connection.DropTable<ChatMessage>();
    }
  }
}
