/*
 * Session record with a track link and a thumbnail. It adds the track id and the remote thumbnail
 * file. Color comes from the attached track when there is one. A tile image name is built from the
 * color and the thumbnail's local name.
 */
using Events.Data.Domain;
using Events.Data.Domain.Json;
using Events.Utils;
using Newtonsoft.Json;
using SQLite;

namespace Events.Domain.Entities
{
    [ConferenceTable("Sessions")]
    public class EventShortEntity : BaseEventEntity
    {
        public RemoteFile ThumbnailFile = new RemoteFile();

        public EventShortEntity()
        {
        }

        public override string Color
        {
            // TrackShort, when set, overrides the stored color. The setter always writes the
            // session's own color.
            get { return TrackShort != null ? TrackShort.Color : base.Color; }
            set { base.Color = value; }
        }

        [Ignore]
        public TrackShortEntity TrackShort { get; set; }

        [Ignore]
        public int pTrackId { get { return NullableTrackId.HasValue ? NullableTrackId.Value : 0; } set { NullableTrackId = value; } }

        [JsonProperty("TrackId")]
        public int? NullableTrackId { get; set; }

        [Ignore]public string Thumbnail
        {
            get { return ThumbnailFile.LocalName; }
        }

        /// <summary>
        /// Strips "#" from Color and appends the thumbnail name and ".png", so "#FF8800" and "abc"
        /// give "FF8800abc.png". Color must not be null.
        /// </summary>
        public string TileImage { get { return Color.Replace("#", string.Empty) + string.Format("{0}.{1}", Thumbnail, "png"); } }

        public string ThumbnailPath
        {
            get { return ThumbnailFile.RemoteUrl; }
            set { ThumbnailFile.SetupUrl(value); }
        }
    }
}
