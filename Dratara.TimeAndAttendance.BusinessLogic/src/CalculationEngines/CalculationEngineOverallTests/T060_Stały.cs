/*
 * Builds one fixed-hours calendar day, 2 Jan 2015, for one employee who has both an entry and an
 * exit reading and an NN day absence on that same date. It runs the whole
 * RmDrataraTaCalculationEngine over that day and checks each summary figure of the resulting
 * TaWorkHistory. SetupEmployee fills the private fields: dates, the employee with its calendar,
 * the attendance-type catalogue, events, absences, and empty holiday and pair lists. SetupTest
 * then packs those fields into the WorkPeriod property, so the two must run in that order. Every
 * test repeats that pair, calls CalculateWorkResults, reads WorkHistory() and compares one
 * TimeSpan exactly. Only total time is expected to be non-zero (8 hours); every other figure
 * checked here is expected to be zero.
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
    /// NUnit fixture whose tests all use the engine object created in the constructor. Each test
    /// rebuilds every input object before it calculates, so each calculation receives newly created
    /// lists, employee and calendar objects rather than ones built for an earlier test.
    /// </summary>
    [TestFixture]
    public class T060_Stały
    {
        /// <summary>
        /// Built by SetupEmployee before the events, because both TaEvent objects take this same
        /// instance through AnEmployee; building the events first would leave their AnEmployee
        /// null.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the tested range, 2 Jan 2015 00:00. SetupTest does not use it as is but
        /// subtracts one day when it builds the work period.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the tested range, set to the same instant as _fromDateTime, so before padding the
        /// range is the single calendar day 2 Jan 2015.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Stays an empty list in this scenario, so no holiday dates enter the calculation.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Raw reader events for the tested day: one entry at 06:54:30 followed by one exit at
        /// 15:00:40, added in chronological order.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Holds a single NN absence dated 2 Jan 2015, the same day that also has both readings,
        /// which is the combination these tests exercise.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of 33 attendance types filled by setupAttendanceTypes and handed to the engine
        /// as WorkPeriod.AttendanceTypes; the tests later query results by the Code strings defined
        /// in it.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance type pairs for the work period; SetupEmployee leaves the list empty.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Engine under test, typed by the interface so another ICalculationEngine can be assigned;
        /// the constructor sets it to a new RmDrataraTaCalculationEngine, and no test replaces it.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input handed to CalculateWorkResults. It is null until the first SetupTest call and is
        /// replaced by a new TaWorkPeriod on every later call.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Creates the engine once per fixture object; every test then calls CalculateWorkResults
        /// on that same engine with its own newly built WorkPeriod.
        /// </summary>
        public T060_Stały()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Wraps the current field values in a new TaWorkPeriod, so it must run after
        /// SetupEmployee. If it runs first, the lists are null and _fromDateTime is
        /// default(DateTime), that is DateTime.MinValue, and MinValue.AddDays(-1) throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The window is padded by one day on each side. With both fields at 2 Jan 2015 00:00,
            // FromDateTime becomes 1 Jan 2015 00:00 and ToDateTime becomes 3 Jan 2015 00:00. The
            // calendar defines only 2 Jan, so the padding days have no day definition of their
            // own.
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
        /// Runs the two setup steps in the order they require, employee data first and work period
        /// second; the tests do not call it and instead call SetupEmployee and SetupTest directly.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Replaces _attendancetypes with a new list of 33 entries; ids 1 to 33 are each used once
        /// but are not added in id order. The first 15 entries are attendance periods, ids 26 to 30
        /// (N1 to N5) are overtime periods, and the last 13 are whole-day absences. It is called
        /// from SetupEmployee, so every test gets its own catalogue.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on every call, so calling SetupEmployee again does not append a second
            // copy of the 33 entries to an old list.
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR counts toward work time (ToWorkTime true). Its BeginEventId 1 and BeginEventCode
            // 0 are the same values as the EventTypeId and EventCode of the entry event added in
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
                AttendanceType = AdditionalsType.Attendace
            });
            // PP does not count toward work time. Its BeginEventId 2 and BeginEventCode 16 are the
            // same values as the EventTypeId and EventCode of the exit event added in
            // SetupEmployee.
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
            // WS counts toward work time; no event in this scenario carries its BeginEventCode 17.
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
            // SN is flagged IsBreak and still counts toward work time. The calendar's 10:00–10:30
            // break uses a separate TaAttendancePeriod object with the same id 4 and code SN, not
            // this list entry.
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
            // PO is flagged IsBreak but, unlike SN, does not count toward work time. The
            // calendar's 13:00–14:00 break refers to a separate object with id 5 and code PO.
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
            // From this entry on, BeginEventId no longer equals AttendanceTypeId: here the type id
            // is 6 and the begin event id is 11. Code that matches events to types therefore
            // cannot use one id in place of the other.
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
            // DYZ counts toward work time; its begin values 12 and 26 match no event in this
            // scenario.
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
            // WSZ has the highest BeginEventCode in the catalogue, 150, and counts toward work
            // time.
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
            // US1 to US5 use consecutive begin codes 101 to 105 and consecutive type ids 9 to 13;
            // all count toward work time.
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
            // US2 is flagged IsBreak while also counting toward work time, the same combination as
            // SN.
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
            // US5 is not flagged IsBreak.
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
            // PNP has id 31 but is added before N1 with id 26, so list order is not id order;
            // anything that needs the types ordered by id has to sort them first.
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
            // P15 is the last plain attendance period in the list; entries after it are overtime
            // or absence types.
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
            // N1 is the first overtime type (AttendanceType Overtime). Tests read its result by
            // passing the code string "N1" to GetAttendanceSumCalcTimePeriod and expect zero. The
            // calendar day's Overtimes list is empty.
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
            // N2 follows the same pattern as N1 with type id 27 and begin code 21; its expected
            // sum is also zero.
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
            // N3, type id 28 and begin code 22; its expected sum is zero.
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
            // N4, type id 29 and begin code 23; its expected sum is zero.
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
            // N5 is the last overtime type, type id 30 and begin code 24; its expected sum is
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
            // NN is the first whole-day type: PeriodType Day, AttendanceType Absence, begin id and
            // code both -1, and it does not count toward work time. The absence in _absences is
            // built with the same id 14 and code NN as a separate object.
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
            // NU has the same shape as NN except that it counts toward work time.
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
            // DE is a Day-type absence that counts toward work time and has Holiday false.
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
            // ONC is the first entry in the list with Holiday set to true.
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
            // KR is a Day-type absence with Holiday false that counts toward work time.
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
            // UW is a Day-type absence with Holiday true that counts toward work time; UWZ, UM,
            // UT, UWY and UO below have the same flag combination.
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
            // UB is the only entry with Holiday true that does not count toward work time; every
            // other Holiday entry has ToWorkTime true.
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
            // CH, id 33, is the last entry added: a Day-type absence with Holiday false that
            // counts toward work time.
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
        /// Builds all scenario data in dependency order. It sets the dates, then the employee with
        /// a one-day calendar, then the attendance-type catalogue. It then adds the events, which
        /// reference the employee, the NN absence, and the empty holiday and pair lists. SetupTest
        /// must follow it before any calculation.
        /// </summary>
        private void SetupEmployee()
        {
            // Start and end are the same instant, 2 Jan 2015 00:00, so the scenario covers one
            // day.
            _fromDateTime = new DateTime(2015, 1, 2, 0, 0, 0);
            // Kept equal to _fromDateTime; SetupTest adds one day to it to form the period's
            // ToDateTime.
            _toDateTime = new DateTime(2015, 1, 2, 0, 0, 0);
            // Employee with id 2, TA id "003" and group 2. EmploymentDate and DismissDate stay at
            // DateTime.MinValue, and the calendar holds exactly one day definition, for 2 Jan
            // 2015.
            _employee = new TaEmployee
                            {
                                EmployeeId = 2,
                                EmployeeTaid = "003",
                                LastName = "Nowicki",
                                FirstName = "Adam",
                                Calendar = new TaCalendar
                                               {
                                                   CalendarId = 0,
                                                   CalendarName = "Kalendarz_001",
                                                   CalendarYear = 2015,
                                                   CalendarDays = new List<TaCalendarWorkDayDef>
                                                                      {
                                                                          new TaCalendarWorkDayDef
                                                                              {
                                                                                  // The only calendar day, 2 Jan 2015, is a WorkDay
                                                                                  // with Fixed working time. Hour settings such as
                                                                                  // DayDefBegin 07:00, StartWork 08:00, EndWork 17:00,
                                                                                  // DayDefEnd 18:00 and the night window carry the
                                                                                  // date 1 Jan 2000. The break intervals,
                                                                                  // BegFirstShiftDate and SunAndHolidayCountBegin
                                                                                  // carry 2 Jan 2015 instead, so changing the day's
                                                                                  // hours means editing both forms. WorkHoursNorm 9h
                                                                                  // equals the 08:00–17:00 span, NightTimeEnd 06:00 is
                                                                                  // earlier than NightTimeBegin 22:00, and both
                                                                                  // precision flags are false even though the
                                                                                  // precision and margin numbers are filled in.
                                                                                  WorkDayDate = new DateTime(2015, 1, 2, 0, 0, 0),
                                                                                  DayDefinitionId = 2920,
                                                                                  Code = "DR9",
                                                                                  Name = "Dzień roboczy 8-17 ",
                                                                                  ColorCode = -10185235,
                                                                                  WorkDayType = TaWorkDayType.
                                                                                      WorkDay,
                                                                                  WorkingTimeType = TaWorkingTimeType.
                                                                                      Fixed,
                                                                                  DayDefBegin = new DateTime(2000, 1, 1, 7, 0, 0),
                                                                                  DayDefEnd = new DateTime(2000, 1, 1, 18, 0, 0),
                                                                                  StartWork = new DateTime(
                                                                                      2000, 1, 1, 8, 0, 0),
                                                                                  EndWork = new DateTime(
                                                                                      2000, 1, 1, 17, 0, 0),
                                                                                  TimeForExit = 0,
                                                                                  LaterExitTime = DateTime.MinValue,
                                                                                  EarlierEntryTime =
                                                                                      DateTime.MinValue,
                                                                                  OvertimeCalcType = 0,
                                                                                  WorkHoursNorm = new TimeSpan(9,0,0),
                                                                                  NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                                                                                  NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                                                                                  NumberOfShifts = 0,
                                                                                  BegFirstShiftDate = new DateTime(
                                                                                      2015, 1, 2, 0, 0, 0),
                                                                                  BegEndWorkHour =
                                                                                      new DateTime(2000, 1, 1, 0, 0, 0),
                                                                                  BeginWorkPrecisionEnabled = false,
                                                                                  EndWorkPrecisionEnabled = false,
                                                                                  BeginWorkPresision = 30,
                                                                                  EndWorkPrecision = 15,
                                                                                  BeginWorkMargin = 5,
                                                                                  EndWorkMargin = 3,
                                                                                  DelayAfterTime = DateTime.MinValue,
                                                                                  EarlierExitBeforeTime =
                                                                                      DateTime.MinValue,
                                                                                  SunAndHolidayCountBegin =
                                                                                      new DateTime(2015, 1, 2, 5, 0, 0),
                                                                                  Breaks =
                                                                                      new List
                                                                                          <
                                                                                              TaAttendanceInterval
                                                                                              >
                                                                                          {
                                                                                              new TaAttendanceInterval
                                                                                                  {
                                                                                                      // Two breaks lie inside work hours: SN from 10:00 to
                                                                                                      // 10:30 (30 minutes, counts toward work time) and PO
                                                                                                      // from 13:00 to 14:00 (60 minutes, does not). Both
                                                                                                      // have Trim false, and the exit at 15:00:40 comes
                                                                                                      // after both of them. Their TaAttendancePeriod
                                                                                                      // objects are built here, apart from the catalogue
                                                                                                      // entries, and leave IsBreak, BeginEventCode and
                                                                                                      // AttendanceType unset. The Overtimes, Shifts and
                                                                                                      // both constraint lists that follow are empty.
                                                                                                      AttType =
                                                                                                          TaIntervalType
                                                                                                          .
                                                                                                          TaBreak,
                                                                                                      BeginInterval
                                                                                                          =
                                                                                                          new DateTime(
                                                                                                          2015, 1,
                                                                                                          2, 10, 0, 0)
                                                                                                          ,
                                                                                                      EndInterval
                                                                                                          =
                                                                                                          new DateTime(
                                                                                                          2015, 1,
                                                                                                          2, 10, 30, 0)
                                                                                                          ,
                                                                                                      AttendanceType
                                                                                                          =
                                                                                                          new TaAttendancePeriod
                                                                                                              {
                                                                                                                  AttendanceTypeId
                                                                                                                      =
                                                                                                                      4,
                                                                                                                  Code
                                                                                                                      =
                                                                                                                      "SN",
                                                                                                                  Name
                                                                                                                      =
                                                                                                                      "Śniadanie",
                                                                                                                  ShortName
                                                                                                                      =
                                                                                                                      "",
                                                                                                                  Color
                                                                                                                      =
                                                                                                                      -10496
                                                                                                                      ,
                                                                                                                  PeriodType
                                                                                                                      =
                                                                                                                      TaAttendancePeriodType
                                                                                                                      .
                                                                                                                      Period
                                                                                                                      ,
                                                                                                                  BeginEventId
                                                                                                                      =
                                                                                                                      4,
                                                                                                                  PredefinedCode
                                                                                                                      =
                                                                                                                      "SN",
                                                                                                                  ToWorkTime
                                                                                                                      =
                                                                                                                      true
                                                                                                                      ,
                                                                                                                  Holiday
                                                                                                                      =
                                                                                                                      false
                                                                                                                      ,
                                                                                                                  ToLeaveAllowance
                                                                                                                      =
                                                                                                                      false
                                                                                                              }
                                                                                                      ,
                                                                                                      Trim = false
                                                                                                  }
                                                                                              ,
                                                                                              new TaAttendanceInterval
                                                                                                  {
                                                                                                      AttType =
                                                                                                          TaIntervalType
                                                                                                          .
                                                                                                          TaBreak,
                                                                                                      BeginInterval
                                                                                                          =
                                                                                                          new DateTime(
                                                                                                          2015, 1,
                                                                                                          2, 13, 0, 0)
                                                                                                          ,
                                                                                                      EndInterval
                                                                                                          =
                                                                                                          new DateTime(
                                                                                                          2015, 1,
                                                                                                          2, 14, 0, 0)
                                                                                                          ,
                                                                                                      AttendanceType
                                                                                                          =
                                                                                                          new TaAttendancePeriod
                                                                                                              {
                                                                                                                  AttendanceTypeId
                                                                                                                      =
                                                                                                                      5,
                                                                                                                  Code
                                                                                                                      =
                                                                                                                      "PO",
                                                                                                                  Name
                                                                                                                      =
                                                                                                                      "Przerwa obiadowa",
                                                                                                                  ShortName
                                                                                                                      =
                                                                                                                      "",
                                                                                                                  Color
                                                                                                                      =
                                                                                                                      -2448096
                                                                                                                      ,
                                                                                                                  PeriodType
                                                                                                                      =
                                                                                                                      TaAttendancePeriodType
                                                                                                                      .
                                                                                                                      Period
                                                                                                                      ,
                                                                                                                  BeginEventId
                                                                                                                      =
                                                                                                                      5,
                                                                                                                  PredefinedCode
                                                                                                                      =
                                                                                                                      "PO",
                                                                                                                  ToWorkTime
                                                                                                                      =
                                                                                                                      false
                                                                                                                      ,
                                                                                                                  Holiday
                                                                                                                      =
                                                                                                                      false
                                                                                                                      ,
                                                                                                                  ToLeaveAllowance
                                                                                                                      =
                                                                                                                      false
                                                                                                              }
                                                                                                      ,
                                                                                                      Trim = false
                                                                                                  }
                                                                                          }
                                                                                  ,
                                                                                  Overtimes =
                                                                                      new List
                                                                                          <
                                                                                              TaAttendanceInterval
                                                                                              >
                                                                                          {
                                                                                          },
                                                                                  Shifts =
                                                                                      new List
                                                                                          <
                                                                                              TaAttendanceInterval
                                                                                              >
                                                                                          {},
                                                                                  ListNormativeMinConstraints =
                                                                                      new List
                                                                                          <
                                                                                              TaConstraint
                                                                                              >
                                                                                          {},
                                                                                  ListNormativeMaxConstraints =
                                                                                      new List
                                                                                          <
                                                                                              TaConstraint
                                                                                              >
                                                                                          {}
                                                                              }

                                                                      }
                                               },
                                Groupid = 2,
                                EmploymentDate = DateTime.MinValue,
                                DismissDate = DateTime.MinValue
                            };

            // The catalogue does not depend on the employee, but it must be filled before
            // SetupTest reads _attendancetypes.
            setupAttendanceTypes();

            // New list on every call, so events from a previous setup are not carried into this
            // calculation.
            _events = new List<TaEvent>();
            // Entry reading at 06:54:30 on 2 Jan from the control point with address 1. It is 5:30
            // before DayDefBegin 07:00 and 1:05:30 before StartWork 08:00. Its event type
            // (EventTypeId 1, EventCode 0) has the same values as PR's BeginEventId and
            // BeginEventCode.
            _events.Add(new TaEvent
                            {
                                EventID = 12,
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
            // Exit reading at 15:00:40 from the control point with address 2, 1:59:20 before
            // EndWork 17:00. Its event type (EventTypeId 2, EventCode 16) has the same values as
            // PP's begin values. The raw span from the entry is 15:00:40 − 06:54:30 = 8:06:10.
            _events.Add(new TaEvent
                            {
                                EventID = 28,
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
                                EventDate = new DateTime(2015, 1, 2, 15, 0, 40),
                                IsDeleted = false,
                                TaType = new TaEventType
                                {
                                    EventTypeId = 2,
                                    EventCode = 16,
                                    EventName = "Wyjście",
                                    Predefined = true
                                }
                            });

            // A single absence dated on the same day as both readings, so the engine receives a
            // day with presence events and an NN absence at once.
            _absences = new List<TAAbsence>();
            // The absence's type is its own object with id 14, code NN, PeriodType Day and
            // ToWorkTime false. Unlike the catalogue's NN entry, it sets neither BeginEventCode
            // nor AttendanceType, and name is an empty string.
            _absences.Add(new TAAbsence
                              {
                                  AbsenceDate = new DateTime(2015, 1, 2, 0, 0, 0),
                                  AttendanceType = new TaAttendancePeriod
                                                       {
                                                           AttendanceTypeId = 14,
                                                           Code = "NN",
                                                           Name = "Nieobecność nieusprawiedliwiona",
                                                           ShortName = "",
                                                           Color = -16777216,
                                                           PeriodType = TaAttendancePeriodType.Day,
                                                           BeginEventId = -1,
                                                           PredefinedCode = "NN",
                                                           ToWorkTime = false,
                                                           Holiday = false,
                                                           ToLeaveAllowance = false
                                                       },
                                  name = ""
                              });

            // No holiday dates are supplied. 2 Jan 2015 is a Friday, so this scenario has neither
            // a Sunday nor a holiday.
            _holidays = new List<TaHoliday>();
           
            // Empty, so no attendance type pairs take part in the calculation.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Expects zero calculated work time for the day, even though the two readings are 8:06:10
        /// apart and the day carries an NN absence. The other tests follow the same pattern:
        /// rebuild data, calculate, read the history and compare one value.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_02_2015_01_02IsWorkTimeOK()
        {
            // Data must be built before the work period; in the reverse order SetupTest calls
            // AddDays(-1) on DateTime.MinValue and throws.
            SetupEmployee();
            SetupTest();

            // Runs the calculation over the padded period, 1 Jan 00:00 to 3 Jan 00:00; the history
            // is read only after this call.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // The history object is taken from the same engine that has just calculated this
            // test's WorkPeriod.
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // GetCalcTimePeriod returns the calculated work time used by this assertion.
            TimeSpan a = workHistory.GetCalcTimePeriod();
            // TimeSpan equality is exact, so a result off by even one second fails the test.
            Assert.AreEqual(new TimeSpan(00, 00, 00), a);
        }

        /// <summary>
        /// The only test expecting a non-zero figure: total time of exactly 8:00:00. For
        /// comparison, the raw span between entry 06:54:30 and exit 15:00:40 is 8:06:10, so the
        /// engine's total is expected to differ from that raw span by 6:10.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_02_2015_01_02IsTotalTimeOK()
        {
            // Rebuilds the whole scenario, so this test does not rely on objects built by any
            // other test.
            SetupEmployee();
            SetupTest();

            // Same calculation as in every other test; only the figure read afterwards differs.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // GetTimePeriod gives the total time, which is checked here alongside a calculated
            // work time of zero in the first test.
            TimeSpan a = workHistory.GetTimePeriod();
            // Expected value is 8 hours exactly; because comparison is exact, a result of 8:00:40
            // or 8:06:10 would fail.
            Assert.AreEqual(new TimeSpan(08, 00, 00), a);
        }

        /// <summary>
        /// Expects zero time summed under the PR code, which agrees with the zero calculated work
        /// time expected by the first test.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_02_2015_01_02IsWorkTimeAttendanceOK()
        {
            // Fresh scenario data and work period built in the required order.
            SetupEmployee();
            SetupTest();

            // Calculation first, history afterwards, as in every test.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Queries by the code string "PR", the same string the catalogue gives the attendance
            // type with id 1.
            TimeSpan a = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            // Zero PR time is expected even though the entry reading's type has the same values as
            // PR's begin id and code.
            Assert.AreEqual(new TimeSpan(00, 00, 00), a);
        }

        /// <summary>
        /// Expects no night time. The readings span 06:54:30 to 15:00:40, which lies entirely
        /// between NightTimeEnd 06:00 and NightTimeBegin 22:00.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_02_2015_01_02IsNightTimeOK()
        {
            // Rebuilds data and work period before calculating.
            SetupEmployee();
            SetupTest();

            // Runs the engine on this test's newly built work period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // GetNightTime returns the night figure checked below.
            TimeSpan a = workHistory.GetNightTime();
            // Zero expected: the readings span has no overlap with the 22:00–06:00 window.
            Assert.AreEqual(new TimeSpan(00, 00, 00), a);
        }

        /// <summary>
        /// Expects an overtime sum of zero. The calendar day defines no overtime intervals, and the
        /// exit at 15:00:40 comes before EndWork 17:00.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_02_2015_01_02IsOvertimeOK()
        {
            // Fresh scenario data for this test.
            SetupEmployee();
            SetupTest();

            // Calculation over the same single day as every other test.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // GetOvertimesSum returns the total across overtime results, checked below as one
            // figure.
            TimeSpan a = workHistory.GetOvertimesSum();
            // Zero expected, consistent with the separate per-code checks for N1 to N5 that
            // follow.
            Assert.AreEqual(new TimeSpan(00, 00, 00), a);
        }

        /// <summary>
        /// Checks the overtime code N1 on its own and expects zero; the scenario still uses 2 Jan
        /// 2015 as its only day.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_05_2015_01_05IsOvertimeN1OK()
        {
            // Same setup order: employee data, then the work period.
            SetupEmployee();
            SetupTest();

            // Calculation must run before the history is read.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Looks up the sum by the catalogue code "N1", the overtime type with id 26.
            TimeSpan a = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            // Zero expected, as for the overall overtime sum.
            Assert.AreEqual(new TimeSpan(00, 00, 00), a);
        }

        /// <summary>
        /// Same check as for N1, applied to code N2.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_05_2015_01_05IsOvertimeN2OK()
        {
            // Fresh data and work period.
            SetupEmployee();
            SetupTest();

            // Calculates on the new work period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Sum for the catalogue code "N2", the overtime type with id 27.
            TimeSpan a = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            // Zero expected.
            Assert.AreEqual(new TimeSpan(00, 00, 00), a);
        }

        /// <summary>
        /// Same check applied to code N3.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_05_2015_01_05IsOvertimeN3OK()
        {
            // Fresh data and work period.
            SetupEmployee();
            SetupTest();

            // Calculates on the new work period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Sum for the catalogue code "N3", the overtime type with id 28.
            TimeSpan a = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            // Zero expected.
            Assert.AreEqual(new TimeSpan(00, 00, 00), a);
        }

        /// <summary>
        /// Same check applied to code N4.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_05_2015_01_05IsOvertimeN4OK()
        {
            // Fresh data and work period.
            SetupEmployee();
            SetupTest();

            // Calculates on the new work period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Sum for the catalogue code "N4", the overtime type with id 29.
            TimeSpan a = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            // Zero expected.
            Assert.AreEqual(new TimeSpan(00, 00, 00), a);
        }

        /// <summary>
        /// Same check applied to code N5, the last overtime type in the catalogue.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_05_2015_01_05IsOvertimeN5OK()
        {
            // Fresh data and work period.
            SetupEmployee();
            SetupTest();

            // Calculates on the new work period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Sum for the catalogue code "N5", the overtime type with id 30.
            TimeSpan a = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            // Zero expected.
            Assert.AreEqual(new TimeSpan(00, 00, 00), a);
        }

        /// <summary>
        /// Expects no Sunday or holiday time. 2 Jan 2015 is a Friday, the holiday list is empty,
        /// and the day's SunAndHolidayCountBegin is 05:00 on that same Friday.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_05_2015_01_05IsSunAndholidayOK()
        {
            // Fresh data and work period.
            SetupEmployee();
            SetupTest();

            // Calculates on the new work period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // GetSunAndHolidays returns the Sunday and holiday figure checked below.
            TimeSpan a = workHistory.GetSunAndHolidays();
            // Zero expected for a weekday with no holiday dates.
            Assert.AreEqual(new TimeSpan(00, 00, 00), a);
        }

        /// <summary>
        /// Expects no delay. The entry at 06:54:30 is 1:05:30 before StartWork 08:00, and
        /// DelayAfterTime is DateTime.MinValue.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_05_2015_01_05IsDelaysOK()
        {
            // Fresh data and work period.
            SetupEmployee();
            SetupTest();

            // Calculates on the new work period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // GetDelays returns the total lateness figure checked below.
            TimeSpan a = workHistory.GetDelays();
            // Zero expected, since the only entry comes before the start of work.
            Assert.AreEqual(new TimeSpan(00, 00, 00), a);
        }

        /// <summary>
        /// Expects zero earlier-exit time, although the exit at 15:00:40 is 1:59:20 before EndWork
        /// 17:00. EarlierExitBeforeTime is DateTime.MinValue, and the day also carries the NN
        /// absence.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_05_2015_01_05IsEarlierExitsOK()
        {
            // Fresh data and work period.
            SetupEmployee();
            SetupTest();

            // Calculates on the new work period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // GetEarlierExits returns the early-leaving figure checked below.
            TimeSpan a = workHistory.GetEarlierExits();
            // Zero expected; like every assertion in this fixture, it compares the TimeSpan
            // exactly.
            Assert.AreEqual(new TimeSpan(00, 00, 00), a);
        }
    }
}
