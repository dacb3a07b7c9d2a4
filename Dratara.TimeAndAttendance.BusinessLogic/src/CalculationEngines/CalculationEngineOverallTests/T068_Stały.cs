/*
 * Builds one fixed night-shift scenario for a single employee and checks the totals the
 * calculation engine reports for it. Each test rebuilds the shared private fields with
 * SetupEmployee, wraps them in a TaWorkPeriod with SetupTest, runs CalculateWorkResults on the
 * engine created in the constructor, then reads one total from WorkHistory and compares it with a
 * fixed TimeSpan. The scenario is a 18:00–06:00 shift starting 2015-01-12, with an entry at
 * 17:40:10, an event coded 150 at 23:01 and an exit at 06:17:10 that is flagged as deleted.
 * SetupTest reads what SetupEmployee writes, so the two must run in that order.
 */
#region
using System;
using System.Collections.Generic;
using System.Globalization;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

#endregion

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit by default runs all tests of a fixture on one instance, so these fields and properties
    /// outlive a single test; that is why every test rebuilds the whole scenario before calculating
    /// instead of relying on earlier state.
    /// </summary>
    [TestFixture]
    public class T068_Stały
    {
        #region Members

        /// <summary>
        /// The one employee in the scenario; it carries the calendar with the single shift day, and
        /// every event points back to this same object through AnEmployee.
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// Start of the scenario day (2015-01-12 00:00); SetupTest moves it one day earlier when it
        /// builds the work period window.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the scenario day (2015-01-13 00:00), moved one day later by SetupTest. Left at
        /// its default, AddDays(-1) on DateTime.MinValue would throw, so SetupEmployee must have
        /// set both dates first.
        /// </summary>
        private DateTime _toDateTime;

        /// <summary>
        /// Public holidays for the period; empty in this scenario.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events fed to the engine: an entry, a deleted exit and one event coded 150.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absences for the period; empty in this scenario.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance, overtime and absence types filled by setupAttendanceTypes; the
        /// engine is given it so event type ids and codes can be matched to these entries.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance type pairs for the period; empty in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        #endregion
        #region Properties

        /// <summary>
        /// Engine under test; the constructor sets it and the public setter lets another
        /// ICalculationEngine be swapped in before the tests run.
        /// </summary>
        public ICalculationEngine CalculationEngine
        {
            get;
            set;
        }
        /// <summary>
        /// Input for CalculateWorkResults; SetupTest replaces it with a freshly built period each
        /// time.
        /// </summary>
        public TaWorkPeriod WorkPeriod
        {
            get;
            set;
        }
        #endregion
       
        /// <summary>
        /// Every instance starts with the RmDrataraTaCalculationEngine implementation, so the tests
        /// exercise that engine unless CalculationEngine is reassigned.
        /// </summary>
        public T068_Stały()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        #region Private and protected methods


        /// <summary>
        /// Wraps the current field values into a new TaWorkPeriod. With the dates from
        /// SetupEmployee the window runs from 2015-01-11 00:00 to 2015-01-14 00:00, one full day
        /// either side of the shift, so the 17:00 day definition start and the 06:17 exit on the
        /// following morning both fall inside it.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The period gets the same list objects that the fields hold, so it must be built
            // after SetupEmployee has created them; called earlier, every list property would be
            // null.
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
        /// Runs the same two setup steps, in the same order, that each test calls directly.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Fills the type catalogue with 33 entries. Entries of PeriodType Period carry a
        /// BeginEventId and BeginEventCode that match an event type, while entries of PeriodType
        /// Day use -1 for both. AttendanceType groups them into attendance, overtime and absence
        /// kinds.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list each call, so running setup again never adds duplicate types.
            _attendancetypes = new List<TaAttendancePeriod>();
            // Normal work. BeginEventId 1 and BeginEventCode 0 match the TaType of the 17:40:10
            // entry event, and the test for code "PR" expects 5:01 from it.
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
            // Time away from work. BeginEventId 2 and code 16 match the type of the 06:17:10 exit
            // event, which is itself flagged as deleted; ToWorkTime is false.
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
            // Business exit counted into work time, started by event type 3 with code 17; no event
            // in this scenario uses it.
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
            // Break that still counts into work time: IsBreak and ToWorkTime are both true.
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
            // Break with ToWorkTime false, unlike the SN entry above, which differs only in that
            // flag and its event binding.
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
            // Period started by event type 11, code 25, with ToWorkTime false; not triggered by
            // any event here.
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
            // Work-time period bound to event type 12, code 26; not triggered by any event here.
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
            // The type that the 23:01 event (EventTypeId 18, EventCode 150) matches; ToWorkTime is
            // true.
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
            // User-defined slot bound to event type 13, code 101; the US1–US5 entries use codes
            // 101 to 105 in order.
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
            // User-defined slot with IsBreak true and ToWorkTime true.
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
            // Last user-defined slot, event type 17, code 105; IsBreak stays false here.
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
            // Work-time period with ToWorkTime true and IsBreak false, bound to event type 22,
            // code 36.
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
            // Work-time period bound to event type 23, code 37, with the same flags as the entry
            // above.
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
            // First of five overtime entries (N1–N5, ids 26–30, codes 20–24) whose AttendanceType
            // is Overtime; the tests look up each code and expect zero for all of them.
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
            // Second overtime kind, looked up by code "N2" in its own test.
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
            // Third overtime kind, event type 8, code 22.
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
            // Fourth overtime kind, event type 9, code 23.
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
            // Fifth overtime kind, event type 10, code 24.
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
            // First of the whole-day absence types: PeriodType Day, no starting event (both ids
            // -1) and ToWorkTime false.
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
            // Day absence with ToWorkTime true, in contrast to NN above.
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
            // First entry with Holiday set to true; the leave kinds up to UO share that flag.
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
            // Day absence with Holiday true but ToWorkTime false, the only leave entry with that
            // mix.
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
            // Last entry; a day absence with ToWorkTime true and Holiday false.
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
        /// Builds the full input data: dates, employee, one calendar day, the type catalogue, three
        /// events and empty absence, holiday and pair lists. Each call replaces every field with
        /// new objects, which is what lets the tests run in any order on a shared instance.
        /// </summary>
        private void SetupEmployee()
        {
            // The scenario covers one calendar day whose shift runs past midnight into the second
            // date.
            _fromDateTime = new DateTime(2015, 1, 12, 0, 0, 0);
            _toDateTime = new DateTime(2015, 1, 13, 0, 0, 0);

            // Employee with an empty day list in the calendar; the single shift day is added
            // below, after it is built.
            _employee = new TaEmployee
                {
                    EmployeeId = 9,
                    EmployeeTaid = "754",
                    LastName = "Morgan",
                    FirstName = "Toby",
                    Calendar = new TaCalendar
                        {
                            CalendarId = 8,
                            CalendarName = "[8] Produkcja IV",
                            CalendarYear = 2015,
                            CalendarDays = new List<TaCalendarWorkDayDef>()
                        },
                    Groupid = 6,
                    EmploymentDate = DateTime.MinValue,
                    DismissDate = DateTime.MinValue
                };

            // Fixed-time work day: shift 18:00 on 2015-01-12 to 06:00 on 2015-01-13 inside a day
            // definition from 17:00 to 07:00. WorkHoursNorm of 12 hours equals that shift length.
            // The night window 22:00–06:00 wraps midnight and overlaps the shift for 8 hours, the
            // value the night-time test expects. The begin and end precision flags are off.
            var calendarWorkDayDef = new TaCalendarWorkDayDef
                {
                    WorkDayDate = new DateTime(2015, 1, 12, 0, 0, 0),
                    DayDefinitionId = 2132,
                    Code = "ZII",
                    Name = "Zmiana 18:00 - 06:00",
                    ColorCode = -7722014,
                    WorkDayType = TaWorkDayType.WorkDay,
                    WorkingTimeType = TaWorkingTimeType.Fixed,
                    DayDefBegin = new DateTime(2015, 1, 12, 17, 0, 0),
                    DayDefEnd = new DateTime(2015, 1, 13, 7, 0, 0),
                    StartWork = new DateTime(2015, 1, 12, 18, 0, 0),
                    EndWork = new DateTime(2015, 1, 13, 6, 0, 0),
                    TimeForExit = 0,
                    LaterExitTime = DateTime.MinValue,
                    EarlierEntryTime = DateTime.MinValue,
                    OvertimeCalcType = 0,
                    WorkHoursNorm = new TimeSpan(12, 0, 0), 
                    NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                    NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                    NumberOfShifts = 0,
                    BegFirstShiftDate = new DateTime(2015, 1, 12, 0, 0, 0),
                    BegEndWorkHour = new DateTime(2000, 1, 1, 17, 0, 0),
                    BeginWorkPrecisionEnabled = false,
                    EndWorkPrecisionEnabled = false,
                    BeginWorkPresision = 30,
                    EndWorkPrecision = 15,
                    BeginWorkMargin = 5,
                    EndWorkMargin = 3,
                    DelayAfterTime = DateTime.MinValue,
                    EarlierExitBeforeTime = DateTime.MinValue,
                    SunAndHolidayCountBegin = new DateTime(2015, 1, 12, 5, 0, 0),
                    Breaks = new List<TaAttendanceInterval>(),
                    Overtimes = new List<TaAttendanceInterval>(),
                    Shifts = new List<TaAttendanceInterval>(),
                    ListNormativeMinConstraints = new List<TaConstraint>(),
                    ListNormativeMaxConstraints = new List<TaConstraint>()
                };

            // The calendar day must be added before the events are built, since they all reference
            // this employee.
            _employee.Calendar.CalendarDays.Add(calendarWorkDayDef);
            // Fills the type catalogue that the events below are expected to match by type id and
            // code.
            setupAttendanceTypes();
            // New list, so repeated setup never keeps events from an earlier test.
            _events = new List<TaEvent>();
          

            // Entry at 17:40:10, twenty minutes before StartWork; its type (id 1, code 0) matches
            // the PR entry, and being early is why the delay test expects zero.
            _events.Add(new TaEvent
                {
                    EventID = 179,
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
                    EventDate = new DateTime(2015, 1, 12, 17, 40, 10),
                    IsDeleted = false,
                    TaType = new TaEventType
                        {
                            EventTypeId = 1,
                            EventCode = 0,
                            EventName = "Wejście",
                            Predefined = true
                        }
                });
            // Exit at 06:17:10, seventeen minutes after EndWork, with IsDeleted set to true; its
            // type (id 2, code 16) matches the PP entry.
            _events.Add(new TaEvent
                {
                    EventID = 194,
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
                    EventDate = new DateTime(2015, 1, 13, 6, 17, 10),
                    IsDeleted = true,
                    TaType = new TaEventType
                        {
                            EventTypeId = 2,
                            EventCode = 16,
                            EventName = "Wyjście",
                            Predefined = true
                        }
                });
            // Event at 23:01:00 whose type (id 18, code 150) matches the WSZ attendance type; it
            // falls inside both the shift and the night window.
            _events.Add(new TaEvent
            {
                EventID = 691,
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
                EventDate = new DateTime(2015, 1, 12, 23, 1, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 18,
                    EventCode = 150,
                    EventName = "Wyjście służbowe z automatycznym zamknięciem",
                    Predefined = true
                }
            });
            // These three lists are set to empty lists rather than left null, so SetupTest passes
            // empty collections to the period.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }
        #endregion
        #region Tests Cases

        /// <summary>
        /// Expects 12 hours of calculated time, the same as WorkHoursNorm and the 18:00–06:00 shift
        /// length.
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_12_2015_01_13IsWorkTimeOK()
        {
            // SetupEmployee must run before SetupTest; in the other order SetupTest would read the
            // defaults or the previous test's data.
            SetupEmployee();
            SetupTest();
            // Results are read from WorkHistory only after this call has processed WorkPeriod.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan calctimeperiod = history.GetCalcTimePeriod();

            Assert.AreEqual(new TimeSpan(12, 0, 0), calctimeperiod);
        }

        /// <summary>
        /// Expects 12:20 of total time; measured in whole minutes this equals the stretch from the
        /// 17:40 entry to the 06:00 shift end, 20 minutes more than the calculated time.
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_12_2015_01_13IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan calctotaltime = history.GetTimePeriod();

            Assert.AreEqual(new TimeSpan(12, 20, 0), calctotaltime);
        }

        /// <summary>
        /// Expects 5:01 under code "PR"; that is the length from StartWork 18:00 to the 23:01 event
        /// coded 150.
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_12_2015_01_13IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan calctimeattperiodpr = history.GetAttendanceSumCalcTimePeriod("PR");
            
            Assert.AreEqual(new TimeSpan(5, 1, 0), calctimeattperiodpr);
        }

        /// <summary>
        /// Expects 8 hours of night time: the overlap of the 22:00–06:00 night window with the
        /// 18:00–06:00 shift.
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_12_2015_01_13IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan nighttime = history.GetNightTime();
            
            Assert.AreEqual(new TimeSpan(8, 0, 0), nighttime);
        }

        /// <summary>
        /// Expects no overtime in total; the calculated time equals the 12-hour norm.
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_12_2015_01_13IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan overtime = history.GetOvertimesSum();

            Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);
        }

        /// <summary>
        /// Expects zero under overtime code "N1"; the N1–N5 tests below repeat this check for each
        /// overtime code.
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_12_2015_01_13IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan overtime = history.GetAttendanceSumCalcTimePeriod("N1");

            Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);

        }

        /// <summary>
        /// Same check as above for code "N2".
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_12_2015_01_13IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan overtime = history.GetAttendanceSumCalcTimePeriod("N2");

            Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);
        }

        /// <summary>
        /// Same check for code "N3".
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_12_2015_01_13IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan overtime = history.GetAttendanceSumCalcTimePeriod("N3");

            Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);
        }

        /// <summary>
        /// Same check for code "N4".
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_12_2015_01_13IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan overtime = history.GetAttendanceSumCalcTimePeriod("N4");

            Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);
        }

        /// <summary>
        /// Same check for code "N5", the last overtime type in the catalogue.
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_12_2015_01_13IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan overtime = history.GetAttendanceSumCalcTimePeriod("N5");

            Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);
        }

        /// <summary>
        /// Expects no Sunday or holiday time: 2015-01-12 is a Monday, the holiday list is empty,
        /// and SunAndHolidayCountBegin is set to 05:00 on that day.
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_12_2015_01_13IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan sunandholiday = history.GetSunAndHolidays();

            Assert.AreEqual(new TimeSpan(0, 0, 0), sunandholiday);
        }

        /// <summary>
        /// Expects no delays; the entry at 17:40:10 comes before the 18:00 StartWork.
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_12_2015_01_13IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan delays = history.GetDelays();

            Assert.AreEqual(new TimeSpan(0, 0, 0), delays);
        }

        /// <summary>
        /// Expects no earlier exits, though the only exit event (06:17:10, after the 06:00 EndWork)
        /// is flagged as deleted.
        /// </summary>
        [Test]
        public void TobyMorgan2015_01_12_2015_01_13IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan earlierexits = history.GetEarlierExits();

            Assert.AreEqual(new TimeSpan(0, 0, 0), earlierexits);
        }

        #endregion
    }
}
