using Events.Services.Authentication;

namespace Events.PlatformBridge.Authentication
{
    /// <summary>
    /// Sign-in with Google+; the platform supplies the implementation.
    /// </summary>
    public interface IGooglePlusAuthService : IAuthService
    {
    }
}
