/*
 * Tests the attendance calculation engine end to end on one two-shift scenario. The employee's
 * calendar has two 12-hour shifts on each of 27 and 28 January 2015. The employee registers a
 * single entry at 05:48:50 and a single exit at 18:08:00, both on the 28th. SetupEmployee fills
 * the fields with the employee, calendar, attendance type dictionary and events, and SetupTest
 * then wraps those fields into a TaWorkPeriod, so the two must run in that order. Each test
 * rebuilds the data, runs CalculateWorkResults, reads the TaWorkHistory back from the engine and
 * asserts one total: 12 h 20 min of work, 12 min of night time, and zero for overtime,
 * Sunday/holiday time, delays and early exits.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.
    CalculationEngineOverallTests
{
    /// <summary>
    /// Each test builds its own data from scratch by calling SetupEmployee and SetupTest itself, so
    /// a test does not depend on which other tests ran before it or in what order.
    /// </summary>
    [TestFixture]
    public class T626_Zmianowy
    {
        /// <summary>
        /// Employee with the two-day shift calendar, built by SetupEmployee. The same object is
        /// also set as AnEmployee on both events and as Employee on the work period.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// First scenario day, 27 Jan 2015 00:00. The work period starts one day earlier than this.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Last scenario day, 28 Jan 2015 00:00. The work period ends one day later, at 29 Jan
        /// 00:00, so the period's end falls before the 28th's second shift ends at 05:00 on the
        /// 29th.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holidays passed to the engine. The list is empty here, so neither day is marked as a
        /// holiday.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events for the scenario: one entry and one exit, both on 28 January and added in
        /// time order.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absences passed to the engine. The list is empty here, so none of the day-long absence
        /// types apply.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Dictionary of all 33 attendance types, covering attendance, break, overtime and day-long
        /// absence kinds, built by setupAttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance type pairs passed to the engine. The list is empty in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Engine under test, created once in the constructor and reused by every test in the
        /// instance. Each test calls CalculateWorkResults before reading WorkHistory, so the
        /// asserted values come from the data that test just built.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Input handed to CalculateWorkResults. SetupTest rebuilds it from the fields on every
        /// call.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Binds the ICalculationEngine interface to the concrete engine. The tests only ever call
        /// the engine through the interface.
        /// </summary>
        public T626_Zmianowy()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Packs the fields into a fresh TaWorkPeriod. It only reads fields, so SetupEmployee must
        /// run first. With the fields still unset, _fromDateTime is DateTime.MinValue and
        /// AddDays(-1) throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            // create work period
            if (WorkPeriod != null)
                WorkPeriod = null;
            // Pads the range by one day on each side, so 27–28 Jan becomes 26 Jan 00:00 to 29 Jan
            // 00:00. This keeps the 27th's second shift (17:00 to 05:00 on the 28th) and the whole
            // of the 28th inside the period.
            WorkPeriod = new TaWorkPeriod()
            {
                Employee = this._employee,
                FromDateTime = _fromDateTime.AddDays(-1),
                ToDateTime = _toDateTime.AddDays(1),
                Holidays = this._holidays,
                EventsList = this._events,
                Absences = this._absences,
                AttendanceTypes = this._attendancetypes,
                AttendanceTypesPairs = this._attendanceTypesPairs
            };
        }

        /// <summary>
        /// Runs the two setup steps in the order they need. The tests call the same pair directly
        /// instead.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }
        /// <summary>
        /// Set attendance types.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list is created on each call, so repeating the setup replaces the dictionary
            // instead of piling up duplicate types. The first entry, PR, has BeginEventId 1 and
            // BeginEventCode 0, the same id and code as the entry event type built in
            // SetupEmployee.
            this._attendancetypes = new List<TaAttendancePeriod>();
            // Predefined attendance type.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // PP's BeginEventId 2 and BeginEventCode 16 equal the EventTypeId and EventCode of the
            // exit event built in SetupEmployee.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // WS is a Period-type entry with ToWorkTime true, like PR. The attendance entries each
            // pair a BeginEventId with a distinct BeginEventCode.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // SN is flagged both IsBreak and ToWorkTime, so it is a break that counts toward work
            // time.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // PO is also a break, but unlike SN it has ToWorkTime false.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // ZP takes BeginEventId 11 because ids 6–10 are already used by the overtime types
            // N1–N5 further down. It does not count toward work time.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // DYZ continues the run of begin event codes, with 26 following ZP's 25.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // WSZ has BeginEventCode 150, which lies outside both the 16–26 run and the 101–105
            // run used by the other attendance types.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // The US1–US5 types use ids 9–13, begin event ids 13–17 and begin event codes 101–105.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // US2 is a break that counts toward work time, the same flag combination as SN.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // US4 has the same flags as US1 and US3. Among these five user-defined types, only US2
            // is marked IsBreak.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // US5 has IsBreak false, so the engine receives it as ordinary attendance time and not
            // as a break.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // List order does not follow AttendanceTypeId. Ids 31 and 32 come before 26–30, and 33
            // is added last.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // P15 takes begin event id 23 and code 37, continuing from PNP's 22 and 36.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // N1–N5 (ids 26–30) are the only entries with AttendanceType Overtime. The tests look
            // them up by Code and expect zero for each one.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // N2 uses begin event id 7 and code 21, one step after N1's 6 and 20.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // N3 uses begin event id 8 and code 22, continuing the same sequence.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // N4 uses begin event id 9 and code 23, continuing the same sequence.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // N5 closes the overtime block with begin event id 10 and code 24. That is why ZP,
            // earlier in the list, starts at id 11.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // The absence types that follow have PeriodType Day and BeginEventId and
            // BeginEventCode set to -1. This means no clock event in this fixture carries their
            // ids. NN does not count toward work time.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // NU differs from NN in counting toward work time.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // DE counts toward work time but is not flagged Holiday.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // ONC and the leave types UW through UO carry Holiday true. KR, CH, NN, NU and DE do
            // not.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // KR counts toward work time and has Holiday false, the same flags as CH at the end of
            // the list.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // UW has Holiday true and ToWorkTime true, a combination it shares with UWZ, UM, UT,
            // UWY and UO.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            this._attendancetypes.Add(new TaAttendancePeriod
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
            this._attendancetypes.Add(new TaAttendancePeriod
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
            this._attendancetypes.Add(new TaAttendancePeriod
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
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // UB is the only absence type with Holiday true and ToWorkTime false.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // UO has the same flag combination as UW.
            this._attendancetypes.Add(new TaAttendancePeriod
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
            // CH, with id 33, is the last entry. It counts toward work time and is not flagged
            // Holiday.
            this._attendancetypes.Add(new TaAttendancePeriod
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
        /// Builds every field except the work period: the dates, the employee with a two-day
        /// calendar, the attendance types, the two events and the empty lists. Every call replaces
        /// each field with new objects, so a test can run it again without leftovers from an
        /// earlier run.
        /// </summary>
        private void SetupEmployee()
        {
            // Start and end are midnight of consecutive days, 27 and 28 January 2015. Both days
            // are weekdays (Tuesday and Wednesday).
            _fromDateTime = new DateTime(2015, 1, 27, 0, 0, 0);
            _toDateTime = new DateTime(2015, 1, 28, 0, 0, 0);
            // The calendar starts with an empty CalendarDays list, which is filled with one day
            // definition per scenario day below. EmploymentDate and DismissDate are both
            // DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 9,
                EmployeeTaid = "754",
                LastName = "Nowak",
                FirstName = "Adam",
                Calendar = new TaCalendar
                {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 6,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };
            // One variable is reused for both day definitions. Each definition is added to the
            // calendar before the variable is reassigned.
            TaCalendarWorkDayDef entry;
            // The 27 Jan definition uses Shifted working time with two shifts and a zero
            // WorkHoursNorm. Both precision flags are off even though precision and margin values
            // are filled in. StartWork to EndWork spans 24 hours. NightTimeEnd 06:00 is earlier on
            // the same date than NightTimeBegin 22:00.
            entry = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 1, 27, 0, 0, 0),
                DayDefinitionId = 5059,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = -16728065,
                WorkDayType = TaWorkDayType.AdditionalWorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(2000, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2000, 1, 2, 0, 0, 0),
                TimeForExit = 0,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(0, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 2,
                BegFirstShiftDate = new DateTime(2015, 1, 27, 5, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin =
                    new DateTime(2015, 1, 27, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // First shift of the 27th runs 05:00 to 17:00, 12 hours, starting at
            // BegFirstShiftDate.
            entry.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 27, 5, 0, 0),
                EndInterval = new DateTime(2015, 1, 27, 17, 0, 0),
                AttendanceType = null,
                Trim = false
            });
            // Second shift of the 27th runs 17:00 to 05:00 on the 28th. Together with the first
            // shift it makes a gapless 24-hour cycle that ends exactly where the 28th's first
            // shift begins.
            entry.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 27, 17, 0, 0),
                EndInterval = new DateTime(2015, 1, 28, 5, 0, 0),
                AttendanceType = null,
                Trim = false
            });
            // Registers the first day, so the calendar holds one definition for 27 Jan before the
            // second is built.
            this._employee.Calendar.CalendarDays.Add(entry);
            // The 28 Jan definition repeats the 27th except for WorkDayDate, DayDefinitionId 5060,
            // and BegFirstShiftDate and SunAndHolidayCountBegin, which move to 05:00 on the 28th.
            entry = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 1, 28, 0, 0, 0),
                DayDefinitionId = 5060,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = -16728065,
                WorkDayType = TaWorkDayType.AdditionalWorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(2000, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2000, 1, 2, 0, 0, 0),
                TimeForExit = 0,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(0, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 2,
                BegFirstShiftDate = new DateTime(2015, 1, 28, 5, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin =
                    new DateTime(2015, 1, 28, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // This shift contains the entry event: 05:48:50 is 48 min 50 s after the shift begins
            // at 05:00.
            entry.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 28, 5, 0, 0),
                EndInterval = new DateTime(2015, 1, 28, 17, 0, 0),
                AttendanceType = null,
                Trim = false
            });
            // The exit at 18:08 falls 1 h 8 min into this shift, which ends at 05:00 on the 29th.
            // That end time is past the work period's 29 Jan 00:00 boundary.
            entry.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 28, 17, 0, 0),
                EndInterval = new DateTime(2015, 1, 29, 5, 0, 0),
                AttendanceType = null,
                Trim = false
            });
            // Registers the second day, leaving the calendar with exactly the two definitions for
            // 27 and 28 January.
            this._employee.Calendar.CalendarDays.Add(entry);
            // Building the attendance types here means SetupEmployee alone fills every field that
            // SetupTest reads.
            this.setupAttendanceTypes();
            // A new list holds the two clock events for the scenario.
            this._events = new List<TaEvent>();
            // Entry event, type id 1 and code 0, matching PR's begin event. It is the only event
            // before 06:00, and 05:48:50 to 06:00 is 11 min 10 s.
            this._events.Add(new TaEvent
            {
                EventID = 569,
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
                EventDate = new DateTime(2015, 1, 28, 5, 48, 50),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });
            // Exit event, type id 2 and code 16, matching PP's begin event. The raw gap from the
            // entry, 05:48:50 to 18:08:00, is 12 h 19 min 10 s.
            this._events.Add(new TaEvent
            {
                EventID = 591,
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
                EventDate = new DateTime(2015, 1, 28, 18, 8, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            // No absences, so the day-long absence types are present in the dictionary but none is
            // used.
            this._absences = new List<TAAbsence>();
            // No holidays for either scenario day.
            this._holidays = new List<TaHoliday>();
            // No attendance type pairs are supplied.
            this._attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Calculated work time is expected to be 12 h 20 min, which is 50 s more than the raw 12 h
        /// 19 min 10 s between the entry and exit events.
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_27_2015_01_28IsWorkTimeOK()
        {
            SetupEmployee();
            this.SetupTest();
            // Must run before WorkHistory is read. It is the call that feeds the freshly built
            // period to the engine.
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory workHistory =
                this.CalculationEngine.WorkHistory();
            TimeSpan timeSum =
                workHistory.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(12, 20, 0), timeSum);
        }

        /// <summary>
        /// Total time from GetTimePeriod is expected to equal the calculated work time, 12 h 20
        /// min.
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_27_2015_01_28IsTotalTimeOK()
        {
            SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory workHistory =
                this.CalculationEngine.WorkHistory();
            TimeSpan timeSum =
                workHistory.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(12, 20, 0), timeSum);
        }

        /// <summary>
        /// Expects the whole 12 h 20 min to be recorded under the PR code.
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_27_2015_01_28IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory workHistory =
                this.CalculationEngine.WorkHistory();
            TimeSpan timeSum =
                workHistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(12, 20, 0), timeSum);
        }

        /// <summary>
        /// Expects 12 min of night time. Only the start of the stay, from 05:48:50, lies before
        /// 06:00, which is 11 min 10 s of raw time. The exit at 18:08 comes before the 22:00 night
        /// start.
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_27_2015_01_28IsNightTimeOK()
        {
            SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory workHistory =
                this.CalculationEngine.WorkHistory();
            TimeSpan timeSum =
                workHistory.GetNightTime();
            Assert.AreEqual(new TimeSpan(0, 12, 0), timeSum);
        }

        /// <summary>
        /// Expects no overtime in total, even though the stay crosses the 17:00 boundary between
        /// the two shifts of the 28th.
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_27_2015_01_28IsOvertimeOK()
        {
            SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory workHistory =
                this.CalculationEngine.WorkHistory();
            TimeSpan timeSum =
                workHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSum);
        }

        /// <summary>
        /// The N1 overtime code is expected to hold zero time.
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_27_2015_01_28IsOvertimeN1OK()
        {
            SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory workHistory =
                this.CalculationEngine.WorkHistory();
            TimeSpan timeSum =
                workHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSum);
        }

        /// <summary>
        /// The N2 overtime code is expected to hold zero time.
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_27_2015_01_28IsOvertimeN2OK()
        {
            SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory workHistory =
                this.CalculationEngine.WorkHistory();
            TimeSpan timeSum =
                workHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSum);
        }

        /// <summary>
        /// The N3 overtime code is expected to hold zero time.
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_27_2015_01_28IsOvertimeN3OK()
        {
            SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory workHistory =
                this.CalculationEngine.WorkHistory();
            TimeSpan timeSum =
                workHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSum);
        }

        /// <summary>
        /// The N4 overtime code is expected to hold zero time.
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_27_2015_01_28IsOvertimeN4OK()
        {
            SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory workHistory =
                this.CalculationEngine.WorkHistory();
            TimeSpan timeSum =
                workHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSum);
        }

        /// <summary>
        /// The N5 overtime code is expected to hold zero time, completing the check across all five
        /// overtime types.
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_27_2015_01_28IsOvertimeN5OK()
        {
            SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory workHistory =
                this.CalculationEngine.WorkHistory();
            TimeSpan timeSum =
                workHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSum);
        }

        /// <summary>
        /// Expects no Sunday or holiday time: both days are weekdays and the holiday list is empty.
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_27_2015_01_28IsSunAndholidayOK()
        {
            SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory workHistory =
                this.CalculationEngine.WorkHistory();
            TimeSpan timeSum =
                workHistory.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSum);
        }

        /// <summary>
        /// Expects no delay, even though the entry comes 48 min 50 s after the 05:00 shift start.
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_27_2015_01_28IsDelaysOK()
        {
            SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory workHistory =
                this.CalculationEngine.WorkHistory();
            TimeSpan timeSum = workHistory.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSum);
        }

        /// <summary>
        /// Expects no early exit. The exit at 18:08 falls inside the second shift, which runs until
        /// 05:00 on the 29th.
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_27_2015_01_28IsEarlierExitsOK()
        {
            SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory workHistory =
                this.CalculationEngine.WorkHistory();
            TimeSpan timeSum =
                workHistory.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSum);
        }
    }
}
