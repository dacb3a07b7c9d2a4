/*
 * Builds one fixed-schedule working day and checks what the calculation engine reports for it.
 * SetupEmployee fills the fixture fields with an employee, a calendar day scheduled 08:00–17:00
 * with two breaks, the attendance-type catalogue and two clock events (entry 07:20, exit 17:30).
 * SetupTest then wraps those fields in a TaWorkPeriod. Each test rebuilds that data, passes the
 * period to CalculateWorkResults, reads the TaWorkHistory through WorkHistory and asserts one
 * total. Order matters: SetupTest only copies field references, so it must run after SetupEmployee
 * or the period carries stale or null values.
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
    /// NUnit creates a single instance of a fixture for its tests by default, so fields and the
    /// engine object persist between tests. Every test here resets the fields itself by calling
    /// SetupEmployee and then SetupTest, instead of relying on values left by an earlier test.
    /// </summary>
    [TestFixture]
    public class T063_Stały
    {
        /// <summary>
        /// The one employee whose calendar and events drive every test; SetupEmployee assigns it,
        /// and both events point back to this same object through AnEmployee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// This field and _toDateTime are both set to 2015-01-09 00:00, so the requested range is a
        /// single day; SetupTest widens it by one day on each side.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        /// <summary>
        /// SetupEmployee assigns a new empty list, so no date counts as a public holiday in this
        /// scenario.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Holds exactly two punches, the entry and the exit; they are the only events handed to
        /// the calculation.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Assigned an empty list, so no absence is registered for the day.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue filled by setupAttendanceTypes; the codes the assertions query, such as "PR"
        /// and "N1", are Code values in this list.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Assigned an empty list, so no type pairs are defined.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;


        /// <summary>
        /// Typed as the interface and assigned in the constructor. Tests call CalculateWorkResults
        /// first and WorkHistory second, reading results only after the calculation has run on the
        /// current WorkPeriod.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Rebuilt by SetupTest before each calculation and passed as the only input to
        /// CalculateWorkResults.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        // constructor
        public T063_Stały()
        {
            // The concrete engine under test. It is created once per fixture instance and reused
            // by every test, which is why each test recalculates before reading results.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        // This method creates test WorkPeriod from class member data.
        private void SetupTest()
        {
            // Drops any period left by a previous test before a new one is built from the current
            // field values.
            if (WorkPeriod != null)
                WorkPeriod = null;

            // FromDateTime and ToDateTime are widened by one day: with both fields at 2015-01-09
            // 00:00 the period runs from 2015-01-08 00:00 to 2015-01-10 00:00. The lists are
            // assigned by reference, so the period shares them with the fixture fields.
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

        #region Data
        /// <summary>
        /// Runs the same two setup steps the tests run, employee data first and period second.
        /// </summary>
        public void InitializaData()
        {
            // Must come first: it assigns every field that SetupTest copies into the period.
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Assigns a fresh list on each call, so repeated setup never accumulates duplicates. Types
        /// that begin with an event use PeriodType.Period and carry the BeginEventId and
        /// BeginEventCode of that event; day-long absences use PeriodType.Day with -1 in both
        /// fields. ToWorkTime, IsBreak and Holiday are the per-type flags, combined differently:
        /// "SN" is a break with ToWorkTime true, while "PO" is a break with ToWorkTime false.
        /// AttendanceTypeId values do not follow list order: 1–13, then 31, 32, then 26–30, then
        /// 14–25 and 33.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // Work periods
            _attendancetypes = new List<TaAttendancePeriod>();
            // "PR" has BeginEventId 1 and BeginEventCode 0, the same values as the TaType of the
            // 07:20 entry event (EventTypeId 1, EventCode 0).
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
            // "PP" has BeginEventId 2 and BeginEventCode 16, matching the TaType of the 17:30 exit
            // event (EventTypeId 2, EventCode 16); it is the first type in the list with
            // ToWorkTime false.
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
            // "WS" pairs BeginEventId 3 with BeginEventCode 17; no event in this scenario carries
            // these values.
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
            // "SN" is flagged IsBreak with ToWorkTime true; the calendar day's 10:00–10:30 break
            // uses the same code.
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
            // "PO" is flagged IsBreak with ToWorkTime false, unlike "SN"; the calendar day's
            // 13:00–14:00 break uses this code.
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
            // From here BeginEventId no longer equals AttendanceTypeId: "ZP" has id 6 but begin
            // event id 11 and code 25, and ToWorkTime false.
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
            // "DYZ" counts with ToWorkTime true, is not a break, and begins with event id 12, code
            // 26.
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
            // "WSZ" has BeginEventCode 150, outside the 16–26 range of the types listed before it.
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
            // The user types "US1"–"US5" take BeginEventId 13–17 and BeginEventCode 101–105, in
            // step.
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
            // "US2" is the only user type flagged IsBreak, with ToWorkTime still true.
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
            // "US3" has ToWorkTime true and is not a break.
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
            // "US4" has the same flags as "US3", with begin event id 16 and code 104.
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
            // "US5" is not flagged IsBreak, unlike "US2", although both count with ToWorkTime
            // true.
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
            // AttendanceTypeId 31 is added ahead of ids 26–30; the list keeps insertion order, not
            // id order.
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
            // "P15" uses id 32, begin event id 23 and code 37, and is not flagged IsBreak.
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
            // First of five overtime types "N1"–"N5" (ids 26–30, begin event ids 6–10, codes
            // 20–24), all with AdditionalsType.Overtime and ToWorkTime true; the tests query each
            // of these codes and expect zero.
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
            // "N2" is an overtime type with begin event id 7 and code 21.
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
            // "N3" is an overtime type with begin event id 8 and code 22.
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
            // "N4" is an overtime type with begin event id 9 and code 23.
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
            // "N5" is the last overtime type, with begin event id 10 and code 24.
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
            // From here to the end every entry is a day-long absence: PeriodType.Day,
            // AdditionalsType.Absence and -1 in both begin-event fields, values no event in this
            // scenario carries. "NN" is one of two absences with ToWorkTime false.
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
            // "NU" has ToWorkTime true and Holiday false.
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
            // "DE" has ToWorkTime true and Holiday false.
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
            // "ONC" is the first absence in the list with Holiday true.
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
            // "KR" shares Color -16777216 with "NN" but differs in ToWorkTime, which is true here.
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
            // "UW" has both Holiday and ToWorkTime true.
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
            // "UWZ" has the same flags as "UW".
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
            // "UM" has Holiday and ToWorkTime true.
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
            // "UT" has Holiday and ToWorkTime true.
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
            // "UWY" has Holiday and ToWorkTime true.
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
            // "UB" combines Holiday true with ToWorkTime false, the only absence with that pair of
            // flags.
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
            // "UO" has Holiday and ToWorkTime true.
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
            // "CH" is added last with id 33; Holiday false, ToWorkTime true.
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
        /// Builds the whole scenario and assigns every list field, the catalogue included through
        /// setupAttendanceTypes, so SetupTest finds no null list afterwards. Each call creates new
        /// objects, so a test never sees data changed by another test's run. The employee's
        /// calendar holds exactly one day definition, for 2015-01-09; CalendarDays has no entry for
        /// 2015-01-08 or 2015-01-10, the neighbouring days SetupTest adds to the period.
        /// </summary>
        private void SetupEmployee()
        {
            // From and to are the same midnight, so the requested range covers the single day
            // 2015-01-09.
            _fromDateTime = new DateTime(2015, 01, 09, 0, 0, 0);
            _toDateTime = new DateTime(2015, 01, 09, 0, 0, 0);

            // EmploymentDate and DismissDate are both DateTime.MinValue. CalendarDays starts empty
            // and receives the single day definition further down.
            _employee = new TaEmployee
            {
                EmployeeId = 12,
                EmployeeTaid = "010",
                LastName = "Nowicki",
                FirstName = "Adam",
                Calendar = new TaCalendar
                {
                    CalendarId = 10,
                    CalendarName = "[10] Tygodniowy 8:00 - 17:00",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>(),
                },
                Groupid = 8,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };
            // Time-of-day fields carry the date 2000-01-01, while WorkDayDate, BegFirstShiftDate
            // and SunAndHolidayCountBegin carry 2015-01-09. The window DayDefBegin–DayDefEnd is
            // 07:00–18:00 and contains both punches (07:20 and 17:30). StartWork–EndWork is
            // 08:00–17:00, nine hours, equal to WorkHoursNorm. Night time is 22:00–06:00.
            // Precision is enabled at both ends (30 at the start, 15 at the end) with margins 5
            // and 3, and Overtimes stays empty.
            TaCalendarWorkDayDef w2015_01_09 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 01, 09, 0, 0, 0),
                DayDefinitionId = 2498,
                Code = "DR9",
                Name = "Dzień roboczy 8-17 ",
                ColorCode = -10185235,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 01, 01, 7, 0, 0),
                DayDefEnd = new DateTime(2000, 01, 01, 18, 0, 0),
                StartWork = new DateTime(2000, 01, 01, 8, 0, 0),
                EndWork = new DateTime(2000, 01, 01, 17, 0, 0),
                TimeForExit = 0,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(9, 0, 0),
                NightTimeBegin = new DateTime(2000, 01, 01, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 01, 01, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2015, 01, 09, 0, 0, 0),
                BegEndWorkHour = new DateTime(2000, 01, 01, 07, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 01, 09, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes =  new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // The 10:00–10:30 "SN" break inside the schedule. Its TaAttendancePeriod is a separate
            // object with the catalogue entry's values, ToWorkTime true, but BeginEventCode,
            // IsBreak and AttendanceType left unset. The expected "PR" sum of 7:30 equals the 9
            // scheduled hours minus this half hour and the one-hour "PO" break: 9:00 − 0:30 − 1:00
            // = 7:30.
            w2015_01_09.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 01, 09, 10, 0, 0),
                EndInterval = new DateTime(2015, 01, 09, 10, 30, 0),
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
            // The 13:00–14:00 "PO" break, with ToWorkTime false. The expected calculated work time
            // of 8:00 equals the 9 scheduled hours minus this hour alone; it is the only break
            // whose type has ToWorkTime false, and the half-hour "SN" break is not subtracted from
            // that figure.
            w2015_01_09.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 01, 09, 13, 0, 0),
                EndInterval = new DateTime(2015, 01, 09, 14, 0, 0),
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
            } );
            // This is the only entry added to CalendarDays.
            _employee.Calendar.CalendarDays.Add(w2015_01_09);

            // Attendance types
            setupAttendanceTypes();
            // Events
            _events = new List<TaEvent>();
            // Entry punch at 07:20, 40 minutes before StartWork 08:00; the expected delay is still
            // zero. Its TaType (EventTypeId 1, EventCode 0) matches the BeginEventId and
            // BeginEventCode of "PR".
            _events.Add(new TaEvent
            {
                EventID = 130,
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
                EventDate = new DateTime(2015, 01, 09, 07, 20, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                },
            } );
            // Exit punch at 17:30, 30 minutes after EndWork 17:00, so no early exit is expected.
            // The span 07:20 to 17:30 is 10:10, the value the total-time test expects. Its TaType
            // matches "PP" (EventTypeId 2, EventCode 16).
            _events.Add(new TaEvent
            {
                EventID = 145,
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
                EventDate = new DateTime(2015, 01, 09, 17, 30, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                }
            } );
            // Absences, holidays and type pairs are empty lists rather than null, so SetupTest
            // passes empty collections to the period.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }
        #endregion

        #region Tests

        /// <summary>
        /// Expects GetCalcTimePeriod to report 8:00: the 08:00–17:00 schedule less the one-hour
        /// "PO" break. The punches at 07:20 and 17:30 lie outside the schedule on both sides, and
        /// the expected figure counts neither the 40 early minutes nor the 30 late minutes.
        /// </summary>
        [Test]
        public void EliseoBonds2015_01_09_2015_01_09IsWorkTimeOK()
        {
            // Przygotuj dane
            SetupEmployee();
            // SetupTest reads the fields SetupEmployee has just rebuilt; swapping the two calls
            // would pass the previous test's data, or null fields on the fixture's first run.
            SetupTest();
            // Wywołaj obliczenia
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Pobierz wyniki
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // This is the calculated figure; the total-time test reads GetTimePeriod instead and
            // expects the full 10:10 span between the punches.
            TimeSpan timeSpanWork = workHistory.GetCalcTimePeriod();
            // 8:00 = 9:00 (08:00–17:00) − 1:00 (the "PO" break, ToWorkTime false).
            Assert.AreEqual(new TimeSpan(08, 0, 0), timeSpanWork);
        }
        /// <summary>
        /// Expects GetTimePeriod to equal the full span from entry to exit, 17:30 − 07:20 = 10:10,
        /// with no break deducted from that figure.
        /// </summary>
        [Test]
        public void EliseoBonds2015_01_09_2015_01_09IsTotalTimeOK()
        {
            // Przygotuj dane
            SetupEmployee();
            SetupTest();
            // Wywołaj obliczenia
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Pobierz wyniki
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan timeSpanWork = workHistory.GetTimePeriod();
            // Ten hours and ten minutes, the exact difference between the two EventDate values.
            Assert.AreEqual(new TimeSpan(10, 10, 0), timeSpanWork);
        }

        /// <summary>
        /// Expects 7:30 under code "PR", half an hour less than the calculated work time of 8:00;
        /// the difference equals the length of the 10:00–10:30 "SN" break.
        /// </summary>
        [Test]
        public void EliseoBonds2015_01_09_2015_01_09IsWorkTimeAttendanceOK()
        {
            // Przygotuj dane
            SetupEmployee();
            SetupTest();
            // Wywołaj obliczenia
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Pobierz wyniki
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // The code passed here is a Code value in _attendancetypes; "PR" is the catalogue's
            // first entry.
            TimeSpan timeSpanWork = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            // 8:00 − 0:30 = 7:30.
            Assert.AreEqual(new TimeSpan(07, 30, 00), timeSpanWork);
        }

        /// <summary>
        /// Night time runs 22:00–06:00 in the day definition and the punches span 07:20–17:30, so
        /// no minute overlaps and zero is expected.
        /// </summary>
        [Test]
        public void EliseoBonds2015_01_09_2015_01_09IsNightTimeOK()
        {
            // Przygotuj dane
            SetupEmployee();
            SetupTest();
            // Wywołaj obliczenia
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Pobierz wyniki
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan timeSpanWork = workHistory.GetNightTime();
            Assert.AreEqual(new TimeSpan(00, 00, 00), timeSpanWork);
        }

        /// <summary>
        /// Expects zero total overtime from GetOvertimesSum even though the exit punch is 30
        /// minutes after EndWork; the day definition has an empty Overtimes list and
        /// OvertimeCalcType 0.
        /// </summary>
        [Test]
        public void EliseoBonds2015_01_09_2015_01_09IsOvertimeOK()
        {
            // Przygotuj dane
            SetupEmployee();
            SetupTest();
            // Wywołaj obliczenia
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Pobierz wyniki
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan timeSpanWork = workHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(00, 00, 00), timeSpanWork);
        }

        /// <summary>
        /// Each of the five per-code overtime tests queries one code, "N1" through "N5", and
        /// expects zero, agreeing with the zero total of GetOvertimesSum.
        /// </summary>
        [Test]
        public void EliseoBonds2015_01_09_2015_01_09IsOvertimeN1OK()
        {
            // Przygotuj dane
            SetupEmployee();
            SetupTest();
            // Wywołaj obliczenia
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Pobierz wyniki
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan timeSpanWork = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(00, 00, 00), timeSpanWork);
        }

        /// <summary>
        /// Same check for code "N2".
        /// </summary>
        [Test]
        public void EliseoBonds2015_01_09_2015_01_09IsOvertimeN2OK()
        {
            // Przygotuj dane
            SetupEmployee();
            SetupTest();
            // Wywołaj obliczenia
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Pobierz wyniki
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan timeSpanWork = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(00, 00, 00), timeSpanWork);
        }

        /// <summary>
        /// Same check for code "N3".
        /// </summary>
        [Test]
        public void EliseoBonds2015_01_09_2015_01_09IsOvertimeN3OK()
        {
            // Przygotuj dane
            SetupEmployee();
            SetupTest();
            // Wywołaj obliczenia
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Pobierz wyniki
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan timeSpanWork = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(00, 00, 00), timeSpanWork);
        }

        /// <summary>
        /// Same check for code "N4".
        /// </summary>
        [Test]
        public void EliseoBonds2015_01_09_2015_01_09IsOvertimeN4OK()
        {
            // Przygotuj dane
            SetupEmployee();
            SetupTest();
            // Wywołaj obliczenia
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Pobierz wyniki
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan timeSpanWork = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(00, 00, 00), timeSpanWork);
        }

        /// <summary>
        /// Same check for code "N5", the last overtime code in the catalogue.
        /// </summary>
        [Test]
        public void EliseoBonds2015_01_09_2015_01_09IsOvertimeN5OK()
        {
            // Przygotuj dane
            SetupEmployee();
            SetupTest();
            // Wywołaj obliczenia
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Pobierz wyniki
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan timeSpanWork = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(00, 00, 00), timeSpanWork);
        }

        /// <summary>
        /// Expects zero Sunday and holiday time: _holidays is empty, and 2015-01-09 is a Friday
        /// whose definition has WorkDayType.WorkDay.
        /// </summary>
        [Test]
        public void EliseoBonds2015_01_09_2015_01_09IsSunAndholidayOK()
        {
            // Przygotuj dane
            SetupEmployee();
            SetupTest();
            // Wywołaj obliczenia
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Pobierz wyniki
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan timeSpanWork = workHistory.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(00, 00, 00), timeSpanWork);
        }

        /// <summary>
        /// Expects zero delay: the entry at 07:20 is before StartWork 08:00, and DelayAfterTime is
        /// DateTime.MinValue.
        /// </summary>
        [Test]
        public void EliseoBonds2015_01_09_2015_01_09IsDelaysOK()
        {
            // Przygotuj dane
            SetupEmployee();
            SetupTest();
            // Wywołaj obliczenia
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Pobierz wyniki
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan timeSpanWork = workHistory.GetDelays();
            Assert.AreEqual(new TimeSpan(00, 00, 00), timeSpanWork);
        }

        /// <summary>
        /// Expects zero earlier exits: the exit at 17:30 is after EndWork 17:00, and
        /// EarlierExitBeforeTime is DateTime.MinValue.
        /// </summary>
        [Test]
        public void EliseoBonds2015_01_09_2015_01_09IsEarlierExitsOK()
        {
            // Przygotuj dane
            SetupEmployee();
            SetupTest();
            // Wywołaj obliczenia
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Pobierz wyniki
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan timeSpanWork = workHistory.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(00, 00, 00), timeSpanWork);
        }

        #endregion Tests
    }

}
