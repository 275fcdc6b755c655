namespace Events.Components
{
    /// <summary>
    /// Value of the menuUpperLogoType attribute of the conference definition; a missing value is Text.
    /// </summary>
    public enum ConferenceLogoType
    {
        Text = 0,
        Image = 1
    }
}
