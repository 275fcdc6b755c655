/*
 * Track record extending TrackShortEntity with its sessions, speaker contacts, host ids and image
 * path. None of these is stored as a column. SpeakersList falls back to an empty list, while Hosts
 * and Sessions can be null. Equals compares session lists by id.
 */
using System.Collections.Generic;
using System.Linq;
using Events.Domain.Entities;
using Events.Utils;
using Newtonsoft.Json;
using SQLite;
using Events.Data.Domain;


namespace Events.Domain.Entities
{
    [ConferenceTable("tracks")]
    public class TrackEntity : TrackShortEntity
    {
        private List<ContactEntity> _speakerList;
        private List<int> _hosts;

        public TrackEntity()
        {
        }

        [JsonProperty("sessions"), Ignore]
        public List<EventEntity> Sessions { get; set; }

        /// <summary>
        /// When unset, returns a new empty list each time, so additions are not kept.
        /// </summary>
        [Ignore]
        public List<ContactEntity> SpeakersList { get { return _speakerList ?? new List<ContactEntity>(); } set { _speakerList = value; } }

        [JsonProperty("hostIds"), Ignore]
        public List<int> Hosts
        {
            get { return _hosts; }
            set { _hosts = value; }
        }

        [JsonProperty("ImagePath"), Ignore]
        public string ImagePath { get; set; }


        /// <summary>
        /// True only if base equality holds, both session lists exist with equal counts, and every
        /// pair matched by Id is Equals. Sessions without a partner id are left out of the check.
        /// </summary>
        public bool Equals(TrackEntity s)
        {
            return base.Equals(s) && s.Sessions != null && Sessions != null && s.Sessions.Count == Sessions.Count &&
                        s.Sessions.Join(Sessions, outer => outer.Id, inner => inner.Id, (inner, outer) => inner.Equals(outer)).All(p => p);
        }
    }
}
