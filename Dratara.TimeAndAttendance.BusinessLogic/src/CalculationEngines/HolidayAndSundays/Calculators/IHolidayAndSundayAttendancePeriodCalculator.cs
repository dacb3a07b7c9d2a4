/*
 * Holds period and work bounds as nullable times beside a non-nullable holiday or Sunday start,
 * and returns two nullable spans, one for the holiday or Sunday period and one for its work time.
 */
using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays.Calculators
{
    public interface IHolidayAndSundayAttendancePeriodCalculator
    {
        DateTime? StartPeriod { get; set; }
        DateTime? EndPeriod { get; set; }
        DateTime? StartWork { get; set; }
        DateTime? EndWork { get; set; }

        DateTime StartHolidayOrSunday { get; set; }

        TimeSpan? CalcTimePeriod { get; set; }
        TimeSpan? CalculateHolidayAndSundayPeriod();
        TimeSpan? CalculateHolidayAndSundayWorkTimePeriod();
    }
}
