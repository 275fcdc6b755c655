namespace Events.PlatformBridge
{
    /// <summary>
    /// The button a confirmation dialog was closed with.
    /// </summary>
    public enum ConfirmationResult
    {
        Negative,
        Positive
    }
}
