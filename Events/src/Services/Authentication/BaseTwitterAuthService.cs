/*
 * Base for the Twitter sign-in service: unlike the other bases, its login type can be overridden;
 * the internet check is off by default, failures get a Twitter alert, and subclasses perform
 * sign-in.
 */
using System.Threading.Tasks;
using Events.PlatformBridge.Authentication;

namespace Events.Services.Authentication
{
    public abstract class BaseTwitterAuthService : ITwitterAuthService
    {
        public virtual Login.LoginType LoginType
        {
            get { return Events.Services.Login.LoginType.Twitter; }
        }

        public virtual bool CheckInternetConnection
        {
            get { return false; }
        }

        public AuthErrorAlert ErrorAlert
        {
            get { return new AuthErrorAlert(Strings.Error_authFailedTitle, Strings.Error_twitterAuthFailedMessage); }
        }

        public abstract Task<IAuthUser> SignInAsync();
    }
}
