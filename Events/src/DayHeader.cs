/*
 * A schedule item that marks the start of a day. It implements IScheduleEvent with a fixed Type of
 * DayHeader and an Id of 0. Its Title is computed from Time on every read through
 * ToDayOfWeekDayAndMonth. X, Y, Width and Minutes are plain integers that the caller sets.
 */
using System;
using Events.Utils;
using Events.ViewModels;
using MvvmCross.Core.ViewModels;

namespace Events
{
    public class DayHeader : MvxViewModel, IScheduleEvent
    {

        public DayHeader()
            : base()
        { }

        public int Y
        {
            get;
            set;
        }

        public int X
        {
            get;
            set;
        }

        public int Width
        {
            get;
            set;
        }

        public int Minutes
        {
            get;
            set;
        }

        public String Title
        {
            get
            {
                return Time.ToDayOfWeekDayAndMonth ();
            }

            set
            {

            }
        }

        public DateTime Time
        {
            get;
            set;
        }

        public ScheduleEventType Type {
            get {
                return ScheduleEventType.DayHeader;
            }
        }

        /// <summary>
        /// Always 0, so Id cannot tell one day header from another.
        /// </summary>
        public int Id {
            get {
                return 0;
            }
        }
    }
}
