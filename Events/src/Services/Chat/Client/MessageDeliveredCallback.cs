namespace Events.Services.Chat.Client
{
    /// <summary>
    /// Called when the chat server confirms a sent message.
    /// </summary>
    public delegate void MessageDeliveredCallback();
}
