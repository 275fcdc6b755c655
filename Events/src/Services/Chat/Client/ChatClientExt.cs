/*
 * Gets all of the client's contacts and returns the first whose Identifier equals id, or null when
 * none match.
 */
using System;
using System.Threading.Tasks;
using System.Linq;

namespace Events.Services.Chat.Client
{
    public static class ChatClientExt
    {
        public static async Task<IUser> FindAsync(this IChatClient self, string id)
        {
            return (await self.GetContacts().ConfigureAwait(false)).FirstOrDefault(u => id.Equals(u.Identifier));
        }
    }
}
