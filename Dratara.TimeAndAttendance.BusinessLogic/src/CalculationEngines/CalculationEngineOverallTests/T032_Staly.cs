/*
 * Runs one NUnit scenario through the time-and-attendance calculation engine: a single fixed-shift
 * workday with four punches and one scheduled breakfast break, checked against expected totals.
 * SetupEmployee fills the fields with the employee, the calendar day, the attendance-type
 * catalogue and the events. SetupTest then packs those fields into a TaWorkPeriod, so
 * SetupEmployee must run first. Each test rebuilds all input, calls CalculateWorkResults on the
 * engine and reads the result back through WorkHistory, then asserts one figure. Work time, total
 * time and the PR sum are expected to be nonzero; night, overtime, holiday, delay and early-exit
 * figures are all expected to be zero.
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
    /// NUnit by default creates one instance of this fixture for all its tests, so the engine
    /// created in the constructor is shared between them; the input fields, by contrast, are
    /// rebuilt at the start of every test.
    /// </summary>
    [TestFixture]
    public class T032_Staly
    {
        /// <summary>
        /// The employee under test, whose calendar carries the single day definition the engine
        /// evaluates; filled by SetupEmployee and read by SetupTest.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// First day of the scenario at midnight; SetupTest moves the work period's start one day
        /// earlier than this.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Last day of the scenario at midnight; equal to _fromDateTime here, so the scenario
        /// covers one day before SetupTest widens it.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holiday list handed to the engine; left empty, so no day in the period is a holiday.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events (entries and exits) for the employee, built in SetupEmployee and passed
        /// unchanged into the work period.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absence records for the period; empty, so no absence can contribute to any total.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance, overtime and absence types; the tests later query sums by the
        /// Code values defined in it, such as PR and N1 to N5.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance-type pairings passed to the engine; empty in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Engine under test; exposed as the interface so a different implementation can be
        /// assigned before the tests run.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Input bundle rebuilt by SetupTest and passed to CalculateWorkResults in each test.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Creates the concrete engine once per fixture instance; each test then reuses it for a
        /// fresh calculation.
        /// </summary>
        public T032_Staly()
        {
            // The tests rely on CalculateWorkResults followed by WorkHistory on this same object,
            // so the history they read is whatever this instance produced last.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Builds WorkPeriod from the fields SetupEmployee filled; calling it first would pass null
        /// lists and a null employee into the period.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }

            // The period is widened by one day on each side: with from and to both at midnight of
            // the workday, it spans from midnight of the day before to midnight of the day after,
            // so the whole workday and its 04:00–19:00 definition window lie inside it.
            WorkPeriod = new TaWorkPeriod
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
        /// Runs the same two setup steps each test runs itself, in the required order, for callers
        /// outside the tests.
        /// </summary>
        public void InitializaData()
        {
            // Must precede SetupTest, which copies the fields this call assigns.
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Fills _attendancetypes with every type definition the engine can use. Period types with
        /// AdditionalsType.Attendace or Overtime each carry a BeginEventId and BeginEventCode; Day
        /// types with AdditionalsType.Absence carry -1 in both.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on each call, so repeated setup across tests never accumulates duplicate
            // types.
            _attendancetypes = new List<TaAttendancePeriod>();

            // PR is the type the IsWorkTimeAttendanceOK test sums. Its BeginEventId 1 and
            // BeginEventCode 0 equal the EventTypeId and EventCode of the entry events built in
            // SetupEmployee.
            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Attendace,
            });

            // PP has ToWorkTime false, and its BeginEventId 2 and BeginEventCode 16 equal the
            // EventTypeId and EventCode of the exit events in SetupEmployee.
            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Attendace,
            });

            // WS is a Period type counted toward work time (ToWorkTime true) with its own event
            // code 17; no event in this scenario carries that code.
            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Attendace,
            });

            // SN is the break type also attached inline to the calendar day's 09:00–09:15 break;
            // here it is marked IsBreak true and ToWorkTime true.
            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Attendace,
            });

            // PO is the other IsBreak type, but unlike SN it has ToWorkTime false; no break
            // interval in this scenario uses it.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 5,
                Code = "PO",
                Name = "Przerwa obiadowa",
                ShortName = "",
                Color = -2448096,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 5,
                BeginEventCode =19,
                PredefinedCode = "PO",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = true,
                AttendanceType = AdditionalsType.Attendace,
            });

            // ZP has BeginEventId 11, so the ids are not the same as the AttendanceTypeId
            // sequence; lookups must go by the field they need rather than by list position.
            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Attendace,
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Attendace,
            });

            // WSZ uses BeginEventCode 150, outside the small-number range of the other built-in
            // codes; no event in this scenario uses it.
            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Attendace,
            });

            // US1 to US5 (ids 9 to 13) use BeginEventCode 101 to 105 and are all Period attendance
            // types with ToWorkTime true.
            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Attendace,
            });

            // US2 is the only one of the US1 to US5 entries flagged IsBreak true.
            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Attendace,
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Attendace,
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Attendace,
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Attendace,
            });

            // AttendanceTypeId values are not added in ascending order: 31 and 32 come before 26
            // to 30, so nothing here depends on the list being sorted by id.
            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Attendace,
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Attendace,
            });

            // N1 to N5 (ids 26 to 30) are the only entries with AdditionalsType.Overtime; the
            // tests query each by code and expect zero for all five.
            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Overtime,
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Overtime,
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Overtime,
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Overtime,
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Overtime,
            });

            // From here on, each type is a Day period with AdditionalsType.Absence and -1 as both
            // BeginEventId and BeginEventCode, values no event in this fixture uses. NN is the
            // only one of them with both ToWorkTime and Holiday false.
            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Absence,
            });

            // NU differs from NN only by ToWorkTime true, along with its id, code, name and
            // colour.
            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Absence,
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Absence,
            });

            // ONC is the first absence type with Holiday true; UW, UWZ, UM, UT, UWY, UB and UO
            // also set it, while NN, NU, DE, KR and CH do not.
            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Absence,
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Absence,
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Absence,
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Absence,
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Absence,
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Absence,
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Absence,
            });

            // UB is the only Holiday type with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Absence,
            });

            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Absence,
            });

            // CH is the last type added; with it the catalogue holds 32 entries, and since
            // _absences stays empty none of the absence types applies in this scenario.
            _attendancetypes.Add(new TaAttendancePeriod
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
                AttendanceType = AdditionalsType.Absence,
            });
        }

        /// <summary>
        /// Employee 2015_01_02 - 2015_01_02
        /// </summary>
        private void SetupEmployee()
        {
            // The start and end of the scenario are the same midnight; the one-day widening
            // happens later in SetupTest.
            _fromDateTime = new DateTime(2015, 1, 2, 0, 0, 0, 0);
            _toDateTime = new DateTime(2015, 1, 2, 0, 0, 0, 0);
            // A new employee and an empty calendar are created on every call, so the day added
            // below is the calendar's only entry. Employment and dismissal dates are both
            // DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 7,
                EmployeeTaid = "007",
                LastName = "Nowak",
                FirstName = "Anna",
                Calendar = new TaCalendar
                {
                    CalendarId = 0,
                    CalendarName = "Kal001",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 4,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // Definition of the single workday. Time-of-day fields such as StartWork and EndWork
            // sit on a fixed base date, while WorkDayDate, BegFirstShiftDate and
            // SunAndHolidayCountBegin use the workday itself. The 04:00–19:00
            // DayDefBegin/DayDefEnd window encloses every punch, from 05:51:30 to 14:20:40.
            // WorkHoursNorm of 8 hours equals the 06:00–14:00 span. NightTimeEnd 06:00 is earlier
            // than NightTimeBegin 22:00, so the night window crosses midnight. Both precision
            // flags are false even though precision values are set.
            var tmp002 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 1, 2, 0, 0, 0, 0), // "2015-01-02 00:00:00",
                DayDefinitionId = 1621,
                Code = "Z1",
                Name = "Zmiana 06:00 - 14:00",
                ColorCode = -989556,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 4, 0, 0, 0), // "2000-01-01 04:00:00",
                DayDefEnd = new DateTime(2000, 1, 1, 19, 0, 0, 0), // "2000-01-01 19:00:00",
                StartWork = new DateTime(2000, 1, 1, 6, 0, 0, 0), // "2000-01-01 06:00:00",
                EndWork = new DateTime(2000, 1, 1, 14, 0, 0, 0), // "2000-01-01 14:00:00",
                TimeForExit = 0,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(0, 8, 0, 0, 00), //"08:00:00",
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0, 0), // "2000-01-01 22:00:00",
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0, 0), // "2000-01-01 06:00:00",
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2015, 1, 2, 0, 0, 0, 0), // "2015-01-02 00:00:00",
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0, 0), //"2000-01-01 00:00:00",
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 1, 2, 5, 0, 0, 0), // "2015-01-02 05:00:00",
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };

            // The scheduled 09:00–09:15 break. Its AttendanceType is a separate instance built
            // inline with id 4 and code SN, not a reference to the catalogue entry, so fields not
            // set here keep their defaults.
            tmp002.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 2, 9, 0, 0, 0), // "2015-01-02 09:00:00",
                EndInterval = new DateTime(2015, 1, 2, 9, 15, 0, 0), // "2015-01-02 09:15:00",
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId = 4,
                    Code = "SN",
                    Name = "Śniadanie",
                    ShortName = "",
                    Color = -10496,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 4,
                    PredefinedCode = "SN",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false,
                },
                Trim = false
            });

            // Adds the day to the calendar; it is the calendar's only entry.
            _employee.Calendar.CalendarDays.Add(tmp002);

            // Called here so that _attendancetypes is filled before SetupTest copies it into the
            // work period.
            setupAttendanceTypes();

            // The events are not added in time order: the final exit at 14:20:40 is second.
            // Sorted, the punches are entry 05:51:30, exit 09:10, entry 09:36 and exit 14:20:40,
            // giving presence spans of 3:18:30 and 4:44:40 (8:03:10 in all) with a 26-minute gap
            // between them.
            _events = new List<TaEvent>();
            // First entry, at control point address 1. EventTypeId 1 and EventCode 0 match the
            // BeginEventId and BeginEventCode of the PR type.
            _events.Add(new TaEvent
            {
                EventID = 2,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 1,
                    Name = "Wejście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 2, 5, 51, 30, 0), // "2015-01-02 05:51:30",
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });

            // Final exit, at control point address 2. EventTypeId 2 and EventCode 16 match the PP
            // type; it falls 20 minutes 40 seconds after EndWork 14:00.
            _events.Add(new TaEvent
            {
                EventID = 23,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 2,
                    Name = "Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 2, 14, 20, 40, 0), // "2015-01-02 14:20:40",
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });

            // Mid-day exit at 09:10, ten minutes into the 09:00–09:15 break. The gap it opens runs
            // to the re-entry at 09:36, and 5 minutes of that gap overlap the break.
            _events.Add(new TaEvent
            {
                EventID = 688,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 2,
                    Name = "Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 2, 9, 10, 0, 0), // "2015-01-02 09:10:00",
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });

            // Re-entry at 09:36, 21 minutes after the break ends at 09:15; it closes the 26-minute
            // gap that began at 09:10.
            _events.Add(new TaEvent
            {
                EventID = 689,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 1,
                    Name = "Wejście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 2, 9, 36, 0, 0), // "2015-01-02 09:36:00",
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });

            // Absences, holidays and type pairs are empty, so none of them can feed any total; the
            // zero expectations for holidays rest partly on this.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Rebuilds all input, runs the calculation and checks calculated work time. The expected
        /// 7:39 equals the 06:00–14:00 shift (8:00) less the 26-minute gap from 09:10 to 09:36,
        /// plus the 5 minutes of that gap inside the 09:00–09:15 SN break, which has ToWorkTime
        /// true: 8:00 − 0:26 + 0:05 = 7:39.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_02_2015_01_02IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            // The engine is given the period and the result is read afterwards through
            // WorkHistory, so these two calls must stay in this order.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();

            TimeSpan CalcWorkTime = history.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(7, 39, 0), CalcWorkTime);
        }

        /// <summary>
        /// Checks total time. The expected 8:29 matches the span from the first entry at 05:51:30
        /// to the last exit at 14:20:40, which is 8:29:10. The comparison is exact, so the 10
        /// seconds of that span must not appear in the value returned.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_02_2015_01_02IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();

            TimeSpan TotalTime = history.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 29, 0), TotalTime);
        }

        /// <summary>
        /// Checks the sum booked to code PR. The expected 7:24 matches the in-shift presence
        /// outside the SN break: 06:00–09:00 (3:00) plus 09:36–14:00 (4:24). It is exactly the 7:39
        /// work time less the 15-minute break.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_02_2015_01_02IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();

            TimeSpan WorkTimeAttendance = history.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(7, 24, 0), WorkTimeAttendance);
        }

        /// <summary>
        /// Expects no night time, although the first entry at 05:51:30 is 8 minutes 30 seconds
        /// before NightTimeEnd 06:00. A change that counted that pre-shift presence inside the
        /// 22:00–06:00 window would break this assertion.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_02_2015_01_02IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();

            TimeSpan NightTime = history.GetNightTime();
            Assert.AreEqual(new TimeSpan(0, 0, 0), NightTime);
        }

        /// <summary>
        /// Expects no overtime at all, although the punches reach 8 minutes 30 seconds before
        /// StartWork and 20 minutes 40 seconds after EndWork. The day's Overtimes list is empty and
        /// OvertimeCalcType is 0.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_02_2015_01_02IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();

            TimeSpan Overtime = history.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 0, 0), Overtime);
        }

        /// <summary>
        /// Expects zero for the N1 Overtime type; together with the tests for N2 to N5 it confirms
        /// that none of the five Overtime codes receives time.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_02_2015_01_02IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();

            TimeSpan OvertimeN1 = history.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), OvertimeN1);
        }

        /// <summary>
        /// Same check as the N1 test, for the N2 Overtime code.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_02_2015_01_02IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();

            TimeSpan OvertimeN2 = history.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), OvertimeN2);
        }

        /// <summary>
        /// Same check for the N3 Overtime code.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_02_2015_01_02IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();

            TimeSpan OvertimeN3 = history.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), OvertimeN3);
        }

        /// <summary>
        /// Same check for the N4 Overtime code.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_02_2015_01_02IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();

            TimeSpan OvertimeN4 = history.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), OvertimeN4);
        }

        /// <summary>
        /// Same check for the N5 Overtime code; the catalogue has exactly five Overtime entries, so
        /// the five tests cover all of them.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_02_2015_01_02IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();

            TimeSpan OvertimeN5 = history.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), OvertimeN5);
        }

        /// <summary>
        /// Expects no Sunday-or-holiday time. The day's WorkDayType is WorkDay and _holidays is
        /// empty.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_02_2015_01_02IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();

            TimeSpan SunAndHoliday = history.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), SunAndHoliday);
        }

        /// <summary>
        /// Expects no delay. The first entry at 05:51:30 precedes StartWork 06:00, and the late
        /// return at 09:36, after the break end at 09:15, is also expected not to produce a delay
        /// here.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_02_2015_01_02IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();

            TimeSpan Delays = history.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), Delays);
        }

        /// <summary>
        /// Expects no early exit. The final exit at 14:20:40 comes after EndWork 14:00, and the
        /// mid-day exit at 09:10 falls inside the scheduled 09:00–09:15 break.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_02_2015_01_02IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();

            TimeSpan EarlierExits = history.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), EarlierExits);
        }
    }
}
