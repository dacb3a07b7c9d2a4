/*
 * Plain result record for one employee over a time range. It holds a calendar, an attendance type,
 * and durations such as calendar, calculated and raw time, delays, early exits, Sunday and holiday
 * time, night hours and overtime.
 */
using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class TaSumResultRecord
    {
        #region Employee

        public TaEmployee Employee { get; set; }

        #endregion

        #region FromTime, ToTime

        public DateTime FromTime { get; set; }
        public DateTime ToTime { get; set; }

        #endregion

        #region Calendar

        public TaCalendar Calendar { get; set; }

        #endregion

        #region DataTableIdx

        /// <summary>
        /// The only nullable member; the TimeSpan members are value types that start at
        /// TimeSpan.Zero, so an unset duration reads as zero rather than missing.
        /// </summary>
        public int? DataTableIdx { get; set; }

        #endregion


        #region AttendanceType

        public TaAttendancePeriod AttendanceType { get; set; }

        #endregion

        #region CalendarTimePeriod

        public TimeSpan CalendarTimePeriod { get; set; }

        #endregion

        #region CalcTimePeriod

        public TimeSpan CalcTimePeriod { get; set; }

        #endregion

        #region TimePeriod

        public TimeSpan TimePeriod { get; set; }

        #endregion

        #region Delays

        public TimeSpan Delays { get; set; }

        #endregion

        #region EarlierExits

        public TimeSpan EarlierExits { get; set; }

        #endregion

        #region SunAndHolidaysTotal

        public TimeSpan SunAndHolidaysTotal { get; set; }

        #endregion

        #region SunAndHolidaysToWorkTime

        public TimeSpan SunAndHolidaysToWorkTime { get; set; }

        #endregion

        #region nightHours

        public TimeSpan NightHours { get; set; }

        #endregion

        #region nightHoursTotal

        public TimeSpan NightHoursTotal { get; set; }

        #endregion

        #region Overtime

        public TimeSpan Overtime { get; set; }

        #endregion


    }
}
