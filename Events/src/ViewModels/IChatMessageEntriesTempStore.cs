using System.Collections.Generic;

namespace Events.ViewModels
{
    /// <summary>
    /// Stores messages in the database
    /// if they cannot be displayed
    /// immediately because of the
    /// lack of access to the SQlite DB
    /// </summary>
    public interface IChatMessageEntriesTempStore
    {
        /// <summary>
        /// Entries stay here until they are removed.
        /// </summary>
        void AddEntry(ChatMessageListEntry entry);

        void RemoveEntry(ChatMessageListEntry entry);

        IEnumerable<ChatMessageListEntry> Entries { get; }
    }
}
