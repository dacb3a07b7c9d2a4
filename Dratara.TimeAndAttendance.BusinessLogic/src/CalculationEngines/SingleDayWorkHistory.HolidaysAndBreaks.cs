/*
 * Part of the per-day attendance calculation that works on the day's shared TaPeriodItems list.
 * For each item it measures how much time falls on a Sunday or holiday, choosing a calculator by
 * whether the item's start and end dates are holidays and counting from a day start taken from the
 * work day definition. It rewrites the attendance type of items inside break intervals, so time
 * punched during a break takes the break's type and the type from before the break returns after
 * it. It also trims items after the last exit and offers queries for break and fixed overtime
 * items, which return null when none match. The methods change the items and the list in place.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays.Calculators;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;

#endregion

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    /// <summary>
    /// This class represents a single day work history.
    /// It contains InOut records for a specific day.
    /// </summary>
    public partial class SingleDayWorkHistory : ISingleDayWorkHistory
    {
        #region Instance Methods

        /// <summary>
        /// Returns the items after whichPeriodViolates as a new list, or null when it is null. For
        /// a list of five with the item at index 1, the tail length is 5 - 2 = 3 and GetRange(2, 3)
        /// returns the last three. If the item is not in the list, IndexOf gives -1, so the range
        /// starts at 0 and covers the whole list.
        /// </summary>
        public static List<TaAttendancePeriodItem> GetTailOfTheList(List<TaAttendancePeriodItem> list, TaAttendancePeriodItem whichPeriodViolates)
        {
            if ( whichPeriodViolates == null ) return null;

            var endOfListLength = list.Count - ( list.IndexOf(whichPeriodViolates) + 1 ); // Calculate tail length.
            return list.GetRange(list.IndexOf(whichPeriodViolates) + 1, endOfListLength);
        }

        /// <summary>
        /// Zeroes the calculated time of every tail item whose attendance type matches the type of
        /// the constraint's attendance period; other items keep their time.
        /// </summary>
        private void ProcessMaxConstraintForTail(TaConstraint maxconstraint, IEnumerable<TaAttendancePeriodItem> tail)
        {
            foreach ( TaAttendancePeriodItem period in tail )
            {
                if ( period.AttendancePeriod.AttendanceTypeId == maxconstraint.AttendancePeriod.AttendanceTypeId )
                {
                    period.CalcTimePeriod = TimeSpan.Zero;
                }
            }
        }

        /// <summary>
        /// Zeroes the calculated time of every tail item whose attendance period is payable,
        /// whatever its type.
        /// </summary>
        private void ProcessWorkMaxConstraintForTail(IEnumerable<TaAttendancePeriodItem> tail)
        {
            foreach ( TaAttendancePeriodItem period in tail )
            {
                if ( AttendancePeriodHelper.IsPayable(period.AttendancePeriod) )
                {
                    period.CalcTimePeriod = TimeSpan.Zero;
                }
            }
        }
        /// <summary>
        /// For every item of the day, stores the Sunday/holiday work time and the total
        /// Sunday/holiday time. Both start at zero, so an item for which no calculator is found
        /// ends with zero in both fields.
        /// </summary>
        public void CalculateSunAndHolidays(TaWorkPeriod wrkPeriod)
        {
            foreach ( TaAttendancePeriodItem att in TaPeriodItems )
            {
                TimeSpan? sunHolidayPeriod = new TimeSpan(0);
                TimeSpan? sunHolidayPeriodTotal = new TimeSpan(0);

                // Work start and end are trimmed to whole minutes, and a missing value becomes
                // DateTime.MinValue so the calculator still receives a date.
                DateTime? startwork = SecondsTrimmer.TrimSeconds(GetStartWork());
                if ( !startwork.HasValue ) startwork = DateTime.MinValue;
                DateTime? endwork = SecondsTrimmer.TrimSeconds(GetEndWork());
                if ( !endwork.HasValue ) endwork = DateTime.MinValue;

                // An end before the start means the shift crosses midnight, so the end moves to
                // the next day: a start of 22:00 and an end of 06:00 on the same date become 22:00
                // to 06:00 of the following day.
                if ( endwork < startwork ) endwork = endwork.Value.AddDays(1);

                var result = HasHolidayOrSundayPeriods(att,
                    startwork.Value,
                    endwork.Value,
                    ref sunHolidayPeriod,
                    ref sunHolidayPeriodTotal,
                    wrkPeriod);

                // When the check fails, the work-time part is forced to zero and the total is
                // copied as it is. The total is still zero on that path, because the check writes
                // it only after a calculator is found.
                att.SunAndHolidaysPeriods = result ? sunHolidayPeriod : new TimeSpan(0);
                att.SunAndHolidaysPeriodsTotal = sunHolidayPeriodTotal;
            }
        }

        /// <summary>
        /// Determines whether [has holiday or Sunday periods] [the specified att].
        /// </summary>
        /// <param name="att">The att.</param>
        /// <param name="startwork">The startwork.</param>
        /// <param name="endwork">The endwork.</param>
        /// <param name="sunHolidayPeriod">The sun holiday period.</param>
        /// <param name="sunHolidayPeriodTotal">The sun holiday period total.</param>
        /// <param name="wrkPeriod">The work period.</param>
        /// <returns>
        ///   <c>true</c> if [has holiday or Sunday periods] [the specified att]; otherwise, <c>false</c>.
        /// </returns>
        public bool HasHolidayOrSundayPeriods(TaAttendancePeriodItem att,
            DateTime startwork,
            DateTime endwork,
            ref TimeSpan? sunHolidayPeriod,
            ref TimeSpan? sunHolidayPeriodTotal,
            TaWorkPeriod wrkPeriod)
        {
            // The validator holds the day's Sunday/holiday counting start, the work period and the
            // item. It decides whether the item qualifies and whether each date is a holiday.
            var holidayAndSundayValidator = new HolidayAndSundayAttendancePeriodItemValidator()
            {
                StartSundayOrHoliday = GetStartSunday(),
                WorkPeriod = wrkPeriod,
                AttendancePeriodItem = att
            };
            // Reset first so every false return leaves the work-time part at zero; the total is
            // not touched on those paths.
            sunHolidayPeriod = new TimeSpan(0);
            if ( !holidayAndSundayValidator.IsAttendancePeriodValidInTermsOfHolidayAndSundays() ) return false;
            var calculator = GetHolidayAndSundayCalculator(startwork, endwork, holidayAndSundayValidator);
            if ( calculator == null ) return false;

            sunHolidayPeriodTotal = calculator.CalculateHolidayAndSundayPeriod();
            // Both results are clamped at zero, so a calculator that returns a negative span
            // yields zero, not a deduction.
            if(sunHolidayPeriodTotal < TimeSpan.Zero) sunHolidayPeriodTotal = TimeSpan.Zero;

            sunHolidayPeriod = calculator.CalculateHolidayAndSundayWorkTimePeriod();
            if(sunHolidayPeriod < TimeSpan.Zero) sunHolidayPeriod = TimeSpan.Zero;

            return true;
        }

        /// <summary>
        /// Gets the holiday and sunday calculator.
        /// </summary>
        /// <param name="startwork">The startwork.</param>
        /// <param name="endwork">The endwork.</param>
        /// <param name="validator">The validator.</param>
        /// <returns></returns>
        private IHolidayAndSundayAttendancePeriodCalculator GetHolidayAndSundayCalculator(DateTime startwork,
            DateTime endwork, IHolidayAndSundayAttendancePeriodItemValidator validator)
        {

            #region START & END Within HolidayCalculator

            // Every branch needs both the start and the end date of the item; if either is
            // missing, no calculator is chosen and null is returned.
            if ( validator.AttendancePeriodItem.EndDate != null &&
                validator.AttendancePeriodItem.EndDate != null &&
                validator.AttendancePeriodItem.EndDate != null &&
                validator.AttendancePeriodItem.EndDate != null &&
                validator.AttendancePeriodItem.StartDate != null )
            {
                // Both the start and end dates are holidays. Only this calculator also receives
                // the working time type of the day definition.
                if ( validator.IsHoliday(validator.AttendancePeriodItem.StartDate.Value) &&
                    validator.IsHoliday(validator.AttendancePeriodItem.EndDate.Value) )
                {
                    return new StartAndEndPeriodsWithinHolidayCalculator()
                    {
                        StartWork = startwork,
                        EndWork = endwork,
                        CalcTimePeriod = validator.AttendancePeriodItem.CalcTimePeriod,
                        StartHolidayOrSunday = validator.StartSundayOrHoliday,
                        StartPeriod = validator.GetStartPeriod(),
                        EndPeriod = validator.GetEndPeriod(),
                        WorkingTimeType = WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType
                    };
                }
            }

            #endregion START & END Within HolidayCalculator

            #region START Within HolidayCalculator only

            if ( validator.AttendancePeriodItem.EndDate != null &&
                validator.AttendancePeriodItem.EndDate != null &&
                validator.AttendancePeriodItem.EndDate != null &&
                validator.AttendancePeriodItem.EndDate != null &&
                validator.AttendancePeriodItem.StartDate != null )
            {
                // Only the start date is a holiday; this calculator gets the same inputs as the
                // one above except the working time type.
                if ( validator.IsHoliday(validator.AttendancePeriodItem.StartDate.Value) &&
                    !validator.IsHoliday(validator.AttendancePeriodItem.EndDate.Value) )
                {
                    return new StartPeriodOnlyWithinHolidayCalculator()
                    {
                        StartWork = startwork,
                        EndWork = endwork,
                        CalcTimePeriod = validator.AttendancePeriodItem.CalcTimePeriod,
                        StartHolidayOrSunday = validator.StartSundayOrHoliday,
                        StartPeriod = validator.GetStartPeriod(),
                        EndPeriod = validator.GetEndPeriod()
                    };
                }
            }

            #endregion START Within HolidayCalculator only

            #region END Within Holiday only

            if ( validator.AttendancePeriodItem.EndDate != null &&
                validator.AttendancePeriodItem.EndDate != null &&
                validator.AttendancePeriodItem.EndDate != null &&
                validator.AttendancePeriodItem.EndDate != null &&
                validator.AttendancePeriodItem.StartDate != null )
            {
                // Only the end date is a holiday. An item with neither date on a holiday matches
                // no branch and gets null.
                if ( !validator.IsHoliday(validator.AttendancePeriodItem.StartDate.Value) &&
                    validator.IsHoliday(validator.AttendancePeriodItem.EndDate.Value) )
                {
                    return new EndPeriodOnlyWithinHolidayCalculator()
                    {
                        StartWork = startwork,
                        EndWork = endwork,
                        CalcTimePeriod = validator.AttendancePeriodItem.CalcTimePeriod,
                        StartHolidayOrSunday = validator.StartSundayOrHoliday,
                        StartPeriod = validator.GetStartPeriod(),
                        EndPeriod = validator.GetEndPeriod()
                    };
                }
            }

            #endregion END Within Holiday only

            return null;
        }

        private DateTime GetStartSunday()
        {
            // Counting begins at SunAndHolidayCountBegin, or at BegEndWorkHour when that is unset
            // (DateTime.MinValue); only the hour and minute of the chosen value are used.
            var time = WorkDayDefinitionDescriptor.WorkDayDef.SunAndHolidayCountBegin == DateTime.MinValue ?
                WorkDayDefinitionDescriptor.WorkDayDef.BegEndWorkHour :
                WorkDayDefinitionDescriptor.WorkDayDef.SunAndHolidayCountBegin;

            var workdayDate = WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate;

            // The time is placed on the work day date with seconds zeroed: with the count begin
            // unset and BegEndWorkHour at 06:30:45, the result is the work day at 06:30:00.
            return new DateTime(workdayDate.Year,
                WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate.Month,
                WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate.Day,
                time.Hour,
                time.Minute,
                0);
        }

        public void CalculateWorkTimeResults(TaWorkPeriod workPeriod)
        {
            // Passes true as the second argument to the two-argument overload.
            CalculateWorkTimeResults(workPeriod, true);
        }

        #region Paid BreaksProcessing

        public List<TaAttendancePeriodItem> GetPaidBreaks()
        {
            // A paid break is a break item that opens the interval, whose attendance period counts
            // toward work time and whose interval bounds are both set; only the opening item of
            // each break is returned.
            var query =
                from attPeriodItem in TaPeriodItems
                where
                attPeriodItem.IntervalType != null &&
                ( attPeriodItem.IntervalType.Value == TaIntervalType.TaBreak &&
                 attPeriodItem.IsIntervalBegin != null &&
                 attPeriodItem.IsIntervalBegin.Value &&
                 attPeriodItem.AttendancePeriod.ToWorkTime &&
                 attPeriodItem.IntervalBegin != null &&
                 attPeriodItem.IntervalEnd != null )
                select attPeriodItem;

            var paidBreaks = query.ToList();
            // Returns null, not an empty list, when no item matches, so callers must check for
            // null.
            if ( paidBreaks.Any() ) return paidBreaks;
            return null;
        }

        #endregion Paid BreaksProcessing

        #region Fixed Overtimes Processing

        public List<TaAttendancePeriodItem> GetFixedOvertimes()
        {
            // When float overtimes are on, no overtime counts as fixed, and null is returned
            // before any item is examined.
            if ( _taWorkDayHelper.HasFloatOvertimesOptionOn() ) return null;
            // Uses the same filter as paid breaks, but for overtime intervals: an opening item,
            // counted toward work time, with both bounds set.
            var query =
                from attPeriodItem in TaPeriodItems
                where
                attPeriodItem.IntervalType != null &&
                ( attPeriodItem.IntervalType.Value == TaIntervalType.TaOvertime &&
                 attPeriodItem.IsIntervalBegin != null &&
                 attPeriodItem.IsIntervalBegin.Value &&
                 attPeriodItem.AttendancePeriod.ToWorkTime &&
                 attPeriodItem.IntervalBegin != null &&
                 attPeriodItem.IntervalEnd != null )
                select attPeriodItem;
            var fixedOvertimes = query.ToList();
            if ( fixedOvertimes.Any() ) return fixedOvertimes;
            return null;
        }

        #endregion Fixed Overtimes Processing

        #region Breaks Processing

        /// <summary>
        /// Gets the breaks.
        /// </summary>
        /// <returns></returns>
        public List<TaAttendancePeriodItem> GetBreaks()
        {
            // Unlike the paid break query there is no work-time condition, so unpaid breaks are
            // included; null again means none.
            var query =
                from attPeriodItem in TaPeriodItems
                where
                attPeriodItem.IntervalType != null &&
                ( attPeriodItem.IntervalType.Value == TaIntervalType.TaBreak &&
                 attPeriodItem.IsIntervalBegin != null &&
                 attPeriodItem.IsIntervalBegin.Value &&
                 attPeriodItem.IntervalBegin != null &&
                 attPeriodItem.IntervalEnd != null )
                select attPeriodItem;
            var breaks = query.ToList();
            if ( breaks.Any() ) return breaks;
            return null;
        }

        /// <summary>
        /// Walks back from index k to find the attendance type in force before a break. At k = 0
        /// the item's own type is returned. Otherwise the previous item's type is returned, unless
        /// that item is a break that starts before breakStart and shares its start date with one of
        /// the given breaks; then the walk steps back one more index. Each call lowers k, so the
        /// recursion stops at index 0 at the latest. The TaPeriodItems parameter hides the property
        /// of the same name.
        /// </summary>
        private TaAttendancePeriod GetAttendancePeriodBeforeBreak(Int32 k,
            List<TaAttendancePeriodItem> TaPeriodItems,
            DateTime breakStart,
            List<TaAttendancePeriodItem> fixedBreaks)
        {
            if ( k > 0 )
            {
                var prevPeriodItem = TaPeriodItems[k - 1];
                // repeated is true when the previous item starts at the same time as any of the
                // given breaks.
                var repeated = fixedBreaks.Count(x => x.StartDate == prevPeriodItem.StartDate) > 0;

                if ( prevPeriodItem.AttendancePeriod.IsBreak || prevPeriodItem.IntervalType == TaIntervalType.TaBreak )
                {
                    if ( prevPeriodItem.StartDate < breakStart )
                    {
                        if ( repeated )
                        {
                            return GetAttendancePeriodBeforeBreak(k - 1, TaPeriodItems, breakStart, fixedBreaks);
                        }
                    }
                }

                return prevPeriodItem.AttendancePeriod;
            }
            return TaPeriodItems[k].AttendancePeriod;
        }

        public void ReplaceAttendancePeriodTypesForBreaks()
        {
            var breaks = GetBreaks();

            if ( breaks == null ) return;
            if ( TaPeriodItems == null ) return;

            // replaced stores old attendance types, and its last entry is restored at the interval
            // end. It and attendancePeriodBeforeBreak keep their values across items and breaks,
            // so the outer loop must visit items in list order.
            var processed = new List<TaAttendancePeriodItem>();
            var replaced = new List<TaAttendancePeriod>();

            TaAttendancePeriod attendancePeriodBeforeBreak = null;

            for ( var k = 0; k < TaPeriodItems.Count; k++ )
            {
                // Every item is tested against every break. The checks below run in order, and the
                // first of the last three that matches ends this break's test with continue.
                foreach ( var curBreak in breaks )
                {
                    // Current period falls between break start and end.
                    if ( TaPeriodItems[k].StartDate >= curBreak.IntervalBegin &&
                        TaPeriodItems[k].StartDate < curBreak.IntervalEnd &&
                        TaPeriodItems[k].IntervalType == TaIntervalType.TaBreak &&
                        curBreak.IntervalBegin != null )
                    {
                        // A break item inside the interval starts a new break: the saved types are
                        // cleared and the type before the break is looked up. There is no
                        // continue, so the item still reaches the later checks; those skip break
                        // items, so it is only added to processed.
                        replaced = new List<TaAttendancePeriod>();
                        attendancePeriodBeforeBreak = GetAttendancePeriodBeforeBreak(k, TaPeriodItems, curBreak.IntervalBegin.Value, breaks);
                    }

                    // We have work time until the break begins (DUTY IN work_from_time)
                    if ( !TaPeriodItems[k].HasItEntryBefore &&
                        TaPeriodItems[k].StartDate >= curBreak.IntervalBegin &&
                        TaPeriodItems[k].StartDate < curBreak.IntervalEnd &&
                        ( TaPeriodItems[k].IntervalType != TaIntervalType.TaBreak || TaPeriodItems[k].IntervalType == null ) )
                    {
                        // The old type is saved before the item takes the break's type, so it can
                        // be restored at the interval end. This check is the one that catches an
                        // item exactly at the break start, and only when it has no entry before
                        // it.
                        processed.Add(TaPeriodItems[k]);
                        replaced.Add(TaPeriodItems[k].AttendancePeriod);
                        ReplaceAttendancePeriodTypeFor(TaPeriodItems[k], curBreak.AttendancePeriod);
                        continue;
                    }

                    // We have break work time
                    if ( TaPeriodItems[k].StartDate > curBreak.IntervalBegin && TaPeriodItems[k].StartDate < curBreak.IntervalEnd && ( TaPeriodItems[k].IntervalType != TaIntervalType.TaBreak || TaPeriodItems[k].IntervalType == null ) )
                    {
                        // Items strictly inside the interval take the break's type whether or not
                        // they have an entry before them.
                        processed.Add(TaPeriodItems[k]);
                        replaced.Add(TaPeriodItems[k].AttendancePeriod);
                        ReplaceAttendancePeriodTypeFor(TaPeriodItems[k], curBreak.AttendancePeriod);
                        continue;
                    }

                    // We have work after the break interval ends
                    if ( TaPeriodItems[k].StartDate > curBreak.IntervalBegin && TaPeriodItems[k].StartDate <= curBreak.IntervalEnd && ( TaPeriodItems[k].IntervalType != TaIntervalType.TaBreak || TaPeriodItems[k].IntervalType == null ) )
                    {
                        // Only an item starting exactly at the interval end reaches here, because
                        // the earlier checks catch items strictly inside. For a break from 12:00
                        // to 12:30, a work item at 12:10 took the break type and saved its work
                        // type; an interval-end item at 12:30 gets that work type back. Any other
                        // item here takes the type found before the break.
                        if ( TaPeriodItems[k].IsIntervalEnd != null && TaPeriodItems[k].IsIntervalEnd.Value && replaced.Count > 0 )
                        {
                            ReplaceAttendancePeriodTypeFor(TaPeriodItems[k], replaced[replaced.Count - 1]);
                        }
                        else
                        {
                            ReplaceAttendancePeriodTypeFor(TaPeriodItems[k], attendancePeriodBeforeBreak);
                        }
                        processed.Add(TaPeriodItems[k]);
                        // The type saved here is the one just assigned, not the item's old type.
                        replaced.Add(TaPeriodItems[k].AttendancePeriod);
                        continue;
                    }

                    // Items outside this break's interval, and break items, are only recorded as
                    // processed.
                    processed.Add(TaPeriodItems[k]);
                }
            }
        }

        #endregion Breaks Processing

        public void RemoveItemsAfterFinalExit()
        {
            // The last exit after rounding sets the cutoff; without one, the fallback below trims
            // after the plain last exit.
            var afterFinalExit = FindLastExitAfterRounding();
            if ( afterFinalExit != null )
            {
                var cutoffPoint = afterFinalExit.StartDate; // Default is exit time.

                // If within a break, will be set to break end. In this case there should not be a hard cutoff
                // between intervals, allow a small service-left-duty time outside a break.
                if ( IsWithinPaidBreak(afterFinalExit) )
                {
                    cutoffPoint = GetPaidBreakEndDate(afterFinalExit);
                }

                // This check runs after the paid break check, so when the exit lies in both, the
                // fixed overtime end wins.
                if ( IsWithinFixedOvertime(afterFinalExit) )
                {
                    cutoffPoint = GetFixedOvertimeEndDate(afterFinalExit);
                }

                if ( TaPeriodItems.Any() )
                {
                    // Walks backwards so RemoveAt does not shift items not yet visited. The loop
                    // stops before index 0, so the first item is never removed. Only items with an
                    // interval type are dropped, so plain punches after the cutoff stay. An item
                    // with no start date, or a null cutoff, fails the lifted comparison and is
                    // kept.
                    for (var index = TaPeriodItems.Count - 1; index > 0; index-- )
                    {
                        if ( TaPeriodItems[index].StartDate >= cutoffPoint )
                        {
                            if ( TaPeriodItems[index].IntervalType.HasValue )
                                TaPeriodItems.RemoveAt(index);
                        }
                    }
                }

                // Should we add an exit after overtime?
                var dutyexit = FindDutyExitWithinOvertime();
                // A duty exit found within an overtime gets WSZWorkPeriod as its type and a start
                // one second after the cutoff, then is appended to the end of the list.
                // cutoffPoint.Value requires a non-null cutoff at this point.
                if ( dutyexit != null )
                {
                    dutyexit.AttendancePeriod = WSZWorkPeriod;
                    dutyexit.StartDate = cutoffPoint.Value.AddSeconds(1);
                    TaPeriodItems.Add(dutyexit);
                }
            }
            else
            {
                var lastExit = FindLastExit();
                if ( lastExit != null )
                {
                    // The items after the last exit are copied into a new list and handed to
                    // RemovePeriodsFromTail.
                    var list = GetTailOfTheList(TaPeriodItems, lastExit);
                    RemovePeriodsFromTail(list);
                }
            }
        }
        #endregion Instance Methods
    }
}
