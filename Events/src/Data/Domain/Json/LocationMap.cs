/*
 * Holds the image path of a location's map as read from the update JSON.
 */
using Newtonsoft.Json;

namespace Events.Data.Domain.Json
{
    public class LocationMap
    {
        [JsonProperty("ImagePath")]
        public string ImagePath { get; set; }
    }
}
