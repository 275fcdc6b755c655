/*
 * Creates one Azure Mobile Services client from the server settings for the app's configured
 * server mode, initializes the platform, and hands out typed tables from that client.
 */
using Microsoft.WindowsAzure.MobileServices;
using Microsoft.WindowsAzure.Mobile.Ext;
using Events.Services.ServerConfig;
using Events.AppSettings;

namespace Events.Android.Azure
{
	sealed class AzureServices
	{
		readonly MobileServiceClient _client;

		public AzureServices (IAppSettings appSettings)
		{
			var settings = ServerSettings.Create(appSettings.ServerMode);
			_client = new MobileServiceClient (settings.AzureMobileServicesUri, settings.AzureMobileServicesApplicationKey);
			CurrentPlatform.Init ();
		}

		public IMobileServiceTable<T> GetTable<T>() =>_client.GetTable<T>();
	}
}
