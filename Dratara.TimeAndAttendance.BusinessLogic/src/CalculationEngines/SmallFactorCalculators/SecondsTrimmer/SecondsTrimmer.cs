using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer
{
    /// <summary>
    /// Static class containing functions to trim seconds from Dates and TimeSpans to 0.
    /// </summary>
    public static class SecondsTrimmer
    {
        /// <summary>
        /// Trims DateTimes to Zero on Seconds and Milliseconds
        /// </summary>
        /// <param name="datenullable">Nullable DateTime to Trim</param>
        /// <returns>Nullable DateTime identical to the Original but with Seconds Set to 0</returns>
        public static DateTime? TrimSeconds(DateTime? datenullable)
        {
            // The rebuilt value keeps only year to minute, so milliseconds are dropped too and
            // Kind becomes Unspecified. Example: 10:15:42.500 becomes 10:15:00.
            return datenullable != null ? new DateTime(datenullable.Value.Year, datenullable.Value.Month, datenullable.Value.Day, datenullable.Value.Hour, datenullable.Value.Minute, 0) : (DateTime?) null;
        }

        /// <summary>
        /// Trims a TimeSpans to Zero on Seconds and Milliseconds
        /// </summary>
        /// <param name="timeSpan">TimeSpan to Trim</param>
        /// <returns>TimeSpan identical to the Original but with Seconds Set to 0</returns>
        internal static TimeSpan TrimSeconds(this TimeSpan? timeSpan)
        {
            // Ticks under one minute are dropped and null becomes zero. For a negative span each
            // part truncates toward zero, so -1:30:45 becomes -1:30:00.
            return timeSpan != null ? new TimeSpan(timeSpan.Value.Days, timeSpan.Value.Hours, timeSpan.Value.Minutes, 0) : TimeSpan.Zero;
        }
    }
}
