/*
 * A notification with a UTC time, which is stored in the bundle as ticks and restored as a UTC
 * DateTime. A domain notification entity converts to it implicitly, leaving Target at 0.
 */
using System;
using Events.Domain.Entities;
using global::Android.OS;

namespace Events.Android.Services.Notifications
{
    public class ScheduledNotification : Notification
    {
        private const string BundleTime = "Events.Android.Services.Notifications.ScheduledNotification#Time";
        
        public ScheduledNotification()
        {
        }

        public DateTime TimeUtc { get; set; }

        public static implicit operator ScheduledNotification(NotificationEntity entity)
        {
            return new ScheduledNotification
            {
                Message = entity.Message,
                Title = entity.Title,
                TimeUtc = entity.TimeUtc,
                Id = (int)entity.Id
            };
        }

        public override Bundle ToBundle()
        {
            var result = base.ToBundle();
            
            // Ticks keep the exact instant. The DateTimeKind is not stored, and reading back
            // always marks the value as Utc.
            result.PutLong(BundleTime, TimeUtc.Ticks);
            
            return result;
        }

        public override void SetupFromBundle(Bundle bundle)
        {
            base.SetupFromBundle(bundle);

            // A missing key gives 0 ticks, which is DateTime.MinValue.
            TimeUtc = new DateTime(bundle.GetLong(BundleTime), DateTimeKind.Utc);
        }

        public override string ToString()
        {
            // Uses the runtime type name, so a subclass that does not override this method prints
            // its own name.
            return string.Format("[{4}: Id={0}, Title={1}, Message={2}, Time={3}]", Id, Title, Message, TimeUtc, GetType().Name);
        }
    }
}
