namespace Events.Plugins.QrScanner
{
    /// <summary>
    /// Outcome of a QR scan; any value but Success (0 when not set) means no code was read.
    /// </summary>
    public enum ResultState
    {
        Success = 1
    }
}
