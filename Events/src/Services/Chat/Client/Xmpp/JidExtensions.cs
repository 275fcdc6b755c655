/*
 * Reduces a JID to its bare address, dropping any resource part, as a string.
 */
using Sharp.Xmpp;

namespace Events.Services.Chat.Client.Xmpp
{
    public static class JidExtensions
    {
        public static string ToIdentifier(this Jid jid)
        {
            return jid.GetBareJid().ToString();
        }
    }
}
