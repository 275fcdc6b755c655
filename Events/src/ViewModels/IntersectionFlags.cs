/*
 * Holds three overlap flags for a timetable item, all false by default. FavoritesListViewModel
 * sets Beginning and End from the times of the neighboring sessions.
 */
namespace Events.ViewModels
{
    public class IntersectionFlags
    {
        public IntersectionFlags()
            : this(false, false, false)
        {
        }

        public IntersectionFlags(bool beginning, bool end, bool isIntersectedByLateEvent)
        {
            Beginning = beginning;
            End = end;
            IsIntersectedWithPreviousEvent = isIntersectedByLateEvent;
        }

        public bool Beginning { get; set; }
        public bool End { get; set; }
        public bool IsIntersectedWithPreviousEvent { get; set; }
    }
}
