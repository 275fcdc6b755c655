using System;
using System.Xml.Serialization;
using Events.Components;

namespace Events
{
	/// <summary>
	/// This component can be embedded into the app definition file in order to provide
	/// the user event tracking policy to the app.
	/// </summary>
	[Component("UserEventsTracker")]
	[XmlRoot("UserEventsTracker")]
	public class UserEventsTrackerServiceComponent : IServiceComponent
	{
		/// <summary>
		/// Presence in the app definition file enables the tracker; it carries no settings, always
		/// reports itself valid and has an empty Name.
		/// </summary>
		public UserEventsTrackerServiceComponent() 
		{
		}

		public string Name
		{
			get
			{
				return String.Empty;
			}
		}

		public bool IsValid()
		{
			return true;
		}
	}
}
