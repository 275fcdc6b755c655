/*
 * Groups feature name constants into UI components and services. Each group has an IsEnabled check
 * that resolves IComponentManager from the MvvmCross container on every call and asks it about the
 * given name.
 */
using Events.Components;
using MvvmCross.Platform;

namespace Events.Components.Util
{
	public static class Features
	{
		public static class UIComponents
		{
			public const string Networking = "Networking";
			public const string Questions = "Questions";
			public const string Chat = "Chat";
			public const string Attendees = "MintAttendees";
			public const string MyOffice = "MyOffice";

			public static bool IsEnabled(string feature)
			{
				return Mvx.Resolve<IComponentManager>().IsUIComponentEnabled(feature);
			}
		}
			
		public static class Services
		{
			public const string UserEventsTracker = "UserEventsTracker";
			public const string BeaconsTracker = "BeaconsTracker";

			public static bool IsEnabled(string feature)
			{
				return Mvx.Resolve<IComponentManager>().IsServiceEnabled(feature);
			}
		}
	}
}
