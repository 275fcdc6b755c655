/*
 * Signs a user in with Facebook on Android and returns the profile as an IAuthUser. SignInAsync
 * first opens the OAuth dialog from the current top activity through GetAccessTokenAsync, which
 * turns the authenticator's Completed event into a task. It then uses the token to ask the Graph
 * API for the id and names, and deserializes the JSON reply. The app id comes from the injected
 * social settings.
 */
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
        /// Signs in through Facebook's OAuth dialog in the app's login screen; null when the user
        /// cancels or no token comes back.
        /// </summary>
        private Task<string> GetAccessTokenAsync()
        {
            var taskSource = new TaskCompletionSource<string>();
            var auth = new Xamarin.Auth.OAuth2Authenticator(
                _socialManager.FbAppId,
                "public_profile",
                new Uri("https://www.facebook.com/dialog/oauth"),
                new Uri("https://www.facebook.com/connect/login_success.html"));
            auth.AllowCancel = true;
            // TrySetResult completes the task once even if Completed fires again; a cancelled
            // sign-in completes it with null.
            auth.Completed += (sender, e) =>
            {
                string token = null;
                if (e.IsAuthenticated)
                {
                    // If the account has no access_token entry, token stays null.
                    e.Account.Properties.TryGetValue("access_token", out token);
                }
                else
                {
                    _logger.Info("Facebook sign-in cancelled");
                }
                taskSource.TrySetResult(token);
            };

            var activity = _topActivity.Activity;
            // The dialog is launched and the still-pending task is returned; it completes only
            // when Completed fires.
            activity.StartActivity(auth.GetUI(activity));
            return taskSource.Task;
        }

        private async Task<FacebookUser> FetchUserAsync(string accessToken)
        {
            // The token goes into the query string as it is.
            var fbUserUrl = $"https://graph.facebook.com/me?fields=id,first_name,last_name&access_token={accessToken}";
            var r = await AsyncStringRequest.StartNew(fbUserUrl).ConfigureAwait(false);
            var fbUser = JsonConvert.DeserializeObject<FacebookUser>(r);
            return fbUser;
        }

        public override async Task<IAuthUser> SignInAsync()
        {
            var accessToken = await GetAccessTokenAsync().ConfigureAwait(false);
            // A cancelled sign-in therefore reaches callers as this exception rather than as a
            // null user.
            if (accessToken == null)
                throw new InvalidOperationException("access_token is null");

            var fbUser = await FetchUserAsync(accessToken).ConfigureAwait(false);
            return fbUser;
        }
    }
}
