/*
 * Sets the end and duration of an attendance period item for a duty exit that closes the day. The
 * end defaults to the planned day end. For fixed working time, a start that falls after the end of
 * work gets a different end. Fixed overtime can move the end again. Durations drop seconds before
 * subtracting, are floored at zero, and are then passed to the inherited CalculateTimePeriod.
 */
using System;
using System.Collections.Generic;

using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.WorkTimeCalculators
{
    public class WorkTimeCalculatorDutyExitWithClose : WorkTimeCalculatorBase, IWorkTimeCalculator
    {
        public void CalculateWorkTime(List<TaEvent> AllWorkPeriodEventsList)
        {
            // The planned day end is the default; the branches below may replace it.
            ThisAttendancePeriod.EndDate = PlannedDayEnd;

            if (WorkDayDef.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Fixed)
            {
                // A start after EndWork means the exit falls outside the planned working hours.
                if (ThisAttendancePeriod.StartDate > WorkDayDef.WorkDayDef.EndWork)
                {
                    // If the day definition starts and ends on the same date, the end equals the
                    // start, which gives a zero-length period.
                    if (WorkDayDef.WorkDayDef.DayDefBegin.Date.Equals(WorkDayDef.WorkDayDef.DayDefEnd.Date))
                    {
                        ThisAttendancePeriod.EndDate = ThisAttendancePeriod.StartDate;
                    }
                    else
                    {
                        // For a day that spans midnight, the end is EndWork's hour and minute on
                        // DayDefEnd's date, with seconds at zero. For example, EndWork 06:00 on a
                        // night shift gives an end of 06:00 on the following date.
                        var datePart = WorkDayDef.WorkDayDef.DayDefEnd.Date;
                        var timePart = WorkDayDef.WorkDayDef.EndWork;
                        var EndWorkDateTime = new DateTime(
                            datePart.Year,
                            datePart.Month,
                            datePart.Day,
                            timePart.Hour,
                            timePart.Minute,
                            0);
                        ThisAttendancePeriod.EndDate = EndWorkDateTime;
                    }

                }
            }

            // Set to the planned day end whichever branch ran above.
            LastExitAfterRounding = PlannedDayEnd;

            TimeSpan? _timePeriod = SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate) - SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate);

            // A negative difference becomes zero, and so does a null one, because a lifted
            // comparison with null is false.
            ThisAttendancePeriod.TimePeriod = _timePeriod > TimeSpan.Zero ? _timePeriod : TimeSpan.Zero;
            // OvertimeCalcType 1 is excluded. For any other type, an item inside fixed overtime
            // ends at FixedOvertimeEndDate and its duration is recomputed.
            if (IsItemWithinFixedOvertime && WorkDayDef.WorkDayDef.OvertimeCalcType != 1)
            {
                ThisAttendancePeriod.EndDate = FixedOvertimeEndDate;
                _timePeriod = SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate) - SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate);
                ThisAttendancePeriod.TimePeriod = _timePeriod > TimeSpan.Zero ? _timePeriod : TimeSpan.Zero;
                CalculateTimePeriod();
                // Returning here keeps CalculateTimePeriod from running a second time.
                return;
            }

            CalculateTimePeriod();
        }

    }
}
