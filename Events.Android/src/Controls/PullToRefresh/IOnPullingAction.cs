/*
 * Receives pull progress: whether the pull is downward and the current pulled height.
 */
namespace Events.Android.Controls.PullToRefresh
{
	public interface IOnPullingAction
	{
		void HandlePull(bool down, int height);
	}
}
