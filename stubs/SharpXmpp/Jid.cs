// Stand-in for Sharp.Xmpp's Jid: an XMPP address node@domain/resource.

using System;

namespace Sharp.Xmpp
{
    public sealed class Jid : IEquatable<Jid>
    {
        /// <summary>
        /// Parses "node@domain/resource"; node and resource may be left out.
        /// </summary>
        public Jid(string jid)
        {
            if (string.IsNullOrEmpty(jid)) throw new ArgumentNullException(nameof(jid));
            int slash = jid.IndexOf('/');
            if (slash >= 0)
            {
                Resource = jid.Substring(slash + 1);
                jid = jid.Substring(0, slash);
            }
            int at = jid.IndexOf('@');
            if (at >= 0)
            {
                Node = jid.Substring(0, at);
                jid = jid.Substring(at + 1);
            }
            if (jid.Length == 0) throw new ArgumentException("The address has no domain.", nameof(jid));
            Domain = jid;
        }

        public Jid(string domain, string node, string resource = null)
        {
            if (string.IsNullOrEmpty(domain)) throw new ArgumentNullException(nameof(domain));
            Domain = domain;
            Node = string.IsNullOrEmpty(node) ? null : node;
            Resource = string.IsNullOrEmpty(resource) ? null : resource;
        }

        public string Domain { get; private set; }

        public string Node { get; private set; }

        public string Resource { get; private set; }

        public bool IsBareJid
        {
            get { return Resource == null; }
        }

        public Jid GetBareJid()
        {
            return new Jid(Domain, Node);
        }

        public override string ToString()
        {
            return (Node != null ? Node + "@" : "") + Domain + (Resource != null ? "/" + Resource : "");
        }

        /// <summary>
        /// Node and domain compare without case, the resource with case.
        /// </summary>
        public bool Equals(Jid other)
        {
            return other != null
                && string.Equals(Node, other.Node, StringComparison.OrdinalIgnoreCase)
                && string.Equals(Domain, other.Domain, StringComparison.OrdinalIgnoreCase)
                && string.Equals(Resource, other.Resource, StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Jid);
        }

        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(Node ?? "") ^ StringComparer.OrdinalIgnoreCase.GetHashCode(Domain) ^ (Resource ?? "").GetHashCode();
        }

        public static bool operator ==(Jid a, Jid b)
        {
            return ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b));
        }

        public static bool operator !=(Jid a, Jid b)
        {
            return !(a == b);
        }
    }
}
