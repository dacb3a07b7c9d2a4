/*
 * Builds one three-shift work day with its breaks, a set of attendance types and a list of badge
 * events, then checks the results the calculation engine produces for them. SetupEmployee fills
 * the employee, calendar day, attendance types, events and empty absence, holiday and pair lists.
 * SetupTest then wraps those fields in a TaWorkPeriod, so it must run second. Each test repeats
 * that pair, passes the period to CalculateWorkResults, reads the resulting TaWorkHistory and
 * asserts a single measure. The measures are work time, total time, PR time, night time, overtime
 * and its N1–N5 parts, Sunday and holiday time, delays and earlier exits.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit fixture. Every test rebuilds all input data from scratch, so tests do not depend on
    /// each other's order, but they share the engine created in the constructor.
    /// </summary>
    [TestFixture]
    public class T621_Zmianowy
    {
        /// <summary>
        /// Engine under test, set once in the constructor and reused by every test in this fixture
        /// instance. Each test calls CalculateWorkResults on it again before reading WorkHistory,
        /// so results come from that test's own run.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input handed to the engine. It is rebuilt by SetupTest from the private fields below, so
        /// it only reflects them after SetupEmployee has run.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        /// <summary>
        /// Employee "004" whose calendar holds the single shifted day definition. Every event in
        /// _events points back to this same object through AnEmployee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the checked range, 27.01.2015 00:00. SetupTest moves it one day earlier when
        /// building WorkPeriod.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the checked range, 28.01.2015 00:00. SetupTest moves it one day later when
        /// building WorkPeriod.
        /// </summary>
        private DateTime _toDateTime;


        /// <summary>
        /// Public holidays for the period. SetupEmployee leaves it empty, which is consistent with
        /// the zero expected by the Sunday-and-holiday test.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Badge events for the employee, filled by SetupEmployee. Their order in the list is not
        /// chronological.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absences for the period. SetupEmployee leaves it empty.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance types filled by setupAttendanceTypes. Period types link to event
        /// types through BeginEventId and BeginEventCode.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance type pairs passed to the engine. SetupEmployee leaves it empty.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;


        /// <summary>
        /// Creates the concrete engine once per fixture instance. Input data is not built here;
        /// each test builds its own.
        /// </summary>
        public T621_Zmianowy()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Packs the fields filled by SetupEmployee into a new WorkPeriod. If it is called before
        /// SetupEmployee, the period gets null lists and a default employee.
        /// </summary>
        private void SetupTest()
        {
            // Drops any period left from an earlier test before the new one is assigned below.
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }

            // The period runs from 26.01.2015 00:00 to 29.01.2015 00:00, one day wider on each
            // side than _fromDateTime and _toDateTime. The night shift starting 27.01 at 22:00 and
            // the events on 28.01 therefore fall inside it. The lists are assigned by reference,
            // not copied.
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
        /// Convenience wrapper that runs the two setup steps in the order they must run. The tests
        /// below call the same two methods directly instead.
        /// </summary>
        public void InitializaData()
        {
            // Must come first, because it sets the employee, dates and lists that SetupTest reads.
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Rebuilds the full catalogue of attendance types. Period types (PR to P15 and N1 to N5)
        /// carry an event id and event code. Day types (NN to CH) use -1 for both and are tagged
        /// Absence. ToWorkTime, Holiday and IsBreak decide how each type is classified.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list is created on every call, so repeated setup never accumulates duplicate
            // types.
            _attendancetypes = new List<TaAttendancePeriod>();

            // PR, work. BeginEventId 1 and BeginEventCode 0 match the event type used by the
            // "Wejście" entry events below. The PR sum checked in the PR test is read by this
            // code.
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
            // PP, outside work, with ToWorkTime false. BeginEventId 2 and BeginEventCode 16 match
            // the "Wyjście" exit events in _events.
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
            // WS, a business exit. It counts towards work time even though it is a leave-type
            // period.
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
            // SN, one of three types flagged IsBreak. It keeps ToWorkTime true, and its 30-minute
            // intervals appear in every shift of the day definition.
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
            // PO, a break with ToWorkTime false, unlike SN. Its 10-minute intervals follow each SN
            // break in the day definition.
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
            // ZP has ToWorkTime false. Its BeginEventId 11 breaks the one-to-one numbering of the
            // previous types, so ids and event ids should not be assumed equal.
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
            // DYZ counts to work time. It has event id 12 and event code 26.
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
            // WSZ uses event code 150, well outside the 16–26 range of the earlier predefined
            // types.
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
            // US1 to US5 use event ids 13 to 17 and event codes 101 to 105. Only US2 among them is
            // flagged IsBreak.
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
            // US2 is the third IsBreak type after SN and PO, and like SN it counts to work time.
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
            // The ids 31 and 32 are added before ids 26 to 30, so the list is not ordered by
            // AttendanceTypeId.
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
            // N1 to N5 are tagged Overtime and carry event codes 20 to 24. The overtime tests read
            // their sums by these codes and expect zero for each.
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
            // NN opens the day-based absence types: PeriodType Day, no linked event (both ids -1),
            // AttendanceType Absence. NN and UB are the only absences with ToWorkTime false.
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
            // ONC is the first type with Holiday true. It is followed by the leave types UW to UO,
            // which also set Holiday true.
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
            // UB is the only type with both Holiday true and ToWorkTime false.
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
            // CH has id 33 and is the last entry, so the list ends out of id order as well.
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
        //================================================================
        //Pracownik: 004
        //================================================================
        private void SetupEmployee()
        {
            // Start of the checked range; a Tuesday, per the calendar heading below.
            _fromDateTime = new DateTime(2015, 01, 27, 00, 00, 00);
            // End of the checked range, midnight at the end of the 27th. The night shift's events
            // on the 28th fall after this, which is why SetupTest widens the range.
            _toDateTime = new DateTime(2015, 01, 28, 00, 00, 00);
            // Employee with an empty calendar; the one day definition is added further down.
            // DismissDate set to DateTime.MinValue means no dismissal date is given.
            _employee = new TaEmployee
            {
                EmployeeId = 3,
                EmployeeTaid = "004",
                LastName = "Testowy",
                FirstName = "Adam",
                Calendar = new TaCalendar
                           {
                               CalendarId = 0,
                               CalendarName = "Kalendarz_001",
                               CalendarYear = 2015,
                               CalendarDays = new List<TaCalendarWorkDayDef>()
                           },
                Groupid = 3,
                EmploymentDate = new DateTime(2015, 01, 01, 11, 18, 17),
                DismissDate = DateTime.MinValue
            };

            //===================================================
            //Kalendarz_001: 27.01.2015 Wtorek
            //===================================================
            TaCalendarWorkDayDef workDayDef_27_01_2015 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 01, 27, 00, 00, 00),
                DayDefinitionId = 2868,
                Code = "DR1",
                Name = "Dzień roboczy 3 zmiany",
                ColorCode = -7876870,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(2000, 01, 01, 00, 00, 00),
                EndWork = new DateTime(2000, 01, 02, 00, 00, 00),
                TimeForExit = 0,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 01, 01, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 01, 01, 06, 0, 0),
                NumberOfShifts = 3,
                BegFirstShiftDate = new DateTime(2015, 01, 27, 06, 00, 00),
                BegEndWorkHour = new DateTime(2000, 01, 01, 00, 00, 00),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 01, 27, 06, 00, 00),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()

            };
            // First shift, 06:00–14:00 on 27.01, 8 hours, matching WorkHoursNorm. It starts at
            // BegFirstShiftDate.
            workDayDef_27_01_2015.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 01, 27, 06, 0, 0),
                EndInterval = new DateTime(2015, 01, 27, 14, 0, 0),
                AttendanceType = null,
                Trim = false
            });
            // Second shift, 14:00–22:00, directly after the first with no gap.
            workDayDef_27_01_2015.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 01, 27, 14, 0, 0),
                EndInterval = new DateTime(2015, 01, 27, 22, 0, 0),
                AttendanceType = null,
                Trim = false
            });
            // Third shift, 22:00 on 27.01 to 06:00 on 28.01, crossing midnight. Together the three
            // shifts cover 24 hours from 06:00.
            workDayDef_27_01_2015.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 01, 27, 22, 0, 0),
                EndInterval = new DateTime(2015, 01, 28, 06, 0, 0),
                AttendanceType = null,
                Trim = false
            });
            // Each shift gets a 30-minute SN break followed by a 10-minute PO break. For the first
            // shift these are SN 10:00–10:30 and PO 10:30–10:40. The attached TaAttendancePeriod
            // is a partial copy of the catalogue entry: BeginEventCode, IsBreak and AttendanceType
            // are not set, so they keep their defaults.
            workDayDef_27_01_2015.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 01, 27, 10, 0, 0),
                EndInterval = new DateTime(2015, 01, 27, 10, 30, 0),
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
                    ToLeaveAllowance = false
                },
                Trim = false
            });
            // SN break for the second shift, 16:00–16:30.
            workDayDef_27_01_2015.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 01, 27, 16, 0, 0),
                EndInterval = new DateTime(2015, 01, 27, 16, 30, 0),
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
                    ToLeaveAllowance = false
                },
                Trim = false
            });
            // SN break for the night shift by time of day, 01:00–01:30. It is dated 27.01 like the
            // other breaks, not 28.01 when the night shift actually reaches 01:00.
            workDayDef_27_01_2015.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 01, 27, 01, 0, 0),
                EndInterval = new DateTime(2015, 01, 27, 01, 30, 0),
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
                    ToLeaveAllowance = false
                },
                Trim = false
            });
            // PO break for the first shift, 10:30–10:40, starting exactly where the SN break ends.
            workDayDef_27_01_2015.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 01, 27, 10, 30, 0),
                EndInterval = new DateTime(2015, 01, 27, 10, 40, 0),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId = 5,
                    Code = "PO",
                    Name = "Przerwa obiadowa",
                    ShortName = "",
                    Color = -2448096,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 5,
                    PredefinedCode = "PO",
                    ToWorkTime = false,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });
            // PO break for the second shift, 16:30–16:40.
            workDayDef_27_01_2015.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 01, 27, 16, 30, 0),
                EndInterval = new DateTime(2015, 01, 27, 16, 40, 0),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId = 5,
                    Code = "PO",
                    Name = "Przerwa obiadowa",
                    ShortName = "",
                    Color = -2448096,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 5,
                    PredefinedCode = "PO",
                    ToWorkTime = false,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });
            // PO break for the night shift by time of day, 01:30–01:40, again dated 27.01. The
            // expected night time of 7:50 is the 8-hour window 22:00–06:00 minus 10 minutes, the
            // length of this interval.
            workDayDef_27_01_2015.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 01, 27, 01, 30, 0),
                EndInterval = new DateTime(2015, 01, 27, 01, 40, 0),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId = 5,
                    Code = "PO",
                    Name = "Przerwa obiadowa",
                    ShortName = "",
                    Color = -2448096,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 5,
                    PredefinedCode = "PO",
                    ToWorkTime = false,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });
            // The day definition is attached only after its shifts and breaks are filled. The
            // calendar holds this single day, so no definition exists for 28.01.
            _employee.Calendar.CalendarDays.Add(workDayDef_27_01_2015);

            // Attendance types are rebuilt here, inside SetupEmployee, so every test gets a fresh
            // catalogue without a separate call.
            setupAttendanceTypes();

            //==========================================
            //Eventy
            //==========================================
            _events = new List<TaEvent>();
            // Exit at 07:21:10 on 27.01, during the first shift. No entry precedes it in the list.
            _events.Add(new TaEvent()
            {
                EventID = 546,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "4",
                    Address = 4,
                    Name = "Wyjście Produkcja",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 01, 27, 07, 21, 10),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            // Entry at 21:50:10 on 27.01, 9 minutes 50 seconds before the 22:00 night-shift start.
            // This is consistent with the expected zero delays. Event type id 1 and code 0 match
            // PR.
            _events.Add(new TaEvent()
            {
                EventID = 562,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "3",
                    Address = 3,
                    Name = "Wejście Produkcja",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 01, 27, 21, 50, 10),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });
            // A second entry at 05:41:20 on 28.01 while no exit has been recorded since the
            // 21:50:10 entry.
            _events.Add(new TaEvent()
            {
                EventID = 564,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "3",
                    Address = 3,
                    Name = "Wejście Produkcja",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 01, 28, 05, 41, 20),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });
            // Exit at 06:23 on 28.01 with IsDeleted true. It stays in the list, so the engine
            // receives it along with its flag.
            _events.Add(new TaEvent
            {
                EventID = 571,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "4",
                    Address = 4,
                    Name = "Wyjście Produkcja",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 01, 28, 06, 23, 00),
                IsDeleted = true,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            // Exit at 14:01:20 on 28.01. It is added before the 07:42 exit even though it is
            // later, so _events is not in time order.
            _events.Add(new TaEvent()
            {
                EventID = 582,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "4",
                    Address = 4,
                    Name = "Wyjście Produkcja",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 01, 28, 14, 01, 20),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            // Exit at 07:42:00 on 28.01 at a different control point. From the 21:50:10 entry this
            // is 9 h 51 min 50 s, close to the 9:52 total asserted below. It falls after the 06:00
            // shift end, consistent with the expected zero earlier exits.
            _events.Add(new TaEvent
            {
                EventID = 688,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2015, 01, 28, 07, 42, 00),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });

            // Empty absences: no day-type absence applies to this day.
            _absences = new List<TAAbsence>();
            // Empty holidays: with 27–28.01.2015 being Tuesday and Wednesday, the expected
            // Sunday-and-holiday time is zero.
            _holidays = new List<TaHoliday>();

            // No attendance type pairs are supplied.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Checks calculated work time. The expected 9:42 is 10 minutes below the 9:52 total, and
        /// 10 minutes is the length of one PO break, the break type with ToWorkTime false.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeOK()
        {
            // Rebuilds employee, calendar, types and events so this test starts from the same data
            // as every other.
            SetupEmployee();
            SetupTest();

            // Execute Test.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Results are read only after CalculateWorkResults has run for this period.
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            // Calculated time, compared with the plain time span checked in the next test.
            TimeSpan timeSpan = wh.GetCalcTimePeriod();
            // oczekuje
            Assert.AreEqual(new TimeSpan(9, 42, 0), timeSpan);
        }

        /// <summary>
        /// Checks total recorded time. The expected 9:52 is the 9 h 51 min 50 s from 21:50:10 to
        /// 07:42:00 rounded up to a whole minute.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            // Execute Test.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            // Uncalculated time period, as opposed to GetCalcTimePeriod in the previous test.
            TimeSpan timeSpan = wh.GetTimePeriod();
            // oczekuje
            Assert.AreEqual(new TimeSpan(9, 52, 0), timeSpan);
        }

        /// <summary>
        /// Checks the time assigned to type PR. The expected 9:12 is 30 minutes below the 9:42 work
        /// time, the length of one SN break.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            // Execute Test.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            // PR is looked up by its code string, which must match the Code or PredefinedCode
            // given in setupAttendanceTypes.
            TimeSpan timeSpan = wh.GetAttendanceSumCalcTimePeriod("PR");
            // oczekuje
            Assert.AreEqual(new TimeSpan(9, 12, 0), timeSpan);
        }

        /// <summary>
        /// Checks night time against the day definition's window from 22:00 to 06:00, whose end
        /// hour is earlier than its begin hour. The expected 7:50 is 8 hours minus 10 minutes.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();

            // Execute Test.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            // Night time is read from the history, not computed here.
            TimeSpan timeSpan = wh.GetNightTime();
            // oczekuje
            Assert.AreEqual(new TimeSpan(7, 50, 0), timeSpan);
        }

        /// <summary>
        /// Checks total overtime. Zero is expected even though the 9:42 work time exceeds the
        /// 8-hour norm. The day definition has an empty Overtimes list and OvertimeCalcType 0.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            // Execute Test.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            // Overtime summed across all types, before the per-code checks that follow.
            TimeSpan timeSpan = wh.GetOvertimesSum();
            // oczekuje
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSpan);
        }

        /// <summary>
        /// N1 to N5 are each checked by code and expected to be zero, consistent with the total
        /// overtime test.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();

            // Execute Test.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            // Sum for the type with code N1, the first Overtime-tagged type in the catalogue.
            TimeSpan timeSpan = wh.GetAttendanceSumCalcTimePeriod("N1");
            // oczekuje
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSpan);
        }

        /// <summary>
        /// Same check for N2; a non-zero value here would also break the total overtime test.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();

            // Execute Test.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan timeSpan = wh.GetAttendanceSumCalcTimePeriod("N2");
            // oczekuje
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSpan);
        }

        /// <summary>
        /// Same check for N3, which has event code 22.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();

            // Execute Test.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan timeSpan = wh.GetAttendanceSumCalcTimePeriod("N3");
            // oczekuje
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSpan);
        }

        /// <summary>
        /// Same check for N4, which has event code 23.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();

            // Execute Test.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan timeSpan = wh.GetAttendanceSumCalcTimePeriod("N4");
            // oczekuje
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSpan);
        }

        /// <summary>
        /// Same check for N5, the last Overtime-tagged type, which has event code 24.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();

            // Execute Test.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan timeSpan = wh.GetAttendanceSumCalcTimePeriod("N5");
            // oczekuje
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSpan);
        }

        /// <summary>
        /// Checks Sunday and holiday time. Neither day is a Sunday and the holiday list is empty,
        /// so zero is expected. SunAndHolidayCountBegin is 27.01 at 06:00.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();

            // Execute Test.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            // Sunday-and-holiday time as recorded in the work history.
            TimeSpan timeSpan = wh.GetSunAndHolidays();
            // oczekuje
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSpan);
        }

        /// <summary>
        /// Checks delays. The only entry before the night shift is at 21:50:10, ahead of its 22:00
        /// start, and zero is expected.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();

            // Execute Test.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            // DelayAfterTime is DateTime.MinValue and BeginWorkPrecisionEnabled is false in the
            // day definition used here.
            TimeSpan timeSpan = wh.GetDelays();
            // oczekuje
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSpan);
        }

        /// <summary>
        /// Checks earlier exits. The last non-deleted exit after the night shift, at 07:42, is
        /// later than its 06:00 end, and zero is expected.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();

            // Execute Test.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            // EarlierExitBeforeTime is DateTime.MinValue and EndWorkPrecisionEnabled is false in
            // the day definition used here.
            TimeSpan timeSpan = wh.GetEarlierExits();
            // oczekuje
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSpan);
        }

    }
}
