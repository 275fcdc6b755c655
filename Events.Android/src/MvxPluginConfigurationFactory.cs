/*
 * Supplies MvvmCross plugin configurations by plugin type. The static constructor fills a table
 * once, mapping three plugin types to factory methods. CreateConfiguration looks up the requested
 * type and runs its factory, so each call builds a new configuration object. Types not in the
 * table get null.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.Json;
using MvvmCross.Platform;
using Events.Android.Plugins.DownloadCache;
using Events.Android.Plugins.PushNotifications;

namespace Events.Android
{
    static class MvxPluginConfigurationFactory
    {
        private static readonly Dictionary<Type, Func<IMvxPluginConfiguration>> _factoryMethodByTypeMap =
            new Dictionary<Type, Func<IMvxPluginConfiguration>>();

        static MvxPluginConfigurationFactory()
        {
            _factoryMethodByTypeMap.Add(typeof(Events.Android.Plugins.PushNotifications.Plugin), CreatePushNotificationsConfiguration);
            _factoryMethodByTypeMap.Add(typeof(Events.Android.Plugins.DownloadCache.Plugin), CreateDownloadCacheConfig);
            // The Json plugin is keyed by its PluginLoader type rather than a Plugin class.
            _factoryMethodByTypeMap.Add(typeof(PluginLoader), CreateJsonSerializerConfig);
        }

        public static IMvxPluginConfiguration CreateConfiguration(Type pluginType)
        {
            IMvxPluginConfiguration config = null;
            Func<IMvxPluginConfiguration> factoryMethod;

            if (_factoryMethodByTypeMap.TryGetValue(pluginType, out factoryMethod))
            {
                config = factoryMethod();
            }

            return config;
        }

        private static IMvxPluginConfiguration CreatePushNotificationsConfiguration()
        {
            // Settings are resolved when the factory runs, so the settings manager must already be
            // registered in Mvx before this plugin is configured.
            var settings = Mvx.Resolve<INotificationSettingsManager>();
            return new PushNotificationsConfiguration(settings.NotificationHub, settings.ConnectionString);
        }

        private static IMvxPluginConfiguration CreateDownloadCacheConfig()
        {
            // Allows up to 8 downloads at once and at most 1500 cached files, each kept up to 7
            // days; items are not disposed when removed from the cache.
            var config = new DownloadCacheConfiguration()
            {
                MaxConcurrentDownloads = 8,
                MaxFiles = 1500,
                MaxFileAge = TimeSpan.FromDays(7),
                DisposeOnRemoveFromCache = false
            };
            return config;
        }

        private static IMvxPluginConfiguration CreateJsonSerializerConfig()
        {
            // Also registers the Json serializer as the text serializer.
            return new MvxJsonConfiguration()
            {
                RegisterAsTextSerializer = true
            };
        }
    }
}
