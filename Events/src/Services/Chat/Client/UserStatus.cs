namespace Events.Services.Chat.Client
{
    /// <summary>
    /// Presence the user announces to the chat.
    /// </summary>
    public enum UserStatus
    {
        Online,
        Offline
    }
}
