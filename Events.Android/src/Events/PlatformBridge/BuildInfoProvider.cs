/*
 * Reports the app's package name as its id and the version code from its installed package info,
 * reading both from the MvvmCross application context on each access.
 */
using MvvmCross.Platform.Droid;
using Events.PlatformBridge;
using Events.IOC;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace Events.PlatformBridge
{
    [Implementation(Scope = Scope.Default)]
    sealed class BuildInfoProvider : IBuildInfo
    {
        private readonly IMvxAndroidGlobals _androidGlobals;

        public BuildInfoProvider(IMvxAndroidGlobals androidGlobals)
        {
            _androidGlobals = androidGlobals;
        }

        private Context ApplicationContext
        {
            get { return _androidGlobals.ApplicationContext; }
        }

        string IBuildInfo.AppId
        {
            get { return ApplicationContext.PackageName; }
        }

        int IBuildInfo.BuildVersion
        {
            // Flags 0 requests basic package info only; the lookup runs again on every read.
            get { return ApplicationContext.PackageManager.GetPackageInfo(ApplicationContext.PackageName, 0).VersionCode; }
        }
    }
}
