/*
 * Holds a schedule split by calendar day. Each DaySchedule gathers one day's interval, header and
 * view model lists for tracks, locations, events and advertising. Schedule indexes these by date
 * and keeps the dates in ascending order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Events.ViewModels;
using Events.Services.TimeCurvature;

namespace Events.Services.Schedule
{
    public sealed class DaySchedule
    {
        public DaySchedule(DateTime day) { ScheduleDay = day; }
        
        public int Minutes { get; set; }

        public DateTime ScheduleDay { get; private set; }

        public DateTimeInterval ScheduleInterval { get; set; }

        public DayHeader DayHeader { get; set; }

        public IReadOnlyList<VisibleTrackViewModel> VisibleTracks { get; set; }

        public IReadOnlyList<LocationViewModel> Locations { get; set; }

        public IReadOnlyList<NewTrackViewModel> Tracks { get; set; }

        public IReadOnlyList<ScheduledViewModel> Events { get; set; }

        public IReadOnlyList<ScheduledViewModel> EventsAndVisibleTracks { get; set; }

        public IReadOnlyList<AdvertisementTimetableItem> Advertising { get; set; }

        /// <summary>
        /// Valid means the interval and all six lists are set; DayHeader and Minutes are not
        /// checked.
        /// </summary>
        public bool IsValid()
        {
            Boolean isValid = true;
            isValid &= null != ScheduleInterval;
            isValid &= null != VisibleTracks;
            isValid &= null != Locations;
            isValid &= null != Tracks;
            isValid &= null != Events;
            isValid &= null != EventsAndVisibleTracks;
            isValid &= null != Advertising;
            return isValid;
        }
    }

    public sealed class Schedule
    {
        private readonly IReadOnlyDictionary<DateTime, DaySchedule> _scheduleByDay;
        private readonly IReadOnlyList<DateTime> _days;

        public Schedule(Dictionary<DateTime, DaySchedule> scheduleByDay)
        {
            _scheduleByDay = scheduleByDay;
            // The dictionary is kept by reference, but the key list is sorted and copied here, so
            // keys added later appear in ScheduleForDay and not in Days.
            _days = scheduleByDay.Keys.OrderBy(d => d).ToList();
        }

        public IReadOnlyList<DateTime> Days { get { return _days; } }

        public DaySchedule ScheduleForDay(DateTime day)
        {
            // Throws KeyNotFoundException for a date that is not a key. DateTime keys match on
            // exact ticks, so 2015-03-02 00:00 and 2015-03-02 09:00 are different keys; pass a
            // value taken from Days.
            return _scheduleByDay[day];
        }
    }
}
