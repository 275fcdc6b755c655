/*
 * Scheduled notification that also carries a count of favorites.
 */
namespace Events.Android.Utils.LocalNotifications
{
    internal sealed class WhatsOnNotification : ScheduledNotification
    {
        public WhatsOnNotification()
        {
        }

        public int FavoritesCount { get; set; }
    }
}
