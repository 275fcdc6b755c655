/*
 * Implements IRefreshListener with both callbacks empty, so refresh events have no effect.
 */
namespace Events.Android.Controls.PullToRefresh
{
    public class NoRefreshListener : IRefreshListener
    {
        public void DoRefresh() { }
        public void RefreshFinished() { }
    }
}
