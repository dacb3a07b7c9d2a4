/*
 * Checks one day's events against the work-day definition in two ways: how early the day's final
 * exit was, and whether the day met its normative minimum attendance. InsertEarlierExitWarning
 * takes the last final exit and, depending on the schedule type, writes the shortfall into that
 * item's TimePeriod, EarlierExits or CalcTimePeriod. It can also set
 * WorkDayDefinitionDescriptor.EarlyExit, and once that is set the warning is not built again. The
 * IsWithin/IsBegin/IsEnd predicates find where an event falls among paid breaks, fixed overtimes,
 * breaks and overtimes, using half-open intervals or exact time matches.
 * InsertMinAttendanceWarnings compares each positive minimum constraint with a running sum and
 * attaches any warning both to the item and to the descriptor's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes.EventsDuringOvertimeHandlerFactory;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes.EventsDuringOvertimeHandlers;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    /// <summary>
    /// The object maintained by the processing engine. Holds the set of operations (both original and calculated) 
    /// performed on a given day.
    /// </summary>
    public partial class SingleDayWorkHistory : ISingleDayWorkHistory
    {
        #region methods

        /// <summary>
        /// Inserts a warning that the penultimate Exit event of the day was earlier than WorkDay.EarlierExitBeforeTime
        /// </summary>
        public void InsertEarlierExitWarning()
        {
            // The item comes from FindLastFinalExit. When it returns null, the method does
            // nothing.
            TaAttendancePeriodItem penultimateExit = FindLastFinalExit();
            if (penultimateExit != null)
            {
                // Duty exits with close, exits that start inside a paid break, and items that are
                // neither dismissals nor the else branch all leave the item untouched. Only the
                // cases that pass these checks get a shortfall computed.
                if (!AttendancePeriodHelper.IsDutyExitWithClose(penultimateExit.AttendancePeriod))
                {
                    // IsWithinPaidBreak loads PaidBreaks lazily on first use. An exit timed inside
                    // any paid break counts as paid time, not as leaving early.
                    if (!IsWithinPaidBreak(penultimateExit))
                    {
                        // Dismissal exits get a shortfall that depends on the schedule type and
                        // return without building a TaError. Other exits take the else branch,
                        // which measures against EarlierExitBeforeTime and may raise the EarlyExit
                        // warning.
                        if (AttendancePeriodHelper.IsDismissal(penultimateExit.AttendancePeriod))
                        {
                            // The value stays nullable so the Shifted branch can tell "not
                            // computable" apart from a real zero.
                            TimeSpan? erlierExitVal;
                            if (WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType ==
                                TaWorkingTimeType.Fixed)
                            {
                                // For a fixed schedule, the shortfall runs from the exit up to the
                                // original planned end of work, taken from WorkDayDefOryginal
                                // rather than any adjusted definition. For example, with EndWork
                                // at 16:00 and an exit at 15:20, the shortfall is 40 minutes.
                                erlierExitVal =
                                    SecondsTrimmer.TrimSeconds(WorkDayDefinitionDescriptor.WorkDayDefOryginal.EndWork) -
                                    SecondsTrimmer.TrimSeconds(penultimateExit.StartDate);

                                // Null periods are replaced with zero so that later comparisons
                                // and sums on this item have values to work with.
                                if (penultimateExit.CalcTimePeriod == null)
                                    penultimateExit.CalcTimePeriod = new TimeSpan(0);

                                if (penultimateExit.TimePeriod == null)
                                    penultimateExit.TimePeriod = new TimeSpan(0);

                                // An exit after the planned end gives a negative difference, and
                                // that is clamped to zero. For example, an exit at 16:10 against
                                // an end of 16:00 gives -10 minutes, which is stored as 0.
                                penultimateExit.TimePeriod = erlierExitVal.Value.TotalSeconds < 0 ? new TimeSpan(0) : erlierExitVal;

                                // EarlyExit on the descriptor acts as a once-per-day marker. After
                                // a warning has been recorded, this block is skipped.
                                if (WorkDayDefinitionDescriptor.EarlyExit == null)
                                {
                                    // Only the warning list is prepared here. This branch never
                                    // adds a TaError to it.
                                    if (penultimateExit.StartDate != null)
                                        if (penultimateExit.WarningList == null)
                                            penultimateExit.WarningList = new List<TaError>();

                                    // The threshold is copied to a local, so the shared definition
                                    // is not changed in this branch, unlike in the else branch
                                    // below.
                                    DateTime earlierExitBeforeTime = WorkDayDefinitionDescriptor.WorkDayDef.EarlierExitBeforeTime;
                                    // A threshold earlier than the day's start belongs to the next
                                    // calendar day. For example, with DayDefBegin at 22:00 and a
                                    // threshold of 05:00, the threshold moves to 05:00 the
                                    // following morning. DateTime.MinValue means no threshold was
                                    // set and is left alone.
                                    if (earlierExitBeforeTime > DateTime.MinValue &&
                                        earlierExitBeforeTime < WorkDayDefinitionDescriptor.WorkDayDef.DayDefBegin)
                                        earlierExitBeforeTime = earlierExitBeforeTime.AddDays(1);
                                    // EarlierExits is filled only when the exit is before the
                                    // threshold. It holds the same clamped value measured against
                                    // EndWork, not against the threshold.
                                    if (earlierExitBeforeTime > DateTime.MinValue)
                                        if (penultimateExit.StartDate < earlierExitBeforeTime)
                                        {
                                            // The return here leaves exactly like the one after
                                            // the block. Both end the Fixed case.
                                            penultimateExit.EarlierExits = erlierExitVal.Value.TotalSeconds < 0 ? new TimeSpan(0) : erlierExitVal;
                                            return;
                                        }
                                }
                                return;
                            }

                            else if (WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Flexible)
                            {
                                // MinValue marks "not computed". It is never written to the item,
                                // because the assignment happens only inside the following check.
                                erlierExitVal =TimeSpan.MinValue;

                                // A missing or MinValue SumCalcTimePeriod means no worked-time sum
                                // is available, so TimePeriod keeps what it had before, or zero
                                // after the null guard below.
                                if ((penultimateExit.SumCalcTimePeriod != null) && (penultimateExit.SumCalcTimePeriod != TimeSpan.MinValue))
                                {
                                    // For a flexible schedule, the shortfall is the daily hours
                                    // norm minus the time summed up to this exit. For example, a
                                    // norm of 8:00 and a sum of 7:15 gives 45 minutes.
                                    erlierExitVal = SecondsTrimmer.TrimSeconds(WorkDayDefinitionDescriptor.WorkDayDef.WorkHoursNorm) - SecondsTrimmer.TrimSeconds(penultimateExit.SumCalcTimePeriod);
                                    penultimateExit.TimePeriod = erlierExitVal.Value.TotalSeconds < 0 ? new TimeSpan(0) : erlierExitVal;
                                }

                                if (penultimateExit.CalcTimePeriod == null)
                                    penultimateExit.CalcTimePeriod = new TimeSpan(0);

                                if (penultimateExit.TimePeriod == null)
                                    penultimateExit.TimePeriod = new TimeSpan(0);

                                // A payable ZW exit has its calculated time raised to at least the
                                // shortfall, so the missing time is counted as paid.
                                // CalcTimePeriod is never lowered here.
                                if (penultimateExit.AttendancePeriod.BeginEventCode == (int)TaEventHelper.EventCodeTypes.ZW && AttendancePeriodHelper.IsPayable(penultimateExit.AttendancePeriod))
                                {
                                    if (penultimateExit.TimePeriod > penultimateExit.CalcTimePeriod)
                                    {
                                        penultimateExit.CalcTimePeriod = penultimateExit.TimePeriod;
                                    }
                                }
                                return;
                            }
                            else if (WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType ==
                                TaWorkingTimeType.Shifted)
                            {
                                // Shifted schedule: this uses the same formula as Flexible, and
                                // SumCalcTimePeriod is checked against null or MinValue first.
                                erlierExitVal = null;
                                // The value stays null when no sum is available. In that case the
                                // item's TimePeriod is only defaulted to zero and is not
                                // overwritten.
                                if ((penultimateExit.SumCalcTimePeriod != null) && (penultimateExit.SumCalcTimePeriod != TimeSpan.MinValue))
                                    erlierExitVal =
                                        SecondsTrimmer.TrimSeconds(WorkDayDefinitionDescriptor.WorkDayDef.WorkHoursNorm) -
                                         SecondsTrimmer.TrimSeconds(penultimateExit.SumCalcTimePeriod);

                                if (penultimateExit.CalcTimePeriod == null)
                                    penultimateExit.CalcTimePeriod = new TimeSpan(0);

                                if (penultimateExit.TimePeriod == null)
                                    penultimateExit.TimePeriod = new TimeSpan(0);

                                // The shortfall is applied only when it was actually computed, and
                                // negatives are clamped to zero as in the other branches.
                                if (erlierExitVal != null)
                                    penultimateExit.TimePeriod = erlierExitVal.Value.TotalSeconds < 0 ? new TimeSpan(0) : erlierExitVal;
                                return;
                            }
                        }
                        else
                        {
                            // This changes the shared work-day definition itself, not a copy. A
                            // threshold before DayDefBegin is moved one day later, and every later
                            // reader of EarlierExitBeforeTime sees the moved value.
                            if (WorkDayDefinitionDescriptor.WorkDayDef.EarlierExitBeforeTime <
                                WorkDayDefinitionDescriptor.WorkDayDef.DayDefBegin)
                                WorkDayDefinitionDescriptor.WorkDayDef.EarlierExitBeforeTime =
                                    WorkDayDefinitionDescriptor.WorkDayDef.EarlierExitBeforeTime.AddDays(1);
                            // Only exits strictly before the threshold count as early. An exit
                            // exactly at the threshold is not flagged.
                            if (WorkDayDefinitionDescriptor.WorkDayDef.EarlierExitBeforeTime > DateTime.MinValue)
                                if (penultimateExit.StartDate < WorkDayDefinitionDescriptor.WorkDayDef.EarlierExitBeforeTime)
                                {
                                    // Here the early exit is measured up to the threshold, not up
                                    // to EndWork. For example, with a threshold of 15:00 and an
                                    // exit at 14:30, EarlierExits is 30 minutes.
                                    penultimateExit.EarlierExits =
                                                        SecondsTrimmer.TrimSeconds(WorkDayDefinitionDescriptor.WorkDayDef.EarlierExitBeforeTime) -
                                                        SecondsTrimmer.TrimSeconds(penultimateExit.StartDate);

                                    if (penultimateExit.CalcTimePeriod == null)
                                        penultimateExit.CalcTimePeriod = new TimeSpan(0);

                                    if (penultimateExit.TimePeriod == null)
                                        penultimateExit.TimePeriod = new TimeSpan(0);

                                    // TimePeriod is forced to zero for non-dismissal exits. The
                                    // shortfall is carried only by EarlierExits and the warning.
                                    penultimateExit.TimePeriod = new TimeSpan(0);

                                    // The warning is built at most once per day. Once EarlyExit is
                                    // set on the descriptor, later calls skip this block.
                                    if (WorkDayDefinitionDescriptor.EarlyExit == null)
                                    {
                                        if (penultimateExit.StartDate != null)
                                        {
                                            // The error stores the early time, taken from
                                            // EarlierExits when present, along with the exit's
                                            // time and a back-reference to the exit item. Its
                                            // calculated period is zero.
                                            WorkDayDefinitionDescriptor.EarlyExit = new TaError
                                            {
                                                ErrorCode = TaErrorCode.TaEarlyExit,
                                                ErrorType = TaErrorType.TaWarning,
                                                TaErrorCalcTimePeriod = new TimeSpan(0),
                                                TaErrorTimePeriod = penultimateExit.EarlierExits.HasValue ? ((TimeSpan)penultimateExit.EarlierExits) : (TimeSpan)penultimateExit.TimePeriod,
                                                InDateTime =
                                                    (DateTime)penultimateExit.StartDate,
                                                RelatesToPeriod = penultimateExit,
                                            };
                                            if (penultimateExit.WarningList == null)
                                                penultimateExit.WarningList = new List<TaError>();
                                            // EarlyExit is stored on the descriptor for every
                                            // schedule type. It is added to the item's own warning
                                            // list only on fixed schedules.
                                            if (WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType ==
                                                TaWorkingTimeType.Fixed)
                                            {
                                                penultimateExit.WarningList.Add(
                                                   WorkDayDefinitionDescriptor.EarlyExit);
                                            }
                                        }
                                    }
                                }
                        }
                    }
                }
            }
        }





        /// <summary>
        /// Returns true when the item's start lies in a paid break, treating each break as
        /// including its begin and excluding its end. A start exactly at IntervalEnd is outside.
        /// </summary>
        public bool IsWithinPaidBreak(TaAttendancePeriodItem attendancePeriodItem)
        {
            // Paid breaks are fetched once and cached in PaidBreaks for later calls. If
            // GetPaidBreaks yields null, the next call tries again.
            if (PaidBreaks == null)
                PaidBreaks = GetPaidBreaks();
            if (PaidBreaks == null)
                return false;
            TaAttendancePeriodItem brkitem = PaidBreaks.FirstOrDefault(brk => attendancePeriodItem.StartDate >= brk.IntervalBegin && attendancePeriodItem.StartDate < brk.IntervalEnd);

            return brkitem == null ? false : true;
        }


        /// <summary>
        /// Unlike paid breaks, fixed overtimes are reloaded on every call, so the latest definition
        /// is always used.
        /// </summary>
        public bool IsWithinFixedOvertime(TaAttendancePeriodItem attendancePeriodItem)
        {
            FixedOvertimes = GetFixedOvertimes();
            if (FixedOvertimes == null)
                return false;
            // The same half-open test is used: from IntervalBegin inclusive to IntervalEnd
            // exclusive.
            TaAttendancePeriodItem foitem = FixedOvertimes.FirstOrDefault(fo => attendancePeriodItem.StartDate >= fo.IntervalBegin && attendancePeriodItem.StartDate < fo.IntervalEnd);

            return foitem == null ? false : true;
        }


        /// <summary>
        /// Works like IsWithinPaidBreak but uses a break list supplied by the caller. A null list
        /// means no breaks and gives false.
        /// </summary>
        public bool IsWithinBreak(TaAttendancePeriodItem attendancePeriodItem, List<TaAttendancePeriodItem> allBreaks)
        {
            if (allBreaks == null)
                return false;
            TaAttendancePeriodItem brkitem = allBreaks.FirstOrDefault(brk => attendancePeriodItem.StartDate >= brk.IntervalBegin && attendancePeriodItem.StartDate < brk.IntervalEnd);

            return brkitem == null ? false : true;

        }


        /// <summary>
        /// On a match, ovtime receives the overtime interval that contains the item, or null when
        /// there is none. When the rounded first entry or last exit is missing, the method returns
        /// false and leaves ovtime unchanged.
        /// </summary>
        public bool IsWithinOvertime(TaAttendancePeriodItem attendancePeriodItem, ref TaAttendanceInterval ovtime)
        {
            var allOvertimes = WorkDayDefinitionDescriptor.WorkDayDef.Overtimes;
            // The rounded first entry and last exit frame the day. Without both, overtime
            // positions cannot be placed.
            var firstEntry = FindFirstEntryAfterRounding();
            var lastExit = FindLastExitAfterRounding();
            if (firstEntry == null || lastExit == null)
            {
                return false;
            }
            // The factory picks a handler depending on whether floating overtimes are enabled.
            // Floating overtimes may be positioned relative to the actual entry and exit rather
            // than at fixed hours.
            IEventsDuringOvertimesHandler dhandler = new EventsDuringOvertimesHandlerFactory().CreateOvertimeGetter(_taWorkDayHelper.HasFloatOvertimesOptionOn(), allOvertimes);
            ovtime = dhandler.GetOvertimeForAttendancePeriod(firstEntry, lastExit, attendancePeriodItem);
            return ovtime == null ? false : true;
        }


        /// <summary>
        /// Checks if a given event is equal to EndOvertime
        /// </summary>
        public bool IsEndOvertime(TaAttendancePeriodItem attendancePeriodItem, ref TaAttendanceInterval ovtime)
        {
            // Same setup as IsWithinOvertime, but the handler is asked for the overtime that ends
            // at this event.
            var allOvertimes = WorkDayDefinitionDescriptor.WorkDayDef.Overtimes;
            var firstEntry = FindFirstEntryAfterRounding();
            var lastExit = FindLastExitAfterRounding();
            if (firstEntry == null || lastExit == null)
            {
                return false;
            }
            IEventsDuringOvertimesHandler dhandler = new EventsDuringOvertimesHandlerFactory().CreateOvertimeGetter(_taWorkDayHelper.HasFloatOvertimesOptionOn(), allOvertimes);
            ovtime = dhandler.GetEndingOvertimeForAttendancePeriod(firstEntry, lastExit, attendancePeriodItem);
            return ovtime == null ? false : true;
        }


        /// <summary>
        /// Checks if a given event is equal to BeginOvertime
        /// </summary>
        public bool IsBeginOvertime(TaAttendancePeriodItem attendancePeriodItem, ref TaAttendanceInterval ovtime)
        {
            // Same setup as IsWithinOvertime, but the handler is asked for the overtime that
            // begins at this event.
            var allOvertimes = WorkDayDefinitionDescriptor.WorkDayDef.Overtimes;
            var firstEntry = FindFirstEntryAfterRounding();
            var lastExit = FindLastExitAfterRounding();
            if (firstEntry == null || lastExit == null)
            {
                return false;
            }
            IEventsDuringOvertimesHandler dhandler = new EventsDuringOvertimesHandlerFactory().CreateOvertimeGetter(_taWorkDayHelper.HasFloatOvertimesOptionOn(), allOvertimes);
            ovtime = dhandler.GetBeginningOvertimeForAttendancePeriod(firstEntry, lastExit, attendancePeriodItem);
            return ovtime == null ? false : true;
        }


        /// <summary>
        /// Works like the public overload but discards the interval that was found and returns only
        /// whether there was a match.
        /// </summary>
        private bool IsWithinOvertime(TaAttendancePeriodItem attendancePeriodItem)
        {
            var allOvertimes = WorkDayDefinitionDescriptor.WorkDayDef.Overtimes;
            var firstEntry = FindFirstEntryAfterRounding();
            var lastExit = FindLastExitAfterRounding();
            if (firstEntry == null || lastExit == null)
            {
                return false;
            }
            IEventsDuringOvertimesHandler dhandler = new EventsDuringOvertimesHandlerFactory().CreateOvertimeGetter(_taWorkDayHelper.HasFloatOvertimesOptionOn(), allOvertimes);
            TaAttendanceInterval ovtime = dhandler.GetOvertimeForAttendancePeriod(firstEntry, lastExit, attendancePeriodItem);
            return ovtime == null ? false : true;
        }


        /// <summary>
        /// Checks if a given event is equal to EndBreak
        /// </summary>
        public bool IsEndBreak(TaAttendancePeriodItem attendancePeriodItem, ref TaAttendanceInterval abreak)
        {
            // A break counts only when its EndInterval equals the event's start exactly. Being
            // near the end is not enough. The first entry and last exit serve only as a guard that
            // the day has both.
            var allBreaks = WorkDayDefinitionDescriptor.WorkDayDef.Breaks;
            var firstEntry = FindFirstEntryAfterRounding();
            var lastExit = FindLastExitAfterRounding();
            if (firstEntry == null || lastExit == null)
            {
                return false;
            }
            if (!allBreaks.Any())
            {
                return false;
            }
            // If no break matches, abreak is set to null. If the method returned earlier, abreak
            // is left as the caller passed it.
            abreak = allBreaks.FirstOrDefault(brk => brk.EndInterval == attendancePeriodItem.StartDate);
            return (abreak == null) ? false : true;
        }


        /// <summary>
        /// Checks if a given event is equal to BeginBreak
        /// </summary>
        public bool IsBeginBreak(TaAttendancePeriodItem attendancePeriodItem, ref TaAttendanceInterval abreak)
        {

            // Mirrors IsEndBreak, but matches the event's start exactly against BeginInterval.
            var allBreaks = WorkDayDefinitionDescriptor.WorkDayDef.Breaks;
            var firstEntry = FindFirstEntryAfterRounding();
            var lastExit = FindLastExitAfterRounding();
            if (firstEntry == null || lastExit == null)
            {
                return false;
            }
            if (!allBreaks.Any())
            {
                return false;
            }
            abreak = allBreaks.FirstOrDefault(brk => brk.BeginInterval == attendancePeriodItem.StartDate);
            return (abreak == null) ? false : true;

        }


        /// <summary>
        /// Each normative minimum constraint with a positive time is checked against the day's
        /// events. Constraints with zero or negative time are ignored.
        /// </summary>
        public void InsertMinAttendanceWarnings()
        {
            // The descriptor list is created on demand, because every warning is added both to it
            // and to the affected item.
            if (WorkDayDefinitionDescriptor.ListMinConstraints == null)
                WorkDayDefinitionDescriptor.ListMinConstraints = new List<TaConstraint>();
            foreach (TaConstraint minconstraint in WorkDayDefinitionDescriptor.WorkDayDef.ListNormativeMinConstraints)
            {
                if (minconstraint.TimeValue > TimeSpan.Zero)
                {
                    // Work constraints match any item whose period counts toward work time. Other
                    // constraints match items of the same attendance type.
                    if (AttendancePeriodHelper.IsWork(minconstraint.AttendancePeriod))
                    {

                        // The last matching item is used because its running sum reflects the
                        // total accumulated for that type over the day.
                        TaAttendancePeriodItem lastnormitem = TaPeriodItems.LastOrDefault(a => a.AttendancePeriod != null && a.AttendancePeriod.ToWorkTime);
                        if (lastnormitem == null)
                        {
                            // With no matching event at all, a placeholder item carrying only the
                            // constraint's period is created so the missing-event warning has
                            // something to attach to. That placeholder is not added to
                            // TaPeriodItems.
                            WorkDayDefinitionDescriptor.ListMinConstraints.Add(
                                InsertMinAttendanceWarning(WorkDayDefinitionDescriptor.ListMinConstraints,
                                                           minconstraint,
                                                           new TaAttendancePeriodItem
                                                           { AttendancePeriod = minconstraint.AttendancePeriod },
                                                           TaErrorCode.TaMissingNormativeEventWarning));
                        }
                        else
                        {
                            // A null running sum is not treated as a shortfall, so no warning is
                            // raised. For example, a 4:00 minimum against a running sum of 3:30
                            // raises TaMinConstraintWarning.
                            if (lastnormitem.AttendanceTypeRunningSum != null)
                                if (lastnormitem.AttendanceTypeRunningSum.Value < minconstraint.TimeValue)
                                {
                                    WorkDayDefinitionDescriptor.ListMinConstraints.Add(
                                        InsertMinAttendanceWarning(WorkDayDefinitionDescriptor.ListMinConstraints,
                                                                        minconstraint,
                                                                        lastnormitem,
                                                                        TaErrorCode.TaMinConstraintWarning));
                                }
                        }
                    }
                    else
                    {
                        // Matching here is by AttendanceTypeId alone, so any period of that type
                        // counts toward the constraint.
                        TaAttendancePeriodItem lastnormitem = TaPeriodItems.LastOrDefault(a => a.AttendancePeriod != null && a.AttendancePeriod.AttendanceTypeId == minconstraint.AttendancePeriod.AttendanceTypeId);
                        if (lastnormitem == null)
                        {
                            WorkDayDefinitionDescriptor.ListMinConstraints.Add(
                                InsertMinAttendanceWarning(WorkDayDefinitionDescriptor.ListMinConstraints,
                                                           minconstraint,
                                                           new TaAttendancePeriodItem
                                                           { AttendancePeriod = minconstraint.AttendancePeriod },
                                                           TaErrorCode.TaMissingNormativeEventWarning));
                        }
                        else
                        {
                            if (lastnormitem.AttendanceTypeRunningSum != null)
                                if (lastnormitem.AttendanceTypeRunningSum.Value < minconstraint.TimeValue)
                                {
                                    WorkDayDefinitionDescriptor.ListMinConstraints.Add(
                                         InsertMinAttendanceWarning(WorkDayDefinitionDescriptor.ListMinConstraints,
                                                                     minconstraint,
                                                                     lastnormitem,
                                                                     TaErrorCode.TaMinConstraintWarning));
                                }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a warning that copies the required period and time from the constraint, sets
        /// ActualValue to the item that was measured, and records the error code. The warning is
        /// attached to the item, and the caller is expected to add the returned object to the
        /// descriptor's list.
        /// </summary>
        private TaConstraint InsertMinAttendanceWarning(List<TaConstraint> listConstraints, TaConstraint minconstraint, TaAttendancePeriodItem whichperiod, TaErrorCode taErrorCode)
        {
            var minAttendanceWarning = new TaConstraint
            {
                AttendancePeriod = minconstraint.AttendancePeriod,
                TimeValue = minconstraint.TimeValue,
                ActualValue = whichperiod,
                ErrorCode = taErrorCode
            };

            // The item's ConstraintList is created on demand. The same TaConstraint instance ends
            // up both in this list and in the descriptor's list.
            if (whichperiod.ConstraintList == null)
            {
                whichperiod.ConstraintList = new List<TaConstraint>();
            }
            whichperiod.ConstraintList.Add(minAttendanceWarning);
            return minAttendanceWarning;
        }

        #endregion methods
    }
}
