/*
 * Computes the parts of a single work day that depend on its day definition: how much of an
 * attendance item falls into the night window, the planned begin and end of the day, which
 * work-time calculator fits a period, and the bookkeeping for missing begin/end errors and
 * overtime reassignment. GetNightTimeForAttPeriod builds the night window from
 * WorkDayDefinitionDescriptor, then clamps the attendance to the planned day from
 * CalculatePlannedDayBegin and CalculatePlannedDayEnd before measuring the overlap.
 * CalculatePlannedDayEnd and AddMissingKeyEvents first point the shared _taWorkDayHelper at the
 * same descriptor, so the helper's calls act on the current day. CalculatePlannedDayEnd can also
 * write a defaulted WorkHoursNorm back into WorkDayDef for shifted days.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.WorkTimeCalculators;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    public partial class SingleDayWorkHistory : ISingleDayWorkHistory
    {
        #region Methods (19) 

        /// <summary>
        /// Gets the night time for att period.
        /// </summary>
        /// <param name="att">The att.</param>
        /// <returns></returns>
        private TimeSpan? GetNightTimeForAttPeriod(TaAttendancePeriodItem att)
        {
            // Measures how much of the item's clamped start-to-end span lies inside the night
            // window, trying the overlap shapes below in order and taking the first that matches;
            // nightTime stays zero when the item has no start, no end, or equal start and end.
            // Example with a 22:00–06:00 night on a day starting 08:00: nightStart is 22:00 that
            // day and nightEnd 06:00 the next day, so an item from 20:00 to 23:30 lands in the
            // branch where work starts before nightStart and ends after it, giving 1:30.
            var nightTime = new TimeSpan();
            // Items whose period has the predefined code OWR never count any night time.
            if (att.AttendancePeriod.PredefinedCode == "OWR")
            {
                return TimeSpan.Zero;
            }
            // nightStart is the first NightTimeBegin strictly later than the day's start, and
            // nightEnd is the first NightTimeEnd at or after that, so together they form the night
            // that follows the start of this work day.
            var nightStart = ShiftNightStartUntilAfterStartWork(WorkDayDefinitionDescriptor.StartDateTime, WorkDayDefinitionDescriptor.WorkDayDef.NightTimeBegin);
            var nightEnd = ShiftNightEndUntilAfterStartWork(nightStart, WorkDayDefinitionDescriptor.WorkDayDef.NightTimeEnd);
            // When the whole window lies after the day definition's end, both bounds move back one
            // day so that the night overlapping the day is used instead.
            if (nightStart > WorkDayDefinitionDescriptor.WorkDayDef.DayDefEnd && nightEnd > WorkDayDefinitionDescriptor.WorkDayDef.DayDefEnd)
            {
                nightStart = nightStart.AddDays(-1);
                nightEnd = nightEnd.AddDays(-1);
            }
            // datedif is the window length; the loop drops whole days from the front so it never
            // exceeds 24 hours, and two branches below use it as a cap.
            var datedif = nightEnd - nightStart;
            while (datedif > new TimeSpan(24, 0, 0))
            {
                nightStart = nightStart.AddDays(1);
                datedif = nightEnd - nightStart;
            }
            // The next night's start and the previous night's end, used to catch work that reaches
            // into the morning before nightStart or on into the following night.
            var nightStartBeforeMidnight = nightStart.AddDays(1);
            var nightEndAfterMinight = nightEnd.AddDays(-1);
            // Planned begin and end bound the attendance below; the ref argument receives the end
            // including overtimes in the branches of CalculatePlannedDayEnd that assign it.
            var plannedBeginOfShift = CalculatePlannedDayBegin();
            var planedEndOfShiftWithOvertimes = DateTime.Now;
            var plannedEndOfShift = CalculatePlannedDayEnd(ref planedEndOfShiftWithOvertimes, TimeSpan.Zero);

            if (att.StartDate != null)
            {
                // The end with overtimes extends the planned end when it is later, and the start
                // is raised to the planned begin, so arrivals before the planned day do not count.
                if (planedEndOfShiftWithOvertimes > plannedEndOfShift)
                    plannedEndOfShift = planedEndOfShiftWithOvertimes;
                var starttimepd = SecondsTrimmer.TrimSeconds(att.StartDate.Value).Value;
                if (plannedBeginOfShift > starttimepd)
                    starttimepd = plannedBeginOfShift;

                if (att.EndDate != null)
                {
                    var endtimepd = SecondsTrimmer.TrimSeconds(att.EndDate.Value).Value;
                    // Only fixed working time cuts the end at the planned end; other types keep
                    // the recorded end.
                    if (WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Fixed)
                        endtimepd = endtimepd > plannedEndOfShift ? plannedEndOfShift : endtimepd;
                    if (starttimepd != endtimepd)
                    {
                        // IsWithinNightTime compares time of day only. When neither end falls in
                        // the night but the item crosses a calendar date, it is treated as
                        // spanning the whole night, so the full trimmed window is returned at
                        // once, skipping the final day and negative corrections.
                        if (!IsWithinNightTime(starttimepd, nightStart, nightEnd) && !IsWithinNightTime(endtimepd, nightStart, nightEnd))
                        {
                            if (endtimepd.Date > starttimepd.Date)
                            {
                                return SecondsTrimmer.TrimSeconds(nightEnd) - SecondsTrimmer.TrimSeconds(nightStart);
                            }
                            return TimeSpan.Zero;
                        }
                        // Work from on or before the previous night's end to on or after the next
                        // night's start: the morning stretch before the previous night ends plus
                        // the evening stretch after the next night starts.
                        if (endtimepd >= nightStartBeforeMidnight && starttimepd <= nightEndAfterMinight)
                        {
                            var ns = SecondsTrimmer.TrimSeconds(nightEndAfterMinight).Value;
                            nightEndAfterMinight = ns;
                            var d = SecondsTrimmer.TrimSeconds(starttimepd).Value;
                            starttimepd = d;
                            var e = SecondsTrimmer.TrimSeconds(endtimepd).Value;
                            endtimepd = e;
                            var worktrim = SecondsTrimmer.TrimSeconds(nightStartBeforeMidnight).Value;
                            nightStartBeforeMidnight = worktrim;
                            nightTime = nightEndAfterMinight - starttimepd + (endtimepd - nightStartBeforeMidnight);
                        }
                        else if (starttimepd >= nightStart && endtimepd <= nightEnd)
                        {
                            // Work lies entirely inside the window. For fixed days with no earlier
                            // entry time the start is raised to StartWork; the result is capped at
                            // the window length.
                            var workSttime = WorkDayDefinitionDescriptor.WorkDayDef.StartWork;
                            if (WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Fixed &&
                                (WorkDayDefinitionDescriptor.WorkDayDef.EarlierEntryTime == DateTime.MinValue))
                                starttimepd = workSttime > starttimepd ? workSttime : starttimepd;
                            var endt = SecondsTrimmer.TrimSeconds(endtimepd).Value;
                            endtimepd = endt;
                            var t = SecondsTrimmer.TrimSeconds(starttimepd).Value;
                            starttimepd = t;
                            nightTime = endtimepd - starttimepd;
                            if (nightTime > nightEnd - nightStart)
                            {
                                nightTime = nightEnd - nightStart;
                            }
                        }
                        else if (endtimepd >= nightStart && starttimepd <= nightStart)
                        {
                            // limit the end of work
                            if (!WorkDayDefinitionDescriptor.WorkDayDef.LaterExitTime.Equals(DateTime.MinValue))
                            {
                                // A set LaterExitTime caps the end; without one, fixed days cap it
                                // at EndWork and other types keep the recorded end.
                                if (endtimepd > WorkDayDefinitionDescriptor.WorkDayDef.LaterExitTime)
                                    endtimepd = WorkDayDefinitionDescriptor.WorkDayDef.LaterExitTime;
                            }
                            else if (WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Fixed)
                            {
                                endtimepd = WorkDayDefinitionDescriptor.WorkDayDef.EndWork < endtimepd
                                    ? WorkDayDefinitionDescriptor.WorkDayDef.EndWork
                                    : endtimepd;
                            }

                            // Work starts at or before nightStart and ends after it: the evening
                            // part is end minus nightStart. If the start is earlier in the day
                            // than the previous night's end, by time of day, that morning stretch
                            // is added, e.g. a start at 05:00 with the night ending at 06:00 adds
                            // 1:00; the sum is capped at datedif.
                            var worktEndset = SecondsTrimmer.TrimSeconds(endtimepd).Value;
                            endtimepd = worktEndset;
                            var nightStartTrimmed = SecondsTrimmer.TrimSeconds(nightStart).Value;
                            nightStart = nightStartTrimmed;
                            nightTime = endtimepd - nightStart;
                            var startTrimmed = SecondsTrimmer.TrimSeconds(starttimepd).Value;
                            var nightEndAfterMidnightTrimmed = SecondsTrimmer.TrimSeconds(nightEndAfterMinight).Value;
                            var earlyNightTime = nightEndAfterMidnightTrimmed.TimeOfDay - startTrimmed.TimeOfDay;
                            if (earlyNightTime.Ticks > 0)
                            {
                                nightTime += earlyNightTime;
                            }
                            if (nightTime > datedif)
                            {
                                nightTime = datedif;
                            }
                        }
                        else if (starttimepd >= nightStart && starttimepd <= nightEnd)
                        {
                            // Work starts inside the window and ends after nightEnd, so night time
                            // runs from the possibly raised start to nightEnd. A difference over
                            // one day means nightEnd lies a day past the start's night, so one day
                            // is removed before the datedif cap.
                            var worktendEnd = SecondsTrimmer.TrimSeconds(nightEnd).Value;
                            nightEnd = worktendEnd;

                            if (
                              (WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Fixed) &&
                              (WorkDayDefinitionDescriptor.WorkDayDef.EarlierEntryTime == DateTime.MinValue)
                            )
                            {
                                starttimepd = WorkDayDefinitionDescriptor.WorkDayDef.StartWork > starttimepd
                                    ? WorkDayDefinitionDescriptor.WorkDayDef.StartWork
                                    : starttimepd;
                            }
                            var worttimepd = SecondsTrimmer.TrimSeconds(starttimepd).Value;
                            starttimepd = worttimepd;
                            nightTime = nightEnd - starttimepd;
                            if (nightTime > new TimeSpan(1, 0, 0, 0))
                            {
                                nightTime = nightTime - new TimeSpan(1, 0, 0, 0);
                            }
                            if (nightTime > datedif)
                            {
                                nightTime = datedif;
                            }
                        }
                        else if (starttimepd.Day.Equals(endtimepd.Day) && starttimepd.TimeOfDay < nightEndAfterMinight.TimeOfDay)
                        {
                            // Start and end share a day-of-month number, and the start is earlier
                            // in the day than the previous night's end: only that morning stretch
                            // counts, measured by time of day. Day compares the day number alone,
                            // not month or year.
                            if (
                                            (WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Fixed) &&
                                            (WorkDayDefinitionDescriptor.WorkDayDef.EarlierEntryTime == DateTime.MinValue)
                                          )
                                starttimepd = WorkDayDefinitionDescriptor.WorkDayDef.StartWork > starttimepd
                                                  ? WorkDayDefinitionDescriptor.WorkDayDef.StartWork
                                                  : starttimepd;
                            var dss = SecondsTrimmer.TrimSeconds(nightEndAfterMinight).Value;
                            var dssx = SecondsTrimmer.TrimSeconds(starttimepd).Value;
                            nightEndAfterMinight = dss;
                            starttimepd = dssx;
                            var worktimeday = SecondsTrimmer.TrimSeconds(nightEndAfterMinight).Value;
                            nightEndAfterMinight = worktimeday;
                            starttimepd = SecondsTrimmer.TrimSeconds(starttimepd).Value;
                            nightTime += nightEndAfterMinight.TimeOfDay - starttimepd.TimeOfDay;
                        }
                        else
                            nightTime = TimeSpan.Zero;
                    }
                    else
                        nightTime = TimeSpan.Zero;
                }
            }
            // A result of a day or more has one day removed (once only), and a negative result
            // becomes zero, so the value returned here is never negative.
            if (nightTime.Days > 0)
                nightTime = nightTime.Subtract(new TimeSpan(1, 0, 0, 0));
            if (nightTime < TimeSpan.Zero)
                nightTime = TimeSpan.Zero;
            return nightTime;
        }
        /// <summary>
        /// Shifts the night end until after start work.
        /// </summary>
        /// <param name="nightSt">The night st.</param>
        /// <param name="dateTime">The date time.</param>
        /// <returns></returns>
        private DateTime ShiftNightEndUntilAfterStartWork(DateTime nightSt, DateTime dateTime)
        {
            // Moves the candidate end forward by whole days until it is at or after nightSt; a
            // value already there is returned unchanged. E.g. nightSt at 22:00 on day D and an end
            // at 06:00 on day D gives 06:00 on day D+1.
            var nightEnd = dateTime;
            while (nightEnd < nightSt)
                nightEnd = nightEnd.AddDays(1);
            return nightEnd;
        }

        /// <summary>
        /// Gets the working time calculator.
        /// Factory method
        /// </summary>
        /// <param name="taAttendancePeriod">The ta attendance period.</param>
        /// <returns></returns>
        private IWorkTimeCalculator GetCalculator(TaAttendancePeriod taAttendancePeriod)
        {

            // Predicates are checked in this order, so a period matching several gets the first
            // match; dismissals share the on-demand exit calculator, and anything else gets the
            // standard one.
            if (taAttendancePeriod.IsOnDemandExit())
                return new WorkTimeCalculatorExitOnDemand();
            if (taAttendancePeriod.IsDutyExitWithClose())
                return new WorkTimeCalculatorDutyExitWithClose();
            if (taAttendancePeriod.IsDismissal())
                return new WorkTimeCalculatorExitOnDemand();
            return new WorkTimeCalculatorStandard();
        }

        /// <summary>
        /// Replaces the attendance period type on attendance row.
        /// </summary>
        /// <param name="taperioditem">The ta attendance period item.</param>
        /// <param name="tap">The ta attendance period.</param>
        private void ReplaceAttendancePeriodTypeFor(TaAttendancePeriodItem taperioditem,
            TaAttendancePeriod tap)
        {
            // Rebrands the row with the period's colour, type id and name, narrowed to short, and
            // with the period itself. CalcTimePeriod is zeroed only when the new period does not
            // count toward work time; otherwise the existing value stays.
            taperioditem.AttendanceColor = (short)tap.Color;
            taperioditem.AttendanceId = (short)tap.AttendanceTypeId;
            taperioditem.AttendanceName = tap.Name;
            taperioditem.AttendancePeriod = tap;
            taperioditem.AttendancePeriod = tap;
            if (!tap.ToWorkTime)
                taperioditem.CalcTimePeriod = TimeSpan.Zero;
        }

        /// <summary>
        /// Shifts the night start until after start work.
        /// </summary>
        /// <param name="nightStart">The night start.</param>
        /// <param name="nightEnd">The night end.</param>
        /// <returns></returns>
        private DateTime ShiftNightStartUntilAfterStartWork(DateTime nightStart, DateTime nightEnd)
        {
            // Moves the second argument forward by whole days until it is strictly later than the
            // first, so the caller passes the day's start first and NightTimeBegin second. Equal
            // values still advance one day, unlike ShiftNightEndUntilAfterStartWork, which accepts
            // equality.
            var nightEndX = nightEnd;
            while (nightEndX <= nightStart)
                nightEndX = nightEndX.AddDays(1);
            return nightEndX;
        }

        /// <summary>
        /// Determines whether [is within night time] [the specified dt].
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <param name="nightBegin">The night begin.</param>
        /// <param name="nightend">The nightend.</param>
        /// <returns></returns>
        private static bool IsWithinNightTime(DateTime dt, DateTime nightBegin, DateTime nightend)
        {
            // Compares time of day only and treats the window as wrapping past midnight, both ends
            // inclusive: a 22:00–06:00 night accepts 23:00 and 05:00 and rejects 12:00.
            return dt.TimeOfDay >= nightBegin.TimeOfDay || dt.TimeOfDay <= nightend.TimeOfDay;
        }

        #region From CreateWorkDayFromAttendanceData

        /// <summary>
        /// Adds the missing key event for workday
        /// </summary>
        /// <remarks>call to the WorkDayHelper to do the work</remarks> 
        public void AddMissingKeyEvents()
        {
            // Records begin-missing when there is no entry and end-missing when there is no final
            // exit; when both apply the combined call is also made, so such a day gets all three.
            bool begherr = false, enderr = false;
            // The helper must point at this day's descriptor before any of its Add methods run.
            _taWorkDayHelper.TaWorkDay = WorkDayDefinitionDescriptor;

            // Days off return before the error list is created, so their list can stay null.
            if (WorkDayDefinitionDescriptor.WorkDayDef.WorkDayType == TaWorkDayType.DayOff)
                return;

            // For every other day type, callers reading ListStandardErrors afterwards find a list,
            // not null.
            if (WorkDayDefinitionDescriptor.ListStandardErrors == null)
                WorkDayDefinitionDescriptor.ListStandardErrors = new List<TaError>();

            if (ThereIsNotAnyEntry())
            {
                _taWorkDayHelper.AddBeginWorkMissing();
                begherr = true;
            }

            if (ThereIsNotFinalExit())
            {
                _taWorkDayHelper.AddEndWorkMissing();
                enderr = true;
            }

            if (begherr && enderr)
                _taWorkDayHelper.AddBeginaAndEndMissing();
        }

        /// <summary>
        /// Remove all missing errors for a workday
        /// </summary>
        public void RemoveAllMissingEvents()
        {
            // Clears the whole ListStandardErrors list, not only missing-event errors; a null list
            // is left as it is.
            if (WorkDayDefinitionDescriptor.ListStandardErrors == null)
                return;
            WorkDayDefinitionDescriptor.ListStandardErrors.Clear();
        }

       

        /// <summary>
        /// Calculates the planned day begin time, based on working day configuration and the first 
        /// entry event
        /// </summary>
        /// <returns>Start of working day time without overtimes</returns>
        public DateTime CalculatePlannedDayBegin()
        {
            // Planned begin is StartWork, or EarlierEntryTime when set, placed on WorkDayDate with
            // seconds dropped; shifted days use the descriptor's StartDateTime instead. With begin
            // precision on, the first rounded entry replaces it outright, or MinValue when there
            // is none; otherwise the later of planned begin and first entry wins. E.g.
            // EarlierEntryTime 07:30 with a first entry at 07:45 gives 07:45, while an entry at
            // 07:10 gives 07:30.
            var shift = WorkDayDefinitionDescriptor.WorkDayDef.StartWork;

            if (WorkDayDefinitionDescriptor.WorkDayDef.EarlierEntryTime > DateTime.MinValue)
                shift = WorkDayDefinitionDescriptor.WorkDayDef.EarlierEntryTime;

            var dt1 = new DateTime(WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate.Year,
                         WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate.Month,
                         WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate.Day,
                         shift.Hour,
                         shift.Minute,
                         0);
            if (WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Shifted)
                dt1 = WorkDayDefinitionDescriptor.StartDateTime;

            if (WorkDayDefinitionDescriptor.WorkDayDef.BeginWorkPrecisionEnabled)
            {
                var firstTaAttendanceOnDay = FindFirstEntryAfterRounding() != null
                    ? FindFirstEntryAfterRounding().StartDate.Value
                    : DateTime.MinValue;
                dt1 = firstTaAttendanceOnDay;
                return dt1;
            }

            var z3 = FindFirstEntryAfterRounding() == null
                ? DateTime.MinValue
                : FindFirstEntryAfterRounding().StartDate.Value;

            dt1 = z3 > DateTime.MinValue && z3 > dt1 ? z3 : dt1;
            return dt1;
        }

        /// <summary>
        /// Calculate planed day end on all posible WorkingTimeType
        /// , calculator work history accesor object WorkDayDefinitionDescriptor
        /// </summary>
        /// <param name="plannedEndWithOvertimes">end work described by the WorkDayDefinitionDescriptor</param>
        /// <returns>End Of Working Day</returns>
        public DateTime CalculatePlannedDayEnd(ref DateTime plannedEndWithOvertimes,TimeSpan breaks)
        {
            // Points the shared helper at this day before its float-overtime check and
            // begin-missing calls below.
            _taWorkDayHelper.TaWorkDay = WorkDayDefinitionDescriptor;
            switch (WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType)
            {
                case TaWorkingTimeType.Fixed:
                    // Fixed days: EndWork's hour and minute go on DayDefBegin's date, moved to the
                    // next day when earlier than DayDefBegin, so DayDefBegin 22:00 with EndWork
                    // 06:00 gives 06:00 the next day. breaks is not used here.
                    var attendanceworkrequested = FindWsz();
                    var endoftime = WorkDayDefinitionDescriptor.WorkDayDef.EndWork;
                    var dt3 = WorkDayDefinitionDescriptor.WorkDayDef.DayDefBegin;
                    var dt2 = new DateTime(dt3.Year,
                                       dt3.Month,
                                       dt3.Day,
                                       endoftime.Hour,
                                       endoftime.Minute,
                                       0);
                    if (dt2 < dt3)
                        dt2 = dt2.AddDays(1);
                    // End with overtimes is the latest overtime EndInterval when overtimes exist
                    // and float overtimes are off, DayDefEnd when float overtimes are on, else the
                    // plain end; it is later raised to the planned end if that is later still.
                    var overtimes = dt2;
                    if (WorkDayDefinitionDescriptor.WorkDayDef.Overtimes.Any() && !_taWorkDayHelper.HasFloatOvertimesOptionOn())
                    {
                        var ov = WorkDayDefinitionDescriptor.WorkDayDef.Overtimes.Max(x => x.EndInterval);
                        overtimes = ov;
                    }
                    else
                        if (_taWorkDayHelper.HasFloatOvertimesOptionOn())
                            overtimes = WorkDayDefinitionDescriptor.WorkDayDef.DayDefEnd;
                    plannedEndWithOvertimes = overtimes;
                    // A LaterExitTime past the planned end extends the planned end.
                    dt2 = WorkDayDefinitionDescriptor.WorkDayDef.LaterExitTime > dt2
                              ? WorkDayDefinitionDescriptor.WorkDayDef.LaterExitTime
                              : dt2;

                    plannedEndWithOvertimes = dt2 > plannedEndWithOvertimes ? dt2 : plannedEndWithOvertimes;
                    // When FindWsz returns an item that starts before EndWork, the raw EndWork
                    // value is returned instead of the date-adjusted end.
                    if (attendanceworkrequested != null)
                    {
                        dt2 = attendanceworkrequested.StartDate != null && attendanceworkrequested.StartDate.Value < endoftime
                               ? endoftime
                               : dt2;
                    }
                    return dt2;
                case TaWorkingTimeType.Flexible:
                    
                    // Flexible end is first rounded entry plus WorkHoursNorm plus breaks, and this
                    // path leaves plannedEndWithOvertimes as the caller passed it. E.g. entry
                    // 07:40, norm 8:00 and breaks 0:30 give 16:10.
                    var flexiblenorm = WorkDayDefinitionDescriptor.WorkDayDef.WorkHoursNorm ;

                    var firstentry = FindFirstEntryAfterRounding();
                    // The lifted comparison is false for a null StartDate, so both null and
                    // MinValue fall through to the begin-missing error with MinValue results.
                    if (firstentry != null && firstentry.StartDate > DateTime.MinValue && firstentry.StartDate != null)
                        return firstentry.StartDate.Value + flexiblenorm + breaks ;
                    _taWorkDayHelper.AddBeginWorkMissing();
                    plannedEndWithOvertimes = DateTime.MinValue;
                    return DateTime.MinValue;
                case TaWorkingTimeType.Shifted:
                    // A zero norm defaults to eight hours and is written back into WorkDayDef, so
                    // later reads see the default.
                    var shiftnom = WorkDayDefinitionDescriptor.WorkDayDef.WorkHoursNorm;
                    if (shiftnom == new TimeSpan(0, 0, 0))
                        shiftnom = new TimeSpan(8, 0, 0);
                    WorkDayDefinitionDescriptor.WorkDayDef.WorkHoursNorm = shiftnom;
                    var attendanceovt = FindWsz();
                    TaAttendancePeriodItem retnon;
                    DateTime retnz;
                    // With a FindWsz item the norm becomes 24 divided by NumberOfShifts in whole
                    // hours by integer division (3 shifts give 8, 5 give 4), so NumberOfShifts
                    // must be nonzero. Without one, a FindWs item makes GetEndWork the result and
                    // leaves plannedEndWithOvertimes unchanged.
                    if (attendanceovt != null)
                        shiftnom = new TimeSpan(24 / WorkDayDefinitionDescriptor.WorkDayDef.NumberOfShifts, 0, 0);
                    else
                    {
                        retnon = FindWs();
                        if (retnon != null)
                        {
                            retnz = GetEndWork();
                            return retnz;
                        }
                    }


                    var fnx2 = FindFirstEntryAfterRounding();

                    // Shifted end is first rounded entry plus the norm plus breaks, written to
                    // both outputs.
                    if (fnx2 != null && fnx2.StartDate > DateTime.MinValue && fnx2.StartDate != null)
                        return plannedEndWithOvertimes = fnx2.StartDate.Value + shiftnom + breaks;
                    _taWorkDayHelper.AddBeginWorkMissing();
                    plannedEndWithOvertimes = DateTime.MinValue;
                    return DateTime.MinValue;
            }
            // Any other working-time type uses DayDefEnd for both outputs.
            plannedEndWithOvertimes = WorkDayDefinitionDescriptor.WorkDayDef.DayDefEnd;
            return WorkDayDefinitionDescriptor.WorkDayDef.DayDefEnd;
        }

        /// <summary>
        /// Removes the previous overtime records that start at the same begin interval.
        /// </summary>
        /// <param name="ovtimes">The ovtimes.</param>
        /// <param name="i">The i.</param>
        /// <param name="begininterval">The begininterval.</param>
        /// <param name="idtoprocess">The idtoprocess.</param>
        /// <returns></returns>
        private List<TaAttendanceInterval> RemoveAllPrevious(List<TaAttendanceInterval> ovtimes, int i, TimeSpan begininterval, ref int idtoprocess)
        {
            // Walks backwards from i - 1, removing entries whose BeginInterval hour and minute
            // equal begininterval, and stops at the first that differs; the list is changed in
            // place and returned, and idtoprocess becomes the remaining count. E.g. begins 08:00,
            // 09:00:30, 09:00 and 10:00 with i = 3 and 09:00 remove indexes 2 and 1, since seconds
            // are ignored, stop at 08:00 and set idtoprocess to 2.
            for (var j = i - 1; j >= 0; j--)
            {
                var sd = new TimeSpan(ovtimes[j].BeginInterval.Hour, ovtimes[j].BeginInterval.Minute, 0);
                if (sd == begininterval)
                    ovtimes.RemoveAt(j);
                else
                {
                    idtoprocess = ovtimes.Count;
                    return ovtimes;
                }
            }
            idtoprocess = ovtimes.Count;
            return ovtimes;
        }

        /// <summary>
        /// Processes the overtime for tail.
        /// </summary>
        /// <param name="ov">The overtime.</param>
        /// <param name="tail">The tail.</param>
        private void ProcessOvertimeForTail(TaAttendanceInterval ov, IEnumerable<TaAttendancePeriodItem> tail)
        {
            // Items count when they are work or overtime or carry a positive CalcTimePeriod. Each
            // such item whose IntervalType is null or any value other than the enum's default
            // takes the overtime's attendance type; items with the default interval type keep
            // their period.
            foreach (var item in tail)
            {
                if (!AttendancePeriodHelper.IsWorkOrOvertime(item.AttendancePeriod) &&
                    !(item.CalcTimePeriod > TimeSpan.Zero))
                    continue;
                if (item.IntervalType != default(TaIntervalType) || item.IntervalType == null)
                    item.AttendancePeriod = ov.AttendanceType;
            }
        }

        #endregion From CreateWorkDayFromAttendanceData

        #endregion Methods 
    }
}
