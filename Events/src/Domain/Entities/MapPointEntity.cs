/*
 * Map marker entity stored in the "MapPointEntity" conference table, with its JSON names mapped
 * explicitly so that the short keys Lat and Lng bind to Latitude and Longitude.
 */
using Newtonsoft.Json;

namespace Events.Domain.Entities
{
    [ConferenceTable("MapPointEntity")]
    public class MapPointEntity : Entity
    {
        public MapPointEntity()
        {

        }

        [JsonProperty("Title")]
        public string Title { get; set; }

        [JsonProperty("Text")]
        public string Text { get; set; }

        /// <summary>
        /// Stored as float, so coordinates keep only about seven significant digits.
        /// </summary>
        [JsonProperty("Lat")]
        public float Latitude { get; set; }

        [JsonProperty("Lng")]
        public float Longitude { get; set; }

        [JsonProperty("Icon")]
        public string Icon { get; set; }

        [JsonProperty("Color")]
        public string Color { get; set; }
    }
}
