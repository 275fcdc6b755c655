using System.Collections.Generic;
using System.Threading.Tasks;
using Events.Domain.Entities;

namespace Events.DAL
{
    /// <summary>
    /// The chat accounts stored on the device.
    /// </summary>
    public interface IChatAccountsAccessor
    {
        Task<IReadOnlyList<ChatAccount>> GetAccounts();

        Task AddAccount(string username, string password, string hostname, int port);

        Task RemoveAccount(string username);
    }
}
