/*
 * Base for the Google sign-in service: it fixes the login type, turns the internet check off
 * unless overridden, and returns no error alert, leaving SignInAsync to subclasses.
 */
using System.Threading.Tasks;
using Events.PlatformBridge.Authentication;

namespace Events.Services.Authentication
{
    public abstract class BaseGooglePlusAuthService : IGooglePlusAuthService
    {
        public Login.LoginType LoginType
        {
            get { return Events.Services.Login.LoginType.Google; }
        }

        public virtual bool CheckInternetConnection
        {
            get { return false; }
        }

        public AuthErrorAlert ErrorAlert
        {
            get { return null; }
        }

        public abstract Task<IAuthUser> SignInAsync();
    }
}
