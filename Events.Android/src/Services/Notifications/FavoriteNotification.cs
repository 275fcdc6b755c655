/*
 * A scheduled notification that also carries an event id. The id is written into the Android
 * Bundle next to the base fields and read back from it. FromEvent builds one from an event entity,
 * with a message that names the event and gives its start time in the conference time zone. Title
 * is left unset.
 */
using System.Linq;
using global::Android.OS;
using Events.Domain.Entities;
using Events.Utils;

namespace Events.Android.Services.Notifications
{
    public class FavoriteNotification : ScheduledNotification
    {
        /// <summary>
        /// The class-qualified key keeps this value apart from the base class keys stored in the
        /// same bundle.
        /// </summary>
        private const string BundleEventId = "Events.Android.Services.Notifications.FavoriteNotification#EventId";
        
        public FavoriteNotification()
        {
        }
        
        public override Bundle ToBundle()
        {
            var bundle = base.ToBundle();
            
            bundle.PutInt(BundleEventId, EventId);
            
            return bundle;
        }

        public int EventId { get; set; }

        public override void SetupFromBundle(Bundle bundle)
        {
            base.SetupFromBundle(bundle);
            
            // Android's GetInt returns 0 when the key is absent, so a bundle written by a base
            // class gives EventId 0.
            EventId = bundle.GetInt(BundleEventId);
        }

        public override int GetHashCode()
        {
            var hash = base.GetHashCode();
            // Mixes EventId into the base hash. For example, a base hash of 5 and EventId 3 give
            // 5*17+3 = 88.
            hash = hash * 17 + EventId;
            return hash;
        }

        internal static FavoriteNotification FromEvent(EventShortEntity eventEntity)
        {
            var speaker = eventEntity.SpeakersList.FirstOrDefault();
            
            var message = string.Format(
                Strings.Notification_favorite_starting_message_format, 
                eventEntity.Title,
                eventEntity.RealStartTimeUtc.ToConferenceTimeZone().ToShortTime());
            
            // Id is taken from the event id. The presenter posts under Id, so a second
            // notification for the same event replaces the first.
            return new FavoriteNotification
            {
                Id = (int)eventEntity.Id,
                Message = message,
                TimeUtc = eventEntity.RealStartTimeUtc,
                EventId = (int)eventEntity.Id
            };
        }

        public override string ToString()
        {
            return string.Format(
                "[FavoriteNotification: Id={0}, Title={1}, Message={2}, TimeUtc={3}, EventId={4}]", 
                Id, 
                Title ?? "<null>", 
                Message ?? "<null>", 
                TimeUtc,
				EventId);
        }
    }
}
