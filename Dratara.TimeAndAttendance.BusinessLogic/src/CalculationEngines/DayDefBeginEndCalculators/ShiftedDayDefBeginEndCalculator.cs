/*
 * Works out where a shifted work day's definition window begins and ends, using its attendance
 * events. CalculatorSetup must run first. It narrows ProbableEvents in place to the window around
 * the detected shift when the events straddle midnight, hands the list to a RawEventAnalyzer, and
 * caches anchor events: the first entry, the previous day's entry and exit, the next day's entry
 * and the exits before it. DayDefBegin and DayDefEnd then combine those cached events with the
 * stored bounds on WorkDayDef. Each tries a stored bound, then a shift window widened by a
 * tolerance that depends on the number of shifts, then event-based fallbacks. Both share _shiftNo,
 * so DayDefEnd's result depends on whether DayDefBegin ran before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.DayDefBeginEndSetter;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RawEventsAnalyzer;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.DayDefBeginEndCalculators
{
    /// <summary>
    /// Callers assign ProbableEvents and WorkDayDefinition, call CalculatorSetup, and then query
    /// DayDefBegin and DayDefEnd. The other public properties are filled by setup and can be
    /// inspected afterwards.
    /// </summary>
    public class ShiftedDayDefBeginEndCalculator : IDayDefBeginEndCalculator
    {
        #region Public Properties

        /// <summary>
        /// Candidate events for the work day. CalculatorSetup may filter, sort and refill this same
        /// list instance, so anyone holding the reference sees the narrowed list. It must be
        /// non-null before setup, which reads Count without a check.
        /// </summary>
        public List<TaEvent> ProbableEvents {get;set;}

        /// <summary>
        /// Supplies StartDateTime and WorkDayDef (shifts, norm, stored bounds), and every
        /// calculation dereferences it, so it must be set before setup. DayDefEnd writes back to
        /// WorkDayDef.DayDefEnd.
        /// </summary>
        public TaWorkDay WorkDayDefinition { get; set; }

        /// <summary>
        /// Replaced by a new RawEventAnalyzer on every CalculatorSetup call, so a value assigned
        /// beforehand is discarded.
        /// </summary>
        public IRawEventAnalyzer EventAnalyzer { get; set; }

        /// <summary>
        /// Earliest entry near a shift on WorkDate, kept only if it is no more than one hour before
        /// WorkDate. It may later be replaced by NextDayEntry when that falls on the same date.
        /// </summary>
        public TaEvent FirstEntry { get; set; }

        public TaEvent FirstEntryOfPreviousDay { get; set; }

        /// <summary>
        /// Set to null unless the exit found is actually dated on the day before WorkDate.
        /// </summary>
        public TaEvent LastExitOfPreviousDay { get; set; }

        public TaEvent FirstEvent { get; set; }

        /// <summary>
        /// First valid entry after the one that starts this work day, as judged by the analyzer
        /// against WorkDayDef.
        /// </summary>
        public TaEvent NextDayEntry { get; set; }

        public TaEvent LastEvent { get; set; }

        /// <summary>
        /// Found after FirstEntry during setup, but GetPreviousExitBeforeLastEvent overwrites it
        /// with the one after the exit it returns.
        /// </summary>
        public TaEvent WSZ { get; set; }

        /// <summary>
        /// FirstEntry plus the work hours norm, computed only when both FirstEntry and WSZ exist,
        /// otherwise DateTime.MinValue. DayDefEnd adds three minutes to it when an exit-based end
        /// would make the day shorter than the norm.
        /// </summary>
        public DateTime PlannedDayEnd { get; set; }

        public TaEvent PreviousExitBeforeNextDayEntry { get; set; }

        /// <summary>
        /// Equals PreviousExitBeforeNextDayEntry whenever a next-day entry exists; otherwise it is
        /// found by walking back through ProbableEvents.
        /// </summary>
        public TaEvent PreviousExitBeforeLastEvent { get; set; }

        #endregion

        #region Private Properties

        private DateTime FirstValidDayDefBegin { get; set; }

        /// <summary>
        /// Copy of the stored WorkDayDef.DayDefBegin taken during setup. DayDefBegin falls back to
        /// it when no event exists and when any exception is caught.
        /// </summary>
        private DateTime DayDefinitionBegin { get; set; }

        /// <summary>
        /// Copy of the stored end. Setup resets it to DateTime.MinValue when it is more than two
        /// days before WorkDate, so an end from an old day is not reused.
        /// </summary>
        private DateTime DayDefinitionEnd { get; set; }

        /// <summary>
        /// Set by setup from WorkDayDefinition.StartDateTime. While it is still DateTime.MinValue,
        /// as before setup has run, DayDefBegin and DayDefEnd return DateTime.MinValue.
        /// </summary>
        private DateTime WorkDate { get; set; }

        #endregion

        /// <summary>
        /// Index of the detected shift, or -1 for none. CalculatorSetup sets it, DayDefBegin
        /// recomputes it from the first probable event, and DayDefEnd and the LastEvent lookup read
        /// it, so the call order changes results.
        /// </summary>
        private int _shiftNo;
        #region  Private Fields
        /// <summary>
        /// Tolerance in hours placed around shift begins and ends: 6 for two shifts, 4 for three, 3
        /// for four, and 1 for any other count or a missing definition. For three shifts and a
        /// shift beginning at 06:00, entries from 02:00 up to 10:00 count as near that shift.
        /// </summary>
        private int _minmaxOffsetForDefinition
        {
            get
            {
                if (WorkDayDefinition == null || WorkDayDefinition.WorkDayDef == null)
                    return 1;
                else if (WorkDayDefinition.WorkDayDef.NumberOfShifts == 2)
                    return 6;
                else if (WorkDayDefinition.WorkDayDef.NumberOfShifts == 3)
                    return 4;
                else if (WorkDayDefinition.WorkDayDef.NumberOfShifts == 4)
                    return 3;
                else
                    return 1;
            }
        }
        
        #endregion
        /// <summary>
        /// Must run before DayDefBegin and DayDefEnd. It first narrows ProbableEvents when they
        /// straddle midnight, then fills the anchor properties in a fixed order. The previous-day
        /// entry and exit come before FirstEntry, because RecognizeShiftNo reads them. FirstEntry
        /// comes before NextDayEntry, WSZ and PlannedDayEnd, and NextDayEntry before the exits that
        /// precede it.
        /// </summary>
        public void CalculatorSetup()
        {
            EventAnalyzer = new RawEventAnalyzer();

            // -1 means no shift recognised; it stays so unless a FirstEntry is found below.
            _shiftNo = -1;

            if (EventAnalyzer != null)
            {
                // If no events are connected to WD we need to check if this WD is actually an over-midnight type WD
                TaEvent firstEvent = ( ProbableEvents.Count > 0 ) ? ProbableEvents[0] : null;
                // For an empty list both ends are null. The count computed next is then zero, and
                // the condition short-circuits on it before firstEvent or lastEvent is
                // dereferenced.
                TaEvent lastEvent = ( ProbableEvents.Count > 0 ) ? ProbableEvents[ProbableEvents.Count - 1] : null;

                // Counts usable events (not deleted, not yet assigned) whose calendar date equals
                // the work day's date. Neither narrowing branch runs without at least one.
                int notDeletedEventsOnTheSameDayAsWD =
                    ProbableEvents.Where(evt => !evt.IsDeleted && !evt.Assigned && evt
                        .EventDate.Date == WorkDayDefinition.WorkDayDef.WorkDayDate.Date).Count();

                // First case: the events span more than one date and the earliest lies on the day
                // before the work day date, for example events on the 9th and 10th for a work day
                // dated the 10th. An entry is looked for near each shift begin, and the window of
                // the chosen shift replaces the list.
                if (notDeletedEventsOnTheSameDayAsWD > 0 && !firstEvent.EventDate.Date.Equals(lastEvent.EventDate.Date) && (WorkDayDefinition.WorkDayDef.WorkDayDate.Date - firstEvent.EventDate.Date).Days == 1)
                {
                    // The analyzer searches this list, so it must be assigned before the per-shift
                    // lookups.
                    EventAnalyzer.EventsList = ProbableEvents;

                    // Find earliest entry events for each shift and then find out which of them is the earliest
                    TaEvent earliestEntryEvtForShift4 = (WorkDayDefinition.WorkDayDef.Shifts.Count >= 4) ?
                                                        EventAnalyzer.FindFirstEntryEventForDateNearShift(WorkDayDefinition.WorkDayDef.WorkDayDate.Date,
                                                            WorkDayDefinition.WorkDayDef.NumberOfShifts,
                                                            WorkDayDefinition.WorkDayDef.Shifts,
                                                            WorkDayDefinition.WorkDayDef.Shifts[3].BeginInterval)
                                                        : null;
                    TaEvent earliestEntryEvtForShift3 = (WorkDayDefinition.WorkDayDef.Shifts.Count >= 3) ?
                                                        EventAnalyzer.FindFirstEntryEventForDateNearShift(WorkDayDefinition.WorkDayDef.WorkDayDate.Date,
                                                            WorkDayDefinition.WorkDayDef.NumberOfShifts,
                                                            WorkDayDefinition.WorkDayDef.Shifts,
                                                            WorkDayDefinition.WorkDayDef.Shifts[2].BeginInterval)
                                                        : null;
                    TaEvent earliestEntryEvtForShift2 = (WorkDayDefinition.WorkDayDef.Shifts.Count >= 2) ?
                                                        EventAnalyzer.FindFirstEntryEventForDateNearShift(WorkDayDefinition.WorkDayDef.WorkDayDate.Date,
                                                            WorkDayDefinition.WorkDayDef.NumberOfShifts,
                                                            WorkDayDefinition.WorkDayDef.Shifts,
                                                            WorkDayDefinition.WorkDayDef.Shifts[1].BeginInterval)
                                                        : null;
                    TaEvent earliestEntryEvtForShift1 = (WorkDayDefinition.WorkDayDef.Shifts.Count >= 1) ?
                                                        EventAnalyzer.FindFirstEntryEventForDateNearShift(WorkDayDefinition.WorkDayDef.WorkDayDate.Date,
                                                            WorkDayDefinition.WorkDayDef.NumberOfShifts,
                                                            WorkDayDefinition.WorkDayDef.Shifts,
                                                            WorkDayDefinition.WorkDayDef.Shifts[0].BeginInterval)
                                                        : null;

                    // Candidates are merged from the last shift down to the first. A candidate
                    // replaces FirstEntry when FirstEntry is null or when the candidate is earlier
                    // by at most 16 hours. A shift-4 entry at 22:00 and a shift-3 entry at 14:00
                    // differ by 8 hours, so 14:00 wins; a candidate 20 hours earlier is ignored.
                    // FirstEntry is not cleared beforehand, so with fewer than four shifts the
                    // first comparison is against the value it already holds.
                    if (earliestEntryEvtForShift4 != null)
                    {
                        FirstEntry = earliestEntryEvtForShift4;
                    }

                    if (earliestEntryEvtForShift3 != null)
                    {
                        if ((FirstEntry != null && FirstEntry.EventDate > earliestEntryEvtForShift3.EventDate) || FirstEntry == null)
                        {
                            if (FirstEntry != null)
                            {
                                if ((FirstEntry.EventDate - earliestEntryEvtForShift3.EventDate).TotalHours <= 16)
                                {
                                    FirstEntry = earliestEntryEvtForShift3;
                                }
                            }
                            else
                            {
                                FirstEntry = earliestEntryEvtForShift3;
                            }
                        }
                    }

                    if (earliestEntryEvtForShift2 != null)
                    {
                        if ((FirstEntry != null && FirstEntry.EventDate > earliestEntryEvtForShift2.EventDate) || FirstEntry == null)
                        {
                            if (FirstEntry != null)
                            {
                                if ((FirstEntry.EventDate - earliestEntryEvtForShift2.EventDate).TotalHours <= 16)
                                {
                                    FirstEntry = earliestEntryEvtForShift2;
                                }
                            }
                            else
                            {
                                FirstEntry = earliestEntryEvtForShift2;
                            }
                        }
                    }

                    if (earliestEntryEvtForShift1 != null)
                    {
                        if ((FirstEntry != null && FirstEntry.EventDate > earliestEntryEvtForShift1.EventDate) || FirstEntry == null)
                        {
                            if (FirstEntry != null)
                            {
                                if ((FirstEntry.EventDate - earliestEntryEvtForShift1.EventDate).TotalHours <= 16)
                                {
                                    FirstEntry = earliestEntryEvtForShift1;
                                }
                            }
                            else
                            {
                                FirstEntry = earliestEntryEvtForShift1;
                            }
                        }
                    }

                    if (FirstEntry != null)
                    {
                        // FirstEntryOfPreviousDay and LastExitOfPreviousDay still hold whatever
                        // they had before this call (null on a fresh instance). That decides which
                        // detection path RecognizeShiftNo takes here.
                        int shiftNo = RecognizeShiftNo(FirstEntry,ProbableEvents);

                        // Stays DateTime.MinValue when shiftNo matches none of the cases below.
                        DateTime startDate = new DateTime();

                        // The window start is the first shift's begin moved forward by whole shift
                        // lengths and then back by the tolerance. With BegFirstShiftDate 06:00, an
                        // 8-hour norm and three shifts (tolerance 4), shift 1 starts at 14:00 - 4
                        // = 10:00. Shifts 2 and 3 multiply only the Hours component of the norm,
                        // so its minutes are dropped for them.
                        switch (shiftNo)
                        {
                            case 0: startDate = WorkDayDefinition.WorkDayDef.BegFirstShiftDate.AddHours(-_minmaxOffsetForDefinition);
                                break;
                            case 1: startDate = WorkDayDefinition.WorkDayDef.BegFirstShiftDate.Add(WorkDayDefinition.WorkDayDef.WorkHoursNorm).AddHours(-_minmaxOffsetForDefinition);
                                break;
                            case 2: startDate = WorkDayDefinition.WorkDayDef.BegFirstShiftDate.AddHours(WorkDayDefinition.WorkDayDef.WorkHoursNorm.Hours*2).AddHours(-_minmaxOffsetForDefinition);
                                break;
                            case 3: startDate = WorkDayDefinition.WorkDayDef.BegFirstShiftDate.AddHours(WorkDayDefinition.WorkDayDef.WorkHoursNorm.Hours * 3).AddHours(-_minmaxOffsetForDefinition);
                                break;
                            default: break;
                        }

                        // The window spans one norm plus the tolerance on both sides. Continuing
                        // the example, 10:00 + 8 h + 8 h gives 02:00 the next day.
                        DateTime endDate = startDate.Add(WorkDayDefinition.WorkDayDef.WorkHoursNorm).AddHours(_minmaxOffsetForDefinition * 2);

                        
                        
                        // Only usable events inside the inclusive window survive. The list is
                        // sorted, and the same ProbableEvents instance is cleared and refilled
                        // rather than replaced.
                        List<TaEvent> eventsForWD = ProbableEvents.Where(evt => !evt.IsDeleted && !evt.Assigned && evt.EventDate <= endDate && evt.EventDate >= startDate).ToList();
                        eventsForWD.Sort();
                        ProbableEvents.Clear();
                        ProbableEvents.AddRange(eventsForWD);
                    }
                    else
                        ProbableEvents.Clear();
                }
                else if (notDeletedEventsOnTheSameDayAsWD > 0 && !firstEvent.EventDate.Date.Equals(lastEvent.EventDate.Date) && (lastEvent.EventDate.Date - WorkDayDefinition.WorkDayDef.WorkDayDate.Date).Days == 1)
                {
                    // Second case: the events span more than one date and the latest lies on the
                    // day after the work day date. Only one lookup is made, anchored at the first
                    // shift's begin, followed by the same window filtering as above.
                    EventAnalyzer.EventsList = ProbableEvents;

                    FirstEntry = EventAnalyzer.FindFirstEntryEventForDateNearShift(WorkDayDefinition.WorkDayDef.WorkDayDate.Date, 
                    WorkDayDefinition.WorkDayDef.NumberOfShifts, WorkDayDefinition.WorkDayDef.Shifts, WorkDayDefinition.WorkDayDef.BegFirstShiftDate);

                    if (FirstEntry != null)
                    {
                        int shiftNo = RecognizeShiftNo(FirstEntry, ProbableEvents);

                        DateTime startDate = new DateTime();

                        switch (shiftNo)
                        {
                            case 0:
                                startDate = WorkDayDefinition.WorkDayDef.BegFirstShiftDate.AddHours(-_minmaxOffsetForDefinition);
                                break;
                            case 1:
                                startDate = WorkDayDefinition.WorkDayDef.BegFirstShiftDate.Add(WorkDayDefinition.WorkDayDef.WorkHoursNorm).AddHours(-_minmaxOffsetForDefinition);
                                break;
                            case 2:
                                startDate = WorkDayDefinition.WorkDayDef.BegFirstShiftDate.AddHours(WorkDayDefinition.WorkDayDef.WorkHoursNorm.Hours * 2).AddHours(-_minmaxOffsetForDefinition);
                                break;
                            case 3:
                                startDate = WorkDayDefinition.WorkDayDef.BegFirstShiftDate.AddHours(WorkDayDefinition.WorkDayDef.WorkHoursNorm.Hours * 3).AddHours(-_minmaxOffsetForDefinition);
                                break;
                            default: break;
                        }

                        // Same window rule as the first case: the shift-dependent begin minus the
                        // tolerance, lasting one norm plus twice the tolerance.
                        DateTime endDate = startDate.Add(WorkDayDefinition.WorkDayDef.WorkHoursNorm).AddHours(_minmaxOffsetForDefinition * 2);



                        List<TaEvent> eventsForWD = ProbableEvents.Where(evt => !evt.IsDeleted && !evt.Assigned && evt.EventDate <= endDate && evt.EventDate >= startDate).ToList();
                        eventsForWD.Sort();
                        ProbableEvents.Clear();
                        ProbableEvents.AddRange(eventsForWD);
                    }
                    else
                        ProbableEvents.Clear();
                }
                // Reassigned so every later lookup uses the current list, whichever branch ran.
                EventAnalyzer.EventsList = ProbableEvents;

                WorkDate = WorkDayDefinition.StartDateTime;
                DayDefinitionBegin = WorkDayDefinition.WorkDayDef.DayDefBegin;
                DayDefinitionEnd = WorkDayDefinition.WorkDayDef.DayDefEnd;

                if (DayDefinitionEnd < WorkDate.AddDays(-2))
                    DayDefinitionEnd = DateTime.MinValue;

                // These lookups must precede FirstEntry detection. RecognizeShiftNo uses
                // time-of-day windows when both are null and nearest-begin matching otherwise.
                FirstEntryOfPreviousDay = EventAnalyzer.FindFirstEntryEventForDate(WorkDate.AddDays(-1));

                LastExitOfPreviousDay = EventAnalyzer.FindLastExitForAdate(WorkDate.AddDays(-1));
                // If exit was not on the previous day than ignore it
                if (LastExitOfPreviousDay != null)
                {
                    if (LastExitOfPreviousDay.EventDate.Date != WorkDate.AddDays(-1).Date)
                        LastExitOfPreviousDay = null;
                }

                FirstEntry = EventAnalyzer.FindFirstEntryEventForDateNearShift(WorkDate, WorkDayDefinition.WorkDayDef.NumberOfShifts, WorkDayDefinition.WorkDayDef.Shifts, WorkDayDefinition.WorkDayDef.BegFirstShiftDate);

                if (FirstEntry != null)
                {
                    // An entry more than one hour before WorkDate belongs to the previous day and
                    // is dropped. RecognizeShiftNo still runs and, given null, returns -1.
                    if (FirstEntry.EventDate < WorkDate - new TimeSpan(1, 0, 0))//Previous day evt
                        FirstEntry = null;

                     _shiftNo = RecognizeShiftNo(FirstEntry, ProbableEvents);
                }

                NextDayEntry = (FirstEntry != null) ? EventAnalyzer.FindFirstValidNextDayEntry(FirstEntry, WorkDayDefinition.WorkDayDef) : null;

                WSZ = (FirstEntry != null) ? WSZ = EventAnalyzer.FindFirstWSZEventAfterDate(FirstEntry.EventDate) : null;

                //this should be auto done in non-shifted
                PlannedDayEnd = (FirstEntry != null && WSZ != null) ? FirstEntry.EventDate.Add(WorkDayDefinition.WorkDayDef.WorkHoursNorm) : DateTime.MinValue;

                // FirstEvent is any event type on the start date. It serves as a fallback anchor
                // when no entry was found.
                FirstEvent = EventAnalyzer.FindFirstEventForAdate(WorkDayDefinition.StartDateTime);

                if (NextDayEntry == null)
                    NextDayEntry = (FirstEvent != null) ? EventAnalyzer.FindFirstValidNextDayEntry(FirstEvent, WorkDayDefinition.WorkDayDef) : null;

                // If first entry is == to WD date than we have to repeat search for FirstEntry and NextDayEntry and don't take current Firstentry
                if (NextDayEntry != null && NextDayEntry.EventDate.Date == WorkDate.Date)
                {
                    // The "next day" entry actually lies on the work date itself. It therefore
                    // becomes the day's first entry, and the search for the following entry is
                    // repeated from it.
                    FirstEntry = NextDayEntry;

                    NextDayEntry = (FirstEntry != null) ? EventAnalyzer.FindFirstValidNextDayEntry(FirstEntry, WorkDayDefinition.WorkDayDef) : null;
                }

                PreviousExitBeforeNextDayEntry = (NextDayEntry != null) ? EventAnalyzer.FindPreviousExitEvent(NextDayEntry) : null;

                // GetPreviousExitBeforeLastEvent can overwrite WSZ here, so WSZ after setup may
                // differ from the one found after FirstEntry.
                PreviousExitBeforeLastEvent = (NextDayEntry == null) ? GetPreviousExitBeforeLastEvent() : PreviousExitBeforeNextDayEntry;

                // For shift index 2 the last valid event is searched on the day after
                // StartDateTime. For every other value, including -1, it is searched on
                // StartDateTime itself.
                LastEvent = EventAnalyzer.FindLastValidEventForADate((_shiftNo == 2) ? WorkDayDefinition.StartDateTime.AddDays(1) : WorkDayDefinition.StartDateTime, WorkDayDefinition.WorkDayDef);
            }
        }

        //Detect shift within the scope of event's WD
        private int RecognizeShiftNo(TaEvent firstEntry,List<TaEvent> probableEvents)
        {
            // Absolute distance between the entry and each shift's BeginInterval as full
            // date-times, in shift order. The list stays empty for a null entry, which yields -1.
            List<TimeSpan> distancesFromShiftBeginTimes = new List<TimeSpan>();

            if (firstEntry != null)
            {
                foreach (TaAttendanceInterval shiftInterval in WorkDayDefinition.WorkDayDef.Shifts)
                {
                    TimeSpan distance = firstEntry.EventDate - shiftInterval.BeginInterval;

                    if (distance < TimeSpan.Zero)
                        distance = TimeSpan.Zero - distance;
                    
                    distancesFromShiftBeginTimes.Add(distance);
                }
            }

            if (distancesFromShiftBeginTimes.Count > 0)
            {
                // With no previous-day entry or exit, the shift is matched by time of day. The
                // first shift whose window (begin ± tolerance) contains the entry's time wins,
                // with an inclusive start and an exclusive end. 0 is returned when none matches.
                if (FirstEntryOfPreviousDay == null && LastExitOfPreviousDay == null)
                {
                    int currShiftNo = 0;
                    // To solve problem with detection of shifts which are recorded after midnight (e.g. third shift is till 5AM next day)
                    foreach (TaAttendanceInterval shiftInterval in WorkDayDefinition.WorkDayDef.Shifts)
                    {
                        DateTime shiftBeginDate = shiftInterval.BeginInterval.AddHours(-_minmaxOffsetForDefinition);
                        DateTime shiftEndDate = shiftInterval.BeginInterval.AddHours(_minmaxOffsetForDefinition);

                        bool isLowerThanFirstEntry = shiftBeginDate.TimeOfDay <= firstEntry.EventDate.TimeOfDay;
                        bool isHigherThanFirstEntry = shiftEndDate.TimeOfDay > firstEntry.EventDate.TimeOfDay;

                        // A window that does not cross midnight is compared directly on TimeOfDay
                        // values.
                        if (shiftBeginDate.TimeOfDay <= shiftEndDate.TimeOfDay)
                        {
                            if (isLowerThanFirstEntry && isHigherThanFirstEntry)
                                return currShiftNo;
                        }
                        else if (firstEntry.EventDate >= shiftBeginDate)
                        {
                            // 18:00-02:00 vs 13:12
                            DateTime ShiftBeginDateTemp1 = new DateTime(2000, 1, 1, shiftBeginDate.Hour,
                                                                        shiftBeginDate.Minute, shiftBeginDate.Second);
                            // Reached only when the entry's full date-time is not before the
                            // window start. The wrapping window is laid onto two consecutive fixed
                            // dates, and the entry goes on the second date when its time is before
                            // the window end.
                            DateTime ShiftEndDateTemp1 = new DateTime(2000, 1, 2, shiftEndDate.Hour, shiftEndDate.Minute,
                                                                      shiftEndDate.Second);
                            // For a shift at 22:00 with tolerance 4 the window is 18:00 to 02:00.
                            // An entry at 01:30 is before 02:00, so it maps to the second date,
                            // falls inside the window, and this shift's index is returned.
                            DateTime eventTimeTemp1 = new DateTime(
                                                         2000, 1, firstEntry.EventDate.TimeOfDay < shiftEndDate.TimeOfDay
                                                                      ? 2
                                                                      : 1, firstEntry.EventDate.Hour,
                                                         firstEntry.EventDate.Minute, firstEntry.EventDate.Second);

                            isLowerThanFirstEntry = ShiftBeginDateTemp1 <= eventTimeTemp1;
                            isHigherThanFirstEntry = ShiftEndDateTemp1 > eventTimeTemp1;

                            if (isLowerThanFirstEntry)
                            {
                                if (isHigherThanFirstEntry)
                                    return currShiftNo;
                            }
                        }
                        // Tracks the index of the shift being tested, in the order of
                        // WorkDayDef.Shifts.
                        currShiftNo++;
                    }

                    return 0;
                }
                else
                {
                    // When a previous-day entry or exit exists, the shift with the nearest begin
                    // is chosen instead.
                    TimeSpan min = distancesFromShiftBeginTimes.Min();

                    // An entry far from every shift begin (e.g. a late evening entry) must not be taken
                    // for the first shift of the next day; the shift of the previous entry is used instead.
                    if (min > new TimeSpan(_minmaxOffsetForDefinition, 0, 0)
                        && probableEvents.IndexOf(firstEntry) > 1)  // Only adjust if this is not first event ever.  New hires need to be able to log in early.
                    {
                        // Entries at list positions 0 and 1, or entries not in the list (index
                        // -1), skip this adjustment. The previous entry is matched with the
                        // overload below, which has no fallback of its own, so the recursion stops
                        // after one step.
                        TaEvent previousEntry = EventAnalyzer.FindPreviousEntryEvent(firstEntry);

                        if (previousEntry != null)
                        {
                            return RecognizeShiftNo(previousEntry);
                        }
                    }
                }
                // Ties go to the lower shift index, because IndexOf returns the first occurrence
                // of the minimum.
                return distancesFromShiftBeginTimes.IndexOf(distancesFromShiftBeginTimes.Min());
            }
            else
                return -1;
        }
        /// <summary>
        /// Plain nearest-begin matching: returns the index of the shift whose BeginInterval is
        /// closest to the event, the lower index on ties, or -1 if no shifts are defined.
        /// </summary>
        private int RecognizeShiftNo(TaEvent evt)
        {
            List<TimeSpan> distancesFromShiftBeginTimes = new List<TimeSpan>();

            foreach (TaAttendanceInterval shiftInterval in WorkDayDefinition.WorkDayDef.Shifts)
            {
                TimeSpan distance = evt.EventDate - shiftInterval.BeginInterval;

                if (distance < TimeSpan.Zero)
                    distance = TimeSpan.Zero - distance;

                distancesFromShiftBeginTimes.Add(distance);
            }

            if (distancesFromShiftBeginTimes.Count > 0)
                return distancesFromShiftBeginTimes.IndexOf(distancesFromShiftBeginTimes.Min());
            else
                return -1;
        }

        /// <summary>
        /// Walks ProbableEvents back from the last event, looking for the exit before each one. The
        /// first lookup is kept only if it is at most 21 hours after DayDefinitionBegin, or if
        /// there is just one event. Once the walk steps back, the first non-null exit found is
        /// returned at once. A kept first lookup must also be after DayDefinitionBegin, and it
        /// overwrites WSZ with the one after that exit.
        /// </summary>
        private TaEvent GetPreviousExitBeforeLastEvent()
        {
            if (ProbableEvents.Count == 0)
                return null;

            int counter = ProbableEvents.Count - 1;

            TaEvent prevExit = EventAnalyzer.FindPreviousExitEvent(ProbableEvents[counter]);

            while (prevExit == null || (prevExit.EventDate - DayDefinitionBegin > new TimeSpan(21, 0, 0) && counter > 0))
            {
                counter--;

                if (counter < 0)
                    break;

                prevExit = EventAnalyzer.FindPreviousExitEvent(ProbableEvents[counter]);

                if (prevExit != null)
                    return prevExit;
            }

            if (prevExit != null && prevExit.EventDate > DayDefinitionBegin)
            {
                WSZ = EventAnalyzer.FindFirstWSZEventAfterDate(prevExit.EventDate);
                return prevExit;
            }
            else
                return null;
        }

        /// <summary>
        /// Picks the begin by preference. First comes a stored begin on shifted days that is later
        /// than one hour before WorkDate, then DateTime.MinValue before setup, then the stored
        /// begin or WorkDayDate when there are no events. Next is the detected shift's window
        /// start, with event-based fallbacks after it. Exceptions of any kind return
        /// DayDefinitionBegin.
        /// </summary>
        public DateTime DayDefBegin()
        {
            try
            {
                // With WorkDate at 06:00, a stored begin of 05:30 is kept, while one at 04:30 (1.5
                // hours earlier) is recomputed.
                if (WorkDayDefinition.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Shifted && WorkDayDefinition.WorkDayDef.DayDefBegin != DateTime.MinValue && WorkDate - WorkDayDefinition.WorkDayDef.DayDefBegin < new TimeSpan(1,0,0))
                    return WorkDayDefinition.WorkDayDef.DayDefBegin;

                if (WorkDate == DateTime.MinValue)
                    return DateTime.MinValue;

                if (ProbableEvents == null || ProbableEvents.Count == 0)
                   return (WorkDayDefinition.WorkDayDef.DayDefBegin > DateTime.MinValue) ? WorkDayDefinition.WorkDayDef.DayDefBegin : WorkDayDefinition.WorkDayDef.WorkDayDate;

                if (ProbableEvents.Count > 0)
                {
                    // Overwrites the _shiftNo set in setup with the shift of the first probable
                    // event, which DayDefEnd later reuses.
                    _shiftNo = RecognizeShiftNo(ProbableEvents[0], ProbableEvents);
                }

                // For a non-null first event RecognizeShiftNo returns -1 only when no shifts are
                // defined. With shifts present this branch therefore returns, and the fallbacks
                // below serve days without shifts.
                if (_shiftNo > -1)
                {
                    DateTime result = GetDayBegin(_shiftNo);

                    // A shift whose begin and end fall on different calendar days crosses
                    // midnight. If the first event's time of day is before that shift's end time,
                    // the begin is moved back one day. For a 22:00–06:00 shift and a first event
                    // at 03:00, 06:00 is later than 03:00, so the begin moves back.
                    if (WorkDayDefinition.WorkDayDef.Shifts[_shiftNo].BeginInterval.Day != WorkDayDefinition.WorkDayDef.Shifts[_shiftNo].EndInterval.Day)
                    {
                        if (FirstEvent != null)
                        {
                            if (WorkDayDefinition.WorkDayDef.Shifts[_shiftNo].EndInterval.TimeOfDay > FirstEvent.EventDate.TimeOfDay)
                                result = result.AddDays(-1);
                        }
                    }

                    return result;
                }

                // If the exit before the next day's entry lies more than 24 hours before that
                // entry and after this day's first entry, the begin is three minutes after that
                // exit. Setup leaves NextDayEntry null only together with
                // PreviousExitBeforeNextDayEntry.
                if (PreviousExitBeforeNextDayEntry != null && FirstEntry != null)
                {
                    TimeSpan timeFromPrevExit = NextDayEntry.EventDate - PreviousExitBeforeNextDayEntry.EventDate;
                    if (timeFromPrevExit > new TimeSpan(24, 0, 0) && FirstEntry.EventDate < PreviousExitBeforeNextDayEntry.EventDate)
                        return (PreviousExitBeforeNextDayEntry.EventDate.AddMinutes(3));
                }
               
                if (FirstEntry != null)
                {
                    // The begin is three minutes before the first entry, unless that is not later
                    // than one hour before WorkDate, in which case WorkDate is used. With WorkDate
                    // at 06:00, an entry at 05:20 gives 05:17, while an entry at 04:30 gives
                    // 04:27, which is not after 05:00, so 06:00 is returned.
                    DateTime result = FirstEntry.EventDate.AddMinutes(-3) > WorkDate - new TimeSpan(1,0,0) ? FirstEntry.EventDate.AddMinutes(-3) : WorkDate;

                    if (FirstValidDayDefBegin == DateTime.MinValue)
                        FirstValidDayDefBegin = result;

                    FirstValidDayDefBegin = DayDefinitionEnd.AddMinutes(183);

                    return result;
                }
                else
                {
                    // Without an entry, the first event of any type anchors the begin. Every path
                    // below that does not return early ends with StartDateTime.
                    if (FirstEvent != null)
                    {
                        DateTime result;

                        if (PreviousExitBeforeNextDayEntry != null)
                        {
                            if (FirstEntryOfPreviousDay == null)
                            {
                                if (PreviousExitBeforeNextDayEntry.EventDate >= FirstEvent.EventDate)
                                {
                                    if (WorkDayDefinition.StartDateTime.Date == PreviousExitBeforeNextDayEntry.EventDate.Date)
                                    {
                                        result = (FirstEvent.EventDate - WorkDayDefinition.WorkDayDef.WorkHoursNorm).AddMinutes(-30);
                                    }
                                }
                            }
                            else if (LastExitOfPreviousDay != null) //Si hay entrada del dia anterior, hay exit anterior y no hay entrada para este WD, entonces este WD empieza a las 3am del dia siguiente
                            {
                                // The begin is three hours after the previous day's last exit,
                                // returned only if that lands on the work date; otherwise
                                // StartDateTime is used.
                                result = LastExitOfPreviousDay.EventDate.AddMinutes(180);
                                if (result.Date == WorkDate.Date)
                                    return result;
                            }
                            else
                            {
                                // Reached with a previous-day entry but no previous-day exit. An
                                // event after StartDateTime puts the begin one norm plus 30
                                // minutes before it, so 14:00 with an 8-hour norm gives 05:30.
                                // Otherwise the begin is three hours after the exit before the
                                // next day's entry.
                                DateTime tmp = PreviousExitBeforeNextDayEntry.EventDate.AddMinutes(180);
                                //If events are converted in the future its valid for start of WD only on WD
                                if (FirstEvent.EventDate > WorkDayDefinition.StartDateTime)
                                    result = (FirstEvent.EventDate - WorkDayDefinition.WorkDayDef.WorkHoursNorm).AddMinutes(-30);
                                else
                                    result = tmp;
                                
                                return result;
                            }
                        }

                        result = WorkDayDefinition.StartDateTime;

                        return result;
                    }
                    else
                        return DayDefinitionBegin;
                }
            }
            catch (Exception ex)
            {
                var mes = ex.Message;

                // Any exception above, such as an out-of-range shift index, yields the begin
                // copied during setup.
                return DayDefinitionBegin;
            }
        }

        /// <summary>
        /// Window start of a shift: its BeginInterval moved back by the tolerance. With three
        /// shifts, a 14:00 begin gives 10:00.
        /// </summary>
        private DateTime GetDayBegin(int shiftNo)
        {
            return WorkDayDefinition.WorkDayDef.Shifts[shiftNo].BeginInterval.AddHours(-_minmaxOffsetForDefinition);
        }

        /// <summary>
        /// Window end of a shift: its EndInterval moved forward by the tolerance. With tolerance 4,
        /// a 22:00 end gives 02:00 on the next day.
        /// </summary>
        private DateTime GetDayEnd(int shiftNo)
        {
            return WorkDayDefinition.WorkDayDef.Shifts[shiftNo].EndInterval.AddHours(_minmaxOffsetForDefinition);
        }

        /// <summary>
        /// Returns DateTime.MinValue before setup, then the stored end on shifted days, then the
        /// window end of _shiftNo, then event-based fallbacks. It first updates
        /// WorkDayDef.DayDefEnd in place. The stored end is cleared when it is more than two days
        /// before WorkDate and replaced by DayDefEndAfterCorrect when that is set, so on shifted
        /// days the corrected value wins.
        /// </summary>
        public DateTime DayDefEnd()
        {
            if (WorkDate == DateTime.MinValue)
                return DateTime.MinValue;

            if (WorkDayDefinition.WorkDayDef.DayDefEnd < WorkDate.AddDays(-2))
                WorkDayDefinition.WorkDayDef.DayDefEnd = DateTime.MinValue;

            if (WorkDayDefinition.WorkDayDef.DayDefEndAfterCorrect > DateTime.MinValue)
                WorkDayDefinition.WorkDayDef.DayDefEnd = WorkDayDefinition.WorkDayDef.DayDefEndAfterCorrect;

            if (WorkDayDefinition.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Shifted && WorkDayDefinition.WorkDayDef.DayDefEnd != DateTime.MinValue)
                return WorkDayDefinition.WorkDayDef.DayDefEnd;

            // _shiftNo is whatever setup or the last DayDefBegin call left, so calling DayDefBegin
            // first can change this result.
            if (_shiftNo > -1)
            {
                return GetDayEnd(_shiftNo);
            }

            // With no events, the end copied during setup is used, or 23 hours after WorkDate when
            // that copy is empty.
            if (ProbableEvents == null || ProbableEvents.Count == 0)
                return DayDefinitionEnd > DateTime.MinValue ? DayDefinitionEnd : WorkDate.AddHours(23);


            if (NextDayEntry != null)
            {
                // With a next-day entry, the end is 40 minutes after the exit before it, if that
                // exit is after DayDefinitionBegin; otherwise it is the stored end. If FirstEvent,
                // WSZ and FirstEntry exist and this leaves less than one norm after FirstEntry,
                // the end is PlannedDayEnd plus three minutes. FirstEntry 06:00, an 8-hour norm
                // and an exit at 12:00 give 12:40, under 8 hours, so 14:03 is returned.
                DateTime result = (PreviousExitBeforeNextDayEntry != null && PreviousExitBeforeNextDayEntry.EventDate > DayDefinitionBegin) ? PreviousExitBeforeNextDayEntry.EventDate.AddMinutes(40) : DayDefinitionEnd;

                if (FirstEvent != null && WSZ != null && FirstEntry != null && (result - FirstEntry.EventDate < WorkDayDefinition.WorkDayDef.WorkHoursNorm))
                    return (PlannedDayEnd.AddMinutes(3));
                else
                    return result;
            }
            else
                return DayDefEndForLastDay();
        }

        /// <summary>
        /// Enforces a minimum end of DayDefBegin() plus the norm plus three hours. A later
        /// candidate is returned unchanged; anything else is raised to that minimum. With a begin
        /// at 06:00 and an 8-hour norm the minimum is 17:00, so 16:00 becomes 17:00. Each
        /// DayDefBegin call also recomputes _shiftNo.
        /// </summary>
        private DateTime ResultWhichIsValid(DateTime reslt)
        {
            DateTime result = reslt;

            if (result > DayDefBegin().AddHours(WorkDayDefinition.WorkDayDef.WorkHoursNorm.TotalHours).AddMinutes(180))
                return reslt;
            else
            {
                DayDefBegin();
                return DayDefBegin().AddHours(WorkDayDefinition.WorkDayDef.WorkHoursNorm.TotalHours).AddMinutes(180);
            }
        }

        /// <summary>
        /// End used when there is no next-day entry. The candidate is three hours after the exit
        /// before the last event, or else the last-event end. Under 21 hours after DayDefBegin(),
        /// an existing WSZ gives WSZ plus eight hours; without WSZ, the candidate goes through
        /// ResultWhichIsValid. At 21 hours or more, the stored end goes through ResultWhichIsValid
        /// instead. GetPreviousExitBeforeLastEvent may replace WSZ before it is read here.
        /// </summary>
        private DateTime DayDefEndForLastDay()
        {
            DateTime result;

            if (GetPreviousExitBeforeLastEvent() != null)
                result = GetPreviousExitBeforeLastEvent().EventDate.AddMinutes(180);
            else
                result = GetDayDefEnd3minutesAfterLastEvent();
            
            if (result - DayDefBegin() < new TimeSpan(21, 0, 0))
            {
                if (WSZ != null)
                    return WSZ.EventDate.AddHours(8);
                else
                    return ResultWhichIsValid(result);
            }
            else
            {
                result = DayDefinitionEnd;

                return ResultWhichIsValid(result);
            }
        }

        /// <summary>
        /// Three minutes after the last valid event, used only when no exit before the last event
        /// was found; otherwise the stored end.
        /// </summary>
        private DateTime GetDayDefEnd3minutesAfterLastEvent()
        {
            if (LastEvent != null && PreviousExitBeforeLastEvent == null)
                return LastEvent.EventDate.AddMinutes(3);
            else
                return DayDefinitionEnd;
        }

        /// <summary>
        /// True when there are no candidate events, including before ProbableEvents is assigned.
        /// </summary>
        internal bool IsProbableListEmptyOrNull()
        {
            return ProbableEvents == null || ProbableEvents.Count == 0;
        }
    }
}
