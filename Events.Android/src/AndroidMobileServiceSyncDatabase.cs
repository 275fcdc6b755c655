/*
 * Supplies the Android parts of the sync database. The full path comes from the application
 * context's database location. Initialization makes sure the folder holding DatabasePath,
 * inherited from the base class, exists, and creates an empty file there when none is present.
 */
using System.IO;
using Events.Services.MobileServiceSync;
using MvvmCross.Platform.Droid;
using MvvmCross.Plugins.File;

namespace Events.Android
{
    public class AndroidMobileServiceSyncDatabase : MobileServiceSyncDatabase
    {
        private readonly IMvxAndroidGlobals _globals;
        private readonly IMvxFileStore _fileStore;

        public AndroidMobileServiceSyncDatabase(IMvxFileStore fileStore, IMvxAndroidGlobals globals)
        {
            _globals = globals;
            _fileStore = fileStore;
        }

        protected override void InitializeDatabase()
        {
            var directoryPath = Path.GetDirectoryName(DatabasePath);
            _fileStore.EnsureFolderExists(directoryPath);

            //create the database file ourselves if it does not exist
            if (!_fileStore.Exists(DatabasePath))
            {
                // The write callback only flushes the stream, so the result is a zero-length file
                // at DatabasePath.
                _fileStore.WriteFile(DatabasePath, s =>
                {
                    s.Flush();
                });
            }
        }

        protected override string BuildDatabaseFullPath(string dbFileName)
        {
            return _globals.ApplicationContext.GetDatabasePath(dbFileName).AbsolutePath;
        }
    }
}
