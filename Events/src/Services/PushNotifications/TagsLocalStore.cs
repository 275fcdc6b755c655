/*
 * Persists a tag set as one '|'-joined string under the PushTags preference. Every read, add,
 * remove and enumeration reloads the string, so there is no in-memory copy to go stale. Add and
 * Remove lock, then read, change and write back.
 */
using System.Collections;
using System.Collections.Generic;
using Events.PlatformBridge;
using System.Linq;

namespace Events.Services.PushNotifications
{
    internal sealed class TagsLocalStore : IEnumerable<string>
    {
        private const string TagsKey = "PushTags";

        private readonly IGlobalPreferences _storage;
        private readonly object _lock = new object();

        public TagsLocalStore(IGlobalPreferences storage)
        {
            _storage = storage;
        }

        private List<string> Tags()
        {
            // Split and filter: "" gives no tags and "a||b" gives [a, b]. A tag containing '|'
            // comes back as two tags.
            return _storage.GetPreference(TagsKey, string.Empty).Value.Split('|')
                .Where(t => !string.IsNullOrEmpty(t)).ToList();
        }
        private void Save(IEnumerable<string> tags)
        {
            _storage.PutPreference(TagsKey, string.Join("|", tags));
        }

        public void Add(string tag)
        {
            // The lock serialises read-modify-write for this instance, so concurrent adds do not
            // overwrite each other.
            lock (_lock)
            {
                var tags = Tags();
                // Adding a duplicate leaves the set unchanged, but it is still saved.
                if (!tags.Contains(tag))
                    tags.Add(tag);

                Save(tags);
            }
        }

        public void Remove(string tag)
        {
            lock (_lock)
            {
                var tags = Tags();
                if (tags.Contains(tag))
                    tags.Remove(tag);

                Save(tags);
            }
        }

        #region IEnumerator implementation

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Enumerates a fresh snapshot, so later adds and removes do not affect an enumeration
            // in progress.
            return Tags().GetEnumerator();
        }

        IEnumerator<string> IEnumerable<string>.GetEnumerator()
        {
            return Tags().GetEnumerator();
        }

        #endregion

        public override string ToString()
        {
            return string.Join("|", Tags());
        }
    }
}
