/*
 * Exposes the platform preferences store through one read-only property.
 */
using Events.PlatformBridge;

namespace Events.ViewModels
{
    public interface IPreferencesProvider
    {
        Events.PlatformBridge.IPreferences Preferences { get; }
    }
}
