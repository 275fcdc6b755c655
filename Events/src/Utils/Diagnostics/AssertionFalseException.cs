using System;

namespace Events.Utils.Diagnostics
{
    /// <summary>
    /// Thrown when a checked assertion does not hold.
    /// </summary>
    public sealed class AssertionFalseException : Exception
    {
        public AssertionFalseException(string message)
            : base(message)
        {
        }
    }
}
