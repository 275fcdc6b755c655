/*
 * Base for the VK sign-in service; of these bases only its internet check defaults to true, and it
 * returns no error alert, leaving SignInAsync to subclasses.
 */
using System.Threading.Tasks;
using Events.PlatformBridge.Authentication;

namespace Events.Services.Authentication
{
    public abstract class BaseVKAuthService : IVKAuthService
    {
        public Login.LoginType LoginType
        {
            get { return Events.Services.Login.LoginType.Vkontakte; }
        }

        public virtual bool CheckInternetConnection
        {
            get { return true; }
        }

        public AuthErrorAlert ErrorAlert
        {
            get { return null; }
        }

        public abstract Task<IAuthUser> SignInAsync();
    }
}
