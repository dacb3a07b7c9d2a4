/*
 * Flexible variant of a single-day work history that adds nothing to its base class; the
 * constructor hands the work day, its attendance period items and the holidays straight to
 * BaseSingleDayWorkHistory.
 */
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Engine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngine.Calculators.SingleDayWorkHistory
{
    public class FlexibleSingleDayWorkHistory : BaseSingleDayWorkHistory
    {
        public FlexibleSingleDayWorkHistory(TaWorkDay workDay, IList<TaAttendancePeriodItem> attendancePeriodItems, List<TaHoliday> holidays) : base(workDay, attendancePeriodItems, holidays)
        {
        }
    }
}
