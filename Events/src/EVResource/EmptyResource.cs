using System;
using System.IO;

namespace Events.EVResource
{
    /// <summary>
    /// A resource that does not exist: it has no name or location and opens to null.
    /// </summary>
    public sealed class EmptyResource : IResource
    {
        public EmptyResource()
        {
        }

        public string Name
        {
            get { return string.Empty; }
        }

        public Uri Uri
        {
            get { return null; }
        }

        public bool Exists
        {
            get { return false; }
        }

        public void Delete()
        {
        }

        public Stream Open()
        {
            return null;
        }

        public override string ToString()
        {
            return "[EmptyResource]";
        }
    }
}
