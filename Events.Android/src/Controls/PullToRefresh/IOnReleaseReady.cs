/*
 * Notified whether a pull has reached, or left, its release-ready state.
 */
namespace Events.Android.Controls.PullToRefresh
{
	public interface IOnReleaseReady
	{
		void ReleaseReady(bool ready);
	}
}
