/*
 * Converts schedule time spans into pixel heights, where some periods are stretched or shrunk by a
 * curvature factor. Day breaks are registered first. LoadTimeIntervals then merges them, with
 * factor 0, into the stored curvature entities, sorts the result by start and fills a map from
 * interval to factor, adding factor-1 gaps between entries. CalculateHeightInPixels walks a span
 * recursively. A piece that lies inside one key, or outside the mapped range, is measured as
 * minutes times pixels per minute times the factor at its start. Any other span is split at the
 * next key boundary.
 */
namespace Events.Services.TimeCurvature
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Conference;
    using DAL.Accessors;
    using Domain.Entities;
    using Logging;
    using PlatformBridge;
    using Utils;
    using MvvmCross.Platform;
    using Extensions;

    internal sealed class TimeCurvatureCalculator
    {
        /// <summary>
        /// Past this depth the rest of a span counts as 0 px. Pieces already summed by shallower
        /// calls are kept.
        /// </summary>
        private const int MaxRecursionDepth = 100;

        private readonly IConference _conference;
        private readonly ILogger _logger;
        private TimeZoneInfo _conferenceTimeZone;
        private List<DateTimeInterval> _daybreaks = new List<DateTimeInterval>();

        /// <summary>
        /// Stays null until LoadTimeIntervals runs. IsIntervalLinear dereferences it, so heights
        /// need a load first.
        /// </summary>
        private Dictionary<DateTimeInterval, float> _curveByTimeIntervalMap;

        public TimeCurvatureCalculator(IConference conference)
        {
            this._conference = conference;
            this._logger = LoggerFactory.Create<TimeCurvatureCalculator>();
        }

        private TimeZoneInfo ConferenceTimeZone
        {
            get
            {
                var provider = Mvx.Resolve<ITimeZoneProvider>();
                // The provider is resolved on every access, but the zone is fetched once per
                // instance. A null result is fetched again on the next access.
                this._conferenceTimeZone = this._conferenceTimeZone ?? provider.GetConferenceTimeZone(this._conference.Id);
                return this._conferenceTimeZone;
            }
        }

        public void LoadTimeIntervals(ITimeCurvatureAccessor timeCurvatureAccessor)
        {
            // Replaces any earlier map, so each load rebuilds it from the current day breaks and
            // entities.
            this._curveByTimeIntervalMap = new Dictionary<DateTimeInterval, float>();
            var entities = this.MergeWithDaybreaksAndCheckForOverlaps(timeCurvatureAccessor.All())
                               .OrderBy(c => c.StartUtc)
                               .ToList();
            var length = entities.Count;
            if (length == 0)
            {
                return;
            }

            var firstTimeCurvature = entities[0];
            // Dictionary.Add throws ArgumentException if two keys compare equal. Two identical day
            // breaks can cause this, because the merge does not check day breaks against each
            // other.
            this._curveByTimeIntervalMap.Add(
                new DateTimeInterval(firstTimeCurvature.StartUtc.ToConferenceTimeZone(),
                firstTimeCurvature.EndUtc.ToConferenceTimeZone()),
                firstTimeCurvature.CurvatureFactor);

            if (length == 1)
            {
                return;
            }

            var endTime = firstTimeCurvature.EndUtc.ToConferenceTimeZone();
            // Example: entities 10:00–11:00 (0.5) and 12:00–13:00 (2) give the keys 10–11→0.5,
            // 11–12→1 and 12–13→2.
            for (int i = 1; i < length; i++)
            {
                var timeCurvatureEntity = entities[i];
                // The gap from the previous end to this start gets factor 1, so no scaling applies
                // there. Adjacent entities yield a zero-length gap key.
                var interval = new DateTimeInterval(endTime, timeCurvatureEntity.StartUtc.ToConferenceTimeZone());
                this._curveByTimeIntervalMap.Add(interval, 1.0f);
                this._curveByTimeIntervalMap.Add(
                    new DateTimeInterval(timeCurvatureEntity.StartUtc.ToConferenceTimeZone(),
                    timeCurvatureEntity.EndUtc.ToConferenceTimeZone()),
                    timeCurvatureEntity.CurvatureFactor);

                endTime = timeCurvatureEntity.EndUtc.ToConferenceTimeZone();
            }
        }

        private float CurvatureForTime(DateTime time)
        {
            // The factor stays 1 when no key contains the time, when the factor is negative, or
            // when the lookup throws. A null map, for example, is caught and logged.
            float result = 1.0f;
            try
            {
                float real = result;
                var curvatures = this._curveByTimeIntervalMap
                            .Where(kv => kv.Key.Contains(time))
                            .Select(kv => kv.Value);

                if (curvatures.Any())
                {
                    real = curvatures.First();
                }

                // Zero passes this test, so day breaks collapse to no height.
                if (real >= 0)
                {
                    result = real;
                }
            }
            catch (Exception)
            {
                this._logger.Error("Incorrect json! curvature of time values overlaped");
            }

            return result;
        }

        private bool IsIntervalLinear(DateTimeInterval interval)
        {
            // Linear means a single factor applies to the whole interval. That holds for an empty
            // map, a key containing the whole interval, or an interval lying wholly after the last
            // end or wholly before the first beginning.
            if (this._curveByTimeIntervalMap.Count == 0 || this._curveByTimeIntervalMap.Any(kv => kv.Key.Contains(interval)))
            {
                return true;
            }

            // First and Last assume enumeration follows insertion order, which LoadTimeIntervals
            // made sorted by start.
            var first = this._curveByTimeIntervalMap
                            .Select(kv => kv.Key.Beginning)
                            .First();

            var last = this._curveByTimeIntervalMap
                           .Select(kv => kv.Key.End)
                           .Last();

            return (interval.End >= last && interval.Beginning >= last) ||
                   (interval.Beginning < first && interval.End < first);
        }

        private IEnumerable<TimeCurvatureEntity> MergeWithDaybreaksAndCheckForOverlaps(ICollection<TimeCurvatureEntity> source)
        {
            var result = new List<TimeCurvatureEntity>(source.Count + this._daybreaks.Count);

            foreach (var daybreak in this._daybreaks)
            {
                // Day breaks become entities with factor 0, converted to UTC so they can be
                // compared with the stored entities.
                result.Add(new TimeCurvatureEntity
                {
                    StartUtc = this.FromConferenceTimeZoneToUtc(daybreak.Beginning),
                    EndUtc = this.FromConferenceTimeZoneToUtc(daybreak.End),
                    CurvatureFactor = 0.0f
                });
            }

            // Drops a source interval that overlaps a day break (or an interval kept before it) in
            // any way, so day breaks take priority.
            foreach (var s in source.Where(src =>
                                           !result.Any(
                                               e =>
                                               e.StartUtc >= src.StartUtc && e.EndUtc <= src.EndUtc ||
                                               e.StartUtc < src.StartUtc && e.EndUtc > src.EndUtc ||
                                               e.StartUtc < src.EndUtc && e.EndUtc > src.StartUtc)))
            {
                // A source interval that only touches a kept one, such as 9:00–10:00 after
                // 8:00–9:00, passes all three tests and is kept.
                result.Add(s);
            }

            return result;
        }

        private DateTime FromConferenceTimeZoneToUtc(DateTime src)
        {
            // DateTimeOffset's constructor throws when a Utc or Local kind disagrees with the
            // given offset, so the kind is cleared first.
            DateTime date = DateTime.SpecifyKind(src, DateTimeKind.Unspecified);
            // Example: 10:00 in a zone at +03:00 becomes 07:00, marked Utc.
            return DateTime.SpecifyKind(new DateTimeOffset(date, this.ConferenceTimeZone.GetUtcOffset(date)).ToOffset(TimeZoneInfo.Utc.GetUtcOffset(date)).DateTime, DateTimeKind.Utc);
        }

        /// <summary>
        /// Finds where the current linear piece ends. That is the end of the key containing time,
        /// or the first key's beginning when time precedes all keys. It returns default(DateTime)
        /// when time is at or past every end, or when the lookup fails.
        /// </summary>
        private DateTime NextBreak(DateTime time)
        {
            try
            {
                // Where keys overlap, the first matching key in insertion order wins, as in
                // CurvatureForTime.
                var found = this._curveByTimeIntervalMap.Where(kv => kv.Key.Contains(time)).Select(kv => kv.Key).FirstOrDefault();

                if (found != null)
                {
                    return found.End;
                }
                else
                {
                    // time is in the middle none of time interval and time greater then max time
                    if (this._curveByTimeIntervalMap.All(kv => kv.Key.End <= time))
                    {
                        return default(DateTime);
                    }

                    // time is in the middle none of time interval and time smaller then min time
                    if (this._curveByTimeIntervalMap.All(kv => kv.Key.Beginning > time))
                    {
                            return this._curveByTimeIntervalMap.Select(kv => kv.Key.Beginning).First();
                    }

                    this._logger.Debug("unknow error at TimeCurvatureService.NextBreak(time:{0})", time.ToString());
                    return default(DateTime);
                }
            }
            catch (Exception)
            {
                return default(DateTime);
            }
        }

        public void AddDayBreak(DateTimeInterval interval)
        {
            this._daybreaks.Add(interval);
        }

        public void RemoveAllbreaks()
        {
            // The current map keeps the old day breaks until LoadTimeIntervals rebuilds it.
            this._daybreaks = new List<DateTimeInterval>();
        }

        public float CalculateHeightInPixels(DateTimeInterval interval, float pixelsInMinute)
        {
            return this.CalculateHeightInPixels(interval.Beginning, interval.End, pixelsInMinute);
        }

        public float CalculateHeightInPixels(DateTime start, DateTime end, float pixelsInMinute)
        {
            return this.CalculateHeightInPixels(start, end, pixelsInMinute, depth: 0);
        }

        public float CalculateHeightInPixels(DateTime start, DateTime end, float pixelsInMinute, int depth)
        {
            if (depth > MaxRecursionDepth)
            {
                this._logger.Error("The recursion limit exceed. The height is 0f for [{0}, {1}]", start, end);
                return 0f;
            }

            var interval = new DateTimeInterval(start, end);
            if (this.IsIntervalLinear(interval))
            {
                return this.CalculateLinearInterval(start, end, pixelsInMinute);
            }

            float result = 0.0f;
            DateTime nextBreakTime = this.NextBreak(start);
            // Example: keys start at 10:00 and the span is 9:30–10:30 at 2 px/min. The piece
            // 9:30–10:00 is in no key, so factor 1 gives 60 px, and 10:00–10:30 is measured by the
            // recursive call.
            result += this.CalculateLinearInterval(start, nextBreakTime, pixelsInMinute);
            result += this.CalculateHeightInPixels(nextBreakTime, end, pixelsInMinute, depth + 1);
            return result;
        }

        private float CalculateLinearInterval(DateTime start, DateTime end, float pixelsInMinute)
        {
            // The factor at start applies to the whole piece. For example, 90 minutes at 2 px per
            // minute with factor 0.5 gives 90 px.
            float curve = this.CurvatureForTime(start);
            var minutes = (end - start).TotalMinutes;
            return (float)(minutes * pixelsInMinute * curve);
        }
    }
}
