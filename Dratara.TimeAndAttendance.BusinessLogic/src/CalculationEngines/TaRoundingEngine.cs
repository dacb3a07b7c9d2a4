namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    using System;

    /// <summary>
    /// Contains static methods for rounding attendances
    /// </summary>
    public class TaRoundingEngine
    {
        #region Public methods

        /// <summary>
        /// Rounds end work date time based on precision and margin
        /// </summary>
        /// <param name="workDateTime">Work date time</param>
        /// <param name="precision">
        /// Minutes in which the to round time
        /// </param>
        /// <param name="margin">
        /// Margin in minutes in which the to round time
        /// </param>
        /// <returns>
        /// Rounded time
        /// </returns>
        public static DateTime RoundEndWorkDateTime(DateTime workDateTime, int precision, int margin)
        {
            // Only the minute of the hour is used; seconds are discarded by the DateTime built
            // below.
            int minutesInHour = workDateTime.TimeOfDay.Minutes;
            int precisionCount = (int)Math.Floor(minutesInHour / (double)precision);

            int minsForPrecision = precisionCount * precision;
            // Minutes remaining up to the next precision step; on an exact step this equals the
            // full precision, e.g. minute 30 with precision 15 gives 15.
            int timeToCurrentPrecision = precision - (minutesInHour % precision);

            DateTime roundedTime;

            // Rounds up when close enough to the next step. Example: 16:52, precision 15, margin
            // 10 gives 8 left, so 17:00; 16:44 gives 1 left, so 16:45 with margin 0 not applying.
            // A zero precision throws on the modulo.
            if (timeToCurrentPrecision <= margin)
            {
                roundedTime = new DateTime(workDateTime.Year, workDateTime.Month, workDateTime.Day, workDateTime.Hour, minsForPrecision, 0);
                // AddMinutes carries past the hour, so 16:52 becomes 17:00 rather than an invalid
                // minute 60.
                roundedTime = roundedTime.AddMinutes(precision);
            }
            else
            {
                roundedTime = new DateTime(workDateTime.Year, workDateTime.Month, workDateTime.Day, workDateTime.Hour, minsForPrecision, 0);
            }

            return roundedTime;
        }

        /// <summary>
        /// Rounds begin work date time based on precision and margin
        /// </summary>
        /// <param name="workDateTime">Work date time</param>
        /// <param name="precision">Minutes in which the to round time</param>
        /// <param name="margin">Margin in minutes in which the to round time</param>
        /// <param name="precisionUsed">Output flag identifies if precission was used for rounding</param>
        /// <returns>Rounded time</returns>
        public static DateTime RoundBeginWorkDateTime(DateTime workDateTime, int precision, int margin, ref bool precisionUsed)
        {
            int minutesInHour = workDateTime.TimeOfDay.Minutes;
            int precisionCount = (int)Math.Floor(minutesInHour / (double)precision);

            int minsForPrecision = precisionCount * precision;
            // Minutes past the last step. Example: 08:07, precision 15, margin 5 gives 7, over the
            // margin, so 08:15 with precisionUsed true; 08:03 gives 3, so 08:00 with false.
            int timeOutOfPrecision = (minutesInHour % precision);

            DateTime roundedTime;

            // Within the margin the time falls back to the step before, treating a slightly late
            // arrival as on time.
            if (timeOutOfPrecision <= margin)
            {
                roundedTime = new DateTime(
                    workDateTime.Year, 
                    workDateTime.Month, 
                    workDateTime.Day, 
                    workDateTime.Hour, 
                    minsForPrecision,
                    0);

                precisionUsed = false;
            }
            else
            {
                roundedTime = new DateTime(
                    workDateTime.Year, 
                    workDateTime.Month, 
                    workDateTime.Day, 
                    workDateTime.Hour, 
                    minsForPrecision,
                    0);

                roundedTime = roundedTime.AddMinutes(precision);
                precisionUsed = true;
            }

            return roundedTime;
        }

        #endregion
    }
}
