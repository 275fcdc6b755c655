/*
 * Base for a platform-specific local sync store: subclasses build the full file path and perform
 * initialization, while this class caches the path and runs initialization once.
 */
using Microsoft.WindowsAzure.MobileServices.Sync;
using SQLite;

namespace Events.Services.MobileServiceSync
{
    public abstract class MobileServiceSyncDatabase: IMobileServiceSyncDatabase
    {
        private const string DatabaseFileName = "mobile_services_sync.db";
        
        private bool _isDatabaseInitialized;

        private string _databasePath;

        protected abstract void InitializeDatabase ();

        protected abstract string BuildDatabaseFullPath (string dbFileName);

        /// <summary>
        /// Return local store path specified by platform
        /// </summary>
        public string DatabasePath 
        {
            get
            {
                // Built on first read from the fixed file name and reused afterwards.
                return _databasePath ?? (_databasePath = BuildDatabaseFullPath (DatabaseFileName));	
            }
        }
			
        public void EnsureInitialized ()
        {
            if (!_isDatabaseInitialized)
            {
                InitializeDatabase ();
                // Set only after InitializeDatabase returns, so if that call throws, the next
                // EnsureInitialized runs it again.
                _isDatabaseInitialized = true;
            }
        }
    }
}
