/*
 * NUnit fixture that feeds a time-and-attendance calculation engine one hand-built shift day and
 * checks the totals it reports. SetupEmployee fills the private fields with an employee and a
 * three-shift calendar day. It also fills two clock events, a 33-entry attendance type table and
 * empty absence, holiday and pair lists. SetupTest then copies those fields into a new
 * TaWorkPeriod. All 13 tests run the same sequence: SetupEmployee, SetupTest, CalculateWorkResults
 * on the shared engine, WorkHistory, then one getter compared with a fixed TimeSpan. The expected
 * values follow from an entry at 06:00 and an event at 09:05, which give 3 h 05 min of work, all
 * of it expected as overtime in N1.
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
    /// Scenario: a shift worker on an extra working day (2015-05-02, code DD8) clocks in at 06:00
    /// and leaves at 09:05 through a ZP event. Each test rebuilds all fixture data and reruns the
    /// engine, so the tests do not depend on execution order.
    /// </summary>
    [TestFixture]
    public class T629_Zmianowy
    {
        /// <summary>
        /// Employee built by SetupEmployee. Both events point back to this same object through
        /// AnEmployee, and SetupTest assigns it to the period's Employee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the tested range, set to midnight of the tested day. SetupTest moves it back
        /// one day before handing it to the period.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the tested range, equal to the start in this scenario. SetupTest moves it forward
        /// one day, so the period reaches the midnight after the tested day.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holiday list for the period. SetupEmployee sets it to an empty list, which SetupTest
        /// assigns to the period's Holidays.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// The scenario's two clock events in time order, the entry at 06:00 and the ZP event at
        /// 09:05. SetupTest assigns this list to EventsList.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absences for the period. The scenario has none, so the list is empty but not null.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance type table of 33 entries from setupAttendanceTypes. SetupTest assigns it to
        /// the period's AttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance type pairs for the period. No pair is defined in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// A single engine instance is shared by all tests in the fixture. Each test must
        /// recalculate before reading WorkHistory(), or it would see another test's results.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Replaced with a new object by SetupTest before every calculation. The tests read it only
        /// as the argument to CalculateWorkResults.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// The only place an engine is created. No setup method replaces CalculationEngine, so
        /// every calculation in the fixture runs on the object made here.
        /// </summary>
        public T629_Zmianowy()
        {
            // RmDrataraTaCalculationEngine is the concrete engine under test. Because the property
            // is typed as ICalculationEngine, the tests reach it only through CalculateWorkResults
            // and WorkHistory.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Builds the work period from the fields filled by SetupEmployee, so SetupEmployee must
        /// run first. Otherwise the employee, events and lists would be null.
        /// </summary>
        private void SetupTest()
        {
            // WorkPeriod ends up as a freshly built TaWorkPeriod on every call, so a period object
            // made for an earlier test is not passed to the engine again. With from and to both at
            // midnight of the tested day, the new period runs from midnight the day before to
            // midnight the day after, 48 hours in all.
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The period is widened by one day on each side of the tested day. This lets a shift
            // crossing midnight (the 22:00–06:00 one) and events near day boundaries fall inside
            // the calculated range.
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
        /// Runs the two setup steps in the order the tests need them. Each test instead calls
        /// SetupEmployee and SetupTest directly, with the same result.
        /// </summary>
        public void InitializaData()
        {
            // Rebuilds the employee, events, type table and empty lists.
            SetupEmployee();
            // Wraps the fields just filled into a new work period.
            SetupTest();
        }

        /// <summary>
        /// Attendance type table used to classify events. BeginEventCode links each Period-type
        /// entry to the EventCode of an incoming event. Day-type absences use -1 because they are
        /// not started by events.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on every call, so the next test's setup replaces the table instead of
            // appending another 33 entries to it. The table holds AttendanceTypeId 1 to 33, each
            // exactly once, but the list order does not follow the ids.
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR is the ordinary work type. Its BeginEventId 1 and BeginEventCode 0 equal the
            // EventTypeId and EventCode of the 06:00 event, and ToWorkTime is true.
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
            // PP is a non-work type with ToWorkTime false and IsBreak false. No event in the
            // scenario carries its code 16.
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
            // WS counts toward work time although its code differs from PR. Code 17 does not occur
            // among the scenario's events.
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
            // SN and the next entry, PO, are both breaks but differ in ToWorkTime: SN is counted
            // in work time, PO is not. Neither is started here, because only codes 0 and 25 occur.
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
            // A break that is excluded from work time, the counterpart of SN. It is started by
            // code 19.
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
            // ZP is the type started by event code 25 (the 09:05 event). ToWorkTime = false is
            // what stops the worked time at 09:05.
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
            // DYZ has AttendanceTypeId 7 but BeginEventId 12. From ZP onward the type id and the
            // begin event id no longer match, so each entry's begin fields have to be read on
            // their own.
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
            // WSZ has the largest BeginEventCode in the table, 150, with BeginEventId 18. It
            // counts toward work time and is not a break.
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
            // US1 to US5 take BeginEventId 13 to 17 and BeginEventCode 101 to 105, one step apart
            // per entry. All five count toward work time.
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
            // US2 is the only US entry marked IsBreak, and like SN it still counts toward work
            // time.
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
            // US3 is a counted, non-break type started by code 103, which no event in this
            // scenario uses.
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
            // US4 has the same flags as US3 and US1, with code 104.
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
            // US5 is set up as counted non-break time: IsBreak false and ToWorkTime true.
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
            // PNP and P15 carry type ids 31 and 32 but appear before ids 26–30 in the list. With
            // codes 36 and 37, neither is started by the scenario's events.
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
            // P15 counts toward work time and is not marked as a break.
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
            // N1–N5 are the overtime categories (AdditionalsType.Overtime). Only N1 is referenced
            // by the day definition's Overtimes interval.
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
            // N2 to N5 mirror N1 except for their numbers: type ids 27–30, begin event ids 7–10
            // and codes 21–24. The tests expect each of them to total zero.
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
            // N3 is checked by the IsOvertimeN3OK test, which expects zero.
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
            // N4 is checked by the IsOvertimeN4OK test, which expects zero.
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
            // N5, the last overtime category, is checked by the IsOvertimeN5OK test, which expects
            // zero.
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
            // Day-type absence entries are not triggered in this scenario, because _absences is
            // empty. They only need to exist so the type lookup is complete.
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
            // NU differs from NN only in counting toward work time. Neither is marked Holiday.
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
            // DE is a Day-type absence that counts toward work time and is not a holiday type.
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
            // ONC is the first Day-type entry in the list with Holiday true, and it counts toward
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
            // KR counts toward work time and is not marked Holiday.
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
            // UW, UWZ, UM, UT, UWY, UB and UO all set Holiday true. Among them only UB has
            // ToWorkTime false.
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
            // UB is the only entry in the table that combines Holiday true with ToWorkTime false.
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
            // CH has the highest type id, 33, and is appended last. It counts toward work time and
            // is not marked Holiday.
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
        /// Fills the employee, the calendar day, the events and the empty absence, holiday and pair
        /// lists. It also calls setupAttendanceTypes, so everything SetupTest reads is ready
        /// afterwards.
        /// </summary>
        private void SetupEmployee()
        {
            // From and to are the same midnight, so the tested range is a single day. SetupTest
            // extends it by a day on each side.
            _fromDateTime = new DateTime(2015, 5, 2, 0, 0, 0);
            // Equal to _fromDateTime, so the range has zero length until SetupTest widens it to 48
            // hours.
            _toDateTime = new DateTime(2015, 5, 2, 0, 0, 0);

            // The calendar holds one day definition: an AdditionalWorkDay with Shifted working
            // time and a WorkHoursNorm of zero. Its three shifts join end to end and cover 24
            // hours from 06:00 to 06:00 the next day. NightTimeBegin and NightTimeEnd share one
            // date, so the end's clock time, 06:00, is earlier than the begin's, 22:00. Breaks and
            // both normative constraint lists are empty lists rather than null. The Overtimes
            // interval embeds its own N1 period, with the same id 26 and BeginEventId 6 as the
            // table's N1 entry.
            _employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "1234",
                LastName = "Kowalski",
                FirstName = "Jan ",
                Calendar = new TaCalendar
                {
                    CalendarId = 1,
                    CalendarName = "[1] zmianowy",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>
                    {
                        new TaCalendarWorkDayDef
                            {
                                // The only calendar day defined. Work outside 2015-05-02 has no
                                // day definition to be matched against.
                                WorkDayDate = new DateTime(2015, 5, 2, 0, 0, 0),
                                DayDefinitionId = 469,
                                Code = "DD8",
                                Name = "zmianowy dodatkowy",
                                ColorCode = -5192482,
                                WorkDayType = TaWorkDayType.AdditionalWorkDay,
                                WorkingTimeType = TaWorkingTimeType.Shifted,
                                DayDefBegin = DateTime.MinValue,
                                DayDefEnd = DateTime.MinValue,
                                StartWork = new DateTime(2000, 1, 1, 0, 0, 0),
                                EndWork = new DateTime(2000, 1, 2, 0, 0, 0),
                                TimeForExit = 0,
                                LaterExitTime = DateTime.MinValue,
                                EarlierEntryTime = DateTime.MinValue,
                                OvertimeCalcType = 1,
                                WorkHoursNorm = new
                                                    TimeSpan(0, 0, 0),
                                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                                NumberOfShifts = 3,
                                BegFirstShiftDate = new DateTime(2015,5,2,6,0,0),
                                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
                                BeginWorkPrecisionEnabled = true,
                                EndWorkPrecisionEnabled = true,
                                BeginWorkPresision = 30,
                                EndWorkPrecision = 30,
                                BeginWorkMargin = 5,
                                EndWorkMargin = 3,
                                DelayAfterTime = DateTime.MinValue,
                                EarlierExitBeforeTime = DateTime.MinValue,
                                SunAndHolidayCountBegin = new DateTime(2015,5,2,0,0,0),
                                Breaks = new List<TaAttendanceInterval>(),
                                Overtimes = new List<TaAttendanceInterval>{
                            new TaAttendanceInterval
                            {
                              // An overtime interval whose begin equals its end (both midnight)
                              // maps overtime on this day to N1. The expected 3 h 05 min in N1
                              // depends on this mapping.
                              AttType =  TaIntervalType.TaOvertime,
                              BeginInterval = new DateTime(2015,5,2,0,0,0),
                              EndInterval = new DateTime(2015,5,2,0,0,0),
                              AttendanceType = new TaAttendancePeriod
                              {
                                AttendanceTypeId = 26,
                                Code = "N1",
                                Name = "Nadgodziny 1",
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
                            }
                          },
                          Shifts = new List<TaAttendanceInterval>
                          {
                            new TaAttendanceInterval
                            {
                              // Three 8-hour shifts starting at BegFirstShiftDate 06:00 cover the
                              // whole day. The third shift ends at 06:00 on the next day, which is
                              // why the work period is extended past the tested day.
                              AttType =  TaIntervalType.TaShift,
                              BeginInterval = new DateTime(2015,5,2,6,0,0),
                              EndInterval = new DateTime(2015,5,2,14,0,0),
                              AttendanceType = null,
                              Trim = false
                            },
                            new TaAttendanceInterval
                            {
                              AttType =  TaIntervalType.TaShift,
                              BeginInterval = new DateTime(2015,5,2,14,0,0),
                              EndInterval = new DateTime(2015,5,2,22,0,0),
                              AttendanceType = null,
                              Trim = false
                            },
                            new TaAttendanceInterval
                            {
                              AttType =  TaIntervalType.TaShift,
                              BeginInterval = new DateTime(2015,5,2,22,0,0),
                              EndInterval = new DateTime(2015,5,3,6,0,0),
                              AttendanceType = null,
                              Trim = false
                            }
                          },
                                ListNormativeMinConstraints = new List<TaConstraint>(),                      
                                ListNormativeMaxConstraints = new List<TaConstraint>()                      
                            }
                    }
                },
                Groupid = 2,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // Must run after the employee is built and before SetupTest, which copies
            // _attendancetypes into the work period.
            setupAttendanceTypes();

            // Both events use the same control point and neither is deleted. Besides the codes,
            // the EventTypeId values 1 and 11 also equal the BeginEventId of PR and ZP. From 06:00
            // to 09:05 is 185 minutes, which is the 3 h 05 min the work and overtime tests expect.
            _events = new List<TaEvent>
                {
                    new TaEvent
                        {
                            // Event code 0 matches PR's BeginEventCode, so the 06:00 entry starts
                            // work. The second event, code 25, matches ZP and starts the non-work
                            // period at 09:05.
                            EventID = 1,
                            AnEmployee = _employee,
                            EventController = new TaControlPoint
                                                  {
                                                      ControlPointId = 0,
                                                      ControlPointTaid = "1",
                                                      Address = 1,
                                                      Name = "wejście",
                                                      IsActive = false,
                                                      AttypeId = 0,
                                                      IpAddress = "",
                                                      IpPort = 0
                                                  },
                            EventDate = new DateTime(2015, 5, 2, 6, 0, 0),
                            IsDeleted = false,
                            TaType = new TaEventType
                                         {
                                             EventTypeId = 1,
                                             EventCode = 0,
                                             EventName = "Wejście",
                                             Predefined = true
                                         }
                        },

                    new TaEvent
                        {
                            EventID = 2,
                            AnEmployee = _employee,
                            EventController = new TaControlPoint
                                                  {
                                                      ControlPointId = 0,
                                                      ControlPointTaid = "1",
                                                      Address = 1,
                                                      Name = "wejście",
                                                      IsActive = false,
                                                      AttypeId = 0,
                                                      IpAddress = "",
                                                      IpPort = 0
                                                  },
                            EventDate = new DateTime(2015, 5, 2, 9, 5, 0),
                            IsDeleted = false,
                            TaType = new TaEventType
                                         {
                                             EventTypeId = 11,
                                             EventCode = 25,
                                             EventName = "Zwolnienie się pracownika",
                                             Predefined = true
                                         }
                        }
                };
            // Absences, holidays and type pairs are empty rather than null. Keeping them empty is
            // what makes the Sunday/holiday result zero and leaves no absence in the day.
            _absences = new List<TAAbsence>();
            // No holidays in the 48-hour period. The list is empty, not null.
            _holidays = new List<TaHoliday>();
            // No attendance type pairs are given to the engine for this scenario.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Checks counted work time from GetCalcTimePeriod. The entry at 06:00 and the event at
        /// 09:05 are 185 minutes apart, expected as 3 h 05 min.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_02_2015_05_02IsWorkTimeOK()
        {

            // Data is rebuilt inside each test rather than in a [SetUp] method. Each test
            // therefore has to call both steps, in this order.
            SetupEmployee();
            // Builds a new WorkPeriod from the fields just refreshed, so the calculation below
            // sees this test's event and type objects and not those of an earlier test.
            SetupTest();

            // The engine is stateful: WorkHistory() returns the results of the most recent
            // CalculateWorkResults call, so the calculation must run first.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Fetched only after the calculation. The single getter below is the one value this
            // test inspects.
            TaWorkHistory history = CalculationEngine.WorkHistory();
            // The counted figure. The total-time test reads GetTimePeriod from the same data and
            // expects 8 h instead.
            TimeSpan result = history.GetCalcTimePeriod();

            // Entry at 06:00 and the ZP event at 09:05 give 3 h 05 min of counted work. The day's
            // ZP type has ToWorkTime = false, so time after 09:05 is not added.
            Assert.AreEqual(new TimeSpan(3, 5, 0), result);
        }

        /// <summary>
        /// Checks GetTimePeriod, the second of the two time totals. For this data it is expected to
        /// exceed the counted time by 8 h − 3 h 05 min = 4 h 55 min.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_02_2015_05_02IsTotalTimeOK()
        {

            // Fresh fixture data for this test, in the same order as every other test.
            SetupEmployee();
            SetupTest();

            // Recalculates for this test's own period before its history is read.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            // The expected 8 h equals the length of the first shift, 06:00 to 14:00, not the 185
            // minutes between the events.
            TimeSpan result = history.GetTimePeriod();

            // Total time is expected to equal the full 06:00–14:00 shift (8 h), not the 3 h 05 min
            // actually worked. This is because the shift window is the one the 06:00 entry falls
            // into.
            Assert.AreEqual(new TimeSpan(8, 0, 0), result);
        }


        /// <summary>
        /// Checks that nothing is booked under PR, although PR is the type the 06:00 event starts.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_02_2015_05_02IsWorkTimeAttendanceOK()
        {

            SetupEmployee();
            SetupTest();

            // Same calculation as in the other tests, run on the period built just above.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            // The total is looked up by code string. "PR" must equal the Code of the table's first
            // entry for the lookup to refer to it.
            TimeSpan result = history.GetAttendanceSumCalcTimePeriod("PR");

            // On an AdditionalWorkDay with a zero WorkHoursNorm, no time is expected under the
            // ordinary PR code. All worked time is instead expected under overtime.
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }


        /// <summary>
        /// Checks night time. The worked span 06:00–09:05 and the night window 22:00–06:00 meet
        /// only at the single instant 06:00, which has zero length.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_02_2015_05_02IsNightTimeOK()
        {

            SetupEmployee();
            SetupTest();

            // The night window comes from the day definition, and the events lie within that day.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            // Night total read from the history produced by the calculation above.
            TimeSpan result = history.GetNightTime();

            // Work from 06:00 to 09:05 lies wholly outside the 22:00–06:00 night window. The
            // window's start boundary at 06:00 must not count the first minute as night.
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }

        /// <summary>
        /// Checks the overtime total across all categories. The N1 to N5 tests below split the same
        /// figure by code.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_02_2015_05_02IsOvertimeOK()
        {

            SetupEmployee();
            SetupTest();

            // Overtime depends on the day definition's zero norm and its Overtimes interval, both
            // rebuilt by SetupEmployee.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            // Sum over all overtime. The N1 test expects this whole 3 h 05 min in N1, which leaves
            // zero for N2 to N5, as their tests assert.
            TimeSpan result = history.GetOvertimesSum();

            // With a norm of zero, the whole 3 h 05 min worked falls into overtime. This is the
            // same figure as the worked-time test.
            Assert.AreEqual(new TimeSpan(3, 5, 0), result);
        }

        /// <summary>
        /// Checks the N1 share of the overtime, expected to equal the overtime total.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_02_2015_05_02IsOvertimeN1OK()
        {

            SetupEmployee();
            SetupTest();

            // Same calculation as in the overtime total test, so the two results can be compared
            // directly.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            // "N1" is the Code of both the table entry with id 26 and the AttendanceType embedded
            // in the day's Overtimes interval.
            TimeSpan result = history.GetAttendanceSumCalcTimePeriod("N1");

            // The day's only Overtimes interval maps to N1, so all 3 h 05 min must land in N1.
            // N2–N5 are checked below to stay at zero.
            Assert.AreEqual(new TimeSpan(3, 5, 0), result);
        }   
        
        /// <summary>
        /// The N2 to N5 tests differ only in the code passed to GetAttendanceSumCalcTimePeriod, and
        /// each expects zero.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_02_2015_05_02IsOvertimeN2OK()
        {

            // Each of these tests rebuilds the data, so their results do not depend on the order
            // the tests run in.
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            // N2 is defined in the type table but is not referenced by the day definition.
            TimeSpan result = history.GetAttendanceSumCalcTimePeriod("N2");

            // Zero, because the overtime total and the N1 share are both expected to be 3 h 05
            // min, leaving nothing for N2.
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }

        /// <summary>
        /// Same check for N3, type id 28, begin code 22.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_02_2015_05_02IsOvertimeN3OK()
        {

            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            // N3 is present in the table but absent from the day's Overtimes interval.
            TimeSpan result = history.GetAttendanceSumCalcTimePeriod("N3");

            // Zero expected for N3.
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }

        /// <summary>
        /// Same check for N4, type id 29, begin code 23.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_02_2015_05_02IsOvertimeN4OK()
        {

            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            // N4 appears only in the type table, not in the day definition.
            TimeSpan result = history.GetAttendanceSumCalcTimePeriod("N4");

            // Zero expected for N4.
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }

        /// <summary>
        /// Same check for N5, type id 30, begin code 24.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_02_2015_05_02IsOvertimeN5OK()
        {

            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            // N5 appears only in the type table, not in the day definition.
            TimeSpan result = history.GetAttendanceSumCalcTimePeriod("N5");

            // Zero expected for N5, completing the check that all overtime sits in N1.
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }

        /// <summary>
        /// Checks the Sunday and holiday total for a day with no holiday entries.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_02_2015_05_02IsSunAndholidayOK()
        {

            SetupEmployee();
            SetupTest();

            // SunAndHolidayCountBegin in the day definition is midnight of the tested day, and the
            // empty holiday list goes in through the period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            // The assertion's new TimeSpan() is zero, the same value other tests write as new
            // TimeSpan(0, 0, 0).
            TimeSpan result = history.GetSunAndHolidays();

            // 2015-05-02 is a Saturday and _holidays is empty, so no Sunday or holiday time is
            // expected, even though SunAndHolidayCountBegin is set to that day.
            Assert.AreEqual(new TimeSpan(), result);
        }

        /// <summary>
        /// Checks lateness against the start of the first shift.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_02_2015_05_02IsDelaysOK()
        {

            SetupEmployee();
            SetupTest();

            // The entry time 06:00 equals both BegFirstShiftDate and the first shift's
            // BeginInterval.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            // Delay total read from the history. Zero is expected because entry and shift start
            // coincide.
            TimeSpan result = history.GetDelays();

            // The 06:00 entry matches the first shift's 06:00 start exactly, so no lateness is
            // expected. The 5-minute BeginWorkMargin is not needed here.
            Assert.AreEqual(new TimeSpan(), result);
        }

        /// <summary>
        /// Checks early exits on a day when the employee leaves at 09:05, well before the first
        /// shift ends at 14:00.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_02_2015_05_02IsEarlierExitsOK()
        {

            SetupEmployee();
            SetupTest();

            // The 09:05 event carries the ZP code 25, not an ordinary exit.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            // Expected to be zero even though 09:05 is 4 h 55 min before the first shift's 14:00
            // end.
            TimeSpan result = history.GetEarlierExits();

            // Leaving at 09:05 through a ZP event is expected to produce no early-exit time. On
            // this additional day the early leave is carried by the ZP type rather than by
            // GetEarlierExits.
            Assert.AreEqual(new TimeSpan(), result);
        }
    }
}
