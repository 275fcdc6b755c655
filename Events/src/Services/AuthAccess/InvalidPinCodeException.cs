/*
 * Thrown when the pin-code request gets a 400 response.
 */
using System;

namespace Events.Services.AuthAccess
{
    internal sealed class InvalidPinCodeException : Exception
    {
        public InvalidPinCodeException() : base("Invalid pin")
        {
        }
    }
}
