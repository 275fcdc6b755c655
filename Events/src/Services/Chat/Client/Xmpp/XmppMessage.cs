/*
 * Plain message data with sender, recipient, body and timestamp. Each instance also gets a fresh
 * random Guid on construction.
 */
using System;
using Events.Domain.Entities;

namespace Events.Services.Chat.Client.Xmpp
{
    public class XmppMessage : IMessage
    {
        private Guid _identifier = Guid.NewGuid();

        public XmppMessage()
        {
        }

        public string To { get; set; }

        public string From { get; set; }

        public string Body { get; set; }

        public DateTime Timestamp { get; set; }
    }
}
