/*
 * Trims one day's attendance items (TaPeriodItems) to the span between the first entry and the
 * final exit or WSZ, then fills in each item's worked time, the final exit's period, overtimes,
 * Sunday and holiday time and night time. CalculateWorkTimeResults drives the whole run: it trims
 * first, then applies roundings, then walks the sorted items pairwise, and it ends with overtimes,
 * Sunday and holiday time, and night periods, in that order. Each item's time comes from a
 * calculator chosen by GetCalculator from the item's attendance period; the calculator is fed
 * planned day bounds, rounding bounds and paid-break and fixed-overtime flags. The methods share
 * TaPeriodItems, WorkDayDefinitionDescriptor, AllWorkPeriodEventsList and the lazily cached
 * PaidBreaks and FixedOvertimes lists.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
    using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.WorkTimeCalculators;

    public partial class SingleDayWorkHistory: ISingleDayWorkHistory
    {
        /// <summary>
        /// Removes all periods which are before the first entry.
        /// It considers only periods which are not breaks.
        /// </summary>
        public void RemoveItemsBeforeFirstEntry()
        {
            // The first entry after rounding is the cut-off; if none is found the list is left as
            // it is.
            var firstEntryAfterRounding = FindFirstEntryAfterRounding();
            if (firstEntryAfterRounding != null)
            {
                var beginDate = firstEntryAfterRounding.StartDate;
                if (TaPeriodItems.Any())
                {
                    // first loop to find breaks before first entry.
                    var paidBreaks = new List<TaAttendancePeriodItem>();
                    // Walks backwards so RemoveAt(i) never shifts an index still to be visited.
                    // Only items with an IntervalType that start before the cut-off are touched:
                    // non-break items go at once, break items are kept aside for the second pass.
                    for (int i = (TaPeriodItems.Count - 1); i >= 0; i--)
                    {
                        if (TaPeriodItems[i].StartDate < beginDate &&
                            TaPeriodItems[i].IntervalType.HasValue)
                        {
                            if (!TaPeriodItems[i].AttendancePeriod.IsBreak)
                            {
                                TaPeriodItems.RemoveAt(i);
                            }
                            else
                            {
                                paidBreaks.Add(TaPeriodItems[i]);
                            }
                        }
                    }

                    // second loop to remove paid breaks in which items between don't have entry.
                    if (paidBreaks.Any())
                    {
                        // For a break with both bounds set, every item with exactly the same
                        // IntervalBegin and IntervalEnd whose interval ended before the cut-off is
                        // removed, the break itself included. A break that reaches past the first
                        // entry therefore stays, together with its items.
                        foreach (var breakItem in paidBreaks)
                        {
                            if (breakItem.IntervalBegin != null && breakItem.IntervalEnd != null)
                            {
                                var itemsBetweenPaidBreaks = TaPeriodItems.Where(x => x.IntervalBegin == breakItem.IntervalBegin &&
                                                                    x.IntervalEnd == breakItem.IntervalEnd &&
                                                                    x.IntervalEnd < beginDate)
                                                                    .ToList();

                                if (itemsBetweenPaidBreaks.Any())
                                {
                                    foreach (var item in itemsBetweenPaidBreaks)
                                    {
                                        // Items removed in an earlier iteration of the outer loop
                                        // are no longer in the list; the Contains check skips
                                        // them.
                                        if (TaPeriodItems.Contains(item))
                                        {
                                            TaPeriodItems.Remove(item);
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
        /// Get the end date of a paid break.
        /// </summary>
        /// <param name="finalExit"> Final exit item to find in paid break. </param>
        /// <returns> End date of the paid break. </returns>
        private DateTime? GetPaidBreakEndDate(TaAttendancePeriodItem finalExit)
        {
            // The paid breaks are loaded on first use and cached in PaidBreaks. Null means no list
            // could be loaded, while DateTime.MinValue means breaks exist but none contains the
            // exit's start. Both bounds are inclusive: an exit at 12:00 matches a break from 11:30
            // to 12:00.
            if (PaidBreaks == null)
                PaidBreaks = GetPaidBreaks();

            if (PaidBreaks == null)
                return null;

            var paidBreak =
                PaidBreaks.FirstOrDefault(brk => finalExit.StartDate >= brk.IntervalBegin && 
                                                 finalExit.StartDate <= brk.IntervalEnd);
            if (paidBreak == null)
                return DateTime.MinValue;

            return paidBreak.IntervalEnd;
        }

        /// <summary>
        /// Get the end date of a fixed overtime.
        /// </summary>
        /// <param name="finalExit"> Final exit item to find in fixed overtime. </param>
        /// <returns> End date of the fixed overtime. </returns>
        private DateTime? GetFixedOvertimeEndDate(TaAttendancePeriodItem finalExit)
        {
            // Same lazy caching and the same two "not found" results as for paid breaks, here for
            // fixed overtimes kept in FixedOvertimes.
            if (FixedOvertimes == null)
                FixedOvertimes = GetFixedOvertimes();

            if (FixedOvertimes == null)
                return null;

            var fixedOvertime =
                FixedOvertimes.FirstOrDefault(fo => finalExit.StartDate >= fo.IntervalBegin &&
                                                    finalExit.StartDate <= fo.IntervalEnd);
            if (fixedOvertime == null)
                return DateTime.MinValue;

            return fixedOvertime.IntervalEnd;
        }

        /// <summary>
        /// Remove items from tail from the record.
        /// </summary>
        /// <param name="tail"> List to be modified. </param>
        private void RemovePeriodsFromTail(List<TaAttendancePeriodItem> tail)
        {
            // The loop stops at index 1, so tail[0] is kept whatever it is. Of the rest, only
            // items with an IntervalType are removed; raw events without one stay.
            for (int i = tail.Count - 1; i > 0; i--)
            {
                if (tail[i].IntervalType.HasValue)
                {
                    tail.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Remove items after WSZ.
        /// </summary>
        public void RemoveItemsAfterWsz()
        {
            // Items after the WSZ item in list order are dropped only if they start strictly later
            // than it. A later item with the same or an earlier start stays. If the WSZ start is
            // null, the lifted comparison is false and nothing is removed.
            TaAttendancePeriodItem wsz = FindWsz();
            if (wsz != null)
            {
                DateTime? start = wsz.StartDate;
                // Only positions after the WSZ item's own index are checked, so items ahead of it
                // in the list stay even if they start later.
                int index = TaPeriodItems.IndexOf(wsz);
                if (TaPeriodItems.Any())
                {
                    for (int i = (TaPeriodItems.Count - 1); i > index; i--)
                    {
                        if (TaPeriodItems[i].StartDate > start)
                        {
                            TaPeriodItems.RemoveAt(i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when no final exit is found. False when the final exit is the last item or starts
        /// at the same time as the last item. Otherwise the items that follow the exit decide.
        /// </summary>
        public bool ThereIsNotFinalExit()
        {
            TaAttendancePeriodItem finalExit = FindLastFinalExit();
            if (finalExit == null)
            {
                return true;
            }
            if (finalExit == TaPeriodItems.Last() || 
                finalExit.StartDate == TaPeriodItems.Last().StartDate)
                return false;
            // Get the tail of the list from final exit
            List<TaAttendancePeriodItem> tail = GetTailOfTheList(TaPeriodItems, finalExit);

            // Check if there is duty entry in the rest of the list
            var hasEntryBeforeProunding = tail.FirstOrDefault(att => (att.AttendancePeriod != null || att.IntervalType == null) && att.HasItEntryBefore) != null;

            // Check if an entry is at the beginning of the list
            var isFinalRest = tail != null && AttendancePeriodHelper.IsEntry(tail[0].EventId, AllWorkPeriodEventsList);

            // True when work seems to resume after the exit: some following item with an
            // attendance period or without an IntervalType has HasItEntryBefore set, or the first
            // item of the tail is an entry event per AllWorkPeriodEventsList.
            return hasEntryBeforeProunding || isFinalRest;
        }

        /// <summary>
        /// Calculate working time.
        /// </summary>
        /// <param name="withinfixedovertime">if <c>true</c> [isitemwithinfixedovertime].</param>
        /// <param name="fixedOvertimeEndDatetime">The fixed overtime end datetime.</param>
        private TaAttendancePeriodItem CalcWorkTime(
                TaAttendancePeriodItem thisitem,
                TaAttendancePeriodItem nextitem,
                TaAttendancePeriodItem previtem,
                DateTime plannedDayEnd,
                DateTime plannedEndWithOvertimes,
                bool withinfixedovertime,
                DateTime fixedOvertimeEndDatetime)
        {
            // Reset before calculating, so the item never keeps a value from an earlier run.
            thisitem.CalcTimePeriod = TimeSpan.Zero;

            // Set current attendance period
            IWorkTimeCalculator calculator = GetCalculator(thisitem.AttendancePeriod);
            // Every input the calculator reads is set before CalculateWorkTime runs below; the
            // calculator is chosen per item from its attendance period.
            calculator.WorkDayDef = WorkDayDefinitionDescriptor;
            calculator.ThisAttendancePeriod = thisitem;
            calculator.NextAttendancePeriod = nextitem;
            calculator.PreviousAttendancePeriod = previtem;
            calculator.PlannedDayEnd = plannedDayEnd;
            calculator.PlannedDayEndWithOvertimes = plannedEndWithOvertimes;

            // save the last exit after WSZ and prouding for calculation purposes
            TaAttendancePeriodItem exitAfterRounding = FindLastExitAfterRounding();
            // Rounding bounds are passed only when a last exit after rounding exists, and the
            // first entry only when both exist. A missing StartDate becomes MaxValue or MinValue,
            // which leaves that side open.
            if (exitAfterRounding != null)
            {
                calculator.LastExitAfterRounding = exitAfterRounding.StartDate.HasValue
                    ? exitAfterRounding.StartDate.Value
                    : DateTime.MaxValue;
                var entryAfterRounding = FindFirstEntryAfterRounding();
                if (entryAfterRounding != null)
                {
                    calculator.FirstEntryAfterRounding = entryAfterRounding.StartDate.HasValue
                        ? entryAfterRounding.StartDate.Value
                        : DateTime.MinValue;
                    // An item without an EndDate takes the next item's start as its end; this
                    // changes the item itself. Overtime membership is then worked out again from
                    // that end instead of using withinfixedovertime.
                    if (!thisitem.EndDate.HasValue)
                    {
                        thisitem.EndDate = nextitem.StartDate;
                        calculator.IsItemWithinFixedOvertime = IsWithinOvertime(thisitem);
                        calculator.FixedOvertimeEndDate = fixedOvertimeEndDatetime;
                    }
                    else
                    {
                        calculator.IsItemWithinFixedOvertime = withinfixedovertime;
                        calculator.FixedOvertimeEndDate = fixedOvertimeEndDatetime;
                    }
                }
            }

            // Inside a paid break the rounded last exit is replaced by the planned day end. The
            // calculator is also told whether a closing duty exit falls inside the break.
            calculator.IsItemWithinPaidBreak = IsWithinPaidBreak(thisitem);
            if (calculator.IsItemWithinPaidBreak)
            {
                calculator.IsTheBreakInterruptedByWSZ = IncludesWSZ(thisitem);
                calculator.LastExitAfterRounding = plannedDayEnd;
            }

            calculator.CalculateWorkTime(AllWorkPeriodEventsList);

            // With begin precision enabled, an item that starts before the planned day begin earns
            // no time.
            if (WorkDayDefinitionDescriptor.WorkDayDef.BeginWorkPrecisionEnabled)
            {
                DateTime plannedDayBegin = CalculatePlannedDayBegin();
                if (thisitem.StartDate < plannedDayBegin)
                {
                    calculator.ThisAttendancePeriod.CalcTimePeriod = TimeSpan.Zero;
                }
            }

            // With end precision enabled, an item that ends after the planned day end and is
            // flagged IsOutOfDefRange earns no time.
            if (WorkDayDefinitionDescriptor.WorkDayDef.EndWorkPrecisionEnabled)
            {
                if (calculator.ThisAttendancePeriod.EndDate > plannedDayEnd &&
                    calculator.ThisAttendancePeriod.IsOutOfDefRange)
                {
                    calculator.ThisAttendancePeriod.CalcTimePeriod = TimeSpan.Zero;
                }   
            }

            // The start-date adjustment runs again on every call, after the item's time is fixed.
            var plannedDayBeginTime = CalculatePlannedDayBegin();

            CalculateStartDate(plannedDayBeginTime);

            // Callers read CalcTimePeriod from the returned item.
            return calculator.ThisAttendancePeriod;
        }

        // Checks if the paid break includes WSZ event. 
        // This means that the worker leaves workplace before the break is over.
        private bool IncludesWSZ(TaAttendancePeriodItem taAttendancePeriod)
        {
            // Bounds are inclusive. A null bound makes both comparisons false, so the result is
            // false.
            for (int i = 0; i < TaPeriodItems.Count; i++)
            {
                if (TaPeriodItems[i].StartDate >= taAttendancePeriod.IntervalBegin && 
                    TaPeriodItems[i].StartDate <= taAttendancePeriod.IntervalEnd) 
                {
                    if (AttendancePeriodHelper.IsDutyExitWithClose(TaPeriodItems[i].EventId, AllWorkPeriodEventsList))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// dorounding decides whether roundings are applied before the per-item calculation.
        /// </summary>
        public void CalculateWorkTimeResults(TaWorkPeriod workPeriod, bool dorounding)
        {
            // Trimming runs in this order and before the day-type check, so the list is trimmed
            // even on a day off.
            RemoveItemsBeforeFirstEntry();
            RemoveItemsAfterFinalExit();
            RemoveItemsAfterWsz();
            // On a day off, delay and early exit are cleared and no times are calculated.
            if (WorkDayDefinitionDescriptor.WorkDayDef.WorkDayType == TaWorkDayType.DayOff)
            {
                WorkDayDefinitionDescriptor.Delay = null;
                WorkDayDefinitionDescriptor.EarlyExit = null;
                return;
            }

            // Adds up the lengths of outside-work items; the planned day end is worked out again
            // each time this total grows.
            TimeSpan breaksInterval = TimeSpan.Zero;

            TaAttendancePeriodItem finalExit = FindLastExitAfterRounding();
            if (finalExit == null && !TaPeriodItems.Any())
            {
                return;
            }
            // The last item, taken before sorting, is treated as the final exit. lastIndex is its
            // position after Sort, so anything that sorts after it is handled separately at the
            // end.
            finalExit = TaPeriodItems.Last();
            if (!TaPeriodItems.Any())
                return;
            TaPeriodItems.Sort();
            int lastIndex = TaPeriodItems.IndexOf(finalExit);
            var tail = new List<TaAttendancePeriodItem>();
            DateTime latestExitTime = DateTime.MinValue;

            // latestExitTime is passed by ref and may be set here, before the loop can override it
            // for fixed working time.
            DateTime plannedDayEndTime = CalculatePlannedDayEnd(ref latestExitTime, breaksInterval);

            TimeSpan backToWorkTimeShift = TimeSpan.Zero;
            if (dorounding)
            {
                // Roundings are applied before any item is calculated, so the calculators see
                // rounded times.
                CalculateRoundings(ref backToWorkTimeShift);
            }

            // A single interval object is reused; each IsWithinOvertime call fills it by ref.
            TaAttendanceInterval overtimeInterval = new TaAttendanceInterval();

            // Covers items before the final exit. Each one reads the next item as its neighbour,
            // so index + 1 is at most lastIndex and stays in range.
            for (int index = 0; index <= lastIndex - 1; index++)
            {
                TaAttendancePeriodItem prevItem = index > 0 ? TaPeriodItems[index - 1] : null;
                TaAttendancePeriodItem currentItem = TaPeriodItems[index];
                TaAttendancePeriodItem nextItem = TaPeriodItems[index + 1];

                bool holiday = WorkDayDefinitionDescriptor.WorkDayDef.WorkDayType == TaWorkDayType.Holiday;
                bool addDay = WorkDayDefinitionDescriptor.WorkDayDef.WorkDayType == TaWorkDayType.AdditionalWorkDay ||
                              WorkDayDefinitionDescriptor.WorkDayDef.WorkDayType == TaWorkDayType.DayOff;

                if ((!addDay && WorkDayDefinitionDescriptor != null) || (WorkDayDefinitionDescriptor.Absence != null)
                    ||
                    ((addDay && WorkDayDefinitionDescriptor != null) || (WorkDayDefinitionDescriptor.Absence != null)))
                {
                    // On a holiday, items before the final exit are neither calculated nor added
                    // to tail, so their CalcTimePeriod is not reset here.
                    if (!holiday)
                    {
                        // For fixed working time, the latest exit is the planned day end when
                        // LaterExitTime is unset (MinValue), otherwise LaterExitTime; other
                        // working time types keep the value from CalculatePlannedDayEnd.
                        if (WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Fixed &&
                            WorkDayDefinitionDescriptor.WorkDayDef.LaterExitTime == DateTime.MinValue)
                        {
                            latestExitTime = plannedDayEndTime;
                        }
                        else if (WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Fixed &&
                            WorkDayDefinitionDescriptor.WorkDayDef.LaterExitTime > DateTime.MinValue)
                        {
                            latestExitTime = WorkDayDefinitionDescriptor.WorkDayDef.LaterExitTime;
                        }

                        bool isWithinOvertime = IsWithinOvertime(currentItem, ref overtimeInterval);

                        // MinValue stands for "not within overtime".
                        var overtimeEndTime = isWithinOvertime ? overtimeInterval.EndInterval : DateTime.MinValue;

                        TaAttendancePeriodItem workItem =
                            CalcWorkTime(currentItem, nextItem, prevItem, plannedDayEndTime, latestExitTime,
                                isWithinOvertime, overtimeEndTime);

                        tail.Add(workItem);

                        // An outside-work item adds its wall-clock span, or zero if either date is
                        // missing, to the break total. For example, 10:00 to 10:45 adds 45
                        // minutes, and the planned end is recalculated for the items that follow.
                        if (AttendancePeriodHelper.IsOutsideWork(workItem.AttendancePeriod))
                        {
                            TimeSpan calcTimePeriod = TimeSpan.Zero;
                            if (workItem.StartDate != null && workItem.EndDate != null)
                            {
                                calcTimePeriod = workItem.EndDate.Value - workItem.StartDate.Value;
                            }
                            breaksInterval += calcTimePeriod;
                            plannedDayEndTime = CalculatePlannedDayEnd(ref latestExitTime, breaksInterval);
                        }
                    }
                }
            }

            // The final exit's EndDate is the later of the planned day end and its own start. An
            // exit at 15:30 with a planned end of 16:00 gets EndDate 16:00 and TimePeriod 30
            // minutes; an exit at 16:20 gets EndDate = StartDate and TimePeriod zero.
            if (AttendancePeriodHelper.IsDutyExitWithClose(finalExit.AttendancePeriod) ||
                AttendancePeriodHelper.IsOnDemandExit(finalExit.AttendancePeriod))
            {
                finalExit.EndDate = plannedDayEndTime > finalExit.StartDate
                    ? plannedDayEndTime
                    : finalExit.StartDate;
                finalExit.TimePeriod = finalExit.EndDate - finalExit.StartDate;
                if (finalExit.TimePeriod < TimeSpan.Zero)
                {
                    finalExit.TimePeriod = TimeSpan.Zero;
                }

                TaAttendancePeriodItem prevItem = lastIndex > 0 ? TaPeriodItems[lastIndex - 1] : null;

                bool isWithinOvertime = IsWithinOvertime(finalExit, ref overtimeInterval);
                DateTime overtimeEndTime = isWithinOvertime
                    ? overtimeInterval.EndInterval
                    : DateTime.MinValue;

                // No next item exists for the final exit, so null is passed as nextitem.
                finalExit.CalcTimePeriod = CalcWorkTime(finalExit, null, prevItem,
                    plannedDayEndTime, latestExitTime, isWithinOvertime, overtimeEndTime).CalcTimePeriod;
                // A negative result is moved onto the previous item; for example, 2 hours
                // previously and −15 minutes here leaves 1 hour 45 minutes there. The final exit
                // itself is then set to zero.
                if (finalExit.CalcTimePeriod < TimeSpan.Zero)
                {
                    if ((lastIndex - 1) >= 0)
                    {
                        TaAttendancePeriodItem prevPeriod = TaPeriodItems[lastIndex - 1];
                        prevPeriod.CalcTimePeriod = prevPeriod.CalcTimePeriod + finalExit.CalcTimePeriod;
                    }

                    finalExit.CalcTimePeriod = TimeSpan.Zero;
                }
            }
            else if (AttendancePeriodHelper.IsDismissal(finalExit.AttendancePeriod) &&
                     lastIndex == TaPeriodItems.Count - 1)
            {
                // A dismissal gets the same EndDate and TimePeriod rule only when it is the last
                // item, and no calculator runs for it.
                finalExit.EndDate = plannedDayEndTime > finalExit.StartDate
                    ? plannedDayEndTime
                    : finalExit.StartDate;
                finalExit.TimePeriod = finalExit.EndDate - finalExit.StartDate;
                if (finalExit.TimePeriod < TimeSpan.Zero)
                {
                    finalExit.TimePeriod = TimeSpan.Zero;
                }

                TaAttendancePeriodItem prevItem = lastIndex > 0 ? TaPeriodItems[lastIndex - 1] : null;

                bool isWithinOvertime = IsWithinOvertime(finalExit, ref overtimeInterval);
                DateTime overtimeEndTime = isWithinOvertime
                    ? overtimeInterval.EndInterval
                    : DateTime.MinValue;

                // When a previous item exists, TimePeriod is set again, measured from that item's
                // end rather than from the exit's start.
                if (prevItem != null)
                {
                    finalExit.TimePeriod = finalExit.EndDate - prevItem.EndDate;
                }
            }

            // A final exit at the end of the list is added as it is; otherwise it is calculated
            // again with the item that follows it as its neighbour.
            if (lastIndex == TaPeriodItems.Count - 1) //all other duties before the final exit
            {
                tail.Add(finalExit);
            }
            else
            {
                TaAttendancePeriodItem currentItem = TaPeriodItems[lastIndex];
                bool isWithinOvertime = IsWithinOvertime(currentItem, ref overtimeInterval);
                DateTime overtimeEndTime = isWithinOvertime ? overtimeInterval.EndInterval : DateTime.MinValue;
                TaAttendancePeriodItem nextItem = TaPeriodItems[lastIndex + 1];
                TaAttendancePeriodItem prevItem = lastIndex > 0 ? TaPeriodItems[lastIndex - 1] : null;

                TaAttendancePeriodItem workItem = CalcWorkTime(currentItem, nextItem, prevItem,
                    plannedDayEndTime, latestExitTime, isWithinOvertime, overtimeEndTime);
                tail.Add(workItem);
            }

            // Items after the final exit are appended unchanged.
            for (int i = lastIndex + 1; i < TaPeriodItems.Count; i++)
            {
                tail.Add(TaPeriodItems[i]);
            }

            // Runs after every item's CalcTimePeriod is set, and before Sunday, holiday and night
            // time.
            CalculateOvertimes();

            CalculateSunAndHolidays(workPeriod);

            CalculateNightPeriods(WorkDayDefinitionDescriptor.WorkDayDef.NightTimeAllwaysZero);
        }

        /// <summary>
        /// Calculates night time periods for each attendance period.
        /// </summary>
        /// <param name="zeroOption">indicates if night time is always set to zero.</param>
        public void CalculateNightPeriods(bool zeroOption)
        {
            // With zeroOption every item gets zero. Otherwise non-payable items get zero, and
            // payable ones get their night time, raised to at least zero and capped at
            // CalcTimePeriod; for example, 3 hours of night with 2 hours calculated becomes 2
            // hours.
            foreach (var attPeriod in TaPeriodItems)
            {
                if (zeroOption)
                {
                    attPeriod.NightPeriods = TimeSpan.Zero;
                }
                else
                {
                    if (!AttendancePeriodHelper.IsPayable(attPeriod.AttendancePeriod))
                    {
                        attPeriod.NightPeriods = TimeSpan.Zero;
                    }
                    else
                    {
                        attPeriod.NightPeriods = GetNightTimeForAttPeriod(attPeriod);

                        if (attPeriod.NightPeriods < TimeSpan.Zero)
                        {
                            attPeriod.NightPeriods = TimeSpan.Zero;
                        }
                    }
                    if (attPeriod.NightPeriods > attPeriod.CalcTimePeriod)
                    {
                        attPeriod.NightPeriods = attPeriod.CalcTimePeriod;
                    }
                }
            }
        }
    }
}
