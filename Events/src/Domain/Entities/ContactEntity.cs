/*
 * Full contact record, mapped from JSON and stored in the contacts table. It adds city, phone,
 * email, a remote image and social account links. The links are held as Uri values and turned back
 * into text on read. The grouped members at the end expose existing values under other names and
 * build a display name.
 */
using System;
using Events.Data.Domain;
using Events.Data.Domain.Json;
using Newtonsoft.Json;
using SQLite;
using Events.Utils;
using Events.Domain.Entities;

namespace Events.Domain.Entities
{

    [GlobalTable("contacts")]
    public class ContactEntity : ContactShortEntity, IContactEntity
    {
        /// <summary>
        /// Has no initializer here, so ImagePath depends on Image being assigned first.
        /// </summary>
        [JsonIgnore]
        public RemoteFile Image;

        /// <summary>
        /// Social accounts are held as parsed Uri values. The text read back is what
        /// UriUtils.UrlFromUri makes of them, not necessarily the exact text assigned.
        /// </summary>
        private Uri vkAccountUri;
        private Uri facebookAccountUri;
        private Uri twitterAccountUri;

        public ContactEntity()
        {
        }

        [JsonProperty("City")]
        public string City { get; set; }

        [JsonProperty("Facebook")]
        public string FacebookAccount
        {
            get { return UriUtils.UrlFromUri(facebookAccountUri); }
            set { facebookAccountUri = UriUtils.UriFromUrl(value); }
        }

        [JsonProperty("Twitter")]
        public string TwitterAccount
        {
            get { return UriUtils.UrlFromUri(twitterAccountUri); }
            set { twitterAccountUri = UriUtils.UriFromUrl(value); }
        }

        [JsonProperty("vk")]
        public string VKAccount
        {
            get { return UriUtils.UrlFromUri(vkAccountUri); }
            set { vkAccountUri = UriUtils.UriFromUrl(value); }
        }

        [JsonProperty("ImagePath")]
        public string ImagePath
        {
            get { return Image.RemoteUrl; }
            set { Image.SetupUrl(value); }
        }

        [JsonProperty("Phone")]
        public string Phone
        {
            get;
            set;
        }

        [JsonProperty("Email")]
        public string Email { get; set; }

        #region custom field to map contact's fields

        /// <summary>
        /// Read-only aliases: VkAccount, ImageUrl, ThumbnailUrl and SpeakerId return VKAccount,
        /// ImagePath, ThumbnailPath and Id.
        /// </summary>
        public string VkAccount { get { return VKAccount; } }
        public string ImageUrl { get { return ImagePath; } }
        public string ThumbnailUrl { get { return ThumbnailPath; } }
        public int SpeakerId { get { return Id; } }

        [JsonIgnore, Ignore]
        public string FullName
        {
            // Joins with a single space. A null part renders as empty, so a first name "Ann" with
            // a null last name gives "Ann ".
            get { return string.Format("{0} {1}", FirstName, LastName); }
        }

        #endregion
    }
}
