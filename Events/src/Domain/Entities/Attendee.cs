/*
 * Describes an attendee record that is both a serialized data contract and a locally stored SQLite
 * row, with social account links kept internally as Uri values.
 */
using System;
using System.Runtime.Serialization;
using Events.Utils;
using Microsoft.WindowsAzure.MobileServices;
using SQLite;

namespace Events.Domain.Entities
{
    [DataContract (Name = "AttendeesV5")]
    [GlobalTable ("Attendee")]
    public class Attendee : IContactEntity
    {
        /// <summary>
        /// Backing fields for the three account properties: setters convert the incoming string
        /// with UriFromUrl, and getters convert back with UrlFromUri.
        /// </summary>
        private Uri vkAccountUri;
        private Uri facebookAccountUri;
        private Uri twitterAccountUri;

        [PrimaryKey]
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string Company { get; set; }

        [DataMember]
        public string Position { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string FacebookAccount {
            get { return facebookAccountUri.UrlFromUri (); }
            set { facebookAccountUri = value.UriFromUrl (); }
        }

        [DataMember]
        public string TwitterAccount {
            get { return twitterAccountUri.UrlFromUri (); }
            set { twitterAccountUri = value.UriFromUrl (); }
        }

        [DataMember]
        public string VkAccount {
            get { return vkAccountUri.UrlFromUri (); }
            set { vkAccountUri = value.UriFromUrl (); }
        }

        [DataMember]
        public string ImageUrl { get; set; }

        [DataMember]
        public string ThumbnailUrl { get; set; }

        [DataMember]
        public string Phone { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string ChatIdentifier { get; set; }

        [DataMember]
        public string Locale { get; set; }

        /// <summary>
        /// Unique index, so two rows with the same SpeakerId cannot both be stored.
        /// </summary>
        [DataMember, Indexed (Unique = true)]
        public int SpeakerId { get; set; }

        [DataMember, Indexed]
        public int ConferenceId { get; set; }

        [DataMember, Indexed]
        public DateTime UpdatedAt { get; set; }

        /// <summary>
        /// Serialized and marked with Deleted, but Ignore keeps it out of the SQLite table.
        /// </summary>
        [DataMember, Ignore, Deleted]
        public bool Deleted { get; set; }

        /// <summary>
        /// Computed on each read and neither serialized nor stored. With FirstName "Ann" and
        /// LastName null, string.Format treats null as empty and yields "Ann " with a trailing
        /// space.
        /// </summary>
        [IgnoreDataMember, Ignore]
        public string FullName {
            get { return string.Format ("{0} {1}", FirstName, LastName); }
        }
    }
}
