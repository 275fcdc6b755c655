namespace Events.ViewModels
{
    /// <summary>
    /// Tracks duration of something, usually a ViewModel
    /// </summary>
    public interface IAnalyticsTrackable
    {
        /// <summary>
        /// Call StartTracking and FinishTracking in pairs.
        /// </summary>
        void StartTracking();
        void FinishTracking();

        string Name { get; }
    }
}
