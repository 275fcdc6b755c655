/*
 * Resolves database file paths through the Android application context: the client database is
 * named "client.db", and each content database is named by its context's Id.
 */
using MvvmCross.Platform.Droid;
using Events.PlatformBridge;
using Events.IOC;

namespace Events.Android.PlatformBridge
{
    [Implementation(Scope = Scope.Default)]
    sealed class DatabaseProvider : IDatabaseProvider
    {
        private readonly IMvxAndroidGlobals _globals;

        public DatabaseProvider(IMvxAndroidGlobals globals)
        {
            _globals = globals;
        }

        string IDatabaseProvider.GetClientDatabasePath()
        {
            return _globals.ApplicationContext.GetDatabasePath("client.db").AbsolutePath;
        }

        string IDatabaseProvider.GetContentDatabasePath(EVContext context)
        {
            // The Id becomes the file name as is, with no extension added.
            return _globals.ApplicationContext.GetDatabasePath(context.Id).AbsolutePath;
        }
    }
}
