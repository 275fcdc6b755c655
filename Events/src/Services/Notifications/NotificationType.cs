namespace Events.Services.Notifications
{
    /// <summary>
    /// Scope of a notification.
    /// </summary>
    public enum NotificationType
    {
        Conference,
        Report,

        /// <summary>
        /// The names the Android notifications use: a favourite session's reminder, a scheduled
        /// conference notice.
        /// </summary>
        Favorite = Report,
        Scheduled = Conference
    }
}
