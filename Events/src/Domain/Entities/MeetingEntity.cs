/*
 * Maps one meeting record both to JSON and to a SQLite table: fields arrive under the names given
 * in JsonProperty, while ConferenceId is left out of JSON and keeps its default 0 unless code sets
 * it.
 */
namespace Events.Domain.Entities
{
    using System;
    using System.Diagnostics;

    using Events.DAL;

    using Newtonsoft.Json;

    using SQLite;

    [DebuggerDisplay("[Id={Id}, Status={Status}, InvitedId={InvitedId}]")]
    [GlobalTable("Meetings")]
    public class MeetingEntity
    {
        #region constructors

        public MeetingEntity()
        {
        }

        #endregion

        #region properties

        [JsonProperty("id"), PrimaryKey]
        public int Id { get; set; }

        /// <summary>
        /// The unique index lets the table hold at most one meeting per invited profile id.
        /// </summary>
        [JsonProperty("ProfileToId"), Unique]
        public int InvitedId { get; set; }
        
        [JsonIgnore, Indexed]
        public int ConferenceId { get; set; }


        [JsonProperty("Info")]
        public string Info { get; set; }

        [JsonProperty("Time")]
        public DateTime? Time { get; set; }

        [JsonProperty("Status")]
        public ContactNetworkingStatus Status { get; set; }

        [JsonProperty("SuggestedTimeString")]
        public string SuggestedTimeString { get; set; }
        #endregion
    }
}
