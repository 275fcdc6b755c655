using SQLite;

namespace Events.DAL.Migrations
{
    public interface IMigrator
    {
        /// <summary>
        /// Runs the migrations marked with TMigrationAttribute above the database's version, then
        /// declares toVersion.
        /// </summary>
        void MigrateAndDeclareVersion<TMigrationAttribute>(SQLiteConnection connection, int toVersion) where TMigrationAttribute : MigrationAttribute;
    }
}
