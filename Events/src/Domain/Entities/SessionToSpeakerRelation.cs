/*
 * Row in session_speaker linking a session id to a speaker id, with SpeakerIndex stored alongside.
 * ToString lists all four values.
 */
using Events.Domain.Entities;
using Events.Utils;
using Newtonsoft.Json;
using SQLite;

namespace Events.Domain.Entities
{
    [ConferenceTable("session_speaker")]
    public class SessionToSpeakerRelation : Entity
    {
        public SessionToSpeakerRelation()
        {
        }

        /// <summary>
        /// Overridden to add AutoIncrement, so SQLite assigns the id for new rows.
        /// </summary>
        [JsonProperty("id"), PrimaryKey, AutoIncrement]
        public override int Id { get; set; }
        public int SessionId { get; set; }
        public int SpeakerId { get; set; }
        public int SpeakerIndex { get; set; }

        public override string ToString()
        {
            return string.Format("id={0}, sessionId={1}, speakerId={2}, index={3}", Id, SessionId, SpeakerId, SpeakerIndex);
        }
    }
}
