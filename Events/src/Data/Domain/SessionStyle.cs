namespace Events.Data.Domain
{
    /// <summary>
    /// Kind of a session: the "style" field of the content feed, stored with the session. The codes
    /// are those EventStyle gave the same field (3 to 5 were its view-only kinds).
    /// </summary>
    public enum SessionStyle
    {
        Report = 0,
        CommonEvent = 1,
        Filler = 2,
        Advertisement = 6
    }
}
