using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Platform.IoC;
using MvvmCross.Plugins.Sqlite;
using SQLite;

namespace Events.DAL.Migrations
{
	public class Migrator : IMigrator
	{
		public Task MigrateAndDeclareVersionAsync<TMigrationAttribute>(string databasePath, int version) where TMigrationAttribute: MigrationAttribute
		{
			return Task.Run (() => {
				var connectionFactory = Mvx.Resolve<IMvxSqliteConnectionFactory> ();
				using (var connection = connectionFactory.GetConnection (databasePath))
				{
					connection.BeginTransaction ();
					try
					{
						MigrateAndDeclareVersion<TMigrationAttribute> (connection, version);
						connection.Commit ();
					}
					catch (Exception)
					{
						connection.Rollback ();
						throw;
					}
				}
			});
		}

        public void MigrateAndDeclareVersion<TMigrationAttribute>(SQLiteConnection connection, int toVersion) where TMigrationAttribute : MigrationAttribute
		{
            // A new, empty database skips all migrations and only gets the version written.
            var schemeVersion = connection.ExecuteScalar<int>("PRAGMA schema_version"); // 0 - for new created base
            if (schemeVersion != 0)
            {            
                var fromVersion = connection.ExecuteScalar<int>("PRAGMA user_version");

                // Use reflection to find all the migrations inside this library
                var migrationsToExecute = GetType()
                    .GetTypeInfo().Assembly
                    .CreatableTypes()
                    .WithAttribute<TMigrationAttribute>()
                    .Select(t => new
                    {
                        Type = t,
                        Attribute = (TMigrationAttribute)t.GetCustomAttributes(typeof(TMigrationAttribute), false).First()
                    })
                    .Where(p => typeof(IMigration).IsAssignableFrom(p.Type) && p.Attribute.UserVersion > fromVersion)
                    .OrderBy(p => p.Attribute.UserVersion)
                    .ToList();

                // Example: stored version 1 and migrations tagged 1, 2 and 3 means 2 runs, then 3.
                foreach (var migrationToExecute in migrationsToExecute)
                {
                    var instance = (IMigration)Activator.CreateInstance(migrationToExecute.Type);
                    instance.Execute(connection);
                }
            }
			// Runs for new databases too, so a fresh database is stamped toVersion and later
			// migrates from there.
			DeclareVersion (connection, toVersion);
		}

		public void DeclareVersion(SQLiteConnection connection, int version)
		{
			var command = string.Format ("PRAGMA user_version = {0}", version);
			connection.Execute (command);
		}
	}
}
