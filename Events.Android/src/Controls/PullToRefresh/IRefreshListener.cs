/*
 * Receives the start of a refresh and the signal that it has finished.
 */
namespace Events.Android.Controls.PullToRefresh
{
	public interface IRefreshListener
	{
		void DoRefresh();
		void RefreshFinished();
	}

}
