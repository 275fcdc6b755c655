/*
 * Tests activity flags on an intent; it is true if any bit of flag is set, so NewTask | ClearTop
 * matches either one.
 */
using Android.Content;

namespace Events.Android.Misc
{
	static class IntentExtensions
	{
		public static bool HasFlag(this Intent self, ActivityFlags flag)
		{
			return (self.Flags & flag) != ActivityFlags.None;
		}
	}
}
