/*
 * Time range stored in the TimeCurvature table, with a float factor read from JSON "factor". Both
 * bounds come through ConferenceDateTimeConverter and are relabelled as UTC on assignment, keeping
 * their clock values.
 */
using Events.Utils;

namespace Events.Domain.Entities
{
    using System;

    using Events.Data;

    using Newtonsoft.Json;

    [ConferenceTable("TimeCurvature")]
    public sealed class TimeCurvatureEntity : Entity
    {
        private DateTime _startUtc;
        private DateTime _endUtc;

        public TimeCurvatureEntity()
        {
        }

        [JsonProperty("start"), JsonConverter(typeof(ConferenceDateTimeConverter))]
        public DateTime StartUtc
        {
            get { return _startUtc; }
            set { _startUtc = DateTime.SpecifyKind(value, DateTimeKind.Utc); }
        }

        [JsonProperty("end"), JsonConverter(typeof(ConferenceDateTimeConverter))]
        public DateTime EndUtc
        {
            get { return _endUtc; }
            set { _endUtc = DateTime.SpecifyKind(value, DateTimeKind.Utc); }
        }

        /// <summary>
        /// Stored as given; nothing here checks its range.
        /// </summary>
        [JsonProperty(("factor"))]
        public float CurvatureFactor { get; set; }
    }
}
