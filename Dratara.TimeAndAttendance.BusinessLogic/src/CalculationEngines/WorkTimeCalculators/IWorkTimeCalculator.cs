using System;
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.WorkTimeCalculators
{
    /// <summary>
    /// Holds the state one calculation step works on: a work day definition, the current attendance
    /// period item and its neighbours, and the boundary times derived for that day.
    /// </summary>
    public interface IWorkTimeCalculator
    {
        /// <summary>
        /// Work day definition
        /// </summary>
        Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaWorkDay WorkDayDef { get; set; }
        /// <summary>
        /// Previous Attendance Period Item. 
        /// </summary>
        Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaAttendancePeriodItem PreviousAttendancePeriod { get; set; }
        /// <summary>
        /// Current Attendance Period Item. 
        /// </summary>
        Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaAttendancePeriodItem ThisAttendancePeriod { get; set; }
        /// <summary>
        /// Next Attendance Period Item. 
        /// </summary>
        Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaAttendancePeriodItem NextAttendancePeriod { get; set; }        
        /// <summary>
        /// Planned Day End
        /// </summary>
        System.DateTime PlannedDayEnd { get; set; }
        /// <summary>
        /// Planned Day End with overtime
        /// </summary>
        System.DateTime PlannedDayEndWithOvertimes { get; set; }
        /// <summary>
        /// last existBeforeMealBrake after rounding
        /// </summary>
        System.DateTime LastExitAfterRounding { get; set; }
        /// <summary>
        /// Is Before Meal Brake has been Interrupted by WSZ.
        /// </summary>
        bool IsTheBreakInterruptedByWSZ { get; set; }
        /// <summary>
        /// first entryItem after rounding
        /// </summary>
        System.DateTime FirstEntryAfterRounding { get; set; }
        /// <summary>
        /// Indication if Item is within paidBreak
        /// </summary>
        bool IsItemWithinPaidBreak { get; set; }
        /// <summary>
        /// Indication if Item is within fixed overtime
        /// </summary>
        bool IsItemWithinFixedOvertime { get; set; }
        /// <summary>
        /// Fixed overtime end date
        /// </summary>
        System.DateTime FixedOvertimeEndDate { get; set; }
        /// <summary>
        /// Computes worked time from the given events using the properties set on this instance, so
        /// those properties should be assigned before the call. Planned day end, overtime end, paid
        /// break and rounded first entry and last exit are exposed as properties and can change
        /// between calls.
        /// </summary>
        void CalculateWorkTime(List<BusinessObjects.TaEvent> AllWorkPeriodEventsList);
    }
}
