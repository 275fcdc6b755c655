/*
 * Enumerates schedule item styles, where None is -1 and TypeCount 6 equals the count of styles 0
 * to 5.
 */
using System;

namespace Events.Data.Domain
{
    public enum EventStyle : Int32
    {
        None = -1,
        SessionEvent = 0,
        CommonEvent = 1,
        FillerEvent = 2,
        TrackEvent = 3,
        TrackHeader = 4,
        DayHeader = 5,
        TypeCount = 6
    }
}
