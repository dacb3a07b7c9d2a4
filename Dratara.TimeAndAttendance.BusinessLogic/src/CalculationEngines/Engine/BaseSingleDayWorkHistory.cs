/*
 * Turns one work day's raw clock events into a timeline of attendance periods, with computed work,
 * overtime, Sunday/holiday and night durations plus delay and early-exit warnings. The constructor
 * splits the incoming events into a working list and a set kept aside as out of the day
 * definition's range. GetAttendancePeriodItems then runs a fixed sequence of private steps that
 * insert, retype, shift and re-sort items in that shared working list before durations are
 * computed. Most calculations walk the list through AnalyzingEvents, which pairs each item with
 * its neighbours, so the list must be sorted by start date before each pass. The set-aside items
 * are appended unchanged at the end, and legacy fields are filled on every returned item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Engine
{
    /// <summary>
    /// Holds one day's events and definition as mutable state; the protected constructor means
    /// instances come only from derived classes.
    /// </summary>
    public class BaseSingleDayWorkHistory : ISingleDayWorkHistory
    {
        /// <summary>
        /// Day being evaluated; its option checks (rounding, overtimes, delay, earlier entry and so
        /// on) decide which pipeline steps do anything.
        /// </summary>
        private readonly TaWorkDay _workDay;
        /// <summary>
        /// Day definition taken from the work day once at construction; it supplies the planned
        /// times, margins, breaks, overtimes and the night and Sunday windows.
        /// </summary>
        private readonly TaCalendarWorkDayDef _workDayDef;
        /// <summary>
        /// Working list that every step reads and mutates; it is not readonly because
        /// SortAttendancePeriodItems replaces it with the result of SortByStartDate.
        /// </summary>
        private List<TaAttendancePeriodItem> _attendancePeriodItems;
        /// <summary>
        /// Events flagged IsOutOfDefRange; they take no part in any calculation and are only
        /// appended to the result at the very end.
        /// </summary>
        private readonly List<TaAttendancePeriodItem> _attendancePeriodItemsOutOfDefRange;
        /// <summary>
        /// Materialized copy of the holiday sequence, used only to decide whether the
        /// Sunday/holiday window applies.
        /// </summary>
        private readonly List<TaHoliday> _holidays;

        protected BaseSingleDayWorkHistory(TaWorkDay workDay, IList<TaAttendancePeriodItem> attendancePeriodItems, IEnumerable<TaHoliday> holidays)
        {
            // workDay is dereferenced immediately, so a null day throws here rather than later in
            // the pipeline.
            _workDay = workDay;
            _workDayDef = workDay.WorkDayDef;

            //Remove all events without period (rep "? PERIOD ?")
            _attendancePeriodItems = attendancePeriodItems.Where(e => e?.AttendancePeriod != null && e.IsAnEvent && !e.IsOutOfDefRange).ToList();
            // Uses the same filter as the working list except for the out-of-range flag, so every
            // usable event lands in exactly one of the two lists, and null items or items without
            // a period land in neither.
            _attendancePeriodItemsOutOfDefRange = attendancePeriodItems.Where(e => e?.AttendancePeriod != null && e.IsAnEvent && e.IsOutOfDefRange).ToList();
            // ToList enumerates the holidays once here, so later checks do not re-run a deferred
            // query.
            _holidays = holidays.ToList();
        }

        #region Public handling

        /// <summary>
        /// Method will calculate attendance for the given day as well as other items that are possibilities.
        /// </summary>
        /// <returns>attendanceperiods calculated</returns>

        public IList<TaAttendancePeriodItem> GetAttendancePeriodItems()
        {
            // Rounding copies must exist before the next step, which compares each original event
            // against its rounded copy.
            AddFirstEndLastEventRounding();

            //MUST HAVE - RULE 1
            ChangeOriginalFirstAndLastEventRounding();

            //MUST HAVE - RULE 2
            AddFixedBreaks();

            //MUST HAVE - RULE 3
            AddFixedOvertimes();

            // Runs after breaks and overtimes have been inserted, so its RemoveAll also drops any
            // inserted events that fall after the close exit.
            AddEndEventDutyExitWithClose();

            //WARNING
            CalculateAndAddDelayWarnings();
            // Warnings are computed on the first entry and last exit before sorting and work time,
            // so they see any rounding copies but not flexible overtime events.
            CalculateAndAddEarlierExitWarning();

            // CalculateWorkTime pairs items by list position, so the list has to be in start-date
            // order first.
            SortAttendancePeriodItems();

            // Calculate work time for each day
            CalculateWorkTime();

            // Needs the CalcTimePeriod and SumCalcTimePeriod values from the previous step, and
            // recomputes them after inserting its events.
            AddAndCalculateFlexibleOvertimes();


            // Both steps read the CalcTimePeriodRange produced by the last work-time pass, so they
            // must come after flexible overtimes.
            CalculateWorkTimeSundaysAndHolidays();
            CalculateNightTime();

            //Has to be finally to compute all the labs first
            AddEventsOutOfDefRange();

            //Just repair and set attendance type to old fields not to break logic
            RepairOldObject();

            // In-range items come back sorted, followed by the out-of-range items in their input
            // order; a second call would run every step again on this same list.
            return _attendancePeriodItems;
        }

        #endregion Public handling

        #region Calculations

        /// <summary>
        /// Adds rounded copies of the first entry and last exit next to the originals rather than
        /// changing the originals.
        /// </summary>
        private void AddFirstEndLastEventRounding()
        {
            if (_workDay.IsBeginRoundingOn())
            {
                InsertBeginRounding();
            }

            if (_workDay.IsEndRoundingOn())
            {
                InsertEndRounding();
            }

            if (_workDay.IsBeginRoundingOn() || _workDay.IsEndRoundingOn())
            {
                // Newly added copies sit at the list end and need sorting before any
                // position-based lookup.
                SortAttendancePeriodItems();
            }
        }

        /// <summary>
        /// The original entry gets IsRounded cleared even when no copy is added, which lets
        /// FindFirstEntry(false) find it later.
        /// </summary>
        private void InsertBeginRounding()
        {
            var firstEntry = FindFirstEntry();
            if (firstEntry != null)
            {
                var itemClone = firstEntry.Copy();
                InsertItemBeginOrEndRounding(itemClone, true);
                // A clone is used so the original keeps its real swipe time; the original is told
                // apart from the copy by this flag.
                firstEntry.IsRounded = false;
            }
        }

        private void InsertEndRounding()
        {
            var lastExit = FindLastExit();
            // With no exit there is nothing to round, and the early return skips the flag reset as
            // well.
            if (lastExit == null) return;

            var itemClone = lastExit.Copy();
            InsertItemBeginOrEndRounding(itemClone, false);
            lastExit.IsRounded = false;
        }

        /// <summary>
        /// Both begin and end rounding use BeginWorkPresision and BeginWorkMargin; only isBegin
        /// tells RoundDateTime which direction applies.
        /// </summary>
        private void InsertItemBeginOrEndRounding(TaAttendancePeriodItem itemClone, bool isBegin)
        {
            if (itemClone != null)
            {
                if (itemClone.StartDate != null)
                {
                    var roundedDate = TaRoundingHelper.RoundDateTime(itemClone.StartDate.Value,
                        _workDayDef.BeginWorkPresision,
                        _workDayDef.BeginWorkMargin, isBegin);

                    // A copy is only added when rounding changes the time beyond seconds; for
                    // example, 08:00:40 that rounds to 08:00 adds no copy.
                    if (!itemClone.StartDateEqualsWithoutSeconds(roundedDate))
                    {
                        itemClone.StartDate = roundedDate;
                        itemClone.IsRounded = true;
                        _attendancePeriodItems.Add(itemClone);
                    }
                }
            }
        }

        /// <summary>
        /// Marks the original events whose real time lies outside the rounded boundary so that the
        /// gap is not counted twice.
        /// </summary>
        private void ChangeOriginalFirstAndLastEventRounding()
        {
            ChangeOriginalFirstEntry();
            ChangeOriginalLastExit();
        }

        private void ChangeOriginalFirstEntry()
        {
            if (_workDay.IsBeginRoundingOn())
            {
                var firstEntryRounded = FindFirstEntry(true);
                var firstEntryOrig = FindFirstEntry(false);
                if (firstEntryRounded != null && firstEntryOrig != null)
                {
                    var startDateEntryOrig = firstEntryOrig.StartDate.RemoveSeconds();
                    var startDateEntryRounded = firstEntryRounded.StartDate.RemoveSeconds();

                    // An original entry before its rounded copy, e.g. 07:52 against 08:00, gets
                    // ToWorkTime false, so its span up to the copy is not counted and work starts
                    // at 08:00.
                    if (startDateEntryOrig < startDateEntryRounded)
                        firstEntryOrig.ToWorkTime = false;
                }
            }
        }

        private void ChangeOriginalLastExit()
        {
            if (_workDay.IsEndRoundingOn())
            {
                var lastExitRounded = FindLastExit(true);
                var lastExitOrig = FindLastExit(false);
                if (lastExitRounded != null && lastExitOrig != null)
                {
                    var startDateLastExitRounded = lastExitRounded.StartDate;
                    var startDateLastExitOrig = lastExitOrig.StartDate;
                    // When the exit is rounded later, e.g. 16:58 to 17:00, the original exit takes
                    // the previous event's period, so 16:58–17:00 continues that period up to the
                    // rounded exit.
                    if (startDateLastExitRounded > startDateLastExitOrig)
                    {
                        var previousEvent = GetPreviousEvent(lastExitOrig);
                        if (previousEvent != null)
                        {
                            lastExitOrig.AttendancePeriod = previousEvent.AttendancePeriod;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks up by list position, so it needs the sorted list. For the first item, or an item
        /// not in the list (FindIndex gives -1, so the index becomes -2), ElementAtOrDefault
        /// returns null.
        /// </summary>
        private TaAttendancePeriodItem GetPreviousEvent(TaAttendancePeriodItem currentItem)
        {
            var indexOf = _attendancePeriodItems.FindIndex(c => c == currentItem) - 1;
            return _attendancePeriodItems.ElementAtOrDefault(indexOf);
        }

        private void AddFixedBreaks()
        {
            // Breaks are always applied whenever the definition has any; no option check guards
            // them, unlike fixed overtimes.
            if (!_workDayDef.Breaks.Any()) return;
            // Inserting in begin order keeps each interval's lookups consistent with events
            // inserted by earlier intervals.
            var breaks = _workDayDef.Breaks.OrderBy(o => o.BeginInterval);
            foreach (var attendanceInterval in breaks)
            {
                InsertFixedAttendanceInterval(attendanceInterval);
            }
        }

        /// <summary>
        /// Fixed overtimes use the same insertion as breaks, but only when the day's fixed-overtime
        /// option is on.
        /// </summary>
        public void AddFixedOvertimes()
        {
            if (!_workDay.IsFixedOvertimesOn()) return;

            var overtimes = _workDayDef.Overtimes.OrderBy(o => o.BeginInterval);
            foreach (var attendanceInterval in overtimes)
            {
                InsertFixedAttendanceInterval(attendanceInterval);
            }
        }

        private void InsertFixedAttendanceInterval(TaAttendanceInterval attendanceInterval)
        {
            //1. check if same date exists repswipeoption, if yes set this entries isFirst=false
            BeginAndEndAttendanceIntervalIsAlwaysFirstEventIfExistsAnotherEventAtTheSameTime(attendanceInterval);
            //2. insert entry entry before the first event before the interval begin, but after the last exit before the interval begin, with the type of the breaktime, but don't check this entry in the next actions
            //3. insert exit entry at the interval end, but only if found exit entry before the end of the break, but after the last entry before the interval end, also with the type of the breaktime, and also don't check this entry in the next actions
            //4. all entries between these times should be changed their type to type of the breaktime
            //5. if no first entry and no last entry is found, no events will changes, for example disturbance in the time station
            SortAttendancePeriodItems();
            // Runs only after the one-second shift and the sort, so events that were at exactly
            // the interval boundary now sort after the inserted begin and end events.
            InsertBeginAndEndEventForFixedAttendanceInterval(attendanceInterval);
        }

        private void InsertBeginAndEndEventForFixedAttendanceInterval(TaAttendanceInterval taAttendanceInterval)
        {
            // Both the in-interval events and the neighbours are collected before anything is
            // added, so the new begin and end events are never retyped by the loop below.
            var entriesBetweenInterval = GetEventsBetweenRange(taAttendanceInterval.BeginInterval, taAttendanceInterval.EndInterval);
            var firstEventBeforeBeginInterval = GetFirstEntryOrExitBeforeDate(taAttendanceInterval.BeginInterval);
            var firstEventAfterBeginInterval = GetFirstEntryOrExitAfterDate(taAttendanceInterval.EndInterval);

            // With no event inside or around the interval, nothing is inserted or changed, for
            // example when the time station logged nothing.
            if (!entriesBetweenInterval.Any() && firstEventBeforeBeginInterval == null && firstEventAfterBeginInterval == null)
                return;

            var beginEvent = taAttendanceInterval.MapToBeginIntervalItem();

            // Any item type counts here, and on the sorted list this is the latest item starting
            // before the interval end.
            var firstEventBeforeEndInterval = _attendancePeriodItems.LastOrDefault(f => f.StartDate < taAttendanceInterval.EndInterval);

            // A begin event is added only when the employee was last seen entering before the
            // break or overtime starts, i.e. was present.
            if (firstEventBeforeBeginInterval != null && firstEventBeforeBeginInterval.IsEntry())
                _attendancePeriodItems.Add(beginEvent);

            // The end event is added even when no begin event was added above; it only reuses the
            // begin event's name.
            AddEndEventFromFixedAttendanceInterval(taAttendanceInterval, firstEventBeforeEndInterval, beginEvent);

            //4. all entries between these times should be changed their type to type of the breaktime
            foreach (var item in entriesBetweenInterval)
            {
                item.ReplaceAttendancePeriod(taAttendanceInterval.AttendanceType);
            }
        }

        /// <summary>
        /// A breaktime always closes with an end event copied from the last item before the
        /// interval end. An overtime closes only if that item is not an exit, since the employee is
        /// otherwise already gone. Any other interval type adds nothing.
        /// </summary>
        private void AddEndEventFromFixedAttendanceInterval(TaAttendanceInterval taAttendanceInterval, TaAttendancePeriodItem firstEventBeforeEndInterval,
            TaAttendancePeriodItem beginEvent)
        {
            if (firstEventBeforeEndInterval != null)
            {
                var madeEndEvent = false;
                switch (taAttendanceInterval.AttType)
                {
                    case TaIntervalType.TaBreaktime:
                        madeEndEvent = true;
                        break;

                    case TaIntervalType.TaOvertime:
                        madeEndEvent = !firstEventBeforeEndInterval.IsExit();
                        break;
                }

                if (madeEndEvent)
                {
                    var endEvent =
                        firstEventBeforeEndInterval.CopyAndMapToEndInterval(taAttendanceInterval.EndInterval, beginEvent.EventName);
                    _attendancePeriodItems.Add(endEvent);
                }
            }
        }

        /// <summary>
        /// Shifting same-time events by one second makes the interval's own begin and end events
        /// sort first at those instants.
        /// </summary>
        private void BeginAndEndAttendanceIntervalIsAlwaysFirstEventIfExistsAnotherEventAtTheSameTime(TaAttendanceInterval attendanceInterval)
        {
            AddOneSecondStartDateToEvents(attendanceInterval.BeginInterval);
            AddOneSecondStartDateToEvents(attendanceInterval.EndInterval);
        }

        /// <summary>
        /// Handles an exit that closes the day: all later events are discarded, and work is
        /// extended to the planned end.
        /// </summary>
        private void AddEndEventDutyExitWithClose()
        {
            //EVENT DUTY EXIT WITH CLOSE
            var firstDutyExitWithClose = FindFirstDutyExitWithClose();
            if (firstDutyExitWithClose != null)
            {
                // Clean up to many events only for specific purposes
                _attendancePeriodItems.RemoveAll(item => item.StartDate > firstDutyExitWithClose.StartDate);
                // Uses EndWork without the later-exit margin; for example, a close exit at 14:00
                // with EndWork 16:00 gets a copy added at 16:00, while one at 16:30 gets none.
                if (firstDutyExitWithClose.StartDate <= GetTimeEndWork(true))
                {
                    // Setting ToWorkTime true lifts the explicit exclusion in
                    // GetItemCalcTimePeriodRange; the exit's own period must still count toward
                    // work time.
                    firstDutyExitWithClose.ToWorkTime = true;
                    var firstDutyExitWithCloseclone = firstDutyExitWithClose.Copy();
                    firstDutyExitWithCloseclone.StartDate = GetTimeEndWork(true);
                    _attendancePeriodItems.Add(firstDutyExitWithCloseclone);
                }
            }
        }

        /// <summary>
        /// The delay is measured from the start of the range built from DelayAfterTime and
        /// EarlierExitBeforeTime to the first entry.
        /// </summary>
        private void CalculateAndAddDelayWarnings()
        {
            if (_workDay.IsDelayAfterTimeOptionOn())
            {
                var firstEntry = FindFirstEntry();
                if (firstEntry != null)
                {
                    if (firstEntry.StartDate != null)
                    {
                        var maxTimeForDelayAfter = DateTimeRangeHelper.GetDateTimeRange(_workDayDef.WorkDayDate, _workDayDef.DelayAfterTime,
                            _workDayDef.EarlierExitBeforeTime).Start;

                        // Example: allowed start 08:05 and first entry 08:12 give a 7-minute
                        // delay; an entry at or before 08:05 gives zero or less and records
                        // nothing.
                        var minutesDelayComing = firstEntry.StartDate.Value.Minus(maxTimeForDelayAfter);
                        if (minutesDelayComing > TimeSpan.Zero)
                        {
                            firstEntry.LateComings = minutesDelayComing;
                            var error = new TaError
                            {
                                ErrorCode = TaErrorCode.TaDelay,
                                ErrorType = TaErrorType.TaWarning,
                                InDateTime = firstEntry.StartDate.Value,
                                TaErrorCalcTimePeriod = TimeSpan.Zero,
                                TaErrorTimePeriod = minutesDelayComing,
                                RelatesToPeriod = firstEntry
                            };
                            // The warning is attached only when the entry has no warning list yet;
                            // an existing list is left untouched and the error is not added to it.
                            if (firstEntry.WarningList == null)
                                firstEntry.WarningList = new List<TaError> { error };
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the delay check but uses the range end and the last exit, measuring how long
        /// before that end the employee left.
        /// </summary>
        private void CalculateAndAddEarlierExitWarning()
        {
            if (_workDay.IsEarlierExitOptionOn())
            {
                var lastExit = FindLastExit();
                if (lastExit != null)
                {
                    if (lastExit.StartDate != null)
                    {
                        var minTimeForEarlierExit = DateTimeRangeHelper.GetDateTimeRange(_workDayDef.WorkDayDate,
                            _workDayDef.DelayAfterTime, _workDayDef.EarlierExitBeforeTime).End;

                        // Example: range end 16:00 and last exit 15:40 give 20 minutes; an exit at
                        // or after 16:00 records nothing.
                        var minutesEarlierExit = minTimeForEarlierExit.Minus(lastExit.StartDate.Value);
                        if (minutesEarlierExit > TimeSpan.Zero)
                        {
                            lastExit.EarlierExits = minutesEarlierExit;
                            var error = new TaError
                            {
                                ErrorCode = TaErrorCode.TaEarlyExit,
                                ErrorType = TaErrorType.TaWarning,
                                TaErrorCalcTimePeriod = TimeSpan.Zero,
                                TaErrorTimePeriod = minutesEarlierExit,
                                InDateTime = lastExit.StartDate.Value,
                                RelatesToPeriod = lastExit
                            };
                            // As with delays, a last exit that already has a warning list keeps it
                            // without the new error.
                            if (lastExit.WarningList == null)
                                lastExit.WarningList = new List<TaError> { error };
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Two passes are needed because the running sum in the second pass reads each previous
        /// item's CalcTimePeriod, which the first pass must set for the whole list.
        /// </summary>
        private void CalculateWorkTime()
        {
            AnalyzingEvents(CalculateWorkTimeForAttendancePeriod);
            AnalyzingEvents(CalculateSumWorkTimeForAttendancePeriod);
        }

        /// <summary>
        /// Stores on the current item its raw gap to the next item, the part of that gap that
        /// counts as work, and, for overtime periods, that counted time as overtime.
        /// </summary>
        private TaAttendancePeriodItem CalculateWorkTimeForAttendancePeriod(TaAttendancePeriodItem previousItem, TaAttendancePeriodItem currentItem,
            TaAttendancePeriodItem nextItem)
        {
            currentItem.TimePeriod = GetItemTimePeriod(currentItem, nextItem);

            var itemRange = GetItemCalcTimePeriodRange(currentItem, nextItem);
            var timeSpan = itemRange.ToTimeSpan();

            currentItem.CalcTimePeriodRange = itemRange;
            currentItem.CalcTimePeriod = timeSpan;
            currentItem.Overtime = GetItemOvertime(currentItem);
            return currentItem;
        }

        /// <summary>
        /// The last item and the last exit get zero, so the time after leaving is never a gap;
        /// otherwise the value is the next start minus the current start.
        /// </summary>
        private TimeSpan GetItemTimePeriod(TaAttendancePeriodItem currentItem, TaAttendancePeriodItem nextItem)
        {
            if (nextItem == null || currentItem == FindLastExit())
                return TimeSpan.Zero;

            var currentDate = currentItem.StartDate;
            var nextDate = nextItem.StartDate;

            return currentDate != null && nextDate != null ? nextDate.Value.Minus(currentDate.Value) : TimeSpan.Zero;
        }

        /// <summary>
        /// Returns null, meaning nothing is counted, when there is no next item, a start date is
        /// missing, the item is a rounded exit, or ToWorkTime was explicitly set false.
        /// </summary>
        private DateTimeRange GetItemCalcTimePeriodRange(TaAttendancePeriodItem currentItem, TaAttendancePeriodItem nextItem)
        {
            if (nextItem == null) return null;

            var currentDate = currentItem.StartDate;
            var nextDate = nextItem.StartDate;

            if (currentDate == null || nextDate == null ||
                TaAttendancePeriodItemExtension.IsRounded(currentItem) && currentItem.IsExit(true) ||
                currentItem.ToWorkTime != null && !currentItem.ToWorkTime.Value)
                return null;

            // Only periods whose type counts toward work time are clipped to the work window; for
            // example, window 07:30–17:30 and span 17:00–18:00 give 17:00–17:30.
            if (currentItem.AttendancePeriod != null && currentItem.AttendancePeriod.ToWorkTime)
            {
                var workRange = new DateTimeRange(GetTimeStartWork(), GetTimeEndWork());
                var currentRange = new DateTimeRange(currentDate.Value, nextDate.Value);
                return DateTimeRangeHelper.GetOverlapDateTimeRange(workRange, currentRange);
            }

            return null;
        }

        /// <summary>
        /// Overtime is the counted work time of items typed as overtime; other items get zero.
        /// </summary>
        private TimeSpan GetItemOvertime(TaAttendancePeriodItem currentItem)
        {
            if (currentItem?.AttendancePeriod?.AttendanceType == AdditionalsType.Overtime)
                return currentItem.CalcTimePeriod ?? TimeSpan.Zero;

            return TimeSpan.Zero;
        }

        /// <summary>
        /// SumCalcTimePeriod is a running total in list order; lifted addition makes the sum null
        /// once a null CalcTimePeriod is reached.
        /// </summary>
        private TaAttendancePeriodItem CalculateSumWorkTimeForAttendancePeriod(TaAttendancePeriodItem previousItem, TaAttendancePeriodItem currentItem,
            TaAttendancePeriodItem nextItem)
        {
            if (previousItem == null)
            {
                currentItem.SumCalcTimePeriod = currentItem.CalcTimePeriod;
            }
            else
            {
                currentItem.SumCalcTimePeriod = previousItem.SumCalcTimePeriod + currentItem.CalcTimePeriod;
            }

            return currentItem;
        }

        /// <summary>
        /// The window start is StartWork, or, when earlier entry is allowed, the start of the range
        /// built from EarlierEntryTime and LaterExitTime, placed on the work day's date.
        /// </summary>
        private DateTime GetTimeStartWork()
        {
            var start = _workDayDef.StartWork;
            if (_workDay.IsEarlierEntryTimeOn())
            {
                start = DateTimeRangeHelper.GetDateTimeRange(_workDayDef.WorkDayDate, _workDayDef.EarlierEntryTime,
                    _workDayDef.LaterExitTime).Start;
            }

            return _workDayDef.WorkDayDate.WithTime(start);
        }

        /// <summary>
        /// withoutMargin ignores the later-exit option and returns the plain planned end, as the
        /// close-exit handling needs.
        /// </summary>
        private DateTime GetTimeEndWork(bool withoutMargin = false)
        {
            var end = _workDayDef.EndWork;
            if (!withoutMargin)
            {
                if (_workDay.IsLaterExitTimeOn())
                {
                    end = DateTimeRangeHelper.GetDateTimeRange(_workDayDef.WorkDayDate, _workDayDef.EarlierEntryTime,
                        _workDayDef.LaterExitTime).End;
                }
            }

            return _workDayDef.WorkDayDate.WithTime(end);
        }

        /// <summary>
        /// Inserted overtime events split existing spans, so the list is re-sorted and both
        /// work-time passes are run again.
        /// </summary>
        private void AddAndCalculateFlexibleOvertimes()
        {
            if (_workDay.IsFlexibleOvertimesOn())
            {
                AddFlexibleOvertimes();
                SortAttendancePeriodItems();
                CalculateWorkTime();
            }
        }

        private void AddFlexibleOvertimes()
        {
            // The day's counted work time is the threshold for which overtime intervals qualify.
            var timeWorkedInDay = _attendancePeriodItems.Sum(i => i.CalcTimePeriod);
            var listOvertimes = PreparationListFlexibleOvertimes(timeWorkedInDay);

            var lastOvertimeInterval = listOvertimes.LastOrDefault();
            for (int i = 0; i <= listOvertimes.Count - 1; i++)
            {
                var currentOvertimeInterval = listOvertimes[i];
                // Each interval's overtime lasts until the next interval's start; the last one
                // gets null, which leaves its range open to the end of the day.
                var nextOvertimeInterval = (currentOvertimeInterval == lastOvertimeInterval) ? null : listOvertimes[i + 1];
                InsertFlexibleOvertime(currentOvertimeInterval, nextOvertimeInterval);
            }
        }

        /// <summary>
        /// Here the intervals' times of day act as worked-hour thresholds. An interval qualifies
        /// when its end threshold is not above the time worked and not before its begin. Of
        /// intervals with the same begin, the one with the latest end wins, because GroupBy keeps
        /// the descending order. Example: with 10h30 worked, 08:00–10:00 beats 08:00–09:00.
        /// </summary>
        private List<TaAttendanceInterval> PreparationListFlexibleOvertimes(TimeSpan timeWorkedInDay)
        {
            //prepare flexible and select only one overtime for every "hourtime", get the longest ones
            return
                _workDayDef.Overtimes.Where(o => o.EndInterval.TimeOfDay <= timeWorkedInDay && o.EndInterval.TimeOfDay >= o.BeginInterval.TimeOfDay)
                    .OrderByDescending(o => o.EndInterval)
                    .ToList()
                    .GroupBy(o => o.BeginInterval)
                    .Select(o => o.ToList().First())
                    .OrderBy(o => o.BeginInterval.TimeOfDay)
                    .ToList();
        }

        /// <summary>
        /// Finds the clock time when the begin threshold was reached, retypes everything from then
        /// up to the next overtime's start, and adds a marker event there.
        /// </summary>
        private void InsertFlexibleOvertime(TaAttendanceInterval currentOvertimeInterval, TaAttendanceInterval nextOvertimeInterval)
        {
            var startDateCurrentOvertime = GetDateTimeWhenEmployeeHasWorkedSpecificHours(currentOvertimeInterval.BeginInterval.TimeOfDay);
            if (startDateCurrentOvertime != null)
            {
                // The next start assumes continuous work: threshold 8h reached at 16:30 and next
                // threshold 9h give 17:30.
                var startDateNextOvertime = nextOvertimeInterval == null
                    ? (DateTime?)null
                    : (startDateCurrentOvertime +
                       (nextOvertimeInterval.BeginInterval.TimeOfDay - currentOvertimeInterval.BeginInterval.TimeOfDay));

                // An event at exactly the overtime start is pushed one second later so the new
                // overtime event sorts before it.
                AddOneSecondStartDateToEvents(startDateCurrentOvertime.Value);
                SortAttendancePeriodItems();

                var eventsBetweenCurrentOvertimeInterval = GetEventsBetweenRange(startDateCurrentOvertime.Value, startDateNextOvertime);
                foreach (var entryBetween in eventsBetweenCurrentOvertimeInterval)
                {
                    entryBetween.AttendancePeriod = currentOvertimeInterval.AttendanceType;
                }

                var eventOvertime = CreateEventOvertime(startDateCurrentOvertime.Value, currentOvertimeInterval);
                _attendancePeriodItems.Add(eventOvertime);
            }
        }

        /// <summary>
        /// Converts a worked-time threshold into a clock time using the running sums from
        /// CalculateWorkTime; returns null when nothing was worked or the threshold is never
        /// reached.
        /// </summary>
        private DateTime? GetDateTimeWhenEmployeeHasWorkedSpecificHours(TimeSpan afterWorkingTime)
        {
            var firstItemWorked = _attendancePeriodItems.FirstOrDefault(f => f.CalcTimePeriod > TimeSpan.Zero);
            var firstItemIsMoreThanAfterWorking = _attendancePeriodItems.FirstOrDefault(f => f.SumCalcTimePeriod >= afterWorkingTime);

            if (firstItemWorked == null || firstItemIsMoreThanAfterWorking == null)
                return null;

            // When the first worked item alone covers the threshold and began no later than the
            // window start, the result is window start plus threshold.
            if (firstItemWorked.CalcTimePeriod >= afterWorkingTime && firstItemWorked.StartDate <= GetTimeStartWork())
            {
                return (GetTimeStartWork() + afterWorkingTime);
            }

            var startDateFirstItemMore = firstItemIsMoreThanAfterWorking.StartDate.RemoveSeconds();
            // Otherwise the remainder is the threshold minus the sum before the crossing item; for
            // example, threshold 8h, crossing item 5h starting 13:00 with a sum of 9h gives 8h −
            // 4h = 4h, so 17:00.
            var restTimeSum = afterWorkingTime - (firstItemIsMoreThanAfterWorking.SumCalcTimePeriod - firstItemIsMoreThanAfterWorking.CalcTimePeriod);
            var addTime = restTimeSum;

            if (startDateFirstItemMore != null && addTime != null)
                return startDateFirstItemMore + addTime;

            return null;
        }

        /// <summary>
        /// Creates a marker item carrying only a start time, the overtime period and an empty
        /// controller name.
        /// </summary>
        private TaAttendancePeriodItem CreateEventOvertime(DateTime startDateOvertime, TaAttendanceInterval overtime)
        {
            return new TaAttendancePeriodItem
            {
                StartDate = startDateOvertime,
                AttendancePeriod = overtime.AttendanceType,
                ControllerName = string.Empty
            };
        }

        /// <summary>
        /// Only Sundays and the given holidays get a Sunday/holiday share; on other days the field
        /// is left as it was.
        /// </summary>
        private void CalculateWorkTimeSundaysAndHolidays()
        {
            if (_workDay.IsSundayOrHoliday(_holidays))
            {
                AnalyzingEvents(CalculateWorkTimeSundaysAndHolidaysForAttendancePeriod);
            }
        }

        private TaAttendancePeriodItem CalculateWorkTimeSundaysAndHolidaysForAttendancePeriod(TaAttendancePeriodItem previousItem, TaAttendancePeriodItem currentItem,
            TaAttendancePeriodItem nextItem)
        {
            if (currentItem.CalcTimePeriod == TimeSpan.Zero || nextItem == null)
            {
                return currentItem;
            }

            var currentDate = currentItem.StartDate;
            var nextDate = nextItem.StartDate;

            if (currentDate == null || nextDate == null)
            {
                return currentItem;
            }

            var range = new DateTimeRange(GetTimeStartSundaysAndHolidays(), GetTimeEndSundaysAndHolidays());
            // The share is the overlap of the counted work range with the 24-hour window that
            // starts on the work day at SunAndHolidayCountBegin.
            currentItem.SunAndHolidaysPeriods = DateTimeRangeHelper.GetOverlapTimeSpan(range, currentItem.CalcTimePeriodRange);
            return currentItem;
        }

        private DateTime GetTimeStartSundaysAndHolidays()
        {
            // Seconds are set to zero, and only the hour and minute of SunAndHolidayCountBegin are
            // used.
            return new DateTime(_workDayDef.WorkDayDate.Year, _workDayDef.WorkDayDate.Month, _workDayDef.WorkDayDate.Day,
                _workDayDef.SunAndHolidayCountBegin.Hour, _workDayDef.SunAndHolidayCountBegin.Minute, 0);
        }

        private DateTime GetTimeEndSundaysAndHolidays()
        {
            return (GetTimeStartSundaysAndHolidays().AddDays(1));
        }

        /// <summary>
        /// Night time is computed on every day, for each item with counted time and a next item.
        /// </summary>
        private void CalculateNightTime()
        {
            AnalyzingEvents(CalculateNightTimesForAttendancePeriod);
        }

        private TaAttendancePeriodItem CalculateNightTimesForAttendancePeriod(TaAttendancePeriodItem previousItem, TaAttendancePeriodItem currentItem,
            TaAttendancePeriodItem nextItem)
        {
            if (currentItem.CalcTimePeriod == TimeSpan.Zero || nextItem == null)
            {
                return currentItem;
            }

            var currentDate = currentItem.StartDate;
            var nextDate = nextItem.StartDate;

            if (currentDate == null || nextDate == null)
            {
                return currentItem;
            }

            currentItem.NightPeriods = DateTimeRangeHelper.GetOverlapTimeSpan(GetNightTimeRanges(), currentItem.CalcTimePeriodRange);
            return currentItem;
        }

        /// <summary>
        /// Builds one night range per distinct event date plus the day before the first and the day
        /// after the last, so nights that reach into the shown days are covered; for example,
        /// events only on the 2nd give ranges for the 1st, 2nd and 3rd.
        /// </summary>
        private List<DateTimeRange> GetNightTimeRanges()
        {
            var nightTimeRanges = new List<DateTimeRange>();
            var days = _attendancePeriodItems.Where(item => item.StartDate != null).Select(item => item.StartDate.Value.Date).Distinct()
                .OrderBy(s => s.Date).ToList();

            if (days.Any())
            {
                var firstDay = days.FirstOrDefault();
                var lastDay = days.LastOrDefault();
                days.Add(firstDay.AddDays(-1));
                days.Add(lastDay.AddDays(1));
                // Distinct removes duplicates, but the added days stay at the list end, so the
                // ranges are not in date order.
                var distinctDays = days.Distinct();
                nightTimeRanges.AddRange(distinctDays.Select(day => new DateTimeRange(GetStartNightTimes(day), GetEndNightTime(day))).ToList());
            }
            return nightTimeRanges;
        }

        private DateTime GetStartNightTimes(DateTime day)
        {
            return DateTimeRangeHelper.GetDateTimeRange(day, _workDayDef.NightTimeBegin, _workDayDef.NightTimeEnd).Start;
        }

        private DateTime GetEndNightTime(DateTime day)
        {
            return DateTimeRangeHelper.GetDateTimeRange(day, _workDayDef.NightTimeBegin, _workDayDef.NightTimeEnd).End;
        }

        #endregion Calculations

        #region Private helpers

        /// <summary>
        /// Visits the list in order, gives each item its neighbours (null at either end), and
        /// stores the returned item back at the same index. The ends are found by reference, so
        /// this relies on each item object appearing only once in the list.
        /// </summary>
        private void AnalyzingEvents(Func<TaAttendancePeriodItem, TaAttendancePeriodItem, TaAttendancePeriodItem, TaAttendancePeriodItem> methodName)
        {
            var firstItem = _attendancePeriodItems.FirstOrDefault();
            var lastItem = _attendancePeriodItems.LastOrDefault();

            for (int i = 0; i <= _attendancePeriodItems.Count - 1; i++)
            {
                var currentItem = _attendancePeriodItems[i];
                var previousItem = (currentItem == firstItem) ? null : _attendancePeriodItems[i - 1];
                var nextItem = (currentItem == lastItem) ? null : _attendancePeriodItems[i + 1];

                _attendancePeriodItems[i] = methodName.Invoke(previousItem, currentItem, nextItem);
            }
        }

        /// <summary>
        /// Returns the latest entry or exit strictly before the date; items without a start date
        /// never match.
        /// </summary>
        private TaAttendancePeriodItem GetFirstEntryOrExitBeforeDate(DateTime beforeDate)
        {
            return _attendancePeriodItems.Where(i => (i.IsEntry() || i.IsExit()) && i.StartDate < beforeDate).OrderByDescending(o => o.StartDate)
                .ToList().FirstOrDefault();
        }

        /// <summary>
        /// Returns the earliest entry or exit strictly after the date.
        /// </summary>
        private TaAttendancePeriodItem GetFirstEntryOrExitAfterDate(DateTime afterDate)
        {
            return _attendancePeriodItems.Where(i => (i.IsEntry() || i.IsExit()) && i.StartDate > afterDate).OrderBy(o => o.StartDate).ToList()
                .FirstOrDefault();
        }

        /// <summary>
        /// Both bounds are inclusive; a null end takes every item from the start onward, and items
        /// without a start date are excluded.
        /// </summary>
        private List<TaAttendancePeriodItem> GetEventsBetweenRange(DateTime from, DateTime? to)
        {
            return to != null
                ? _attendancePeriodItems.Where(i => i.StartDate >= from && i.StartDate <= to).OrderBy(i => i.StartDate).ToList()
                : _attendancePeriodItems.Where(i => i.StartDate >= from).OrderBy(i => i.StartDate).ToList();
        }

        private void AddOneSecondStartDateToEvents(DateTime date)
        {
            // Only events exactly at the given time are shifted; the shift is applied to the first
            // item with the same EventId.
            var entriesOnDate = _attendancePeriodItems.Where(e => e.StartDate != null && e.StartDate == date && e.IsAnEvent).ToList();
            if (entriesOnDate.Any())
            {
                foreach (var itemEvent in entriesOnDate)
                {
                    var found = _attendancePeriodItems.FirstOrDefault(f => f.EventId == itemEvent.EventId);
                    var newDate = found?.StartDate?.AddSeconds(1);
                    if (found != null) found.StartDate = newDate;
                }
            }
        }

        /// <summary>
        /// Returns the earliest entry, including rounded copies.
        /// </summary>
        private TaAttendancePeriodItem FindFirstEntry()
        {
            return _attendancePeriodItems?.Where(item => item.IsEntry()).ToList().SortByStartDate(false).FirstOrDefault();
        }

        /// <summary>
        /// The flag separates the rounded copy from the original entry that InsertBeginRounding
        /// kept.
        /// </summary>
        private TaAttendancePeriodItem FindFirstEntry(bool isRounded)
        {
            var items = _attendancePeriodItems?.Where(item => item.IsEntry()).ToList().SortByStartDate(false);
            return items?.FirstOrDefault(item => item.IsRounded == isRounded);
        }

        /// <summary>
        /// Returns the latest exit, including rounded copies.
        /// </summary>
        private TaAttendancePeriodItem FindLastExit()
        {
            return _attendancePeriodItems?.Where(item => item.IsExit()).ToList().SortByStartDate(false).LastOrDefault();
        }

        private TaAttendancePeriodItem FindLastExit(bool isRounded)
        {
            var items = _attendancePeriodItems?.Where(item => item.IsExit()).ToList().SortByStartDate(false);
            return items?.LastOrDefault(item => item.IsRounded == isRounded);
        }

        /// <summary>
        /// Returns the earliest close-type duty exit, which ends the day for
        /// AddEndEventDutyExitWithClose.
        /// </summary>
        private TaAttendancePeriodItem FindFirstDutyExitWithClose()
        {
            return _attendancePeriodItems?.Where(item => item.IsDutyExitWithClose()).ToList().SortByStartDate(false).FirstOrDefault();
        }

        /// <summary>
        /// Reassigns the field, so any list reference taken before a sort may no longer be the
        /// working list.
        /// </summary>
        private void SortAttendancePeriodItems()
        {
            _attendancePeriodItems = _attendancePeriodItems.SortByStartDate(false);
        }

        /// <summary>
        /// Appended after all calculations, so these items get no work, night or Sunday values from
        /// this pipeline.
        /// </summary>
        private void AddEventsOutOfDefRange()
        {
            _attendancePeriodItems.AddRange(_attendancePeriodItemsOutOfDefRange);
        }

        /// <summary>
        /// Copies period color, type id and name into the legacy fields as shorts; this relies on
        /// every item having an AttendancePeriod, which the constructor filter ensures for the
        /// input events.
        /// </summary>
        private void RepairOldObject()
        {
            foreach (var attItem in _attendancePeriodItems)
            {
                attItem.AttendanceColor = (short)attItem.AttendancePeriod.Color;
                attItem.AttendanceId = (short)attItem.AttendancePeriod.AttendanceTypeId;
                attItem.AttendanceName = attItem.AttendancePeriod.Name;
            }
        }

        #endregion Private helpers
    }
}
