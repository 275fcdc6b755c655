/*
 * Deserializes the main update payload into lists of speakers, sessions, tracks, advertisements
 * and locations. FromString parses the text with Json.NET, and the OnDeserialized callback then
 * fills in every list, so callers can iterate without null checks.
 */
using System.Collections.Generic;
using Events.Data.Domain.Entities;
using Events.Domain.Entities;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Events.Data.Domain.Json
{
    public class UpdatedContent
    {
        [JsonProperty("speakers")]
        public List<ContactEntity> Speakers { get; set; }

        [JsonProperty("sessions")]
        public List<EventEntity> Sessions { get; set; }

        [JsonProperty("tracks")]
        public List<TrackEntity> Tracks { get; set; }

        [JsonProperty("advertisements")]
        public List<Advertisement> Advertisements { get; set; }

        [JsonProperty("locations")]
        public List<Location> Locations { get; set; }

        /// <summary>
        /// Json.NET calls this after populating the object; any key absent from the JSON or set to
        /// null gets an empty list, so every list is non-null afterwards.
        /// </summary>
        [OnDeserialized]
        public void OnDeserialized(StreamingContext context)
        {
            if (Speakers == null)
                Speakers = new List<ContactEntity>();
            if (Sessions == null)
                Sessions = new List<EventEntity>();
            if (Tracks == null)
                Tracks = new List<TrackEntity>();
            if (Locations == null)
                Locations = new List<Location>();
            if (Advertisements == null)
                Advertisements = new List<Advertisement>();
        }

        public static UpdatedContent FromString(string text)
        {
            var settings = new JsonSerializerSettings();
            // Replace makes the serializer assign a fresh list for each property it reads instead
            // of adding into an existing instance.
            settings.ObjectCreationHandling = ObjectCreationHandling.Replace;

            return JsonConvert.DeserializeObject<UpdatedContent>(text, settings);
        }
    }
}
