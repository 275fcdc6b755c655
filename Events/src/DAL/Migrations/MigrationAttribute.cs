/*
 * Attributes that tag a migration class with the user version it brings a database to. The
 * subclass used picks which set of migrations the migrator runs.
 */
using System;

namespace Events.DAL.Migrations
{
    public class MigrationAttribute : Attribute
    {
        public MigrationAttribute(int version)
        {
            UserVersion = version;
        }

        /// <summary>
        /// Compared with the database's stored user_version; only migrations with a larger value
        /// run.
        /// </summary>
        public int UserVersion { get; private set; }
    }

    public class ConferenceMigrationAttribute : MigrationAttribute
    {
        public ConferenceMigrationAttribute(int version)
            : base(version)
        {
        }
    }

	public class ClientMigrationAttribute : MigrationAttribute
	{
		public ClientMigrationAttribute(int version)
			: base (version)
		{
		}
	}

	public class GlobalMigrationAttribute : MigrationAttribute
	{
		public GlobalMigrationAttribute(int version)
			: base (version)
		{
		}
	}
}
