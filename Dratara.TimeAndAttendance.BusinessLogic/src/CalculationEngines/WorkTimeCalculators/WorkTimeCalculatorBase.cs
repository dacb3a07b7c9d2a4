/*
 * Works out how much of one attendance period counts as work time, and writes the result into
 * ThisAttendancePeriod as CalcTimePeriod with StartCalculationDateTime and EndCalculationDateTime.
 * The caller fills the public properties first: the work day definition, the current period with
 * its neighbours, the rounded first entry and last exit, and the planned day ends.
 * CalculateTimePeriod then builds a working window from GetStartWork and GetEndWork and moves its
 * end across midnight or to the planned ends where needed. DoCalculateWorkTimePeriod then places
 * the period against that window and clips it. Every duration is the difference of two values
 * passed through SecondsTrimmer.TrimSeconds.
 */
using System;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.WorkTimeCalculators
{
    /// <summary>
    /// Holds the inputs for one calculation as settable properties, so one instance can be filled
    /// and run once per period. LastExitAfterRounding is also changed by the calculation itself.
    /// </summary>
    public abstract class WorkTimeCalculatorBase
    {
        public TaWorkDay WorkDayDef { get; set; }
        public TaAttendancePeriodItem ThisAttendancePeriod { get; set; }
        public TaAttendancePeriodItem NextAttendancePeriod { get; set; }
        public TaAttendancePeriodItem PreviousAttendancePeriod { get; set; }
        /// <summary>
        /// DateTime.MinValue means unset. DoCalculateWorkTimePeriod then writes PlannedDayEnd here,
        /// and the new value stays for later calls on the same instance.
        /// </summary>
        public DateTime LastExitAfterRounding { get; set; }
        /// <summary>
        /// A value later than the planned start moves the window start forward in GetStartWork. An
        /// earlier value or MinValue leaves the start as it is.
        /// </summary>
        public DateTime FirstEntryAfterRounding { get; set; }
        public DateTime PlannedDayEnd { get; set; }
        /// <summary>
        /// The window end is never set earlier than this value, unless a non-fixed day with
        /// overtimes replaces the end with DayDefEnd.
        /// </summary>
        public DateTime PlannedDayEndWithOvertimes { get; set; }
        /// <summary>
        /// When true, a period that is not counted as work time is still calculated instead of
        /// being set to zero.
        /// </summary>
        public bool IsItemWithinPaidBreak { get; set; }
        public bool IsTheBreakInterruptedByWSZ { get; set; }
        /// <summary>
        /// Lets overtime before the fixed start, or before FixedOvertimeEndDate on a shifted day,
        /// be counted or cleared by the overtime rules in DoCalculateWorkTimePeriod.
        /// </summary>
        public bool IsItemWithinFixedOvertime { get; set; }
        public DateTime FixedOvertimeEndDate { get; set; }

        /// <summary>
        /// Entry point. It writes nothing when the period has no AttendancePeriod. Otherwise it
        /// ends with CalcTimePeriod zero or positive; a null value compares false and stays null.
        /// </summary>
        internal void CalculateTimePeriod()
        {
            if (ThisAttendancePeriod.AttendancePeriod == null) return;
            DateTime tmpStartWork, tmpEndWork;

            // A non-work period between a counted period and a following period rounded with
            // RoundType 1 keeps its raw TimePeriod, without clipping to the window.
            if (ThisAttendancePeriod.AttendancePeriod.ToWorkTime == false)
            {
                if (NextAttendancePeriod != null && NextAttendancePeriod.IsRounded != null &&
                    PreviousAttendancePeriod != null &&
                    PreviousAttendancePeriod.AttendancePeriod.ToWorkTime == true)
                {
                    if (NextAttendancePeriod.RoundType != null &&
                        NextAttendancePeriod.RoundType.Value == 1 &&
                        NextAttendancePeriod.IsRounded.Value)
                    {
                        ThisAttendancePeriod.CalcTimePeriod = ThisAttendancePeriod.TimePeriod;
                        return;
                    }
                }
            }

            // The period is calculated when its type counts as work time, when it lies in a paid
            // break, or when the item's own ToWorkTime is true. In every other case it gets zero.
            if (!(ThisAttendancePeriod.AttendancePeriod.ToWorkTime == false && IsItemWithinPaidBreak == false) ||
                (ThisAttendancePeriod.ToWorkTime != null && ThisAttendancePeriod.ToWorkTime.Value == true))
            {
                tmpStartWork = GetStartWork();
                tmpEndWork = GetEndWork();

                // On a fixed schedule a window that would start after the planned day end gives
                // zero at once.
                if (tmpStartWork > PlannedDayEnd &&
                    WorkDayDef.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Fixed)
                {
                    ThisAttendancePeriod.CalcTimePeriod = TimeSpan.Zero;
                    return;
                }
                // An end earlier than the start means an overnight window. For example, 22:00 to
                // 06:00 becomes 22:00 to 06:00 on the next day.
                if (WorkDayDef.WorkDayDef != null)
                    if (tmpEndWork < tmpStartWork)
                        tmpEndWork = tmpEndWork.AddDays(1);

                // Keeps the later of the computed end and PlannedDayEndWithOvertimes, so planned
                // overtime after the shift stays inside the window.
                tmpEndWork = (tmpEndWork > PlannedDayEndWithOvertimes) ? tmpEndWork : PlannedDayEndWithOvertimes;

                // On non-fixed days with overtimes, the end becomes DayDefEnd unless the next
                // period is already rounded with a round type. This overrides the result of the
                // step above.
                if (WorkDayDef.WorkDayDef != null && WorkDayDef.WorkDayDef.WorkingTimeType != TaWorkingTimeType.Fixed &&
                    WorkDayDef.WorkDayDef.Overtimes != null && WorkDayDef.WorkDayDef.Overtimes.Count > 0)
                {
                    if ((NextAttendancePeriod != null && NextAttendancePeriod.IsRounded != null &&
                         NextAttendancePeriod.RoundType != null &&
                         (NextAttendancePeriod.IsRounded.Value)))
                    {
                    }
                    else
                    {
                        tmpEndWork = WorkDayDef.WorkDayDef.DayDefEnd;
                    }
                }
                // An empty window is widened to 23:59. For example, a start at 06:00 gets an end
                // of 05:59 on the next day. An end still before the start is moved to the next
                // day.
                if (tmpEndWork == tmpStartWork)
                    tmpEndWork = tmpStartWork + new TimeSpan(23, 59, 0);
                else if (tmpEndWork < tmpStartWork)
                    tmpEndWork = tmpEndWork.AddDays(1);

                DoCalculateWorkTimePeriod(tmpStartWork, tmpEndWork);
            }
            else // ak je perioda nepracovna dochadza k tomuto nastaveniu
            {
                ThisAttendancePeriod.CalcTimePeriod = TimeSpan.Zero;
            }

            // A last guard, because some branches below subtract without clamping.
            if (ThisAttendancePeriod.CalcTimePeriod < TimeSpan.Zero)
            {
                ThisAttendancePeriod.CalcTimePeriod = TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Cases are tested in order: the period lies inside the window, it starts before the
        /// window, it covers the whole window, or it ends after the window. A period that matches
        /// none of these gets zero. This includes a null StartDate or EndDate, since every
        /// comparison with null is false.
        /// </summary>
        private void DoCalculateWorkTimePeriod(DateTime startWork, DateTime endWork)
        {
            // Period lies completely inside the window.
            if (ThisAttendancePeriod.StartDate >= startWork && ThisAttendancePeriod.EndDate <= endWork)
                //Ak je perioda bez presahov do PP a zaracva sa do PP
            {
                // Must run before the check below, which compares with this value. The value
                // written here stays on the instance.
                if (LastExitAfterRounding == DateTime.MinValue)
                {
                    LastExitAfterRounding = PlannedDayEnd;
                }

                // The period reaches or passes the last exit. By default it is counted only up to
                // the last exit. For example, 12:00–15:00 with a last exit at 14:00 is counted
                // 12:00–14:00.
                if (ThisAttendancePeriod.StartDate >= startWork && ThisAttendancePeriod.EndDate >= LastExitAfterRounding)
                {
                    ThisAttendancePeriod.StartCalculationDateTime = ThisAttendancePeriod.StartDate;
                    ThisAttendancePeriod.EndCalculationDateTime = LastExitAfterRounding;
                    ThisAttendancePeriod.CalcTimePeriod = (SecondsTrimmer.TrimSeconds(LastExitAfterRounding)
                                                           - SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate)) > TimeSpan.Zero
                                                              ? (SecondsTrimmer.TrimSeconds(LastExitAfterRounding) - SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate))
                                                              : (TimeSpan?)TimeSpan.Zero;

                    //Ak je nezapocitavany interval
                    if (!(ThisAttendancePeriod.AttendancePeriod.ToWorkTime == false && IsItemWithinPaidBreak == false) ||
                        (ThisAttendancePeriod.ToWorkTime != null && ThisAttendancePeriod.ToWorkTime.Value == true))
                    {
                        // A break that counts as work is counted up to its own end rather than to
                        // the last exit.
                        if (ThisAttendancePeriod.IntervalType != null && (ThisAttendancePeriod.IntervalType == TaIntervalType.TaBreak))
                        {
                            ThisAttendancePeriod.EndCalculationDateTime = ThisAttendancePeriod.EndDate;
                            ThisAttendancePeriod.CalcTimePeriod = (SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate) -
                                                                   SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate)) > TimeSpan.Zero
                                                                      ? (SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate) -
                                                                         SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate))
                                                                      : (TimeSpan?)TimeSpan.Zero;
                            return;
                        }
                    }
                    // When end precision is off on a non-fixed day, the whole period is counted to
                    // its own end. Otherwise the clipping to the last exit stays.
                    if (WorkDayDef.WorkDayDef.EndWorkPrecisionEnabled == false &&
                    WorkDayDef.WorkDayDef.WorkingTimeType != TaWorkingTimeType.Fixed)
                    {
                        ThisAttendancePeriod.EndCalculationDateTime = ThisAttendancePeriod.EndDate;
                        ThisAttendancePeriod.CalcTimePeriod = (SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate) -
                                                               SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate)) > TimeSpan.Zero ? (SecondsTrimmer.TrimSeconds(
                                                                   ThisAttendancePeriod.EndDate) - SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate))
                                                                  : (TimeSpan?)TimeSpan.Zero;
                        return;
                    }
                    return;
                }

                // The period ends before the last exit. Its full span is counted with no clamp,
                // and the recorded end of the calculation is the last exit.
                ThisAttendancePeriod.StartCalculationDateTime = ThisAttendancePeriod.StartDate;
                ThisAttendancePeriod.EndCalculationDateTime = LastExitAfterRounding;
                ThisAttendancePeriod.CalcTimePeriod = SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate)
                                                      - SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate);

                //Ak je to pracovny interval
                if (AttendancePeriodHelper.IsOvertime(ThisAttendancePeriod.AttendancePeriod) == true)
                {
                    // Overtime on a fixed day is changed only inside fixed overtime and only when
                    // it lies fully before the fixed StartWork. Any other overtime keeps the full
                    // span set above.
                    if (WorkDayDef.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Fixed)
                    {
                        if (IsItemWithinFixedOvertime)
                        {
                            // Overtime before the start counts only when the next period is also
                            // overtime, by helper or by interval type, and then only if its type
                            // counts to work time. Without an overtime neighbour, both
                            // CalcTimePeriod and TimePeriod are cleared.
                            if (ThisAttendancePeriod.StartDate < WorkDayDef.WorkDayDef.StartWork &&
                                ThisAttendancePeriod.EndDate < WorkDayDef.WorkDayDef.StartWork)
                            {
                                if (AttendancePeriodHelper.IsOvertime(ThisAttendancePeriod.AttendancePeriod))
                                    if (AttendancePeriodHelper.IsOvertime(NextAttendancePeriod.AttendancePeriod) == true ||
                                        NextAttendancePeriod.IntervalType != null &&
                                        NextAttendancePeriod.IntervalType == TaIntervalType.TaOvertime)
                                    {
                                        ThisAttendancePeriod.CalcTimePeriod = ThisAttendancePeriod.AttendancePeriod.ToWorkTime
                                                                                    ? (SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate) -
                                                                                        SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate))
                                                                                    : (TimeSpan?)TimeSpan.Zero;
                                        ThisAttendancePeriod.StartCalculationDateTime = ThisAttendancePeriod.StartDate;
                                        ThisAttendancePeriod.EndCalculationDateTime = ThisAttendancePeriod.EndDate;
                                        return;
                                    }
                                ThisAttendancePeriod.CalcTimePeriod = TimeSpan.Zero;
                                ThisAttendancePeriod.TimePeriod = TimeSpan.Zero;
                                return;
                            }
                        }
                    }
                    else
                    {
                        // On shifted days, fixed overtime that ends before FixedOvertimeEndDate is
                        // handled here. Later periods keep the full span.
                        if (WorkDayDef.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Shifted && IsItemWithinFixedOvertime)
                        {
                            if (ThisAttendancePeriod.StartDate < FixedOvertimeEndDate)
                            {
                                if (ThisAttendancePeriod.EndDate < FixedOvertimeEndDate)
                                {
                                    // An overtime interval counts in full only when the next
                                    // period is also overtime. Otherwise it is cleared together
                                    // with TimePeriod.
                                    if (ThisAttendancePeriod.IntervalType != null
                                        && ThisAttendancePeriod.IntervalType == TaIntervalType.TaOvertime)
                                    {
                                        if (AttendancePeriodHelper.IsOvertime(ThisAttendancePeriod.AttendancePeriod) &&
                                            AttendancePeriodHelper.IsOvertime(NextAttendancePeriod.AttendancePeriod))
                                        {
                                            ThisAttendancePeriod.CalcTimePeriod = SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate)
                                                                                  - SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate);
                                            ThisAttendancePeriod.StartCalculationDateTime = ThisAttendancePeriod.StartDate;
                                            ThisAttendancePeriod.EndCalculationDateTime = ThisAttendancePeriod.EndDate;
                                        }
                                        else
                                        {
                                            ThisAttendancePeriod.CalcTimePeriod = TimeSpan.Zero;
                                            ThisAttendancePeriod.TimePeriod = TimeSpan.Zero;
                                        }
                                        return;
                                    }
                                    else if (ThisAttendancePeriod.StartDate < startWork)
                                    {
                                        ThisAttendancePeriod.CalcTimePeriod = (SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate)
                                                                               - SecondsTrimmer.TrimSeconds(startWork));
                                        ThisAttendancePeriod.StartCalculationDateTime = startWork;
                                        ThisAttendancePeriod.EndCalculationDateTime = ThisAttendancePeriod.EndDate;
                                    }
                                    else
                                    {
                                        ThisAttendancePeriod.CalcTimePeriod = (SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate)
                                                                               - SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate));
                                        ThisAttendancePeriod.StartCalculationDateTime = ThisAttendancePeriod.StartDate;
                                        ThisAttendancePeriod.EndCalculationDateTime = ThisAttendancePeriod.EndDate;
                                    }
                                    // A negative result also clears TimePeriod here, unlike the
                                    // final guard in CalculateTimePeriod.
                                    if (ThisAttendancePeriod.CalcTimePeriod < TimeSpan.Zero)
                                    {
                                        ThisAttendancePeriod.CalcTimePeriod = TimeSpan.Zero;
                                        ThisAttendancePeriod.TimePeriod = TimeSpan.Zero;
                                    }
                                }
                            }
                        }
                    }
                    // Overtime that no rule above matched keeps the full span set before.
                    return;
                }

                // A break outside a paid break counts nothing. Every other period inside the
                // window keeps its full span.
                if (IsItemWithinPaidBreak == false)
                {
                    if (ThisAttendancePeriod.IntervalType != null && ThisAttendancePeriod.IntervalType == TaIntervalType.TaBreak)
                    {
                        ThisAttendancePeriod.CalcTimePeriod = TimeSpan.Zero;
                        return;
                    }
                }
                return;
            }
            // The period starts before the window and ends inside it. The part before startWork is
            // cut off. For example, 05:30–07:00 with a start of 06:00 is counted 06:00–07:00.
            if (ThisAttendancePeriod.StartDate <= startWork && ThisAttendancePeriod.EndDate <= endWork)
            {
                // Inside fixed overtime the same clipping applies, followed by a separate clamp to
                // zero.
                if (IsItemWithinFixedOvertime)
                {
                    if (ThisAttendancePeriod.StartDate < startWork)
                    {
                        ThisAttendancePeriod.CalcTimePeriod = SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate) -
                                                              SecondsTrimmer.TrimSeconds(startWork);
                        ThisAttendancePeriod.StartCalculationDateTime = startWork;
                        ThisAttendancePeriod.EndCalculationDateTime = ThisAttendancePeriod.EndDate;
                    }
                    else
                    {
                        ThisAttendancePeriod.CalcTimePeriod = SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate)
                                                              - SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate);
                        ThisAttendancePeriod.StartCalculationDateTime = ThisAttendancePeriod.StartDate;
                        ThisAttendancePeriod.EndCalculationDateTime = ThisAttendancePeriod.EndDate;
                    }
                    if (ThisAttendancePeriod.CalcTimePeriod < TimeSpan.Zero)
                    {
                        ThisAttendancePeriod.CalcTimePeriod = TimeSpan.Zero;
                    }
                    return;
                }
                ThisAttendancePeriod.CalcTimePeriod = (SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate)
                                                       - SecondsTrimmer.TrimSeconds(startWork))
                                                          > TimeSpan.Zero ? (SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate)
                                                                             - SecondsTrimmer.TrimSeconds(
                                                                                 startWork)) : (TimeSpan?)TimeSpan.Zero;
                ThisAttendancePeriod.StartCalculationDateTime = startWork;
                ThisAttendancePeriod.EndCalculationDateTime = ThisAttendancePeriod.EndDate;
                return;
            }

            // The period covers the whole window, so exactly the window is counted.
            if (ThisAttendancePeriod.StartDate <= startWork && ThisAttendancePeriod.EndDate >= endWork)
            {
                ThisAttendancePeriod.CalcTimePeriod = (SecondsTrimmer.TrimSeconds(endWork) -
                                                       SecondsTrimmer.TrimSeconds(startWork)) > TimeSpan.Zero
                                                          ? (SecondsTrimmer.TrimSeconds(endWork) - SecondsTrimmer.TrimSeconds(startWork))
                                                          : (TimeSpan?)TimeSpan.Zero;
                ThisAttendancePeriod.StartCalculationDateTime = startWork;
                ThisAttendancePeriod.EndCalculationDateTime = endWork;
                return;
            }

            // The period starts inside the window and ends after it.
            if (ThisAttendancePeriod.StartDate >= startWork && ThisAttendancePeriod.EndDate >= endWork)
            {
                if (WorkDayDef.WorkDayDef.Overtimes == null ||
                    WorkDayDef.WorkDayDef.OvertimeCalcType == TaOvertimeCalcType.Common)
                {
                    // The sign check uses the whole period, but the amount runs only to endWork. A
                    // start after endWork gives a negative value, and the clamp below turns it
                    // into zero.
                    ThisAttendancePeriod.CalcTimePeriod = (SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate) -
                                                           SecondsTrimmer.TrimSeconds(
                                                               ThisAttendancePeriod.StartDate)) > TimeSpan.Zero ?
                                                                  (SecondsTrimmer.TrimSeconds(endWork) -
                                                               SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate)) : (TimeSpan?)TimeSpan.Zero;
                    ThisAttendancePeriod.StartCalculationDateTime = ThisAttendancePeriod.StartDate;
                    ThisAttendancePeriod.EndCalculationDateTime = endWork;
                    if (ThisAttendancePeriod.CalcTimePeriod < TimeSpan.Zero)
                    {
                        ThisAttendancePeriod.CalcTimePeriod = TimeSpan.Zero;
                    }
                    return;
                }
                // Work or overtime outside fixed overtime, on a day with no LaterExitTime, extends
                // the window to the period's own end. For example, a window ending at 14:00 and a
                // period 12:00–15:00 count 12:00–15:00. With a later exit time set they count
                // 12:00–14:00.
                if (AttendancePeriodHelper.IsWorkOrOvertime(ThisAttendancePeriod.AttendancePeriod))
                {
                    if (ThisAttendancePeriod.EndDate != null && IsItemWithinFixedOvertime == false)
                        if (WorkDayDef.WorkDayDef.LaterExitTime == DateTime.MinValue)
                            endWork = ThisAttendancePeriod.EndDate.Value;
                }

                ThisAttendancePeriod.CalcTimePeriod = (SecondsTrimmer.TrimSeconds(endWork) -
                                                       SecondsTrimmer.TrimSeconds(
                                                           ThisAttendancePeriod.StartDate)) > TimeSpan.Zero ?
                                                              (SecondsTrimmer.TrimSeconds(endWork) - SecondsTrimmer.TrimSeconds(
                                                                  ThisAttendancePeriod.StartDate)) : (TimeSpan?)TimeSpan.Zero;
                ThisAttendancePeriod.StartCalculationDateTime = ThisAttendancePeriod.StartDate;
                ThisAttendancePeriod.EndCalculationDateTime = endWork;
                return;
            }

            //Cas odpracovany mimo ramec definovanych intervalov
            ThisAttendancePeriod.CalcTimePeriod = TimeSpan.Zero;
        }

        /// <summary>
        /// On non-fixed days the end comes from rounding or from the day definition. On fixed days
        /// it is the planned or later exit time of day.
        /// </summary>
        private DateTime GetEndWork()
        {
            DateTime lEndWork = WorkDayDef.WorkDayDef.EndWork;
            if (WorkDayDef.WorkDayDef.WorkingTimeType != TaWorkingTimeType.Fixed)
            {
                if (WorkDayDef.WorkDayDef.EndWorkPrecisionEnabled == true)
                {
                    return LastExitAfterRounding;
                }
                return WorkDayDef.WorkDayDef.DayDefEnd;
            }
            // A set LaterExitTime replaces EndWork. Only its hour and minute are used further on.
            if (WorkDayDef.WorkDayDef.LaterExitTime > DateTime.MinValue)
            {
                lEndWork = WorkDayDef.WorkDayDef.LaterExitTime;
            }
            // Places that time of day on WorkDayDate with seconds set to zero. For example,
            // 15:30:40 becomes 15:30:00 on the work day.
            DateTime endWork = new DateTime(WorkDayDef.WorkDayDef.WorkDayDate.Year,
                WorkDayDef.WorkDayDef.WorkDayDate.Month, WorkDayDef.WorkDayDef.WorkDayDate.Day,
                lEndWork.Hour, lEndWork.Minute, 00);
            return endWork;
        }

        /// <summary>
        /// Flexible days start at DayDefBegin directly and skip the rounded-entry adjustment. Other
        /// days take the planned start and then move it to a later rounded first entry.
        /// </summary>
        private DateTime GetStartWork()
        {
            DateTime lStartWork = WorkDayDef.WorkDayDef.StartWork;
            if (WorkDayDef.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Flexible)
            {
                return WorkDayDef.WorkDayDef.DayDefBegin;
            }
            // A set EarlierEntryTime replaces StartWork. Its hour and minute are placed on
            // DayDefBegin's date.
            if (WorkDayDef.WorkDayDef.EarlierEntryTime > DateTime.MinValue)
            {
                lStartWork = WorkDayDef.WorkDayDef.EarlierEntryTime;
            }
            DateTime startWork = new DateTime(WorkDayDef.WorkDayDef.DayDefBegin.Year, WorkDayDef.WorkDayDef.DayDefBegin.Month, WorkDayDef.WorkDayDef.DayDefBegin.Day, lStartWork.Hour, lStartWork.Minute, 00);
            // Shifted days ignore the time-of-day result and use the shift's own StartDateTime.
            if (WorkDayDef.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Shifted)
            {
                startWork = WorkDayDef.StartDateTime;
            }
            // Both branches keep the later of the start and the first rounded entry. For example,
            // a planned 06:00 with an entry at 06:12 gives 06:12, and with an entry at 05:50 gives
            // 06:00.
            if (WorkDayDef.WorkDayDef.BeginWorkPrecisionEnabled)
                startWork = FirstEntryAfterRounding > startWork ? FirstEntryAfterRounding : startWork;
            else
                startWork = FirstEntryAfterRounding > DateTime.MinValue && FirstEntryAfterRounding > startWork ? FirstEntryAfterRounding : startWork;

            return startWork;
        }
    }
}
