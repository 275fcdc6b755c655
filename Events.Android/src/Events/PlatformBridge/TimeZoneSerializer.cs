/*
 * Converts TimeZoneInfo values to and from the string form made by ToSerializedString, and is
 * registered through the Implementation attribute with singleton scope.
 */
using System;
using Events.IOC;

namespace Events.PlatformBridge
{
    [Implementation(Scope = Events.IOC.Scope.Singletone)]
    internal sealed class TimeZoneSerializer : Events.PlatformBridge.ITimeZoneSerializer 
    {
        TimeZoneInfo ITimeZoneSerializer.Deserialize(string data)
        {
            return TimeZoneInfo.FromSerializedString(data);
        }

        string ITimeZoneSerializer.Serialize(TimeZoneInfo timeZone)
        {
            return timeZone.ToSerializedString();
        }
    }
}
