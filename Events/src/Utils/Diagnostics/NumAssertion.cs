using System;

namespace Events.Utils.Diagnostics
{
    /// <summary>
    /// A number to check, with the message to report if a check fails; made by Assert.Num.
    /// </summary>
    public abstract class NumAssertion<T> where T : struct, IComparable<T>
    {
        protected NumAssertion(T value, string message)
        {
            Value = value;
            Message = message;
        }

        protected T Value { get; private set; }

        protected string Message { get; private set; }
    }
}
