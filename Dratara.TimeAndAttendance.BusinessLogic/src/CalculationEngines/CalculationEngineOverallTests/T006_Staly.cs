/*
 * Builds one employee's day schedule, a full catalogue of attendance and absence types, and four
 * entry and exit punches, then runs the calculation engine over them and checks each total it
 * reports for the tested day. SetupEmployee fills every private field and SetupTest wraps those
 * fields into a new TaWorkPeriod. Each test calls the two in that order, passes WorkPeriod to
 * CalculateWorkResults, and reads one result back through WorkHistory. The engine is created once
 * in the constructor and shared by the tests, while the input is rebuilt for every test. Every
 * expected value follows from an entry at 6:52:10 and an exit at 14:20:40, set against a
 * 7:00–15:00 schedule with an eight-hour norm.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit runs all tests of this fixture on one instance by default, so CalculationEngine and
    /// WorkPeriod carry over from test to test. The tests stay independent of each other's input
    /// because each one rebuilds all fields before calculating.
    /// </summary>
    [TestFixture]
    public class T006_Staly
    {
        /// <summary>
        /// Every punch refers back to this same object through AnEmployee, and its calendar holds
        /// the only day definition, so SetupEmployee creates it before the events.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// _fromDateTime and _toDateTime hold the same midnight, so the range under test is one
        /// calendar day; SetupTest widens it by a day on each side.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        /// <summary>
        /// Absences, holidays and type pairs are set to empty lists in SetupEmployee, so the engine
        /// receives empty collections for them, not null.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Filled by setupAttendanceTypes; the PR and PP entries carry BeginEventCode 0 and 16, the
        /// same EventCode values the entry and exit punches use.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Each test writes into the engine with CalculateWorkResults and only afterwards reads its
        /// state back through WorkHistory, so results depend on that call order.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input handed to the engine; SetupTest replaces it with a new object each time it runs.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        public T006_Staly()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }


        /// <summary>
        /// Copies the field values as they stand into a new work period, so SetupEmployee must run
        /// first; otherwise the lists are null on the first call, or they are the ones built by the
        /// last SetupEmployee call.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The period runs from midnight of the previous day to midnight after the tested day,
            // 48 hours. That span takes in the previous day's pair of punches as well as the
            // tested day's, although only the tested day has a calendar definition.
            WorkPeriod = new TaWorkPeriod()
            {
              Employee = _employee,
              FromDateTime = _fromDateTime.AddDays(-1),
              ToDateTime = _toDateTime.AddDays(1),
              Holidays = _holidays,
              EventsList = _events,
              Absences = _absences,
              AttendanceTypes = _attendancetypes,
              AttendanceTypesPairs = _attendanceTypesPairs
            };
        }

        /// <summary>
        /// Runs the same two steps, in the same order, that every test runs for itself.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }


        /// <summary>
        /// Replaces the catalogue with a new list on each call. Period entries are opened by a
        /// punch and carry a BeginEventId and BeginEventCode; Day entries carry -1 in both and are
        /// marked Absence. Ids 1 to 33 each appear once, but the list is not in id order.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();

            // BeginEventId 1 and BeginEventCode 0 equal the EventTypeId and EventCode of the entry
            // punches; the work-time attendance test reads its total back under this code.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 1,
                Code = "PR",
                Name = "Praca",
                ShortName = "",
                Color = -4207141,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 1,
                BeginEventCode = 0,
                PredefinedCode = "PR",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            // BeginEventId 2 and BeginEventCode 16 equal those of the exit punches; unlike PR,
            // ToWorkTime is false.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 2,
                Code = "PP",
                Name = "Poza pracą",
                ShortName = "",
                Color = -1286,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 2,
                BeginEventCode = 16,
                PredefinedCode = "PP",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            // No punch in this file carries event code 17 or any later period code, so this and
            // the following period types are present in the catalogue without being named by any
            // event.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 3,
                Code = "WS",
                Name = "Wyjście służbowe",
                ShortName = "",
                Color = -4565549,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 3,
                BeginEventCode = 17,
                PredefinedCode = "WS",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            // IsBreak is true while ToWorkTime stays true.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 4,
                Code = "SN",
                Name = "Śniadanie",
                ShortName = "",
                Color = -10496,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 4,
                BeginEventCode = 18,
                PredefinedCode = "SN",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = true,
                AttendanceType = AdditionalsType.Attendace
            });
            // Both IsBreak true and ToWorkTime false, unlike SN just above.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 5,
                Code = "PO",
                Name = "Przerwa obiadowa",
                ShortName = "",
                Color = -2448096,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 5,
                BeginEventCode = 19,
                PredefinedCode = "PO",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = true,
                AttendanceType = AdditionalsType.Attendace
            });
            // Id 6 takes BeginEventId 11, so from here on ids and BeginEventIds no longer match;
            // no two period types share a BeginEventId or a BeginEventCode.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 6,
                Code = "ZP",
                Name = "Zwolnienie się pracownika",
                ShortName = "",
                Color = -38476,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 11,
                BeginEventCode = 25,
                PredefinedCode = "ZP",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 7,
                Code = "DYZ",
                Name = "Dyżur",
                ShortName = "",
                Color = -6987,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 12,
                BeginEventCode = 26,
                PredefinedCode = "DYZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            // BeginEventCode 150 lies outside the 16–26, 36–37 and 101–105 ranges used by the
            // other period types.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 8,
                Code = "WSZ",
                Name = "Wyjście służbowe z automatycznym zamknięciem",
                ShortName = "",
                Color = -2252579,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 18,
                BeginEventCode = 150,
                PredefinedCode = "WSZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 9,
                Code = "US1",
                Name = "Użytkownika1",
                ShortName = "",
                Color = -11861886,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 13,
                BeginEventCode = 101,
                PredefinedCode = "US1",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            // Of the user-defined US1–US5 entries, only this one has IsBreak set.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 10,
                Code = "US2",
                Name = "Przerwa na karmienie",
                ShortName = "",
                Color = -989556,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 14,
                BeginEventCode = 102,
                PredefinedCode = "US2",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = true,
                AttendanceType = AdditionalsType.Attendace
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 11,
                Code = "US3",
                Name = "Użytkownika3",
                ShortName = "",
                Color = -3851,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 15,
                BeginEventCode = 103,
                PredefinedCode = "US3",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 12,
                Code = "US4",
                Name = "Użytkownika4",
                ShortName = "",
                Color = -1015680,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 16,
                BeginEventCode = 104,
                PredefinedCode = "US4",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 13,
                Code = "US5",
                Name = "Przerwa ",
                ShortName = "",
                Color = -329006,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 17,
                BeginEventCode = 105,
                PredefinedCode = "US5",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            // Ids 31 and 32 come before 26–30 in the list, so list position does not follow the
            // id.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 31,
                Code = "PNP",
                Name = "Przerwa na papierosa",
                ShortName = "",
                Color = -5658199,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 22,
                BeginEventCode = 36,
                PredefinedCode = "PNP",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 32,
                Code = "P15",
                Name = "Przerwa do 15 min",
                ShortName = "",
                Color = -4684277,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 23,
                BeginEventCode = 37,
                PredefinedCode = "P15",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            // First of the five types marked Overtime; the N1–N5 tests read their sums by these
            // codes and each expects zero, and the present time of 7:28 does not reach the 8-hour
            // WorkHoursNorm.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 26,
                Code = "N1",
                Name = "Nadgodziny 50%",
                ShortName = "",
                Color = -657931,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 6,
                BeginEventCode = 20,
                PredefinedCode = "N1",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Overtime
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 27,
                Code = "N2",
                Name = "Nadgodziny 100%",
                ShortName = "",
                Color = -1842205,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 7,
                BeginEventCode = 21,
                PredefinedCode = "N2",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Overtime
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 28,
                Code = "N3",
                Name = "Nadgodziny 3",
                ShortName = "",
                Color = -3618616,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 8,
                BeginEventCode = 22,
                PredefinedCode = "N3",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Overtime
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 29,
                Code = "N4",
                Name = "Nadgodziny 4",
                ShortName = "",
                Color = -9605779,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 9,
                BeginEventCode = 23,
                PredefinedCode = "N4",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Overtime
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 30,
                Code = "N5",
                Name = "Nadgodziny 5",
                ShortName = "",
                Color = -5526613,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 10,
                BeginEventCode = 24,
                PredefinedCode = "N5",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Overtime
            });
            // Day-type entries begin here: PeriodType Day, -1 in both begin fields, marked
            // Absence; none is referenced by _absences, which stays empty.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 14,
                Code = "NN",
                Name = "Nieobecność nieusprawiedliwiona",
                ShortName = "",
                Color = -16777216,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "NN",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            // Differs from NN only in ToWorkTime being true, besides its id, codes, name and
            // color.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 15,
                Code = "NU",
                Name = "Nieobecność usprawiedliwiona",
                ShortName = "",
                Color = -1468806,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "NU",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 16,
                Code = "DE",
                Name = "Delegacja",
                ShortName = "",
                Color = -12042869,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "DE",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            // First entry with Holiday set to true.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 17,
                Code = "ONC",
                Name = "Opieka nad członkiem rodziny",
                ShortName = "",
                Color = -3308225,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "ONC",
                ToWorkTime = true,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 18,
                Code = "KR",
                Name = "Krwiodastwo",
                ShortName = "",
                Color = -16777216,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "KR",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 19,
                Code = "UW",
                Name = "Urlop wypoczynkowy",
                ShortName = "",
                Color = -12799119,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "UW",
                ToWorkTime = true,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 20,
                Code = "UWZ",
                Name = "Urlop na żądanie",
                ShortName = "",
                Color = -8355840,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "UWZ",
                ToWorkTime = true,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 21,
                Code = "UM",
                Name = "Urlop macierzyński",
                ShortName = "",
                Color = -14634326,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "UM",
                ToWorkTime = true,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 22,
                Code = "UT",
                Name = "Urlop tacierzyński",
                ShortName = "",
                Color = -10510688,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "UT",
                ToWorkTime = true,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 23,
                Code = "UWY",
                Name = "Urlop wychowawczy",
                ShortName = "",
                Color = -13676721,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "UWY",
                ToWorkTime = true,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            // Among the entries with Holiday true, this is the only one with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 24,
                Code = "UB",
                Name = "Urlop bezpłatny",
                ShortName = "",
                Color = -16713062,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "UB",
                ToWorkTime = false,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 25,
                Code = "UO",
                Name = "Urlop okolicznościowy",
                ShortName = "",
                Color = -6632142,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "UO",
                ToWorkTime = true,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            // Id 33, the highest, is added last; Holiday stays false.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 33,
                Code = "CH",
                Name = "Zwolnienie chorobowe",
                ShortName = "",
                Color = -5103070,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "CH",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
        }



        /// <summary>
        /// Rebuilds every private field each time it runs: the employee with a one-day calendar,
        /// the type catalogue, four punches and empty holiday, absence and pair lists.
        /// </summary>
        private void SetupEmployee()
        {
            // Both ends hold the same midnight, the day whose results the tests check.
            _fromDateTime = new DateTime(2013, 1, 8, 0, 0, 0);
            _toDateTime = new DateTime(2013, 1, 8, 0, 0, 0);

            // CalendarDays starts empty and receives its only entry below.
            _employee = new TaEmployee()
            {
                EmployeeId = 2,
                EmployeeTaid = "003",
                LastName = "Mckay",
                FirstName = "Branden",
                Calendar = new TaCalendar()
                {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 2,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // A Fixed workday with a 7:00–15:00 schedule inside a 5:00–17:00 day window; the
            // 8-hour WorkHoursNorm equals EndWork minus StartWork. DelayAfterTime and
            // EarlierExitBeforeTime equal the schedule's start and end, and the night window runs
            // from 22:00 across midnight to 6:00, so NightTimeEnd is earlier in the day than
            // NightTimeBegin.
            var pp = new TaCalendarWorkDayDef()
            {
              WorkDayDate = new DateTime(2013,1,8,0,0,0),
              DayDefinitionId = 2973,
              Code = "DR7",
              Name = "Dzień roboczy 7-15",
              ColorCode = -12490271,
              WorkDayType =    TaWorkDayType.WorkDay,
              WorkingTimeType = TaWorkingTimeType.Fixed,
              DayDefBegin = new DateTime(2000,1,1,5,0,0),
              DayDefEnd = new DateTime(2000,1,1,17,0,0),
              StartWork = new DateTime(2000,1,1,7,0,0),
              EndWork = new DateTime(2000,1,1,15,0,0),
              TimeForExit = 0,
              LaterExitTime = DateTime.MinValue,
              EarlierEntryTime = DateTime.MinValue,
              OvertimeCalcType =  0,
              WorkHoursNorm = new TimeSpan(8, 0, 0),
              NightTimeBegin = new DateTime(2000,1,1,22,0,0),
              NightTimeEnd = new DateTime(2000,1,1,6,0,0),
              NumberOfShifts = 0,
              BegFirstShiftDate = new DateTime(2013,1,8,0,0,0),
              BegEndWorkHour = new DateTime(2000,1,1,5,0,0),
              BeginWorkPrecisionEnabled = false,
              EndWorkPrecisionEnabled = false,
              BeginWorkPresision = 30,
              EndWorkPrecision  = 30,
              BeginWorkMargin = 5,
              EndWorkMargin = 3,
              DelayAfterTime = new DateTime(2000,1,1,7,0,0),
              EarlierExitBeforeTime = new DateTime(2000,1,1,15,0,0),
              SunAndHolidayCountBegin = new DateTime(2013,1,8,5,0,0),
              Breaks = new List<TaAttendanceInterval>(),
              Overtimes = new List<TaAttendanceInterval>(),
              Shifts = new List<TaAttendanceInterval>(),
              ListNormativeMinConstraints = new List<TaConstraint>(),
              ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // The only calendar entry; the previous day's punches fall inside the work period but
            // have no day definition in this calendar.
            _employee.Calendar.CalendarDays.Add(pp);
            // Called here so the catalogue is rebuilt together with the employee and events on
            // every test.
            setupAttendanceTypes();

            // Two punches on the previous day and two on the tested day, each an entry at control
            // point 1 followed by an exit at control point 2.
            _events = new List<TaEvent>();

            // Previous day's entry, at 6:52:50.
            _events.Add(new TaEvent()
            {
                 EventID = 111,
                 AnEmployee = _employee,
                 EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "1", Address = 1, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0},
                 EventDate = new DateTime(2013,1,7,6,52,50),
                 IsDeleted = false,
                 TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}
            });

            // Previous day's exit, 8:14:10 after its entry; the expected totals match the tested
            // day's pair alone, so this pair's time must not be added to them.
            _events.Add(new TaEvent()
            {
                EventID = 130,
                AnEmployee = _employee,
                EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0},
                EventDate = new DateTime(2013,1,7,15,7,00),
                IsDeleted = false,
                TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}
            });

            // Entry at 6:52:10, before StartWork and DelayAfterTime at 7:00, which is why the
            // delay test expects zero.
            _events.Add(new TaEvent()
            {
                EventID = 149,
                AnEmployee = _employee,
                EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "1", Address = 1, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0},
                EventDate = new DateTime(2013,1,8,6,52,10),
                IsDeleted = false,
                TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}
            });

            // Exit at 14:20:40. The expected values match punches taken at whole minutes, 6:52 and
            // 14:20: total 7:28, work time 7:00 to 14:20 = 7:20, early exit 15:00 − 14:20 = 0:40.
            _events.Add(new TaEvent()
            {
                EventID = 158,
                AnEmployee = _employee,
                EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0},
                EventDate = new DateTime(2013,1,8,14,20,40),
                IsDeleted = false,
                TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}
            });

            // Left empty, so no recorded absence, holiday or type pairing takes part in the day.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }


        /// <summary>
        /// Expects 7:20, which matches the time from StartWork at 7:00 to the exit at 14:20; the
        /// eight minutes from 6:52 to 7:00 are not in it.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsWorkTimeOK()
        {
            // SetupEmployee has to run before SetupTest; in the reverse order the period would
            // wrap data left from the previous test.
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // WorkHistory is read only after CalculateWorkResults has run on the period.
            var w = CalculationEngine.WorkHistory();
            // The calculated time is 7:20 here, while GetTimePeriod in the next test returns 7:28;
            // the gap equals the eight minutes between the 6:52 entry and StartWork.
            var wt = w.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(7,20,0), wt);

        }



        /// <summary>
        /// Expects 6:52 to 14:20 = 7:28; the punches' seconds give 7:28:30, so the half minute must
        /// not show in the result.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var w = CalculationEngine.WorkHistory();
            var wt = w.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(7, 28, 0), wt);

        }



        /// <summary>
        /// Same 7:20 as the overall calculated time, so all of it is expected under code PR, the
        /// type whose begin event matches the entry punch.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var w = CalculationEngine.WorkHistory();
            var wt = w.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(7, 20, 0), wt);

        }


        /// <summary>
        /// Both punches, 6:52 and 14:20, lie outside the 22:00–6:00 night window, so zero is
        /// expected.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var w = CalculationEngine.WorkHistory();
            var wt = w.GetNightTime();
            Assert.AreEqual(new TimeSpan(0,0, 0), wt);

        }


        /// <summary>
        /// Expects no overtime: 7:28 of presence stays below the 8-hour WorkHoursNorm and the day
        /// definition's Overtimes list is empty.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();


            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var w = CalculationEngine.WorkHistory();
            var wt = w.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0,0, 0), wt);
        }



        /// <summary>
        /// Reads the sum by code, here the first Overtime type; zero is expected, as for the total
        /// overtime.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();


            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var w = CalculationEngine.WorkHistory();
            var wt = w.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0,0, 0), wt);
        }


        /// <summary>
        /// Same zero check for the next Overtime code.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();


            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var w = CalculationEngine.WorkHistory();
            var wt = w.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), wt);
        }


        /// <summary>
        /// N3 shares the Overtime kind with N1 and N2 and is expected to be zero as well.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();


            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var w = CalculationEngine.WorkHistory();
            var wt = w.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), wt);

        }


        /// <summary>
        /// N4, the fourth Overtime code, also expected to be zero.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();


            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var w = CalculationEngine.WorkHistory();
            var wt = w.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), wt);

        }


        /// <summary>
        /// The last Overtime code; with all five at zero, the sum in the overall overtime test is
        /// zero as well.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var w = CalculationEngine.WorkHistory();
            var wt = w.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), wt);
        }


        /// <summary>
        /// The day is a WorkDay and the holiday list is empty, so no Sunday or holiday time is
        /// expected, although SunAndHolidayCountBegin is set to 5:00 on the tested day.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var w = CalculationEngine.WorkHistory();
            var wt = w.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0,0, 0), wt);
        }

        

        /// <summary>
        /// The entry at 6:52 comes before DelayAfterTime at 7:00, so no delay is expected.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var w = CalculationEngine.WorkHistory();
            var wt = w.GetDelays();
            Assert.AreEqual(new TimeSpan(0,0, 0), wt);
        }


        /// <summary>
        /// EarlierExitBeforeTime 15:00 minus the 14:20 exit gives 0:40; measured with seconds it
        /// would be 0:39:20, so the expected value again matches the exit taken at the whole
        /// minute.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var w = CalculationEngine.WorkHistory();
            var wt = w.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0,40, 0), wt);
        }
    }
}
