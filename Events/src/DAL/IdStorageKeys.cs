namespace Events.DAL
{
    /// <summary>
    /// Sets of ids kept by IdStorage. The names are the preference keys they are stored under, so
    /// they must not change.
    /// </summary>
    public enum IdStorageKeys
    {
        FavoriteKey,
        FavoriteAttendeeKey,
        ConferenceNotificationKey,
        ReportNotificationKey
    }
}
