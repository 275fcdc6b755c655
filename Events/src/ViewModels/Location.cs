using Events.Services;
using Events.Plugins;

namespace Events.ViewModels
{
	/// <summary>
	/// Plain data holder for a venue location; both properties are null until set.
	/// </summary>
	public class Location
	{
		public Location ()
		{
		}

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		public string Name{ get; set; }

		/// <summary>
		/// Gets or sets the map image path.
		/// </summary>
		/// <value>The map image path.</value>
		public string MapImagePath { get; set; }
	}
}
