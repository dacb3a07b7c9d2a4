/*
 * Closes the current attendance period for an exit-on-demand day and sets its length. The end is
 * the next period's start or, if there is none, the planned day end. The duration is the trimmed
 * end minus the trimmed start, never negative.
 */
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.WorkTimeCalculators
{
    public class WorkTimeCalculatorExitOnDemand : WorkTimeCalculatorBase, IWorkTimeCalculator
    {
        public void CalculateWorkTime(List<TaEvent> AllWorkPeriodEventsList)
        {
            if (NextAttendancePeriod != null)
            {
                ThisAttendancePeriod.EndDate = NextAttendancePeriod.StartDate;
            }
            else
            {
                ThisAttendancePeriod.EndDate = PlannedDayEnd;
            }
            if (WorkDayDef.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Flexible)
            {
                // On a flexible schedule, a period starting after the defined end of work is
                // collapsed to zero length.
                if (ThisAttendancePeriod.StartDate > WorkDayDef.WorkDayDef.EndWork) ThisAttendancePeriod.EndDate =  ThisAttendancePeriod.StartDate;
            }
 
            // Set to the planned end regardless of where this period actually ended.
            LastExitAfterRounding = PlannedDayEnd;
            // Example: a trimmed start of 16:00 and a trimmed end of 15:00 give -1h, which is
            // stored as zero. If either side is null the difference is null, the comparison is
            // false, and zero is stored too.
            System.TimeSpan? timeRes = SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate) - SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate);
            ThisAttendancePeriod.TimePeriod = timeRes > System.TimeSpan.Zero ? timeRes : System.TimeSpan.Zero;
            ThisAttendancePeriod.CalcTimePeriod = System.TimeSpan.Zero;
        }
        
    }
}
