/*
 * Four notification data keys, with implicit values 0 to 3 in order.
 */
namespace Events.Utils
{
    public enum StandartNotificationKeys
    {
        ConferenceId,
        FavoriteId,
        FavoriteAttendeeId,
        UserInfo,
    }
}
