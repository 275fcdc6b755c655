/*
 * SQLite row for one chat account, keyed by Username, holding the password, host name and port
 * stored with it.
 */
#pragma warning disable 618
using SQLite;

namespace Events.Domain.Entities
{
	[ClientTable("ChatAccount")]
	public class ChatAccount
	{
		public ChatAccount ()
		{
		}

		[PrimaryKey]
		public string Username
		{
			get;
			set;
		}

		public string Password
		{
			get;
			set;
		}

		public string Hostname
		{
			get;
			set;
		}

		public int Port
		{
			get;
			set;
		}
	}
}
