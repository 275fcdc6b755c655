using Events.Services.Authentication;

namespace Events.PlatformBridge.Authentication
{
    /// <summary>
    /// Sign-in with Twitter; the platform supplies the implementation.
    /// </summary>
    public interface ITwitterAuthService : IAuthService
    {
    }
}
