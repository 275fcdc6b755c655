namespace Events.Domain.Entities
{
    /// <summary>
    /// Registration state of a listed conference; any value but Disabled offers registration.
    /// </summary>
    public enum ConferenceRegistrationStatus
    {
        Disabled = 0,
        Enabled = 1
    }
}
