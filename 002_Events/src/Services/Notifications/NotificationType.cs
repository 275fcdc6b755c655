namespace Events.Services.Notifications
{
    /// <summary>
    /// Scope of a notification.
    /// </summary>
    public enum NotificationType
    {
        Conference,
        Report
    }
}
