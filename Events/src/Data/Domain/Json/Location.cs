/*
 * Maps one location entry of the JSON update payload, with its id, position, name and an optional
 * nested map.
 */
using Newtonsoft.Json;

namespace Events.Data.Domain.Json
{
    public class Location
    {
        [JsonProperty("Id")]
        public int Id { get; set; }

        [JsonProperty("Position")]
        public int Position { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Map")]
        public LocationMap Map { get; set; }
    }
}
