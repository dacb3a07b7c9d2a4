/*
 * Sets the end, the raw duration and the calculated duration of a standard attendance period item
 * from its neighbouring periods and the day's events. Paid breaks, final exits and rounding on the
 * neighbouring periods decide whether the calculated time stays zero or comes from the inherited
 * CalculateTimePeriod. A finally block caps the result at MaxCalcTimePeriod on every path.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.WorkTimeCalculators
{
    public class WorkTimeCalculatorStandard : WorkTimeCalculatorBase, IWorkTimeCalculator
    {
        public void CalculateWorkTime(List<TaEvent> AllWorkPeriodEventsList)
        {
            // The try/finally applies the cap even after the early return below.
            try
            {
                // An open period, one with a null or MinValue end, is closed at the next period's
                // start. Without a next period it stays open.
                if (ThisAttendancePeriod != null && (ThisAttendancePeriod.EndDate == null || ThisAttendancePeriod.EndDate == DateTime.MinValue))
                {
                    if (NextAttendancePeriod != null)
                    {
                        ThisAttendancePeriod.EndDate = NextAttendancePeriod.StartDate;
                    }
                }

                // Whether this item's event is the final exit is judged against the full event
                // list of the work period.
                var _is_final_exit = AttendancePeriodHelper.IsFinalExit(ThisAttendancePeriod.EventId, AllWorkPeriodEventsList);


                // A paid break that no WSZ period interrupts runs to the end of its interval.
                if (IsItemWithinPaidBreak && !IsTheBreakInterruptedByWSZ)
                {
                    ThisAttendancePeriod.EndDate = ThisAttendancePeriod.IntervalEnd;
                }

                
                // Items with predefined code OWR get zero calculated time here.
                if (ThisAttendancePeriod.AttendancePeriod.PredefinedCode == "OWR")
                {
                    ThisAttendancePeriod.TimePeriod = ThisAttendancePeriod.EndDate - ThisAttendancePeriod.StartDate;
                    ThisAttendancePeriod.CalcTimePeriod = TimeSpan.Zero;
                }

                // A final exit followed by a rounded period is treated as not final, so it is
                // counted normally. Without a next period the exit stays final.
                if (_is_final_exit && NextAttendancePeriod != null && (NextAttendancePeriod.IsRounded != null && NextAttendancePeriod.IsRounded == true))
                {
                    _is_final_exit = false;
                }

                // Seconds are dropped before subtracting, so 08:00:45 to 12:00:10 gives exactly 4
                // hours.
                ThisAttendancePeriod.TimePeriod = SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate) - SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate);
                // Read before any branch, for use at the end of the method.
                var _is_previous_final_exit = PreviousAttendancePeriod != null && AttendancePeriodHelper.IsFinalExit(PreviousAttendancePeriod.EventId, AllWorkPeriodEventsList);


                if (NextAttendancePeriod != null)
                {
                    // A next period with RoundType 1 leaves this item with zero calculated time
                    // and skips the remaining steps.
                    if (NextAttendancePeriod.RoundType != null && NextAttendancePeriod.RoundType == 1)
                    {
                        ThisAttendancePeriod.CalcTimePeriod = TimeSpan.Zero;
                        return;
                    }
                }


                // Only non-final items get a computed value.
                if (!_is_final_exit)
                {
                    CalculateTimePeriod();
                }
                else
                {
                    // A final exit keeps its raw duration only when IsRounded is true; false or
                    // null both reset it to zero.
                    if (ThisAttendancePeriod.IsRounded != null)
                    {
                        if (ThisAttendancePeriod.IsRounded == false)
                        {
                            ThisAttendancePeriod.TimePeriod = TimeSpan.Zero;
                        }
                    }
                    else {
                        ThisAttendancePeriod.TimePeriod = TimeSpan.Zero;
                    }

                    // A final exit never contributes calculated time.
                    ThisAttendancePeriod.CalcTimePeriod = TimeSpan.Zero;
                }

                // After a previous final exit, an item whose IntervalBegin is set contributes no
                // calculated time.
                if (_is_previous_final_exit)
                {
                    if (ThisAttendancePeriod.IntervalBegin > DateTime.MinValue)
                    {
                        ThisAttendancePeriod.CalcTimePeriod = TimeSpan.Zero;
                    }

                }
            }
            finally
            {
                // A null cap or a null calculated time leaves the value unchanged. Otherwise the
                // value is capped, so 9 hours against a maximum of 8 hours becomes 8 hours.
                ThisAttendancePeriod.CalcTimePeriod = ThisAttendancePeriod.MaxCalcTimePeriod.HasValue &&
                                                      ThisAttendancePeriod.CalcTimePeriod > ThisAttendancePeriod.MaxCalcTimePeriod
                    ? ThisAttendancePeriod.MaxCalcTimePeriod
                    : ThisAttendancePeriod.CalcTimePeriod;
            }
        }

    }
}
