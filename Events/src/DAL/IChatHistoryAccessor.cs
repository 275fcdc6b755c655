using System.Collections.Generic;
using System.Threading.Tasks;
using Events.Domain.Entities;

namespace Events.DAL
{
    /// <summary>
    /// The stored chat messages.
    /// </summary>
    public interface IChatHistoryAccessor
    {
        Task AddMessage(ChatMessage message);

        Task<IReadOnlyList<ChatMessage>> GetDialogMessages(string sessionId, string secondUser);

        /// <summary>
        /// The last message of each dialog of the session, keyed by the other participant.
        /// </summary>
        Task<IReadOnlyDictionary<string, ChatMessage>> GetLastMessagesGroupedByDialogs(string sessionId);
    }
}
