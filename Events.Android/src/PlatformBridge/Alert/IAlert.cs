/*
 * An alert that shows itself through a given support fragment manager.
 */
using Android.Support.V4.App;

namespace Events.Android.PlatformBridge.Alert
{
	public interface IAlert
	{
		void Show (FragmentManager fragmentManager);
	}
}
