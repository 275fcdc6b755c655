namespace Events.AppSettings
{
    /// <summary>
    /// Stored as its number (ConferenceEntity.ServerModeId) and matches the Server field of a
    /// startup bundle: 0 is Production, 1 is Test.
    /// </summary>
    public enum ServerMode
    {
        Production = 0,
        Test = 1,
    }
}
