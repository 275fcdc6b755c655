/*
 * Gallery image stored in the GalleryImage table: an image URL, a description and an Order value,
 * mapped from the JSON names ImagePath, Description and Order.
 */
using Events.Domain.Entities;
using Events.Utils;
using Newtonsoft.Json;
using SQLite;

namespace Events.Domain
{
    [ConferenceTable("GalleryImage")]
    public sealed class GalleryItemEntity : Entity
    {
        public GalleryItemEntity()
        {
        }

        [JsonProperty("ImagePath")]
        public string ImageUrl { get; set; }

        [JsonProperty("Description")]
        public string ImageDescription { get; set; }

        [JsonProperty("Order")]
        public int Order { get; set; }
    }
}
