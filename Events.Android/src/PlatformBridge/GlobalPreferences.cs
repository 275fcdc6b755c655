using Events.PlatformBridge;
using MvvmCross.Platform.Droid;

namespace Events.Android.PlatformBridge
{
	/// <summary>
	/// The app-wide preferences: always the application context's file, whichever conference is
	/// open.
	/// </summary>
	internal sealed class GlobalPreferences : Preferences, IGlobalPreferences
	{
		public GlobalPreferences(IMvxAndroidGlobals androidGlobals)
			: base(androidGlobals)
		{
		}
	}
}
