/*
 * Defines an exception for when no conference is found, with the usual three constructors passing
 * any message and inner exception straight to Exception.
 */
using System;

namespace Events.Services
{
    public class NoConferenceFoundException : Exception
    {
        public NoConferenceFoundException()
        {
        }

        public NoConferenceFoundException(string message)
            : base(message)
        {
        }

        public NoConferenceFoundException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
