/*
 * Profile image record filled by Json.NET from the id, url, eventId and isPublished keys. Its
 * properties stay settable for deserialization, while code holding it as IProfileImage gets
 * getters only.
 */
using Newtonsoft.Json;

namespace Events.Android.Misc.Networking
{
    sealed class JsonProfileImage : IProfileImage
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("url")]
        public string Url { get; set; }
        [JsonProperty("eventId")]
        public int EventId { get; set; }
        [JsonProperty("isPublished")]
        public bool IsPublished { get; set; }

        int IProfileImage.EventId
        {
            get { return EventId; }
        }

        int IProfileImage.Id
        {
            get { return Id; }
        }

        bool IProfileImage.IsPublished
        {
            get { return IsPublished; }
        }

        string IProfileImage.Url
        {
            get { return Url; }
        }
    }
}
