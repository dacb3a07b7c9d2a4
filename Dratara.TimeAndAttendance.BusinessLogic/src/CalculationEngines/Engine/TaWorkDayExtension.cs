/*
 * Reads switches from a work day's definition so the calculation knows which options apply.
 * Time-based options count as on when the configured value is later than DateTime.MinValue, and a
 * null day or definition makes most checks false. IsBeginRoundingOn and IsEndRoundingOn need a
 * non-null day and definition.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

#endregion

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Engine
{
    public static class TaWorkDayExtension
    {
        public static bool IsBeginRoundingOn(this TaWorkDay taWorkDay)
        {
            return taWorkDay.WorkDayDef.BeginWorkPrecisionEnabled;
        }

        public static bool IsEndRoundingOn(this TaWorkDay taWorkDay)
        {
            return taWorkDay.WorkDayDef.EndWorkPrecisionEnabled;
        }

        public static bool IsFixedOvertimesOn(this TaWorkDay taWorkDay)
        {
            // Type 0 with at least one overtime entry counts as fixed; IsFlexibleOvertimesOn runs
            // the same test with type 1, so the two never hold at once.
            if (taWorkDay?.WorkDayDef?.OvertimeCalcType == 0
                && taWorkDay.WorkDayDef?.Overtimes != null)
                return taWorkDay.WorkDayDef.Overtimes.Any();

            return false;
        }

        public static bool IsFlexibleOvertimesOn(this TaWorkDay taWorkDay)
        {
            if (taWorkDay?.WorkDayDef?.OvertimeCalcType == 1
                && taWorkDay.WorkDayDef?.Overtimes != null)
                return taWorkDay.WorkDayDef.Overtimes.Any();
            return false;
        }

        public static bool IsEarlierEntryTimeOn(this TaWorkDay taWorkDay)
        {
            return taWorkDay?.WorkDayDef?.EarlierEntryTime > DateTime.MinValue;
        }

        public static bool IsLaterExitTimeOn(this TaWorkDay taWorkDay)
        {
            return taWorkDay?.WorkDayDef?.LaterExitTime > DateTime.MinValue;
        }

        public static bool IsDelayAfterTimeOptionOn(this TaWorkDay taWorkDay)
        {
            return taWorkDay?.WorkDayDef?.DelayAfterTime > DateTime.MinValue;
        }

        public static bool IsEarlierExitOptionOn(this TaWorkDay taWorkDay)
        {
            return taWorkDay?.WorkDayDef?.EarlierExitBeforeTime > DateTime.MinValue;
        }

        public static bool IsSundayOrHoliday(this TaWorkDay taWorkDay, List<TaHoliday> holidays)
        {
            // A holiday matches only when its HolidayDate equals WorkDayDate exactly, time of day
            // included; a null holidays list throws ArgumentNullException.
            var isHoliday = holidays.FirstOrDefault(f => f.HolidayDate.Equals(taWorkDay?.WorkDayDef?.WorkDayDate)) != null;
            var isItSunday = taWorkDay?.WorkDayDef?.WorkDayDate.DayOfWeek == DayOfWeek.Sunday;
            return isItSunday || isHoliday;
        }

        public static bool IsNightTimeOptionOn(this TaWorkDay taWorkDay)
        {
            // The comparison with true turns a null day, definition or flag into false.
            return taWorkDay?.WorkDayDef?.NightTimeAllwaysZero == true;
        }
    }
}
