// Stand-in for Sharp.Xmpp's XmppException: the server refused a request.

using System;

namespace Sharp.Xmpp
{
    public class XmppException : Exception
    {
        public XmppException(string message)
            : base(message)
        {
        }
    }
}
