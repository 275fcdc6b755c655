/*
 * Row in track_speaker linking a track id to a speaker id. Its Id is overridden to add
 * AutoIncrement, so SQLite assigns it.
 */
using SQLite;
using Events.Data;
using Events.Domain.Entities;
using Newtonsoft.Json;
namespace Events.Domain.Entities
{
    [ConferenceTable("track_speaker")]
    public class TrackToSpeakerRelation : Entity
    {
        public TrackToSpeakerRelation()
        {
        }

        [JsonProperty("id"), PrimaryKey, AutoIncrement]
        public override int Id { get; set; }
        public int TrackId { get; set; }
        public int SpeakerId { get; set; }

        public override string ToString()
        {
            return string.Format("id={0}, trackId={1}, speakerId={2}", Id, TrackId, SpeakerId);
        }
    }
}
