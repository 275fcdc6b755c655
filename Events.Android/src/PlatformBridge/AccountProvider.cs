/*
 * Tells whether the device has any account of a given kind by mapping Facebook and Twitter to
 * Android account type strings and querying the AccountManager. Fetching accounts and listing
 * types both throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Accounts;
using MvvmCross.Platform;
using System.Threading.Tasks;
using Events.IOC;
using Android.App;
using Events.PlatformBridge;

namespace Events.Android.PlatformBridge
{
    [Implementation(Scope = Scope.Singleton, Lazy = true)]
    public sealed class AccountProvider : IAccountProvider
    {
        /// <summary>
        /// Filled once in the static constructor; only Facebook and Twitter have entries.
        /// </summary>
        private static readonly Dictionary<AccountType, string> AccountTypeByAndroidTypeMap;

        public AccountProvider()
        {
        }

        Task<Events.PlatformBridge.Account> IAccountProvider.FetchAsync(string name, AccountType type)
        {
            throw new NotSupportedException();
        }

        IEnumerable<AccountType> IAccountProvider.Types
        {
            get { throw new NotSupportedException(); }
        }

        bool IAccountProvider.Any(AccountType accountType)
        {
            // An AccountType missing from the map throws KeyNotFoundException here, before any
            // Android call.
            var androidAccountType = AccountTypeByAndroidTypeMap[accountType];
            // Needs a current top activity from MvvmCross; the AccountManager is obtained from
            // that activity's application context.
            var activity = Mvx.Resolve<MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity>().Activity;

            AccountManager localManager = AccountManager.Get(activity.ApplicationContext);
            return localManager.GetAccountsByType(AccountTypeByAndroidTypeMap[accountType]).Any();
        }

        static AccountProvider()
        {
            AccountTypeByAndroidTypeMap = new Dictionary<AccountType, string>()
            {
                { AccountType.Facebook, "com.facebook.auth.login" },
                { AccountType.Twitter, "com.twitter.android.auth.login" },
            };
        }
    }
}
