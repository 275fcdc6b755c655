using System;

namespace Events.Services.TimeCurvature
{
    /// <summary>
    /// Represents structure for intervals in time.
    /// Holds some convenient methods for working with time intervals.
    /// Not fully tested. See unit tests for more knowledge about class behavior.
    /// </summary>
    public class DateTimeInterval
    {
        public DateTimeInterval(DateTimeInterval source) : this (source.Beginning, source.End) { }

        public DateTimeInterval (DateTime beginning, DateTime end)
        {
            this.Beginning = beginning;
            this.End = end;
        }

        /// <summary>
        /// Interval joiner
        /// </summary>
        /// <returns>Joined intervals</returns>
        /// <param name="other">Other interval to join. Can be of any duration, may intersect or be isolated.</param>
        public DateTimeInterval Union(DateTimeInterval other)
        {
            // Takes the earlier start and the later end, so a gap between disjoint intervals is
            // filled: [9:00,10:00) with [11:00,12:00) gives [9:00,12:00).
            DateTime union_beg = Beginning < other.Beginning ? Beginning : other.Beginning;
            DateTime union_end = End > other.End ? End : other.End;
            return new DateTimeInterval(union_beg, union_end);
        }

        public bool Contains(DateTime time)
        {
            // Half-open: the beginning is inside, the end is not, so [9:00,10:00) does not contain
            // 10:00.
            return time >= Beginning && time < End;
        }

        public bool Contains(DateTimeInterval interval)
        {
            // The inner end must be strictly before this end, so an interval never contains an
            // equal copy of itself.
            return interval.Beginning >= Beginning && interval.End < End;
        }

        public override string ToString()
        {
            return string.Format("[DateTimeInterval: Beginning={0} , End={1}]", Beginning.ToString("dd.MM HH:mm zzz"), End.ToString("dd.MM HH:mm zzz"));
        }

        /// <summary>
        /// Beginning and End are weighted alike, so swapping them gives the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 42;
            hash += 17 * Beginning.GetHashCode();
            hash += 17 * End.GetHashCode();
            return hash;
        }

        public static bool operator > (DateTimeInterval interval, DateTime time)
        {
            // True only when the whole interval starts after the given time.
            return interval.End >= time && interval.Beginning > time;
        }

        public static bool operator < (DateTimeInterval interval, DateTime time)
        {
            // True only when the whole interval ends before the given time; a time equal to End
            // counts as inside neither operator.
            return interval.End < time && interval.Beginning < time;
        }

        public DateTime Beginning { get; set; }

        public DateTime End { get; set; }
    }
}
