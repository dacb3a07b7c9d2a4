/*
 * Builds a one-day scenario for a single employee on a flexible day definition, runs the
 * calculation engine on it, and has each test check one total from the resulting work history.
 * SetupEmployee fills private fields with the employee and calendar day, the attendance types,
 * clock events, holidays and empty absence and pair lists. SetupTest then wraps those fields into
 * WorkPeriod, widened by one day on each side. Every test calls the two setups in that order,
 * passes WorkPeriod to CalculateWorkResults, and only afterwards reads WorkHistory. The engine
 * instance created in the constructor is reused across tests, while the input data is rebuilt for
 * each one.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Every expected value follows from two live events on 2015-01-02: an entry at 06:54:30 and an
    /// exit at 15:44:00. That date is both a work day in the employee's calendar and an entry in
    /// the holiday list.
    /// </summary>
    [TestFixture]
    public class T304_Nienormowany
    {
        /// <summary>
        /// One employee whose calendar holds the single day definition; each event's AnEmployee
        /// points at this same instance.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Set to midnight of 2015-01-02 by SetupEmployee; SetupTest moves it back one day to get
        /// the period start.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Same date as _fromDateTime, so the scenario covers one calendar day; SetupTest moves it
        /// forward one day to get the period end.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holds 2015-01-02, the same date as the calendar work day, which is what gives the test
        /// its non-zero Sunday-and-holiday time.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Five clock events, three of them flagged IsDeleted, added out of date order: the live
        /// exit at 15:44 is added last.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Left empty, so no Day-type absence applies to the period.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance types; the tests read sums by Code ("PR", "N1" to "N5").
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Created empty in SetupEmployee and passed through to the period unchanged.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// The public setter lets a caller swap in a different ICalculationEngine before a test
        /// runs; by default the constructor assigns one.
        /// </summary>
        public Dratara.TimeAndAttendance.BusinessLogicEngine.ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Rebuilt by SetupTest on every call and handed to CalculateWorkResults; the tests read
        /// results from the engine, not from this object.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        public T304_Nienormowany()
        {
            // Created once per fixture instance, so every test in this class calls
            // CalculateWorkResults on the same engine object.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Reads every private field, so it gives a meaningful period only after SetupEmployee has
        /// run. Called earlier, the lists would be null and the dates would be default(DateTime).
        /// </summary>
        private void SetupTest()
        {
            // Any period from a previous test is dropped so the new object built below replaces
            // it.
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The bounds are one day wider on each side than the fields. For example, 2015-01-02
            // gives 2015-01-01 00:00 to 2015-01-03 00:00. The lists are assigned by reference, so
            // the period sees the same list objects SetupEmployee filled.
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
        /// Runs the same two steps every test performs, in the required order: first the data, then
        /// the period built from it.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Rebuilds the attendance type list from scratch. Period types carry a BeginEventId and
        /// BeginEventCode, and are all Attendace or Overtime. Day types use -1 for both, and each
        /// of them is an Absence. Ids are not added in ascending order (31 and 32 come before 26 to
        /// 30, and 33 comes last); nothing in this class depends on that order.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR's BeginEventCode 0 equals the EventCode of the "Wejście" entry events below. The
            // attendance test expects the whole 8:50 under this code.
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
            // PP's BeginEventCode 16 equals the EventCode carried by the exit events, including
            // the live one at 15:44. ToWorkTime is false here.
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
            // WS counts toward work time; no event in this scenario carries its code 17.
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
            // SN is flagged IsBreak yet still counts toward work time. No event with code 18
            // exists here, so it does not affect the results.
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
            // PO is a break that does not count toward work time, unlike SN above. Its code 19
            // does not appear among the events.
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
            // From this entry on, BeginEventId no longer equals AttendanceTypeId (11 for id 6).
            // Code that looks up types must therefore not treat the two ids as interchangeable.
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
            // DYZ counts toward work time; code 26 is not used by any event here.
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
            // WSZ uses BeginEventCode 150, outside the 16 to 26 range of the neighbouring types.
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
            // US1 is a plain attendance type counted toward work time; no event carries its code
            // 101.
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
            // US2 is flagged IsBreak but counted toward work time, like SN.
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
            // US3 counts toward work time; code 103 is unused in this scenario.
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
            // US4 counts toward work time; code 104 is unused in this scenario.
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
            // US5 is not flagged IsBreak, although its Name reads like a break label.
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
            // PNP, with id 31, is added before ids 26 to 30; code 36 is unused here.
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
            // P15 counts toward work time and is not flagged IsBreak; code 37 is unused here.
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
            // N1 is the first of five Overtime types, N1 to N5. Each has its own test expecting
            // zero.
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
            // N2 overtime type; its test expects zero, like N1.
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
            // N3 overtime type; its test expects zero.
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
            // N4 overtime type; its test expects zero.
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
            // N5 overtime type; its test expects zero.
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
            // NN is the first Day-type absence and does not count toward work time. It is unused
            // here, since _absences is empty.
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
            // NU counts toward work time, unlike NN.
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
            // DE is a Day-type absence counted toward work time.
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
            // ONC is the first entry with Holiday set to true.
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
            // KR is counted toward work time, with Holiday false.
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
            // UW has both Holiday and ToWorkTime true.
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
            // UWZ has the same flags as UW.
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
            // UM has the same flags as UW.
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
            // UT has the same flags as UW.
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
            // UWY has the same flags as UW.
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
            // UB combines Holiday true with ToWorkTime false, the only such combination in this
            // list.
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
            // UO has the same flags as UW.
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
            // CH, with id 33, is added last and has Holiday false.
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
        /// Replaces every input field with new objects on each call, including the attendance types
        /// through setupAttendanceTypes. This keeps one test's data from leaking into the next.
        /// </summary>
        private void SetupEmployee()
        {
            // Start and end of the scenario are the same midnight, which makes this a single-day
            // case.
            _fromDateTime = new DateTime(2015, 1, 2, 0, 0, 0);
            // Equal to _fromDateTime. SetupTest widens it to the next midnight rather than using
            // it as-is.
            _toDateTime = new DateTime(2015, 1, 2, 0, 0, 0);

            // The calendar starts with an empty day list that the single day definition below is
            // added to.
            _employee = new TaEmployee
            {
                EmployeeId = 10,
                EmployeeTaid = "001",
                LastName = "Kowalski",
                FirstName = "Adam",
                Calendar = new TaCalendar
                {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 7,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };
            // A flexible day with an 8-hour norm. DayDefBegin and DayDefEnd span 05:00 to 05:00
            // the next day, and both live events, 06:54:30 and 15:44:00, fall inside that window.
            // Night time runs 22:00 to 06:00, so the worked span 06:54 to 15:44 touches none of
            // it, which matches the expected zero night time. SunAndHolidayCountBegin is 11:00,
            // and 15:44 − 11:00 = 4:44, the Sunday-and-holiday value asserted later. Both
            // precision flags are false.
            TaCalendarWorkDayDef calendarWorkDayDef = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 1, 2, 0, 0, 0),
                DayDefinitionId = 3772,
                Code = "NI2",
                Name = "Nienormowany 2",
                ColorCode = -16727872,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2000, 1, 1, 5, 0, 0),
                DayDefEnd = new DateTime(2000, 1, 2, 5, 0, 0),
                StartWork = new DateTime(2000, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2000, 1, 2, 0, 0, 0),
                TimeForExit = 10,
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
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 1, 2, 11, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // This is the only calendar entry, so the widened period's other days, 2015-01-01 and
            // 2015-01-03, have no day definition here.
            _employee.Calendar.CalendarDays.Add(calendarWorkDayDef);

            // Fills _attendancetypes, which SetupTest later hands to the period.
            setupAttendanceTypes();

            // New list on each call, so events from earlier tests do not accumulate.
            _events = new List<TaEvent>();
            // The live entry, EventCode 0, which matches PR. The asserted 8:50 equals 15:44 −
            // 06:54, so the entry's 30 seconds do not show in any expected value.
            _events.Add(new TaEvent
            {
                EventID = 11,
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
                EventDate = new DateTime(2015, 1, 2, 6, 54, 30),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });
            // Deleted exit at 12:00:40. If the deleted events counted, the spans 06:54:30 to
            // 12:00:40 and 14:54:30 to 19:00:40 would total 9:12:20, not the asserted 8:50.
            _events.Add(new TaEvent
            {
                EventID = 15,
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
                EventDate = new DateTime(2015, 1, 2, 12, 0, 40),
                IsDeleted = true,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            // Deleted re-entry at 14:54:30; it is one end of the 14:54:30 to 19:00:40 span that
            // would only count if deleted events did.
            _events.Add(new TaEvent
            {
                EventID = 26,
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
                EventDate = new DateTime(2015, 1, 2, 14, 54, 30),
                IsDeleted = true,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });
            // Deleted exit at 19:00:40. If it counted, the day would end after 15:44, and the
            // Sunday-and-holiday time from 11:00 would exceed 4:44.
            _events.Add(new TaEvent
            {
                EventID = 32,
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
                EventDate = new DateTime(2015, 1, 2, 19, 0, 40),
                IsDeleted = true,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            // The live exit. It is recorded on the controller named and addressed as the entry
            // point, but its event type is the exit, with code 16. The asserted totals end at
            // 15:44, consistent with this event closing the span. It is added last, after events
            // with later times.
            _events.Add(new TaEvent
            {
                EventID = 688,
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
                EventDate = new DateTime(2015, 1, 2, 15, 44, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });

            // No absences, so only the clock events shape the results.
            _absences = new List<TAAbsence>();
            // Recreated on each call to hold the single holiday below.
            _holidays = new List<TaHoliday>();
            // Marks 2015-01-02, the same day as the calendar work day, as a holiday; the empty
            // name does not matter to any assertion here.
            _holidays.Add(new TaHoliday()
            {
                HolidayName = "",
                HolidayDate = new DateTime(2015, 1, 2, 0, 0, 0),
            });
            // No attendance type pairs are defined for this scenario.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }
        /// <summary>
        /// Calculated work time: 06:54 to 15:44 gives 8 h 50 min.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsWorkTimeOK()
        {
            // Both setups run again here, so this test does not rely on state left by another
            // test.
            SetupEmployee();
            SetupTest();
            // Must run before WorkHistory() is read; the history is taken from the engine, not
            // from WorkPeriod.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 50, 0), result);
        }
        /// <summary>
        /// Raw total time expects the same 8:50 as the calculated time; the scenario has no break
        /// events and both precision flags are off.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 50, 0), result);
        }
        /// <summary>
        /// The whole 8:50 is expected under PR, the type whose BeginEventCode 0 matches the entry
        /// event.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(8, 50, 0), result);
        }
        /// <summary>
        /// Zero, because 06:54 to 15:44 lies entirely outside the 22:00 to 06:00 night window.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetNightTime();
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }
        /// <summary>
        /// The test expects no overtime, even though 8:50 exceeds the 8-hour WorkHoursNorm by 50
        /// minutes.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }
        /// <summary>
        /// N1 share of overtime; zero, in line with the zero overtime total.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }
        /// <summary>
        /// N2 share of overtime; expected zero.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }
        /// <summary>
        /// N3 share of overtime; expected zero.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }
        /// <summary>
        /// N4 share of overtime; expected zero.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }
        /// <summary>
        /// N5 share of overtime; expected zero.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }
        /// <summary>
        /// Holiday time counts from SunAndHolidayCountBegin, 11:00, to the exit at 15:44, giving
        /// 4:44. A count starting at 06:54 would give the full 8:50 instead.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(4, 44, 0), result);
        }
        /// <summary>
        /// No delays are expected; DelayAfterTime is left at DateTime.MinValue in the day
        /// definition.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }
        /// <summary>
        /// No earlier exits are expected; EarlierExitBeforeTime is left at DateTime.MinValue in the
        /// day definition.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }
    }
}
