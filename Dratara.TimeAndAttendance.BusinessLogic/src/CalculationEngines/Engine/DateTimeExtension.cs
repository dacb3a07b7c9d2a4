/*
 * Extension helpers for minute-precision time arithmetic. RemoveSeconds rebuilds a DateTime from
 * year to minute, so seconds and all sub-second ticks are dropped and the result's Kind is
 * Unspecified. Minus, ToTimeSpan and WithTime build on it, so by default differences and times of
 * day are whole minutes. The Sum overloads add TimeSpans picked from a sequence, starting from
 * zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Engine
{
    public static class DateTimeExtension
    {
        public static DateTime RemoveSeconds(this DateTime target)
        {
            return new DateTime(
                target.Year,
                target.Month,
                target.Day,
                target.Hour,
                target.Minute,
                0);
        }

        public static DateTime? RemoveSeconds(this DateTime? target)
        {
            if (target == null)
            {
                return null;
            }

            return new DateTime(target.Value.Year, target.Value.Month, target.Value.Day, target.Value.Hour,
                target.Value.Minute, 0);
        }
        
        public static DateTime WithTime(this DateTime target, DateTime time, bool withoutSeconds = true)
        {
            var seconds = withoutSeconds ? 0 : time.Second;
            // The date comes from target and the hour and minute from time; milliseconds are
            // always dropped, e.g. a 13:45:30 time gives 13:45:00 unless withoutSeconds is false.
            return new DateTime(target.Year, target.Month, target.Day, time.Hour, time.Minute, seconds);
        }
        
        public static TimeSpan Minus(this DateTime target, DateTime date, bool withoutSeconds = true)
        {
            // Both sides are truncated before subtracting, so 08:00:50 minus 07:59:10 gives 1
            // minute, not 1 minute 40 seconds.
            return withoutSeconds ? target.RemoveSeconds() - date.RemoveSeconds() : target - date;
        }

        public static TimeSpan Minus(this DateTime? target, DateTime date, bool withoutSeconds = true)
        {
            // A null target counts as no time at all rather than an error.
            return target == null ? TimeSpan.Zero : target.Value.Minus(date, withoutSeconds);
        }
        
        public static TimeSpan Sum<TSource>(this IEnumerable<TSource> source,  Func<TSource, TimeSpan> selector)
        {
            return source.Select(selector).Aggregate(TimeSpan.Zero, (t1, t2) => t1 + t2);
        }
 
        public static TimeSpan Sum<TSource>(this IEnumerable<TSource> source,  Func<TSource, TimeSpan?> selector)
        {
            // Null selected values add nothing, and an empty sequence sums to TimeSpan.Zero.
            return source.Select(selector).Aggregate(TimeSpan.Zero, (t1, t2) => t1 + (t2 ?? TimeSpan.Zero));
        }
        
        public static TimeSpan ToTimeSpan(this DateTime? target)
        {
            return target == null ? TimeSpan.Zero : target.Value.RemoveSeconds().TimeOfDay;
        }
    }
}
