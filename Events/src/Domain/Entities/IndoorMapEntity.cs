using Events.Data.Domain;
using Newtonsoft.Json;

using SQLite;

namespace Events.Domain.Entities
{
  [ConferenceTable("IndoorMapEntity")]
  public class IndoorMapEntity : Entity
    {
		// Name of the map
		[JsonProperty]
		public string FloorName { get; set; }

		// Order in the pager
		[JsonProperty]
		public int Order { get; set; }

		// Above specified amount of pixels won't be displayed
		[JsonProperty()]
		public int OffsetTop { get; set; }

		// Left specified amount of pixels won't be displayed
		[JsonProperty()]
		public int OffsetLeft { get; set; }

		// If zoom is equal to 1, the whole map would be displayed
		// you need Zoom factor equal to 3 if you want to be able to 
		// fully utilize all the map's area
		[JsonProperty]
		public float Zoom { get; set; }

		/// <summary>
		/// Holds the remote and local file names; ImagePath writes through to it on
		/// deserialization.
		/// </summary>
		public RemoteFile Image = new RemoteFile();

		[JsonProperty]
		public string ImagePath { get { return Image.RemoteUrl; } set { Image.SetupUrl(value); }}

		/// <summary>
		/// Not stored in SQLite; derived from the downloaded image's local file name.
		/// </summary>
		[Ignore]
		public string ImageName => Image.LocalName;
 
  }
}
