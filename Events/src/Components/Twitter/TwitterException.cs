/*
 * Exception for Twitter failures; it carries only a message.
 */
using System;

namespace Events.Components.Twitter
{
    public class TwitterException : Exception
    {
        public TwitterException(string message)
            : base(message)
        {
        }
    }
}
