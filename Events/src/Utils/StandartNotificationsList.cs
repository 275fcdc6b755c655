/*
 * Names of app-wide notifications, such as network loss, favorite changes and updates; implicit
 * values run 0 to 9 in declaration order.
 */
namespace Events.Utils
{
    public enum StandartNotificationsList
    {
        NetworkIsUnReachable,
        FavoritesHasChanged,
        TwitterRequestFailed,
        TwitterPostError,
        NotificationsUpdated,
        LocationsUpdated,
        IndoorMapUpdated,
        UpdateDownloaded,
        UpdateApplied,
        MeetingsUpdated,
    }
}
