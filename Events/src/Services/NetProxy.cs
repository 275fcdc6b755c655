/*
 * Holds a proxy host and port, both kept as strings.
 */
namespace Events.Services
{
	public class NetProxy
	{
		public NetProxy(string host, string port)
		{
			this.Host = host;
			this.Port = port;
		}

		public string Host { get; set; }
		public string Port { get; set; }
	}
}
