/*
 * Wraps an XMPP roster entry as an IUser. It reads the bare JID, the display name, and four
 * relationship flags taken from the roster groups the entry belongs to.
 */
using System;
using System.Linq;
using Sharp.Xmpp;
using Sharp.Xmpp.Im;

namespace Events.Services.Chat.Client.Xmpp
{
    internal class XmppUser : IUser, IEquatable<IUser>
    {
        public XmppUser(RosterItem rosterItem)
        {
            Identifier = rosterItem.Jid.GetBareJid().ToString();
            // Each flag is true only when a group with exactly that name is present, so an item
            // with no groups gets all four false.
            IsAccepted = rosterItem.Groups.Contains("Accepted");
            IsBlocked = rosterItem.Groups.Contains("Blocked");
            IsAcceptedBy = rosterItem.Groups.Contains("AcceptedBy");
            IsBlockedBy = rosterItem.Groups.Contains("BlockedBy");
            Name = rosterItem.Name;
        }

        public string Identifier { get; private set; }
        public string Name { get; private set; }
        public bool IsBlocked { get; private set; }
        public bool IsAccepted { get; private set; }
        public bool IsBlockedBy { get; private set; }
        public bool IsAcceptedBy { get; private set; }

        public bool Equals(IUser other)
        {
            // Equality depends only on the bare identifier, and any IUser that is not an XmppUser
            // never compares equal.
            var xmppUser = other as XmppUser;
            if (xmppUser == null)
            {
                return false;
            }
            return xmppUser.Identifier == Identifier;
        }
    }
}
