namespace Events.AppSettings
{
    /// <summary>
    /// The kind of app this build is: it picks the app start and which attributed implementations
    /// are registered.
    /// </summary>
    public enum ApplicationKind
    {
        MultiEvent,
        Preview,
        Browser,
        AuthorizedAccess,
        Branded,
        Feedback,
        /// <summary>
        /// The Android app's name for Branded, the app of one conference.
        /// </summary>
        Conference = Branded,
    }
}
