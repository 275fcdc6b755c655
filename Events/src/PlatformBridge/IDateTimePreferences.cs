/*
 * Exposes the hour format the platform prefers, through one read-only property.
 */
namespace Events.PlatformBridge
{
    public interface IDateTimePreferences
    {
        HourFormat HourFormat { get; }
    }
}
