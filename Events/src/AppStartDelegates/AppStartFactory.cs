using System;
using Events.AppSettings;
using Events.IOC;
using MvvmCross.Platform;

namespace Events.AppStartDelegates
{
    /// <summary>
    /// Picks the app start by AppEnvironment.ApplicationKind and builds it through the container,
    /// so its services are resolved when Create runs.
    /// </summary>
    [Implementation(Lazy = true, Scope = Scope.Singleton)]
    internal sealed class AppStartFactory : IAppStartFactory
    {
        public AppStartFactory()
        {
        }

        public IAppStart Create()
        {
            switch (AppEnvironment.ApplicationKind)
            {
                case ApplicationKind.MultiEvent:
                    return Mvx.IocConstruct<MultiEventAppStart>();
                case ApplicationKind.AuthorizedAccess:
                    return Mvx.IocConstruct<AuthorizedAccessAppStart>();
                case ApplicationKind.Branded:
                    return Mvx.IocConstruct<BrandedAppStart>();
                default:
                    throw new NotSupportedException("No app start for application kind " + AppEnvironment.ApplicationKind);
            }
        }
    }
}
