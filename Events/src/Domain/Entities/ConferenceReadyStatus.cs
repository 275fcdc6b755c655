namespace Events.Domain.Entities
{
    /// <summary>
    /// Whether a listed conference can be opened; any value but Ready means not yet.
    /// </summary>
    public enum ConferenceReadyStatus
    {
        Ready = 0
    }
}
