/*
 * Shared in-memory list of chat message entries, guarded by one lock so it can be added to,
 * removed from and read on different threads. Entries returns a copy taken under the lock, so
 * callers can enumerate it while others modify the store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Events.DAL;
using Events.Domain.Entities;
using Events.IOC;
using Events.Services;
using Nito.AsyncEx;

namespace Events.ViewModels
{
    [Implementation(Scope = Scope.Singleton, Lazy = true)]
    public class ChatMessageEntriesTempStore : IChatMessageEntriesTempStore
    {
        private readonly List<ChatMessageListEntry> _entries = new List<ChatMessageListEntry> ();
        private readonly object _lock = new object ();

        public IEnumerable<ChatMessageListEntry> Entries
        {
            get
            {
                lock (_lock)
                {
                    // A new list is built on each read. Later adds or removes do not affect a list
                    // already returned.
                    return _entries.ToList();
                }
            }
        }

        public void AddEntry (ChatMessageListEntry entry)
        {
            lock (_lock)
            {
                _entries.Add (entry);
            }
        }

        public void RemoveEntry (ChatMessageListEntry entry)
        {
            lock (_lock)
            {
                // Removes only the first matching entry. An entry that is not in the list is
                // ignored.
                _entries.Remove (entry);
            }
        }
    }
}
