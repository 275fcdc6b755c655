namespace Events.Analytics
{
    /// <summary>
    /// Receives analytics events as category, action and label.
    /// </summary>
    public interface ITracker
    {
        void TrackEvent(string category, string action, string label);
    }
}
