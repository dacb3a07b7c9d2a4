/*
 * Computes where time ranges intersect and how long those intersections last. The single-range
 * GetOverlapDateTimeRange clips a period to a pattern, the list form runs it once per pattern, and
 * ToTimeSpan sums the lengths after passing both ends through RemoveSeconds, counting null or
 * inverted ranges as zero. GetDateTimeRange builds a range on a given day from two clock times.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Engine
{
    public static class DateTimeRangeHelper
    {
        public static TimeSpan GetOverlapTimeSpan(DateTimeRange pattern, DateTimeRange period)
        {
            return GetOverlapDateTimeRange(pattern, period).ToTimeSpan();
        }

        public static TimeSpan GetOverlapTimeSpan(List<DateTimeRange> patterns, DateTimeRange period)
        {
            if (patterns == null || !patterns.Any())
                return TimeSpan.Zero;

            return GetOverlapDateTimeRange(patterns, period).ToTimeSpan();
        }

        public static DateTimeRange GetOverlapDateTimeRange(
            DateTimeRange patternPeriod, DateTimeRange period)
        {
            // Ranges that only touch count as no overlap and return null, e.g. a period ending
            // 08:00 against a pattern starting 08:00.
            if (period.Start >= patternPeriod.End || period.End <= patternPeriod.Start)
                return null;
            // This returns the pattern instance itself, not a new range, so a caller that changes
            // the result also changes the pattern.
            if (period.Start <= patternPeriod.Start && period.End >= patternPeriod.End)
                return patternPeriod;
            return new DateTimeRange
            {
                Start = period.Start <= patternPeriod.Start ? patternPeriod.Start : period.Start,
                End = period.End >= patternPeriod.End ? patternPeriod.End : period.End
            };
        }

        private static List<DateTimeRange> GetOverlapDateTimeRange(List<DateTimeRange> patterns, DateTimeRange period)
        {
            var overlapDateTimeRange = new List<DateTimeRange>();

            if (patterns == null || !patterns.Any() || period == null)
                return overlapDateTimeRange;

            // Patterns that miss the period add null entries, which ToTimeSpan counts as zero;
            // time shared by two overlapping patterns is counted once for each pattern.
            foreach (var pattern in patterns) overlapDateTimeRange.Add(GetOverlapDateTimeRange(pattern, period));

            return overlapDateTimeRange;
        }

        public static DateTimeRange GetDateTimeRange(DateTime day, DateTime timeFrom, DateTime timeTo)
        {
            var date = day.Date;
            // When the To time of day is not after the From time, the end moves one day forward,
            // e.g. 22:00 and 06:00 on day D give D 22:00 to D+1 06:00, and equal times give a
            // 24-hour range.
            if (timeFrom.TimeOfDay < timeTo.TimeOfDay)
                return new DateTimeRange(date.WithTime(timeFrom, true), date.WithTime(timeTo, true));
            return new DateTimeRange(date.WithTime(timeFrom, true), date.WithTime(timeTo, true).AddDays(1));
        }

        public static TimeSpan ToTimeSpan(this DateTimeRange range)
        {
            if (range == null || range.Start >= range.End)
                return TimeSpan.Zero;
            return range.End.RemoveSeconds() - range.Start.RemoveSeconds();
        }

        private static TimeSpan ToTimeSpan(this List<DateTimeRange> ranges)
        {
            var result = TimeSpan.Zero;
            if (ranges == null || !ranges.Any())
                return TimeSpan.Zero;
            foreach (var range in ranges)
            {
                var timeSpan = ToTimeSpan(range);
                result += timeSpan;
            }

            return result;
        }
    }
}
