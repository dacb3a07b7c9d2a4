/*
 * Turns a work period's raw clock events into per-day and whole-period time sums, then answers
 * queries on those results. CalculateAll must run first: it drops deleted events, ties each event
 * to a work day, maps events to attendance items, and has a per-day history object compute those
 * items. It then rolls the items up into day sums and period sums. All steps share state through
 * WorkPeriod, the day-to-items dictionary and the work days themselves, and later steps read what
 * earlier ones wrote. The public getters only read these stored results; most of them fall back to
 * zero when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ixledor.TimeAndAttendance.BusinessLogic.Interfaces;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.Rules;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.DataService;
using Dratara.TimeAndAttendance.Tools;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Engine
{
    public class TaWorkHistoryEngine : ITaWorkHistory
    {

        #region properties

        /// <summary>
        /// Filled by CalculateAllDays with one event type per distinct EventCode across all
        /// remaining events, the first of each code kept.
        /// </summary>
        private List<TaEventType> _eventTypes;
        /// <summary>
        /// Holds the input events and holidays, and receives GlobalSumRecord and AttendancesSums.
        /// Must be set and have a non-null EventsList before CalculateAll.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        /// <summary>
        /// Keys are the period's work days. Each key must map to a list before CalculateAll,
        /// because new items are appended to it. CalculateAllDays then replaces the whole
        /// dictionary with the computed items per day, which the per-date getters read.
        /// </summary>
        public Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> WorkDaysEventsAssigneDictionary { get; set; }
        /// <summary>
        /// Attendance types, matched to events through BeginEventId and looked up later by
        /// AttendanceTypeId and by Code.
        /// </summary>
        public List<TaAttendancePeriod> AttendanceTypesList { get; set; }

        #endregion properties

        #region public methods

        /// <summary>
        /// The order is required: conversion needs the assignments, and the two global sums read
        /// the DaySums and AttendancesSums that CalculateAllDays stores on each work day.
        /// </summary>
        public void CalculateAll()
        {
            InitializeEvents();
            AssignEventsToWorkDays();
            ConvertEventsToAttendancePeriodItems();
            CalculateAllDays();
            CalculateGlobalResultSumRecord();
            CalculateGlobalResultAttendanceSums();
        }

        private void InitializeEvents()
        {
            // OrderBy is a stable sort, so events with equal EventDate keep their input order. The
            // item lists built later therefore follow event time.
            WorkPeriod.EventsList = WorkPeriod.EventsList
                .Where(e => !e.IsDeleted)
                .OrderBy(e => e.EventDate)
                .ToList();
        }

        private void AssignEventsToWorkDays()
        {
            // With no events or no work days nothing is assigned, and the work days'
            // EventsAssigned lists are left as they were.
            if (WorkPeriod.EventsList.Any() && WorkDaysEventsAssigneDictionary.Keys.Any())
            {
                // Range matching runs first, so only events that no day's definition range covered
                // fall through to the calendar-date match.
                AssignEventsByRangeDefinition();
                AssignEventsOutOfDefinition();
            }
        }

        /// <summary>
        /// Gives each still-unassigned event to the work day whose StartDateTime equals that
        /// event's calendar date at midnight, and flags it out of range. A day whose StartDateTime
        /// carries a time of day never matches here. An event with no such day stays unassigned and
        /// is dropped by the conversion.
        /// </summary>
        private void AssignEventsOutOfDefinition()
        {
            var workdays = WorkDaysEventsAssigneDictionary.Keys.ToList();
            foreach (var evt in WorkPeriod.EventsList.Where(e => !e.Assigned).ToList())
            {
                var workDay = workdays.FirstOrDefault(d => d.StartDateTime == (new DateTime(evt.EventDate.Year, evt.EventDate.Month, evt.EventDate.Day)));
                if (workDay != null)
                {
                    evt.AssignedTo = workDay;
                    evt.Assigned = true;
                    evt.OutOfDefRange = true;
                }
            }
        }

        private void AssignEventsByRangeDefinition()
        {
            foreach (var workDay in WorkDaysEventsAssigneDictionary.Keys.ToList())
            {
                // Each day gets a fresh list, which ConvertEventsToAttendancePeriodItems fills
                // with the events that produced items.
                workDay.EventsAssigned = new List<TaEvent>();
                var assignments =
                    WorkPeriod.EventsList.Where(evt => evt.EventDate >= workDay.WorkDayDef.CurrentDayDefBegin && evt.EventDate <= workDay.WorkDayDef.CurrentDayDefEnd).ToList();
                if (assignments.Any())
                {
                    foreach (var e in assignments)
                    {
                        e.AssignedTo = workDay;
                        e.Assigned = true;
                    }
                }
            }
        }

        private void ConvertEventsToAttendancePeriodItems()
        {
            if (WorkPeriod.EventsList != null)
            {
                foreach (var evt in WorkPeriod.EventsList)
                {
                    var workDay = evt.AssignedTo;
                    if (workDay != null)
                    {
                        // Events whose type has no attendance type are skipped. They appear
                        // neither in the day's item list nor in EventsAssigned.
                        var attendance = MapEventToAttendancePeriodItem(evt, workDay.WorkDayDef.DayDefinitionId);
                        if (attendance != null)
                        {
                          
                            // The day is a dictionary key because AssignedTo is only ever set from
                            // the keys. Items are appended in event-date order behind anything the
                            // list already held.
                            WorkDaysEventsAssigneDictionary[workDay].Add(attendance);
                            workDay.EventsAssigned.Add(evt);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// maps TaEvent to TaAttendancePeriodItem and returns the result
        /// </summary>
        /// <param name="taEvent"></param>
        /// <param name="dayDefId"></param>
        /// <returns></returns>
        private TaAttendancePeriodItem MapEventToAttendancePeriodItem(TaEvent taEvent, int dayDefId)
        {
            // Picks the first attendance type that begins with this event's type id; a null result
            // tells the caller to drop the event.
            var attendanceType = AttendanceTypesList.FirstOrDefault(attendance => attendance != null && attendance.BeginEventId == taEvent.TaType.EventTypeId);
            if (attendanceType == null) return null;
            // AttendancePeriod and AttendancePeriodOriginal point to the same instance taken from
            // AttendanceTypesList, not to copies.
            return new TaAttendancePeriodItem
            {
                StartDate = taEvent.EventDate,
                EventName = taEvent.TaType.EventName,
                ControllerName = taEvent.EventController.Name,
                Edited = taEvent.IsEdited,
                EventId = taEvent.EventID,
                AttendancePeriod = attendanceType,
                AttendancePeriodOriginal = attendanceType,
                IsOutOfDefRange = taEvent.OutOfDefRange
            };
        }

        private void CalculateAllDays()
        {
            var dictionaryResult = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();

            #region Attendances Set

            // get all available and assigned event types in period
            _eventTypes = WorkPeriod.EventsList.Select(s => s.TaType).ToList().DistinctBy(p => p.EventCode).ToList();

            // for each day and event set, attendances calculate
            foreach (KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> setAttsForDay in WorkDaysEventsAssigneDictionary)
            {
                // Runs once for every work day, including days without items, so every day ends up
                // with AttendancesSums and DaySums.
                var workDay = setAttsForDay.Key;
                var dayEvents = setAttsForDay.Value;
                // Sets the event type on each item's attendance type before the day history is
                // built from these items.
                dayEvents = AddEventTypeToAttendancePeriodItem(dayEvents);
                var workDayHistory = SingleDayWorkHistoryFactory.Create(workDay, dayEvents, WorkPeriod.Holidays);
                var resultAttendanceDayEventItems = workDayHistory.GetAttendancePeriodItems().ToList();
                // When this flag is false, items flagged out of range are dropped before summing,
                // so they count in neither the day sums nor the period sums.
                if (!WorkPeriod.ShowEnevtsUnderRangeDefinition)
                {
                    resultAttendanceDayEventItems = resultAttendanceDayEventItems.Where(item => item.IsOutOfDefRange == false).ToList();
                }
                workDay.AttendancesSums = CalculateWorkDayAttendancePeriodSums(workDay, resultAttendanceDayEventItems);
                // Must follow the assignment above, because the day sum adds up the
                // AttendancesSums just stored on the day.
                CalculateGlobalSumForWorkDay(workDay);
                dictionaryResult.Add(workDay, resultAttendanceDayEventItems);
            }

            #endregion

            // The dictionary now holds the computed items, not the mapped input items, for every
            // later reader.
            WorkDaysEventsAssigneDictionary = dictionaryResult;
        }

        private List<TaAttendancePeriodItem> AddEventTypeToAttendancePeriodItem(
            List<TaAttendancePeriodItem> workAttendancePeriodItems)
        {
            // Returns a new list holding the same item objects; an empty input gives an empty
            // list.
            var result = new List<TaAttendancePeriodItem>();
            if (!workAttendancePeriodItems.Any())
            {
                return result;
            }

            foreach (var attendancePeriod in workAttendancePeriodItems)
            {
                var eventOfEvntItem = WorkPeriod.EventsList.FirstOrDefault(e => e.EventID == attendancePeriod.EventId);
                if (eventOfEvntItem != null)
                {
                    // AttendancePeriod is the shared instance from AttendanceTypesList, so this
                    // sets TaEventType on that attendance type itself. Items of the same type
                    // overwrite one another's value.
                    attendancePeriod.AttendancePeriod.TaEventType = eventOfEvntItem.TaType;
                }

                result.Add(attendancePeriod);
            }

            return result;
        }

        private List<TaSumResultRecord> CalculateWorkDayAttendancePeriodSums(TaWorkDay workDay,
            IList<TaAttendancePeriodItem> dayAttendancePeriodItems)
        {
            // Produces one record per attendance type present on the day, and an empty list for a
            // day without items. Every record carries the full day norm as CalendarTimePeriod; a
            // day with an 8h norm and two types yields two records of 8h each. AttendanceType
            // stays null when the id is not in AttendanceTypesList.
            var results = dayAttendancePeriodItems.GroupBy(item => item.AttendancePeriod.AttendanceTypeId)
                .Select(attGroup => new TaSumResultRecord
                {
                    AttendanceType = AttendanceTypesList.Find(att => att.AttendanceTypeId == attGroup.Key),
                    CalendarTimePeriod = workDay.WorkDayDef.WorkHoursNorm, 
                    TimePeriod = attGroup.Sum(item => item.TimePeriod), 
                    CalcTimePeriod = attGroup.Sum(item => item.CalcTimePeriod), 
                    Delays = attGroup.Sum(item => item.LateComings), 
                    EarlierExits = attGroup.Sum(item => item.EarlierExits), 
                    NightHours = attGroup.Sum(item => item.NightPeriods),
                    Overtime = attGroup.Sum(item => item.Overtime), 
                    SunAndHolidaysToWorkTime = attGroup.Sum(item => item.SunAndHolidaysPeriods), 
                    SunAndHolidaysTotal = attGroup.Sum(item => item.SunAndHolidaysPeriodsTotal)

                }).ToList();

            return results;
        }

        private void CalculateGlobalSumForWorkDay(TaWorkDay workDay)
        {
            // Adds up every per-type record of the day. CalendarTimePeriod is the day's norm,
            // taken once however many types the day has; a day with no items gets the norm and
            // all other sums zero.
            workDay.DaySums = new TaSumResultRecord {AttendanceType = new TaAttendancePeriod {Name = "Global Day Sum"}, CalendarTimePeriod = workDay.WorkDayDef.WorkHoursNorm}; // init
            foreach (var attendancesSum in workDay.AttendancesSums)
            {
                workDay.DaySums.CalcTimePeriod += attendancesSum.CalcTimePeriod;
                workDay.DaySums.TimePeriod += attendancesSum.TimePeriod;
                workDay.DaySums.Delays += attendancesSum.Delays;
                workDay.DaySums.EarlierExits += attendancesSum.EarlierExits;
                workDay.DaySums.Overtime += attendancesSum.Overtime;
                workDay.DaySums.NightHours += attendancesSum.NightHours;
                workDay.DaySums.SunAndHolidaysToWorkTime += attendancesSum.SunAndHolidaysToWorkTime;
                workDay.DaySums.SunAndHolidaysTotal += attendancesSum.SunAndHolidaysTotal;
            }
        }

        private void CalculateGlobalResultSumRecord()
        {
            // Reads the DaySums that CalculateAllDays set on every key.
            var daySums = WorkDaysEventsAssigneDictionary.Keys.Select(s => s.DaySums).ToList();

            // CalendarTimePeriod adds the norm of every day once; five days with an 8h norm give
            // 40h. No AttendanceType is set on this record.
            var globalSumRecord = new TaSumResultRecord
            {
                CalendarTimePeriod = daySums.Sum(item => item.CalendarTimePeriod),
                TimePeriod = daySums.Sum(item => item.TimePeriod),
                CalcTimePeriod = daySums.Sum(item => item.CalcTimePeriod),
                Delays = daySums.Sum(item => item.Delays),
                EarlierExits = daySums.Sum(item => item.EarlierExits),
                Overtime = daySums.Sum(item => item.Overtime),
                NightHours = daySums.Sum(item => item.NightHours),
                SunAndHolidaysToWorkTime = daySums.Sum(item => item.SunAndHolidaysToWorkTime),
                SunAndHolidaysTotal = daySums.Sum(item => item.SunAndHolidaysTotal),
            };

            WorkPeriod.GlobalSumRecord = globalSumRecord;
        }

        private void CalculateGlobalResultAttendanceSums()
        {
            // group by attendancetype-id
            var workResults =
                WorkDaysEventsAssigneDictionary.Keys.SelectMany(s => s.AttendancesSums).ToList()
                    .GroupBy(item => item.AttendanceType.AttendanceTypeId)
                    .Select(attGroup => new TaSumResultRecord
                    {
                        AttendanceType = AttendanceTypesList.Find(att => att.AttendanceTypeId == attGroup.Key),
                        CalendarTimePeriod = attGroup.Sum(item => item.CalendarTimePeriod), 
                        TimePeriod = attGroup.Sum(item => item.TimePeriod), 
                        CalcTimePeriod = attGroup.Sum(item => item.CalcTimePeriod), 
                        Delays = attGroup.Sum(item => item.Delays), 
                        EarlierExits = attGroup.Sum(item => item.EarlierExits), 
                        NightHours = attGroup.Sum(item => item.NightHours),
                        Overtime = attGroup.Sum(item => item.Overtime), 
                        SunAndHolidaysToWorkTime = attGroup.Sum(item => item.SunAndHolidaysToWorkTime), 
                        SunAndHolidaysTotal = attGroup.Sum(item => item.SunAndHolidaysTotal)
                    });
            // The grouped query is lazy, so it is evaluated here, once, into the stored list.
            WorkPeriod.AttendancesSums = workResults.ToList();
        }

        /// <summary>
        /// get Overall Calc Time
        /// Sum von "Arbeit (Brutto)" und "Sonntag+Feiertag Arbeitszeit"
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetCalcTimePeriod()
        {
            // The null-conditional chain lets this and the next two getters return zero before
            // CalculateAll has set GlobalSumRecord.
            return WorkPeriod?.GlobalSumRecord?.CalcTimePeriod ?? TimeSpan.Zero;
        }

        /// <summary>
        /// get Overall Time (ohne Sonntag+Feiertage, Ueberstunden)
        /// "Ohne Ueberstd. + ohne Sonntag+Feiertage"
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetTimePeriod()
        {
            return WorkPeriod?.GlobalSumRecord?.TimePeriod ?? TimeSpan.Zero;
        }

        public TimeSpan GetCalendarTime()
        {
            return WorkPeriod?.GlobalSumRecord?.CalendarTimePeriod ?? TimeSpan.Zero;
        }

        /// <summary>
        /// get overall overtime in period
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetOvertimesSum()
        {
            // Dereferences GlobalSumRecord directly, so CalculateAll must have run; the same holds
            // for the other whole-period getters without '?.'.
            return WorkPeriod.GlobalSumRecord.Overtime;
        }

        /// <summary>
        /// get overtimes on special date
        /// </summary>
        /// <param name="workDayDate"></param>
        /// <returns></returns>
        public TimeSpan GetOvertimesSumForDate(DateTime workDayDate)
        {
            // Uses the day's DaySums; yields zero when no work day has this date.
            return GetWorkDayByDate(workDayDate)?.DaySums?.Overtime ?? TimeSpan.Zero;
        }

        /// <summary>
        /// get total value of special attendance type in time period
        /// </summary>
        /// <param name="attendanceCode"></param>
        /// <returns></returns>
        public TimeSpan GetAttendanceSumCalcTimePeriod(string attendanceCode)
        {
            // Zero when the code is not a known attendance type, when period sums are missing, or
            // when that type never occurred.
            return GetTaSumResultByAttendanceCode(attendanceCode)?.CalcTimePeriod ?? TimeSpan.Zero;
        }

        public TimeSpan GetAttendanceSumCalcTimePeriodForDate(string attendanceCode, DateTime workDayDate)
        {
            // Same as above, but read from the matching day's per-type records.
            return GetTaSumResultByAttendanceCode(attendanceCode, workDayDate)?.CalcTimePeriod ?? TimeSpan.Zero;
        }

        /// <summary>
        /// total value of special attendance type in time period
        /// </summary>
        /// <param name="attendanceCode"></param>
        /// <returns></returns>
        public TimeSpan GetAttendanceSumTimePeriod(string attendanceCode)
        {
            return GetTaSumResultByAttendanceCode(attendanceCode)?.TimePeriod ?? TimeSpan.Zero;
        }

        public TimeSpan GetAttendanceSumTimePeriodForDate(string attendanceCode, DateTime workDayDate)
        {
            return GetTaSumResultByAttendanceCode(attendanceCode, workDayDate)?.TimePeriod ?? TimeSpan.Zero;
        }

        /// <summary>
        /// Wieviel Abwesenheitstage (z.B.: Krankenstand)
        /// get the number of days with given absence attendance for the whole period
        /// </summary>
        /// <returns></returns>
        public int GetHowManyAbsenceDays(string attendanceCode)
        {
            // Counts absence entries, so two entries with this code on the same date count as two
            // days. Null Absences gives 0.
            var datesOfAbsence = WorkPeriod?.Absences?.Where(absence => absence.AttendanceType.Code == attendanceCode).ToList();
            return (datesOfAbsence == null)
                ? 0
                : datesOfAbsence.Count;
        }

        /// <summary>
        /// Summary hours of absence
        /// Wieviel Stunden Abwesenheit (z.B.: Krankenstand)
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetHowManyAbsenceHours(string attendanceCode)
        {
            // AbsenceDate is taken with its time of day, but it is compared against the date part
            // of WorkDayDate. So only absences stored at midnight match a day.
            var datesOfAbsence = WorkPeriod?.Absences?.Where(absence => absence.AttendanceType.Code == attendanceCode)
                .Select(s => s.AbsenceDate)
                .ToList();
            return (datesOfAbsence == null)
                ? TimeSpan.Zero
                : WorkDaysEventsAssigneDictionary.Keys.Where(d => datesOfAbsence.Contains(d.WorkDayDef.WorkDayDate.Date))
                        .Sum(day => day.WorkDayDef.WorkHoursNorm);
        }

        /// <summary>
        /// Info text which explains the status of each day
        /// </summary>
        /// <param name="workDayDate"></param>
        /// <returns></returns>
        public string GetCommentForDate(DateTime workDayDate)
        {
            return "";
        }

        /// <summary>
        /// how many absences of absence type parameter has the day
        /// </summary>
        /// <param name="attendanceCode"></param>
        /// <param name="workDayDate"></param>
        /// <returns></returns>
        public int GetHowManyAbsencesOnDate(string attendanceCode, DateTime workDayDate)
        {
            // Null or empty Absences gives 0 without searching.
            if (WorkPeriod?.Absences == null || !WorkPeriod.Absences.Any())
            {
                return 0;
            }

            var absence =
                WorkPeriod.Absences.FirstOrDefault(a => ((a.AttendanceType.Code == attendanceCode) && (a.AbsenceDate.Date.Equals(workDayDate.Date))));
            // Yields at most 1, even if several matching absences fall on the date.
            return absence != null ? 1 : 0;
        }

        /// <summary>
        /// get hours of total absence time of parameter absence attendance code
        /// </summary>
        /// <param name="attendanceCode"></param>
        /// <param name="workDayDate"></param>
        /// <returns></returns>
        public TimeSpan GetHowManyAbsenceHours(string attendanceCode, DateTime workDayDate)
        {
            if (WorkPeriod?.Absences == null || !WorkPeriod.Absences.Any())
            {
                return TimeSpan.Zero;
            }

            // Matches on code and calendar date, ignoring the time of day.
            var absenceOfDate = WorkPeriod.Absences.FirstOrDefault(a => ((a.AttendanceType.Code == attendanceCode) && (a.AbsenceDate.Date.Equals(workDayDate.Date))));
            if (absenceOfDate == null)
            {
                return TimeSpan.Zero;
            }

            // The result is the norm of the work day on that date, or zero when no work day has
            // that date.
            return WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(d => d.WorkDayDef.WorkDayDate.Date == absenceOfDate.AbsenceDate)?.WorkDayDef?.WorkHoursNorm ?? TimeSpan.Zero;
        }

        /// <summary>
        /// gets all earlier exits for presence attendance type
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetEarlierExits()
        {
            return WorkPeriod.GlobalSumRecord.EarlierExits;
        }

        /// <summary>
        /// Vorzeitiges Arbeitsende
        /// gets earler exits on special date 
        /// </summary>
        /// <param name="workDayDate"></param>
        /// <returns></returns>
        public TimeSpan GetEarlierExits(DateTime workDayDate)
        {
            return GetWorkDayByDate(workDayDate)?.DaySums?.EarlierExits ?? TimeSpan.Zero;
        }

        /// <summary>
        /// Beginn display 
        /// Erstes Kommen in der Gleitzeit
        /// gets the first entry of events, for the day
        /// </summary>
        /// <param name="workDayDate"></param>
        /// <returns></returns>
        public TimeSpan GetFirstEntry(DateTime workDayDate)
        {
            // Reads the computed items left by CalculateAllDays. When no day has this date, the
            // default pair's Value is null, which the next check handles.
            var setEventsDictionary = WorkDaysEventsAssigneDictionary.FirstOrDefault(
                a => a.Key.WorkDayDef.WorkDayDate.Date == workDayDate.Date).Value;

            if ((setEventsDictionary == null) || !setEventsDictionary.Any())
            {
                return TimeSpan.Zero;
            }
            // Takes the first entry item in the list's order and converts its StartDate with
            // ToTimeSpan. Zero when the day has no entry item.
            var firstEntryOfDate = setEventsDictionary.FirstOrDefault(p => p.IsEntry());
            return firstEntryOfDate?.StartDate.ToTimeSpan() ?? TimeSpan.Zero;
        }

        /// <summary>
        /// Verspätung
        /// Laut im 1-Vertrag "umgehende Anzeige"
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetDelays()
        {
            return WorkPeriod.GlobalSumRecord.Delays;
        }

        /// <summary>
        /// gets the night time period
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetNightTime()
        {
            return WorkPeriod.GlobalSumRecord.NightHours;
        }

        /// <summary>
        /// gets the night time period on special workday
        /// </summary>
        /// <param name="workDayDate"></param>
        /// <returns></returns>
        public TimeSpan GetNightTimeForDate(DateTime workDayDate)
        {
            return GetWorkDayByDate(workDayDate)?.DaySums?.NightHours ?? TimeSpan.Zero;
        }

        /// <summary>
        /// Sonntags- und Feiertagsarbeit (inkl Feiertag)
        /// gets the hours of sunday or holiday work
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetSunAndHolidays()
        {
            return WorkPeriod.GlobalSumRecord.SunAndHolidaysToWorkTime;
        }

        /// <summary>
        /// gets the hours of sunday or holiday work in given time period
        /// </summary>
        /// <param name="workDayDate"></param>
        /// <returns></returns>
        public TimeSpan GetSundayAndHolidaysForDate(DateTime workDayDate)
        {
            return GetWorkDayByDate(workDayDate)?.DaySums?.SunAndHolidaysToWorkTime ?? TimeSpan.Zero;
        }

        public TimeSpan GetSunAndHolidaysTotal()
        {
            return WorkPeriod.GlobalSumRecord.SunAndHolidaysTotal;
        }

        /// <summary>
        /// gets complete hours of sunday or holido work, complete including eg worktime
        /// </summary>
        /// <param name="workDayDate"></param>
        /// <returns></returns>
        public TimeSpan GetSundaysAndHolidaysTotalForDate(DateTime workDayDate)
        {
            return GetWorkDayByDate(workDayDate)?.DaySums?.SunAndHolidaysTotal ?? TimeSpan.Zero;
        }

        /// <summary>
        /// gets all dates warnings occurred
        /// 1. violate minimum work time (6h)
        /// 2. violate minimum break time
        /// 3. exceed maximal work time
        /// </summary>
        /// <returns></returns>
        public IList<DateTime> GetWarningDates()
        {
            var result = new List<DateTime>();
            // Null only when the dictionary itself is null; then an empty list is returned.
            if (WorkDaysEventsAssigneDictionary?.Keys == null)
            {
                return result;
            }

            // Adds the date of each day that has a Delay or an EarlyExit set.
            var warnings = WorkDaysEventsAssigneDictionary?.Keys?.Where(workDay => (workDay.Delay != null) || (workDay.EarlyExit != null)).Select(s => s.StartDateTime.Date);
            result.AddRange(warnings);

            // Adds the InDateTime date of each registration on a day off, skipping registration
            // dates already among the warning dates.
            var errorDates = WorkDaysEventsAssigneDictionary?.Keys?
                .Where(workDay => (workDay.RegistrationsOnDayOff != null) && (workDay.RegistrationsOnDayOff.Any())).SelectMany(s => s.RegistrationsOnDayOff)
                .Where(d => !result.Contains(d.InDateTime.Date)).Select(r => r.InDateTime.Date);
            result.AddRange(errorDates);

            return result;
        }

        /// <summary>
        /// gets all day with errors
        /// 1. violate maximum continuous working time of 6h
        /// 2. anyway violate minimum break time
        /// 3. complete minuses day e.g.: time switches between of day
        /// </summary>
        /// <returns></returns>
        public IList<DateTime> GetErrorDates()
        {
            // Yields one date per error entry, so a day with several errors appears several times.
            // An empty list is returned when the dictionary is null.
            return WorkDaysEventsAssigneDictionary?.Keys?
                       .Where(e => (e.ListStandardErrors != null) && (e.ListStandardErrors.Any()))
                       .SelectMany(s => s.ListStandardErrors)
                       .Select(s => s.InDateTime.Date).ToList() ?? new List<DateTime>();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Matches on the date part only; with several days on one date, the first one found is
        /// returned.
        /// </summary>
        private TaWorkDay GetWorkDayByDate(DateTime workDayDate)
        {
            return WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(d => d.WorkDayDef.WorkDayDate.Date == workDayDate.Date);
        }

        private TaSumResultRecord GetTaSumResultByAttendanceCode(string attendanceCode)
        {
            // Null unless the code exists in AttendanceTypesList and the period sums were
            // computed. Otherwise it returns the first period record whose type has that code.
            return AttendanceTypesList.FirstOrDefault(att => att.Code == attendanceCode) == null || WorkPeriod?.AttendancesSums == null ? null : WorkPeriod.AttendancesSums.FirstOrDefault(f => f.AttendanceType.Code == attendanceCode);
        }

        private TaSumResultRecord GetTaSumResultByAttendanceCode(string attendanceCode, DateTime workDayDate)
        {
            // Null is returned when the code is unknown, when no work day has the date, or when
            // that day has no record for the code.
            var actAttendanceType = AttendanceTypesList.FirstOrDefault(att => att.Code == attendanceCode);
            var workDay = GetWorkDayByDate(workDayDate);
            var actTaSumResultRecord = workDay?.AttendancesSums.FirstOrDefault(i => i.AttendanceType.Code == attendanceCode);
            return actAttendanceType == null || workDay?.AttendancesSums == null || actTaSumResultRecord == null ? null : actTaSumResultRecord;
        }

        #endregion
    }
}
