/*
 * Runs the time-and-attendance calculation for one employee's work period, then answers report
 * queries on the results. CalculateAll ties absences and clock events to work days and turns each
 * event into an attendance period item, stored under its day in WorkDaysEventsAssigneDictionary.
 * It then runs a fixed sequence of per-day phases that add periods, roundings, warnings and
 * overtimes, and finally builds per-day, per-type and period-wide sum records. Most phases hand
 * each day's item list to one shared SingleDayWorkHistory, read the list back and store it in a
 * fresh dictionary. WorkPeriod, AttendanceTypesList and the dictionary must be set before
 * CalculateAll, and the Get and Has methods then read what it leaves on the days and on
 * WorkPeriod.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NLog;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes.EventsDuringOvertimeHandlerFactory;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes.EventsDuringOvertimeHandlers;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.TAAlgorithmPhases.WorkDaysToEventsAssigner;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    /// <summary>
    /// Phases share the _singleDay and _taWorkDayHelper instances and overwrite their current-day
    /// fields as they go, so two CalculateAll runs on one instance must not overlap.
    /// </summary>
    public class TaWorkHistory : ITaWorkHistory
    {
        private readonly NLog.Logger _logger;

        public TaWorkPeriod WorkPeriod { get; set; }
        public TaWorkDay WorkDayJustBefore { get; set; }
        /// <summary>
        /// Maps each work day to its attendance period items. The caller must fill it before
        /// CalculateAll, because setupEvAssigner and AssignAbsencesToWorkDays take their day list
        /// from its keys. Most phases replace the dictionary with a new one but reuse the same
        /// TaWorkDay keys. Many steps write results such as Absence, DaySums and EventsAssigned
        /// straight onto those key objects.
        /// </summary>
        public Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> WorkDaysEventsAssigneDictionary { get; set; }

        /// <summary>
        /// Backing store for AttendanceTypesList. Event conversion finds an item's type here by
        /// BeginEventId, so events whose type id matches no entry produce no item at all.
        /// </summary>
        private List<TaAttendancePeriod> _attendanceTypesList;

        /// <summary>
        /// Starts as an empty WDToEventAssigner from the constructor. setupEvAssigner replaces it
        /// with one that holds the day list and the period's events. After AssignWorkDaysToEvents,
        /// ConvertEventsToAttendancePeriods reads its EventList, NotAssignedEvents and
        /// WorkDaysList.
        /// </summary>
        private IWorkDayToEventsAssigner _evassigner;
        /// <summary>
        /// One SingleDayWorkHistory serves every day. Each per-day phase sets TaPeriodItems and
        /// WorkDayDefinitionDescriptor to the current day before calling it, so a call made without
        /// setting both works on whichever day was set last. Period-wide inputs such as the event
        /// list and attendance type pairs are set once in CalculateAll.
        /// </summary>
        private readonly SingleDayWorkHistory _singleDay;
        /// <summary>
        /// Shared helper whose TaWorkDay is pointed at the current day before option checks such as
        /// HasMaxAttendancesOptionOn. ConvertEventIntoAttendancePeriodItem also repoints it at the
        /// event's day as a side effect.
        /// </summary>
        private readonly TaWorkDayHelper _taWorkDayHelper;

        public List<TaAttendancePeriod> AttendanceTypesList
        {
            get { return _attendanceTypesList; }
            // Setting the list also refreshes the work attendance type on _singleDay, so assigning
            // a new list keeps that pairing in step. The WSZ type is refreshed only when
            // CalculateAll runs.
            set
            {
                _attendanceTypesList = value;
                _singleDay.AttendanceWorkPeriod = GetWorkAttendanceType();
            }
        }

        /// <summary>
        /// Set from WorkPeriod.FromDateTime and ToDateTime inside CalculateAll and used there as
        /// the window for events the assigner left unassigned. A value set from outside is
        /// overwritten on the next run.
        /// </summary>
        public DateTime MinBeginWorkDayDefDate { get; set; }
        public DateTime MaxEndWorkDayDefDate { get; set; }

        public TaWorkHistory()
        {
            // AttendanceTypesList is still null here, so both types start as null. The setter and
            // CalculateAll fill them in later.
            _singleDay = new SingleDayWorkHistory
            {
                AttendanceWorkPeriod = GetWorkAttendanceType(),
                WSZWorkPeriod = GetWSZAttendanceType()
            };

            _taWorkDayHelper = new TaWorkDayHelper();

            _evassigner = new WDToEventAssigner();

            _logger = LogManager.GetCurrentClassLogger();
        }

        /// <summary>
        /// Returns the first type coded WRK or PR in list order, so when both codes are present,
        /// whichever comes first wins. Returns null while no list has been set.
        /// </summary>
        private TaAttendancePeriod GetWorkAttendanceType()
        {
            if (AttendanceTypesList == null)
            {
                return null;
            }

            return _attendanceTypesList.FirstOrDefault(att => att.PredefinedCode == "WRK" ||
                                                              att.PredefinedCode == "PR");
        }

        private TaAttendancePeriod GetWSZAttendanceType()
        {
            if (AttendanceTypesList == null)
            {
                return null;
            }

            return _attendanceTypesList.FirstOrDefault(att => att.PredefinedCode == "WSZ");
        }

        /// <summary>
        /// Leaves the constructor's empty assigner in place when the dictionary or WorkPeriod is
        /// missing. Otherwise the day list is copied from the dictionary keys in their enumeration
        /// order, and that order later decides which day counts as before or ahead of another in
        /// ConvertEventsToAttendancePeriods. The assigner is given the period's event list itself,
        /// not a copy.
        /// </summary>
        private void setupEvAssigner()
        {
            if (WorkDaysEventsAssigneDictionary == null
                || WorkDaysEventsAssigneDictionary.Keys == null
                || WorkPeriod == null)
            {
                return;
            }

            _evassigner = new WDToEventAssigner()
                          {
                              WorkDaysList = new List<TaWorkDay>(WorkDaysEventsAssigneDictionary.Keys),
                              EventList = WorkPeriod.EventsList,
                              NotAssignedEvents = new List<TaEvent>(),
                              AssignedEvents = new List<TaEvent>()
                          };
        }

        #region Overridable Methods

        /// <summary>
        /// Runs the whole calculation in a fixed order, and each phase reads what earlier ones
        /// wrote to the dictionary and the days, so reordering calls changes the results. Every
        /// phase is timed with one reused stopwatch (Start, Stop, log, Reset), and a second
        /// stopwatch times the whole run; all timings are logged at Debug level.
        /// </summary>
        public void CalculateAll()
        {
            var stopwatch = new Stopwatch();
            var stopTimerTemp = new Stopwatch();

            _logger.Log(LogLevel.Debug, "CalcEngine -> CalculateAll -> start");

            try
            {
                stopwatch.Start();

                // The assigner must be built before anything reads its lists, and absences must be
                // attached to days before any phase checks Absence. If WorkPeriod.Absences is
                // null, AssignAbsencesToWorkDays throws ArgumentNullException, which the catch
                // below logs and rethrows.
                setupEvAssigner();
                AssignAbsencesToWorkDays(WorkPeriod.Absences);

                // These are the period-wide inputs of the shared single-day calculator. They stay
                // fixed while the per-day phases below swap only the day and its items.
                _singleDay.AllWorkPeriodEventsList = WorkPeriod.EventsList;
                _singleDay.AttendanceTypesPairs = WorkPeriod.AttendanceTypesPairs;
                _singleDay.WorkPeriodRecord = WorkPeriod;
                _singleDay.WSZWorkPeriod = GetWSZAttendanceType();

                // Events are tied to days before the date window is checked, so this step runs
                // even when the early return below skips everything after it.
                _evassigner.AssignWorkDaysToEvents();
                MinBeginWorkDayDefDate = WorkPeriod.FromDateTime;
                MaxEndWorkDayDefDate = WorkPeriod.ToDateTime;

                // A FromDateTime or ToDateTime left at its default ends the run here. Days keep
                // their absences and the assigner's results, but no items, sums or GlobalSumRecord
                // are produced, and the finally block still logs the total time.
                if (MinBeginWorkDayDefDate == DateTime.MinValue
                    || MaxEndWorkDayDefDate == DateTime.MinValue)
                {
                    return;
                }

                // The count is formatted with four decimals, so twelve events are logged as
                // 12.0000.
                _logger.Log(LogLevel.Debug, string.Format("CalcEngine -> CalculateAll -> EventsListCount = {0:0.0000}", _evassigner.EventList.Count));

                // Takes back whichever list the assigner now holds, so later phases and WorkPeriod
                // see the same events the assigner worked with.
                WorkPeriod.EventsList = _evassigner.EventList;

                stopTimerTemp.Start();
                ConvertEventsToAttendancePeriods(WorkPeriod.EventsList);
                stopTimerTemp.Stop();

                _logger.Log(LogLevel.Debug, "CalcEngine -> CalculateAll -> ConvertEventsToAttendancePeriods ({0:0.0000}s)", stopTimerTemp.Elapsed.TotalSeconds);
                stopTimerTemp.Reset();


                stopTimerTemp.Start();
                AssignHasItEntryFlagToEvents();
                stopTimerTemp.Stop();

                _logger.Log(LogLevel.Debug, "CalcEngine -> CalculateAll -> AssignHasItEntryFlagToEvents ({0:0.0000}s)", stopTimerTemp.Elapsed.TotalSeconds);
                stopTimerTemp.Reset();

                stopTimerTemp.Start();
                InsertPeriodsAndAddRoundingsToWorkdays();
                stopTimerTemp.Stop();

                _logger.Log(LogLevel.Debug, "CalcEngine -> CalculateAll -> InsertPeriodsAndAddRoundingsToWorkdays ({0:0.0000}s)", stopTimerTemp.Elapsed.TotalSeconds);
                stopTimerTemp.Reset();


                stopTimerTemp.Start();
                // Must come after periods and roundings and before CalculateWorkTimes. It lowers
                // each day's WorkHoursNorm, and every later calculation and sum that reads the
                // norm uses the lowered value.
                UpdateWorkHoursNormIncludingBreaks();
                stopTimerTemp.Stop();

                _logger.Log(LogLevel.Debug, "CalcEngine -> CalculateAll -> UpdateWorkHoursNormIncludingBreaks ({0:0.0000}s)", stopTimerTemp.Elapsed.TotalSeconds);
                stopTimerTemp.Reset();


                stopTimerTemp.Start();
                CalculateWorkTimes();
                stopTimerTemp.Stop();

                _logger.Log(LogLevel.Debug, "CalcEngine -> CalculateAll -> CalculateWorkTimes ({0:0.0000}s)", stopTimerTemp.Elapsed.TotalSeconds);
                stopTimerTemp.Reset();


                stopTimerTemp.Start();
                CalculateRegistrationOnDayOfWarnings();
                stopTimerTemp.Stop();

                _logger.Log(LogLevel.Debug, "CalcEngine -> CalculateAll -> CalculateRegistrationOnDayOfWarnings ({0:0.0000}s)", stopTimerTemp.Elapsed.TotalSeconds);
                stopTimerTemp.Reset();


                stopTimerTemp.Start();
                RefreshMissingEventsStatus();
                stopTimerTemp.Stop();

                _logger.Log(LogLevel.Debug, "CalcEngine -> CalculateAll -> RefreshMissingEventsStatus ({0:0.0000}s)", stopTimerTemp.Elapsed.TotalSeconds);
                stopTimerTemp.Reset();


                stopTimerTemp.Start();
                InsertOvertimes();
                stopTimerTemp.Stop();

                _logger.Log(LogLevel.Debug, "CalcEngine -> CalculateAll -> InsertOvertimes ({0:0.0000}s)", stopTimerTemp.Elapsed.TotalSeconds);
                stopTimerTemp.Reset();


                stopTimerTemp.Start();
                CalculateMaxAttendanceWarnings();
                stopTimerTemp.Stop();

                _logger.Log(LogLevel.Debug, "CalcEngine -> CalculateAll -> CalculateMaxAttendanceWarnings ({0:0.0000}s)", stopTimerTemp.Elapsed.TotalSeconds);
                stopTimerTemp.Reset();


                stopTimerTemp.Start();
                CalculateMinAttendanceWarnings();
                stopTimerTemp.Stop();

                _logger.Log(LogLevel.Debug, "CalcEngine -> CalculateAll -> CalculateMinAttendanceWarnings ({0:0.0000}s)", stopTimerTemp.Elapsed.TotalSeconds);
                stopTimerTemp.Reset();


                stopTimerTemp.Start();
                CalculateDelayWarnings();
                stopTimerTemp.Stop();

                _logger.Log(LogLevel.Debug, "CalcEngine -> CalculateAll -> CalculateDelayWarnings ({0:0.0000}s)", stopTimerTemp.Elapsed.TotalSeconds);
                stopTimerTemp.Reset();


                stopTimerTemp.Start();
                CalculateEarlierExitsWarnings();
                stopTimerTemp.Stop();

                _logger.Log(LogLevel.Debug, "CalcEngine -> CalculateAll -> CalculateEarlierExitsWarnings ({0:0.0000}s)", stopTimerTemp.Elapsed.TotalSeconds);
                stopTimerTemp.Reset();


                stopTimerTemp.Start();
                // Absence days lose their items and standard errors only after all warnings are
                // computed and before the sums, so the sums for those days come from the absence
                // rules alone.
                DeleteDetailRowsWhenOverridenByAbsence();
                stopTimerTemp.Stop();

                _logger.Log(LogLevel.Debug, "CalcEngine -> CalculateAll -> DeleteDetailRowsWhenOverridenByAbsence ({0:0.0000}s)", stopTimerTemp.Elapsed.TotalSeconds);
                stopTimerTemp.Reset();


                stopTimerTemp.Start();
                // Builds each day's AttendancesSums and DaySums. CalculateGlobalResultSumRecord
                // reads DaySums, so this step has to come first.
                CalculateWorkSumsByAttendanceType();
                stopTimerTemp.Stop();

                _logger.Log(LogLevel.Debug, "CalcEngine -> CalculateAll -> CalculateWorkSumsByAttendanceType ({0:0.0000}s)", stopTimerTemp.Elapsed.TotalSeconds);
                stopTimerTemp.Reset();


                stopTimerTemp.Start();
                CalculateGlobalResultSumRecord();
                stopTimerTemp.Stop();

                _logger.Log(LogLevel.Debug, "CalcEngine -> CalculateAll -> CalculateGlobalResultSumRecord ({0:0.0000}s)", stopTimerTemp.Elapsed.TotalSeconds);
                stopTimerTemp.Reset();


                stopTimerTemp.Start();
                // These last two phases run after all sums are built, so items they add to or
                // remove from the day lists change what is shown but no total.
                InsertToAndFromAreaMissingEntriesAndExits();
                stopTimerTemp.Stop();

                _logger.Log(LogLevel.Debug, "CalcEngine -> CalculateAll -> InsertToAndFromAreaMissingEntriesAndExits ({0:0.0000}s)", stopTimerTemp.Elapsed.TotalSeconds);
                stopTimerTemp.Reset();


                stopTimerTemp.Start();
                InsertPeriodsOutOfDefinitionDateRange();
                stopTimerTemp.Stop();

                _logger.Log(LogLevel.Debug, "CalcEngine -> CalculateAll -> InsertPeriodsOutOfDefinitionDateRange ({0:0.0000}s)", stopTimerTemp.Elapsed.TotalSeconds);
            }
            catch (Exception ex)
            {

                // Any failure is logged and passed on, so the caller never reads the sums of a
                // calculation that stopped part way as if they were complete.
                _logger.Log(LogLevel.Error, ex.Message);
                throw;
            }
            finally
            {
                // Runs on success, on the early return and after an exception, so the total time
                // is logged in every case.
                stopwatch.Stop();
                _logger.Log(LogLevel.Debug, string.Format("CalcEngine -> CalculateAll -> {0:0.0000}s", stopwatch.Elapsed.TotalSeconds));
            }
        }

        /// <summary>
        /// Handles the events that ConvertEventsToAttendancePeriods parked in a day's
        /// EventsNotAssigned because they fell outside the definition range. Each is converted
        /// again with that day's DayDefinitionId, and events whose type has no attendance type are
        /// skipped. Days with no parked events are left untouched, including the order of their
        /// items.
        /// </summary>
        private void InsertPeriodsOutOfDefinitionDateRange()
        {
            foreach (var singleDay in WorkDaysEventsAssigneDictionary)
            {
                if (singleDay.Key.EventsNotAssigned != null
                    && singleDay.Key.EventsNotAssigned.Any())
                {
                    foreach (var evt in singleDay.Key.EventsNotAssigned)
                    {
                        var intoAttendancePeriodItem = ConvertEventIntoAttendancePeriodItem(evt,
                                                                                            singleDay.Key.WorkDayDef.
                                                                                                DayDefinitionId);
                        if (intoAttendancePeriodItem != null)
                        {
                            // When the period asks to show such events, the parked event becomes
                            // an extra item of the day, flagged out of range because the event
                            // itself carries that flag.
                            if (WorkPeriod.ShowEnevtsUnderRangeDefinition)
                            {
                                //add out of date events
                                WorkDaysEventsAssigneDictionary[singleDay.Key].Add(intoAttendancePeriodItem);
                            }
                            else
                            {
                                // Otherwise the first item whose StartDate equals the converted
                                // event's start, truncated to the second, is removed. A second
                                // item with the same start stays.
                                var periodToRemove =
                                    WorkDaysEventsAssigneDictionary[singleDay.Key].FirstOrDefault(
                                        x => x.StartDate.Equals(intoAttendancePeriodItem.StartDate));

                                if (periodToRemove != null)
                                {
                                    WorkDaysEventsAssigneDictionary[singleDay.Key].Remove(
                                        periodToRemove);
                                }
                            }
                        }

                    }

                    // Re-sorts the day's list with the items' default comparison after the adds or
                    // removals, so appended out-of-range items take their place among the others.
                    WorkDaysEventsAssigneDictionary[singleDay.Key].Sort();
                }
            }
        }

        /// <summary>
        /// Resets every day to a missing-registration state: it clears Absence, gives each day a
        /// fresh DaySums and records the missing markers through the helper. Because Absence is
        /// cleared, this has to run before AssignAbsencesToWorkDays when both are used.
        /// GlobalSumRecord is replaced on each pass, so one empty record remains. With no days,
        /// neither period field is touched.
        /// </summary>
        private void InitiateStandardErrorsLists()
        {
            foreach (var singleDay in WorkDaysEventsAssigneDictionary)
            {
                AddNoEntryAndExit(singleDay.Key);

                if (WorkPeriod.AttendancesSums == null)
                {
                    WorkPeriod.AttendancesSums = new List<TaSumResultRecord>();
                }

                WorkPeriod.GlobalSumRecord = new TaSumResultRecord();
            }
        }

        /// <summary>
        /// Points the shared helper at the day first, because the three Add calls act on the
        /// helper's current TaWorkDay.
        /// </summary>
        private void AddNoEntryAndExit(TaWorkDay day)
        {
            _taWorkDayHelper.TaWorkDay = day;
            day.Absence = null;
            day.DaySums = new TaSumResultRecord();
            _taWorkDayHelper.AddBeginWorkMissing();
            _taWorkDayHelper.AddEndWorkMissing();
            _taWorkDayHelper.AddBeginaAndEndMissing();
        }

        /// <summary>
        /// Most per-day phases share this pattern. Each hands the day's list and the day to
        /// _singleDay, runs one step, then reads TaPeriodItems back, so a list the step put in its
        /// place is what the new dictionary keeps. Building a new dictionary avoids writing into
        /// the one being enumerated, and the keys carry over unchanged.
        /// </summary>
        private void AssignHasItEntryFlagToEvents()
        {
            var newDic = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (var singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;

                _singleDay.AssignHasItEntryFlagToEvents();
                newDic.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }

            WorkDaysEventsAssigneDictionary = newDic;
        }

        private void InsertToAndFromAreaMissingEntriesAndExits()
        {
            var dict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (var singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;

                _singleDay.InsertToAndFromAreaMissingEntriesAndExits();
                dict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }

            WorkDaysEventsAssigneDictionary = dict;
        }

        /// <summary>
        /// Adds a registration-on-day-off warning only on DayOff days that have at least one item.
        /// The helper is pointed at the day but is not consulted in this phase.
        /// </summary>
        private void CalculateRegistrationOnDayOfWarnings()
        {
            var newDict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (var singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;
                _taWorkDayHelper.TaWorkDay = singleDay.Key;

                if (_singleDay.WorkDayDefinitionDescriptor.WorkDayDef.WorkDayType == TaWorkDayType.DayOff
                    && _singleDay.TaPeriodItems != null
                    && _singleDay.TaPeriodItems.Any())
                {
                    _singleDay.InsertRegistrationOnDayOffWarning();
                }

                newDict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }

            WorkDaysEventsAssigneDictionary = newDict;
        }

        /// <summary>
        /// Same per-day pattern, asking _singleDay to clear its calculated periods before and after
        /// roundings on every day, with no condition on the day type.
        /// </summary>
        private void ClearAllCalculatedPeriodBeforeAndAfterRoundings()
        {
            var newDict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (var singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;
                _taWorkDayHelper.TaWorkDay = singleDay.Key;

                _singleDay.ClearAllCalculatedPeriodsBeforeAndAfterRoundings();
                newDict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }

            WorkDaysEventsAssigneDictionary = newDict;
        }

        /// <summary>
        /// Turns events into items in two passes. The first takes every non-deleted event the
        /// assigner tied to a day and appends its item to that day's list and to EventsAssigned.
        /// The second walks the sorted NotAssignedEvents and finds a day for each one inside a
        /// widened date window. It then either appends the event as an in-range item or parks it in
        /// EventsNotAssigned for InsertPeriodsOutOfDefinitionDateRange. A null list throws
        /// ArgumentNullException even though the parameter has a default.
        /// </summary>
        private void ConvertEventsToAttendancePeriods(IEnumerable<TaEvent> listEvents = null)
        {
            if (listEvents == null)
                throw new ArgumentNullException("listEvents");

            foreach (var evt in listEvents)
            {
                if (evt.AssignedTo != null)
                {
                    var day = evt.AssignedTo;

                    if (day != null)
                    {
                        if (!evt.IsDeleted)
                        {
                            var intoAttendancePeriodItem = ConvertEventIntoAttendancePeriodItem(evt, day.WorkDayDef.DayDefinitionId);
                            if (intoAttendancePeriodItem != null)
                            {
                                // The day must be a key of the dictionary, or the indexer throws
                                // KeyNotFoundException. Events whose type maps to no attendance
                                // type never reach this point and are not recorded in
                                // EventsAssigned.
                                WorkDaysEventsAssigneDictionary[day].Add(intoAttendancePeriodItem);

                                if (day.EventsAssigned == null)
                                {
                                    day.EventsAssigned = new List<TaEvent>();
                                }

                                day.EventsAssigned.Add(evt);
                            }
                        }
                    }
                }
            }

            // Sorted with the events' default comparison, so the events are processed, and
            // appended to days, in that order.
            _evassigner.NotAssignedEvents.Sort();

            foreach (var evt in _evassigner.NotAssignedEvents)
            {
                // The window for unassigned events runs from one hour before the period start to
                // one day after its end. For example, a period from the 1st 06:00 to the 30th
                // 22:00 accepts events from the 1st 05:00 up to the 31st 22:00.
                if (evt.EventDate >= MinBeginWorkDayDefDate.AddHours(-1)
                    && evt.EventDate <= MaxEndWorkDayDefDate.AddDays(1))
                {
                    //find the day def, look for first proper day def. sorting was considered 
                    //and there's no need to care about - list is sorted by date anyway
                    var workDayDef = _evassigner.WorkDaysList.FirstOrDefault(
                        tadef => (evt.EventDate >= (tadef.WorkDayDef.IsCorrected
                                                        ? tadef.WorkDayDef.DayDefBeginAfterCorrect
                                                        : tadef.WorkDayDef.DayDefBegin))
                                 && (evt.EventDate <=
                                     (tadef.WorkDayDef.IsCorrected
                                          ? tadef.WorkDayDef.DayDefEndAfterCorrect
                                          : tadef.WorkDayDef.DayDefEnd)));

                    if (workDayDef == null)
                    {
                        // Fallback: the first day whose effective begin is at or after the event,
                        // meaning the event comes before that day's range. The second condition
                        // adds nothing while a day's end is not before its begin.
                        workDayDef = _evassigner.WorkDaysList.FirstOrDefault(
                            tadef => (evt.EventDate <= (tadef.WorkDayDef.IsCorrected
                                                            ? tadef.WorkDayDef.DayDefBeginAfterCorrect
                                                            : tadef.WorkDayDef.DayDefBegin))
                                     && (evt.EventDate <=
                                         (tadef.WorkDayDef.IsCorrected
                                              ? tadef.WorkDayDef.DayDefEndAfterCorrect
                                              : tadef.WorkDayDef.DayDefEnd)));
                    }

                    if (workDayDef == null)
                    {
                        // Last choice is the last day whose range ended at or before the event,
                        // meaning the event comes after that day's end.
                        workDayDef = _evassigner.WorkDaysList.LastOrDefault(
                            tadef => (evt.EventDate >= (tadef.WorkDayDef.IsCorrected
                                                            ? tadef.WorkDayDef.DayDefBeginAfterCorrect
                                                            : tadef.WorkDayDef.DayDefBegin))
                                     && (evt.EventDate >=
                                         (tadef.WorkDayDef.IsCorrected
                                              ? tadef.WorkDayDef.DayDefEndAfterCorrect
                                              : tadef.WorkDayDef.DayDefEnd)));
                    }

                    if (workDayDef != null)
                    {
                        //shifted with respect to breaks for presence can be outside default beginning time
                        if (workDayDef.WorkDayDef.WorkingTimeType != TaWorkingTimeType.Shifted)
                        {
                            // Days other than Shifted drop events after the period end, so the
                            // extra day the window allows only reaches Shifted days; the hour
                            // before the start stays open to all days. For example, with a period
                            // end of the 30th 22:00, an event at 23:00 that day is kept only when
                            // its day is Shifted.
                            if (evt.EventDate < MinBeginWorkDayDefDate.AddHours(-1)
                                || evt.EventDate > MaxEndWorkDayDefDate)
                            {
                                continue;
                            }
                        }

                        // Neighbours are taken by position in WorkDaysList. The first day has no
                        // before day and the last has no ahead day, and in those cases the event
                        // goes down the single-day branches below.
                        var index = _evassigner.WorkDaysList.IndexOf(workDayDef);
                        TaWorkDay aheadDef = null;

                        if (_evassigner.WorkDaysList.Count > (index + 1))
                        {
                            aheadDef = _evassigner.WorkDaysList[index + 1];
                        }

                        TaWorkDay beforeDef = null;
                        if (index > 0)
                        {
                            beforeDef = _evassigner.WorkDaysList[index - 1];
                        }

                        if (!evt.IsDeleted)
                        {
                            var intoAttendancePeriodItem =
                                ConvertEventIntoAttendancePeriodItem(evt, workDayDef.WorkDayDef.DayDefinitionId);

                            if (intoAttendancePeriodItem != null)
                            {
                                // The effective bounds use the corrected times when the definition
                                // was corrected. An event exactly at the begin or the end falls
                                // into the boundary branches below and is flagged out of range;
                                // only events strictly inside reach the in-range branch.
                                var beginTime = workDayDef.WorkDayDef.IsCorrected
                                                    ? workDayDef.WorkDayDef.DayDefBeginAfterCorrect
                                                    : workDayDef.WorkDayDef.DayDefBegin;

                                var endTime = workDayDef.WorkDayDef.IsCorrected
                                                  ? workDayDef.WorkDayDef.DayDefEndAfterCorrect
                                                  : workDayDef.WorkDayDef.DayDefEnd;

                                //event out of one of limits
                                if (beginTime >= evt.EventDate)
                                {
                                    if (beforeDef != null)
                                    {
                                        var beforeDayEnd = beforeDef.WorkDayDef.IsCorrected
                                                               ? beforeDef.WorkDayDef.DayDefEndAfterCorrect
                                                               : beforeDef.WorkDayDef.DayDefEnd;

                                        var timeSpanBefore = beforeDayEnd - evt.EventDate;
                                        var timeSpanNow = beginTime - evt.EventDate;

                                        if (workDayDef.EventsNotAssigned == null)
                                        {
                                            workDayDef.EventsNotAssigned = new List<TaEvent>();
                                        }

                                        if (beforeDef.EventsNotAssigned == null)
                                        {
                                            beforeDef.EventsNotAssigned = new List<TaEvent>();
                                        }

                                        // From here the event counts as parked: AssignedTo names
                                        // the found day and Assigned is false, whichever list it
                                        // ends up in. Both days get an EventsNotAssigned list
                                        // first, so the adds below cannot hit null.
                                        evt.AssignedTo = workDayDef;
                                        evt.Assigned = false;
                                        evt.OutOfDefRange = true;
                                        intoAttendancePeriodItem.IsOutOfDefRange = true;

                                        // When the previous day's end and this day's begin fall on
                                        // the same date, the event goes to whichever boundary is
                                        // nearer. For example, with a previous end at 14:00, a
                                        // begin at 22:00 and an event at 20:00, the gaps are 6h
                                        // and 2h, so this day gets the event.
                                        if (beforeDayEnd.Date == beginTime.Date)
                                        {
                                            if (timeSpanBefore.Duration() < timeSpanNow.Duration())
                                            {
                                                beforeDef.EventsNotAssigned.Add(evt);
                                            }
                                            else
                                            {
                                                workDayDef.EventsNotAssigned.Add(evt);
                                            }
                                        }
                                        else if (beforeDayEnd.Date != beginTime.Date)
                                        {
                                            // When the previous day's end and this day's begin
                                            // fall on different dates, the event goes to the day
                                            // whose boundary shares its calendar date. If neither
                                            // date matches, the event is added to no list even
                                            // though AssignedTo is already set.
                                            if (beforeDayEnd.Date.Equals(evt.EventDate.Date))
                                            {
                                                beforeDef.EventsNotAssigned.Add(evt);
                                            }
                                            else if (beginTime.Date.Equals(evt.EventDate.Date))
                                            {
                                                workDayDef.EventsNotAssigned.Add(evt);
                                            }
                                        }
                                        else
                                        {
                                            workDayDef.EventsNotAssigned.Add(evt);
                                        }
                                    }
                                    else
                                    {
                                        // With no previous day, an early event is always parked on
                                        // the found day.
                                        if (workDayDef.EventsNotAssigned == null)
                                        {
                                            workDayDef.EventsNotAssigned = new List<TaEvent>();
                                        }

                                        evt.AssignedTo = workDayDef;
                                        evt.Assigned = false;
                                        evt.OutOfDefRange = true;
                                        intoAttendancePeriodItem.IsOutOfDefRange = true;

                                        workDayDef.EventsNotAssigned.Add(evt);
                                    }
                                }
                                else if (endTime <= evt.EventDate)
                                {
                                    // This branch handles a late event when a next day exists. The
                                    // gap is measured to the next day's end, not its begin, and
                                    // timeSpanNow is measured from this day's begin.
                                    if (aheadDef != null)
                                    {
                                        var aheadDayEnd = aheadDef.WorkDayDef.IsCorrected
                                                              ? aheadDef.WorkDayDef.DayDefEndAfterCorrect
                                                              : aheadDef.WorkDayDef.DayDefEnd;

                                        var timeSpanAhead = aheadDayEnd - evt.EventDate;
                                        var timeSpanNow = beginTime - evt.EventDate;

                                        if (workDayDef.EventsNotAssigned == null)
                                        {
                                            workDayDef.EventsNotAssigned = new List<TaEvent>();
                                        }

                                        if (aheadDef.EventsNotAssigned == null)
                                        {
                                            aheadDef.EventsNotAssigned = new List<TaEvent>();
                                        }

                                        evt.AssignedTo = workDayDef;
                                        evt.Assigned = false;
                                        evt.OutOfDefRange = true;
                                        intoAttendancePeriodItem.IsOutOfDefRange = true;

                                        // This rule applies when the next day ends on the date
                                        // this day begins and that end is farther from the event
                                        // than this day's begin. The event then goes by calendar
                                        // date: to the next day if it shares the next day's end
                                        // date, else to this day if it shares this day's end date,
                                        // else to neither list.
                                        if (aheadDayEnd.Date == beginTime.Date && timeSpanAhead > timeSpanNow)
                                        {
                                            //today and next one are next days - event before midnight 
                                            if (aheadDayEnd.Date.Equals(evt.EventDate.Date))
                                            {
                                                aheadDef.EventsNotAssigned.Add(evt);
                                            }
                                            else if (
                                                endTime.Date.Equals(
                                                    evt.EventDate.Date))
                                            {
                                                workDayDef.EventsNotAssigned.Add(evt);
                                            }
                                        }
                                        else if (aheadDayEnd.Date != workDayDef.WorkDayDef.DayDefBegin.Date)
                                        {
                                            // Otherwise, unless the next day's end date equals
                                            // this day's uncorrected begin date, the same date
                                            // matching applies. In that remaining case the event
                                            // is parked on this day.
                                            if (aheadDayEnd.Date.Equals(evt.EventDate.Date))
                                            {
                                                aheadDef.EventsNotAssigned.Add(evt);
                                            }
                                            else if (endTime.Date.Equals(evt.EventDate.Date))
                                            {
                                                workDayDef.EventsNotAssigned.Add(evt);
                                            }
                                        }
                                        else
                                        {
                                            workDayDef.EventsNotAssigned.Add(evt);
                                        }
                                    }
                                    else
                                    {
                                        // With no next day, a late event is always parked on the
                                        // found day.
                                        if (workDayDef.EventsNotAssigned == null)
                                        {
                                            workDayDef.EventsNotAssigned = new List<TaEvent>();
                                        }

                                        evt.AssignedTo = workDayDef;
                                        evt.Assigned = false;
                                        evt.OutOfDefRange = true;
                                        intoAttendancePeriodItem.IsOutOfDefRange = true;

                                        workDayDef.EventsNotAssigned.Add(evt);
                                    }
                                }
                                else if (evt.EventDate >= beginTime && evt.EventDate <= endTime)
                                {
                                    // On Shifted days the effective end is written into DayDefEnd,
                                    // so later readers of DayDefEnd see the corrected value.
                                    // Without a correction it writes back the value already there.
                                    if (workDayDef.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Shifted)
                                    {
                                        workDayDef.WorkDayDef.DayDefEnd = endTime;
                                    }

                                    evt.AssignedTo = workDayDef;
                                    evt.OutOfDefRange = false;
                                    evt.Assigned = true;
                                    intoAttendancePeriodItem.IsOutOfDefRange = false;
                                    // An in-range event becomes a normal item of the day and is
                                    // recorded in EventsAssigned, the same as events the assigner
                                    // placed itself.
                                    WorkDaysEventsAssigneDictionary[workDayDef].Add(intoAttendancePeriodItem);

                                    if (workDayDef.EventsAssigned == null)
                                    {
                                        workDayDef.EventsAssigned = new List<TaEvent>();
                                    }

                                    workDayDef.EventsAssigned.Add(evt);
                                }
                            }
                        }
                    }
                }
            }
        }

        //assigns each item to its working day
        //if day has any absence the all entries and exits and presence periods are deleted
        private void AssignAbsencesToWorkDays(IEnumerable<TAAbsence> listAbsences)
        {
            // Both the absence list and the dictionary must be set. Each absence goes to the first
            // day whose StartDateTime has the same date, and a later absence on the same date
            // replaces an earlier one. An absence with no matching day is ignored. This only sets
            // Absence; the day's items are removed later, in
            // DeleteDetailRowsWhenOverridenByAbsence.
            if (listAbsences == null)
                throw new ArgumentNullException("listAbsences");

            var workdayList = new List<TaWorkDay>(WorkDaysEventsAssigneDictionary.Keys);

            foreach (var abs in listAbsences)
            {
                var theday = workdayList.FirstOrDefault(dayd => dayd.StartDateTime.Date == abs.AbsenceDate.Date);
                if (theday != null)
                {
                    theday.Absence = abs;
                }
            }
        }

        /// <summary>
        /// Per-day pattern that only calls RemoveAllMissingEvents, unlike
        /// RefreshMissingEventsStatus, which follows it with AddMissingKeyEvents.
        /// </summary>
        private void CreateMissingEventsStructure()
        {
            var newDict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (var singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;

                _singleDay.RemoveAllMissingEvents();
                newDict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }

            WorkDaysEventsAssigneDictionary = newDict;
        }

        /// <summary>
        /// For each day, removal runs before AddMissingKeyEvents, so the add step starts from the
        /// list the removal left.
        /// </summary>
        private void RefreshMissingEventsStatus()
        {
            var newDict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (var singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;

                _singleDay.RemoveAllMissingEvents();
                _singleDay.AddMissingKeyEvents();
                newDict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }

            WorkDaysEventsAssigneDictionary = newDict;
        }

        /// <summary>
        /// Per-day pattern that calls InsertPeriodsAndAddRoundings on every day, including days
        /// with empty lists and absence days.
        /// </summary>
        private void InsertPeriodsAndAddRoundingsToWorkdays()
        {
            var newDict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (var singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;

                _singleDay.InsertPeriodsAndAddRoundings();
                newDict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }

            WorkDaysEventsAssigneDictionary = newDict;
        }

        /// <summary>
        /// Lowers each day's WorkHoursNorm by the length of its breaks whose attendance type is not
        /// payable. Payable breaks leave the norm alone, and days without breaks are skipped. The
        /// norm is changed on the day definition in place, so running this again on the same days
        /// subtracts the breaks a second time.
        /// </summary>
        private void UpdateWorkHoursNormIncludingBreaks()
        {
            foreach (var singleDay in WorkDaysEventsAssigneDictionary)
            {
                if (singleDay.Key.WorkDayDef.Breaks != null
                    && singleDay.Key.WorkDayDef.Breaks.Any())
                {
                    // For example, an 8h norm with an unpaid break from 12:00 to 12:30 and a paid
                    // break from 10:00 to 10:15 becomes 7h30.
                    var timeBreaksNowork =
                        singleDay.Key.WorkDayDef.Breaks.Where(abreak => !abreak.AttendanceType.IsPayable()).Aggregate(
                            TimeSpan.Zero, (current,
                                            abreak) =>
                                           current + (abreak.EndInterval - abreak.BeginInterval));

                    singleDay.Key.WorkDayDef.WorkHoursNorm = singleDay.Key.WorkDayDef.WorkHoursNorm - timeBreaksNowork;
                }
            }
        }

        /// <summary>
        /// Values are filled before the warnings are inserted. Both steps run only when the helper,
        /// pointed at this day, reports the max-attendance option on.
        /// </summary>
        private void CalculateMaxAttendanceWarnings()
        {
            var newDict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (var singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;
                _taWorkDayHelper.TaWorkDay = singleDay.Key;

                if (_taWorkDayHelper.HasMaxAttendancesOptionOn())
                {
                    _singleDay.FillMaxAttendancesValuesForAttendancePeriods();
                    _singleDay.InsertMaxAttendanceWarnings();
                }

                newDict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }
            WorkDaysEventsAssigneDictionary = newDict;
        }

        /// <summary>
        /// Same as the max-attendance check, except that days with an absence are also skipped.
        /// </summary>
        private void CalculateMinAttendanceWarnings()
        {
            var newDict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (var singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;
                _taWorkDayHelper.TaWorkDay = singleDay.Key;

                if (_taWorkDayHelper.HasMinAttendancesOptionOn() && singleDay.Key.Absence == null)
                {
                    _singleDay.FillMinAttendancesValuesForAttendancePeriods();
                    _singleDay.InsertMinAttendanceWarnings();
                }

                newDict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }

            WorkDaysEventsAssigneDictionary = newDict;
        }

        private void CalculateDelayWarnings()
        {
            var newDict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (var singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;
                _taWorkDayHelper.TaWorkDay = singleDay.Key;

                // Late-arrival warnings apply only to Fixed working time on days other than days
                // off.
                if (_singleDay.WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Fixed
                    && _singleDay.WorkDayDefinitionDescriptor.WorkDayDef.WorkDayType != TaWorkDayType.DayOff)
                {
                    _singleDay.InsertDelayWarning();
                }

                newDict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }

            WorkDaysEventsAssigneDictionary = newDict;
        }

        /// <summary>
        /// Early-exit warnings go to every day that is not a DayOff, whatever its working time
        /// type, while delay warnings also require Fixed time.
        /// </summary>
        private void CalculateEarlierExitsWarnings()
        {
            var newDict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (var singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;
                _taWorkDayHelper.TaWorkDay = singleDay.Key;

                if (_singleDay.WorkDayDefinitionDescriptor.WorkDayDef.WorkDayType != TaWorkDayType.DayOff)
                {
                    _singleDay.InsertEarlierExitWarning();
                }

                newDict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }

            WorkDaysEventsAssigneDictionary = newDict;
        }

        /// <summary>
        /// Days with no items are passed through unchanged. The others get their work time results
        /// from _singleDay, with the whole WorkPeriod passed in.
        /// </summary>
        private void CalculateWorkTimes()
        {
            var newDict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (var singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;

                if (singleDay.Value.Any())
                {
                    _singleDay.CalculateWorkTimeResults(WorkPeriod);
                }

                newDict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }

            WorkDaysEventsAssigneDictionary = newDict;
        }

        /// <summary>
        /// Writes straight onto the day objects, so the dictionary is not rebuilt here.
        /// </summary>
        private void CalculateWorkSumsByAttendanceType()
        {
            foreach (var singleDay in WorkDaysEventsAssigneDictionary)
            {
                CalculateDaySums(singleDay);
            }
        }

        /// <summary>
        /// Floating overtimes are inserted only on days whose helper reports the option on, with
        /// WorkPeriod passed for period-wide context.
        /// </summary>
        private void InsertOvertimes()
        {
            var newDict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (var singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;
                _taWorkDayHelper.TaWorkDay = singleDay.Key;

                if (_taWorkDayHelper.HasFloatOvertimesOptionOn())
                {
                    _singleDay.InsertFloatOvertimes(WorkPeriod);
                }

                newDict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }

            WorkDaysEventsAssigneDictionary = newDict;
        }

        /// <summary>
        /// On absence days the item list is emptied in place and ListStandardErrors ends up as an
        /// empty list, never null. Other days pass through untouched.
        /// </summary>
        private void DeleteDetailRowsWhenOverridenByAbsence()
        {
            var newDict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (var singleDay in WorkDaysEventsAssigneDictionary)
            {
                if (singleDay.Key.Absence != null)
                {
                    singleDay.Value.Clear();

                    if (singleDay.Key.ListStandardErrors == null)
                    {
                        singleDay.Key.ListStandardErrors = new List<TaError>();
                    }
                    else
                    {
                        singleDay.Key.ListStandardErrors.Clear();
                    }
                }

                newDict.Add(singleDay.Key, singleDay.Value);
            }

            WorkDaysEventsAssigneDictionary = newDict;
        }

        /// <summary>
        /// Builds an overtime handler from the factory with a false flag and the day's overtimes,
        /// stores its result in ovtime and reports whether one was found. The event must have an
        /// AssignedTo day.
        /// </summary>
        private bool IsWithinFixedOvertime(TaEvent evt, ref TaAttendanceInterval ovtime)
        {
            var ovt = evt.AssignedTo.WorkDayDef.Overtimes;

            IEventsDuringOvertimesHandler freeCalcHandler;
            freeCalcHandler = (new EventsDuringOvertimesHandlerFactory()).CreateOvertimeGetter(false, ovt);

            ovtime = freeCalcHandler.GetOvertimeForEvent(evt);

            return ovtime != null;
        }

        #endregion

        #region Handful private methods

        /// <summary>
        /// Builds one item from an event, using the first attendance type whose BeginEventId equals
        /// the event's type id. It returns null when no type matches and also when any step throws,
        /// for example on a ControlPointTaid that is not an integer or a missing controller, so
        /// callers treat null as skip. As a side effect it points the shared helper at the event's
        /// day.
        /// </summary>
        private TaAttendancePeriodItem ConvertEventIntoAttendancePeriodItem(TaEvent evt, int daydefid)
        {
            try
            {
                var evtid = evt.TaType.EventTypeId;
                TaAttendancePeriod atype = null;

                _taWorkDayHelper.TaWorkDay = evt.AssignedTo;
                atype = AttendanceTypesList.Find(att => att != null && att.BeginEventId == evtid);

                if (atype == null)
                {
                    return null;
                }

                // StartDate keeps the event time to the second and drops fractions, so
                // 08:00:05.700 becomes 08:00:05, while EventDate keeps the full value. The
                // controller id, colour and ids are narrowed to short.
                var taAttPeriod = (new TaAttendancePeriodItem
                {
                    StartDate = new DateTime(evt.EventDate.Year, evt.EventDate.Month,
                        evt.EventDate.Day, evt.EventDate.Hour,
                        evt.EventDate.Minute, evt.EventDate.Second),
                    EventName = evt.TaType.EventName,
                    ControllerName = evt.EventController.Name,
                    ControllerId = (short)int.Parse(evt.EventController.ControlPointTaid),
                    Edited = evt.IsEdited,
                    EventId = evt.EventID,
                    EventDate = evt.EventDate,
                    AttendancePeriod = atype,
                    AttendanceColor = (short)atype.Color,
                    AttendanceName = atype.Name,
                    AttendanceId = (short)atype.AttendanceTypeId,
                    DayDefId = (short)daydefid,
                    IsOutOfDefRange=evt.OutOfDefRange
                });

                return taAttPeriod;
            }
            catch (Exception)
            {

                return null;
            }

        }

        /// <summary>
        /// Rebuilds the day's AttendancesSums from scratch and then its DaySums. A day without an
        /// absence gets one record per attendance type among items that have a TimePeriod or
        /// EarlierExits. An absence day gets a single record for the absence type.
        /// </summary>
        private void CalculateDaySums(KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleDay)
        {
            _singleDay.TaPeriodItems = singleDay.Value;
            _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;

            singleDay.Key.AttendancesSums = new List<TaSumResultRecord>();

            if (singleDay.Key.Absence == null)
            {
                // Items with neither TimePeriod nor EarlierExits add nothing. Within a kept item,
                // every other null measure counts as zero.
                var attitemsWithtimeperiods = _singleDay.TaPeriodItems
                    .Where(attitem => attitem.TimePeriod != null || attitem.EarlierExits != null);

                // Grouping is by type id, so items of the same type merge: 2h and 1h30 of
                // TimePeriod give one record of 3h30. CalendarTimePeriod is the day's norm on
                // every record, not a sum.
                var groupedByAttendancePeriodId = attitemsWithtimeperiods
                    .GroupBy(attitem => attitem.AttendancePeriod.AttendanceTypeId);

                // Overtime adds the five overtime fields of every item in the group. Each total is
                // summed in milliseconds and turned back into a TimeSpan.
                var bdt = groupedByAttendancePeriodId
                    .Select(attGroup => new TaSumResultRecord
                    {
                        AttendanceType =
                            AttendanceTypesList.Find(att => att.AttendanceTypeId == attGroup.Key),
                        CalendarTimePeriod = singleDay.Key.WorkDayDef.WorkHoursNorm,
                        TimePeriod =
                            TimeSpan.FromMilliseconds(attGroup.Sum(attP =>
                                attP.TimePeriod == null
                                    ? 0
                                    : attP.TimePeriod.Value.TotalMilliseconds)),
                        CalcTimePeriod =
                            TimeSpan.FromMilliseconds(attGroup.Sum(attP =>
                                attP.CalcTimePeriod == null
                                    ? 0
                                    : attP.CalcTimePeriod.Value.TotalMilliseconds)),
                        Delays =
                            TimeSpan.FromMilliseconds(attGroup.Sum(attP =>
                                attP.LateComings == null
                                    ? 0
                                    : attP.LateComings.Value.TotalMilliseconds)),
                        EarlierExits =
                            TimeSpan.FromMilliseconds(attGroup.Sum(attP =>
                                attP.EarlierExits == null
                                    ? 0
                                    : attP.EarlierExits.Value.TotalMilliseconds)),
                        NightHours =
                            TimeSpan.FromMilliseconds(attGroup.Sum(attP =>
                                attP.NightPeriods == null
                                    ? 0
                                    : attP.NightPeriods.Value.TotalMilliseconds)),

                        Overtime =
                            TimeSpan.FromMilliseconds(attGroup.Sum(attP =>
                                attP.Overtime1 == null
                                    ? 0
                                    : attP.Overtime1.Value.TotalMilliseconds)) +
                            TimeSpan.FromMilliseconds(attGroup.Sum(attP =>
                                attP.Overtime2 == null
                                    ? 0
                                    : attP.Overtime2.Value.TotalMilliseconds)) +
                            TimeSpan.FromMilliseconds(attGroup.Sum(attP =>
                                attP.Overtime3 == null
                                    ? 0
                                    : attP.Overtime3.Value.TotalMilliseconds)) +
                            TimeSpan.FromMilliseconds(attGroup.Sum(attP =>
                                attP.Overtime4 == null
                                    ? 0
                                    : attP.Overtime4.Value.TotalMilliseconds)) +
                            TimeSpan.FromMilliseconds(attGroup.Sum(attP =>
                                attP.Overtime5 == null
                                    ? 0
                                    : attP.Overtime5.Value.TotalMilliseconds)),

                        SunAndHolidaysToWorkTime =
                            TimeSpan.FromMilliseconds(attGroup.Sum(attP =>
                                attP.SunAndHolidaysPeriods == null
                                    ? 0
                                    : attP.SunAndHolidaysPeriods.Value.TotalMilliseconds)),

                        SunAndHolidaysTotal =
                            TimeSpan.FromMilliseconds(attGroup.Sum(attP =>
                                attP.SunAndHolidaysPeriodsTotal == null
                                    ? 0
                                    : attP.SunAndHolidaysPeriodsTotal.Value
                                        .TotalMilliseconds))
                    });

                // Materialises the lazy query once, so the records are built a single time before
                // they are added.
                var attendancesSums = bdt as TaSumResultRecord[] ?? bdt.ToArray();

                if (attendancesSums.Any())
                {
                    foreach (var att in attendancesSums)
                    {
                        singleDay.Key.AttendancesSums.Add(att);
                    }
                }
            }
            else
            {
                var isDayOffOrHoliday = CheckIsCalendaryHolidayOrSunday(singleDay.Key.StartDateTime);

                // The absence record carries no worked time. SunAndHolidaysTotal gets the norm
                // when the date is in WorkPeriod.Holidays or is a Sunday, or when the type is not
                // of the Absence kind and has its Holiday flag set. SunAndHolidaysToWorkTime needs
                // the same plus ToWorkTime. For example, an 8h absence with ToWorkTime on a Sunday
                // gives 8h in both.
                var sumRecord = new TaSumResultRecord()
                {
                    AttendanceType = singleDay.Key.Absence.AttendanceType,
                    CalendarTimePeriod = singleDay.Key.WorkDayDef.WorkHoursNorm,
                    TimePeriod = TimeSpan.Zero,
                    CalcTimePeriod = TimeSpan.Zero,
                    Delays = TimeSpan.Zero,
                    EarlierExits = TimeSpan.Zero,
                    NightHours = TimeSpan.Zero,
                    Overtime = TimeSpan.Zero,
                    SunAndHolidaysToWorkTime =
                        (isDayOffOrHoliday ||
                        (singleDay.Key.Absence.AttendanceType.AttendanceType != AdditionalsType.Absence &&
                            singleDay.Key.Absence.AttendanceType.Holiday)) &&
                        singleDay.Key.Absence.AttendanceType.ToWorkTime
                            ? singleDay.Key.WorkDayDef.WorkHoursNorm
                            : TimeSpan.Zero,
                    SunAndHolidaysTotal =
                        isDayOffOrHoliday ||
                        (singleDay.Key.Absence.AttendanceType.AttendanceType != AdditionalsType.Absence &&
                            singleDay.Key.Absence.AttendanceType.Holiday)
                            ? singleDay.Key.WorkDayDef.WorkHoursNorm
                            : TimeSpan.Zero,
                };

                singleDay.Key.AttendancesSums.Add(sumRecord);
            }

            // DaySums is rebuilt from the records just written, on absence days as well.
            CalculateGlobalSumForWorkday(singleDay.Key);
        }

        /// <summary>
        /// Replaces DaySums with the total of the day's AttendancesSums; CalendarTimePeriod is the
        /// day's norm, taken once. It must run after those sums are rebuilt.
        /// </summary>
        private void CalculateGlobalSumForWorkday(TaWorkDay workDay)
        {
            workDay.DaySums =
                new TaSumResultRecord()
                {
                    AttendanceType = new TaAttendancePeriod()
                    {
                        Name = "Global Day Sum"
                    },
                    CalendarTimePeriod = workDay.WorkDayDef.WorkHoursNorm
                };

            // Each measure is the sum over all records, so records with 3h and 4h30 of
            // CalcTimePeriod give 7h30.
            foreach (var asum in workDay.AttendancesSums)
            {
                workDay.DaySums.CalcTimePeriod += asum.CalcTimePeriod;
                workDay.DaySums.TimePeriod += asum.TimePeriod;
                workDay.DaySums.Delays += asum.Delays;
                workDay.DaySums.EarlierExits += asum.EarlierExits;
                workDay.DaySums.Overtime += asum.Overtime;
                workDay.DaySums.NightHours += asum.NightHours;
                workDay.DaySums.SunAndHolidaysToWorkTime += asum.SunAndHolidaysToWorkTime;
                // Every record's holiday total is added.
                workDay.DaySums.SunAndHolidaysTotal += asum.SunAndHolidaysTotal;
            }
        }

        /// <summary>
        /// Builds the period-wide record from every day. Days without an absence add their DaySums
        /// and merge their per-type records into WorkPeriod.AttendancesSums, while absence days use
        /// the absence rules instead of DaySums. Existing entries of WorkPeriod.AttendancesSums are
        /// kept and added to. WorkPeriod.Employee and its Calendar must be set.
        /// </summary>
        public void CalculateGlobalResultSumRecord()
        {
            // The new Employee is replaced by WorkPeriod.Employee below. The new Calendar is kept
            // and receives only the employee calendar's id.
            var globalSum = new TaSumResultRecord()
            {
                Employee = new TaEmployee(),
                Calendar = new TaCalendar()
            };

            globalSum.Employee = WorkPeriod.Employee;
            globalSum.FromTime = WorkPeriod.FromDateTime;
            globalSum.ToTime = WorkPeriod.ToDateTime;
            globalSum.Calendar.CalendarId = WorkPeriod.Employee.Calendar.CalendarId;

            if (WorkPeriod.AttendancesSums == null)
            {
                WorkPeriod.AttendancesSums = new List<TaSumResultRecord>();
            }

            foreach (var singleDay in WorkDaysEventsAssigneDictionary)
            {
                //day without absence (covered by absence)
                if (singleDay.Key.Absence == null)
                {
                    AddWorkdaySumsToGlobalSum(singleDay.Key, globalSum);

                    if (WorkPeriod.AttendancesSums != null)
                    {
                        WorkPeriod.AttendancesSums = AddAttendanceSumsToWorkPeriod(
                            singleDay.Key.AttendancesSums,
                            WorkPeriod.AttendancesSums);
                    }
                }
                    //absence day can have results while having absence
                    //and mustn't have when having no absence assigned
                else
                {
                    // Absence days take their period figures from these two methods. Their rules
                    // differ from the absence branch of CalculateDaySums, so the period total is
                    // not simply the sum of all DaySums.
                    AddAbsenceWorkSumsToGlobalSum(singleDay.Key, globalSum);
                    AddAbsenceAsAttendanceSumToWorkPeriod(singleDay.Key, WorkPeriod.AttendancesSums);
                }
            }

            // Replaces any earlier GlobalSumRecord.
            WorkPeriod.GlobalSumRecord = globalSum;
        }

        /// <summary>
        /// Only WorkDay days add their norm to the calendar time. The worked figures come from the
        /// day's DaySums.
        /// </summary>
        private void AddWorkdaySumsToGlobalSum(TaWorkDay workDay, TaSumResultRecord sum)
        {
            // DaySums must already exist, which CalculateWorkSumsByAttendanceType ensures earlier
            // in CalculateAll.
            if (workDay.WorkDayDef.WorkDayType == TaWorkDayType.WorkDay)
            {
                sum.CalendarTimePeriod += workDay.WorkDayDef.WorkHoursNorm;
            }

            sum.TimePeriod += workDay.DaySums.TimePeriod;
            sum.CalcTimePeriod += workDay.DaySums.CalcTimePeriod;
            sum.Delays += workDay.DaySums.Delays;
            sum.EarlierExits += workDay.DaySums.EarlierExits;
            sum.Overtime += workDay.DaySums.Overtime;
            sum.NightHours += workDay.DaySums.NightHours;
            sum.SunAndHolidaysToWorkTime += workDay.DaySums.SunAndHolidaysToWorkTime;
            sum.SunAndHolidaysTotal += workDay.DaySums.SunAndHolidaysTotal;
        }

        /// <summary>
        /// Merges one day's records into the period list by attendance type id, changing globalList
        /// itself and returning it. Records with a null type are skipped.
        /// </summary>
        private List<TaSumResultRecord> AddAttendanceSumsToWorkPeriod(
            IEnumerable<TaSumResultRecord> workDayList,
            List<TaSumResultRecord> globalList)
        {
            if (globalList == null)
                throw new ArgumentNullException("globalList");

            var tempGlobalList = globalList;

            foreach (var asumresultItem in workDayList)
            {
                if (asumresultItem.AttendanceType != null)
                {
                    var atExistingInGlobal = FindAttendanceOfGivenId(asumresultItem.AttendanceType.AttendanceTypeId,
                                                                     tempGlobalList);

                    if (atExistingInGlobal == null) //there's no attendance sums yet
                    {
                        // The day's own record object is added, so both lists share it until a
                        // later day of the same type replaces the slot.
                        tempGlobalList.Add(asumresultItem);
                    }
                    else
                    {
                        // The merge builds a new record, so neither the period's old entry nor the
                        // day's record is changed. The old entry's type object is put back because
                        // AddTwoSumResults takes the day's type.
                        var idx = tempGlobalList.IndexOf(atExistingInGlobal);
                        tempGlobalList[idx] = AddTwoSumResults(atExistingInGlobal, asumresultItem);
                        tempGlobalList[idx].AttendanceType = atExistingInGlobal.AttendanceType;
                    }
                }
            }

            return tempGlobalList;
        }

        /// <summary>
        /// Adds an absence day to the period total. TimePeriod always grows by the norm and
        /// CalcTimePeriod only when the absence type is payable. The holiday totals grow only when
        /// the type is payable, counts to work time and the date is a holiday or a Sunday.
        /// </summary>
        private void AddAbsenceWorkSumsToGlobalSum(TaWorkDay workDay, TaSumResultRecord sum)
        {
            if (workDay.WorkDayDef.WorkDayType != TaWorkDayType.DayOff && !workDay.Absence.AttendanceType.IsUnexcusedAbsence())
            {
                //jesli ma nieobecnosc
                //jesli nie jest to dzien wolny ma nieobecnosc
                //jesli nie jest nieusprawiedliwiona

                var noworktime = workDay.Absence.AttendanceType.IsIncludedToWorkTime();
            }

            // Calendar time grows only on WorkDay days, matching AddWorkdaySumsToGlobalSum.
            if (workDay.WorkDayDef.WorkDayType == TaWorkDayType.WorkDay)
            {
                sum.CalendarTimePeriod += workDay.WorkDayDef.WorkHoursNorm;
            }
            else
            {
                sum.CalendarTimePeriod += TimeSpan.Zero;
            }

            sum.TimePeriod += workDay.WorkDayDef.WorkHoursNorm;
            if (workDay.Absence.AttendanceType.IsPayable())
            {
                sum.CalcTimePeriod += workDay.WorkDayDef.WorkHoursNorm;

                var isDayOffOrHoliday = CheckIsCalendaryHolidayOrSunday(workDay.StartDateTime);

                if (workDay.Absence != null && workDay.Absence.AttendanceType.ToWorkTime)
                {
                    if (isDayOffOrHoliday)
                    {
                        sum.SunAndHolidaysTotal += workDay.WorkDayDef.WorkHoursNorm;
                        sum.SunAndHolidaysToWorkTime += workDay.WorkDayDef.WorkHoursNorm;
                    }
                }
            }
        }

        /// <summary>
        /// Merges an absence day into the period's per-type list. CalcTimePeriod is zero on day-off
        /// days, for unexcused absences and for types not included in work time, and the norm
        /// otherwise; TimePeriod and CalendarTimePeriod are always the norm. For example, two 8h
        /// sick days of the same type end as one record with 16h TimePeriod and 16h
        /// CalendarTimePeriod, whatever the day type.
        /// </summary>
        private void AddAbsenceAsAttendanceSumToWorkPeriod(TaWorkDay workDay, List<TaSumResultRecord> list)
        {
            var toCalcsum = workDay.WorkDayDef.WorkDayType == TaWorkDayType.DayOff
                            || workDay.Absence.AttendanceType.IsUnexcusedAbsence()
                            || !workDay.Absence.AttendanceType.IsIncludedToWorkTime();

            var isDayOffOrHoliday = CheckIsCalendaryHolidayOrSunday(workDay.StartDateTime);

            var absRecord = new TaSumResultRecord
            {
                AttendanceType = workDay.Absence.AttendanceType,
                CalendarTimePeriod = workDay.WorkDayDef.WorkHoursNorm,

                CalcTimePeriod = toCalcsum ? TimeSpan.Zero : workDay.WorkDayDef.WorkHoursNorm,
                TimePeriod = workDay.WorkDayDef.WorkHoursNorm,

                SunAndHolidaysTotal = isDayOffOrHoliday ? workDay.WorkDayDef.WorkHoursNorm : TimeSpan.Zero,
                SunAndHolidaysToWorkTime = isDayOffOrHoliday && workDay.Absence.AttendanceType.IsPayable()
                                               ? workDay.WorkDayDef.WorkHoursNorm
                                               : TimeSpan.Zero
            };

            //already summed attendance of the same type - add the day sum
            var atExistingInGlobal = FindAttendanceOfGivenId(absRecord.AttendanceType.AttendanceTypeId, list);

            if (atExistingInGlobal == null) //there's no attendance sums yet
            {
                list.Add(absRecord);
            }
            else
            {
                // Replaces the entry with a new summed record, whose type here comes from the
                // absence record.
                list[list.IndexOf(atExistingInGlobal)] = AddTwoSumResults(list[list.IndexOf(atExistingInGlobal)],
                                                                          absRecord);
            }
        }

        /// <summary>
        /// Needs WorkPeriod.Holidays to be set. Sunday is the only weekday counted, so a Saturday
        /// not in the holiday list returns false.
        /// </summary>
        private bool CheckIsCalendaryHolidayOrSunday(DateTime dateTime)
        {
            return WorkPeriod.Holidays.Any(x => x.HolidayDate.Date.Equals(dateTime.Date)) ||
                   dateTime.DayOfWeek == DayOfWeek.Sunday;
        }

        /// <summary>
        /// SingleOrDefault throws when two records share the id. The merge methods keep one record
        /// per id, so a list built only by them holds at most one.
        /// </summary>
        private TaSumResultRecord FindAttendanceOfGivenId(int attid, IEnumerable<TaSumResultRecord> globalList)
        {
            return globalList.SingleOrDefault(p => p.AttendanceType.AttendanceTypeId == attid);
        }

        /// <summary>
        /// Returns a new record whose time measures are the sums of both inputs and whose type is
        /// src's. Fields outside those measures, such as Employee or FromTime, are left unset.
        /// </summary>
        private TaSumResultRecord AddTwoSumResults(TaSumResultRecord sum, TaSumResultRecord src)
        {
            var ret = new TaSumResultRecord()
            {
                AttendanceType = src.AttendanceType,
                CalcTimePeriod = sum.CalcTimePeriod + src.CalcTimePeriod,
            };

            ret.CalendarTimePeriod += sum.CalendarTimePeriod + src.CalendarTimePeriod;
            ret.TimePeriod += sum.TimePeriod + src.TimePeriod;
            ret.Delays += sum.Delays + src.Delays;
            ret.EarlierExits = sum.EarlierExits + src.EarlierExits;
            ret.Overtime += sum.Overtime + src.Overtime;
            ret.NightHours += sum.NightHours + src.NightHours;
            ret.SunAndHolidaysToWorkTime += sum.SunAndHolidaysToWorkTime + src.SunAndHolidaysToWorkTime;
            ret.SunAndHolidaysTotal += sum.SunAndHolidaysTotal + src.SunAndHolidaysTotal;

            return ret;
        }
        #endregion


        /// <summary>
        /// Sums DaySums.Overtime over all days, and a day without DaySums adds zero, so the result
        /// is zero until CalculateAll has built the sums.
        /// </summary>
        public TimeSpan GetOvertimesSum()
        {
            return WorkDaysEventsAssigneDictionary.Keys.Aggregate(TimeSpan.Zero,
                                                                (current, day) =>
                                                               current + (day.DaySums == null ? TimeSpan.Zero : day.DaySums.Overtime));
        }


        /// <summary>
        /// Uses the first day whose WorkDayDate falls on the given date. No day, or a day without
        /// DaySums, gives zero.
        /// </summary>
        public TimeSpan GetOvertimesSumForDate(DateTime aDate)
        {
            var d = WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(a => a.WorkDayDef.WorkDayDate.Date == aDate.Date);

            return d == null ? TimeSpan.Zero : (d.DaySums == null ? TimeSpan.Zero : d.DaySums.Overtime);
        }

        /// <summary>
        /// Finds the type by Code and the day by date. Types whose BeginEventId is not -1 are read
        /// from the day's AttendancesSums. A value of -1 sends the lookup to the absence branch,
        /// which returns the norm only when the day's absence has the same code and counts to work
        /// time.
        /// </summary>
        public TimeSpan GetAttendanceSumCalcTimePeriodForDate(string attsym, DateTime aDate)
        {
            var theatt = AttendanceTypesList.FirstOrDefault(att => att.Code == attsym);
            if (theatt == null)
            {
                return TimeSpan.Zero;
            }

            var theday = WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(d => d.WorkDayDef.WorkDayDate.Date == aDate.Date);

            if (theatt.BeginEventId != -1)
            {
                //standard attendance type

                if (theday == null || theday.AttendancesSums == null)
                {
                    return TimeSpan.Zero;
                }

                var theAttSum = theday.AttendancesSums.FirstOrDefault(att => att.AttendanceType.Code == attsym);

                if (theAttSum == null)
                {
                    return TimeSpan.Zero;
                }

                return theAttSum.CalcTimePeriod;
            }
            else
            {
                //absence
                if (theday == null
                    || theday.Absence == null
                    || theday.Absence.AttendanceType.Code != theatt.Code)
                {
                    return TimeSpan.Zero;
                }

                if (theday.Absence.AttendanceType.ToWorkTime)
                {
                    return theday.WorkDayDef.WorkHoursNorm;
                }

                return TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Matches records with == against the given type object. CalculateDaySums takes record
        /// types from AttendanceTypesList, while absence records use the absence's own type, so the
        /// caller's object decides which records count. The first matching record of each day is
        /// summed.
        /// </summary>
        public TimeSpan GetAttendanceSumCalcTimePeriod(TaAttendancePeriod attype)
        {
            return WorkDaysEventsAssigneDictionary.Keys
                .Where(day => day.AttendancesSums != null)
                .Select(day => day.AttendancesSums.FirstOrDefault(att => att.AttendanceType == attype))
                .Aggregate(TimeSpan.Zero, (current, daywithAttendance)
                                          => current +
                                             (daywithAttendance != null ? daywithAttendance.CalcTimePeriod : TimeSpan.Zero));
        }

        /// <summary>
        /// Uses the same split as the dated overload, summed over all days. Types with BeginEventId
        /// -1 add the norm of each day whose absence has this code and counts to work time. Other
        /// types add the first record with this code from each day, skipping records without a
        /// type.
        /// </summary>
        public TimeSpan GetAttendanceSumCalcTimePeriod(string attsym)
        {
            var theatt = AttendanceTypesList.FirstOrDefault(att => att.Code == attsym);
            if (theatt == null)
            {
                return TimeSpan.Zero;
            }

            if (theatt.BeginEventId != -1)
            {
                var alldaysWithAttendanceCalcTime = WorkDaysEventsAssigneDictionary.Keys
                    .Where(day => day.AttendancesSums != null)
                    .Select(day => day.AttendancesSums.FirstOrDefault(att => att.AttendanceType != null && att.AttendanceType.Code == attsym));

                return alldaysWithAttendanceCalcTime.Aggregate(TimeSpan.Zero,
                                                               (current, daywithAttendance) =>
                                                               current +
                                                               (daywithAttendance != null
                                                                    ? daywithAttendance.CalcTimePeriod
                                                                    : TimeSpan.Zero));
            }
            else
            {
                var daysWithAbs = new List<TaWorkDay>();
                foreach (var singleDay in WorkDaysEventsAssigneDictionary.Keys)
                {
                    if (singleDay.Absence != null && singleDay.Absence.AttendanceType.Code == theatt.Code)
                    {
                        daysWithAbs.Add(singleDay);
                    }
                }

                var allabsencesSum = TimeSpan.Zero;

                if (daysWithAbs.Any())
                {
                    foreach (var dayWithAbsence in daysWithAbs)
                    {
                        if (dayWithAbsence.Absence.AttendanceType.ToWorkTime)
                        {
                            allabsencesSum += dayWithAbsence.WorkDayDef.WorkHoursNorm;
                        }
                    }
                }

                return allabsencesSum;
            }
        }

        /// <summary>
        /// Unlike the CalcTimePeriod variants, the absence branch adds the norm of every matching
        /// absence day, whether or not the type counts to work time. For example, two 8h vacation
        /// days without ToWorkTime give 16h here and zero there.
        /// </summary>
        public TimeSpan GetAttendanceSumTimePeriod(TaAttendancePeriod attype)
        {
            //jesli attendance normalny
            if (attype.BeginEventId != -1)
            {
                var alldaysWithAttendanceTimePeriod = WorkDaysEventsAssigneDictionary.Keys
                    .Where(day => day.AttendancesSums != null)
                    .Select(day => day.AttendancesSums.FirstOrDefault(att => att.AttendanceType == attype));

                return alldaysWithAttendanceTimePeriod.Aggregate(TimeSpan.Zero,
                                                                 (current, daywithAttendance) =>
                                                                 current +
                                                                 (daywithAttendance != null
                                                                      ? daywithAttendance.TimePeriod
                                                                      : TimeSpan.Zero));
            }

            var daysWithAbs = new List<TaWorkDay>();
            foreach (var singleDay in WorkDaysEventsAssigneDictionary.Keys)
            {
                if (singleDay.Absence != null && singleDay.Absence.AttendanceType.Code == attype.Code)
                {
                    daysWithAbs.Add(singleDay);
                }
            }

            var allabsencesSum = TimeSpan.Zero;
            if (daysWithAbs.Any())
            {
                foreach (var dayWithAbsence in daysWithAbs)
                {
                        allabsencesSum += dayWithAbsence.WorkDayDef.WorkHoursNorm;
                }
            }

            return allabsencesSum;
        }

        /// <summary>
        /// Sums DaySums.EarlierExits over all days, skipping days without DaySums.
        /// </summary>
        public TimeSpan GetEarlierExits()
        {
            return WorkDaysEventsAssigneDictionary.Keys.Aggregate(TimeSpan.Zero,
                                                                (current, day) =>
                                                               current + (day.DaySums == null ? TimeSpan.Zero : day.DaySums.EarlierExits));
        }

        public TimeSpan GetDelays()
        {
            return WorkDaysEventsAssigneDictionary.Keys.Aggregate(TimeSpan.Zero,
                                                                (current, day) =>
                                                               current + (day.DaySums == null ? TimeSpan.Zero : day.DaySums.Delays));
        }

        /// <summary>
        /// True when any day has Delay set, whatever its size.
        /// </summary>
        public bool DoesItHaveAnyDelays()
        {
            var dfr = WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(wrkday => wrkday.Delay != null);

            return (dfr != null);
        }

        /// <summary>
        /// Returns a time of day, not a length, taken from the day's assigned events: the last one
        /// with EventCode 16 or 150 and the first one with EventCode 0, in the order they were
        /// added to EventsAssigned. The result is zero when there is no matching day, no events, no
        /// matching last event, or when the day has an absence. Some paths also write
        /// WorkDayDef.EndWork, so calling this changes the day definition.
        /// </summary>
        public TimeSpan GetEarlierExits(DateTime aDate)
        {
            var theday = WorkDaysEventsAssigneDictionary.FirstOrDefault(a => a.Key.WorkDayDef.WorkDayDate.Date == aDate.Date);

            if (theday.Key != null)
            {
                if (theday.Key.EventsAssigned != null)
                {
                    var theLastRealDayEvt = theday.Key.EventsAssigned.LastOrDefault(x => x.TaType.EventCode.Equals(16) || x.TaType.EventCode.Equals(150));
                    var theFirstShiftedDayEvt = theday.Key.EventsAssigned.FirstOrDefault(x => x.TaType.EventCode.Equals(0));

                    if (theLastRealDayEvt == null)
                    {
                        return TimeSpan.Zero;
                    }

                    if (theLastRealDayEvt.AssignedTo.Absence != null)
                    {
                        return TimeSpan.Zero;
                    }
                    // For EventCode 150 on Flexible or Shifted days with a code-0 event, EndWork
                    // becomes that event plus the norm, or the last event if that is later, and
                    // the result is EndWork's time of day. For example, an entry at 07:00 with an
                    // 8h norm sets 15:00, and a last event at 16:10 moves it to 16:10 and returns
                    // 16:10. The date part is dropped, so an end after midnight reads as an early
                    // hour.
                    if (theLastRealDayEvt.TaType.EventCode.Equals(150))
                    {
                        if (theLastRealDayEvt.AssignedTo.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Flexible
                            || theLastRealDayEvt.AssignedTo.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Shifted)
                        {
                            if (theFirstShiftedDayEvt != null)
                            {
                                theFirstShiftedDayEvt.AssignedTo.WorkDayDef.EndWork =
                                    theFirstShiftedDayEvt.EventDate.AddMinutes(
                                        theFirstShiftedDayEvt.AssignedTo.WorkDayDef.WorkHoursNorm.TotalMinutes);
                                TimeSpan tmpts =
                                    new TimeSpan(
                                        theFirstShiftedDayEvt.EventDate.AddMinutes(
                                            theFirstShiftedDayEvt.AssignedTo.WorkDayDef.WorkHoursNorm.TotalMinutes).
                                            TimeOfDay.Ticks);

                                if (theLastRealDayEvt.EventDate > theFirstShiftedDayEvt.AssignedTo.WorkDayDef.EndWork)
                                {
                                    theFirstShiftedDayEvt.AssignedTo.WorkDayDef.EndWork = theLastRealDayEvt.EventDate;
                                    tmpts =
                                        new TimeSpan(
                                            (theLastRealDayEvt.EventDate.TimeOfDay).Ticks);
                                }

                                return tmpts;
                            }

                            // Without a code-0 event the last event's own time is returned and
                            // EndWork is left alone.
                            return theLastRealDayEvt.EventDate.TimeOfDay;
                        }

                        // Other working time types keep EndWork unless a code-0 event exists and
                        // the last event is later, in which case EndWork moves to that event.
                        // Either way, the result is the final EndWork's time of day.
                        if (theFirstShiftedDayEvt != null &&
                            theLastRealDayEvt.EventDate > theFirstShiftedDayEvt.AssignedTo.WorkDayDef.EndWork)
                        {
                            theFirstShiftedDayEvt.AssignedTo.WorkDayDef.EndWork = theLastRealDayEvt.EventDate;
                            return new TimeSpan(
                                theLastRealDayEvt.EventDate.TimeOfDay.Ticks);
                        }

                        return
                            theLastRealDayEvt.AssignedTo.WorkDayDef.EndWork.TimeOfDay;
                    }

                    // A last event with EventCode 16 returns its own time of day.
                    return theLastRealDayEvt.EventDate.TimeOfDay;
                }
                return TimeSpan.Zero;
            }
            return TimeSpan.Zero;
        }


        /// <summary>
        /// Time of day of the first assigned event with EventCode 0. Zero when there is no such
        /// event or the day has an absence.
        /// </summary>
        public TimeSpan GetFirstEntry(DateTime aDate)
        {
            var theday = WorkDaysEventsAssigneDictionary.FirstOrDefault(a => a.Key.WorkDayDef.WorkDayDate.Date == aDate.Date);

            if (theday.Key != null)
            {
                if (theday.Key.EventsAssigned != null)
                {
                    var theFirstEvt = theday.Key.EventsAssigned.FirstOrDefault(x => x.TaType.EventCode.Equals(0));

                    if (theFirstEvt == null)
                    {
                        return TimeSpan.Zero;
                    }

                    if (theFirstEvt.AssignedTo.Absence != null)
                    {
                        return TimeSpan.Zero;
                    }

                    return theFirstEvt.EventDate.TimeOfDay;
                }
                return TimeSpan.Zero;
            }
            return TimeSpan.Zero;
        }

        /// <summary>
        /// Total night hours of all days, passed through SecondsTrimmer once, on the total.
        /// </summary>
        public TimeSpan GetNightTime()
        {
            return SecondsTrimmer.TrimSeconds(WorkDaysEventsAssigneDictionary.Keys.Aggregate(TimeSpan.Zero,
                                                                (current, day) =>
                                                               current + (day.DaySums == null ? TimeSpan.Zero : day.DaySums.NightHours)));
        }

        public TimeSpan GetNightTimeForDate(DateTime aDate)
        {
            var foundWD = WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(d => d.WorkDayDef.WorkDayDate.Date == aDate.Date);

            return foundWD == null ? TimeSpan.Zero : SecondsTrimmer.TrimSeconds(foundWD.DaySums == null ? TimeSpan.Zero : foundWD.DaySums.NightHours);
        }

        /// <summary>
        /// Counts the absences whose type code matches by mapping each one to a bool and counting
        /// the trues, so duplicates on one date all count. WorkPeriod.Absences must not be null.
        /// </summary>
        public int GetHowManyAbsenceDays(string absssym)
        {
            if (!WorkPeriod.Absences.Any())
            {
                return 0;
            }

            var theAbsences =
                WorkPeriod.Absences.Select(a => a.AttendanceType.Code == absssym).ToList();

            if (theAbsences == null)
            {
                return 0;
            }

            var cnt = 0;
            foreach (var theAbsence in theAbsences)
            {
                if (theAbsence)
                {
                    cnt++;
                }
            }

            return cnt;
        }

        /// <summary>
        /// Adds the norm of the day matched to each absence with this code. The day is found by
        /// comparing the date of WorkDayDate with AbsenceDate as a whole, so a match needs
        /// AbsenceDate without a time part. Unmatched absences add nothing.
        /// </summary>
        public TimeSpan GetHowManyAbsenceHours(string absssym)
        {
            var ret = TimeSpan.Zero;

            if (!WorkPeriod.Absences.Any())
            {
                return TimeSpan.Zero;
            }

            var theAbss = WorkPeriod.Absences.Where(a => a.AttendanceType.Code == absssym);

            if (theAbss == null)
            {
                return TimeSpan.Zero;
            }

            foreach (var ta in theAbss)
            {
                var dayFound = WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(d => d.WorkDayDef.WorkDayDate.Date == ta.AbsenceDate);

                if (dayFound != null)
                {
                    ret = ret.Add(dayFound.WorkDayDef.WorkHoursNorm);
                }
            }

            return ret;
        }

        /// <summary>
        /// Counts every absence record on the date, so two records on one day give 2.
        /// </summary>
        public int GetHowManyAbsencesOnDate(DateTime date)
        {
            if (!WorkPeriod.Absences.Any())
            {
                return 0;
            }

            var theAbss = WorkPeriod.Absences.Select(a => a.AbsenceDate.Date == date.Date).ToList();
            if (theAbss == null)
            {
                return 0;
            }

            int cnt = 0;
            foreach (var theAbss1 in theAbss)
            {
                if (theAbss1)
                {
                    cnt++;
                }
            }
            return cnt;
        }

        /// <summary>
        /// Adds the norm once per absence record on the date, so two records on an 8h day give 16h.
        /// </summary>
        public TimeSpan GetHowManyAbsenceHoursOnDate(DateTime date)
        {
            var ret = TimeSpan.Zero;

            if (!WorkPeriod.Absences.Any())
            {
                return TimeSpan.Zero;
            }

            var theAbss = WorkPeriod.Absences.Where(a => a.AbsenceDate.Date == date.Date).ToList();

            if (theAbss == null)
            {
                return TimeSpan.Zero;
            }

            foreach (var ta in theAbss)
            {
                var dayFound = WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(d => d.WorkDayDef.WorkDayDate.Date == ta.AbsenceDate);

                if (dayFound != null)
                {
                    ret = ret.Add(dayFound.WorkDayDef.WorkHoursNorm);
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the absence type's name when an absence falls on the date, and the presence or
        /// registration status text otherwise.
        /// </summary>
        public string GetAbsenceNameForDate(DateTime date)
        {
            if (!WorkPeriod.Absences.Any())
            {
                return GetPresenceOrRegistrationStatus(date);
            }

            var theAbs = WorkPeriod.Absences.FirstOrDefault(a => a.AbsenceDate.Date == date.Date);

            if (theAbs == null)
            {
                return GetPresenceOrRegistrationStatus(date);
            }

            return theAbs.AttendanceType.Name;
        }

        /// <summary>
        /// A correction comment is kept only when no absence falls on the date. An absence's
        /// comment replaces it, even when that comment is empty.
        /// </summary>
        public string GetCommentForDate(DateTime date)
        {
            var ret = string.Empty;

            var foundWD = WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(d => d.WorkDayDef.WorkDayDate.Date == date.Date);

            if (foundWD != null && foundWD.WorkDayDef.IsCorrected)
            {
                ret = foundWD.WorkDayDef.CommetAfterCorrect;
            }

            if (!WorkPeriod.Absences.Any())
            {
                return ret;
            }

            var theAbs = WorkPeriod.Absences.FirstOrDefault(a => a.AbsenceDate.Date == date.Date);

            if (theAbs == null)
            {
                return ret;
            }

            return theAbs.Comment;
        }

        /// <summary>
        /// FirstOrDefault over the dictionary yields a pair with a null key and value when no day
        /// matches, which is what the null test detects.
        /// </summary>
        public bool HasHistoryForADay(DateTime ctlDate)
        {
            var theday = WorkDaysEventsAssigneDictionary.FirstOrDefault(a => a.Key.WorkDayDef.WorkDayDate.Date == ctlDate.Date);

            if (theday.Key == null && theday.Value == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True only when a day matches the date and its item list is not empty.
        /// </summary>
        public bool HasRegistrationForADay(DateTime ctlDate)
        {
            var theday = WorkDaysEventsAssigneDictionary.FirstOrDefault(a => a.Key.WorkDayDef.WorkDayDate.Date == ctlDate.Date);

            if (theday.Key == null && theday.Value == null)
            {
                return false;
            }


            return theday.Value != null && theday.Value.Count != 0;
        }

        #region Single report hanfdlers

        /// <summary>
        /// With no day for the date, returns the holiday name if the date is a holiday and an empty
        /// string otherwise. A day with any item reads Present. A day with exactly three standard
        /// errors reads AdditionalNoRegistration on AdditionalWorkDay days and NoRegistration on
        /// others, and any other day reads No Registration, with a space.
        /// </summary>
        private string GetPresenceOrRegistrationStatus(DateTime date)
        {
            var theday = WorkDaysEventsAssigneDictionary.FirstOrDefault(a => a.Key.WorkDayDef.WorkDayDate.Date == date.Date);

            if (theday.Key == null && theday.Value == null)
            {
                if (WorkPeriod.Holidays.Count > 0)
                {
                    var thehldy = WorkPeriod.Holidays.FirstOrDefault(h => h.HolidayDate.Date == date.Date);
                    if (thehldy != null)
                    {
                        return thehldy.HolidayName;
                    }
                }
                return string.Empty;
            }

            if (theday.Value.Count > 0)
            {
                return "Present";
            }

            if (theday.Key.ListStandardErrors?.Count == 3)
            {
                if (theday.Key.WorkDayDef.WorkDayType == TaWorkDayType.AdditionalWorkDay)
                {
                    return "AdditionalNoRegistration";
                }

                return "NoRegistration";
            }

            return "No Registration";
        }

        #endregion

        #region Multiple report hanfdlers

        /// <summary>
        /// Returns 1 when at least one absence with this code falls on the date, so duplicates
        /// count once.
        /// </summary>
        public int GetHowManyAbsencesOnDate(string absCode, DateTime aDate)
        {
            if (!WorkPeriod.Absences.Any())
            {
                return 0;
            }

            var theabss = WorkPeriod.Absences.FirstOrDefault(a => a.AttendanceType.Code == absCode &&
                                                         a.AbsenceDate.Date.Equals(aDate.Date));

            if (theabss == null)
            {
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Returns the norm of the day whose WorkDayDate matches the found absence's AbsenceDate,
        /// compared as a whole as in GetHowManyAbsenceHours. The day's own Absence is read, so it
        /// must be set.
        /// </summary>
        public TimeSpan GetHowManyAbsenceHours(string absCode, DateTime aDate)
        {
            if (!WorkPeriod.Absences.Any())
            {
                return TimeSpan.Zero;
            }

            var theabss = WorkPeriod.Absences.FirstOrDefault(a => a.AttendanceType.Code == absCode &&
                                                         a.AbsenceDate.Date.Equals(aDate.Date));


            if (theabss != null)
            {
                var theday =
                    WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(
                        d => d.WorkDayDef.WorkDayDate.Date == theabss.AbsenceDate);

                if (theday != null)
                {
                    var wrkabs = theday.Absence.AttendanceType.Code;
                    var wrkabshld = theday.Absence.AttendanceType.Holiday;

                    return theday.WorkDayDef.WorkHoursNorm;
                }
                return TimeSpan.Zero;
            }
            return TimeSpan.Zero;
        }

        /// <summary>
        /// Sums SunAndHolidaysToWorkTime from DaySums, so it follows the day rules of
        /// CalculateDaySums, not the period rules GlobalSumRecord uses for absence days.
        /// </summary>
        public TimeSpan GetSunAndHolidays()
        {
            return WorkDaysEventsAssigneDictionary.Keys.Aggregate(TimeSpan.Zero,
                                                                (current, day) =>
                                                               current + (day.DaySums == null ? TimeSpan.Zero : day.DaySums.SunAndHolidaysToWorkTime));
        }

        public TimeSpan GetSundayAndHolidaysForDate(DateTime aDate)
        {
            var foundWD = WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(d => d.WorkDayDef.WorkDayDate.Date == aDate.Date);

            return foundWD == null
                       ? TimeSpan.Zero
                       : SecondsTrimmer.TrimSeconds(foundWD.DaySums == null
                                                        ? TimeSpan.Zero
                                                        : foundWD.DaySums.SunAndHolidaysToWorkTime);
        }

        public TimeSpan GetSunAndHolidaysTotal()
        {
            return WorkDaysEventsAssigneDictionary.Keys.Aggregate(TimeSpan.Zero,
                                                                (current, day) =>
                                                               current + (day.DaySums == null ? TimeSpan.Zero : day.DaySums.SunAndHolidaysTotal));
        }

        public TimeSpan GetSundaysAndHolidaysTotalForDate(DateTime aDate)
        {
            var foundWD = WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(d => d.WorkDayDef.WorkDayDate.Date == aDate.Date);

            return foundWD == null
                       ? TimeSpan.Zero
                       : SecondsTrimmer.TrimSeconds(foundWD.DaySums == null
                                                        ? TimeSpan.Zero
                                                        : foundWD.DaySums.SunAndHolidaysTotal);
        }

        /// <summary>
        /// Reads the period record built by CalculateGlobalResultSumRecord and returns zero until
        /// it exists. Unlike the per-date getters, the value does not go through SecondsTrimmer.
        /// </summary>
        public TimeSpan GetCalcTimePeriod()
        {
            if (WorkPeriod == null || WorkPeriod.GlobalSumRecord == null)
            {
                return TimeSpan.Zero;
            }

            return WorkPeriod.GlobalSumRecord.CalcTimePeriod;
        }

        /// <summary>
        /// Per-day CalcTimePeriod from DaySums, passed through SecondsTrimmer. A date without a day
        /// or without DaySums gives zero.
        /// </summary>
        public TimeSpan GetCalcTimePeriodForDate(DateTime aDate)
        {
            var foundWD = WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(d => d.WorkDayDef.WorkDayDate.Date == aDate.Date);

            return foundWD == null
                       ? TimeSpan.Zero
                       : SecondsTrimmer.TrimSeconds(foundWD.DaySums == null
                                                        ? TimeSpan.Zero
                                                        : foundWD.DaySums.CalcTimePeriod);
        }

        public TimeSpan GetTimePeriodForDate(DateTime aDate)
        {
            var foundWD = WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(d => d.WorkDayDef.WorkDayDate.Date == aDate.Date);

            return foundWD == null
                       ? TimeSpan.Zero
                       : SecondsTrimmer.TrimSeconds(foundWD.DaySums == null
                                                        ? TimeSpan.Zero
                                                        : foundWD.DaySums.TimePeriod);
        }


        public TimeSpan GetTimePeriod()
        {
            if (WorkPeriod == null || WorkPeriod.GlobalSumRecord == null)
            {
                return TimeSpan.Zero;
            }

            return WorkPeriod.GlobalSumRecord.TimePeriod;
        }

        public TimeSpan GetCalendarTime()
        {
            if (WorkPeriod == null)
            {
                return TimeSpan.Zero;
            }

            return WorkPeriod.GlobalSumRecord == null ? TimeSpan.Zero : WorkPeriod.GlobalSumRecord.CalendarTimePeriod;
        }

        /// <summary>
        /// Sums the first record with this code from each day's AttendancesSums.
        /// </summary>
        public TimeSpan GetAttendanceSumTimePeriod(string attsym)
        {
            return WorkDaysEventsAssigneDictionary.Keys
                .Where(day => day.AttendancesSums != null)
                .Select(day => day.AttendancesSums.FirstOrDefault(att => att.AttendanceType.Code == attsym))
                .Aggregate(TimeSpan.Zero, (current, daywithAttendance)
                                          => current +
                                             (daywithAttendance != null ? daywithAttendance.TimePeriod : TimeSpan.Zero));
        }

        public TimeSpan GetAttendanceSumTimePeriodForDate(string attsym, DateTime aDate)
        {
            var foundWD = WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(d => d.WorkDayDef.WorkDayDate.Date == aDate.Date);

            if (foundWD == null || foundWD.AttendancesSums == null)
            {
                return TimeSpan.Zero;
            }

            var theAttSum = foundWD.AttendancesSums.FirstOrDefault(att => att.AttendanceType.Code == attsym);

            if (theAttSum == null)
            {
                return TimeSpan.Zero;
            }

            return theAttSum.TimePeriod;
        }

        /// <summary>
        /// Counts TaMissingExit errors over all days' standard error lists.
        /// </summary>
        public int GetHowManyMissingExits()
        {
            var tmp = new List<TaError>();

            foreach (var day in WorkDaysEventsAssigneDictionary.Keys)
            {
                if (day.ListStandardErrors != null && day.ListStandardErrors.Any())
                {
                    var reportItems = new List<TaError>();

                    foreach (var err in day.ListStandardErrors)
                    {
                        if (err.ErrorCode == TaErrorCode.TaMissingExit)
                        {
                            reportItems.Add(err);
                        }
                    }

                    if (reportItems.Any())
                    {
                        tmp.AddRange(reportItems);
                    }
                }
            }

            return tmp.Count();
        }

        public int GetHowManyMissingEntries()
        {
            var tmp = new List<TaError>();
            foreach (var day in WorkDaysEventsAssigneDictionary.Keys)
            {
                if (day.ListStandardErrors != null && day.ListStandardErrors.Any())
                {
                    var reportItems = new List<TaError>();

                    foreach (var err in day.ListStandardErrors)
                    {
                        if (err.ErrorCode == TaErrorCode.TaMissingEntry)
                        {
                            reportItems.Add(err);
                        }
                    }

                    if (reportItems.Any())
                    {
                        tmp.AddRange(reportItems);
                    }
                }
            }

            return tmp.Count();
        }

        /// <summary>
        /// Counts max-constraint warnings whose attendance period has the given code, over all
        /// days.
        /// </summary>
        public int GetHowManyMaxAttendanceConstraintsWarningForAttendanceType(string code)
        {
            var tmp = new List<TaConstraint>();
            foreach (var day in WorkDaysEventsAssigneDictionary.Keys)
            {
                if (day.ListMaxConstraints != null && day.ListMaxConstraints.Any())
                {
                    var reportItems = new List<TaConstraint>();

                    foreach (var err in day.ListMaxConstraints)
                    {
                        if (err.ErrorCode == TaErrorCode.TaMaxConstraintWarning && err.AttendancePeriod.Code == code)
                        {
                            reportItems.Add(err);
                        }
                    }

                    if (reportItems.Any())
                    {
                        tmp.AddRange(reportItems);
                    }
                }
            }

            return tmp.Count();
        }

        /// <summary>
        /// Collects the same warnings as the count method, in day order, and returns the attendance
        /// name of the one at position id. For example, with three warnings, id 2 gives the third
        /// name and id 3 gives an empty string. A negative id throws from the list indexer.
        /// </summary>
        public string GetMaxConstraintAttName(int id, string code)
        {
            var tmp = new List<TaConstraint>();
            foreach (var day in WorkDaysEventsAssigneDictionary.Keys)
            {
                if (day.ListMaxConstraints != null && day.ListMaxConstraints.Any())
                {
                    var reportItems = new List<TaConstraint>();

                    foreach (var err in day.ListMaxConstraints)
                    {
                        if (err.ErrorCode == TaErrorCode.TaMaxConstraintWarning && err.AttendancePeriod.Code == code)
                        {
                            reportItems.Add(err);
                        }
                    }

                    if (reportItems.Any())
                    {
                        tmp.AddRange(reportItems);
                    }
                }
            }

            if (id >= tmp.Count())
            {
                return string.Empty;
            }

            return tmp[id].AttendancePeriod.Name;
        }

        /// <summary>
        /// Days with a Delay or EarlyExit add their start date without a duplicate check.
        /// Registration-on-day-off dates are added only when not already listed.
        /// </summary>
        public IList<DateTime> GetWarningDates()
        {
            var warningDates = new List<DateTime>();

            if (WorkDaysEventsAssigneDictionary == null)
                return warningDates;

            foreach (var day in WorkDaysEventsAssigneDictionary.Keys)
            {
                if (day.Delay != null || day.EarlyExit != null)
                {
                    warningDates.Add(day.StartDateTime.Date);
                }
                if (day.RegistrationsOnDayOff != null && day.RegistrationsOnDayOff.Any())
                {
                    foreach (var err in day.RegistrationsOnDayOff)
                    {
                        if (!warningDates.Contains(err.InDateTime.Date))
                        {
                            warningDates.Add(err.InDateTime.Date);
                        }
                    }
                }
            }

            return warningDates;
        }

        /// <summary>
        /// WorkDay days list any standard error. Other days are listed only when a missing entry or
        /// exit is recorded without the combined entry-and-exit error.
        /// </summary>
        public IList<DateTime> GetErrorDates()
        {
            var warningDates = new List<DateTime>();

            if (WorkDaysEventsAssigneDictionary == null)
                return warningDates;

            foreach (var day in WorkDaysEventsAssigneDictionary.Keys)
            {
                if (day.ListStandardErrors != null && day.ListStandardErrors.Any())
                {
                    if (day.WorkDayDef.WorkDayType == TaWorkDayType.WorkDay)
                    {
                        warningDates.Add(day.StartDateTime.Date);
                    }
                    else
                    {
                        var tmpCnt = day.ListStandardErrors.Count(x => x.ErrorCode == TaErrorCode.TaMissingEntry) > 0;
                        var tmpCnt2 = day.ListStandardErrors.Count(x => x.ErrorCode == TaErrorCode.TaMissingExit) > 0;
                        var tmpCnt3 = day.ListStandardErrors.Count(x => x.ErrorCode == TaErrorCode.TaMissingEntryandExit) > 0;

                        if (tmpCnt || tmpCnt2)
                        {
                            if (!tmpCnt3)
                            {
                                warningDates.Add(day.StartDateTime.Date);
                            }
                        }
                    }
                }
            }

            return warningDates;
        }

        #endregion
    }
}
