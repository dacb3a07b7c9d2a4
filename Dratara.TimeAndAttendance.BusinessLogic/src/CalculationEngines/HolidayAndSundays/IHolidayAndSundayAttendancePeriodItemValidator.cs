using System;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays
{
    /// <summary>
    /// The inputs are settable properties, and the checks take no parameters. GetStartPeriod and
    /// GetEndPeriod return DateTime?, so callers must handle null.
    /// </summary>
    public interface IHolidayAndSundayAttendancePeriodItemValidator
    {
        /// <summary>
        /// Default date for WH (Sundays and Holidays) count
        /// </summary>
        DateTime StartSundayOrHoliday { get; set; }
        /// <summary>
        /// Gets or sets WorkPeriod (history of work from EmployeeNumber to Employee number + from activation to deactivation)
        /// </summary>
        TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Attendance period item.
        /// </summary>
        TaAttendancePeriodItem AttendancePeriodItem { get; set; }
        /// <summary>
        /// Checks if the attendance period is valid (or partially valid).
        /// </summary>
        bool IsAttendancePeriodValidInTermsOfHolidayAndSundays();
        /// <summary>
        /// Gets the start period - first day of 24h valid Sunday or Holiday.
        /// </summary>
        DateTime? GetStartPeriod();
        /// <summary>
        /// Gets end period - the latest day of 24h valid Sunday or Holiday.
        /// </summary>
        DateTime? GetEndPeriod();
        /// <summary>
        /// The date is passed as a parameter, so any day can be checked, not only the current
        /// item's.
        /// </summary>
        bool IsHoliday(DateTime date);
    }
}
