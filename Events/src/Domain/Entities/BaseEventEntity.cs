/*
 * Base class for sessions, mapped both from JSON and to SQLite columns. It holds times, title,
 * style, image, related location and speaker ids, attachments and per-session advanced settings.
 * Times are relabelled as UTC without being shifted. Display times override scheduled times when
 * they are present. Advanced settings are kept as a JSON string, which is the stored column, and
 * are deserialized on each read. RatingEnabled and QuestionsEnabled look first at the session's
 * own setting, then at the current conference's settings, and otherwise default to true.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Events.Data;
using Events.Data.Domain;
using Events.Data.Domain.Json;
using MvvmCross.Platform;
using Newtonsoft.Json;
using SQLite;

namespace Events.Domain.Entities
{
    public abstract class BaseEventEntity : Entity
    {
        /// <summary>
        /// The setter for ImagePath stores its URL here. Image returns its local name.
        /// </summary>
        public RemoteFile ImageFile = new RemoteFile();
        private DateTime _startTime;
        private DateTime _endTime;
        private DateTime? _realStartTime;
        private DateTime? _realEndTime;
        /// <summary>
        /// Raw JSON for AdvancedSettings. It is shared with AdvancedSettingEntityString, which is
        /// the column actually stored.
        /// </summary>
        private string _advancedSettings = null;
        private List<LocationEntity> _locationList;
        private List<ContactEntity> _speakerList;
        private string _title;
        private IList<AttachmentEntity> _attachments;

        protected BaseEventEntity()
        {
        }

        [JsonProperty("style")]
        public SessionStyle Style { get; set; }

        [JsonProperty("title", NullValueHandling = NullValueHandling.Ignore)]
        public string Title
        {
            // Never returns null. A missing title reads as an empty string.
            get { return _title == null ? string.Empty : _title; }
            set { _title = value; }
        }

        [JsonProperty("ImagePath")]
        public string ImagePath
        {
            get
            {
                // Filler and common-event sessions show their Icon instead of the remote image.
                // The setter below still sets ImageFile for every style.
                if (Style == SessionStyle.Filler || Style == SessionStyle.CommonEvent)
                {
                    return Icon;
                }
                return ImageFile.RemoteUrl;
            }
            set { ImageFile.SetupUrl(value); }
        }

        [JsonProperty("Icon")]
        public string Icon { get; set; }

        [JsonProperty("IconPath")]
        public string FillerIconPath { get; set; }

        [Ignore]
        public string Image { get { return ImageFile.LocalName; } }

        [Ignore]
        public List<LocationEntity> LocationList
        {
            // When unset, a fresh empty list is returned each time, so items added to it are not
            // kept.
            get { return _locationList != null ? _locationList : new List<LocationEntity>(); }
            set { _locationList = value; }
        }

        [Ignore, JsonProperty("locationsIds")]
        public List<int> LocationIds { get; set; }

        [Ignore]
        public List<ContactEntity> SpeakersList
        {
            get { return _speakerList ?? new List<ContactEntity>(); }
            set { _speakerList = value; }
        }

        [Ignore, JsonProperty("speakersIds")]
        public List<int> SpeakersId { get; set; }

        [Ignore, JsonProperty("Attachments")]
        public IList<AttachmentEntity> Attachments
        {
            get { return _attachments ?? new AttachmentEntity[0]; }
            set
            {
                _attachments = value;
                // Stamps each attachment with the current Id, so Id must be set before
                // Attachments. The value must not be null, because the loop walks it.
                foreach (var a in _attachments) a.SessionId = Id;
            }
        }

        [Ignore, JsonProperty("AdvancedSettings")]
        public AdvancedSettingEntity[] AdvancedSettings
        {
            get
            {
                // Deserializes on every read, so editing the returned array changes nothing until
                // it is assigned back. If null was assigned, the stored text is "null", which
                // reads back as null.
                return string.IsNullOrEmpty(_advancedSettings) ? new AdvancedSettingEntity[0] : JsonConvert.DeserializeObject<AdvancedSettingEntity[]>(_advancedSettings);
            }
            set
            {
                // Assigning null stores the string "null". It is not cleared to empty.
                _advancedSettings = JsonConvert.SerializeObject(value);
            }
        }
        [Ignore, JsonProperty("ACL")]
        public Events.Data.Domain.Json.Acl Acl { get; set; }

        /// <summary>
        /// Database column for the same backing string that AdvancedSettings converts.
        /// </summary>
        [JsonIgnore, Column("AdvancedSettingEntity")]
        public string AdvancedSettingEntityString
        {
            get { return _advancedSettings; }
            set { _advancedSettings = value; }
        }

        [JsonProperty("color")]
        public virtual string Color { get; set; }

        [JsonProperty("startTime"), JsonConverter(typeof(ConferenceDateTimeConverter))]
        public DateTime StartTimeUtc
        {
            get { return _startTime; }
            // SpecifyKind only relabels the value as UTC. For example, 10:00 of any kind is stored
            // as 10:00 UTC.
            set { _startTime = DateTime.SpecifyKind(value, DateTimeKind.Utc); }
        }

        [JsonProperty("endTime"), JsonConverter(typeof(ConferenceDateTimeConverter))]
        public DateTime EndTimeUtc
        {
            get { return _endTime; }
            set { _endTime = DateTime.SpecifyKind(value, DateTimeKind.Utc); }
        }

        [JsonProperty("DisplayStartTime"), JsonConverter(typeof(ConferenceDateTimeConverter))]
        public DateTime? DisplayStartTimeUtc
        {
            get { return _realStartTime; }
            set { _realStartTime = value.HasValue ? DateTime.SpecifyKind(value.Value, DateTimeKind.Utc) : new DateTime?(); }
        }

        [JsonProperty("DisplayEndTime"), JsonConverter(typeof(ConferenceDateTimeConverter))]
        public DateTime? DisplayEndTimeUtc
        {
            get { return _realEndTime; }
            set { _realEndTime = value.HasValue ? DateTime.SpecifyKind(value.Value, DateTimeKind.Utc) : new DateTime?(); }
        }

        [Ignore, JsonIgnore]
        public DateTime RealStartTimeUtc
        {
            // Uses the display start when it is set, otherwise the scheduled start.
            get
            {
                var time = DisplayStartTimeUtc;
                return time.HasValue ? time.Value : StartTimeUtc;
            }
        }

        [Ignore, JsonIgnore]
        public DateTime RealEndTimeUtc
        {
            // Uses the display end when it is set, otherwise the scheduled end.
            get
            {
                var time = DisplayEndTimeUtc;
                return time.HasValue ? time.Value : EndTimeUtc;
            }
        }

        public override string ToString()
        {
            return string.Format("[{0}: Id={1}, Title={2}", GetType().Name, Id, Title);
        }

        [JsonIgnore, Ignore]
        public bool RatingEnabled
        {
            get { return ShallShowButton("Rating", "Sessions", "Rating"); }
        }

        [Ignore, JsonIgnore]
        public bool QuestionsEnabled
        {
            get { return ShallShowButton("Questions", "Sessions", "Questions"); }
        }

        /// <summary>
        /// The session's own entry for localFeatureName wins. Failing that, the current
        /// conference's advanced setting named globalFeatureName is searched for component
        /// globalComponentName, and its "enabled" value decides. A missing "enabled" gives false.
        /// Text other than True or False makes bool.Parse throw. With no group or component, the
        /// result is true. For example, RatingEnabled with no session entry and a conference
        /// "Sessions"/"Rating" component set to "False" returns false.
        /// </summary>
        private bool ShallShowButton(string localFeatureName, string globalFeatureName, string globalComponentName)
        {
            if (AdvancedSettings != null)
            {
                var session = AdvancedSettings.FirstOrDefault(x => x.Feature == localFeatureName);
                if (session != null)
                {
                    return session.Enabled;
                }
            }
            var conferenceManager = Mvx.Resolve<IConferenceManager>();
            var advanced = conferenceManager.CurrentConference.Settings.AdvancedSettings.FirstOrDefault(x => x.Name == globalFeatureName);
            if (advanced != null)
            {
                var component = advanced.Settings.FirstOrDefault(x => x.Name == globalComponentName);
                if (component != null)
                {
                    return component.Settings.ContainsKey("enabled") ? bool.Parse(component.Settings["enabled"]) : false;
                }
            }
            return true;
        }
    }
}
