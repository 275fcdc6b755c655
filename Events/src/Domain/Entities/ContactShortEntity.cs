/*
 * Maps a brief contact record between JSON and a SQLite table named contacts, exposing the
 * thumbnail through a RemoteFile held in a field.
 */
using Events.Data.Domain;
using Newtonsoft.Json;
using SQLite;

namespace Events.Domain.Entities
{
    [GlobalTable ("contacts")]
    public class ContactShortEntity : Entity
    {
        [JsonIgnore]
        public RemoteFile Thumbnail;
        
        public ContactShortEntity ()
        {

        }
        
        /// <summary>
        /// Without a string enum converter, Newtonsoft.Json writes Speaker as 0 and Guest as 1.
        /// </summary>
        public enum ContactRole
        {
            Speaker,

            Guest
        }
        
        [JsonProperty ("role")]
        public ContactRole Role { get; set; }
        
        [JsonProperty ("firstName")]
        public string FirstName { get; set; }
        
        [JsonProperty ("lastName")]
        public string LastName { get; set; }

        [JsonProperty ("Company")]
        public string Company { get; set; }

        [JsonProperty ("Description")]
        public string Description { get; set; }

        /// <summary>
        /// Reads and writes go through Thumbnail, so JSON deserialization sets up the RemoteFile
        /// from the URL.
        /// </summary>
        [JsonProperty ("ThumbnailPath")]
        public string ThumbnailPath
        {
            get { return Thumbnail.RemoteUrl; }
            set { Thumbnail.SetupUrl (value); }
        }

        [JsonProperty ("Position")]
        public string Position { get; set; }

        /// <summary>
        /// Excluded from JSON; the local store keeps it as a NOT NULL column.
        /// </summary>
        [NotNull]
        [JsonIgnore]
        public int ConferenceId { get; set; }
        
        [Ignore]
        [JsonIgnore]
        public string ThumbnailName { get { return this.Thumbnail.LocalName; } }
    }
}
