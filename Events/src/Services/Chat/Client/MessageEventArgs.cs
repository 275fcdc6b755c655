using System;
using Events.Services.Chat;

namespace Events.Services.Chat.Client
{
	/// <summary>
	/// Custom eventargs for an IMessage
	/// </summary>
	public class MessageEventArgs:EventArgs {
		/// <summary>
		/// The parameterless constructor leaves UserInfo and Message null, so handlers must allow
		/// for either being unset when the event is raised.
		/// </summary>
		public MessageEventArgs(){
		}
		/// <summary>
		/// Gets or sets the user info.
		/// </summary>
		/// <value>The user info.</value>
		public string UserInfo { get; set;}
		/// <summary>
		/// Gets or sets the message.
		/// </summary>
		/// <value>The message.</value>
		public IMessage Message { get; set;}
	}
}
