// Stand-in for Sharp.Xmpp's instant-messaging types: messages, presence, roster items and the client's event data.

using System;
using System.Collections.Generic;

namespace Sharp.Xmpp.Im
{
    public enum MessageType
    {
        Normal,
        Chat,
        Groupchat,
        Headline,
        Error
    }

    public class Message
    {
        public string Id { get; set; }

        public Jid From { get; set; }

        public Jid To { get; set; }

        public string Body { get; set; }

        public MessageType Type { get; set; }
    }

    public enum Availability
    {
        Offline,
        Online,
        Away,
        Chat,
        Dnd,
        Xa
    }

    /// <summary>
    /// Presence priorities (XMPP priorities are -128 to 127).
    /// </summary>
    public static class Priority
    {
        public const sbyte Online = 0;
    }

    public class Status
    {
        public Status(Availability availability, string message = null, sbyte priority = 0)
        {
            Availability = availability;
            Message = message;
            Priority = priority;
        }

        public Availability Availability { get; private set; }

        public string Message { get; private set; }

        public sbyte Priority { get; private set; }
    }

    public class RosterItem
    {
        public RosterItem(Jid jid, string name = null, IEnumerable<string> groups = null)
        {
            Jid = jid;
            Name = name;
            Groups = new List<string>(groups ?? new string[0]);
        }

        public Jid Jid { get; private set; }

        public string Name { get; private set; }

        public IEnumerable<string> Groups { get; private set; }
    }

    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs(Jid jid, Message message)
        {
            Jid = jid;
            Message = message;
        }

        public Jid Jid { get; private set; }

        public Message Message { get; private set; }
    }

    public class StatusEventArgs : EventArgs
    {
        public StatusEventArgs(Jid jid, Status status)
        {
            Jid = jid;
            Status = status;
        }

        public Jid Jid { get; private set; }

        public Status Status { get; private set; }
    }

    public class RosterUpdatedEventArgs : EventArgs
    {
        public RosterUpdatedEventArgs(RosterItem item, bool removed)
        {
            Item = item;
            Removed = removed;
        }

        public RosterItem Item { get; private set; }

        public bool Removed { get; private set; }
    }

    public class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }
}
