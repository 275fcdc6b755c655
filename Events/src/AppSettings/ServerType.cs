namespace Events.AppSettings
{
    /// <summary>
    /// Live or staging hosts of the chosen server mode.
    /// </summary>
    public enum ServerType
    {
        Live,
        Test,
    }
}
