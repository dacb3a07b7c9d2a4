/*
 * Builds one fixed scenario for the time-and-attendance calculation engine and asserts the figures
 * the engine reports for it: a single scheduled 7:00–15:00 work day, a catalogue of attendance
 * types, and one entry punch at 06:58:20 with one exit punch at 15:21:20. SetupEmployee fills the
 * private fields with the employee and a one-day calendar, the attendance types, the two events,
 * and empty absence, holiday and pair lists. SetupTest then packs those fields into a
 * TaWorkPeriod. Every test repeats the same sequence: SetupEmployee, SetupTest,
 * CalculateWorkResults on the engine, then WorkHistory to read one total and compare it with an
 * expected TimeSpan. SetupEmployee must come before SetupTest, since SetupTest only copies what
 * the fields hold at that moment.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit fixture for one scenario. The tests share the same input data and differ only in which
    /// total they read from the work history and the value they expect.
    /// </summary>
    [TestFixture]
    public class T021_Staly
    {
        /// <summary>
        /// Created by SetupEmployee and shared: the work period and both events point at this one
        /// object.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Holds the same value as _toDateTime in this scenario. Both mark the scenario day, not
        /// the width of the work period; SetupTest derives that width from them.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        /// <summary>
        /// Inputs that SetupTest copies into the work period. SetupEmployee creates each list anew
        /// for every test, and _holidays, _absences and _attendanceTypesPairs stay empty.
        /// </summary>
        List<TaHoliday> _holidays;
        List<TaEvent> _events;
        List<TAAbsence> _absences;
        /// <summary>
        /// Filled by setupAttendanceTypes with the full type catalogue, including the PR and N1–N5
        /// codes that the tests query by name.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Every test reads results through this interface in a fixed order: CalculateWorkResults
        /// first, then WorkHistory.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Rebuilt by SetupTest in every test; it is the only input handed to CalculateWorkResults.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Creates the engine instance the tests call. Under NUnit's default of one fixture
        /// instance, the tests share this object and each one hands it a freshly built WorkPeriod.
        /// </summary>
        public T021_Staly()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Packs the current field values into a new TaWorkPeriod, so it depends on SetupEmployee
        /// having run first. Without that, _fromDateTime is DateTime.MinValue, AddDays(-1) throws
        /// ArgumentOutOfRangeException, and the list properties receive null.
        /// </summary>
        void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }
            // The period runs from one day before _fromDateTime to one day after _toDateTime. With
            // both set to the same midnight, that gives a three-day window whose middle day is the
            // only one with a calendar entry and events. The lists are assigned, not copied, so
            // the period holds the same list objects the fields do.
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
        /// Runs the two setup steps in the required order, SetupEmployee then SetupTest, producing
        /// the same state the tests build by calling both directly.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }
        /// <summary>
        /// Replaces _attendancetypes with a new list on each run, so repeated calls from
        /// SetupEmployee do not accumulate duplicates. The entries fall into three groups by
        /// AttendanceType. Attendace and Overtime entries use PeriodType Period and carry event
        /// links; Absence entries use PeriodType Day.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // The entry event built in SetupEmployee has EventTypeId 1 and EventCode 0, the same
            // numbers as BeginEventId and BeginEventCode here. PR is also the code the attendance
            // test passes to GetAttendanceSumCalcTimePeriod, where it expects 8 hours.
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
            // Its BeginEventId 2 and BeginEventCode 16 equal the EventTypeId and EventCode of the
            // exit event. Unlike PR, ToWorkTime is false.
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
            // First entry with IsBreak true. SN keeps ToWorkTime true, whereas PO below pairs
            // IsBreak true with ToWorkTime false, so the catalogue covers both combinations; no
            // event in this scenario uses code 18 or 19.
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
            // The only entry that is a break (IsBreak true) and does not count as work time
            // (ToWorkTime false).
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
            // Third break entry (IsBreak true, ToWorkTime true); the other US codes keep IsBreak
            // false. Their begin fields run in step: IDs 13 to 17 with codes 101 to 105.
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
            // AttendanceTypeId 31 and 32 are added ahead of 26–30, and the Day types with 14–25
            // and 33 follow. Position in the list therefore does not match AttendanceTypeId, and a
            // change that assumes sorted IDs would not hold for this data.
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
            // First of five Overtime entries, N1 to N5, each with ToWorkTime true, begin event IDs
            // 6 to 10 and codes 20 to 24. No event in this scenario uses those IDs or codes, and
            // the per-code overtime tests expect zero for each.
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
            // From here on every entry is a Day-type absence, with PeriodType Day, AttendanceType
            // Absence and -1 in both BeginEventId and BeginEventCode. NN is the only one with both
            // ToWorkTime false and Holiday false. _absences stays empty, so no absence data refers
            // to any of these types here.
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
            // First absence with Holiday true. UW, UWZ, UM, UT, UWY, UB and UO also have it true,
            // while NU, DE, KR and CH keep it false.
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
            // The only Day entry that combines Holiday true with ToWorkTime false.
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
            // Closes the list with the highest AttendanceTypeId, 33. Its flags match NU, DE and
            // KR: ToWorkTime true, Holiday false.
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
        /// Rebuilds all scenario inputs from scratch: dates, employee and calendar, attendance
        /// types, the two events, and the empty absence, holiday and pair lists. The employee is
        /// created before the events because each event stores _employee in AnEmployee. Assigning
        /// fresh objects on every call keeps one test's data from reaching the next.
        /// </summary>
        private void SetupEmployee()
        {
            // Both bounds are the same midnight, matching the WorkDayDate of the calendar day
            // below and the date of both events, so the scenario covers a single day.
            _fromDateTime = new DateTime(2013, 1, 14, 0, 0, 0);
            _toDateTime = new DateTime(2013, 1, 14, 0, 0, 0);
            // The calendar starts with an empty CalendarDays list, and exactly one day is added to
            // it below.
            _employee = new TaEmployee()
            {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Nowak",
                FirstName = "Adam",
                Calendar = new TaCalendar() { CalendarId = 0, CalendarName = "Kalendarz_001", CalendarYear = 2013, CalendarDays = new List<TaCalendarWorkDayDef>() },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // Fixed schedule from StartWork 7:00 to EndWork 15:00, an 8-hour span equal to
            // WorkHoursNorm. The outer frame runs 5:00 to 17:00 (DayDefBegin/DayDefEnd, and
            // EarlierEntryTime/LaterExitTime), and both punches lie inside it. The night window,
            // 22:00 to 6:00, wraps past midnight; the stretch between the punches does not touch
            // it. The break, overtime, shift and constraint lists are empty, so no scheduled
            // intervals are defined.
            var calendarDay = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2013, 1, 14, 0, 0, 0),
                DayDefinitionId = 2268,
                Code = "DR7",
                Name = "Dzień roboczy 7-15",
                ColorCode = -12490271,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 5, 0, 0),
                DayDefEnd = new DateTime(2000, 1, 1, 17, 0, 0),
                StartWork = new DateTime(2000, 1, 1, 7, 0, 0),
                EndWork = new DateTime(2000, 1, 1, 15, 0, 0),
                TimeForExit = 0,
                LaterExitTime = new DateTime(2000, 1, 1, 17, 0, 0),
                EarlierEntryTime = new DateTime(2000, 1, 1, 5, 0, 0),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2013, 1, 14, 0, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 60,
                EndWorkPrecision = 60,
                BeginWorkMargin = 1,
                EndWorkMargin = 1,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2013, 1, 14, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };
            // This is the calendar's only day; the days before and after it in the work period
            // have no calendar entry.
            _employee.Calendar.CalendarDays.Add(calendarDay);


            // Called here so that every SetupEmployee call also refreshes _attendancetypes before
            // SetupTest reads it.
            setupAttendanceTypes();

            // Exactly two punches, an entry and an exit on the scenario day. Their span, 06:58:20
            // to 15:21:20, is 8 h 23 min 0 s, the value the total-time test expects.
            _events = new List<TaEvent>();
            // Entry punch 1 min 40 s before StartWork 7:00. Its event type (Id 1, code 0) carries
            // the same numbers as the PR type's begin fields.
            _events.Add(new TaEvent()
            {
                EventID = 1,
                AnEmployee = _employee,
                EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 14, 6, 58, 20),
                IsDeleted = false,
                TaType = new TaEventType() { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true }
            });
            // Exit punch 21 min 20 s after EndWork 15:00 and before LaterExitTime 17:00. Its event
            // type (Id 2, code 16) matches the PP entry's begin fields.
            _events.Add(new TaEvent()
            {
                EventID = 2,
                AnEmployee = _employee,
                EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 14, 15, 21, 20),
                IsDeleted = false,
                TaType = new TaEventType() { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
            });


            // Absences, holidays and attendance-type pairs are empty lists rather than null, so
            // the work period receives no absence, holiday or pair input.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        
        /// <summary>
        /// Expects 8 h of calculated work time. The punches span 8 h 23 min, but the expected
        /// figure equals the 7:00–15:00 schedule and WorkHoursNorm. The assertion therefore
        /// requires the 1 min 40 s before StartWork and the 21 min 20 s after EndWork to be left
        /// out of the calculated total.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            // CalculateWorkResults must run before WorkHistory is read on the next line; the two
            // setup calls above supply it with a freshly built WorkPeriod.
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
            // GetCalcTimePeriod returns the calculated figure, in contrast to GetTimePeriod, which
            // the total-time test reads.
            TimeSpan calcWorkTime = workHistory.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 0, 0), calcWorkTime);
        }
        /// <summary>
        /// Checks uncalculated presence time: 15:21:20 minus 06:58:20 is 8:23:00, so this asserts
        /// the raw span between the two punches.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
            TimeSpan workTime = workHistory.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 23, 0), workTime);
        }
        /// <summary>
        /// Sums only the PR code. The expected 8 h equals the calculated work time, so the test
        /// requires all of that time to be attributed to PR.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
            TimeSpan time = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(8, 0, 0), time);
        }
        /// <summary>
        /// The night window is 22:00–6:00. Presence runs from 06:58:20 to 15:21:20, starting after
        /// that window ends, and zero is expected.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
            TimeSpan time = workHistory.GetNightTime();
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }

        /// <summary>
        /// Total across all overtime. Zero is expected even though the exit is 21 min 20 s after
        /// EndWork and the day defines no overtime intervals.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
            TimeSpan time = workHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }
        /// <summary>
        /// Per-code overtime check for N1, the first of the five Overtime entries. It is expected
        /// to be zero, in line with the overall overtime sum.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
            TimeSpan time = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }
        /// <summary>
        /// Same per-code check for N2, begin event code 21, expected to be zero.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
            TimeSpan time = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }
        /// <summary>
        /// Same per-code check for N3, begin event code 22, expected to be zero.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
            TimeSpan time = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }
        /// <summary>
        /// Same per-code check for N4, begin event code 23, expected to be zero.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
            TimeSpan time = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }
        /// <summary>
        /// Same per-code check for N5, the last Overtime entry, expected to be zero.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
            TimeSpan time = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }
        /// <summary>
        /// Sunday and holiday total. _holidays is empty and the calendar day has WorkDayType
        /// WorkDay, and the assertion expects zero.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
            TimeSpan time = workHistory.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }
        /// <summary>
        /// The entry at 06:58:20 is before StartWork 7:00, and the test expects no delay time.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
            TimeSpan time = workHistory.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }
        /// <summary>
        /// The exit at 15:21:20 is after EndWork 15:00, and the test expects no earlier-exit time.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
            TimeSpan time = workHistory.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }
   

    }
}
