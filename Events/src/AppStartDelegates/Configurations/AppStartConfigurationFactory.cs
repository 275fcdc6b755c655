/*
 * Builds an app-start configuration for one launch route (a URL, a notification bundle or a string
 * dictionary) and registers it in the Mvx container as the IAppStartConfiguration singleton. Each
 * call registers a new instance. Reset registers an empty default configuration instead.
 */
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace Events.AppStartDelegates.Configurations
{
    public static class AppStartConfigurationFactory
    {
        public static void RegisterUrlLauncher(string url)
        {
            var config = new AppStartConfigurationImpl
            {
                UrlLauncher = url
            };

            Mvx.RegisterSingleton<IAppStartConfiguration>(config);
        }

        public static void RegisterNotification(IMvxBundle notificationBundle)
        {
            var config = new AppStartConfigurationImpl
            {
                FromNotification = true,
                Bundle = notificationBundle
            };

            Mvx.RegisterSingleton<IAppStartConfiguration>(config);
        }

        /// <summary>
        /// Returns a new, empty configuration on every read rather than a shared instance.
        /// </summary>
        internal static IAppStartConfiguration Default
        {
            get { return new AppStartConfigurationImpl(); }
        }

        /// <summary>
        /// The dictionary is wrapped in an MvxBundle. FromNotification and UrlLauncher keep their
        /// defaults.
        /// </summary>
        public static void Register(IDictionary<string, string> @params)
        {
            var config = new AppStartConfigurationImpl
            {
                Bundle = new MvxBundle(@params)
            };

            Mvx.RegisterSingleton<IAppStartConfiguration>(config);
        }

        internal static void Reset()
        {
            Mvx.RegisterSingleton<IAppStartConfiguration>(AppStartConfigurationFactory.Default);
        }
    }
}
