/*
 * Builds and adjusts one day's sorted list of attendance period items (TaPeriodItems). It turns
 * the work day definition's break and overtime intervals into begin and end marker items, adds
 * begin and end roundings, and then derives a delay warning and running time sums from the
 * resulting list. InsertPeriodsAndAddRoundings drives the main sequence, re-sorting between steps:
 * it prunes breaks that clash with overtimes, inserts break markers, rounds, replaces break types,
 * inserts overtime markers and replaces overtime types. Whether an interval gets markers depends
 * on the results of FindFirstEntryAfterRounding and FindLastExitAfterRounding at the moment it is
 * inserted, so the order of these steps affects the result. Rounding items are flagged through
 * IsRounded, which lets RemoveAllRoundings strip them before a new rounding pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    public partial class SingleDayWorkHistory : ISingleDayWorkHistory
    {
        /// <summary>
        /// The method inserts begin work rounding.
        /// </summary>
        public void InsertBeginRounding(TaAttendancePeriodItem roundedItem, DateTime earliestStart, int precision, int margin)
        {
            // An empty day or a null item returns at once, and the list is not even re-sorted.
            if (TaPeriodItems.Count == 0 || roundedItem == null)
            {
                return;
            }

            // The new round item
            var itemBegin = (TaAttendancePeriodItem)roundedItem.Clone();

            // An entry without a start time cannot be rounded, so the clone is discarded and the
            // list is only re-sorted.
            if (!roundedItem.StartDate.HasValue)
            {
                TaPeriodItems.Sort();
                return;
            }

            DateTime initBeginDateTime = roundedItem.StartDate.Value;
            bool isBeginEarly = false;

            // The rounding engine computes the rounded begin time from the raw start, the
            // precision in minutes and the margin.
            var roundInDateTime = TaRoundingEngine.RoundBeginWorkDateTime(roundedItem.StartDate.Value, precision, margin, ref isBeginEarly);

            // The rounded time may not precede the day's earliest allowed start, so it is pushed
            // forward in precision steps until it no longer does. Example: rounded 07:45 with
            // earliest start 08:00 reaches 08:00 after one step at precision 15, and 08:05 after
            // two steps at precision 10.
            while (roundInDateTime < earliestStart)
            {
                roundInDateTime = roundInDateTime.AddMinutes(precision);
            }

            // The comparison uses the start after SecondsTrimmer.TrimSeconds, not the raw start.
            // When the two match, no new item is inserted and the original entry is marked in
            // place.
            if (roundInDateTime != SecondsTrimmer.TrimSeconds(roundedItem.StartDate.Value))
            {
                // The inserted item is a synthetic marker, so it carries no event or controller
                // name and differs from the original only in its start time.
                itemBegin.EventName = string.Empty;
                itemBegin.ControllerName = string.Empty;
                itemBegin.StartDate = roundInDateTime;

                // The direction is judged against the raw start: a rounded time earlier than the
                // entry is Rising, and a later one is Decreasing.
                if (roundInDateTime < initBeginDateTime)
                {
                    itemBegin.IsRounded = true;
                    itemBegin.RoundType = (int)TaRoundingTypes.Rising;
                    itemBegin.Flags = (int)FlagCalc.Invalidate;
                }
                else if (roundInDateTime > initBeginDateTime)
                {
                    itemBegin.IsRounded = true;
                    itemBegin.RoundType = (int)TaRoundingTypes.Decreasing;
                    itemBegin.Flags = (int)FlagCalc.Invalidate;
                }
                else
                {
                    itemBegin.IsRounded = false;
                }

                // Only a clone flagged as rounded joins the list; a clone with IsRounded false is
                // dropped.
                if (itemBegin.IsRounded.HasValue)
                {
                    if (itemBegin.IsRounded.Value)
                    {
                        TaPeriodItems.Add(itemBegin);
                    }
                }
            }
            else
            {
                // The original entry itself is flagged as rounded here: Rising when the raw start
                // lies after the rounded time, Decreasing when it lies before, and Same on an
                // exact match. Because IsRounded becomes true, RemoveAllRoundings will remove this
                // entry just like an inserted rounding item.
                if (roundInDateTime < initBeginDateTime)
                {
                    roundedItem.IsRounded = true;
                    roundedItem.RoundType = (int)TaRoundingTypes.Rising;
                    roundedItem.Flags = (int)FlagCalc.Invalidate;
                }
                else if (roundInDateTime > initBeginDateTime)
                {
                    roundedItem.IsRounded = true;
                    roundedItem.RoundType = (int)TaRoundingTypes.Decreasing;
                    roundedItem.Flags = (int)FlagCalc.Invalidate;
                }
                else if (roundInDateTime == initBeginDateTime)
                {
                    roundedItem.IsRounded = true;
                    roundedItem.RoundType = (int)TaRoundingTypes.Same;
                    roundedItem.Flags = (int)FlagCalc.Invalidate;
                }
                else
                {
                    itemBegin.IsRounded = false;
                }

                // The entry is flagged for invalidation in every case of this branch.
                roundedItem.Flags = (int)FlagCalc.Invalidate;
            }

            // Re-sorting puts any inserted rounding item in its place according to
            // TaAttendancePeriodItem's ordering.
            TaPeriodItems.Sort();
        }

        /// <summary>
        /// The method inserts begin and end work rounding.
        /// </summary>
        public void InsertPeriodsAndAddRoundings()
        {
            // The helper must point at this day's definition before its option queries, such as
            // float overtimes and rounding, are used.
            _taWorkDayHelper.TaWorkDay = WorkDayDefinitionDescriptor;
            // Clashing breaks are removed from the definition before any break markers are created
            // from it.
            this.RemoveBreaksWhichStartEqualWithOvertimes();

            // Break markers are inserted before InsertRounding, so their validity checks run
            // before this pass's rounding items exist, whereas overtimes are inserted after it.
            this.InsertPeriods(WorkDayDefinitionDescriptor.WorkDayDef.DayDefBegin, WorkDayDefinitionDescriptor.WorkDayDef.Breaks);

            // The Any checks only skip sorting an empty list.
            if (TaPeriodItems.Any())
            {
                TaPeriodItems.Sort();
            }

            // Rounding works on a list that already contains the break markers.
            this.InsertRounding();

            if (TaPeriodItems.Any())
            {
                TaPeriodItems.Sort();
            }

            // Break types are replaced after rounding and before any overtime markers are added.
            this.ReplaceAttendancePeriodTypesForBreaks();

            // With float overtimes on, overtime intervals are not inserted as fixed markers here;
            // the same option also disables the break pruning done above.
            if (!_taWorkDayHelper.HasFloatOvertimesOptionOn())
            {
                this.InsertPeriods(WorkDayDefinitionDescriptor.WorkDayDef.DayDefBegin, WorkDayDefinitionDescriptor.WorkDayDef.Overtimes);
            }

            if (TaPeriodItems.Any())
            {
                TaPeriodItems.Sort();
            }

            this.ReplaceAttendancePeriodTypesForOvertimes();

            if (TaPeriodItems.Any())
            {
                TaPeriodItems.Sort();
            }
        }

        /// <summary>
        /// Removes from the definition's own Breaks list every break that clashes with an overtime:
        /// one starting at the same time as an overtime, one lying wholly inside an overtime, or
        /// one in which an overtime ends (inclusive of both bounds). Example: break 12:00–12:30 is
        /// removed for overtime 11:00–12:15 but kept for 12:10–13:00, which starts inside the break
        /// and ends after it.
        /// </summary>
        private void RemoveBreaksWhichStartEqualWithOvertimes()
        {
            // Pruning only happens when float overtimes are off, the same condition under which
            // fixed overtime markers are later inserted.
            if (!_taWorkDayHelper.HasFloatOvertimesOptionOn())
            {
                if (WorkDayDefinitionDescriptor.WorkDayDef.Overtimes.Count == 0)
                {
                    return;
                }

                // The loop runs backwards so that RemoveAt does not shift breaks still to be
                // visited.
                for (int i = WorkDayDefinitionDescriptor.WorkDayDef.Breaks.Count - 1; i >= 0; i--)
                {
                    var theBreak = WorkDayDefinitionDescriptor.WorkDayDef.Breaks[i];

                    var overtime = WorkDayDefinitionDescriptor.WorkDayDef.Overtimes.FirstOrDefault(b => b.BeginInterval == theBreak.BeginInterval);

                    if (overtime != null)
                    {
                        WorkDayDefinitionDescriptor.WorkDayDef.Breaks.RemoveAt(i);
                        continue;
                    }
                    else
                    {
                        overtime = WorkDayDefinitionDescriptor.WorkDayDef.Overtimes.FirstOrDefault(o => o.BeginInterval <= theBreak.BeginInterval && o.EndInterval >= theBreak.EndInterval);

                        if (overtime != null)
                        {
                            WorkDayDefinitionDescriptor.WorkDayDef.Breaks.RemoveAt(i);
                            continue;
                        } 
                        else
                        {
                            overtime = WorkDayDefinitionDescriptor.WorkDayDef.Overtimes.FirstOrDefault(o =>
                                o.EndInterval >= theBreak.BeginInterval && o.EndInterval <= theBreak.EndInterval);

                            if (overtime != null)
                            {
                                WorkDayDefinitionDescriptor.WorkDayDef.Breaks.RemoveAt(i);
                                continue;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// The method inserts day def intervals. In addition it inserts begin work and end work intervals.
        /// </summary>
        public void InsertPeriods(DateTime date, List<TaAttendanceInterval> listIntervals)
        {
            // Delegates directly; sorting is left to the caller.
            this.InsertDayDefIntervals(date, listIntervals);
        }

        /// <summary>
        /// The method inserts interval into the work attendancePeriods collection.
        /// </summary>
        public void InsertDayDefIntervals(DateTime date, List<TaAttendanceInterval> intervals)
        {
            // Items are appended unsorted, so callers sort afterwards.
            TaPeriodItems.AddRange(this.CreateAttendancePeriodItemsFromIntervals(date, intervals));
        }

        /// <summary>
        /// Insert end interval
        /// </summary>
        public void InsertOvertimeEndInterval(DateTime date, TaAttendanceInterval interval)
        {
            // The end marker skips the validity checks used for the day's intervals, and the list
            // is re-sorted afterwards.
            TaPeriodItems.Add(this.CreateEndIntervalItem(date, interval));

            if (TaPeriodItems.Any())
            {
                TaPeriodItems.Sort();
            }
        }

        /// <summary>
        /// The method organizes the intervals to pair intervals.
        /// </summary>
        private IEnumerable<TaAttendancePeriodItem> CreateAttendancePeriodItemsFromIntervals(DateTime date, List<TaAttendanceInterval> intervals)
        {
            // A null list is an error, while an empty one yields no items.
            if (intervals == null)
            {
                throw new ArgumentNullException("intervals");
            }

            List<TaAttendancePeriodItem> allItems = new List<TaAttendancePeriodItem>();
            List<TaAttendancePeriodItem> warnItems = new List<TaAttendancePeriodItem>();

            if (intervals.Count == 0)
            {
                return allItems;
            }

            // The caller's list is sorted in place, so the definition's Breaks or Overtimes order
            // changes as well.
            intervals.Sort();

            foreach (var interval in intervals)
            {
                // Intervals that do not overlap the attended time are skipped entirely.
                if (!IsValidInterval(interval))
                {
                    continue;
                }

                // Each interval yields zero, one or two markers, depending on whether its begin
                // and its end pass their separate checks.
                warnItems = this.CreateAttendancePeriodItemFromInterval(date, interval).ToList();
                TaAttendancePeriodItem thePeriodItem = null;

                // Adjacent intervals share a boundary: when an earlier interval's end marker lies
                // exactly at this interval's begin, it is replaced by the first new marker, and
                // the second, if any, is appended. Example: breaks 10:00–10:15 and 10:15–10:30
                // give markers at 10:00, 10:15 and 10:30 rather than two at 10:15.
                var existEndInterval = this.ExistEndIntervalOfTheSameDate(allItems, interval, ref thePeriodItem);
                if (!existEndInterval)
                {
                    allItems.AddRange(warnItems);
                }
                else if (existEndInterval && thePeriodItem != null)
                {
                    int index = allItems.IndexOf(thePeriodItem);
                    allItems[index] = warnItems[0];

                    if (warnItems.Count > 1)
                    {
                        allItems.Add(warnItems[1]);
                    }
                }
            }

            return allItems;
        }

        /// <summary>
        /// An interval counts as overlapping when it starts after the first entry and ends after
        /// it, or when it starts at or before the first entry and a last exit exists later than its
        /// begin. Without a first entry, firstEntry is DateTime.MinValue, so any interval starting
        /// after MinValue passes the first test. Example: with a first entry at 08:00, break
        /// 12:00–12:30 is valid, while 07:00–07:30 is valid only if a last exit after 07:00 exists.
        /// </summary>
        private bool IsValidInterval(TaAttendanceInterval tainterval)
        {
            var firstEntry = (this.FindFirstEntryAfterRounding() == null) ? DateTime.MinValue : this.FindFirstEntryAfterRounding().StartDate.Value;
            var lastExit = (this.FindLastExitAfterRounding() == null) ? DateTime.MinValue : this.FindLastExitAfterRounding().StartDate.Value;

            if (tainterval.BeginInterval > firstEntry)
            {
                return firstEntry < tainterval.EndInterval;
            }

            return lastExit > DateTime.MinValue && lastExit > tainterval.BeginInterval;
        }

        /// <summary>
        /// The method checks if the attendancePeriod item is one of "DayDedBegin" or "DayDefEnd" and constructs an instance of "TaAttendancePeriodItem".
        /// </summary>
        private IEnumerable<TaAttendancePeriodItem> CreateAttendancePeriodItemFromInterval(DateTime date, TaAttendanceInterval tainterval)
        {
            var itemList = new List<TaAttendancePeriodItem>();

            // The begin marker is always built but kept only when a first entry exists after
            // rounding.
            var beginItem = this.CreateBeginIntervalItem(date, tainterval);

            if (this.IsValidBeginInterval(tainterval))
            {
                itemList.Add(beginItem);
            }

            var endItem = this.CreateEndIntervalItem(date, tainterval);
            // An end marker whose interval type equals the type's default value gets a null
            // IntervalType instead.
            if (endItem.IntervalType == default(TaIntervalType))
            {
                endItem.IntervalType = null;
            }

            // Example: a last exit at 12:15 and break 12:00–12:30 keep only the begin marker,
            // because 12:30 is not before 12:15.
            if (this.IsValidEndInterval(tainterval))
            {
                itemList.Add(endItem);
            }

            itemList.Sort();
            return itemList;
        }

        /// <summary>
        /// Returns, through thePeriodItem, the first end marker whose IntervalEnd equals the
        /// interval's begin. Items without IsIntervalEnd, such as those built for an interval with
        /// no AttendanceType, never match.
        /// </summary>
        private bool ExistEndIntervalOfTheSameDate(
            List<TaAttendancePeriodItem> items,
            TaAttendanceInterval tainterval,
            ref TaAttendancePeriodItem thePeriodItem)
        {
            var theItem = items.FirstOrDefault(p => p.IsIntervalEnd.HasValue && p.IsIntervalEnd.Value && p.IntervalEnd == tainterval.BeginInterval);
            thePeriodItem = theItem;
            return theItem != null;
        }

        /// <summary>
        /// The begin check only needs some first entry after rounding; the interval itself is not
        /// inspected.
        /// </summary>
        private bool IsValidBeginInterval(TaAttendanceInterval tainterval)
        {
            var firstEntry = (this.FindFirstEntryAfterRounding() == null) ? DateTime.MinValue : this.FindFirstEntryAfterRounding().StartDate.Value;
            return firstEntry > DateTime.MinValue;
        }
        
        /// <summary>
        /// An end marker needs a first entry and must end strictly before the last exit. With no
        /// last exit, the fallback is DateTime.MaxValue, so any end passes.
        /// </summary>
        private bool IsValidEndInterval(TaAttendanceInterval tainterval)
        {
            var firstEntry = (this.FindFirstEntryAfterRounding() == null) ? DateTime.MinValue : this.FindFirstEntryAfterRounding().StartDate.Value;
            var lastExit = (this.FindLastExitAfterRounding() == null) ? DateTime.MaxValue : this.FindLastExitAfterRounding().StartDate.Value;
            return firstEntry > DateTime.MinValue && tainterval.EndInterval < lastExit;
        }
        
         /// <summary>
        /// The method assigns the properties from TaAttendanceInterval object to TaAttendancePeriodItem object.
        /// </summary>
        private TaAttendancePeriodItem CreateBeginIntervalItem(DateTime date, TaAttendanceInterval tainterval)
        {
            // Without an AttendanceType, the marker keeps only its start time and an empty
            // controller name, and it is not flagged as an interval begin.
            var beginItem = new TaAttendancePeriodItem
            {
                StartDate = tainterval.BeginInterval,
                ControllerName = string.Empty
            };

            if (tainterval.AttendanceType != null)
            {
                // Shift intervals are named "Shift" rather than after their attendance type.
                beginItem.EventName = tainterval.AttType != TaIntervalType.TaShift ? tainterval.AttendanceType.Name : "Shift";
                beginItem.IsIntervalBegin = true;
                beginItem.IntervalBegin = tainterval.BeginInterval;
                beginItem.IntervalEnd = tainterval.EndInterval;
                beginItem.IntervalType = tainterval.AttType;
                beginItem.AttendancePeriod = tainterval.AttendanceType;
            }

            return beginItem;
        }
        
        private TaAttendancePeriodItem CreateEndIntervalItem(DateTime date, TaAttendanceInterval tainterval)
        {
            // Mirrors CreateBeginIntervalItem, but starts at the interval's end and sets
            // IsIntervalEnd instead.
            var endItem = new TaAttendancePeriodItem
            {
                StartDate = tainterval.EndInterval,
                ControllerName = string.Empty,
            };
                 
            if (tainterval.AttendanceType != null)
            {
                endItem.EventName = tainterval.AttType != TaIntervalType.TaShift ? tainterval.AttendanceType.Name : "Shift";
                endItem.IntervalBegin = tainterval.BeginInterval;
                endItem.IntervalEnd = tainterval.EndInterval;
                endItem.IsIntervalEnd = true;
                endItem.IntervalType = tainterval.AttType;
                endItem.AttendancePeriod = tainterval.AttendanceType;
            }

            return endItem;
        }

        /// <summary>
        /// The method inserts rounding to the TaPeriodItems collection.
        /// </summary>
        private void InsertRounding()
        {
            // Earlier rounding items are removed first so repeated calls do not stack roundings;
            // if that empties the list, nothing more happens.
            this.RemoveAllRoundings();
            if (TaPeriodItems.Count == 0)
            {
                return;
            }

            _taWorkDayHelper.TaWorkDay = WorkDayDefinitionDescriptor;

            // Begin and end rounding are switched separately, both under the general rounding
            // option.
            if (_taWorkDayHelper.IsRoundingOn())
            {
                if (_taWorkDayHelper.IsBeginRoundingOn())
                {
                    var earliestStart = _taWorkDayHelper.GetEarliestStart();

                    // Begin rounding applies only to the first entry.
                    TaAttendancePeriodItem item = this.FindFirstEntry();

                    if (item != null)
                    {
                        // this was done because after override there was duplications for attendance periods
                        // for shifts because the created intervals from mapping remanined in the list of periods, and then were duplicated
                        if (item.StartDate.Equals(item.EventDate) &&
                            WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType.Equals(TaWorkingTimeType.Shifted))
                        {
                            // On a shifted day, when a shift begins exactly at the entry's event
                            // date, the entry is marked as rounded Same in place and no new item
                            // is added; otherwise it is rounded normally.
                            bool isShift = false;

                            foreach (var shift in WorkDayDefinitionDescriptor.WorkDayDef.Shifts)
                            {
                                if (shift.BeginInterval.Equals(item.EventDate))
                                {
                                    isShift = true;
                                    break;
                                }
                            }

                            if (isShift)
                            {
                                item.IsRounded = true;
                                item.RoundType = (int)TaRoundingTypes.Same;
                                TaPeriodItems.Sort();
                            }
                            else
                            {
                                this.InsertBeginRounding(item, 
                                    earliestStart, 
                                    WorkDayDefinitionDescriptor.WorkDayDef.BeginWorkPresision, 
                                    WorkDayDefinitionDescriptor.WorkDayDef.BeginWorkMargin);
                            }
                        }
                        else
                        {
                            this.InsertBeginRounding(item, 
                                earliestStart, 
                                WorkDayDefinitionDescriptor.WorkDayDef.BeginWorkPresision, 
                                WorkDayDefinitionDescriptor.WorkDayDef.BeginWorkMargin);
                        }
                    }
                }

                if (_taWorkDayHelper.IsEndRoundingOn())
                {
                    // End rounding runs after begin rounding, whether or not a first entry was
                    // found.
                    this.InsertEndRounding(
                        WorkDayDefinitionDescriptor.WorkDayDef.EndWorkPrecision, 
                        WorkDayDefinitionDescriptor.WorkDayDef.EndWorkMargin);
                }
            }
        }

        /// <summary>
        /// Removes every item whose IsRounded is true, covering both inserted rounding markers and
        /// entries marked in place; items with null or false stay.
        /// </summary>
        private void RemoveAllRoundings()
        {
            if (TaPeriodItems.Count == 0)
            {
                return;
            }

            var j = TaPeriodItems.Count - 1;
            // The loop runs down to index 0, so every item flagged as rounded is removed.
            for (int i = j; i >= 0; i--)
            {
                var item = TaPeriodItems[i];
                if (item.IsRounded.HasValue)
                {
                    if (item.IsRounded.Value)
                    {
                        TaPeriodItems.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Records lateness of the first entry against the definition's DelayAfterTime. Both times
        /// pass through SecondsTrimmer.TrimSeconds, the difference is truncated toward zero to
        /// whole minutes, and a TaDelay warning is attached when the result is positive.
        /// </summary>
        public void InsertDelayWarning()
        {
            var firstEntry = this.FindFirstEntry();

            if (firstEntry != null && firstEntry.StartDate != null)
            {
                var trimEntry = SecondsTrimmer.TrimSeconds(firstEntry.StartDate);
                var delayDateTime =
                    SecondsTrimmer.TrimSeconds(WorkDayDefinitionDescriptor.WorkDayDef.DelayAfterTime);
                var delayAfter = trimEntry.Value - delayDateTime.Value;

                // Example: a difference of 7.9 minutes becomes 7, while 0.5 minutes becomes zero
                // and raises no warning.
                double traunced = delayAfter.TotalMinutes;
                traunced = Math.Truncate(traunced);
                delayAfter = TimeSpan.FromMinutes(traunced);
                // A DelayAfterTime of DateTime.MinValue disables the warning, and the untrimmed
                // start must also lie after the threshold.
                if (delayAfter > TimeSpan.Zero && WorkDayDefinitionDescriptor.WorkDayDef.DelayAfterTime > DateTime.MinValue && firstEntry.StartDate > WorkDayDefinitionDescriptor.WorkDayDef.DelayAfterTime)
                {
                    // The late minutes are stored on the entry, and an unset CalcTimePeriod
                    // becomes zero.
                    firstEntry.LateComings = delayAfter;
                    if (!firstEntry.CalcTimePeriod.HasValue)
                    {
                        firstEntry.CalcTimePeriod = TimeSpan.Zero;
                    }

                    if (WorkDayDefinitionDescriptor.Delay == null)
                    {
                        firstEntry.StartDate = (DateTime)(firstEntry.StartDate);
                    }

                    if (firstEntry.WarningList == null)
                    {
                        firstEntry.WarningList = new List<TaError>();
                    }

                    // Each passing call creates a new warning, replaces the descriptor's Delay
                    // with it and appends it to the entry's list, so repeated calls add further
                    // warnings.
                    WorkDayDefinitionDescriptor.Delay = new TaError
                    {
                        ErrorCode = TaErrorCode.TaDelay,
                        ErrorType = TaErrorType.TaWarning,
                        InDateTime = (DateTime)firstEntry.StartDate,
                        TaErrorCalcTimePeriod = TimeSpan.Zero,
                        TaErrorTimePeriod = delayAfter,
                        RelatesToPeriod = firstEntry
                    };

                    firstEntry.WarningList.Add(WorkDayDefinitionDescriptor.Delay);
                }
            }
        }
        
        /// <summary>
        /// For each minimum normative constraint, writes a running sum of calculated time onto
        /// matching items in list order. A non-work constraint matches items of the same attendance
        /// type, and a work constraint matches every item whose attendance period counts toward
        /// work time. An unset or TimeSpan.MinValue CalcTimePeriod counts as zero. Example:
        /// matching items with 30 minutes, unset and 45 minutes get sums of 30, 30 and 75. A later
        /// constraint overwrites sums an earlier one wrote on the same item.
        /// </summary>
        public void FillMinAttendancesValuesForAttendancePeriods()
        {
            foreach (TaConstraint normative in WorkDayDefinitionDescriptor.WorkDayDef.ListNormativeMinConstraints)
            {
                if (!AttendancePeriodHelper.IsWork(normative.AttendancePeriod))
                {
                    var sumPaid = TimeSpan.Zero;
                    foreach (var attendancePeriod in this.TaPeriodItems)
                    {
                        // Matching is by AttendanceTypeId, and items without an attendance period
                        // are skipped.
                        if (attendancePeriod.AttendancePeriod != null && attendancePeriod.AttendancePeriod.AttendanceTypeId == normative.AttendancePeriod.AttendanceTypeId)
                        {
                            var current = (attendancePeriod.CalcTimePeriod == null
                                           || attendancePeriod.CalcTimePeriod == TimeSpan.MinValue)
                                              ? TimeSpan.Zero
                                              : attendancePeriod.CalcTimePeriod.Value;
                            sumPaid += current;
                            attendancePeriod.AttendanceTypeRunningSum = sumPaid;
                        }
                    }
                }
                else
                {
                    // The sum restarts at zero for each constraint.
                    var sumWork = TimeSpan.Zero;
                    foreach (var attendancePeriod in this.TaPeriodItems)
                    {
                        if (attendancePeriod.AttendancePeriod != null && attendancePeriod.AttendancePeriod.ToWorkTime)
                        {
                            var current = (attendancePeriod.CalcTimePeriod == null
                                           || attendancePeriod.CalcTimePeriod == TimeSpan.MinValue)
                                              ? TimeSpan.Zero
                                              : attendancePeriod.CalcTimePeriod.Value;
                            sumWork += current;
                            attendancePeriod.AttendanceTypeRunningSum = sumWork;
                        }
                    }
                }
            }
        }
    }
}
