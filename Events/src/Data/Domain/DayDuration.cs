/*
 * Holds the start and end moments of a span as two DateTime values.
 */
using System;

namespace Events.Data.Domain
{
    public class DayDuration
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }
}
