namespace Events.PlatformBridge
{
    /// <summary>
    /// Preferences shared by the whole app rather than by one conference, such as the id of the
    /// conference that was last opened.
    /// </summary>
    public interface IGlobalPreferences : IPreferences
    {
    }
}
