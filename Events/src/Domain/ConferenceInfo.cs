/*
 * Conference metadata read from JSON: a list of update server paths and a data version timestamp.
 * FromString deserializes it, reading dates as ISO 8601 through a shared converter.
 */
using Events.Data;
using Events.Data.Domain.Json;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Events.Utils;
using Events.Data.Domain;

namespace Events.Domain
{
    public class ConferenceInfo
    {
        public ConferenceInfo()
        {

        }

        /// <summary>
        /// Not stored as a SQLite column, so it is filled only from JSON.
        /// </summary>
        [JsonProperty("updateServerPaths"), SQLite.Ignore()]
        public List<string> UpdateServerPaths { get; internal set; }

        [JsonProperty("dataVersion")]
        public DateTime DataVersion { get; internal set; }
        static readonly JsonConverter _dateFormat = new IsoDateTimeConverter();
        /// <summary>
        /// The shared IsoDateTimeConverter is passed to every call, so DataVersion text must be ISO
        /// 8601.
        /// </summary>
        public static ConferenceInfo FromString(string text)
        {
            return JsonConvert.DeserializeObject<ConferenceInfo>(text, _dateFormat);
        }
    }
}
