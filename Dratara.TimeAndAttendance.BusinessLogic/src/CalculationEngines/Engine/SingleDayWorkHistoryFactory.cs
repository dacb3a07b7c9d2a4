/*
 * Chooses the single-day work history class from the working time type of
 * workDay.WorkDayDefOryginal and passes the work day, attendance items and holidays to its
 * constructor unchanged. Fixed, Flexible and Shifted each get their own class.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngine.Calculators.SingleDayWorkHistory;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Engine
{
    public class SingleDayWorkHistoryFactory
    {
        public static ISingleDayWorkHistory Create(TaWorkDay workDay, IList<TaAttendancePeriodItem> attendancePeriodItems,
            List<TaHoliday> holidays)
        {
            switch (workDay.WorkDayDefOryginal.WorkingTimeType)
            {
                case TaWorkingTimeType.Fixed:
                    return new FixedSingleDayWorkHistory(workDay, attendancePeriodItems, holidays);
                case TaWorkingTimeType.Flexible:
                    return new FlexibleSingleDayWorkHistory(workDay, attendancePeriodItems, holidays);
                case TaWorkingTimeType.Shifted:
                    return new ShiftedSingleDayWorkHistory(workDay, attendancePeriodItems, holidays);
                default:
                    // Any other enum value, including one added later without a case here, fails
                    // with a plain Exception instead of a default history.
                    throw new Exception("Unknown work time type for single day work history");
            }
        }
    }
}
