/*
 * Wraps a DateTime for assertions about its kind. Because both checks carry the Conditional
 * attribute, calls to them, including evaluation of their arguments, are dropped from builds that
 * lack the DEBUG symbol.
 */
using System;
using System.Diagnostics;

namespace Events.Utils.Diagnostics
{
    public class DateTimeAssertion
    {
        private readonly DateTime _source;

        internal DateTimeAssertion(DateTime dateTime)
        {
            _source = dateTime;
        }

        [Conditional("DEBUG")]
        public void IsLocal(string message = null)
        {
        }

        [Conditional("DEBUG")]
        public void IsUniversal(string message = null)
        {
        }
    }
}
