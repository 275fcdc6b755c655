/*
 * Track summary stored in the tracks table, with name, description, color, optional start and end
 * times, and location ids. The visibility enum is stored as a nullable int column and exposed as a
 * nullable enum. In JSON the enum is written by name through StringEnumConverter. Times are
 * nullable. Assigned values are relabelled as UTC, and null stays null.
 */
using System;
using System.Collections.Generic;
using Events.Data;
using Events.Data.Domain;
using Events.Domain.Entities;
using Events.Utils;
using Newtonsoft.Json;
using SQLite;
using Newtonsoft.Json.Converters;

namespace Events.Domain.Entities
{
    [ConferenceTable("tracks")]
    public class TrackShortEntity : Entity
    {
        private DateTime? _startTime;
        private DateTime? _endTime;
        public TrackShortEntity()
        {
        }

        /// <summary>
        /// The stored column behind VisibilityFlag. Null means no flag.
        /// </summary>
        [Column("VisibilityFlag"), JsonIgnore]
        public int? VisibilityFlagInt { get; set; }
        [Ignore, JsonConverter(typeof(StringEnumConverter))]
        public TrackVisibilityFlag? VisibilityFlag
        {
            // Casts the stored int to the enum directly, so an int with no enum member still comes
            // back as that raw value.
            get { var flagInt = VisibilityFlagInt; return flagInt.HasValue ? (TrackVisibilityFlag?)flagInt.Value : null; }
            set { VisibilityFlagInt = value.HasValue ? (int?)value.Value : null; }
        }

        public string Name { get; set; }
        public string Description { get; set; }

        [JsonProperty("color")]
        public string Color { get; set; }

        /// <summary>
        /// Marked obsolete, and not stored as a column.
        /// </summary>
        [Ignore, System.Obsolete("fallback for iOS version", false)]
        public int EventsCount { get; set; }

        [Ignore]
        public List<LocationEntity> LocationList { get; set; }

        [Ignore, JsonProperty("locationsIds")]
        public List<int> LocationIds { get; set; }

        [JsonProperty("startTime"), JsonConverter(typeof(ConferenceDateTimeConverter))]
        public DateTime? StartTimeUtc
        {
            get { return _startTime; }
            // SpecifyKind relabels without shifting the time. A null value is kept as null.
            set { _startTime = value.HasValue ? DateTime.SpecifyKind(value.Value, DateTimeKind.Utc) : value; }
        }
        [JsonProperty("endTime"), JsonConverter(typeof(ConferenceDateTimeConverter))]
        public DateTime? EndTimeUtc
        {
            get { return _endTime; }
            set { _endTime = value.HasValue ? DateTime.SpecifyKind(value.Value, DateTimeKind.Utc) : value; }
        }

        public override string ToString()
        {
            return string.Format("[Track: id={0} title={1}]", Id, Name);
        }
    }
}
