/*
 * A chat contact: identifier, name and four block or accept flags, equatable to other users;
 * UserGroups names the groups as string constants.
 */
using System;

namespace Events.Services.Chat.Client
{
    public interface IUser : IEquatable<IUser>
    {
        string Identifier { get; }
        string Name { get; }
        bool IsBlocked { get; }
        bool IsAccepted { get; }
        bool IsBlockedBy { get; }
        bool IsAcceptedBy { get; }

    }

    /// <summary>
    /// Each constant's value is the same as its name, so Accepted is "Accepted".
    /// </summary>
    public static class UserGroups
    {
        public const string All = "All";
        public const string Accepted = "Accepted";
        public const string Blocked = "Blocked";
        public const string AcceptedBy = "AcceptedBy";
        public const string BlockedBy = "BlockedBy";
    }
}
