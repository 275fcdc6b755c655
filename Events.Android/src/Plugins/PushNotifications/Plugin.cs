/*
 * Registers the Android push client, tag store and push service in the MvvmCross container,
 * building push clients from the configuration passed to Configure.
 */
using ByteSmith.WindowsAzure.Messaging;
using PushSharp.Client;
using Events.Plugins.PushNotifications;
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;

namespace Events.Android.Plugins.PushNotifications
{
    public class Plugin : IMvxConfigurablePlugin
    {
        private PushNotificationsConfiguration _configuration;

        public void Configure(IMvxPluginConfiguration configuration)
        {
            // A null configuration is accepted here; the missing value only surfaces as an
            // ArgumentNullException when a push client is resolved.
            if (configuration != null && !(configuration is PushNotificationsConfiguration))
            {
                throw new System.ArgumentException($"{nameof(configuration)} is not {nameof(PushNotificationsConfiguration)}");
            }

            _configuration = (PushNotificationsConfiguration)configuration;
        }

        public void Load()
        {
            // Registered as a factory, so each resolve builds a new client from whatever
            // configuration is stored at that moment.
            Mvx.RegisterType<IPushClient>(() => CreatePushClient(_configuration));
            Mvx.RegisterSingleton<IPushTagsStore>(CreatePushTagsStoreEditor);
            // The service is constructed here, so any of its dependencies registered above must
            // already be in place.
            Mvx.ConstructAndRegisterSingleton<IPushService, PushService>();
        }

        private static IPushClient CreatePushClient(PushNotificationsConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new System.ArgumentNullException(nameof(configuration));
            }

            var notificationHub = configuration.NotificationHub;
            var connectionString = configuration.ConnectionString;

            return new PushClient(notificationHub, connectionString);
        }

        private static PushTagsStoreEditorBase CreatePushTagsStoreEditor()
        {
            var editor = new PushTagsStoreEditor(global::Android.App.Application.Context);
            // Initialize runs before the editor is handed out, so anything resolving the store
            // gets an initialized instance.
            editor.Initialize();

            return editor;
        }
    }
}
