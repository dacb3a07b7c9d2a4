/*
 * Runs the attendance calculation engine over one holiday date set up as a three-shift working
 * day, and checks each total it reports. The worker enters at 14:29:10 and leaves at 22:45:10, so
 * the stay starts inside the second shift and ends in the third. SetupEmployee fills the private
 * fields with the calendar day, the attendance-type catalogue, two events and the holiday.
 * SetupTest must run after it, because it packs those fields into a TaWorkPeriod. Each test
 * repeats that pair of calls, passes the period to CalculateWorkResults, reads WorkHistory and
 * compares one TimeSpan. The expected figures fit together: 8:16 worked, split into 8:00 of PR and
 * 0:16 of N1, with 0:45 of it at night.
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
    /// The fixture has no [SetUp] method. Each test builds its own inputs by calling SetupEmployee
    /// and then SetupTest before it runs the calculation.
    /// </summary>
    [TestFixture]
    public class T627_Zmianowy
    {
        /// <summary>
        /// Engine under test. The constructor creates it once, and every test run on this fixture
        /// instance reuses it. Each test hands it a WorkPeriod that was built fresh for that test.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input for CalculateWorkResults. SetupTest rebuilds it from the private fields below, and
        /// it stays null until SetupTest first runs.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Employee whose Calendar holds the single day definition. The same object is also set as
        /// AnEmployee on both events.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the measured range. SetupEmployee sets it to midnight on 12 Jan 2015, and
        /// SetupTest moves it back one day when it builds the period.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the measured range. It holds the same midnight as the start, and SetupTest moves
        /// it forward one day.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holds one holiday, on the same date as the calendar day. The sun-and-holiday test relies
        /// on it.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// The entry and exit events whose span the engine measures.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Left empty, so no Day-type absence from the catalogue applies in this scenario.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance types. It is filled by setupAttendanceTypes and passed to the
        /// engine as AttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left empty by SetupEmployee.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        public T627_Zmianowy()
        {
            // Creates the concrete engine. The public setter still lets a caller put a different
            // ICalculationEngine in its place before the tests run.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Reads the fields that SetupEmployee fills, so it must be called after SetupEmployee. If
        /// it runs first, the date fields still hold DateTime.MinValue, and AddDays(-1) on that
        /// value throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }

            // The period runs from 11 Jan 00:00 to 13 Jan 00:00, which is 48 hours. Both events on
            // 12 Jan (14:29:10 and 22:45:10) fall well inside it.
            WorkPeriod = new TaWorkPeriod()
            {
                Employee = _employee,
                FromDateTime = _fromDateTime.AddDays(-1),
                ToDateTime =  _toDateTime.AddDays(1), 
                Holidays = _holidays, 
                EventsList = _events,
                Absences = _absences, 
                AttendanceTypes = _attendancetypes, 
                AttendanceTypesPairs = _attendanceTypesPairs
            };
        }

        /// <summary>
        /// Runs SetupEmployee before SetupTest, the same order the tests use, so the period is
        /// built from filled fields.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Rebuilds the catalogue of 33 attendance types, with ids 1 to 33 each used once but not
        /// listed in id order. Period entries carry a begin event id and code. Day entries use -1
        /// for both. Overtime entries are the N1 to N5 group. SetupEmployee calls this method, so
        /// the catalogue is ready before SetupTest reads it.
        /// </summary>
        void setupAttendanceTypes()
        {
            // A new list on every call, so repeated setups replace the catalogue instead of
            // appending duplicate ids.
            _attendancetypes = new List<TaAttendancePeriod>();
            // Work type PR, counted to work time. Its BeginEventId 1 and BeginEventCode 0 equal
            // the EventTypeId and EventCode of the entry event built in SetupEmployee. The PR test
            // expects 8:00 under this code.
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
            // PP is not counted to work time. Its BeginEventId 2 and BeginEventCode 16 equal the
            // EventTypeId and EventCode of the exit event built in SetupEmployee.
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
            // WS is counted to work time and is not flagged as a break. No event in this scenario
            // uses its code 17.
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
            // SN is flagged as a break yet still counted to work time.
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
            // PO is flagged as a break and, unlike SN, is not counted to work time.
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
            // ZP is not counted to work time. From this entry on, BeginEventId no longer equals
            // AttendanceTypeId: id 6 begins with event 11, code 25.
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
            // DYZ is counted to work time and begins with event 12, code 26.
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
            // WSZ is counted to work time, and its begin code 150 lies outside the 16 to 37 and
            // 101 to 105 ranges the other Period entries use.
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
            // First of the user types US1 to US5. They use ids 9 to 13, begin event ids 13 to 17
            // and codes 101 to 105, and all count to work time.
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
            // US2 is the only user type flagged as a break.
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
            // US3 is counted to work time and is not a break.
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
            // US4 follows the same flags as US3, with begin event 16 and code 104.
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
            // US5 is not flagged as a break, so its IsBreak value differs from US2's.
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
            // Ids 31 and 32 are listed before 26 to 30, so code that looks up these types must not
            // depend on their list position. PNP counts to work time and is not flagged as a
            // break.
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
            // P15 uses id 32, begin event 23 and code 37, and counts to work time.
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
            // First of the five Overtime entries N1 to N5. They use ids 26 to 30, begin event ids
            // 6 to 10 and codes 20 to 24. The tests expect all 0:16 of overtime under N1.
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
            // N2 has the same flags as N1 apart from its id, code and event values. The N2 test
            // expects it to stay at zero.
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
            // N3, with id 28, begin event 8 and code 22. The N3 test expects zero.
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
            // N4, with id 29, begin event 9 and code 23. The N4 test expects zero.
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
            // N5, with id 30, begin event 10 and code 24. The N5 test expects zero.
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
            // First of the Day-type Absence entries, all of which use -1 for BeginEventId and
            // BeginEventCode. NN is not counted to work time.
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
            // NU has the same setup as NN but is counted to work time.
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
            // DE is counted to work time and is not flagged Holiday.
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
            // ONC is the first entry with Holiday set to true.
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
            // KR is counted to work time, with Holiday false.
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
            // UW is counted to work time and flagged Holiday. UWZ, UM, UT, UWY and UO repeat these
            // two flags.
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
            // UWZ has the same flags as UW, with id 20.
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
            // UM has the same flags as UW, with id 21.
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
            // UT has the same flags as UW, with id 22.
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
            // UWY has the same flags as UW, with id 23.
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
            // UB is the only Day-type entry with Holiday true and ToWorkTime false.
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
            // UO has the same flags as UW, with id 25.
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
            // CH uses id 33, the highest in the catalogue. It is counted to work time and is not
            // flagged Holiday.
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
        /// Fills every input field (employee, calendar day, catalogue, events, absences, holidays
        /// and pairs). It must run before SetupTest. Each call replaces the lists instead of adding
        /// to them.
        /// </summary>
        private void SetupEmployee()
        {
            // The start and end are the same midnight, so the range covers the single day 12 Jan
            // before SetupTest widens it by a day on each side.
            _fromDateTime = new DateTime(2015, 1, 12, 0, 0, 0);
            _toDateTime = new DateTime(2015, 1, 12, 0, 0, 0); 
            // CalendarDays starts empty, and the day definition is added only after its shifts are
            // built. EmploymentDate and DismissDate keep the default DateTime value.
            _employee = new TaEmployee
            {
                EmployeeId = 4,
                EmployeeTaid = "005",
                LastName = "Buckner",
                FirstName = "Thorvald",
                Calendar =
                    new TaCalendar
                    {
                        CalendarId = 0,
                        CalendarName = "Kalendarz_001",
                        CalendarYear = 2015,
                        CalendarDays = new List<TaCalendarWorkDayDef>()
                    },
                Groupid = 3,
                EmploymentDate = new DateTime(),
                DismissDate = new DateTime()
            };

            // Day definition for a three-shift working day with an 8-hour norm. StartWork and
            // EndWork lie on 1 and 2 Jan 2000, exactly 24 hours apart. NightTimeBegin 22:00 and
            // NightTimeEnd 06:00 share a date, so the end comes earlier in the clock than the
            // begin and the window runs across midnight. BegFirstShiftDate and
            // SunAndHolidayCountBegin both equal the first shift's 06:00 start. Both precision
            // flags are false, although precision values of 30 are set.
            TaCalendarWorkDayDef calendarElement = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 1, 12),
                DayDefinitionId = 2853,
                Code = "DR1",
                Name = "Dzień roboczy 3 zmiany",
                ColorCode = -7876870,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = new DateTime(),
                DayDefEnd = new DateTime(),
                StartWork = new DateTime(2000, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2000, 1, 2, 0, 0, 0),
                TimeForExit = 0,
                LaterExitTime = new DateTime(),
                EarlierEntryTime = new DateTime(),
                OvertimeCalcType = 1,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 3,
                BegFirstShiftDate = new DateTime(2015, 1, 12, 6, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 25,
                DelayAfterTime = new DateTime(),
                EarlierExitBeforeTime = new DateTime(),
                SunAndHolidayCountBegin =
                    new DateTime(2015, 1, 12, 6, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // Overtime interval with equal begin and end at 08:00, so it has zero length. Its
            // nested N1 type leaves BeginEventCode, IsBreak and AttendanceType at their defaults,
            // unlike the N1 entry in the catalogue.
            calendarElement.Overtimes.Add(new TaAttendanceInterval{
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2015, 1, 12, 8, 0, 0),
                EndInterval = new DateTime(2015, 1, 12, 8, 0, 0),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId = 26,
                    Code = "N1",
                    Name = "Nadgodziny 50%",
                    ShortName = "",
                    Color = -657931,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 6,
                    PredefinedCode = "N1",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });
            // First shift, 06:00 to 14:00, ending before the entry at 14:29:10. None of the three
            // shifts sets an AttendanceType.
            calendarElement.Shifts.Add(new TaAttendanceInterval{
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 12, 6, 0, 0),
                EndInterval = new DateTime(2015, 1, 12, 14, 0, 0),
                AttendanceType = null,
                Trim = false
            });
            // Second shift, 14:00 to 22:00. The entry at 14:29:10 falls 29 minutes and 10 seconds
            // after its start.
            calendarElement.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 12, 14, 0, 0),
                EndInterval = new DateTime(2015, 1, 12, 22, 0, 0),
                AttendanceType = null,
                Trim = false
            });
            // Third shift, 22:00 on 12 Jan to 06:00 on 13 Jan, crossing midnight. The exit at
            // 22:45:10 falls 45 minutes and 10 seconds into it, and also into the 22:00 night
            // window.
            calendarElement.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 12, 22, 0, 0),
                EndInterval = new DateTime(2015, 1, 13, 6, 0, 0),
                AttendanceType = null,
                Trim = false
            });

            // The shifts and the overtime interval are filled before this point, so the calendar
            // holds the complete day definition.
            _employee.Calendar.CalendarDays.Add(calendarElement);
            // Builds the catalogue here so that _attendancetypes is filled before SetupTest reads
            // it.
            setupAttendanceTypes();
            
            // Holds exactly two events, an entry and an exit, 8 hours 16 minutes apart.
            _events = new List<TaEvent>();
            // Entry at 14:29:10 on 12 Jan. Its event type (id 1, code 0) has the same values as
            // PR's BeginEventId and BeginEventCode.
            _events.Add(new TaEvent
            {
                EventID = 176,
                AnEmployee = _employee,
                EventController = new TaControlPoint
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
                EventDate = new DateTime(2015, 1, 12, 14, 29, 10),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });
            // Exit at 22:45:10. Its event type (id 2, code 16) matches PP. The span from the entry
            // is 22:45:10 minus 14:29:10, which is exactly 8:16:00.
            _events.Add(new TaEvent
            {
                EventID = 190,
                AnEmployee = _employee,
                EventController = new TaControlPoint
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
                EventDate = new DateTime(2015, 1, 12, 22, 45, 10),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });

            // No absences, so none of the Day-type entries in the catalogue applies.
            _absences = new List<TAAbsence>();

            // Holds one holiday, dated on the same day as the calendar day.
            _holidays = new List<TaHoliday>();
            // The holiday sits at midnight on 12 Jan. The whole 14:29 to 22:45 stay lies on that
            // date and after SunAndHolidayCountBegin at 06:00, which matches the 8:16 that the
            // sun-and-holiday test expects.
            _holidays.Add(new TaHoliday
            {
                HolidayName = "",
                HolidayDate = new DateTime(2015, 1, 12, 0, 0, 0)
            });

            // Left empty, so no type pairs are supplied to the engine.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
         }

        /// <summary>
        /// Every test below repeats the same four steps: SetupEmployee, SetupTest,
        /// CalculateWorkResults and WorkHistory. They differ only in the total they read and the
        /// value they expect.
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_12_2015_01_12IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // The history is read only after CalculateWorkResults has run on this engine for the
            // period just built.
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan calcPeriod = workHistory.GetCalcTimePeriod();

            // 8:16 equals the span between the two events, 22:45:10 minus 14:29:10.
            Assert.AreEqual(new TimeSpan(8, 16, 0), calcPeriod);
        }

        /// <summary>
        /// Checks the total period against the same span as the calculated time.
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_12_2015_01_12IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan calcPeriod = workHistory.GetTimePeriod();

            // Expects the same 8:16 as GetCalcTimePeriod. The event list holds no break or
            // business-exit records between the entry and the exit.
            Assert.AreEqual(new TimeSpan(8, 16, 0), calcPeriod);
        }

        /// <summary>
        /// Checks how much of the stay is booked as PR.
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_12_2015_01_12IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan calcPeriod = workHistory.GetAttendanceSumCalcTimePeriod("PR");

            // 8:00 equals the day's WorkHoursNorm. The other 16 minutes of the 8:16 are expected
            // under N1.
            Assert.AreEqual(new TimeSpan(8, 0, 0), calcPeriod);
        }

        /// <summary>
        /// Checks the night portion against the 22:00 to 06:00 window of the day definition.
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_12_2015_01_12IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan calcPeriod = workHistory.GetNightTime();

            // From 22:00 to the exit at 22:45:10 is 45 minutes and 10 seconds, and the expected
            // value is the whole minutes, 0:45.
            Assert.AreEqual(new TimeSpan(0, 45, 0), calcPeriod);
        }

        /// <summary>
        /// Checks the total across all overtime types.
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_12_2015_01_12IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan calcPeriod = workHistory.GetOvertimesSum();

            // 8:16 worked minus the 8:00 norm gives 0:16.
            Assert.AreEqual(new TimeSpan(0, 16, 0), calcPeriod);
        }    

        /// <summary>
        /// Checks which overtime type receives the excess time.
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_12_2015_01_12IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan calcPeriod = workHistory.GetAttendanceSumCalcTimePeriod("N1");

            // All 0:16 of overtime is expected under N1, which agrees with the overtime sum test.
            Assert.AreEqual(new TimeSpan(0, 16, 0), calcPeriod);
        }    

        /// <summary>
        /// N2 is expected to stay empty because N1 takes the whole excess.
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_12_2015_01_12IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan calcPeriod = workHistory.GetAttendanceSumCalcTimePeriod("N2");

            // Zero, because the full 0:16 is already under N1.
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcPeriod);
        }    

        /// <summary>
        /// N3 is expected to stay empty.
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_12_2015_01_12IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan calcPeriod = workHistory.GetAttendanceSumCalcTimePeriod("N3");

            // Zero, because the N1 test claims the whole 0:16.
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcPeriod);
        }    

        /// <summary>
        /// N4 is expected to stay empty.
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_12_2015_01_12IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan calcPeriod = workHistory.GetAttendanceSumCalcTimePeriod("N4");

            // Zero, because the N1 test claims the whole 0:16.
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcPeriod);
        }    

        /// <summary>
        /// N5 is expected to stay empty.
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_12_2015_01_12IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan calcPeriod = workHistory.GetAttendanceSumCalcTimePeriod("N5");

            // Zero, because the N1 test claims the whole 0:16.
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcPeriod);
        }  

        /// <summary>
        /// Checks the time counted as Sunday or holiday work.
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_12_2015_01_12IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan calcPeriod = workHistory.GetSunAndHolidays();

            // The whole 8:16 is expected, because both events fall on the holiday date of 12 Jan.
            Assert.AreEqual(new TimeSpan(8, 16, 0), calcPeriod);
        }

        /// <summary>
        /// Checks lateness.
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_12_2015_01_12IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan calcPeriod = workHistory.GetDelays();

            // Expected zero, even though the entry at 14:29:10 comes 29 minutes after the second
            // shift begins at 14:00.
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcPeriod);
        }

        /// <summary>
        /// Checks leaving early.
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_12_2015_01_12IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan calcPeriod = workHistory.GetEarlierExits();

            // Expected zero. The exit at 22:45:10 comes after the second shift ends at 22:00.
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcPeriod);
        }
    }
}
