/*
 * Schedule holds a laid-out schedule: its locations, tracks, day breaks and events, along with an
 * overall interval and a minute count. DayHeader is a view model for a day break entry. It has a
 * position, a width, a title and a time, and reports its style as DayHeader through
 * IScheduledEvent.
 */
using System;
using System.Collections.Generic;
using Cirrious.MvvmCross.ViewModels;
using Events.Services.TimeCurvature;
using Events.ViewModels;
using Events.Data.Domain;
using Events.Components.Impl;
using Events.DAL.Accessors.Implementation;
using Events.Utils;

namespace Events.Services
{
    public class Schedule
    {
        public Schedule()
        {
            Locations = new List<LocationViewModel>();
            Tracks = new List<NewTrackViewModel>();
            DayBreaks = new List<DayHeader>();
            Events = new List<ScheduledViewModel>();
            EventsAndVisibleTracks = new List<ScheduledViewModel>();
        }

        public int Minutes { get; set; }
        public DateTimeInterval ScheduleInterval { get; set; }

        /// <summary>
        /// The constructor does not create this list, unlike the others, so it stays null until
        /// assigned.
        /// </summary>
        public List<VisibleTrackViewModel> VisibleTracks { get; set; }
        public List<LocationViewModel> Locations { get; set; }
        public List<NewTrackViewModel> Tracks { get; set; }
        public List<DayHeader> DayBreaks { get; set; }

        public List<ScheduledViewModel> Events { get; set; }
        public List<ScheduledViewModel> EventsAndVisibleTracks { get; set; }
    }

    public class DayHeader : MvxViewModel, IScheduledEvent
    {
        public DayHeader()
        {
        }

        public int Y { get; set; }
        public int X { get; set; }
        public int Width { get; set; }
        public int Minutes { get; set; }
        public string Title { get; set; }
        public DateTime Time { get; set; }
        /// <summary>
        /// Read-only and fixed, so every DayHeader reports the same style.
        /// </summary>
        public EventStyle Type { get { return EventStyle.DayHeader; } }
    }
}
