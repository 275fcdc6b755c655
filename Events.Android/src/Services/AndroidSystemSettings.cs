/*
 * Reads the proxy from the JVM http.proxyHost and http.proxyPort system properties. It returns
 * null when either property is empty or missing.
 */
using Events.Services;

namespace Events.Android.Services
{
	public sealed class AndroidSystemSettings : ISystemSettings
	{
		public AndroidSystemSettings()
		{
		}

		public NetProxy Proxy
		{
			get
			{
				var host = Java.Lang.JavaSystem.GetProperty("http.proxyHost");
				var port = Java.Lang.JavaSystem.GetProperty("http.proxyPort");

				if (string.IsNullOrEmpty(host) || string.IsNullOrEmpty(port))
					return null;

				return new NetProxy(host, port);
			}
		}
	}
}
