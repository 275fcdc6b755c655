/*
 * Builds the conference timetable layout in the background: one grid per conference-local day,
 * holding sessions, common events, tracks and advertisements. Location decides the column and
 * time-curved height decides the row. The result is cached as a single running task. The Schedule
 * property starts that task on first use and blocks on it, while Reset cancels it and clears the
 * cache so the next read recalculates. Calculate loads all data once, splits it by day and hands
 * each day to CreateScheduleWithContent, which may collapse the day into one column. Applied data
 * updates and user ACL changes both reset the cache and publish a main-thread message so listeners
 * reread the schedule.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Events.Data;
using Events.Data.Domain;
using Events.Data.Domain.Entities;
using Events.Data.Domain.Json;
using Events.DAL;
using Events.DAL.Accessors.Interface;
using Events.Utils;
using Events.Utils.Messaging;
using Events.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Plugins.Messenger;

namespace Events.Services.Schedule
{
    using Events.Conference;
    using Events.Components;
    using Events.Components.Impl;
    using Events.DAL.Accessors;
    using Events.Domain.Entities;
    using Events.IOC;
    using Events.PlatformBridge;
    using Events.Services.l10n;
    using Events.Services.Login;
    using Events.Services.TimeCurvature;
    using Events.Utils;
    using System;
    using System.Globalization;
    using System.Threading;
    using System.Threading.Tasks;

    [Implementation(Scope = Scope.Singleton, Lazy = true)]
    internal sealed class ScheduleCalculatorService : IScheduleCalculatorService
    {
        private readonly NotificationCenter _notificationCenter;
        private readonly IMvxMessenger _messenger;

        /// <summary>
        /// Holds the token of the user-info subscription so it stays referenced for the life of the
        /// service. It is never read back.
        /// </summary>
        private MvxSubscriptionToken _userAclChangedSubscription;
        /// <summary>
        /// Cached calculation shared by every reader of Schedule, so concurrent reads wait on the
        /// same task. Null means nothing has been started since construction or since the last
        /// Reset.
        /// </summary>
        private Task<Schedule> _scheduleFuture;
        /// <summary>
        /// Source whose token is handed to the task in _scheduleFuture. Reset cancels it but leaves
        /// the reference in place until Precalculate replaces it.
        /// </summary>
        private CancellationTokenSource _scheduleCancellationSource;

        public ScheduleCalculatorService(NotificationCenter notificationCenter, IMvxMessenger messenger)
        {
            _notificationCenter = notificationCenter;
            _messenger = messenger;
            // Subscribing in the constructor means invalidation is wired up before the first read
            // of Schedule.
            SubscribeGlobalNotifications();
        }

        public Schedule Schedule
        {
            get
            {
                // The first read, or the first read after Reset, starts the calculation on demand.
                if (_scheduleFuture == null)
                {
                    Precalculate();
                }
                // Result blocks the caller until the day grids are built. If Reset cancels the
                // task mid-run, Calculate returns null, so a reader already waiting gets null. A
                // task cancelled before it started ends in the cancelled state, and Result throws.
                return _scheduleFuture.Result;
            }
        }

        public void Reset()
        {
            if(_scheduleCancellationSource != null)
            {
                // Cancellation is cooperative: the running calculation stops only at its next
                // ThrowIfCancellationRequested check.
                _scheduleCancellationSource.Cancel();
            }
            // Clearing the task makes the next Schedule read start a fresh calculation instead of
            // reusing the cancelled one.
            _scheduleFuture = null;
        }

        public void Precalculate()
        {
            // Replaces both fields. An earlier task keeps running, and only the newest one can be
            // cancelled by Reset.
            var stuff = BeginCalculation();
            _scheduleFuture = stuff.Item1;
            _scheduleCancellationSource = stuff.Item2;
        }

        /// <summary>
        /// returns TASK and CancelationTokenSource as Tuple
        /// </summary>
        private static Tuple<Task<Schedule>, CancellationTokenSource> BeginCalculation()
        {
            CancellationTokenSource cancelationSource = new CancellationTokenSource();
            // The token is also passed to Task.Run, so a cancel that arrives before the thread
            // pool starts the work keeps Calculate from running at all.
            Task<Schedule> task = Task.Run(() => Calculate(cancelationSource.Token), cancelationSource.Token);
            return Tuple.Create<Task<Schedule>, CancellationTokenSource>(task, cancelationSource);

        }

        /// <summary>
        /// Lays out one day: derives the location columns, fits the shared time interval,
        /// configures the curved time scale from gaps between dates, then turns every item into a
        /// view model with X/Width in columns and Y/Minutes in curved height units below a 7-unit
        /// header.
        /// </summary>
        private static DaySchedule CreateScheduleWithContent(DateTime day, List<EventShortEntity> commonEvents, List<EventShortEntity> events, List<TrackEntity> tracks, List<Advertisement> ads, CancellationToken cancelation)
        {
            List<LocationEntity> locations = null;
            {
                // Tracks add columns only when they are shown as blocks (ShowDescription); other
                // tracks place nothing on the grid themselves.
                IEnumerable<LocationEntity> commonEventsLocations = commonEvents.SelectMany(e => e.LocationList).Distinct();
                IEnumerable<LocationEntity> eventsLocations = events.SelectMany(e => e.LocationList).Distinct();
                IEnumerable<LocationEntity> tracksLocations = tracks.Where(t => t.VisibilityFlag == TrackVisibilityFlag.VisibilityFlagShowDescription).SelectMany(e => e.LocationList).Distinct();
                IEnumerable<LocationEntity> advertisementsLocations = ads.SelectMany(e => e.LocationList).Distinct();

                var allEventsLocations = commonEventsLocations.Union(eventsLocations).Union(tracksLocations).Union(advertisementsLocations).Distinct();
                // Ordering by Position fixes the column order. An item's X is its index in this
                // list, found by GetCorrectedMinEventPosition.
                locations = allEventsLocations.OrderBy(location => location.Position).ToList();
            }

            var calc = Mvx.Resolve<ITimeCurvatureAccessor>();
            var currentConference = Mvx.Resolve<IConferenceManager>().CurrentConference;
            // Collects every item's local start/end. It is used only to find the breaks between
            // dates further down.
            List<DateTimeInterval> schedule = new List<DateTimeInterval>();
            // A fresh calculator per day, so breaks added for one day never affect another.
            TimeCurvatureCalculator timeCalculator = new TimeCurvatureCalculator(currentConference);

            var conferenceTZ = Mvx.Resolve<ITimeZoneProvider>().GetConferenceTimeZone(currentConference.Id);

            var result = new DaySchedule(day)
                {
                    Locations = locations.Select(m => new LocationViewModel(m)).ToList()
                };

            // A day with nothing to draw gets only its columns. ScheduleInterval, DayHeader and
            // the item lists keep whatever DaySchedule sets by default.
            if (events.Count == 0 && commonEvents.Count == 0 && tracks.Count == 0 && ads.Count == 0)
            {
                return result;
            }

            {
                // Starts inverted (Max, Min), so the first interval compared replaces both bounds.
                result.ScheduleInterval = new DateTimeInterval(DateTime.MaxValue, DateTime.MinValue);

                cancelation.ThrowIfCancellationRequested();
                // Reports and common events always widen the interval to cover their whole time
                // span.
                foreach (var evt in events)
                {
                    var start = ConvertTimeZone(evt.StartTimeUtc, conferenceTZ);
                    var end = ConvertTimeZone(evt.EndTimeUtc, conferenceTZ);

                    schedule.Add(new DateTimeInterval(start, end));

                    if (start.CompareTo(result.ScheduleInterval.Beginning) < 0)
                    {
                        result.ScheduleInterval.Beginning = ConvertTimeZone(evt.StartTimeUtc, conferenceTZ);
                    }
                    if (end.CompareTo(result.ScheduleInterval.End) > 0)
                    {
                        result.ScheduleInterval.End = ConvertTimeZone(evt.EndTimeUtc, conferenceTZ);
                    }
                }

                cancelation.ThrowIfCancellationRequested();
                foreach (var evt in commonEvents)
                {
                    var start = ConvertTimeZone(evt.StartTimeUtc, conferenceTZ);
                    var end = ConvertTimeZone(evt.EndTimeUtc, conferenceTZ);
                    schedule.Add(new DateTimeInterval(start, end));
                    if (start.CompareTo(result.ScheduleInterval.Beginning) < 0)
                    {
                        result.ScheduleInterval.Beginning = ConvertTimeZone(evt.StartTimeUtc, conferenceTZ);
                    }
                    if (end.CompareTo(result.ScheduleInterval.End) > 0)
                    {
                        result.ScheduleInterval.End = ConvertTimeZone(evt.EndTimeUtc, conferenceTZ);
                    }
                }

                cancelation.ThrowIfCancellationRequested();
                // Only tracks with both times set and a positive duration are used. All of them
                // feed the date breaks, but only ShowDescription tracks widen the visible
                // interval.
                foreach (var track in tracks.Where(t => t.StartTimeUtc != null && t.EndTimeUtc != null && t.EndTimeUtc > t.StartTimeUtc))
                {
                    var start = ConvertTimeZone(track.StartTimeUtc, conferenceTZ);
                    var end = ConvertTimeZone(track.EndTimeUtc, conferenceTZ);
                    schedule.Add(new DateTimeInterval(start, end));

                    if (start.CompareTo(result.ScheduleInterval.Beginning) < 0)
                    {
                        if (track.VisibilityFlag == TrackVisibilityFlag.VisibilityFlagShowDescription)
                        {
                            result.ScheduleInterval.Beginning = ConvertTimeZone(track.StartTimeUtc, conferenceTZ);
                        }
                    }
                    if (end.CompareTo(result.ScheduleInterval.End) > 0)
                    {
                        if (track.VisibilityFlag == TrackVisibilityFlag.VisibilityFlagShowDescription)
                        {
                            result.ScheduleInterval.End = ConvertTimeZone(track.EndTimeUtc, conferenceTZ);
                        }
                    }
                }

                cancelation.ThrowIfCancellationRequested();

                // Advertisements with zero or negative duration are skipped here. They are still
                // turned into timetable items further down.
                foreach (var ad in ads.Where(t => t.EndTimeUtc > t.StartTimeUtc))
                {
                    var start = ConvertTimeZone(ad.StartTimeUtc, conferenceTZ);
                    var end = ConvertTimeZone(ad.EndTimeUtc, conferenceTZ);
                    schedule.Add(new DateTimeInterval(start, end));

                    if (start.CompareTo(result.ScheduleInterval.Beginning) < 0)
                    {
                        result.ScheduleInterval.Beginning = start;
                    }
                    if (end.CompareTo(result.ScheduleInterval.End) > 0)
                    {
                        result.ScheduleInterval.End = end;
                    }
                }

                cancelation.ThrowIfCancellationRequested();

                // Moves the start 7 minutes earlier to make room for the header, whose Minutes is
                // also 7. The guard keeps the subtraction from going below DateTime.MinValue,
                // which would throw.
                if (result.ScheduleInterval.Beginning > DateTime.MinValue.AddMinutes(7))
                {
                    result.ScheduleInterval.Beginning = result.ScheduleInterval.Beginning.Subtract(TimeSpan.FromMinutes(7));
                }

                var resultComparison = new List<DateTimeInterval>();
                {

                    // Keeps only intervals that start and end on the same date, groups their
                    // endpoints by date, and reduces each date to its earliest and latest moment.
                    // For example, 09:00–12:00 and 14:00–18:00 on one date become 09:00–18:00.
                    var dateBreaks = schedule.Where(i => i.Beginning.Date == i.End.Date).SelectMany(i => new[] { i.Beginning, i.End }).ToLookup(i => i.Date);
                    List<DateTimeInterval> list = new List<DateTimeInterval>();
                    foreach (var group in dateBreaks)
                    {
                        list.Add(new DateTimeInterval(group.Min(), group.Max()));
                    }
                    list = list.OrderBy(d => d.Beginning).ToList();
                    // Each gap between consecutive dates becomes a break. Day D spanning
                    // 09:00–18:00 and day D+1 spanning 09:30–17:00 give the break D 18:00 → D+1
                    // 09:30. One date gives no break.
                    for (int i = 0; i < list.Count - 1; i++)
                    {
                        DateTime dayEnd = list[i].End;
                        DateTime dayBegin = list[i + 1].Beginning;
                        resultComparison.Add(new DateTimeInterval(dayEnd, dayBegin));
                    }
                }

                timeCalculator.RemoveAllbreaks();
                cancelation.ThrowIfCancellationRequested();
                foreach (var dateTimeInterval in resultComparison)
                {
                    // Pulls the break's end back 14 minutes unless it already lies between 00:00
                    // and 00:14. For example, 09:30 becomes 09:16, while 00:10 stays as it is.
                    if ((dateTimeInterval.End.Hour != 0) || (dateTimeInterval.End.Minute >= 15))
                    {
                        dateTimeInterval.End = dateTimeInterval.End.AddMinutes(-14);
                    }

                    timeCalculator.AddDayBreak(dateTimeInterval);
                }

                // Breaks and intervals must be loaded before the first CalculateHeightInPixels
                // call. Every Y and Minutes below depends on this configuration.
                timeCalculator.LoadTimeIntervals(calc);

                cancelation.ThrowIfCancellationRequested();

                // The header spans every column at the top of the grid and takes the 7 units added
                // to the interval above.
                result.DayHeader = new DayHeader() { Y = 0, X = 0, Minutes = 7, Width = result.Locations.Count, Time = day, };

                Mvx.Resolve<Logger>().Debug("NewTimeTableViewModel", string.Format("Schedule Interval: {0}", result.ScheduleInterval));

                // Dates on which at least one report starts. Only these dates get track headers.
                var sessionDays = new HashSet<DateTime>();
                foreach (var e in events.Where(e => e.Style == SessionStyle.Report))
                {
                    sessionDays.Add(ConvertTimeZone(e.StartTimeUtc, conferenceTZ).Date);
                }

                int headerHeight = Mvx.Resolve<PPMProvider>().HeaderHeight;
                // Total grid height is the curved height of the whole interval plus the header.
                result.Minutes = (int)timeCalculator.CalculateHeightInPixels(result.ScheduleInterval, 1f) + result.DayHeader.Minutes;

                // Position of the rightmost column, or -1 when there are no columns, so no item is
                // then marked last.
                var lastLocationPosition = result.Locations.Any() ? result.Locations.Last().Position : -1;


                cancelation.ThrowIfCancellationRequested();

                List<ScheduledViewModel> acc = null;
            {
                // One formatter is shared by the start times shown on events, common events and
                // visible-track ranges.
                var eventTimeFormatter = Mvx.Resolve<Services.l10n.IDateTimeFormatterProvider>().GetFormatter(Services.l10n.DateTimeFormatKind.ScheduleEventTimeHack, CultureInfo.CurrentUICulture);

                // Reports need at least one location. Reports belonging to a ShowDescription track
                // are left out because that track is drawn as its own block. Y is the curved
                // offset from the interval start plus the header. Colour falls back from track
                // colour to the report's own colour to white. Fillers show Image, other reports
                // Thumbnail.
                acc = events.Where(e => e.LocationList.Any() && (e.TrackShort == null || e.TrackShort.VisibilityFlag != TrackVisibilityFlag.VisibilityFlagShowDescription))
                    .Select(e => new ScheduledViewModel(currentConference)
                         {
                             X = GetCorrectedMinEventPosition(e.LocationList, locations),
                             Width = e.LocationList.Count,
                             Y = (int)timeCalculator.CalculateHeightInPixels(result.ScheduleInterval.Beginning, ConvertTimeZone(e.StartTimeUtc, conferenceTZ), 1f) + result.DayHeader.Minutes,
                             Minutes = (int)timeCalculator.CalculateHeightInPixels(ConvertTimeZone(e.StartTimeUtc, conferenceTZ), ConvertTimeZone(e.EndTimeUtc, conferenceTZ), 1f),
                             Title = e.Title,
                             Color = (e.TrackShort != null) ? e.TrackShort.Color : ((e.Color != null && e.Color != string.Empty) ? e.Color : "#ffffff"),
                             Time = eventTimeFormatter.Format(e.RealStartTimeUtc.ToConferenceTimeZone()),
                             Speakers = e.SpeakersList,
                             Id = e.Id,
                             Image = (e.Style == SessionStyle.Filler) ? e.Image : e.Thumbnail,
                             Icon = e.Icon,
                             Type = ToGuiType(e.Style),
                             IsEventLast = e.LocationList.Select(i => i.Position).Contains(lastLocationPosition),
                         }).ToList();

                    // Common events and fillers are added after the reports. They default to grey
                    // instead of white, have no speakers, and get an image only for Filler or
                    // CommonEvent styles.
                    foreach (var c in commonEvents)
                    {
                        acc.Add(new ScheduledViewModel(currentConference)
                            {
                                Title = c.Title,
                                X = GetCorrectedMinEventPosition(c.LocationList, locations),
                                Width = c.LocationList.Count(),
                                Minutes = (int)timeCalculator.CalculateHeightInPixels(ConvertTimeZone(c.StartTimeUtc, conferenceTZ), ConvertTimeZone(c.EndTimeUtc, conferenceTZ), 1f),
                                Y = (int)timeCalculator.CalculateHeightInPixels(result.ScheduleInterval.Beginning, ConvertTimeZone(c.StartTimeUtc, conferenceTZ), 1f) + result.DayHeader.Minutes,
                                Color = (c.TrackShort != null) ? c.TrackShort.Color : ((c.Color != null && c.Color != string.Empty) ? c.Color : "#aaaaaa"),
                                Speakers = new List<ContactEntity>(),
                                Type = ToGuiType(c.Style),
                                Time = eventTimeFormatter.Format(c.RealStartTimeUtc.ToConferenceTimeZone()),
                                IsEventLast = c.LocationList.Select(i => i.Position).Contains(lastLocationPosition),
                                Image = (c.Style == SessionStyle.Filler || c.Style == SessionStyle.CommonEvent) ? c.Image : null,
                                Icon = c.Icon
                            });
                    }

                    cancelation.ThrowIfCancellationRequested();

                    result.Events = acc;
                    // ShowDescription tracks become blocks labelled with the track description and
                    // a "start - end" time range.
                    result.VisibleTracks = tracks
                        .Where(x => x.VisibilityFlag.HasValue && x.VisibilityFlag.Value == TrackVisibilityFlag.VisibilityFlagShowDescription)
                        .Select(track =>
                            new VisibleTrackViewModel(currentConference)
                            {
                                X = GetCorrectedMinEventPosition(track.LocationList, locations),
                                Width = track.LocationList.Count(),
                                Minutes = (int)timeCalculator.CalculateHeightInPixels(ConvertTimeZone(track.StartTimeUtc,
                                    conferenceTZ), ConvertTimeZone(track.EndTimeUtc, conferenceTZ), 1f),
                                Y =
                                    (int)
                                    timeCalculator.CalculateHeightInPixels(result.ScheduleInterval.Beginning,
                                        ConvertTimeZone(track.StartTimeUtc, conferenceTZ), 1f)
                                    + result.DayHeader.Minutes,
                                Color = track.Color,
                                Title = track.Description,
                                Speakers = track.SpeakersList,
                                Type = ScheduleEventType.TrackEvent,
                                Time = string.Format("{0} - {1}", eventTimeFormatter.Format(ConvertTimeZone(track.StartTimeUtc, conferenceTZ)), eventTimeFormatter.Format(ConvertTimeZone(track.EndTimeUtc, conferenceTZ)))
                            }
                        ).ToList();
                    // One header per track per report day, drawn as a 10-unit strip directly above
                    // where the track begins.
                    List<NewTrackViewModel> trackHeaders = new List<NewTrackViewModel>();
                    foreach (var date in sessionDays)
                    {
                        // Compares dates with a 5-second tolerance instead of exact equality.
                        // Reports starting on the given local date pass.
                        var allTodayEvents = events.Where(e => Math.Abs(ConvertTimeZone(e.StartTimeUtc, conferenceTZ).Date.Subtract(date).TotalSeconds) < 5);
                        // A track qualifies when one of that day's reports belongs to it. A
                        // ShowDescription track qualifies whenever the day has at least one
                        // report.
                        trackHeaders.AddRange(tracks.Where(t => allTodayEvents.Any(e => e.pTrackId == t.Id || (t.VisibilityFlag == TrackVisibilityFlag.VisibilityFlagShowDescription))).Select(track =>
                                                     {
                                                         // Default start for a track with no located reports.
                                                         // Its header then sits just above the grid body.
                                                         var trackStart = result.ScheduleInterval.Beginning;
                                                         int trackX;
                                                         int trackWidth;
                                                         if (track.VisibilityFlag == TrackVisibilityFlag
                                                                 .VisibilityFlagShowDescription)
                                                         {
                                                             trackStart = ConvertTimeZone(track.StartTimeUtc,
                                                                 conferenceTZ);
                                                             // A ShowDescription track's header takes the track's
                                                             // own start and columns.
                                                             trackWidth = track.LocationList.Count;
                                                             trackX = GetCorrectedMinEventPosition(track.LocationList, locations);
                                                         }
                                                         else
                                                         {
                                                             // Otherwise the header follows the track's reports
                                                             // on that day that have a location.
                                                             var scheduledTrackEvents = allTodayEvents.Where(e => e.pTrackId == track.Id).Where(i => i.LocationList.Any());
                                                             if (scheduledTrackEvents.Any())
                                                             {
                                                                 // The vertical start comes from the first such
                                                                 // report in list order. The columns come from the
                                                                 // earliest report, with ties broken by the lowest
                                                                 // location position.
                                                                 trackStart =
                                                                     ConvertTimeZone(
                                                                         scheduledTrackEvents.First().
                                                                             StartTimeUtc,
                                                                         conferenceTZ);
                                                                 var firstTrackEvent = scheduledTrackEvents
                                                                     .OrderBy(e => ConvertTimeZone(e.StartTimeUtc, conferenceTZ))
                                                                     .ThenBy(e => e.LocationList.Min(l => l.Position))
                                                                     .First();
                                                                 trackWidth = firstTrackEvent.LocationList.Count;
                                                                 trackX = GetCorrectedMinEventPosition(firstTrackEvent.LocationList, locations);
                                                             }
                                                             else
                                                             {
                                                                 // No located reports: the header keeps zero width at
                                                                 // column 0.
                                                                 trackWidth = 0;
                                                                 trackX = 0;
                                                             }
                                                         }
                                                         var trackHeader = new NewTrackViewModel(currentConference)
                                                                                         {
                                                                                             Title = track.Name,
                                                                                             Color = !string.IsNullOrEmpty(track.Color) ? track.Color : "#ffffff",
                                                                                             Y = (int)timeCalculator.CalculateHeightInPixels(result.ScheduleInterval.Beginning,
                                                                                                    trackStart, 1f) + result.DayHeader.Minutes - 10,
                                                                                             Minutes = 10,
                                                                                             Width = trackWidth,
                                                                                             X = trackX,
                                                                                             Type = ScheduleEventType.TrackHeader,
                                                                                         };
                                                         return trackHeader;

                                                     }));
                    }
                    result.Tracks = trackHeaders;
                };

                cancelation.ThrowIfCancellationRequested();

                // Reports and common events come first, then visible tracks. Compression builds
                // the same list in the same order.
                var eventsAndVisibleTracks = new List<ScheduledViewModel>(result.Events);
                eventsAndVisibleTracks.AddRange(result.VisibleTracks);
                result.EventsAndVisibleTracks = eventsAndVisibleTracks;

                // Advertisements use the same X/Y scheme as events; their column is taken from the
                // advertisement's own locations.
                result.Advertising = ads.Select(ad => new AdvertisementTimetableItem(ad)
                {
                    Y = (int)timeCalculator.CalculateHeightInPixels(result.ScheduleInterval.Beginning,
                            ConvertTimeZone(ad.StartTimeUtc, conferenceTZ), 1f) + result.DayHeader.Minutes,
                    Minutes =
                        (int)
                        timeCalculator.CalculateHeightInPixels(ConvertTimeZone(ad.StartTimeUtc, conferenceTZ),
                            ConvertTimeZone(ad.EndTimeUtc, conferenceTZ), 1f),
                    X = GetCorrectedMinEventPosition(ad.LocationList, locations),
                    Width = ad.LocationList.Count,

                }).ToList();
            }

            cancelation.ThrowIfCancellationRequested();
            // Decided per conference by its schedule component after the full layout is built. The
            // compressed copy replaces the multi-column result.
            if (Mvx.Resolve<IComponentResolver>().Find<ScheduleComponent>(currentConference).First().ShouldCompressToSingleLocation)
            {
                result = CompressToSingleLocation(result);
                cancelation.ThrowIfCancellationRequested();
            }
            return result;
        }

        /// <summary>
        /// Builds a one-column copy of a day. It keeps only items that do not overlap in time with
        /// an item already kept.
        /// </summary>
        private static DaySchedule CompressToSingleLocation(DaySchedule scheduleForCompression)
        {
            DaySchedule daySchedule = new DaySchedule(scheduleForCompression.ScheduleDay);
            // The single virtual column takes the position of the first original column.
            daySchedule.Locations = new List<LocationViewModel>() { new VirtualLocationViewModel(scheduleForCompression.Locations.First().Position) };
            daySchedule.ScheduleInterval = scheduleForCompression.ScheduleInterval;
            daySchedule.DayHeader = scheduleForCompression.DayHeader;
            // The header object is shared with the source day, so its width changes there too.
            daySchedule.DayHeader.Width = 1;
            daySchedule.Minutes = scheduleForCompression.Minutes;


            // One accumulator is shared across the categories, so priority runs events, then
            // visible tracks, then track headers, then advertisements. A later item overlapping
            // any earlier pick is dropped.
            List<IScheduleEvent> selectedScheduledEntities = new List<IScheduleEvent>();
            daySchedule.Events = SelectEntitiesForSingleLocation(selectedScheduledEntities, scheduleForCompression.Events);
            daySchedule.VisibleTracks = SelectEntitiesForSingleLocation(selectedScheduledEntities, scheduleForCompression.VisibleTracks);
            var eventsAndVisibleTracks = new List<ScheduledViewModel>(daySchedule.Events);
            eventsAndVisibleTracks.AddRange(daySchedule.VisibleTracks);
            daySchedule.EventsAndVisibleTracks = eventsAndVisibleTracks;
            daySchedule.Tracks = SelectEntitiesForSingleLocation(selectedScheduledEntities, scheduleForCompression.Tracks);
            daySchedule.Advertising = SelectEntitiesForSingleLocation(selectedScheduledEntities, scheduleForCompression.Advertising);
            return daySchedule;
        }

        /// <summary>
        /// Selects only those <paramref name="fromCollection"/> items
        /// which takes an empty positions in the <paramref name="selectedScheduledEntities"/>
        /// </summary>
        private static List<T> SelectEntitiesForSingleLocation<T> (List<IScheduleEvent> selectedScheduledEntities, IReadOnlyList<T> fromCollection)
            where T : IScheduleEvent
        {
            List<T> resultCollection = new List<T>();
            // Within one category, items from the leftmost column win, and within a column the
            // earlier ones win.
            foreach (var scheduledEvent in fromCollection.OrderBy(e => e.X).ThenBy(e => e.Y))
            {
                if (AddToCollectionIfHavePosition(selectedScheduledEntities, scheduledEvent))
                {
                    // Kept items are modified in place, so the source schedule's objects end up
                    // squeezed into column 0 as well.
                    scheduledEvent.Width = 1;
                    scheduledEvent.X = 0;
                    resultCollection.Add(scheduledEvent);
                }
            }
            return resultCollection;
        }

        /// <summary>
        /// Adds the item only when its span [Y, Y+Minutes) touches no collected span. For example,
        /// with 100–130 collected, Y=120 and Minutes=20 overlaps and is rejected, while Y=130 only
        /// touches the edge and is accepted.
        /// </summary>
        private static bool AddToCollectionIfHavePosition(List<IScheduleEvent> collection, IScheduleEvent scheduledEvent)
        {
            bool result = false;
            int scheduledEventStart = scheduledEvent.Y;
            int scheduledEventEnd = scheduledEventStart + scheduledEvent.Minutes;
            // Overlap checks: the new start falls inside an existing span, the new end falls
            // inside one, or an existing span lies strictly inside the new one.
            var entitiesWithSameDay = collection.Where(e => (e.Y <= scheduledEventStart && scheduledEventStart < e.Y + e.Minutes) ||
                                                            (e.Y < scheduledEventEnd && scheduledEventEnd <= e.Y + e.Minutes) ||
                                                            (scheduledEventStart < e.Y && e.Y + e.Minutes < scheduledEventEnd));
            if (entitiesWithSameDay.Count() == 0)
            {
                collection.Add(scheduledEvent);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Maps session styles onto grid item types. Any style without a case throws, so a new
        /// SessionStyle member needs a case here.
        /// </summary>
        private static ScheduleEventType ToGuiType(SessionStyle style)
        {
            switch (style)
            {
                case SessionStyle.Report:
                    return ScheduleEventType.SessionEvent;
                case SessionStyle.Filler:
                    return ScheduleEventType.FillerEvent;
                case SessionStyle.CommonEvent:
                    return ScheduleEventType.CommonEvent;
                case SessionStyle.Advertisement:
                    return ScheduleEventType.Advertisement;
                default:
                    throw new NotImplementedException("Implement session style mapping to gui type");
            }
        }


        /// <summary>
        /// Runs on a worker thread. It loads sessions, tracks and advertisements, keeps what the
        /// current user's ACL allows, and groups items by conference-local start date. It builds
        /// one DaySchedule per date and keeps only days that pass IsValid, keyed by day.
        /// Cancellation anywhere inside yields null.
        /// </summary>
        private static Schedule Calculate(CancellationToken cancelation)
        {
            ISessionsAccessor sessionAccessor = Mvx.Resolve<ISessionsAccessor>();
            ITrackAccessor trackAccessor = Mvx.Resolve<ITrackAccessor>();
            IAdvertisementAccessor advertisementAccessor = Mvx.Resolve<IAdvertisementAccessor>();

            var conferenceTZ = Mvx.Resolve<ITimeZoneProvider>().GetConferenceTimeZone(Mvx.Resolve<IConferenceManager>().CurrentConference.Id);
            IUserInfo currentUserInfo = Mvx.Resolve<IConferenceManager>().CurrentConference.User;
            // With no signed-in user, the empty ACL is used for access checks.
            Acl userAcl = currentUserInfo != null ? currentUserInfo.Acl : Acl.Empty;

            try
            {
                // Sessions without any location are dropped here, so every day-level session has
                // at least one column.
                var done = sessionAccessor.AllSortedByLocalStartTime().Where(e => (e.LocationList.Count > 0 && e.AllowAccessWithAcl(userAcl))).ToList();
                var advertisements = advertisementAccessor.All().Where(e => e.AllowAccessWithAcl(userAcl)).ToList();
                var tracks = trackAccessor.AllFull();
                var visibleTracks = tracks.Where(t => (t.VisibilityFlag.HasValue && t.VisibilityFlag.Value == TrackVisibilityFlag.VisibilityFlagShowDescription)).ToList();

                // Days come from session real start times, visible-track starts and advertisement
                // starts, each converted to the conference time zone and reduced to a date.
                var sessionDates = done.Select(s => s.RealStartTimeUtc)
                    .Concat(visibleTracks.Select(t => t.StartTimeUtc).Where(t => t.HasValue).Select(d => d.Value))
                    .Concat(advertisements.Select(a => a.StartTimeUtc))
                        .Select(d => ConvertTimeZone(d, conferenceTZ).Date).Distinct();

                // Common events and fillers are laid out separately from reports; sessions with
                // other styles appear in neither list.
                var commonEvents = done.Where(i => i.Style == SessionStyle.CommonEvent || i.Style == SessionStyle.Filler).ToList();
                var events = done.Where(e => e.Style == SessionStyle.Report).ToList();

                // Per day, tracks without a visibility flag are excluded. ShowDescription tracks
                // go only to the day they start, and tracks with any other flag go to every day so
                // their headers can follow that day's reports.
                return new Schedule
                    (
                    sessionDates
                    .Select(day =>
                            CreateScheduleWithContent(day,
                                commonEvents.Where(e => ConvertTimeZone(e.StartTimeUtc, conferenceTZ).Date == day).ToList(),
                                events.Where(e => ConvertTimeZone(e.StartTimeUtc, conferenceTZ).Date == day).ToList(),
                                tracks.Where(t => { if (!t.VisibilityFlag.HasValue) return false; if (t.VisibilityFlag.Value == TrackVisibilityFlag.VisibilityFlagShowDescription) return ConvertTimeZone(t.StartTimeUtc, conferenceTZ).Date == day; else return true; }).ToList(),
                                advertisements.Where(e => ConvertTimeZone(e.StartTimeUtc, conferenceTZ).Date == day).ToList(),
                                cancelation))
                        .Where(s => s.IsValid())
                        .ToDictionary(s => s.ScheduleDay, s => s)
                    );
            }
            catch (OperationCanceledException)
            {
                // Cancellation thrown from any day's layout surfaces here through the lazy Select,
                // so no partial schedule is returned.
                Mvx.Resolve<Logger>().Debug("ScheduleCalculatorService", "Calculation was cancelled");
                return null;
            }
        }

        private void SubscribeGlobalNotifications()
        {
            _notificationCenter.AddObserverForNotification(StandartNotificationsList.UpdateApplied, OnUpdateApplied);
            // ACL changes arrive on the main thread, as do the reload messages published
            // afterwards.
            _userAclChangedSubscription = _messenger.SubscribeOnMainThread<UserInfoChangedMessage>(OnUserInfoChanged);
        }

        private void OnUpdateApplied(object sender, NotificationEventArgs e)
        {
            SetNeedsReloadSchedule();
        }

        private void OnUserInfoChanged(UserInfoChangedMessage msg)
        {
            var before = msg.UserInfoBefore;
            var after = msg.UserInfoAfter;
            // Only a real ACL change matters, because visible items depend on the ACL. Either side
            // may be null.
            if (Acl.Equals(before?.Acl, after?.Acl)) return;
            SetNeedsReloadSchedule();
        }

        /// <summary>
        /// Drops the cached result without recalculating, then tells listeners on the main thread.
        /// Their next read of Schedule triggers a new calculation.
        /// </summary>
        private void SetNeedsReloadSchedule()
        {
            Reset();
            Mvx.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(() =>
                {
                    _messenger.Publish(new ScheduleUpdatedMessage(this));
                });
        }

        /// <summary>
        /// Returns the column index of the item's lowest-positioned location, matching by Id. For
        /// example, with columns [A, B, C] and an item at B and C, the result is 1. Both an empty
        /// location list and an unmatched location give 0.
        /// </summary>
        private static int GetCorrectedMinEventPosition(IReadOnlyList<LocationEntity> locations, IReadOnlyList<LocationEntity> usedLocations)
        {
            if (!locations.Any())
            {
                return 0;
            }

            var minLocation = locations.OrderBy(x => x.Position).First();
            for (int i = 0; i < usedLocations.Count; i++)
                if (usedLocations[i].Id == minLocation.Id)
                    return i;

            return 0;
        }

        private static DateTime ConvertTimeZone(DateTime time, TimeZoneInfo tz)
        {
            return time.ConvertToTimeZone(tz);
        }

        /// <summary>
        /// A missing time becomes the default DateTime, whose date matches no real schedule day.
        /// </summary>
        private static DateTime ConvertTimeZone(DateTime? time, TimeZoneInfo tz)
        {
            return time.HasValue ? time.Value.ConvertToTimeZone(tz) : new DateTime();
        }
    }
}
