/*
 * Builds one fixed workday of time-and-attendance data for a single employee and checks the totals
 * the calculation engine reports for it. SetupEmployee fills the private fields with the calendar
 * day, the attendance-type catalogue (through setupAttendanceTypes), the clock events and empty
 * absence, holiday and pair lists. SetupTest then wraps those fields into WorkPeriod, so
 * SetupEmployee has to run first. Each test rebuilds that data, passes WorkPeriod to
 * CalculateWorkResults, reads WorkHistory and compares one TimeSpan total with an expected value.
 * The engine object is created once in the constructor and is reused by every test run on the same
 * fixture instance.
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
    /// Scenario fixture: one employee, one calendar day with a 7:00 to 15:00 schedule, an entry at
    /// 6:51:30, one deleted exit and three live exits between 16:59 and 17:21. The tests assert
    /// separate totals of a single engine run over that day.
    /// </summary>
    [TestFixture]
    public class T016_Staly
    {
        /// <summary>
        /// Employee whose Calendar holds the one configured day; every TaEvent below points back to
        /// this same object through AnEmployee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the requested range; SetupEmployee sets it to 2013-01-02 00:00 and SetupTest
        /// moves it one day earlier when building WorkPeriod.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the requested range; equal to _fromDateTime here, so the requested range is a
        /// single day and SetupTest moves it one day later.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Public holidays handed to the engine; SetupEmployee leaves the list empty, so no date in
        /// the range is marked as a holiday by this data.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events for the day in the order they are added, which is not chronological; one of
        /// them is flagged IsDeleted.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absences for the range; empty in this scenario, so the day is covered only by clock
        /// events and the calendar definition.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance types built by setupAttendanceTypes; the tests later query
        /// results by the Code values defined there ("PR", "N1" to "N5").
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance type pairs passed through to the engine; empty in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Engine under test; assigned once in the constructor, so all tests of a fixture instance
        /// call CalculateWorkResults on the same object before reading its WorkHistory.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input handed to CalculateWorkResults; rebuilt by SetupTest from the private fields, so
        /// it reflects whatever SetupEmployee last stored.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Creates the concrete RmDrataraTaCalculationEngine that every test in this fixture
        /// exercises through the ICalculationEngine property.
        /// </summary>
        public T016_Staly()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        /// <summary>
        /// Builds a fresh WorkPeriod from the fields filled by SetupEmployee; calling it first
        /// would copy null lists and a default employee into the period.
        /// </summary>
        private void SetupTest()
        {

            // Any earlier WorkPeriod is dropped, so a test never sees a period left over from a
            // previous test.
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }

            // Widens the range by one day on each side: with both fields at 2013-01-02 00:00 the
            // period runs from 2013-01-01 00:00 to 2013-01-03 00:00. The lists are assigned by
            // reference, so the period and the fields share the same list objects.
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
        /// Runs the two setup steps in the order they depend on: fields first, then the WorkPeriod
        /// that reads them.
        /// </summary>
        public void InitializaData()
        {
            // Must come before SetupTest, which copies the fields this call assigns.
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Fills the attendance-type catalogue with 33 entries: 20 of PeriodType Period (15 marked
        /// Attendace, 5 marked Overtime) and 13 of PeriodType Day marked Absence. Each Period entry
        /// has its own BeginEventId and BeginEventCode; every Day entry uses -1 for both.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on every call, so repeated setup replaces the catalogue instead of
            // appending duplicate types.
            _attendancetypes = new List<TaAttendancePeriod>();

		    // Code "PR", counted to work time and not a break. Its BeginEventId 1 and
		    // BeginEventCode 0 match the EventTypeId and EventCode of the entry event added in
		    // SetupEmployee; test HerbertGerstner...IsWorkTimeAttendanceOK reads its total by this
		    // code.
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

		    // Code "PP", not counted to work time. Its BeginEventId 2 and BeginEventCode 16 match
		    // the EventTypeId and EventCode of all four exit events in SetupEmployee.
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

		    // Code "WS", counted to work time, begun by event code 17; no event in this scenario
		    // carries that code.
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

		    // Code "SN" is the first entry with IsBreak set while still counting to work time;
		    // begun by event code 18, which no event here uses.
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

		    // Code "PO" is flagged as a break and, unlike "SN", is not counted to work time; begun
		    // by event code 19.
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

		    // Code "ZP", not counted to work time; from here on BeginEventId no longer equals
		    // AttendanceTypeId (type 6 is begun by event id 11, code 25).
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

		    // Code "DYZ", counted to work time and begun by event id 12, code 26.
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

		    // Code "WSZ", counted to work time, with BeginEventCode 150, the highest begin code in
		    // the catalogue.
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

		    // Codes "US1" to "US5" follow as a run with consecutive ids 9 to 13, BeginEventIds 13
		    // to 17 and BeginEventCodes 101 to 105; all are counted to work time.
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

		    // Code "US2" is the only entry of the US run with IsBreak set, while still counting to
		    // work time.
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

		    // Code "US3", counted to work time and not a break; begun by event code 103.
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

		    // Code "US4", counted to work time and not a break; begun by event code 104.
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

		    // Code "US5", counted to work time and not flagged as a break; begun by event code
		    // 105.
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

            // Code "PNP" uses id 31, out of numeric order; the list is not sorted by id, and the
            // tests look types up by Code, not by position.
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

            // Code "P15", id 32, counted to work time and begun by event id 23, code 37.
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

            // Code "N1", the first of five Overtime entries (ids 26 to 30, BeginEventIds 6 to 10,
            // BeginEventCodes 20 to 24). The calendar day's first overtime interval refers to this
            // id and code, and the tests expect 9 minutes under "N1".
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

            // Code "N2", Overtime type id 27; the tests expect a zero total for it in this
            // scenario.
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

            // Code "N3", Overtime type id 28; the tests expect a zero total for it.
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

            // Code "N4", Overtime type id 29; the tests expect a zero total for it.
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

            // Code "N5", Overtime type id 30; the calendar day's second overtime interval refers
            // to this id and code, and the tests expect a zero total for it.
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

            // Code "NN" opens the Day-type Absence entries, which use -1 for BeginEventId and
            // BeginEventCode, so none of them matches an event id or code used in this scenario.
            // This one is not counted to work time.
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

            // Code "NU", a Day-type absence that is counted to work time and not flagged Holiday.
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

            // Code "DE", a Day-type absence counted to work time and not flagged Holiday.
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

            // Code "ONC", the first Day-type absence with Holiday set to true, also counted to
            // work time.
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

            // Code "KR", a Day-type absence counted to work time with Holiday false; it shares its
            // Color value with "NN".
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

            // Code "UW", Day-type absence with both ToWorkTime and Holiday set.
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

            // Code "UWZ", Day-type absence with both ToWorkTime and Holiday set.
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

            // Code "UM", Day-type absence with both ToWorkTime and Holiday set.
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

            // Code "UT", Day-type absence with both ToWorkTime and Holiday set.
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

            // Code "UWY", Day-type absence with both ToWorkTime and Holiday set.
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

            // Code "UB" is the only Holiday-flagged absence that is not counted to work time.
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

            // Code "UO", Day-type absence with both ToWorkTime and Holiday set.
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

            // Code "CH", id 33, added last although its id sits after "P15"; counted to work time
            // with Holiday false. None of these absence types is used here, since _absences stays
            // empty.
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
        /// Assigns every private field the scenario needs: the date range, the employee with one
        /// calendar day, the attendance-type catalogue, five clock events and empty absence,
        /// holiday and pair lists. Each call creates new objects, so a test that calls it gets data
        /// untouched by earlier runs.
        /// </summary>
        private void SetupEmployee()
        {
            // From and to are the same midnight, making the requested range one day; SetupTest
            // turns it into 2013-01-01 to 2013-01-03.
            _fromDateTime = new DateTime(2013, 1, 2, 0, 0, 0);
            _toDateTime = new DateTime(2013, 1, 2, 0, 0, 0);
            // Employee with a calendar whose CalendarDays list starts empty and receives the
            // single day built below; EmploymentDate and DismissDate are both DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Testowy",
                FirstName = "Jan",
                Calendar = new TaCalendar
                {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid =1,
                EmploymentDate  = DateTime.MinValue,
                DismissDate = DateTime.MinValue

            };

            // Calendar definition for 2013-01-02: a fixed-time workday from StartWork 7:00 to
            // EndWork 15:00 with an 8-hour WorkHoursNorm, inside a day window from 5:00 to 17:00
            // and a night window from 22:00 to 6:00. All times except WorkDayDate,
            // BegFirstShiftDate and SunAndHolidayCountBegin are given on the date 2000-01-01;
            // begin and end precision are disabled, with margins of 5 and 3.
            var cWDef = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 2, 0, 0, 0),
                DayDefinitionId = 2257,
                Code = "DR7",
                Name = "Dzień roboczy 7-15",
                ColorCode = -12490271,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 5, 0, 0),
                DayDefEnd = new DateTime(2000, 1, 1, 17, 0, 0),
                StartWork = new DateTime(2000, 1, 1, 7, 0, 0),
                EndWork = new DateTime(2000, 1, 1, 15, 0, 0),
                TimeForExit =0,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = new DateTime(2000, 1, 1, 5, 0, 0),
                OvertimeCalcType = 1,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2013, 1, 2, 0, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2013, 1, 2, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // First overtime interval, tied to attendance type id 26 with code "N1"; its begin and
            // end are both 8:00 on 2013-01-02. The tests expect the 9 minutes of overtime to be
            // reported under this code.
            cWDef.Overtimes.Add(new TaAttendanceInterval
                                     {
                                         AttType = TaIntervalType.TaOvertime,
                                         BeginInterval = new DateTime(2013, 1, 2, 8, 0, 0),
                                         EndInterval = new DateTime(2013,1,2,8,0,0),
                                         AttendanceType = new TaAttendancePeriod
                                         {
                                             AttendanceTypeId = 26,
                                             Code = "N1",
                                             Name = "Nadgodziny 1",
                                             ShortName = "",
                                             Color = -984833,
                                             PeriodType = TaAttendancePeriodType.Period,
                                             BeginEventId = 6,
                                             PredefinedCode = "N1",
                                             ToWorkTime = true,
                                             Holiday = false,
                                             ToLeaveAllowance = false
                                         },
                                         Trim =false
                                     });

            // Second overtime interval, tied to attendance type id 30 with code "N5"; the tests
            // expect no time under this code.
            cWDef.Overtimes.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2013, 1, 2, 9, 0, 0),
                EndInterval = new DateTime(2013, 1, 2, 8, 0, 0),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId = 30,
                    Code = "N5",
                    Name = "Nadgodziny 5",
                    ShortName = "",
                    Color = -5952982,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 10,
                    PredefinedCode = "N5",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });


            // Attaches the only calendar day, so the engine has a definition for 2013-01-02 and
            // none for the extra days SetupTest adds around it.
            _employee.Calendar.CalendarDays.Add(cWDef);
            // Only writes _attendancetypes, so calling it here or before the calendar setup yields
            // the same data.
            setupAttendanceTypes();
            // A new list each call; the five events below are added in non-chronological order:
            // 6:51:30, 15:20:40, 17:21, 17:01, 16:59.
            _events = new List<TaEvent>();
            // Entry event at 6:51:30, before the 7:00 StartWork; its EventTypeId 1 and EventCode 0
            // match the "PR" type's BeginEventId and BeginEventCode.
            _events.Add(new TaEvent
                            {
                                EventID = 1,
                                AnEmployee = _employee,
                                EventController = new TaControlPoint
                                                      {
                                                          ControlPointId = 0,
                                                          ControlPointTaid = "3",
                                                          Address = 3,
                                                          Name = "Wejście Biuro",
                                                          IsActive = false,
                                                          AttypeId = 0,
                                                          IpAddress = "",
                                                          IpPort = 0
                                                      },
                                EventDate = new DateTime(2013, 1, 2, 6, 51, 30),
                                IsDeleted = false,
                                TaType = new TaEventType
                                             {
                                                 EventTypeId = 1,
                                                 EventCode = 0,
                                                 EventName = "Wejście",
                                                 Predefined = true
                                             }
                            });

            // Exit at 15:20:40 with IsDeleted set to true; every other event in the list has
            // IsDeleted false.
            _events.Add(new TaEvent
                            {
                                EventID = 2,
                                AnEmployee = _employee,
                                EventController = new TaControlPoint
                                                      {
                                                          ControlPointId = 0,
                                                          ControlPointTaid = "4",
                                                          Address = 4,
                                                          Name = "Wyjście Biuro",
                                                          IsActive = false,
                                                          AttypeId = 0,
                                                          IpAddress = "",
                                                          IpPort = 0
                                                      },
                                EventDate = new DateTime(2013, 1, 2, 15, 20, 40),
                                IsDeleted = true,
                                TaType = new TaEventType
                                             {
                                                 EventTypeId = 2,
                                                 EventCode = 16,
                                                 EventName = "Wyjście",
                                                 Predefined = true
                                             }
                            });

            // Live exit at 17:21, the latest event of the day and later than the 17:00 DayDefEnd;
            // EventTypeId 2 and EventCode 16 match the "PP" type.
            _events.Add(new TaEvent
                            {
                                EventID = 3,
                                AnEmployee = _employee,
                                EventController = new TaControlPoint
                                                      {
                                                          ControlPointId = 0,
                                                          ControlPointTaid = "2",
                                                          Address = 2,
                                                          Name = "Terminal RCP Wyjściowy",
                                                          IsActive = false,
                                                          AttypeId = 0,
                                                          IpAddress = "",
                                                          IpPort = 0
                                                      },
                                EventDate = new DateTime(2013, 1, 2, 17, 21, 0),
                                IsDeleted = false,
                                TaType = new TaEventType
                                             {
                                                 EventTypeId = 2,
                                                 EventCode = 16,
                                                 EventName = "Wyjście",
                                                 Predefined = true
                                             }
                            });

            // Exit at 17:01 recorded on control point address 1; like the other exits its
            // EventCode is 16.
            _events.Add(new TaEvent
                            {
                                EventID = 4,
                                AnEmployee = _employee,
                                EventController = new TaControlPoint
                                                      {
                                                          ControlPointId = 0,
                                                          ControlPointTaid = "1",
                                                          Address = 1,
                                                          Name = "Terminal RCP Wejściowy",
                                                          IsActive = false,
                                                          AttypeId = 0,
                                                          IpAddress = "",
                                                          IpPort = 0
                                                      },
                                EventDate = new DateTime(2013, 1, 2, 17, 1, 0),
                                IsDeleted = false,
                                TaType = new TaEventType
                                             {
                                                 EventTypeId = 2,
                                                 EventCode = 16,
                                                 EventName = "Wyjście",
                                                 Predefined = true
                                             }
                            });

            // Exit at 16:59, the earliest of the three live exits, again on control point address
            // 1 with EventCode 16.
            _events.Add(new TaEvent
                            {
                                EventID = 5,
                                AnEmployee = _employee,
                                EventController = new TaControlPoint
                                                      {
                                                          ControlPointId = 0,
                                                          ControlPointTaid = "1",
                                                          Address = 1,
                                                          Name = "Terminal RCP Wejściowy",
                                                          IsActive = false,
                                                          AttypeId = 0,
                                                          IpAddress = "",
                                                          IpPort = 0
                                                      },
                                EventDate = new DateTime(2013, 1, 2, 16, 59, 0),
                                IsDeleted = false,
                                TaType = new TaEventType
                                {
                                    EventTypeId = 2,
                                    EventCode = 16,
                                    EventName = "Wyjście",
                                    Predefined = true
                                }
                            });

            // The remaining inputs stay empty, so the results depend only on the calendar day, the
            // attendance-type catalogue and the events above.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

        }

        
/// <summary>
/// Expects 8:09 of counted work time, which equals the 8:00 the PR test expects plus the 9 minutes
/// the N1 test expects. Each test repeats the full setup and calculation before reading the single
/// value it checks.
/// </summary>
[Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            var ts = taWorkHistory.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 9, 0), ts);
        }

        
/// <summary>
/// Expects 10:08 from GetTimePeriod, 1:59 more than the 8:09 returned by GetCalcTimePeriod for the
/// same run.
/// </summary>
[Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            var ts = taWorkHistory.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(10, 8, 0), ts);
        }
        
/// <summary>
/// Expects exactly 8:00 under code "PR", the same as the day's WorkHoursNorm of 8 hours.
/// </summary>
[Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            var ts = taWorkHistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(8, 0, 0), ts);
        }
        
/// <summary>
/// Expects no night time; every live event falls between 6:51:30 and 17:21, outside the 22:00 to
/// 6:00 night window of the calendar day.
/// </summary>
[Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            var ts = taWorkHistory.GetNightTime();
            Assert.AreEqual(new TimeSpan(0, 0, 0), ts);
        }

        
/// <summary>
/// Expects 9 minutes of overtime in total, matching the 9 minutes expected under "N1" plus zero
/// under each of "N2" to "N5".
/// </summary>
[Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            var ts = taWorkHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 9, 0), ts);
        }
        
/// <summary>
/// Expects the full 9 minutes of overtime under code "N1", the type referenced by the day's first
/// overtime interval.
/// </summary>
[Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            var ts = taWorkHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 9, 0), ts);
        }

        
/// <summary>
/// Expects nothing under "N2"; no interval of the calendar day refers to this type.
/// </summary>
[Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            var ts = taWorkHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), ts);
        }

        
/// <summary>
/// Expects nothing under "N3"; no interval of the calendar day refers to this type.
/// </summary>
[Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            var ts = taWorkHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), ts);
        }
        
/// <summary>
/// Expects nothing under "N4"; no interval of the calendar day refers to this type.
/// </summary>
[Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            var ts = taWorkHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), ts);
        }

        
/// <summary>
/// Expects nothing under "N5", although the day's second overtime interval refers to this type.
/// </summary>
[Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            var ts = taWorkHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), ts);
        }
        
/// <summary>
/// Expects no Sunday and holiday time; the holiday list is empty and the day has WorkDayType
/// WorkDay.
/// </summary>
[Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            var ts = taWorkHistory.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), ts);
        }
        
/// <summary>
/// Expects no delay; the first event is at 6:51:30, ahead of the 7:00 StartWork.
/// </summary>
[Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            var ts = taWorkHistory.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), ts);
        }

        
/// <summary>
/// Expects no earlier exit; the live exits at 16:59, 17:01 and 17:21 are all after the 15:00
/// EndWork.
/// </summary>
[Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            var ts = taWorkHistory.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), ts);
        }
    }

}
