// Stand-in for MvvmCross 4's Network reachability (MvvmCross.Plugins.Network.Reachability).
//
// A host is reachable when the process's default proxy for it accepts a connection, or, with no proxy, when its name resolves.
using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;

namespace MvvmCross.Plugins.Network.Reachability
{
	public interface IMvxReachability
	{
		bool IsHostReachable(string host);
	}

	public class MvxReachability : IMvxReachability
	{
		private static readonly TimeSpan ConnectTimeout = TimeSpan.FromSeconds(5);

		public bool IsHostReachable(string host)
		{
			if (string.IsNullOrEmpty(host))
				return false;
			try
			{
				var target = new Uri("http://" + host + "/");
				var proxy = HttpClient.DefaultProxy;
				if (proxy != null && !proxy.IsBypassed(target))
				{
					var proxyUri = proxy.GetProxy(target);
					if (proxyUri != null && proxyUri != target)
					{
						using (var client = new TcpClient())
							return client.ConnectAsync(proxyUri.Host, proxyUri.Port).Wait(ConnectTimeout) && client.Connected;
					}
				}
				return Dns.GetHostAddresses(host).Length > 0;
			}
			catch (Exception exception) when (exception is SocketException || exception is AggregateException || exception is UriFormatException)
			{
				return false;
			}
		}
	}
}
