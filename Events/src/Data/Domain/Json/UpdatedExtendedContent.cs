/*
 * Deserializes the extended update payload into afterparty gallery images, time curvature entries
 * and documents.
 */
using System.Collections.Generic;
using Events.Domain;
using Events.Domain.Entities;
using Newtonsoft.Json;

namespace Events.Data.Domain.Json
{
    public class UpdatedExtendedContent
    {
        [JsonProperty("afterparty")]
        public List<GalleryItemEntity> AfterpartyImages { get; set; }

        [JsonProperty("curvature_of_time")]
        public List<TimeCurvatureEntity> TimeCurvatures { get; set; }

        [JsonProperty("documents")]
        public List<DocumentEntity> Documents { get; set; }

        /// <summary>
        /// Uses default settings and has no post-deserialization step, so a key missing from the
        /// JSON leaves its list null.
        /// </summary>
        public static UpdatedExtendedContent FromString(string text)
        {
            return JsonConvert.DeserializeObject<UpdatedExtendedContent>(text);
        }
    }
}
