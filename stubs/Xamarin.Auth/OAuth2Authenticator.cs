// Stand-in for Xamarin.Auth's OAuth2Authenticator: a sign-in service that gives the answer the device was told to give.
// GetUI returns an intent for AuthenticatorActivity; when the device starts it, the activity takes
// OAuth2Authenticator.NextResult (the account's properties, e.g. access_token and user_id; null = the user cancels),
// finishes and raises Completed.

using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;

namespace Xamarin.Auth
{
    public class Account
    {
        public Account(string username, IDictionary<string, string> properties)
        {
            Username = username;
            Properties = new Dictionary<string, string>(properties);
        }

        public string Username { get; set; }

        public Dictionary<string, string> Properties { get; }
    }

    public class AuthenticatorCompletedEventArgs : EventArgs
    {
        public AuthenticatorCompletedEventArgs(Account account)
        {
            Account = account;
        }

        public bool IsAuthenticated => Account != null;

        public Account Account { get; }
    }

    public class OAuth2Authenticator
    {
        internal const string KeyExtra = "xamarin.auth.authenticator";

        static readonly Dictionary<string, OAuth2Authenticator> _started = new Dictionary<string, OAuth2Authenticator>();
        static Dictionary<string, string> _nextResult;

        readonly string _clientId;
        readonly string _scope;
        readonly Uri _authorizeUrl;
        readonly Uri _redirectUrl;

        public OAuth2Authenticator(string clientId, string scope, Uri authorizeUrl, Uri redirectUrl)
        {
            _clientId = clientId;
            _scope = scope;
            _authorizeUrl = authorizeUrl;
            _redirectUrl = redirectUrl;
        }

        public bool AllowCancel { get; set; } = true;

        public event EventHandler<AuthenticatorCompletedEventArgs> Completed;

        /// <summary>
        /// The account properties the next sign-in ends with (e.g. access_token, user_id); null = the user cancels.
        /// The sign-in screen takes it (and clears it).
        /// </summary>
        public static Dictionary<string, string> NextResult
        {
            get { return Volatile.Read(ref _nextResult); }
            set { Volatile.Write(ref _nextResult, value); }
        }

        /// <summary>
        /// The intent of the sign-in screen; starting it runs the sign-in.
        /// </summary>
        public Intent GetUI(Activity context)
        {
            var key = Guid.NewGuid().ToString("N");
            lock (_started)
                _started[key] = this;
            var intent = new Intent(context, typeof(AuthenticatorActivity));
            intent.PutExtra(KeyExtra, key);
            return intent;
        }

        internal static OAuth2Authenticator Take(string key)
        {
            lock (_started)
            {
                if (key == null || !_started.TryGetValue(key, out var authenticator))
                    return null;
                _started.Remove(key);
                return authenticator;
            }
        }

        internal void Finish()
        {
            var properties = Interlocked.Exchange(ref _nextResult, null);
            Completed?.Invoke(this, new AuthenticatorCompletedEventArgs(properties == null ? null : new Account(string.Empty, properties)));
        }
    }

    /// <summary>
    /// The sign-in screen: it answers at once with NextResult and closes.
    /// </summary>
    [Activity]
    public class AuthenticatorActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var authenticator = OAuth2Authenticator.Take(Intent?.GetStringExtra(OAuth2Authenticator.KeyExtra));
            Finish();
            authenticator?.Finish();
        }
    }
}
