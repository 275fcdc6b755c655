namespace Events.Data.Domain.Entities
{
    /// <summary>
    /// What a tap on an advertisement in the timetable does.
    /// </summary>
    public enum AdvertisementTapAction
    {
        DoNothing = 0,
        OpenUrl = 1
    }
}
