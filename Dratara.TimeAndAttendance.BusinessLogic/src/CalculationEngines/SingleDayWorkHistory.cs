using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    /// <summary>
    /// Since SingleDayWorkHistory implements ISingleDayWorkHistory,
    /// already created SingleDayCalculationJob tests should pass without any change  
    /// </summary>
    public partial class SingleDayWorkHistory:ISingleDayWorkHistory
    {
        /// <summary>
        /// Workday that is matching with our worktime.
        /// Holds information about defined start and end times and rounding paramaters
        /// </summary>
        public TaWorkDay WorkDayDefinitionDescriptor { get; set; }

        /// <summary>
        /// Description of periods calculated by the system
        /// </summary>
        public TaAttendancePeriod AttendanceWorkPeriod { get; set; }

        /// <summary>
        /// Description of periods calculated by the system
        /// </summary>
        public TaAttendancePeriod WSZWorkPeriod { get; set; }

        public List<TaEvent> AllWorkPeriodEventsList { get; set; }

        public List<TaAttendanceTypesPair> AttendanceTypesPairs { get; set; }

        public TaWorkPeriod WorkPeriodRecord { get; set; }

        /// <summary>
        /// Gets of sets for the worktime periods
        /// </summary>
        public List<TaAttendancePeriodItem> TaPeriodItems {
            get { return _taPeriodItems; }
            set {
                _taPeriodItems = ValidateTaPeriodItems(value);
                // Setting a new list drops the cached paid breaks, so GetLastPaidBreakEnd rebuilds
                // them from the new items instead of matching against a stale set.
                PaidBreaks = null;
            }
        }

        private List<TaAttendancePeriodItem> _taPeriodItems; 
        private readonly TaWorkDayHelper _taWorkDayHelper;


        /// <summary>
        /// A null list becomes an empty list. Null entries are removed from the caller's own list
        /// rather than from a copy, so every other holder of that list sees the removal too.
        /// </summary>
        private List<TaAttendancePeriodItem> ValidateTaPeriodItems(List<TaAttendancePeriodItem> value){
            if (value == null){
                return new List<TaAttendancePeriodItem>();
            }

            // Walking backwards keeps RemoveAt from shifting items that have not been checked yet;
            // a forward walk would skip the item after each removed null.
            for (int i = value.Count - 1; i >= 0; i--){
                if (value[i] == null){
                    value.RemoveAt(i);
                }
            }

            return value;
        }


        public SingleDayWorkHistory()
        {
            _taWorkDayHelper = new TaWorkDayHelper();
        }

        public List<TaAttendancePeriodItem> PaidBreaks { get; set; }

        /// <summary>
        /// Our FIXED_OT predefined Overtimes
        /// </summary>
        public List<TaAttendancePeriodItem> FixedOvertimes { get; set; }

        /// <summary>
        /// Finds the last exit date that will be used for calculation operations
        /// Records are not sorted by time but duty id order
        /// So, checks records in reverse way "for" loop:
        /// One "Non-Payable Period End Time" could exist after our "Total Payable Period End Time" 
        /// We should use the last "Total Payable Period End Time" 
        /// </summary>
        public TaAttendancePeriodItem FindLastFinalExit() {

            if (TaPeriodItems == null) {
                return null;
            }

            // Once the day has a first entry, a final exit only counts if an entry came before it.
            // With no entry, any final exit without an interval begin is accepted.
            if (!ThereIsNotAnyEntry()) {
                for (var i = TaPeriodItems.Count - 1; i >= 0; i--) {
                    if (AttendancePeriodHelper.IsFinalExit(TaPeriodItems[i].EventId, AllWorkPeriodEventsList)) {
                        if (TaPeriodItems[i].IntervalBegin == null && TaPeriodItems[i].HasItEntryBefore) {
                            return TaPeriodItems[i];
                        }
                    }
                }
            }
            else {
                for (var i = TaPeriodItems.Count - 1; i >= 0; i--) {
                    if (AttendancePeriodHelper.IsFinalExit(TaPeriodItems[i].EventId, AllWorkPeriodEventsList)) {
                        if (TaPeriodItems[i].IntervalBegin == null) {
                            return TaPeriodItems[i];
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the duty period item that has "WSZ" predefined code
        ///  comfortably the "Worktime Period" item is waited to have already the "WSZ" predefined code
        /// </summary>
        public TaAttendancePeriodItem FindWsz() {

            return TaPeriodItems.FirstOrDefault(ATTp => AttendancePeriodHelper.IsDutyExitWithClose(ATTp.AttendancePeriod));
        }

        /// <summary>
        /// Finds the main "EXIT_WITH_CLOSE" item to use for calculation process
        /// One SingleDayWorkHistory instance has only one EXIT_WITH_CLOSE
        /// This attendancePeroid item can also has TOTAL_PAYABLE_PERIOD_END_TIME template
        /// </summary>
        public TaAttendancePeriodItem FindWs() {

            return TaPeriodItems.FirstOrDefault(ATTp => AttendancePeriodHelper.IsExitWithClose(ATTp.AttendancePeriod));
        }


        /// <summary>
        /// Finds the main "EXIT" item to use for calculation process
        /// </summary>
        public TaAttendancePeriodItem FindLastExit() {
            // The last exit must have an entry before it. If that exit falls inside a paid break,
            // the paid break item is returned in its place. If no break matches, the result is
            // null even though an exit exists.
            var possibleExit = TaPeriodItems.LastOrDefault(attperiod => attperiod.HasItEntryBefore && AttendancePeriodHelper.IsExit(AllWorkPeriodEventsList, attperiod.EventId));

            if (possibleExit != null && !IsWithinPaidBreak(possibleExit)) {
                return possibleExit;
            }

            return possibleExit != null && IsWithinPaidBreak(possibleExit) ? GetLastPaidBreakEnd(possibleExit) : null;
        }


        private TaAttendancePeriodItem GetLastPaidBreakEnd(TaAttendancePeriodItem possibleExit) {

            if (PaidBreaks == null) {
                PaidBreaks = GetPaidBreaks();
            }

            if (PaidBreaks != null) {
                // Both interval bounds are inclusive. If several breaks contain the exit time, the
                // last one in list order wins.
                var result = PaidBreaks.LastOrDefault(brk => brk.IntervalEnd >= possibleExit.StartDate && brk.IntervalBegin <= possibleExit.StartDate);
                if (result != null) {
                    return result;
                }
            }

            return null;

        }

        /// <summary>
        /// Finds the ATTENDANCE_PERIOD that will be used to return back by calculation process
        /// </summary>
        public TaAttendancePeriodItem FindFirstEntry() {

            if (TaPeriodItems == null) return null;
            // Assigning through the setter strips nulls and also clears the cached PaidBreaks.
            TaPeriodItems = ValidateTaPeriodItems(TaPeriodItems);
            if (!TaPeriodItems.Any()) return null;
           
            return TaPeriodItems.FirstOrDefault(p => p!=null && p.AttendancePeriod != null && p.EventId!=0 && AttendancePeriodHelper.IsEntry(p.EventId, AllWorkPeriodEventsList));
        }

        public TaAttendancePeriodItem FindLastWorkPeriod() {
            for (var i = TaPeriodItems.Count - 1; i > 0; i--) {
                if (AttendancePeriodHelper.IsPayable(TaPeriodItems[i].AttendancePeriod)) {
                    return TaPeriodItems[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the First Entry Time interpreted as Work Start Time
        /// Overtime after "fixed" work time is accepted even before the Work Start Time
        /// </summary>
        public DateTime GetFirstEntryDate() {
            var tafp = FindFirstEntry();
            // DateTime.MinValue means "no entry". It is returned both when no entry is found and
            // when the entry has no StartDate.
            return tafp != null ? tafp.StartDate != null ? tafp.StartDate.Value: DateTime.MinValue: DateTime.MinValue;
        }

        public bool ThereIsNotAnyEntry() {
            // This is therefore also true for an entry item whose StartDate is null.
            return GetFirstEntryDate() == DateTime.MinValue;
        }
        
        public bool ThereIsNotAnyExit() {
            return FindLastFinalExit() == null;
        }

        /// <summary>
        /// Updates rounded record with rounding type and attendance period type
        /// </summary>
        public void CalculateRoundings(ref TimeSpan rDn) {

            for (var i = 0; i <= TaPeriodItems.Count - 1; i++) {
                var tap = TaPeriodItems[i];
                if (tap.IsRounded == null) continue;
                if (tap.RoundType == null) continue;
                switch ((RmDrataraTaCalculationEngine.RoundType) tap.RoundType) {
                    case RmDrataraTaCalculationEngine.RoundType.BeginUp:
                        break;
                    case RmDrataraTaCalculationEngine.RoundType.BeginDown:
                        if (i > 0) {
                            TaPeriodItems[i - 1].CalcTimePeriod = new TimeSpan(0);
                            if (TaPeriodItems[i - 1].EndDate != null) {
                                if (TaPeriodItems[i - 1].StartDate != null) {
                                    rDn = rDn + (TaPeriodItems[i - 1].EndDate.Value - TaPeriodItems[i - 1].StartDate.Value);
                                }
                            }
                        }
                        break;
                    case RmDrataraTaCalculationEngine.RoundType.EndUp:
                        // EndUp inspects the following item, so it is skipped for the first and
                        // the last item.
                        if (i > 0 && i < TaPeriodItems.Count - 1) {

                            TaAttendanceInterval intervalItem = new TaAttendanceInterval();

                            // IsWithinOvertime may replace intervalItem with null. In that case
                            // the item two positions back supplies the type for the previous item.
                            if (IsWithinOvertime(TaPeriodItems[i + 1], ref intervalItem)) {
                                if (intervalItem != null) {
                                    TaPeriodItems[i + 1].AttendancePeriod = intervalItem.AttendanceType;
                                }
                                else {
                                    if (i > 1) {
                                        TaPeriodItems[i - 1].AttendancePeriod = TaPeriodItems[i - 2].AttendancePeriod;
                                    }
                                }
                            }
                        }
                        break;
                    case RmDrataraTaCalculationEngine.RoundType.EndDown:
                        if (i > 0) {
                            var intervalItem = new TaAttendanceInterval();
                            // For EndDown, the item before the rounded one takes either the
                            // overtime interval's type or, failing that, the type of the item two
                            // positions back.
                            if (IsWithinOvertime(TaPeriodItems[i - 1], ref intervalItem)) {

                                if (intervalItem != null) {
                                    TaPeriodItems[i - 1].AttendancePeriod = intervalItem.AttendanceType;
                                }
                                else {
                                    if (i > 1) {
                                        TaPeriodItems[i - 1].AttendancePeriod = TaPeriodItems[i - 2].AttendancePeriod;
                                    }
                                }
                            }
                            else {
                                if (i > 1) {
                                    TaPeriodItems[i - 1].AttendancePeriod = TaPeriodItems[i - 2].AttendancePeriod;
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Updates the calculateted work periodattendance type with worktime type and workend date with rounded minutes
        /// </summary>
        public void UpdateExitWithClose(TimeSpan roundDown, TimeSpan roundUp) {
            for (var i = 0; i <= TaPeriodItems.Count - 1; i++) {
                if (!AttendancePeriodHelper.IsDutyExitWithClose(TaPeriodItems[i].AttendancePeriod)) continue;
                if (TaPeriodItems[i].EndDate > DateTime.MinValue) {
                    TaPeriodItems[i].EndDate = TaPeriodItems[i].EndDate - roundDown + roundUp;
                    // Seconds are trimmed from both ends before subtracting, and a negative span
                    // is clamped to zero. For example, 08:00:40 to 16:30:10 gives 8:30.
                    TaPeriodItems[i].TimePeriod = (
                        SmallFactorCalculators.SecondsTrimmer.SecondsTrimmer.TrimSeconds(TaPeriodItems[i].EndDate) 
                        - SmallFactorCalculators.SecondsTrimmer.SecondsTrimmer.TrimSeconds(TaPeriodItems[i].StartDate)) > TimeSpan.Zero ?
                        (SmallFactorCalculators.SecondsTrimmer.SecondsTrimmer.TrimSeconds(TaPeriodItems[i].EndDate) 
                        - SmallFactorCalculators.SecondsTrimmer.SecondsTrimmer.TrimSeconds(TaPeriodItems[i].StartDate)) : TimeSpan.Zero;
                    TaPeriodItems[i].CalcTimePeriod = TaPeriodItems[i].TimePeriod;
                }
            }
        }
        /// <summary>
        /// Calculates the overtimes per period
        /// Results are not stored to database but will be used from the module that calls calculation modules
        /// </summary>
        public void CalculateOvertimes() {

            foreach (var period in TaPeriodItems) {
                // The OTn and Nn codes feed the same bucket n. A period matching no code gets zero
                // in every bucket, and any earlier value is overwritten.
                period.Overtime1 = AttendancePeriodHelper.IsPredefined("OT1", period.AttendancePeriod) ||
                                   AttendancePeriodHelper.IsPredefined("N1", period.AttendancePeriod) ? period.CalcTimePeriod : new TimeSpan(0);
                period.Overtime2 = AttendancePeriodHelper.IsPredefined("OT2", period.AttendancePeriod) ||
                                   AttendancePeriodHelper.IsPredefined("N2", period.AttendancePeriod) ? period.CalcTimePeriod : new TimeSpan(0);
                period.Overtime3 = AttendancePeriodHelper.IsPredefined("OT3", period.AttendancePeriod) ||
                                   AttendancePeriodHelper.IsPredefined("N3", period.AttendancePeriod) ? period.CalcTimePeriod : new TimeSpan(0);
                period.Overtime4 = AttendancePeriodHelper.IsPredefined("OT4", period.AttendancePeriod) ||
                                   AttendancePeriodHelper.IsPredefined("N4", period.AttendancePeriod) ? period.CalcTimePeriod : new TimeSpan(0);
                period.Overtime5 = AttendancePeriodHelper.IsPredefined("OT5", period.AttendancePeriod) ||
                                   AttendancePeriodHelper.IsPredefined("N5", period.AttendancePeriod) ? period.CalcTimePeriod : new TimeSpan(0);
            }
        }

        public void FillRunningSumResultsForPeriods() {
            var total = new TimeSpan();
            var list = new List<TaAttendancePeriodItem>();
            foreach (var ATTp in TaPeriodItems) {
                // A null or MinValue calculated time counts as zero. For example, 2h, null, 1h
                // gives running sums of 2h, 2h, 3h.
                var item = (ATTp.CalcTimePeriod == null || (ATTp.CalcTimePeriod == TimeSpan.MinValue)) ? TimeSpan.Zero : ATTp.CalcTimePeriod.Value;

                total = total + item;
                ATTp.SumCalcTimePeriod = total;
                list.Add(ATTp);

            }
            // Assigning through the setter clears the cached PaidBreaks.
            TaPeriodItems = list;
        }

        /// <summary>
        /// Movement errors can cause a mismatch on break items
        /// This update fixes "Break Begin" and "Break End" items attendance types
        /// Result list is also sorted by date time
        /// </summary>
        public void UpdateBreaksAttendanceTypes() {

            if (!TaPeriodItems.Any()) return;

            // The list is sorted in place using the items' own comparison before neighbours are
            // compared. The loop below never visits the last item.
            TaPeriodItems.Sort();

            TaAttendancePeriodItem previousItem = null;

            for (int i = 0; i < TaPeriodItems.Count - 1; i++) {

                if (TaPeriodItems[i] == null) continue;
                if (TaPeriodItems[i].IsIntervalBegin != null) {
                    if (TaPeriodItems[i].IsIntervalBegin.Value) {
                        // previousItem is kept across iterations, so an interval end takes the
                        // type of the item before the most recent interval begin, not of its
                        // direct neighbour.
                        previousItem = (i > 0) ? TaPeriodItems[i - 1] : null;
                        if (previousItem != null && AttendancePeriodHelper.IsOvertime(previousItem.AttendancePeriod)) {
                            previousItem.AttendancePeriod = AttendanceWorkPeriod;
                        }
                    }
                }

                if (TaPeriodItems[i].IsIntervalEnd != null && previousItem != null) {
                    TaPeriodItems[i].AttendancePeriod = previousItem.AttendancePeriod;
                }

            }
        }

        public void InsertEndRounding(int precision, int margin) {

            if (TaPeriodItems.Count == 0) return;

            var lastItem = FindLastExit();

            if (lastItem == null) return;

            // An exit that is already a WS or WSZ item gets no end rounding record.
            if (lastItem.AttendancePeriod.PredefinedCode == "WSZ" || lastItem.AttendancePeriod.PredefinedCode == "WS") return;

            DateTime date;
            TaAttendancePeriodItem newItem, roundItem, overtimeEnd;

            if (lastItem.StartDate != null) {
                // The rounded time is computed from the exit with its seconds trimmed, but it is
                // compared below against the untrimmed StartDate. An exit at 17:02:30 can
                // therefore yield a new record even when the minutes do not change.
                date = TaRoundingEngine.RoundEndWorkDateTime(SmallFactorCalculators.SecondsTrimmer.SecondsTrimmer.TrimSeconds(lastItem.StartDate).Value, precision, margin);

                if (date != lastItem.StartDate.Value) {

                    newItem = (TaAttendancePeriodItem)lastItem.Clone();
                    newItem.StartDate = date;

                    // A rounded time earlier than the exit is marked EndUp. The clone keeps the
                    // exit's period type, but event and controller names are cleared.
                    if (date < lastItem.StartDate.Value) {
                        newItem.IsRounded = true;
                        newItem.RoundType = (int)RmDrataraTaCalculationEngine.RoundType.EndUp;
                        newItem.EventName = String.Empty;
                        newItem.ControllerName = String.Empty;
                        // Every synthesized rounding record carries this same flag value.
                        newItem.Flags = (int)FlagCalc.Invalidate;
                    }
                    else if (date > lastItem.StartDate.Value) {
                        // A rounded time later than the exit lets the exit adopt the type of the
                        // last payable item, when the exit lies inside that item's interval.
                        roundItem = FindLastWorkPeriod();
                        if (roundItem != null) {
                            if (IsInterval(roundItem) && IsWithinInterval(roundItem, lastItem)) {
                                lastItem.AttendancePeriod = roundItem.AttendancePeriod;
                            }
                        }
                        newItem = (TaAttendancePeriodItem)newItem.Clone();
                        newItem.StartDate = date;
                        newItem.IsRounded = true;
                        newItem.RoundType = (int)RmDrataraTaCalculationEngine.RoundType.EndDown;
                        newItem.EventName = String.Empty;
                        newItem.ControllerName = String.Empty;
                        newItem.Flags = (int)FlagCalc.Invalidate;
                    }
                    else if (date == lastItem.StartDate.Value) {

                        newItem.IsRounded = true;
                        newItem.RoundType = (int)RmDrataraTaCalculationEngine.RoundType.EqualToLast;
                        newItem.EventName = String.Empty;
                        newItem.ControllerName = String.Empty;
                        newItem.Flags = (int)FlagCalc.Invalidate;
                    }
                    else {
                        newItem.IsRounded = false;
                    }
                    if (newItem.IsRounded != null) {
                        if (newItem.IsRounded.Value) {
                            TaPeriodItems.Add(newItem); //Overtime calculation process will need this our rounded success record added to collection
                        }
                    }
                }
                else {
                    // The exit itself is flagged and marked EqualToLast, and no extra record is
                    // added.
                    lastItem.Flags = (int)FlagCalc.Invalidate;//no problem on end work rounding
                    if (lastItem.StartDate != null) {
                        if (date == lastItem.StartDate.Value) {
                            lastItem.IsRounded = true;
                            lastItem.RoundType = (int)RmDrataraTaCalculationEngine.RoundType.EqualToLast;
                        }
                    }
                }
            }
            //our end interval is always considered see also - TaOvertimeCalculationEngine.CreateBreakItems()
            if (lastItem.IntervalBegin != null) {
                if (lastItem.IntervalEnd != null) {
                    overtimeEnd = (TaAttendancePeriodItem)lastItem.Clone();
                    overtimeEnd.StartDate = lastItem.IntervalEnd;
                    overtimeEnd.StartDate = lastItem.IntervalEnd;
                    overtimeEnd.IsRounded = true;
                    overtimeEnd.RoundType = (int)RmDrataraTaCalculationEngine.RoundType.EndDown;
                    overtimeEnd.EventName = String.Empty;
                    overtimeEnd.ControllerName = String.Empty;
                    overtimeEnd.Flags = (int)FlagCalc.Invalidate;
                    if (overtimeEnd != null) {
                        TaPeriodItems.Add(overtimeEnd);
                    }
                }
            }
            // The new records were appended at the end, so the list is sorted again to restore
            // time order.
            TaPeriodItems.Sort();
        }
        /// <summary>
        /// Checks if the last exit time is among extra work intervals EXTRA_WORK_TIME
        /// </summary>
        private bool IsWithinInterval(TaAttendancePeriodItem workitem, TaAttendancePeriodItem lastExit) {
            // Both bounds are inclusive. A null bound or a null StartDate makes the lifted
            // comparison false.
            return lastExit.StartDate >= workitem.IntervalBegin && lastExit.StartDate <= workitem.IntervalEnd;
        }
        /// <summary>
        /// Checks to see if the worktime has a interval otherwise worktime record might be wrong
        /// </summary>
        private bool IsInterval(TaAttendancePeriodItem item) {
            // Both interval bounds must be present before IsWithinInterval is consulted.
            return item.IntervalBegin != null && item.IntervalEnd != null;
        }
    }
}
