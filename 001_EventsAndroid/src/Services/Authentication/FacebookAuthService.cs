using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Events.Logging;
using Events.Services;
using Events.Services.Authentication;
using MvvmCross.Platform.Droid.Platform;
using Newtonsoft.Json;
using Events.IOC;

namespace Events.Android.Services.Authentication
{
    [Implementation(Scope = Events.IOC.Scope.Singletone)]
    internal sealed partial class FacebookAuthService : BaseFacebookAuthService
    {
        private readonly IMvxAndroidCurrentTopActivity _topActivity;
        private readonly ISocialSettings _socialManager;
        private readonly ILogger _logger;

        public FacebookAuthService(IMvxAndroidCurrentTopActivity topActivity, ISocialSettings socialManager, ILogger logger)
        {
            _topActivity = topActivity;
            _socialManager = socialManager;
            _logger = logger;
        }

        /// <summary>
        /// Reads only id and names from the Graph API; the token goes in the query string.
        /// </summary>
        private async Task<FacebookUser> FetchUserAsync(string accessToken)
        {
            var fbUserUrl = $"https://graph.facebook.com/me?fields=id,first_name,last_name&access_token={accessToken}";
            var r = await AsyncStringRequest.StartNew(fbUserUrl).ConfigureAwait(false);
            // Deserialization follows the JSON field names mapped on FacebookUser; an error body
            // gives an object with empty fields rather than an exception.
            var fbUser = JsonConvert.DeserializeObject<FacebookUser>(r);
            return fbUser;
        }

        /// <summary>
        /// Throws when no token comes back, rather than returning a null user.
        /// </summary>
        public override async Task<IAuthUser> SignInAsync()
        {
            var accessToken = await GetAccessTokenAsync().ConfigureAwait(false);
            if (accessToken == null)
                throw new InvalidOperationException("access_token is null");

            var fbUser = await FetchUserAsync(accessToken).ConfigureAwait(false);
            return fbUser;
        }
    }
}
