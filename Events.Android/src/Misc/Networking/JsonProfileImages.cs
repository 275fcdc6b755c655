/*
 * Reads a JSON object's "image" and "thumbnail" keys into settable properties, then exposes them
 * read-only as IProfileImage through the interface.
 */
using Newtonsoft.Json;

namespace Events.Android.Misc.Networking
{
    internal interface IProfileImages
    {
        IProfileImage Image { get; }
        IProfileImage Thumbnail { get; }
    }

    internal sealed class JsonProfileImages : IProfileImages
    {
        /// <summary>
        /// Newtonsoft.Json can use this empty constructor before filling the properties.
        /// </summary>
        public JsonProfileImages()
        { }

        [JsonProperty("image")]
        public JsonProfileImage Image { get; set; }
        [JsonProperty("thumbnail")]
        public JsonProfileImage Thumbnail { get; set; }

        /// <summary>
        /// Returns the concrete property; a missing key leaves it null.
        /// </summary>
        IProfileImage IProfileImages.Image
        {
            get { return Image; }
        }
        IProfileImage IProfileImages.Thumbnail
        {
            get { return Thumbnail; }
        }
    }
}
