namespace Events.Services
{
    /// <summary>
    /// The most common result from update process
    /// </summary>
    public enum UpdateStatus
    {
        /// <summary>
        /// Update is downloaded and applied successfully
        /// </summary>
        Successfull = 0,

        /// <summary>
        /// Update failed
        /// </summary>
        Failed = 1,

        /// <summary>
        /// Current version is up to date
        /// </summary>
        NotRequired = 2,
    }
}
