/*
 * Runs one fixed-schedule work day through the time-and-attendance calculation engine and checks
 * the totals it reports. SetupEmployee fills the instance fields with one employee, a one-day
 * calendar with a 7:00–15:00 norm and SN break limits, the full attendance-type catalogue and six
 * clock events. SetupTest then packs those fields into a TaWorkPeriod that reaches one day past
 * each end. Each test rebuilds that state in this order, calls CalculateWorkResults on the period,
 * reads the TaWorkHistory from WorkHistory() and compares one summed TimeSpan with an expected
 * value. Absences, holidays and attendance-type pairs are empty lists, so the clock events and the
 * calendar day are the only varying input.
 */
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// By default NUnit creates one instance of this fixture for all its tests, so the fields below
    /// are shared between tests. That is why every test calls SetupEmployee and SetupTest itself
    /// instead of relying on state left by an earlier test.
    /// </summary>
    [TestFixture]
    public class T051_Stały
    {
        
        /// <summary>
        /// Engine under test, created once in the constructor and reused by every test of the
        /// instance. It is public and settable, so another ICalculationEngine implementation can be
        /// assigned before a test runs.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        
        /// <summary>
        /// Input for CalculateWorkResults. SetupTest rebuilds it from the private fields, so it
        /// only holds this day's data after SetupEmployee has filled them.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// The single employee of the test. The same object is referenced by WorkPeriod.Employee
        /// and by the AnEmployee of every event.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start and end day of the tested range. SetupEmployee sets both to the same midnight, and
        /// SetupTest widens the range by one day on each side.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;

        /// <summary>
        /// Holidays, absences and attendance-type pairs are always assigned empty lists in
        /// SetupEmployee rather than left null, so the engine receives empty collections for them.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events for the day, stored in the order they are added, which is not time order.
        /// </summary>
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;  
        /// <summary>
        /// Catalogue of attendance, overtime and absence types built by setupAttendanceTypes. Each
        /// Period type names the event that begins it through BeginEventId and BeginEventCode.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Only the engine is created here. All test data is built later by SetupEmployee, so a
        /// fresh instance has null lists and default dates until that runs.
        /// </summary>
        public T051_Stały()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }


        /// <summary>
        /// Copies the current field values into a new TaWorkPeriod. It reads _employee, both dates
        /// and all lists, so SetupEmployee must run first. Otherwise Employee and the lists are
        /// null and _fromDateTime is DateTime.MinValue, whose AddDays(-1) throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            // UnitTestSetup 
            // ==============
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The window runs from the day before _fromDateTime to the day after _toDateTime. With
            // both set to midnight of the test day, From is the previous midnight and To the next
            // one, a 48-hour span that wholly contains the tested day.
            WorkPeriod = new TaWorkPeriod
            {
                Employee = _employee,
                FromDateTime = _fromDateTime.AddDays(-1),
                ToDateTime = _toDateTime.AddDays(1),
                Holidays = _holidays,
                EventsList = _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs,
            };
        }

        /// <summary>
        /// Builds the complete input in one call, SetupEmployee before SetupTest, which is the
        /// order SetupTest depends on. It does not run the engine.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Replaces _attendancetypes with a new list, so repeated calls never duplicate entries.
        /// Period types, counted as Attendace or Overtime, each give a positive BeginEventId and
        /// BeginEventCode. Day types, all with AttendanceType Absence, use -1 for both. Across
        /// every entry ShortName is empty and ToLeaveAllowance is false. Only ToWorkTime, Holiday
        /// and IsBreak vary.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR begins on type id 1 and event code 0, the values carried by the three entry
            // events in SetupEmployee. It counts toward work time and is not a break.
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
                AttendanceType = AdditionalsType.Attendace
            });
            // PP begins on type id 2 and event code 16, matching the single exit event in
            // SetupEmployee. Unlike PR it has ToWorkTime false.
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
                AttendanceType = AdditionalsType.Attendace
            });
            // Apart from PR, PP and SN, no event in SetupEmployee carries the begin code of a
            // Period type in this list. That covers codes 17, 19 and 25 here and the user,
            // overtime and other break types further down.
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
                AttendanceType = AdditionalsType.Attendace
            });
            // SN begins on event code 18, the code of the break events at 09:04 and 13:15. It is a
            // break that still counts toward work time. The 8-hour work time and 7 h 35 min of PR
            // expected by the tests add up only if its 25 minutes stay inside work time.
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
                AttendanceType = AdditionalsType.Attendace
            });
            // PO is the only type with IsBreak true and ToWorkTime false, the opposite combination
            // to SN above.
            _attendancetypes.Add(new TaAttendancePeriod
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
            // ZP begins on BeginEventId 11, so from here on the type id and the begin event id no
            // longer coincide as they do for ids 1 to 5.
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
                AttendanceType = AdditionalsType.Attendace
            });
            // DYZ is an ordinary attendance type counted toward work time. No event in this test
            // uses its code 26.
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
                AttendanceType = AdditionalsType.Attendace
            });            
            // WSZ has type id 8 but begin event id 18 and code 150, so ids and codes must be
            // matched by value, never by position.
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
                AttendanceType = AdditionalsType.Attendace
            });
            // US1 to US5 all count toward work time and use consecutive begin codes from 101 to
            // 105.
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
                AttendanceType = AdditionalsType.Attendace
            });
            // Among US1 to US5, only US2 is flagged IsBreak.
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
                AttendanceType = AdditionalsType.Attendace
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
                AttendanceType = AdditionalsType.Attendace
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
                AttendanceType = AdditionalsType.Attendace
            });
            // US5 is not flagged IsBreak, whatever its display name says.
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
                AttendanceType = AdditionalsType.Attendace
            });
            // Type ids jump from 13 to 31 and 32, then back to 26–30 for overtime and 14–25 for
            // absences, with 33 last. List position therefore does not match AttendanceTypeId, so
            // look entries up by id or code, not by index.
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
                AttendanceType = AdditionalsType.Attendace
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
                AttendanceType = AdditionalsType.Attendace
            });
            // N1 to N5 are the only entries with AttendanceType Overtime. The per-code overtime
            // tests read their sums by these codes and expect zero for each.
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
                AttendanceType = AdditionalsType.Overtime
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
                AttendanceType = AdditionalsType.Overtime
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
                AttendanceType = AdditionalsType.Overtime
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
                AttendanceType = AdditionalsType.Overtime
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
                AttendanceType = AdditionalsType.Overtime
            });
            // From here on every entry is a Day type with AttendanceType Absence and no beginning
            // event. _absences stays empty, so no absence record in this test refers to any of
            // them.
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
                AttendanceType = AdditionalsType.Absence
            });
            // NU differs from NN only in counting toward work time. NN and UB are the only Day
            // types with ToWorkTime false.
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
                AttendanceType = AdditionalsType.Absence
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
                AttendanceType = AdditionalsType.Absence
            });
            // ONC and UW through UO are the Day types with Holiday true. NN, NU, DE, KR and CH
            // keep it false.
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
                AttendanceType = AdditionalsType.Absence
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
                AttendanceType = AdditionalsType.Absence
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
                AttendanceType = AdditionalsType.Absence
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
                AttendanceType = AdditionalsType.Absence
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
                AttendanceType = AdditionalsType.Absence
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
                AttendanceType = AdditionalsType.Absence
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
                AttendanceType = AdditionalsType.Absence
            });
            // UB is flagged Holiday like the other leave types but, unlike them, does not count
            // toward work time.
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
                AttendanceType = AdditionalsType.Absence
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
                AttendanceType = AdditionalsType.Absence
            });
            // CH has id 33 and sits after the 14–25 absence block even though it is the same kind
            // of Day type.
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
                AttendanceType = AdditionalsType.Absence
            });
            

        }

        /// <summary>
        /// Resets every input field for one test day. It sets the date range and the employee with
        /// a single calendar day and its SN constraints, then fills the type catalogue through
        /// setupAttendanceTypes and adds six events. Absences, holidays and pairs get empty lists.
        /// Every list is created anew, so a second call discards the previous test's data instead
        /// of appending to it.
        /// </summary>
        private void  SetupEmployee()
        {
            // From and to are the same midnight, so the tested range is one day. The calendar day
            // added below is a fixed-time WorkDay with work from 7:00 to 15:00, an 8-hour
            // WorkHoursNorm, a day window from 5:00 to 17:00, a night window from 22:00 to 6:00
            // and empty Breaks, Overtimes and Shifts lists.
            _fromDateTime = new DateTime(2015, 1, 2, 0, 0, 0);
            _toDateTime = new DateTime(2015, 1, 2, 0, 0, 0);

            // UnitTestSetup "Employees": 
            // ==========================
            _employee = new TaEmployee { 
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Nowak",
                FirstName = "Adam",
                Calendar = new TaCalendar {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>(),
                },
                Groupid = 2,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue,
            };

            // UnitTestSetup "Calendars": 
            // ==========================
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef{ // Employee.Calendar.CalendarDays
                    WorkDayDate = new DateTime(2015, 1, 2, 0, 0, 0),
                    DayDefinitionId = 2140,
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
                    LaterExitTime = DateTime.MinValue,
                    EarlierEntryTime = DateTime.MinValue,
                    OvertimeCalcType = 0,
                    WorkHoursNorm = new TimeSpan(8, 0, 0),
                    NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                    NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                    NumberOfShifts = 0,
                    BegFirstShiftDate = new DateTime(2015, 1, 2, 0, 0, 0),
                    BegEndWorkHour = new DateTime(2000, 1, 1, 5, 0, 0),
                    BeginWorkPrecisionEnabled = false,
                    EndWorkPrecisionEnabled = false,
                    BeginWorkPresision = 30,
                    EndWorkPrecision = 30,
                    BeginWorkMargin = 5,
                    EndWorkMargin = 3,
                    DelayAfterTime = DateTime.MinValue,
                    EarlierExitBeforeTime = DateTime.MinValue,
                    SunAndHolidayCountBegin = new DateTime(2015, 1, 2, 5, 0, 0),
                    Breaks = new List<TaAttendanceInterval>(),
                    Overtimes = new List<TaAttendanceInterval>(),
                    Shifts = new List<TaAttendanceInterval>(),
                    ListNormativeMinConstraints = new List<TaConstraint>(),
                    ListNormativeMaxConstraints = new List<TaConstraint>(),
                }
            );
            
            // UnitTestSetup "Constraints": 
            // ============================
            _employee.Calendar.CalendarDays[0].ListNormativeMaxConstraints.Add(new TaConstraint{ // Employee.Calendar.ListNormativeMaxConstraints
                    AttendancePeriod = new TaAttendancePeriod {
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
                    TimeValue = new TimeSpan(0, 20, 0),
                    ActualValue = null,
                    Trim = false
            });
            // Index 0 is valid because exactly one calendar day was added above. The min and max
            // constraints both target SN, at 0 and 20 minutes. Each holds its own
            // TaAttendancePeriod built here, not an object from _attendancetypes, which
            // setupAttendanceTypes only fills afterwards. The day's SN intervals total 9 + 16 = 25
            // minutes, 5 minutes above the maximum.
            _employee.Calendar.CalendarDays[0].ListNormativeMinConstraints.Add(new TaConstraint{ // Employee.Calendar.ListNormativeMinConstraints
                    AttendancePeriod = new TaAttendancePeriod {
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
                    TimeValue = new TimeSpan(0, 0, 0),
                    ActualValue = null,
                    Trim = false
                });
  
            // Runs after the constraints and before the events. Because the constraints carry
            // their own SN objects, this order does not affect them.
            setupAttendanceTypes();

            // UnitTestSetup "Events": 
            // =======================
            _events = new List<TaEvent>(); 
            // First entry of the day at 06:51:30, 8 min 30 s before the 7:00 StartWork, with type
            // id 1 and event code 0 as in PR's begin fields.
            _events.Add(new TaEvent {
                EventID = 7,
                AnEmployee = _employee,
                EventController = new TaControlPoint {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 1,
                    Name = "Wejście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2015, 01, 2, 06, 51, 30),
                IsDeleted = false,
                TaType = new TaEventType {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                },
            });
            // The only exit event, at 15:20:40, 20 min 40 s after the 15:00 EndWork. It is added
            // second although it is the latest event, and its type id 2 and code 16 match PP.
            _events.Add(new TaEvent {
                EventID = 29,
                AnEmployee = _employee,
                EventController = new TaControlPoint {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 2,
                    Name = "Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2015, 01, 2, 15, 20, 40),
                IsDeleted = false,
                TaType = new TaEventType {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                },
            });
            // Break event at 09:04 with type id 4 and code 18, SN's begin values, recorded on the
            // entry controller. The next event in time is the entry at 09:13, 9 minutes later.
            _events.Add(new TaEvent {
                EventID = 688,
                AnEmployee = _employee,
                EventController = new TaControlPoint {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 1,
                    Name = "Wejście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2015, 01, 2, 09, 4, 0),
                IsDeleted = false,
                TaType = new TaEventType {
                    EventTypeId = 4,
                    EventCode = 18,
                    EventName = "Przerwa śniadaniowa",
                    Predefined = true,
                },
            });
            // Entry at 09:13 following the first break, with the same type and code as the morning
            // entry.
            _events.Add(new TaEvent {
                EventID = 689,
                AnEmployee = _employee,
                EventController = new TaControlPoint {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 1,
                    Name = "Wejście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2015, 01, 2, 09, 13, 0),
                IsDeleted = false,
                TaType = new TaEventType {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                },
            });
            // Second break event at 13:15. Together with the entry at 13:31 this gives 16 minutes,
            // so the two SN intervals add up to 25 minutes for the day.
            _events.Add(new TaEvent {
                EventID = 690,
                AnEmployee = _employee,
                EventController = new TaControlPoint {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 2,
                    Name = "Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2015, 01, 2, 13, 15, 0),
                IsDeleted = false,
                TaType = new TaEventType {
                    EventTypeId = 4,
                    EventCode = 18,
                    EventName = "Przerwa śniadaniowa",
                    Predefined = true,
                },
            });
            // Last entry at 13:31. Between it and the 15:20:40 exit there is no further event.
            _events.Add(new TaEvent {
                EventID = 691,
                AnEmployee = _employee,
                EventController = new TaControlPoint {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 1,
                    Name = "Wejście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2015, 01, 2, 13, 31, 0),
                IsDeleted = false,
                TaType = new TaEventType {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                },
            });

            // UnitTestSetup "Absences": 
            // =========================
            _absences = new List<TAAbsence>(); 

            // UnitTestSetup "Holidays": 
            // =========================
            _holidays = new List<TaHoliday>(); 

            // UnitTestSetup "AttTypesPairs": 
            // ==============================
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>(); 
        }

        // =========================
        // Unit Test Methods 
        // =========================
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsWorkTimeOK()
        {
            // Each test repeats the full sequence so that it does not depend on another test's
            // state: rebuild the fields, rebuild WorkPeriod, run the engine, then read the
            // history.
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory calculatedValues = CalculationEngine.WorkHistory();
            TimeSpan actual = calculatedValues.GetCalcTimePeriod();
            // The expected calculated time of 8 h equals the WorkHoursNorm and the 7:00–15:00
            // span. It is also 7 h 35 min of PR plus 25 min of SN, both of which count toward work
            // time.
            Assert.AreEqual(new TimeSpan(8, 0, 0), actual);
        }

        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsTotalTimeOK()
        {
            // Same setup and calculation as above. Only the value read from the history differs.
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory calculatedValues = CalculationEngine.WorkHistory();
            TimeSpan actual = calculatedValues.GetTimePeriod();
            // The first entry at 06:51:30 and the exit at 15:20:40 are 8 h 29 min 10 s apart. The
            // expected total is the whole minutes of that span, 8 h 29 min.
            Assert.AreEqual(new TimeSpan(8, 29, 0), actual);
        }

        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsWorkTimeAttendanceOK()
        {
            // Same setup and calculation. The history is queried by the PR attendance code.
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory calculatedValues = CalculationEngine.WorkHistory();
            TimeSpan actual = calculatedValues.GetAttendanceSumCalcTimePeriod("PR");
            // The 7:00–15:00 window is 480 min. Minus the SN intervals of 9 + 16 = 25 min, that
            // leaves 455 min, which is 7 h 35 min.
            Assert.AreEqual(new TimeSpan(7, 35, 0), actual);
        }

        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory calculatedValues = CalculationEngine.WorkHistory();
            TimeSpan actual = calculatedValues.GetNightTime();
            // No event lies inside the 22:00–6:00 night window of the day definition, since the
            // earliest event is at 06:51:30, so zero is expected.
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory calculatedValues = CalculationEngine.WorkHistory();
            // Zero total overtime is expected even though the exit is 20 min 40 s after 15:00 and
            // the first entry 8 min 30 s before 7:00. The day definition lists no Overtimes
            // intervals.
            TimeSpan actual = calculatedValues.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory calculatedValues = CalculationEngine.WorkHistory();
            // Per-code overtime sums use the codes defined in setupAttendanceTypes. Each of N1 to
            // N5 is expected to be zero, consistent with the total checked above.
            TimeSpan actual = calculatedValues.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory calculatedValues = CalculationEngine.WorkHistory();
            // N2 is checked the same way, by code, with a zero expectation.
            TimeSpan actual = calculatedValues.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory calculatedValues = CalculationEngine.WorkHistory();
            // N3 through N5 repeat the per-code zero check.
            TimeSpan actual = calculatedValues.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory calculatedValues = CalculationEngine.WorkHistory();
            TimeSpan actual = calculatedValues.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory calculatedValues = CalculationEngine.WorkHistory();
            TimeSpan actual = calculatedValues.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory calculatedValues = CalculationEngine.WorkHistory();
            // _holidays is empty and the calendar day is typed WorkDay, so zero Sunday and holiday
            // time is expected.
            TimeSpan actual = calculatedValues.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory calculatedValues = CalculationEngine.WorkHistory();
            // Zero delay is expected: the first entry at 06:51:30 comes before the 7:00 StartWork.
            TimeSpan actual = calculatedValues.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory calculatedValues = CalculationEngine.WorkHistory();
            // Zero earlier exit is expected: the only exit, at 15:20:40, comes after the 15:00
            // EndWork.
            TimeSpan actual = calculatedValues.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }
    }
}
