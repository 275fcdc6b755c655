using System;
using Events.Services.Chat;

namespace Events.Services.Chat.Client
{
	/// <summary>
	/// Custom EventArgs class for an StatusChanged event
	/// </summary>
	public class StatusChangedEventArgs:EventArgs{
		/// <summary>
		/// Identifier starts null and Availability holds its enum's default value until the raiser
		/// assigns them, since this constructor sets neither property.
		/// </summary>
		public StatusChangedEventArgs(){
		}

		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		/// <value>The identifier.</value>
		public string Identifier { get; set; }

		/// <summary>
		/// Gets or sets the availability.
		/// </summary>
		/// <value>The availability.</value>
		public Availability Availability { get; set; }
	}
}
