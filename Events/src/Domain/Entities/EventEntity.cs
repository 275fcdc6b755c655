/*
 * Session record: an EventShortEntity plus Description, in the same Sessions table.
 */
using Events.Utils;
using Newtonsoft.Json;
using SQLite;

namespace Events.Domain.Entities
{

    [ConferenceTable("Sessions")]
    public class EventEntity : EventShortEntity
    {
        public EventEntity()
        {
        }

        public string Description { get; set; }
    }
}
