/*
 * Base for the Facebook sign-in service: it fixes the login type, turns the internet check off
 * unless a subclass overrides it, and supplies a Facebook failure alert, while subclasses perform
 * SignInAsync.
 */
using System.Threading.Tasks;
using Events.PlatformBridge.Authentication;

namespace Events.Services.Authentication
{
    public abstract class BaseFacebookAuthService : IFacebookAuthService
    {
        public Login.LoginType LoginType
        {
            get { return Events.Services.Login.LoginType.Facebook; }
        }

        public virtual bool CheckInternetConnection
        {
            get { return false; }
        }

        /// <summary>
        /// A new alert object is built on every read.
        /// </summary>
        public AuthErrorAlert ErrorAlert
        {
            get { return new AuthErrorAlert(Strings.Error_authFailedTitle, Strings.Error_facebookAuthFailedMessage); }
        }

        public abstract Task<IAuthUser> SignInAsync();
    }
}
