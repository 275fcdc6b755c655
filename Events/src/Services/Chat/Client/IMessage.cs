/*
 * One chat message: sender, recipient, body and timestamp.
 */
using System;


namespace Events.Services.Chat.Client
{
    public interface IMessage
    {
        string To { get; }
        string From { get; }
        string Body { get; }
        DateTime Timestamp { get; }
    }
}
