/*
 * Places a day's overtime intervals onto its ordered list of attendance period items, changes the
 * types of the items they cover, and recalculates the day's work results. Fixed overtimes are
 * matched by clock time against the first entry, the last exit or the span between them. Float
 * overtimes treat an interval's begin as an amount of counted work and split the payable item
 * whose running sum crosses it. The fixed and float insert methods change TaPeriodItems in place
 * and then call CalculateWorkTimeResults. Helpers widen the day definition's limits to cover
 * overtimes, zero counted time outside the rounded entry and exit, and attach day-off warnings to
 * the items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    public partial class SingleDayWorkHistory : ISingleDayWorkHistory
    {
        /// <summary>
        /// Splits one item at an overtime's begin, read as counted work. Example: item from 07:00
        /// to 16:00 starting at start of work, running sum before it 0, CalcTimePeriod 9h, begin
        /// 08:00. The first part runs 07:00 to 15:00 with 8h. The second runs 15:00:01 to 16:00
        /// with 1h and takes the overtime's type.
        /// </summary>
        private IEnumerable<TaAttendancePeriodItem> SplitOvertimeItemIntoTwo(TaAttendanceInterval ov, TaAttendancePeriodItem whichPeriodViolates)
        {
            // Only the hour and minute of BeginInterval are used; its date and seconds are
            // ignored.
            var overtimeInSeconds = new TimeSpan(ov.BeginInterval.Hour, ov.BeginInterval.Minute, 0);
            var periodsInsideTheOvertimes = new List<TaAttendancePeriodItem>();

            // A null CalcTimePeriod is written back to the item as zero, so the subtraction below
            // never works on null.
            whichPeriodViolates.CalcTimePeriod = whichPeriodViolates.CalcTimePeriod ?? new TimeSpan(0, 0, 0);

            // SumCalcTimePeriod minus CalcTimePeriod is the running sum before this item, so the
            // result is how much of this item falls before the begin. Example: begin 8h,
            // SumCalcTimePeriod 9h, CalcTimePeriod 3h gives 6h before and a result of 2h.
            var resultRunningSum = overtimeInSeconds - (whichPeriodViolates.SumCalcTimePeriod - whichPeriodViolates.CalcTimePeriod); //if resultRunningSum is negative then there is no overtimes just cut whichPeriodViolates to the start of overtime

            // A duty exit with close that lies wholly past the begin is returned as the only
            // element, unchanged.
            if (AttendancePeriodHelper.IsDutyExitWithClose(whichPeriodViolates.AttendancePeriod))
            {
                if (resultRunningSum < TimeSpan.Zero) //negative
                {
                    periodsInsideTheOvertimes.Add(whichPeriodViolates);
                    return periodsInsideTheOvertimes;
                }
            }

            var sumWorkPeriodItem = overtimeInSeconds;
            // When the begin was passed before this item, the overshoot comes off the running sum
            // of the first part and the result is clamped. Example: begin 8h with 9h before gives
            // -1h, so the sum becomes 7h and the result 0.
            if (resultRunningSum < TimeSpan.Zero) //negative
            {
                sumWorkPeriodItem = sumWorkPeriodItem + resultRunningSum.Value;
                resultRunningSum = TimeSpan.Zero;
            }

            // CalculateStartDate keeps this from starting earlier than GetStartWork.
            DateTime? beginDateOfPeriod = CalculateStartDate(whichPeriodViolates.StartDate.Value) + overtimeInSeconds; // calculate the start date of the period which violates the overtime;
            //RSum = SUMCalcTimePeriod - CalcTimePeriod 
            //where CalcTimePeriod is the period which we spread on overtimes
            var beforePeriodItemTime = beginDateOfPeriod - (whichPeriodViolates.SumCalcTimePeriod - whichPeriodViolates.CalcTimePeriod);
            //beforePeriodItemTime the period before the overtimes interval and whichPeriodViolates

            var beforePeriodItem = new TaAttendancePeriodItem
            {
                Flags = whichPeriodViolates.Flags,
                IsRounded = whichPeriodViolates.IsRounded,
                RoundType = whichPeriodViolates.RoundType,
                Edited = whichPeriodViolates.Edited,
                EventId = whichPeriodViolates.EventId,
                EventName = whichPeriodViolates.EventName,
                AttendancePeriod = whichPeriodViolates.AttendancePeriod,   //should be the type which overlaps the interval -> overtime
                StartDate = whichPeriodViolates.StartDate,
                HasItEntryBefore = whichPeriodViolates.HasItEntryBefore,
                EndDate = beforePeriodItemTime,
                CalcTimePeriod = resultRunningSum.Equals(TimeSpan.Zero) ? beforePeriodItemTime - whichPeriodViolates.StartDate : resultRunningSum,
                TimePeriod = resultRunningSum.Equals(TimeSpan.Zero) ? beforePeriodItemTime - whichPeriodViolates.StartDate : resultRunningSum,
                SumCalcTimePeriod = sumWorkPeriodItem,
                ControllerName = whichPeriodViolates.ControllerName
            };

            // The first part counts resultRunningSum, or the clock span from its start to the
            // split when that is zero, and keeps all of the original item's flags and rounding
            // data.
            periodsInsideTheOvertimes.Add(beforePeriodItem);

            // The second part starts one second after the first ends, keeps the original running
            // sum and carries none of the flags or rounding data.
            var afterPeriodItem = new TaAttendancePeriodItem
            {
                AttendancePeriod = ov.AttendanceType,
                StartDate = beforePeriodItem.EndDate.Value.AddSeconds(1),
                EndDate = whichPeriodViolates.EndDate,
                EventId = whichPeriodViolates.EventId,
                EventName = whichPeriodViolates.EventName,
                HasItEntryBefore = whichPeriodViolates.HasItEntryBefore,
                CalcTimePeriod = whichPeriodViolates.EndDate - beforePeriodItem.EndDate,
                TimePeriod = whichPeriodViolates.EndDate - beforePeriodItem.EndDate,
                SumCalcTimePeriod = whichPeriodViolates.SumCalcTimePeriod
            };

            // No second part is added when the split lands at or after the item's end.
            if (afterPeriodItem.CalcTimePeriod > TimeSpan.Zero)
            {
                periodsInsideTheOvertimes.Add(afterPeriodItem);
            }
            return periodsInsideTheOvertimes;
        }

        /// <summary>
        /// Returns the later of the given start and the start of work.
        /// </summary>
        private DateTime CalculateStartDate(DateTime start)
        {
            return start > GetStartWork() ? start : GetStartWork();
        }

        /// <summary>
        /// Builds the start of work for the day. A later first entry after rounding moves it
        /// forward, but never earlier.
        /// </summary>
        private DateTime GetStartWork()
        {
            //start of work is the sum of worktime start (it can be start or earlier start) plus all the other absences as there are fixed overtimes before worktime 
            DateTime startDateTime = WorkDayDefinitionDescriptor.WorkDayDef.StartWork;

            // EarlierEntryTime replaces StartWork only when it is set beyond DateTime.MinValue.
            if (WorkDayDefinitionDescriptor.WorkDayDef.EarlierEntryTime > DateTime.MinValue)
            {
                startDateTime = WorkDayDefinitionDescriptor.WorkDayDef.EarlierEntryTime;
            }

            // The date comes from WorkDayDate and the time from the chosen hour and minute, with
            // seconds zeroed.
            DateTime startWork = new DateTime(WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate.Year,
                                              WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate.Month,
                                              WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate.Day,
                                              startDateTime.Hour,
                                              startDateTime.Minute,
                                              0);

            // A shifted working time uses the descriptor's StartDateTime, ignoring the two times
            // above.
            if (WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Shifted)
            {
                startWork = WorkDayDefinitionDescriptor.StartDateTime;
            }

            var firstEntry = FindFirstEntryAfterRounding();

            if (firstEntry != null && firstEntry.StartDate.HasValue)
            {
                if (FindFirstEntryAfterRounding().StartDate > DateTime.MinValue && FindFirstEntryAfterRounding().StartDate > startWork)
                {
                    startWork = FindFirstEntryAfterRounding().StartDate.Value;
                }
            }
            return startWork;
        }

        /// <summary>
        /// Running sums are filled first so that IsWithinOvertime sees current values. When the
        /// first entry lies in an overtime interval, that interval comes back through
        /// fixedOvertime.
        /// </summary>
        public void InsertFixedOvertimesBeforeWork(TaWorkPeriod workPeriod)
        {
            var fixedOvertime = new TaAttendanceInterval();
            FillRunningSumResultsForPeriods();
            var firstEntry = FindFirstEntryAfterRounding();

            if (firstEntry != null && IsWithinOvertime(firstEntry, ref fixedOvertime))
            {
                // The entry takes the overtime's type, and the interval takes the entry's former
                // type. The end item inserted below therefore restores the normal type from the
                // start of work.
                var temp = firstEntry.AttendancePeriod;
                firstEntry.AttendancePeriod = fixedOvertime.AttendanceType;
                fixedOvertime.AttendanceType = temp;

                InsertOvertimeEndInterval(WorkDayDefinitionDescriptor.StartDateTime, fixedOvertime);

                CalculateWorkTimeResults(workPeriod, true);
            }
        }

        /// <summary>
        /// Mirrors InsertFixedOvertimesBeforeWork for the last exit. The begin item is placed at
        /// DayDefBegin with the exit's former type.
        /// </summary>
        public void InsertFixedOvertimesAfterWork(TaWorkPeriod workPeriod)
        {
            var fixedOvertime = new TaAttendanceInterval();
            FillRunningSumResultsForPeriods();
            var lastExit = FindLastExitAfterRounding();

            if (lastExit != null && IsWithinOvertime(lastExit, ref fixedOvertime))
            {
                var temp = lastExit.AttendancePeriod;
                lastExit.AttendancePeriod = fixedOvertime.AttendanceType;
                fixedOvertime.AttendanceType = temp;

                InsertOvertimeBeginInterval(WorkDayDefinitionDescriptor.WorkDayDef.DayDefBegin, fixedOvertime);

                CalculateWorkTimeResults(workPeriod, true);
            }
        }

        public void InsertFixedOvertimesDuringWork(TaWorkPeriod workPeriod)
        {
            var lastexit = FindLastExitAfterRounding();
            var firstEntry = FindFirstEntryAfterRounding();

            if (lastexit != null && firstEntry != null)
            {
                // InsertOvertimes removes intervals from the list it receives, so the day
                // definition's own Overtimes list is shortened here.
                InsertOvertimes(firstEntry, lastexit, WorkDayDefinitionDescriptor.StartDateTime, WorkDayDefinitionDescriptor.WorkDayDef.Overtimes);

                CalculateWorkTimeResults(workPeriod, true);
            }
        }

        /// <summary>
        /// Float overtimes: an overtime interval's begin (hour and minute) is an amount of counted
        /// work, and the interval applies once the day's counted work reaches its end. Of several
        /// that apply with the same begin, the last one defined is kept. For each, the payable item
        /// whose running sum first passes the begin is split there; the part after it and the
        /// items that follow take the overtime's attendance type.
        /// </summary>
        public void InsertFloatOvertimes(TaWorkPeriod workPeriod)
        {
            // The helper is pointed at this day before the items and overtimes are read.
            _taWorkDayHelper.TaWorkDay = WorkDayDefinitionDescriptor;
            var overtimes = WorkDayDefinitionDescriptor.WorkDayDef.Overtimes;
            if (overtimes == null || !overtimes.Any() || !TaPeriodItems.Any()) return;

            // With running sums filled, the last item's SumCalcTimePeriod is the day's total
            // counted work. Only overtimes whose end the total reaches are kept, and they are
            // ordered by begin.
            FillRunningSumResultsForPeriods();
            var workedTime = TaPeriodItems.Last().SumCalcTimePeriod;
            var ovtimes = overtimes.Where(ov => workedTime >= new TimeSpan(ov.EndInterval.Hour, ov.EndInterval.Minute, 0))
                .OrderBy(ov => new TimeSpan(ov.BeginInterval.Hour, ov.BeginInterval.Minute, 0)).ToList();
            var idtoprocess = ovtimes.Count;
            for (var i = 0; i < idtoprocess; i++)
            {
                var countBefore = idtoprocess;
                // The call can shorten the list and lowers idtoprocess to match. Moving i back by
                // the same count keeps the index inside the shortened list without skipping
                // entries.
                ovtimes = RemoveAllPrevious(ovtimes, i, new TimeSpan(ovtimes[i].BeginInterval.Hour, ovtimes[i].BeginInterval.Minute, 0), ref idtoprocess);
                i -= countBefore - idtoprocess;
            }

            foreach (var ov in ovtimes)
            {
                var begininterval = new TimeSpan(ov.BeginInterval.Hour, ov.BeginInterval.Minute, 0);
                // Sums are refilled on each pass, because the previous split changed the items.
                FillRunningSumResultsForPeriods();

                // The first payable item whose running sum passes the begin is the one to split.
                // When none passes it, this overtime is skipped.
                var whichPeriodViolates = TaPeriodItems.FirstOrDefault(a => a.AttendancePeriod != null && AttendancePeriodHelper.IsPayable(a.AttendancePeriod) && a.SumCalcTimePeriod > begininterval);
                if (whichPeriodViolates == null) continue;

                // The split reads the first entry, so the item is replaced only once it is made.
                var tail = GetTailOfTheList(TaPeriodItems, whichPeriodViolates);
                var parts = SplitOvertimeItemIntoTwo(ov, whichPeriodViolates);
                // The original item is removed and its parts are inserted at the same index, so
                // the list order is preserved.
                var index = TaPeriodItems.IndexOf(whichPeriodViolates);
                TaPeriodItems.RemoveAt(index);
                TaPeriodItems.InsertRange(index, parts);

                ProcessOvertimeForTail(ov, tail);

                CalculateWorkTimeResults(workPeriod, true);
            }
        }

        /// <summary>
        /// Walking backwards lets RemoveAt drop intervals without shifting the ones still to be
        /// checked.
        /// </summary>
        private void InsertOvertimes(TaAttendancePeriodItem firstEntry, TaAttendancePeriodItem lastexit, DateTime dateTime, List<TaAttendanceInterval> list)
        {
            if (list != null && list.Any())
            {
                // An interval is kept only when it begins at or after the first entry and ends at
                // or before the last exit. When either start date is null, it is removed.
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    // remove all overtimes that are outside worktime
                    if ((lastexit.StartDate != null && (firstEntry.StartDate != null && list[i].BeginInterval >= firstEntry.StartDate.Value)) && (list[i].EndInterval <= lastexit.StartDate.Value))
                        continue;

                    list.RemoveAt(i);
                }
            }
            if (list != null && list.Any())
            {
                // The new interval items are appended and then sorted into place before types are
                // replaced.
                InsertDayDefIntervals(dateTime, list);

                if (TaPeriodItems.Any())
                {
                    TaPeriodItems.Sort();
                }

                ReplaceAttendancePeriodTypesForOvertimes();
            }
        }

        /// <summary>
        /// Appends a begin item for the interval and re-sorts the list so it lands in order.
        /// </summary>
        public void InsertOvertimeBeginInterval(DateTime date, TaAttendanceInterval interval)
        {
            TaPeriodItems.Add(CreateBeginIntervalItem(date, interval));

            if (TaPeriodItems.Any()) TaPeriodItems.Sort();
        }

        /// <summary>
        /// Returns a WSZWorkPeriod item at the start of the first duty exit with close that lies
        /// inside an overtime. Returns null when there is none, or when float overtimes are on.
        /// </summary>
        public TaAttendancePeriodItem FindDutyExitWithinOvertime()
        {
            TaAttendancePeriodItem periodItem = null;
            if (_taWorkDayHelper.HasFloatOvertimesOptionOn()) //float overtimes option is on, nothing to do here
            {
                return null;
            }

            foreach (TaAttendancePeriodItem taAttendancePeriodItem in TaPeriodItems)
            {
                var interval = new TaAttendanceInterval();

                if (IsWithinOvertime(taAttendancePeriodItem, ref interval)) //if the period within overtimes interval
                {
                    if (interval != null && (AttendancePeriodHelper.IsDutyExitWithClose(taAttendancePeriodItem, AllWorkPeriodEventsList)))
                    {
                        periodItem = new TaAttendancePeriodItem
                                            {
                                                AttendancePeriod = WSZWorkPeriod,
                                                StartDate = taAttendancePeriodItem.StartDate
                                            };
                        return periodItem;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Runs only for fixed overtimes. Items inside an overtime take its type, and
        /// CalculateOvertimes runs after each one.
        /// </summary>
        public void ReplaceAttendancePeriodTypesForOvertimes()
        {
            _taWorkDayHelper.TaWorkDay = WorkDayDefinitionDescriptor;

            if (_taWorkDayHelper.HasFloatOvertimesOptionOn()) return;

            foreach (TaAttendancePeriodItem taAttendancePeriodItem in TaPeriodItems)
            {
                var ov = new TaAttendanceInterval();
                var beginItem = new TaAttendanceInterval();
                if (IsWithinOvertime(taAttendancePeriodItem, ref ov))
                {
                    if (ov != null)
                    {
                        ReplaceAttendancePeriodTypeFor(taAttendancePeriodItem, ov.AttendanceType);

                        CalculateOvertimes();
                    }
                }
                else
                {
                    // An item that ends an overtime without also beginning one goes back to the
                    // normal work type.
                    if (IsEndOvertime(taAttendancePeriodItem, ref ov) && !IsBeginOvertime(taAttendancePeriodItem, ref beginItem))
                    {
                        ReplaceAttendancePeriodTypeFor(taAttendancePeriodItem, AttendanceWorkPeriod);
                    }
                }
            }
        }

        /// <summary>
        /// With begin rounding on, the first entry event already marked IsRounded true is
        /// preferred. Otherwise, or when none is marked, FindFirstEntry decides.
        /// </summary>
        public TaAttendancePeriodItem FindFirstEntryAfterRounding()
        {
            _taWorkDayHelper.TaWorkDay = WorkDayDefinitionDescriptor;

            if (!_taWorkDayHelper.IsBeginRoundingOn()) return FindFirstEntry();

            // The IsRounded test passes only for true, not for null or false.
            var entryAfterRounding =
                TaPeriodItems.FirstOrDefault(
                    p => p.AttendancePeriod != null 
                        && AttendancePeriodHelper.IsEntry(p.EventId, AllWorkPeriodEventsList) 
                        && (p.IsRounded.GetValueOrDefault() && p.IsRounded.HasValue));

            return entryAfterRounding ?? FindFirstEntry();
        }

        public TaAttendancePeriodItem FindLastExitAfterRounding()
        {
            _taWorkDayHelper.TaWorkDay = WorkDayDefinitionDescriptor;

            // Without end rounding, a final exit is preferred and any last exit is the fallback.
            if (!_taWorkDayHelper.IsEndRoundingOn())
            {
                return FindLastFinalExit() ?? FindLastExit();
            }

            // With end rounding on, only final exits that have an entry before them count. A
            // rounded one is preferred.
            var lastFinalExitAfterRounding =
                TaPeriodItems.LastOrDefault(
                    p => p.AttendancePeriod != null 
                        && p.HasItEntryBefore
                        && AttendancePeriodHelper.IsFinalExit(p.EventId, AllWorkPeriodEventsList) 
                        && (p.IsRounded.GetValueOrDefault() && p.IsRounded.HasValue));

            if (lastFinalExitAfterRounding != null && lastFinalExitAfterRounding.HasItEntryBefore)
            {
                return lastFinalExitAfterRounding;
            }

            // This falls back to the last final exit with an entry before it, which may be null.
            // Unlike the branch above, it never falls back to FindLastExit.
            var lastFinalExit =
                TaPeriodItems.LastOrDefault(
                    p => 
                        p.AttendancePeriod != null 
                        && p.HasItEntryBefore
                        && AttendancePeriodHelper.IsFinalExit(p.EventId, AllWorkPeriodEventsList));

            return lastFinalExit;
        }

        /// <summary>
        /// Zeroes counted time before the first entry and after the last exit. The entry and exit
        /// themselves keep their values.
        /// </summary>
        public void ClearAllCalculatedPeriodsBeforeAndAfterRoundings()
        {          
            ClearAllCalculatedPeriodsBeforeFirstEntryAfterRounding();
            ClearAllCalculatedPeriodsAfterLastExitAfterRounding();
        }

        private void ClearAllCalculatedPeriodsAfterLastExitAfterRounding()
        {
            var lastExit = FindLastExitAfterRounding();

            if (lastExit == null) return;
            
            foreach (TaAttendancePeriodItem taAttendancePeriodItem in TaPeriodItems)
            {
                // Only items starting strictly after the exit are cleared. Items with no start
                // date are left untouched.
                if (lastExit.StartDate != null && (taAttendancePeriodItem.StartDate != null && taAttendancePeriodItem.StartDate.Value > lastExit.StartDate.Value))
                {                    
                    taAttendancePeriodItem.CalcTimePeriod = TimeSpan.Zero;
                }
            }
        }

        private void ClearAllCalculatedPeriodsBeforeFirstEntryAfterRounding()
        {
            var firstEntry = FindFirstEntryAfterRounding();

            if (firstEntry == null) return;

            foreach (TaAttendancePeriodItem taAttendancePeriodItem in TaPeriodItems)
            {
                // Only items starting strictly before the entry are cleared. Items with no start
                // date are left untouched.
                if (firstEntry.StartDate != null && (taAttendancePeriodItem.StartDate != null && taAttendancePeriodItem.StartDate.Value < firstEntry.StartDate.Value))
                {
                    taAttendancePeriodItem.CalcTimePeriod = TimeSpan.Zero;
                }
            }
        }

        /// <summary>
        /// Widens the day definition to cover every fixed overtime. Example: DayDefBegin 06:00 with
        /// an overtime beginning 05:00 becomes 05:00. DayDefEnd moves only later, never earlier.
        /// </summary>
        public void UpdateDayDefinitionsLimitsForOvertimes()
        {
            _taWorkDayHelper.TaWorkDay = WorkDayDefinitionDescriptor;
            if (!_taWorkDayHelper.HasFloatOvertimesOptionOn() && WorkDayDefinitionDescriptor.WorkDayDef.Overtimes.Any())
            {
                DateTime smallestDate = WorkDayDefinitionDescriptor.WorkDayDef.Overtimes.Min(ov => ov.BeginInterval);
                DateTime greatestDate = WorkDayDefinitionDescriptor.WorkDayDef.Overtimes.Max(ov => ov.EndInterval);

                WorkDayDefinitionDescriptor.WorkDayDef.DayDefBegin = WorkDayDefinitionDescriptor.WorkDayDef.DayDefBegin > smallestDate ? smallestDate : WorkDayDefinitionDescriptor.WorkDayDef.DayDefBegin;
                WorkDayDefinitionDescriptor.WorkDayDef.DayDefEnd = WorkDayDefinitionDescriptor.WorkDayDef.DayDefEnd < greatestDate ? greatestDate : WorkDayDefinitionDescriptor.WorkDayDef.DayDefEnd;
            }
        }

        /// <summary>
        /// When the day has no absence, each item gets a zero-length day-off warning. The warning
        /// is also collected on the descriptor.
        /// </summary>
        internal void InsertRegistrationOnDayOffWarning()
        {
            var lastPeriodItem = TaPeriodItems.Last();

            if (WorkDayDefinitionDescriptor.RegistrationsOnDayOff == null) { WorkDayDefinitionDescriptor.RegistrationsOnDayOff = new List<TaError>(); }
            if (WorkDayDefinitionDescriptor.Absence == null)
            {
                foreach (TaAttendancePeriodItem taAttendancePeriodItem in TaPeriodItems)
                {
                    var indexOf = TaPeriodItems.IndexOf(taAttendancePeriodItem);
                    // InDateTime is one second after the item's start. NextOrPreviousPeriodItem is
                    // the following item, or null for the last one.
                    TaError taError = new TaError()
                    {
                        ErrorCode = TaErrorCode.TaRegistrationOnDayOff,
                        ErrorType = TaErrorType.TaWarning,
                        InDateTime = taAttendancePeriodItem.StartDate.Value.AddSeconds(1),
                        TaErrorCalcTimePeriod = TimeSpan.Zero,
                        TaErrorTimePeriod = TimeSpan.Zero,
                        RelatesToPeriod = taAttendancePeriodItem,
                        NextOrPreviousPeriodItem = (TaPeriodItems.Count <= indexOf + 1 ? null : TaPeriodItems[indexOf + 1])
                    };

                    // The warning list is created on first use, so earlier warnings on the item
                    // are kept.
                    if (taAttendancePeriodItem.WarningList == null) taAttendancePeriodItem.WarningList = new List<TaError>();
                    taAttendancePeriodItem.WarningList.Add(taError);

                    WorkDayDefinitionDescriptor.RegistrationsOnDayOff.Add(taError);
                }
            }
        }
    }
}
