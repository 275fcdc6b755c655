/*
 * Names feature flags as string constants and checks one by asking the component manager resolved
 * from the Mvx container.
 */
using Events.Components;
using Cirrious.CrossCore;

namespace Events.ViewModels {
	public static class Features {
		public const string Networking = "Networking";
		public const string Questions = "Questions";
		public const string Chat = "Chat";
		public const string Attendees = "MintAttendees";
		public static bool IsEnabled(string feature) {
			// The manager is resolved anew on each call, so it must be registered with Mvx before
			// any check.
			return Mvx.Resolve<IComponentManager> ().IsFeatureEnabled (feature);
		}
	}
}
