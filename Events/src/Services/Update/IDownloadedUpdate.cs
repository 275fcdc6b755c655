namespace Events.Services.Update
{
    /// <summary>
    /// Allows appliance of the data that
    /// is being received at the previous stage of loading
    /// </summary>
    public interface IDownloadedUpdate
    {
        /// <summary>
        /// Applies current intermediate loading result
        /// </summary>
        void Apply();

        /// <summary>
        /// Determines if there is lack of downloaded data
        /// </summary>
        bool Empty { get; }

        /// <summary>
        /// Locale the downloaded data belongs to.
        /// </summary>
        string Locale { get; }
    }
}
