/*
 * Builds the timetable layout (a Schedule) on a background task. It loads located sessions, common
 * and filler events, and timed tracks, then converts their times to the conference time zone. From
 * those times it finds the overall interval and the gaps between days, and hands the gaps to a
 * TimeCurvatureCalculator that turns time spans into vertical heights. Every event, visible track,
 * track header and day header then gets a column X (an index into the used locations sorted by
 * Position) and a Y from that calculator, plus one header height per earlier day. The Schedule
 * property starts the task when none exists and blocks on it, Reset cancels it, and an applied
 * update drops it and posts DataReloaded on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Events.Conference;
using Events.Data.Domain;
using Events.DAL;
using Events.DAL.Accessors;
using Events.Domain.Entities;
using Events.Domain.Requests;
using Events.IOC;
using Events.PlatformBridge;
using Events.Services.l10n;
using Events.Services.TimeCurvature;
using Events.Utils;
using Events.Utils.Diagnostics;
using Events.ViewModels;

namespace Events.Services
{
    [Implementation(Scope = Scope.Singleton,
        Lazy = true)]
    internal sealed class ScheduleCalculatorService : IScheduleCalculatorService
    {
        /// <summary>
        /// Minutes of margin around midnight. Day-break ends are pulled back by one less than this,
        /// and headers of breaks ending this close after midnight are shifted up.
        /// </summary>
        private const int DayBreakInterval = 15;
        private const int DayHeaderHeight = 10;
        private const int TRACK_HEADER_HEIGHT = 10;
        /// <summary>
        /// Seconds of tolerance when matching a session's start date against a collected date. Both
        /// sides are whole dates, so in practice this demands equal dates.
        /// </summary>
        private const double TOLERANCE_TRACK_DATETIME = 5;

        private readonly NotificationCenter _notificationCenter;
        /// <summary>
        /// Running or finished calculation; null means none has started since the last Reset or
        /// applied update, so the next read of Schedule starts one.
        /// </summary>
        private Task<Schedule> _scheduleFuture;
        /// <summary>
        /// Source of the most recent calculation, kept so Reset can cancel it.
        /// </summary>
        private CancellationTokenSource _scheduleCancellationSource;

        /// <summary>
        /// Subscribes at construction, so an applied update clears the cache from the moment this
        /// instance exists.
        /// </summary>
        public ScheduleCalculatorService(NotificationCenter notificationCenter)
        {
            _notificationCenter = notificationCenter;
            SubscribeGlobalNotifications();
        }

        /// <summary>
        /// Runs Calculate on the thread pool and returns both the task and its cancellation source.
        /// The same token goes to Task.Run, so a cancel that lands before the task starts leaves
        /// the task cancelled instead of returning null.
        /// </summary>
        private static Tuple<Task<Schedule>, CancellationTokenSource> BeginCalculation()
        {
            var cancellationSource = new CancellationTokenSource();
            var future = Task.Run(() =>
            {
                return Calculate(cancellationSource.Token);
            }, cancellationSource.Token);
            return new Tuple<Task<Schedule>, CancellationTokenSource>(future, cancellationSource);
        }

        /// <summary>
        /// Builds the whole layout in one pass. If the token is cancelled at one of the
        /// checkpoints, it logs and returns null rather than throwing.
        /// </summary>
        private static Schedule Calculate(CancellationToken cancelation)
        {
            try
            {
                var conferenceId = Mvx.Resolve<IConferenceManager>().CurrentConference;
                var conferenceTZ = Mvx.Resolve<ITimeZoneProvider>().GetConferenceTimeZone(conferenceId.Id);

                // Starts with the widest possible interval. It is replaced from the first session
                // below, or left as it is when there are no sessions.
                var result = new Schedule { ScheduleInterval = new DateTimeInterval(DateTime.MinValue, DateTime.MaxValue) };

                var intervals = new List<DateTimeInterval>();

                var timeCurvatureCalculator = new TimeCurvatureCalculator(conferenceId);

                //calculate locations
                var allSessions = Mvx.Resolve<ISessionsAccessor>().AllSortedByLocalStartTime().Where(e => e.LocationList.Count > 0).ToList();
                // Deferred query over the original filtered list. Reassigning allSessions on the
                // next line does not change its source, and it is re-evaluated on each
                // enumeration.
                var scheduledCommonEvents = allSessions.Where(e => e.Style == EventStyle.CommonEvent || e.Style == EventStyle.FillerEvent);
                allSessions = allSessions.Where(e => e.Style == EventStyle.SessionEvent).ToList();

                // Only tracks with locations and both start and end times take part in layout or
                // headers.
                var tracks = Mvx.Resolve<ITrackAccessor>().AllFull().Where(e => e.LocationList.Count > 0).Where(x => x.StartTimeUtc != null && x.EndTimeUtc != null).ToList();

                var locationsAccessor = Mvx.Resolve<ILocationAccessor>();

                var locations = GetAllUsedLocations(locationsAccessor).ToList();
                result.Locations =
                    locations.Select(m => new LocationViewModel(m)).ToList();

                // Without any session-style events, only the locations are filled in. Common
                // events and tracks are then ignored, even if they exist.
                if (allSessions.Count < 1)
                    return result;

                // spliting into days
                result.ScheduleInterval.Beginning = ConvertTimeZone(allSessions[0].StartTimeUtc, conferenceTZ);
                // Seeds both ends from the first session so the loops below can only widen the
                // interval.
                result.ScheduleInterval.End = ConvertTimeZone(allSessions[0].EndTimeUtc, conferenceTZ);
                cancelation.ThrowIfCancellationRequested();

                // Records each session's local interval for the day split and widens the schedule
                // interval to cover it.
                foreach (var session in allSessions)
                {
                    intervals.Add(new DateTimeInterval(ConvertTimeZone(session.StartTimeUtc, conferenceTZ), ConvertTimeZone(session.EndTimeUtc, conferenceTZ)));
                    if (ConvertTimeZone(session.StartTimeUtc, conferenceTZ).CompareTo(result.ScheduleInterval.Beginning) < 0)
                        result.ScheduleInterval.Beginning = ConvertTimeZone(session.StartTimeUtc, conferenceTZ);

                    if (ConvertTimeZone(session.EndTimeUtc, conferenceTZ).CompareTo(result.ScheduleInterval.End) > 0)
                        result.ScheduleInterval.End = ConvertTimeZone(session.EndTimeUtc, conferenceTZ);
                }

                cancelation.ThrowIfCancellationRequested();

                // Common and filler events also widen the interval and take part in finding days.
                foreach (var commonEvent in scheduledCommonEvents)
                {
                    intervals.Add(new DateTimeInterval(ConvertTimeZone(commonEvent.StartTimeUtc, conferenceTZ), ConvertTimeZone(commonEvent.EndTimeUtc, conferenceTZ)));
                    if (ConvertTimeZone(commonEvent.StartTimeUtc, conferenceTZ).CompareTo(result.ScheduleInterval.Beginning) < 0)
                        result.ScheduleInterval.Beginning = ConvertTimeZone(commonEvent.StartTimeUtc, conferenceTZ);

                    if (ConvertTimeZone(commonEvent.EndTimeUtc, conferenceTZ).CompareTo(result.ScheduleInterval.End) > 0)
                        result.ScheduleInterval.End = ConvertTimeZone(commonEvent.EndTimeUtc, conferenceTZ);
                }

                cancelation.ThrowIfCancellationRequested();

                // Tracks whose end is not after their start are skipped, so they neither widen the
                // interval nor count as a day.
                foreach (var track in tracks.Where(t => t.StartTimeUtc != null && t.EndTimeUtc != null && t.EndTimeUtc > t.StartTimeUtc))
                {
                    intervals.Add(new DateTimeInterval(ConvertTimeZone(track.StartTimeUtc, conferenceTZ), ConvertTimeZone(track.EndTimeUtc, conferenceTZ)));
                    if (ConvertTimeZone(track.StartTimeUtc, conferenceTZ).CompareTo(result.ScheduleInterval.Beginning) < 0)
                        result.ScheduleInterval.Beginning = ConvertTimeZone(track.StartTimeUtc, conferenceTZ);

                    if (ConvertTimeZone(track.EndTimeUtc, conferenceTZ).CompareTo(result.ScheduleInterval.End) > 0)
                        result.ScheduleInterval.End = ConvertTimeZone(track.EndTimeUtc, conferenceTZ);
                }

                cancelation.ThrowIfCancellationRequested();

                // Moves the start 7 minutes earlier as top margin. The guard keeps the subtraction
                // from going below DateTime.MinValue.
                if (result.ScheduleInterval.Beginning > DateTime.MinValue.AddMinutes(7))
                    result.ScheduleInterval.Beginning = result.ScheduleInterval.Beginning.Subtract(
                        TimeSpan.FromMinutes(7));

                var dayBreaks = new List<DateTimeInterval>();

                // Earliest interval overall; its start becomes the time and title of the first day
                // header.
                var firstInterval = intervals.OrderBy(i => i.Beginning).FirstOrDefault();

                // Groups the start and end times of every interval that stays within one calendar
                // date. Intervals crossing midnight add no day and don't stretch one.
                var days =
                    intervals.Where(i => i.Beginning.Date == i.End.Date)
                        .SelectMany(i => new[] { i.Beginning, i.End })
                        .ToLookup(i => i.Date);

                var dayIntervals = new List<DateTimeInterval>();
                foreach (var day in days)
                {
                    // A day spans from the earliest to the latest time seen on that date. For
                    // example, 09:00–10:00 and 16:00–18:30 on one date give 09:00–18:30.
                    dayIntervals.Add(new DateTimeInterval(day.Min(), day.Max()));
                }

                dayIntervals = dayIntervals.OrderBy(d => d.Beginning).ToList();

                // Each break runs from one day's last time to the next day's first time. Three
                // days therefore give two breaks, and a single day gives none.
                for (var i = 0; i < dayIntervals.Count - 1; i++)
                {
                    var dayStart = dayIntervals[i].End;
                    var dayEnd = dayIntervals[i + 1].Beginning;

                    dayBreaks.Add(new DateTimeInterval(dayStart, dayEnd));
                }

                // Clears any breaks left in the calculator before the new ones are added.
                timeCurvatureCalculator.RemoveAllbreaks();

                cancelation.ThrowIfCancellationRequested();

                foreach (var dayBreak in dayBreaks)
                {
                    // Pulls the break end back 14 minutes, so the next day starts slightly below
                    // its header. For example, 09:00 becomes 08:46. Ends from 00:00 to 00:14 are
                    // left as they are.
                    if ((dayBreak.End.Hour != 0) || (dayBreak.End.Minute >= DayBreakInterval))
                        dayBreak.End = dayBreak.End.AddMinutes(-(DayBreakInterval - 1));

                    timeCurvatureCalculator.AddDayBreak(dayBreak);
                }

                // Loads the stored time intervals only after the breaks are set, so both are in
                // the calculator before any heights are computed.
                var timeCurvatureAccessor = Mvx.Resolve<ITimeCurvatureAccessor>();
                timeCurvatureCalculator.LoadTimeIntervals(timeCurvatureAccessor);

                cancelation.ThrowIfCancellationRequested();

                // One header per break, placed at the break's end; see HeaderCreator.
                result.DayBreaks =
                    dayBreaks.Select(HeaderCreator(timeCurvatureCalculator, result, result.Locations.Count)).
                        ToList();

                // The first day has no break before it, so its header is added by hand at the top
                // and spans every location column.
                result.DayBreaks.Add(new DayHeader
                {
                    Y = 0,
                    X = 0,
                    Minutes = DayHeaderHeight,
                    Width = result.Locations.Count,
                    Time = firstInterval.Beginning,
                    Title = firstInterval.Beginning.ToDayOfWeekDayAndMonth()
                });

                // Sorting by Y puts headers in time order, which DayIndex relies on.
                result.DayBreaks = result.DayBreaks.OrderBy(b => b.Y).ToList();

                Mvx.Resolve<Logger>().Debug("NewTimeTableViewModel", string.Format("Schedule Interval: {0}", result.ScheduleInterval));

                var events = new List<ScheduledViewModel>();

                var dateHs = new HashSet<DateTime>();

                // Pixel height that each earlier day header pushes content down. It is added as
                // DayIndex times this value.
                var totalHeaderHeight = Mvx.Resolve<PPMProvider>().HeaderHeight;

                // Total height is the curved height of the whole interval plus room for every day
                // header.
                result.Minutes = (int)timeCurvatureCalculator.CalculateHeightInPixels(result.ScheduleInterval, 1) + result.DayBreaks.Count * totalHeaderHeight;

                // Position of the rightmost used location, or -1 when there are none, so no event
                // is then marked last.
                var lastLocationPosition = result.Locations.Any() ? result.Locations.Last().Position : -1;

                // session events
                foreach (var e in allSessions.Where(e => e.Style == EventStyle.SessionEvent))
                {
                    // Collects each distinct local date on which a session starts; track headers
                    // are built per date below.
                    dateHs.Add(ConvertTimeZone(e.StartTimeUtc, conferenceTZ).Date);
                }

                cancelation.ThrowIfCancellationRequested();

                // Sessions whose track is flagged to show its description are left out of the
                // events. That track is drawn as a visible track instead. The remaining sessions
                // default to white when they have neither a track nor a color of their own.
                var eventTimeFormatter =
                    Mvx.Resolve<IDateTimeFormatterProvider>().GetFormatter(DateTimeFormatKind.ScheduleEventTimeHack, CultureInfo.CurrentUICulture);

                // scheduledViewModels for sessions
                events.AddRange(allSessions.Where(e => e.LocationList.Any() &&
                                    (e.TrackShort == null ||
                                     !e.TrackShort.VisibilityFlag.HasValue ||
                                     e.TrackShort.VisibilityFlag != TrackVisibilityFlag.VisibilityFlagShowDescription)).Select(e => new ScheduledViewModel(conferenceId)
                                    {
                                        X = GetCorrectedMinEventPosition(e.LocationList, locations),
                                        Width = e.LocationList.Count,
                                        Y =
                                            (int)
                                                timeCurvatureCalculator.CalculateHeightInPixels(result.ScheduleInterval.Beginning,
                                                    ConvertTimeZone(e.StartTimeUtc, conferenceTZ), 1) +
                                                 (DayIndex(ConvertTimeZone(e.StartTimeUtc, conferenceTZ), result.DayBreaks) * totalHeaderHeight),
                                        Minutes =
                                            (int)
                                                timeCurvatureCalculator.CalculateHeightInPixels(ConvertTimeZone(e.StartTimeUtc, conferenceTZ),
                                                    ConvertTimeZone(e.EndTimeUtc, conferenceTZ), 1),
                                        Title = e.Title,
                                        Color = e.TrackShort != null ? e.TrackShort.Color : (e.Color != null && e.Color != string.Empty ? e.Color : "#ffffff"),
                                        Time = eventTimeFormatter.Format(e.RealStartTimeUtc.ToConferenceTimeZone()),
                                        Speakers = e.SpeakersList,
                                        Id = e.Id,
                                        Image = e.Style == EventStyle.FillerEvent ? e.Image : e.Thumbnail,
                                        Icon = e.Icon,
                                        Type = e.Style,
                                        IsEventLast = e.LocationList.Select(i => i.Position).Contains(lastLocationPosition)
                                    }));

                // scheduledViewModels for common and filler events
                foreach (var commonEvent in scheduledCommonEvents.Select(c => new ScheduledViewModel(conferenceId)
                                                {
                                                    Title = c.Title,
                                                    X = GetCorrectedMinEventPosition(c.LocationList, locations),
                                                    Width = c.LocationList.Count(),
                                                    Minutes = (int)timeCurvatureCalculator.CalculateHeightInPixels(ConvertTimeZone(c.StartTimeUtc, conferenceTZ), ConvertTimeZone(c.EndTimeUtc, conferenceTZ), 1),
                                                    Y = (int)timeCurvatureCalculator.CalculateHeightInPixels(result.ScheduleInterval.Beginning, ConvertTimeZone(c.StartTimeUtc, conferenceTZ), 1) + DayIndex(ConvertTimeZone(c.StartTimeUtc, conferenceTZ), result.DayBreaks) * totalHeaderHeight,
                                                    Color = c.TrackShort != null ? c.TrackShort.Color : (c.Color != null && c.Color != string.Empty ? c.Color : "#aaaaaa"),
                                                    Speakers = new List<ContactEntity>(),
                                                    Type = c.Style,
                                                    Time = eventTimeFormatter.Format(c.RealStartTimeUtc.ToConferenceTimeZone()),
                                                    IsEventLast = c.LocationList.Select(i => i.Position).Contains(lastLocationPosition),
                                                    Image = c.Style == EventStyle.FillerEvent || c.Style == EventStyle.CommonEvent ? c.Image : null,
                                                    Icon = c.Icon
                                                }))
                {
                    // Common and filler events are added after sessions with no speakers and
                    // default to grey. They use the same X, Y and height rules as sessions.
                    events.Add(commonEvent);
                }

                cancelation.ThrowIfCancellationRequested();

                result.Events = events;

                //Tracks
                result.Tracks = new List<NewTrackViewModel>();
                // Tracks flagged to show their description become blocks of their own, sized by
                // the track's own start and end and titled with its description.
                result.VisibleTracks = tracks.Where(x => x.VisibilityFlag.HasValue && x.VisibilityFlag.Value == TrackVisibilityFlag.VisibilityFlagShowDescription).Select(track => new VisibleTrackViewModel(conferenceId)
                {
                    X = GetCorrectedMinEventPosition(track.LocationList, locations),
                    Width = track.LocationList.Count(),
                    Minutes = (int)timeCurvatureCalculator.CalculateHeightInPixels(ConvertTimeZone(track.StartTimeUtc, conferenceTZ), ConvertTimeZone(track.EndTimeUtc, conferenceTZ), 1),
                    Y = (int)timeCurvatureCalculator.CalculateHeightInPixels(result.ScheduleInterval.Beginning, ConvertTimeZone(track.StartTimeUtc, conferenceTZ), 1) + DayIndex(ConvertTimeZone(track.StartTimeUtc, conferenceTZ), result.DayBreaks) * totalHeaderHeight,
                    Color = track.Color,
                    Title = track.Description,
                    Speakers = track.SpeakersList,
                    Type = EventStyle.TrackEvent,
                    Time = string.Format("{0} - {1}",
                        eventTimeFormatter.Format(ConvertTimeZone(track.StartTimeUtc, conferenceTZ)),
                        eventTimeFormatter.Format(ConvertTimeZone(track.EndTimeUtc, conferenceTZ)))
                }).ToList();

                // Builds one header per track per date, placed just above where that track starts
                // on that date.
                foreach (var date in dateHs)
                {
                    var allTodayEvents =
                        allSessions
                            .Where(
                                e => Math.Abs(ConvertTimeZone(e.StartTimeUtc, conferenceTZ).Date.Subtract(date).TotalSeconds) < TOLERANCE_TRACK_DATETIME);
                    // A track qualifies when any session on the date belongs to it. A
                    // description-flagged track qualifies on every date that has sessions, because
                    // the flag check inside Any does not depend on the event.
                    var tracksToday = tracks
                        .Where(t => allTodayEvents.Any(e =>
                            e.pTrackId == t.Id
                            || (t.VisibilityFlag.HasValue && t.VisibilityFlag.Value == TrackVisibilityFlag.VisibilityFlagShowDescription))).ToList();


                    result.Tracks.AddRange(tracksToday.Select(track =>
                    {
                        var minTime = result.ScheduleInterval.Beginning;

                        var startTime = minTime;
                        int minPosition;
                        int startPosition;

                        // Description-flagged tracks start at their own time and columns, and span
                        // as many columns as they have locations.
                        if (track.VisibilityFlag.HasValue && track.VisibilityFlag.Value == TrackVisibilityFlag.VisibilityFlagShowDescription)
                        {
                            startTime = ConvertTimeZone(track.StartTimeUtc, conferenceTZ);
                            startPosition = track.LocationList.Count;

                            minPosition = GetCorrectedMinEventPosition(track.LocationList, locations);
                        }
                        else
                        {
                            // Other tracks start at their first session of the day. Sessions
                            // arrive sorted by local start time, so First is the earliest.
                            var trackEvents =
                                allTodayEvents.Where(e => e.pTrackId == track.Id && e.LocationList.Any());

                            if (trackEvents.Any())
                            {
                                startTime = ConvertTimeZone(trackEvents.First().StartTimeUtc, conferenceTZ);
                                minPosition = GetCorrectedMinEventPosition(trackEvents
                                        .OrderBy(e => ConvertTimeZone(e.StartTimeUtc, conferenceTZ))
                                        .First().LocationList, locations);

                                // Among sessions that start together, the one in the leftmost
                                // location decides the header's width and column.
                                var firstEvent = allTodayEvents
                                        .Where(e => e.pTrackId == track.Id && e.LocationList.Any())
                                        .OrderBy(e => ConvertTimeZone(e.StartTimeUtc, conferenceTZ))
                                        .ThenBy(e => e.LocationList.Min(l => l.Position))
                                        .First();
                                startPosition = firstEvent.LocationList.Count;
                                minPosition = GetCorrectedMinEventPosition(firstEvent.LocationList, locations);
                            }
                            else
                            {
                                // A track with no located session that day gets a zero-width
                                // header at column 0 and the top time.
                                startPosition = 0;
                                minPosition = 0; 
                            }
                        }

                        // Height from the top of the schedule to the track's start time.
                        var startHeight = (int)timeCurvatureCalculator.CalculateHeightInPixels(minTime, startTime, 1);
                        // The header sits TRACK_HEADER_HEIGHT above the start, pushed down by the
                        // day headers before it.
                        var vm = new NewTrackViewModel(conferenceId)
                        {
                            Title = track.Name,
                            Color = track.Color != null && track.Color != string.Empty ? track.Color : "#ffffff",
                            Y = startHeight - TRACK_HEADER_HEIGHT + DayIndex(startTime, result.DayBreaks) * totalHeaderHeight,
                            Minutes = TRACK_HEADER_HEIGHT,
                            Width = startPosition,
                            X = minPosition,
                            Type = EventStyle.TrackHeader
                        };
                        return vm;
                    }));
                }

                cancelation.ThrowIfCancellationRequested();

                result.EventsAndVisibleTracks = result.Events;
                result.EventsAndVisibleTracks.AddRange(result.VisibleTracks);

                // The nth header (counting from 0) moves down n header heights. This matches the
                // DayIndex offset given to the content of its day.
                var dayBreakIndex = 0;
                foreach (var dayHeaderModel in result.DayBreaks)
                {
                    dayHeaderModel.Y += dayBreakIndex * totalHeaderHeight;
                    dayBreakIndex++;
                }

                cancelation.ThrowIfCancellationRequested();

                return result;
            }
            catch (OperationCanceledException)
            {
                // Cancellation ends here with a null result instead of an exception.
                Mvx.Resolve<Logger>().Debug("ScheduleCalculatorService", "Calculation was cancelled");
                return null;
            }
        }

        private void SubscribeGlobalNotifications()
        {
            // Listens for applied data updates so the next read recalculates.
            _notificationCenter.AddObserverForNotification(StandartNotificationsList.UpdateApplied, OnUpdateApplied);
        }

        private void OnUpdateApplied(object sender, NotificationEventArgs e)
        {
            // Drops the cached task without cancelling it, then tells listeners on the main thread
            // that data changed.
            _scheduleFuture = null;
            Mvx.Resolve<IMvxMainThreadDispatcher>().RequestMainThreadAction(() =>
            {
                _notificationCenter.PostNotification(this, StandartNotificationsList.DataReloaded);
            });
        }

        #region Events

        /// <summary>
        /// Used locations sorted by Position. The sorting runs when the caller enumerates, which is
        /// after the profiling block has closed.
        /// </summary>
        private static IEnumerable<LocationEntity> GetAllUsedLocations(ILocationAccessor locationAccessor)
        {
            using (CodeBlockProfiler.Profile("ScheduleCalculatorService->GetAllUsedLocations"))
            {
                return locationAccessor.GetAllUsedLocations().OrderBy(location => location.Position);
            }
        }

        /// <summary>
        /// Returns the index, within the sorted used locations, of the event's location with the
        /// lowest Position. It returns 0 when the event has no locations or that location is not
        /// used. For example, with used positions [2, 5, 9] and event positions {9, 5}, it returns
        /// 1.
        /// </summary>
        private static int GetCorrectedMinEventPosition(IReadOnlyList<LocationEntity> locations, IReadOnlyList<LocationEntity> usedLocations)
        {
            if (!locations.Any())
            {
                return 0;
            }

            var minLocationEvent = locations.OrderBy(x => x.Position).First();

            for (var i = 0; i < usedLocations.Count; i++)
            {
                if (usedLocations[i].Id == minLocationEvent.Id)
                {
                    return i;
                }
            }

            return 0;
        }

        #endregion

        /// <summary>
        /// Starts a calculation when none is cached, then blocks the caller until it completes.
        /// </summary>
        public Schedule Schedule {
            get {
                if (_scheduleFuture == null)
                {
                    Precalculate();
                }
                try
                {
                    // Null when the calculation was cancelled while running.
                    return _scheduleFuture.Result;
                }
                catch (AggregateException exception)
                {
                    // Rethrows the first inner exception instead of the AggregateException. A task
                    // cancelled before it ran surfaces here as a TaskCanceledException.
                    throw (exception.Flatten().InnerException);
                }
            }
        }

        /// <summary>
        /// Cancels the running calculation and clears the cache, so the next read starts over.
        /// </summary>
        public void Reset()
        {
            if (_scheduleCancellationSource != null)
            {
                _scheduleCancellationSource.Cancel();
            }
            _scheduleFuture = null;
        }

        /// <summary>
        /// Starts a fresh calculation and replaces both stored fields, without cancelling the
        /// previous source.
        /// </summary>
        public void Precalculate()
        {
            var precalculation = BeginCalculation();
            _scheduleFuture = precalculation.Item1;
            _scheduleCancellationSource = precalculation.Item2;
        }

        /// <summary>
        /// Returns a mapper from a day break to its header at the break's end. It measures from the
        /// schedule's start, and its width covers all location columns.
        /// </summary>
        private static Func<TimeCurvature.DateTimeInterval, DayHeader> HeaderCreator(TimeCurvatureCalculator timeCurvatureCalculator, Schedule result, int locationsCount)
        {
            var totalHeaderHeight = Mvx.Resolve<PPMProvider>().HeaderHeight;
            return interval =>
            {
                //set right position for day breaks.
                var additionalMinutes = (interval.End.Hour == 0 && interval.End.Minute < DayBreakInterval)
                    ? -Math.Abs(totalHeaderHeight - DayBreakInterval)
                    : 0;

                // Breaks ending within 15 minutes after midnight are not pulled back earlier, so
                // here the header moves up by the gap between header height and 15. For example, a
                // header height of 40 gives -25.
                var eventStartPosition =
                            (int)timeCurvatureCalculator.CalculateHeightInPixels(result.ScheduleInterval.Beginning,
                                interval.End, 1) + additionalMinutes;

                // Title and Time use the date of the break's end, which is the day that follows.
                return new DayHeader
                {
                    Y = eventStartPosition,
                    Minutes = DayHeaderHeight,
                    Width = locationsCount,
                    Title = interval.End.Date.ToDayOfWeekDayAndMonth(),
                    Time = interval.End.Date
                };
            };
        }

        private static DateTime ConvertTimeZone(DateTime time, TimeZoneInfo tz)
        {
            return TimeZoneUtils.ConvertToTimeZone(time, tz);
        }

        /// <summary>
        /// A null time becomes default(DateTime), the earliest date, instead of throwing.
        /// </summary>
        private static DateTime ConvertTimeZone(DateTime? time, TimeZoneInfo tz)
        {
            return time != null ? TimeZoneUtils.ConvertToTimeZone(time.Value, tz) : new DateTime();
        }

        /// <summary>
        /// Counts the headers whose Time is not after the date, minus one, so it returns the
        /// 0-based day. For example, with headers at Mon 08:53 and Tue 00:00, Tue 10:00 gives 1 and
        /// Mon 12:00 gives 0. A date before the first header gives -1.
        /// </summary>
        private static int DayIndex(DateTime date, IReadOnlyList<DayHeader> days)
        {
            var i = 0;
            for (; i < days.Count; i++)
            {
                if (date.Subtract(days[i].Time).TotalSeconds < 0)
                    break;
            }
            return i - 1;
        }
    }

}
