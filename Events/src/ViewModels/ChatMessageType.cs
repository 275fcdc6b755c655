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
        ServiceWarning,

        /// <summary>
        /// The names the Android chat screen uses for the same kinds.
        /// </summary>
        Sent = Outcoming,
        ServiceInformation = ServiceNotification,
        ServerErrorReceived = ServiceWarning
    }
}
