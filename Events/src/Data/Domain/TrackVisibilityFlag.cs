using System;

namespace Events.Data.Domain
{
    /// <summary>
    /// How a track shows in the schedule; sent by name in the content feed.
    /// </summary>
    [Flags]
    public enum TrackVisibilityFlag
    {
        VisibilityFlagShowDescription = 1
    }
}
