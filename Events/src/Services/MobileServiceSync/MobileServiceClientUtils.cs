/*
 * Builds an HttpClientHandler that routes traffic through the system proxy. It does so only in
 * test server mode with a proxy set, and otherwise returns null.
 */
using System.Net;
using System.Net.Http;
using Events.AppSettings;
using Events.Services;
using Events.Services.MobileServiceSync;
using Events.Utils;
using MvvmCross.Platform.Platform;

namespace Events.Services.MobileServiceSync
{
	public static class MobileServiceClientUtils
	{
		public static HttpClientHandler CreateHttpClientHandler(IAppSettings appSettings, ISystemSettings systemSettings)
		{
            if (appSettings.ServerMode != ServerMode.Test)
                return null;

			NetProxy proxy = systemSettings.Proxy;
			if (proxy == null)
			{
				return null;
			}
			else 
			{
				// Resolves to the Events.Services WebProxy, because the enclosing namespace wins
				// over the using directives.
				HttpClientHandler handler = new HttpClientHandler()
				{
					Proxy = new WebProxy(proxy.Host, proxy.Port)
				};

				return handler;
			}
		}
	}
}
