using System.Collections.Generic;
using System.Threading.Tasks;

namespace Events.PlatformBridge
{
    /// <summary>
    /// Platform bridge that looks up accounts of the kinds it reports in Types.
    /// </summary>
    public interface IAccountProvider
    {
        /// <summary>
        /// Fetchs the account.
        /// </summary>
        /// <returns>The account.</returns>
        /// <param name="name">Name.</param>
        Task<Account> FetchAsync(string name, AccountType type);

        /// <summary>
        /// Gets available AccountTypes.
        /// </summary>
        IEnumerable <AccountType> Types
        {
            get;
        }

        /// <summary>
        /// Returns whether this provider has an account of the given type.
        /// </summary>
        bool Any(AccountType accountType);
    }
}
