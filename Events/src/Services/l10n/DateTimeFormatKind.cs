namespace Events.Services.l10n
{
    /// <summary>
    /// Values are numbers; keep them stable for formatter lookups.
    /// </summary>
    public enum DateTimeFormatKind
    {
        /// <summary>
        /// Time like '9:15 AM'
        /// </summary>
        ShortTime = 0,

        /// <summary>
        /// Time like '9:15:18 AM'
        /// </summary>
        LongTime = 1,

        /// <summary>
        /// Time like '12 Wed 9:15:18 AM'
        /// </summary>
        DayOfWeakWithShortTime = 2,

        /// <summary>
        /// Time like '9:15:18'
        /// </summary>
        /// <remarks>
        /// WARNING: Must be removed after the Tablet apps is rewritten
        /// </remarks>
        ScheduleEventTimeHack = 3
    }
}
