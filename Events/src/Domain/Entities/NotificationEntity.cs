/*
 * Notification stored in the notifications table, with a title, a message and a time. The time is
 * read from JSON through ConferenceDateTimeConverter. The setter relabels every assigned time as
 * UTC without shifting it.
 */
using Events.Domain.Entities;
using Events.Utils;
using Newtonsoft.Json;
using SQLite;

using System;
using Events.Data;

namespace Events.Domain.Entities
{
    [ConferenceTable("notifications")]
    public class NotificationEntity : Entity
    {
        DateTime _time;
        public NotificationEntity()
        {
        }

        [JsonProperty("Time"), JsonConverter(typeof(ConferenceDateTimeConverter))]
        public DateTime TimeUtc
        {
            get { return _time; }
            // SpecifyKind keeps the clock value and only marks it as UTC.
            set { _time = DateTime.SpecifyKind(value, DateTimeKind.Utc); }
        }

        [JsonProperty]
        public string Title { get; set; }

        [JsonProperty]
        public string Message { get; set; }

        public override string ToString()
        {
            return string.Format("[NotificationEntity: Id={0}, TimeUtc={1}, Title={2}, Message={3}]", Id, TimeUtc,
                                 Title, Message);
        }
    }
}
