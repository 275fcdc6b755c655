namespace Events.ViewModels
{
    /// <summary>
    /// Kinds of chat message rows.
    /// </summary>
    public enum ChatMessageType
    {
        Incoming,
        Outcoming,
        ServiceNotification,
        ServiceWarning
    }
}
