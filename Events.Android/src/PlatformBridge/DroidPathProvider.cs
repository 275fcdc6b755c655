using Events.IOC;
using Events.PlatformBridge;
using System.IO;
using Android.App;

namespace Events.Android.PlatformBridge
{
    [Implementation(Scope = Scope.Singleton, Lazy = true)]
    public sealed class DroidPathProvider : IPlatformPathProvider
    {
        private readonly string _externalPath;

        public DroidPathProvider()
        {
            // Files go in a hidden ".bravodor" folder under the app's external files directory, so
            // local and bundle paths are the same folder. The path is fixed at creation.
            _externalPath = Path.Combine(Application.Context.GetExternalFilesDir(null).AbsolutePath, ".bravodor");
        }

        string IPlatformPathProvider.LocalPath
        {
            get { return _externalPath; }
        }

        string IPlatformPathProvider.BundlePath
        {
            get { return _externalPath; }
        }

        string IPlatformPathProvider.BundleFolder
        {
            get { return "bundle"; }
        }

        /// <summary>
        /// Databases stay in the app's internal database folder, not under the external path.
        /// </summary>
        string IPlatformPathProvider.DatabasePath(string name)
        {
            return Application.Context.GetDatabasePath(name).AbsolutePath;
        }
    }
}
