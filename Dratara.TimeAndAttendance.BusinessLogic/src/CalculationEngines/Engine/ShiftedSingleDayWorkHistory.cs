/*
 * Passes the work day, attendance items and holidays straight to BaseSingleDayWorkHistory and adds
 * nothing; SingleDayWorkHistoryFactory creates it for Shifted working time.
 */
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Engine
{
    public class ShiftedSingleDayWorkHistory : BaseSingleDayWorkHistory
    {
        public ShiftedSingleDayWorkHistory(TaWorkDay workDay, IList<TaAttendancePeriodItem> attendancePeriodItems,
            List<TaHoliday> holidays) : base(workDay, attendancePeriodItems, holidays)
        {
        }
    }
}
