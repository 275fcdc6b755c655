namespace Events.ViewModels
{
    /// <summary>
    /// Event type. Colors for the events are choosen based on event type.
    /// </summary>
    /// <remarks>
    /// If you modify this enum you also must modify BgView in Android app
    /// </remarks>
    public enum ScheduleEventType
    {
        SessionEvent = 0,

        CommonEvent = 1,

        FillerEvent = 2,

        TrackEvent = 3,

        TrackHeader = 4,

        DayHeader = 5,
        
        Advertisement = 6,

        /// <summary>
        /// The names the Android timetable uses for the same types.
        /// </summary>
        Report = SessionEvent,
        Regular = CommonEvent,
        Filler = FillerEvent,
        TrackTitle = TrackHeader,
        Day = DayHeader
    }
}
