using SQLite;

namespace Events.DAL.Migrations
{
    /// <summary>
    /// One schema step; its version is given by a MigrationAttribute subclass on the class.
    /// </summary>
    public interface IMigration
    {
        void Execute(SQLiteConnection connection);
    }
}
