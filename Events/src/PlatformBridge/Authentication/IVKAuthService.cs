using Events.Services.Authentication;

namespace Events.PlatformBridge.Authentication
{
    /// <summary>
    /// Sign-in with VK; the platform supplies the implementation.
    /// </summary>
    public interface IVKAuthService : IAuthService
    {
    }
}
