/*
 * Rounds clock-in and clock-out times onto a grid of precision minutes within the hour, dropping
 * seconds. Margin is the number of minutes past a grid line that a begin time may be before it
 * moves up, and how near the next line an end time must be to move up.
 */
#region

using System;

#endregion

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Engine
{
    public class TaRoundingHelper
    {
        public static DateTime RoundBeginDateTime(DateTime workDateTime, int precision, int margin)
        {
            // Only the minute within the hour is used, so grid lines restart each hour, e.g.
            // precision 25 gives :00, :25 and :50; a precision of zero throws
            // DivideByZeroException.
            var workingTimeMinutes = workDateTime.TimeOfDay.Minutes;
            var multiplesOfPrecision =
                (int)Math.Floor(workingTimeMinutes / (double)precision) * precision; //multiples of precision
            var exceedingTimeFromPrecision = workingTimeMinutes % precision;
            var minStart = new DateTime(workDateTime.Year, workDateTime.Month, workDateTime.Day, workDateTime.Hour,
                multiplesOfPrecision, 0);
            // Example: 08:07 with precision 15 and margin 5 gives grid 08:00 and excess 7, which
            // is above 5, so the result is 08:15; 08:04 stays 08:00.
            if (exceedingTimeFromPrecision > margin)
                return minStart.AddMinutes(precision);
            return minStart;
        }

        public static DateTime RoundEndDateTime(DateTime workDateTime, int precision, int margin)
        {
            var workingTimeMinutes = workDateTime.TimeOfDay.Minutes;
            var multiplesOfPrecision =
                (int)Math.Floor(workingTimeMinutes / (double)precision) * precision; //multiples of precision
            var exceedingTimeFromPrecision =
                precision - workingTimeMinutes % precision; //exceed time from multiples of precise
            var maxEnd = new DateTime(workDateTime.Year, workDateTime.Month, workDateTime.Day, workDateTime.Hour,
                multiplesOfPrecision, 0);
            // Example: precision 15, margin 5: 16:52 is 8 minutes from 17:00, so it rounds down to
            // 16:45, while 16:57 is 3 away and gives 17:00; an exact 17:00 has distance 15 and
            // stays unless margin is 15 or more.
            if (exceedingTimeFromPrecision > margin)
                return maxEnd;
            return maxEnd.AddMinutes(precision);
        }

        public static DateTime RoundDateTime(DateTime workDateTime, int precision, int margin, bool isBegin)
        {
            return isBegin ? RoundBeginDateTime(workDateTime, precision, margin) : RoundEndDateTime(workDateTime, precision, margin);
        }
    }
}
