namespace Events.Presentation
{
    /// <summary>
    /// Visual kind of a toast message.
    /// </summary>
    public enum ToastType
    {
        Info,
        Warning,
        Confirmation
    }
}
