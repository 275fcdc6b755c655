namespace Events.Plugins.GoogleMap
{
    /// <summary>
    /// Policy for navigation from the app to the google map
    /// </summary>
    public interface IGoogleMapApp
    {
        /// <summary>
        /// Open Google Map app or web or other app with location point.
        /// </summary>
        /// <param name="point"></param>
        void OpenLocation(LocationPoint point);
    }

}
