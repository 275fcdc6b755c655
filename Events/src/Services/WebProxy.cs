/*
 * Implements IWebProxy by sending every destination to one http proxy built from host and port,
 * never bypassing any. The Uri is rebuilt on each access.
 */
using System;
using System.Net;

namespace Events.Services
{
	public class WebProxy : IWebProxy
	{
		public WebProxy(string host, string port)
		{
			this.Host = host;
			this.Port = port;
		}

		public string Host { get; set; }
		public string Port { get; set; }

		public Uri Proxy
		{
			get { return new Uri(String.Format("http://{0}:{1}", this.Host, this.Port)); }
		}

		public Uri GetProxy(Uri destination)
		{
			return Proxy;
		}

		public bool IsBypassed(Uri host)
		{
			return false;
		}

		public ICredentials Credentials { get; set; }
	}
}
