/*
 * Reports whether the app is currently in the foreground.
 */
namespace Events.Android.MVX
{
	public interface ILifetimeMonitor
	{
		bool IsInForeground {get;}
	}
}
