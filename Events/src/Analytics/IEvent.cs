namespace Events.Analytics
{
    /// <summary>
    /// An analytics event built by AnalyticsEvents; it sends itself to a tracker.
    /// </summary>
    public interface IEvent
    {
        void TrackOn(ITracker tracker);
    }
}
