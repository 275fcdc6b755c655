/*
 * Notification data for a favorite event about to start, filled from an event entity by FromEvent.
 */
using Events.Domain.Entities;
using Events.Utils;

namespace Events.Android.Utils.LocalNotifications
{
    internal class FavoriteNotification : ScheduledNotification
    {
        public FavoriteNotification()
        {
        }

        public int EventId { get; set; }

        /// <summary>
        /// Id and EventId both take the event's Id. The message shows the start time converted to
        /// the conference time zone, while TimeUtc keeps it in UTC, and Title is left unset.
        /// </summary>
        internal static FavoriteNotification FromEvent(int conferenceId, EventShortEntity eventEntity)
        {
            return new FavoriteNotification
                {
                    Id = eventEntity.Id,
                    Message = string.Format(
                        Strings.Notification_favorite_starting_message_format,
                        eventEntity.Title,
                        eventEntity.RealStartTimeUtc.ToConferenceTimeZone().ToShortTime()),
                    TimeUtc = eventEntity.RealStartTimeUtc,
                    EventId = eventEntity.Id,
                    ConferenceId = conferenceId
                };
        }
    }
}
