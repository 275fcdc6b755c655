/*
 * Two JSON payload models. UpdatedContent carries speakers, sessions, tracks and locations.
 * UpdatedExtendedContent carries afterparty images, time-curvature entries and documents. Each
 * one's FromString deserializes a JSON string with Newtonsoft.Json, mapping keys through
 * JsonProperty attributes. A key absent from the JSON leaves its list null.
 */
using Newtonsoft.Json;
using Events.Domain.Entities;
using System.Collections.Generic;

namespace Events.Domain
{
    public class UpdatedContent
    {
        public UpdatedContent()
        {
        }

        [JsonProperty("speakers")] 
        public List<ContactEntity> Speakers { get; set; }

        [JsonProperty("sessions")]
        public List<EventEntity> Sessions { get; set; }

        [JsonProperty("tracks")]
        public List<TrackEntity> Tracks { get; set; }

        [JsonProperty("locations")]
        public List<LocationEntity> Locations { get; set; }

        public static UpdatedContent FromString(string text)
        {
            // Replace makes the serializer create new objects and lists for properties instead of
            // filling existing ones.
            var serializerSettings = new JsonSerializerSettings
            {
                ObjectCreationHandling = ObjectCreationHandling.Replace
            };
            return JsonConvert.DeserializeObject<UpdatedContent>(text, serializerSettings);
        }
    }

    public class UpdatedExtendedContent
    {
        public UpdatedExtendedContent()
        {
        }

        [JsonProperty("afterparty")] 
        public List<GalleryItemEntity> AfterpartyImages { get; set; }

        [JsonProperty("curvature_of_time")] 
        public List<TimeCurvatureEntity> TimeCurvatures { get; set; }

        [JsonProperty("documents")]
        public List<DocumentEntity> Documents { get; set; }

        public static UpdatedExtendedContent FromString(string text)
        {
            // Uses default serializer settings, unlike UpdatedContent.FromString.
            return JsonConvert.DeserializeObject<UpdatedExtendedContent>(text);
        }
    }
}
