using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Xml;
using Android.Content;
using Android.Views;
using Events.Logging;
using Events.IOC;

namespace Events.Android.Services.Authentication
{
    [Implementation(Scope = Events.IOC.Scope.Singletone)]
    internal sealed class VKAuthService : Events.Services.Authentication.BaseVKAuthService
    {
        /// <summary>
        /// Each sign-in replaces this source; each authenticator completes the source it was created with.
        /// </summary>
        private TaskCompletionSource<Events.Services.Authentication.IAuthUser> _taskSource;

        public VKAuthService()
            : base()
        {
        }

        public override Task<Events.Services.Authentication.IAuthUser> SignInAsync()
        {
            // The returned task completes only when the authenticator's Completed event fires.
            _taskSource = new TaskCompletionSource<Events.Services.Authentication.IAuthUser>();
            var taskSource = _taskSource;

            var settings = MvvmCross.Platform.Mvx.Resolve<Events.Services.ISocialSettings>();
            var auth = new Xamarin.Auth.OAuth2Authenticator(
                settings.VkAppId,
                "friends",
                new Uri("https://oauth.vk.com/authorize"),
                new Uri("https://oauth.vk.com/blank.html")
            );

            // Cancelling in the login UI also fires Completed with IsAuthenticated false, which
            // fails the task with AccessDeniedException.
            auth.AllowCancel = true;
            // If authorization succeeds or is canceled, .Completed will be fired.
            auth.Completed += (s, ee) => {
                if (!ee.IsAuthenticated)
                {
                    taskSource.SetException(AccessDeniedException);
                    return;
                }

                try
                {
                // Throws inside the event handler if the account lacks these properties; the catch
                // below then fails the task.
                var token = ee.Account.Properties["access_token"].ToString();
                var userId = ee.Account.Properties["user_id"].ToString();
                var xdoc = new XmlDocument();
                // A null resolver stops the XML loader from fetching external entities or DTDs.
                xdoc.XmlResolver = null;
                var userRequestUrl = "https://api.vk.com/method/users.get.xml?&access_token=" + token;
                var userInfoRequest = WebRequest.Create(userRequestUrl);
                // A blocking network call on the thread that raises Completed.
                var response = userInfoRequest.GetResponse();
                var responseStream = response.GetResponseStream();
                xdoc.Load(responseStream);
                // SelectSingleNode returns null when the path is absent, so a reply without a user
                // element throws here and fails the task.
                var firstName = xdoc.SelectSingleNode("response/user/first_name").InnerText;
                var lastName = xdoc.SelectSingleNode("response/user/last_name").InnerText;
                var vkUser = new Events.Services.Authentication.VKUser { FirstName = firstName, LastName = lastName };
                taskSource.SetResult(vkUser);
                }
                catch (Exception ex)
                {
                    taskSource.TrySetException(ex);
                }
            }; 

            var intent = auth.GetUI(MvvmCross.Platform.Mvx.Resolve<MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity>().Activity);
            MvvmCross.Platform.Mvx.Resolve<MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity>().Activity.StartActivity(intent);

            return taskSource.Task;
        }

        /// <summary>
        /// One shared instance is handed to every failed sign-in.
        /// </summary>
        private static Exception AccessDeniedException = new Exception("Access denied");
    }
}
