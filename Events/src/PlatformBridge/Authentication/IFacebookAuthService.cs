using Events.Services.Authentication;

namespace Events.PlatformBridge.Authentication
{
    /// <summary>
    /// Sign-in with Facebook; the platform supplies the implementation.
    /// </summary>
    public interface IFacebookAuthService : IAuthService
    {
    }
}
