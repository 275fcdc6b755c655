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
    }
}
