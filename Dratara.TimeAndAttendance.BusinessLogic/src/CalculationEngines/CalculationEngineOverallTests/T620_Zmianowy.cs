/*
 * NUnit fixture that feeds one hand-built shift-work scenario into RmDrataraTaCalculationEngine
 * and checks the totals it reports. SetupEmployee fills the private fields with three things: an
 * employee whose calendar holds a single three-shift day, a catalogue of 33 attendance types and
 * six clock events. SetupTest then wraps those fields into the WorkPeriod property. Every test
 * repeats the same sequence: build the data, build the period, call CalculateWorkResults, read
 * WorkHistory and compare one TimeSpan. Only the assertion differs between tests, so together they
 * pin down one run: 9:52 of total and calculated time, 9:22 of "PR", 8:00 of night time, and zero
 * for overtime, Sunday/holiday time, delays and earlier exits.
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
    ///This is a test class for CalculationEngineTests and is intended
    ///to contain all CalculationEngineTests Unit Tests
    ///</summary>
    [TestFixture]
    public class T620_Zmianowy
    {
        /// <summary>
        /// Employee under test; SetupEmployee assigns it and also stores it as AnEmployee on every
        /// event, so all six events refer to this one object.
        /// </summary>
        TaEmployee _employee;
        /// <summary>
        /// Holds 27 Jan 2015 00:00 after SetupEmployee; SetupTest moves it back one day, so
        /// WorkPeriod.FromDateTime becomes 26 Jan.
        /// </summary>
        DateTime _fromDateTime;
        /// <summary>
        /// Holds 28 Jan 2015 00:00 after SetupEmployee; SetupTest adds one day, so
        /// WorkPeriod.ToDateTime becomes 29 Jan 00:00.
        /// </summary>
        DateTime _toDateTime;
        /// <summary>
        /// Set to an empty list by SetupEmployee, so the period carries no holidays.
        /// </summary>
        List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events for the scenario, kept in the order they are added rather than in time
        /// order.
        /// </summary>
        List<TaEvent> _events;
        /// <summary>
        /// Set to an empty list by SetupEmployee.
        /// </summary>
        List<TAAbsence> _absences;
        /// <summary>
        /// Attendance-type catalogue built by setupAttendanceTypes; the tests query totals for its
        /// "PR" and "N1" to "N5" codes.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Set to an empty list by SetupEmployee.
        /// </summary>
        List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Engine under test, created once in the constructor. NUnit by default runs all tests of a
        /// fixture on one instance, so every test reuses this same engine object and only rebuilds
        /// its input.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>Gets or sets the current EmployeeWork period</summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Only creates the engine; the data fields keep their defaults (null lists,
        /// DateTime.MinValue) until SetupEmployee runs.
        /// </summary>
        public T620_Zmianowy()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Wraps the current field values into a new TaWorkPeriod. It reads every field that
        /// SetupEmployee assigns, so it must run after it. If _fromDateTime were still
        /// DateTime.MinValue, AddDays(-1) would throw ArgumentOutOfRangeException.
        /// </summary>
        void SetupTest()
        {
            // The old period is dropped here and replaced just below in any case, so after the
            // call WorkPeriod always refers to a newly built object.
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }
            // The period runs one day either side of the stored bounds: 27 Jan − 1 day = 26 Jan
            // 00:00 and 28 Jan + 1 day = 29 Jan 00:00. The 22:00–06:00 night shift and every event
            // on 27 and 28 Jan therefore fall inside it.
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
        /// Performs the same two setup steps the tests perform, in the order SetupTest depends on;
        /// it does not call the engine.
        /// </summary>
        public void InitializaData()
        {
            // Must come first because it assigns the fields SetupTest reads.
            SetupEmployee();
            // Builds WorkPeriod from the values just assigned.
            SetupTest();
        }

        /// <summary>
        /// Replaces _attendancetypes with a new list of 33 entries. Attendance entries (ids 1–13,
        /// 31, 32) use PeriodType.Period with a BeginEventId and BeginEventCode. Overtime entries
        /// (ids 26–30) use AdditionalsType.Overtime. Absence entries (ids 14–25, 33) use
        /// PeriodType.Day with -1 in both event fields. Ids are not added in ascending order, so a
        /// position in the list does not match an id.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on every call, so repeated setups do not accumulate entries.
            _attendancetypes = new List<TaAttendancePeriod>();

            // "PR" is the code whose total IsWorkTimeAttendanceOK asserts. Its BeginEventCode 0
            // equals the EventCode of the entry events added in SetupEmployee.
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

            // Its BeginEventCode 16 equals the EventCode of the exit events added in
            // SetupEmployee. Unlike PR, it has ToWorkTime false.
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

            // Same flags as PR (ToWorkTime true, IsBreak false) but with BeginEventId 3 and
            // BeginEventCode 17.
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

            // One of three entries with IsBreak true, alongside PO and US2, and it keeps
            // ToWorkTime true. The break intervals in the calendar day carry their own SN objects
            // with the same id 4 and code.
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

            // Like SN it has IsBreak true, but its ToWorkTime is false; among the boolean flags
            // set here, that is the only difference between the two.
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

            // ToWorkTime false. From here on BeginEventId no longer equals AttendanceTypeId: id 6
            // uses BeginEventId 11.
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

            // ToWorkTime true and IsBreak false, like PR.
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

            // Same flags as WS; only the code, name, colour and begin-event values differ.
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

            // US1 to US5 (ids 9–13) use BeginEventId 13–17 and BeginEventCode 101–105; only US2
            // among them has IsBreak true.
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

            // Has IsBreak true while keeping ToWorkTime true, the same flag combination as SN.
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

            // Same flags as US1.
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

            // Same flags as US1.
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

            // The Name value ends with a trailing space and is kept exactly as written; IsBreak is
            // false.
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

            // Ids 31 and 32 are attendance entries placed before the overtime block, with
            // BeginEventId 22 and 23.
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

            // ToWorkTime true and IsBreak false, like PNP.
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

            // N1 to N5 (ids 26–30) are the only entries with AdditionalsType.Overtime. Their
            // BeginEventCode runs from 20 to 24, and one test per code asserts a zero total.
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

            // Same flags as N1; only the id, code, name, colour and begin-event values differ.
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

            // Same flags as N1.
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

            // Same flags as N1.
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

            // Same flags as N1; it is the last of the overtime entries.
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

            // Opens the absence block. Like every absence entry it has PeriodType.Day and -1 in
            // BeginEventId and BeginEventCode. NN and UB are the only absence entries with
            // ToWorkTime false.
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

            // ToWorkTime true and Holiday false.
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

            // Same flags as NU.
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

            // The first absence entry with Holiday true. The entries with Holiday true are ONC,
            // UW, UWZ, UM, UT, UWY, UB and UO.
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

            // Holiday false, so it keeps the same flags as NU.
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

            // Holiday true and ToWorkTime true.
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

            // Same flags as UW.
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

            // Same flags as UW.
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

            // Same flags as UW.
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

            // Same flags as UW.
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

            // Holiday true but ToWorkTime false, the only Holiday entry with that combination.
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

            // Same flags as UW.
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

            // Id 33, added last; Holiday false and ToWorkTime true.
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
        /// Rebuilds the whole scenario on every call: the date bounds, the employee with a one-day
        /// calendar, the attendance catalogue through setupAttendanceTypes, the six events and
        /// three empty lists. Every collection is a new object, so a test never sees lists left
        /// over from an earlier test on the shared fixture instance. It must run before SetupTest,
        /// which reads all of these fields.
        /// </summary>
        private void SetupEmployee()
        {
            // Only date parts are given, so both bounds are at midnight.
            _fromDateTime = new DateTime(2015, 1, 27);
            _toDateTime = new DateTime(2015, 1, 28);

            // The calendar starts with an empty CalendarDays list so that wd1 can be added below.
            // EmploymentDate (1 Jan 2015) lies before every event.
            _employee = new TaEmployee
            {
                EmployeeId = 3,
                EmployeeTaid = "004",
                LastName = "Testowy",
                FirstName = "Jan",
                Calendar = new TaCalendar {CalendarId = 0, CalendarName = "Kalendarz_001", CalendarYear = 2015, CalendarDays = new List<TaCalendarWorkDayDef>()},
                Groupid = 3,
                EmploymentDate = new DateTime(2015, 1, 1, 11, 18, 17),
                DismissDate = DateTime.MinValue
            };

            // The only day definition, for 27 Jan 2015. WorkingTimeType.Shifted with
            // NumberOfShifts 3 matches the three Shifts added below, and the 8 h WorkHoursNorm
            // equals each shift's length. StartWork and EndWork are one day apart. NightTimeBegin
            // is 22:00 and NightTimeEnd is 06:00, an 8-hour window across midnight.
            // BegFirstShiftDate and SunAndHolidayCountBegin both equal the 06:00 start of the
            // first shift. The precision flags are off despite 30-minute precisions, and the
            // margins are 5.
            var wd1 = new TaCalendarWorkDayDef
                          {
                              WorkDayDate = new DateTime(2015,01,27),
                              DayDefinitionId = 2868,
                              Code = "DR1",
                              Name = "Dzień roboczy 3 zmiany",
                              ColorCode = -7876870,
                              WorkDayType = TaWorkDayType.WorkDay,
                              WorkingTimeType = TaWorkingTimeType.Shifted,
                              DayDefBegin = DateTime.MinValue,
                              DayDefEnd = DateTime.MinValue,
                              StartWork = new DateTime(2000,1,1,0,0,0),
                              EndWork = new DateTime(2000,1,2,0,0,0),
                              TimeForExit = 0,
                              LaterExitTime = DateTime.MinValue,
                              EarlierEntryTime = DateTime.MinValue,
                              OvertimeCalcType = 0,
                              WorkHoursNorm = new TimeSpan(8,0,0),
                              NightTimeBegin = new DateTime(2000,1,1,22,0,0),
                              NightTimeEnd = new DateTime(2000,1,1,6,0,0),
                              NumberOfShifts = 3,
                              BegFirstShiftDate = new DateTime(2015,01,27,6,0,0),
                              BegEndWorkHour = new DateTime(2000,1,1,0,0,0),
                              BeginWorkPrecisionEnabled = false,
                              EndWorkPrecisionEnabled = false,
                              BeginWorkPresision = 30,
                              EndWorkPrecision = 30,
                              BeginWorkMargin = 5,
                              EndWorkMargin = 5,
                              DelayAfterTime = DateTime.MinValue,
                              EarlierExitBeforeTime = DateTime.MinValue,
                              SunAndHolidayCountBegin = new DateTime(2015,01,27,6,0,0),
                              Breaks = new List<TaAttendanceInterval>(),
                              Overtimes = new List<TaAttendanceInterval>(),
                              Shifts = new List<TaAttendanceInterval>(),
                              ListNormativeMinConstraints = new List<TaConstraint>(),
                              ListNormativeMaxConstraints = new List<TaConstraint>()
                          };

            // First shift, 06:00–14:00 on 27 Jan. Each shift interval has AttendanceType null and
            // Trim false.
            wd1.Shifts.Add(new TaAttendanceInterval {
                                                    AttType = TaIntervalType.TaShift,
                                                    BeginInterval = new DateTime(2015,01,27,6,0,0),
                                                    EndInterval = new DateTime(2015,01,27,14,0,0),
                                                    AttendanceType = null,
                                                    Trim = false
                                                });
            // Starts exactly where the first shift ends, so the three shifts cover 06:00 on 27 Jan
            // to 06:00 on 28 Jan without gaps or overlaps.
            wd1.Shifts.Add(new TaAttendanceInterval {
                                                    AttType = TaIntervalType.TaShift,
                                                    BeginInterval = new DateTime(2015,01,27,14,0,0),
                                                    EndInterval = new DateTime(2015,01,27,22,0,0),
                                                    AttendanceType = null,
                                                    Trim = false
                                                });
            // The only shift crossing midnight, 22:00 on 27 Jan to 06:00 on 28 Jan. The 21:50:10
            // entry event comes 9 min 50 s before its start.
            wd1.Shifts.Add(new TaAttendanceInterval {
                                                    AttType = TaIntervalType.TaShift,
                                                    BeginInterval = new DateTime(2015,01,27,22,0,0),
                                                    EndInterval = new DateTime(2015,01,28,6,0,0),
                                                    AttendanceType = null,
                                                    Trim = false
                                                });

            // Each break lasts 30 minutes and carries a new TaAttendancePeriod copying SN's id,
            // code and main flags, not the object held in _attendancetypes. IsBreak,
            // BeginEventCode and AttendanceType are not set on it. This break lies inside the
            // 06:00–14:00 shift.
            wd1.Breaks.Add(new TaAttendanceInterval {
                                                        AttType = TaIntervalType.TaBreak,
                                                        BeginInterval = new DateTime(2015,01,27,10,0,0),
                                                        EndInterval = new DateTime(2015,01,27,10,30,0),
                                                        AttendanceType = new TaAttendancePeriod{AttendanceTypeId = 4,    Code = "SN",    Name = "Śniadanie",  ShortName = "",   Color = -10496,    PeriodType = TaAttendancePeriodType.Period,    BeginEventId = 4,   PredefinedCode = "SN",    ToWorkTime = true,    Holiday = false,    ToLeaveAllowance = false},
                                                        Trim = false
                                                    });
            // 16:00–16:30 lies inside the 14:00–22:00 shift.
            wd1.Breaks.Add(new TaAttendanceInterval {
                                                        AttType = TaIntervalType.TaBreak,
                                                        BeginInterval = new DateTime(2015,01,27,16,0,0),
                                                        EndInterval = new DateTime(2015,01,27,16,30,0),
                                                        AttendanceType = new TaAttendancePeriod{AttendanceTypeId = 4,    Code = "SN",    Name = "Śniadanie",  ShortName = "",   Color = -10496,    PeriodType = TaAttendancePeriodType.Period,    BeginEventId = 4,   PredefinedCode = "SN",    ToWorkTime = true,    Holiday = false,    ToLeaveAllowance = false},
                                                        Trim = false
                                                    });
            // Third 30-minute break, dated 27 Jan 01:00–01:30.
            wd1.Breaks.Add(new TaAttendanceInterval {
                                                        AttType = TaIntervalType.TaBreak,
                                                        BeginInterval = new DateTime(2015,01,27,1,0,0),
                                                        EndInterval = new DateTime(2015,01,27,1,30,0),
                                                        AttendanceType = new TaAttendancePeriod{AttendanceTypeId = 4,    Code = "SN",    Name = "Śniadanie",  ShortName = "",   Color = -10496,    PeriodType = TaAttendancePeriodType.Period,    BeginEventId = 4,   PredefinedCode = "SN",    ToWorkTime = true,    Holiday = false,    ToLeaveAllowance = false},
                                                        Trim = false
                                                    });

            // wd1 is the calendar's only day, although the period spans 26 to 29 Jan.
            _employee.Calendar.CalendarDays.Add(wd1);

            // Refills _attendancetypes before SetupTest copies it into the period.
            setupAttendanceTypes();

            // Six events, each with its own TaControlPoint object. "Wejście" events use
            // EventTypeId 1 and EventCode 0, and "Wyjście" events use EventTypeId 2 and EventCode
            // 16. Exactly one event is marked deleted.
            _events = new List<TaEvent>();

            // Exit-type event at 07:21:10 on 27 Jan, inside the first shift, with no earlier entry
            // in the list.
            _events.Add(new TaEvent{EventID = 546,  AnEmployee = _employee,     EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4",    Address = 4,    Name = "Wyjście Produkcja",   IsActive = false,   AttypeId = 0, IpAddress = "", IpPort = 0},   EventDate = new DateTime(2015,   01,    27,    07,   21,   10  ),   IsDeleted = false, TaType = new TaEventType{EventTypeId=2,    EventCode=16,   EventName="Wyjście",    Predefined=true}});
            // Entry at 21:50:10 on 27 Jan. From here to the 07:42:00 exit added last is 9:51:50,
            // which rounds to the expected 9:52 total.
            _events.Add(new TaEvent{EventID = 562,  AnEmployee = _employee,     EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3",    Address = 3,    Name = "Wejście Produkcja",   IsActive = false,   AttypeId = 0, IpAddress = "", IpPort = 0},   EventDate = new DateTime(2015,   01,    27,    21,   50,   10  ),   IsDeleted = false, TaType = new TaEventType{EventTypeId=1,    EventCode=0,    EventName="Wejście",    Predefined=true}});
            // A second entry at 05:41:20 on 28 Jan; no exit in the list lies between 21:50:10 and
            // this time.
            _events.Add(new TaEvent{EventID = 564,  AnEmployee = _employee,     EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3",    Address = 3,    Name = "Wejście Produkcja",   IsActive = false,   AttypeId = 0, IpAddress = "", IpPort = 0},   EventDate = new DateTime(2015,   01,    28,    05,   41,   20  ),   IsDeleted = false, TaType = new TaEventType{EventTypeId=1,    EventCode=0,    EventName="Wejście",    Predefined=true}});
            // The only event with IsDeleted true, at 06:23:00 on 28 Jan, shortly after the night
            // shift's 06:00 end.
            _events.Add(new TaEvent{EventID = 571,  AnEmployee = _employee,     EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4",    Address = 4,    Name = "Wyjście Produkcja",   IsActive = false,   AttypeId = 0, IpAddress = "", IpPort = 0},   EventDate = new DateTime(2015,   01,    28,    06,   23,   00  ),   IsDeleted = true,  TaType = new TaEventType{EventTypeId=2,    EventCode=16,   EventName="Wyjście",    Predefined=true}});
            // Exit at 14:01:20 on 28 Jan, added before the 07:42:00 exit even though it is later.
            _events.Add(new TaEvent{EventID = 582,  AnEmployee = _employee,     EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4",    Address = 4,    Name = "Wyjście Produkcja",   IsActive = false,   AttypeId = 0, IpAddress = "", IpPort = 0},   EventDate = new DateTime(2015,   01,    28,    14,   01,   20  ),   IsDeleted = false, TaType = new TaEventType{EventTypeId=2,    EventCode=16,   EventName="Wyjście",    Predefined=true}});
            // Added last yet earlier than the 14:01:20 exit; it is the only event at control point
            // address 2.
            _events.Add(new TaEvent{EventID = 688,  AnEmployee = _employee,     EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "2",    Address = 2,    Name = "Wyjście Biuro",       IsActive = false,   AttypeId = 0, IpAddress = "", IpPort = 0},   EventDate = new DateTime(2015,   01,    28,    07,   42,   00  ),   IsDeleted = false, TaType = new TaEventType{EventTypeId=2,    EventCode=16,   EventName="Wyjście",    Predefined=true}});

            // No absences are recorded, so none of the Day-type absence entries occur in the
            // input.
            _absences = new List<TAAbsence>();
            // Empty holiday list; SetupTest passes it into the period unchanged.
            _holidays = new List<TaHoliday>();
            // Empty list of attendance-type pairs.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Checks the calculated working time for the 27–28 Jan scenario.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeOK()
        {
            // Must come before SetupTest, which reads the fields assigned here.
            SetupEmployee();
            SetupTest();
            // Results are read only after this call; all the tests call CalculateWorkResults
            // before WorkHistory.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan timeWorkPeriod = workHistory.GetCalcTimePeriod();

            // Expected 9 h 52 min, matching to the minute the 9:51:50 from the 21:50:10 entry to
            // the 07:42:00 exit.
            Assert.AreEqual(new TimeSpan(9, 52, 0), timeWorkPeriod);
        }

        /// <summary>
        /// Checks GetTimePeriod, which is expected to give the same 9:52 as GetCalcTimePeriod, so
        /// the two totals coincide in this scenario.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan totalWorkPeriod = workHistory.GetTimePeriod();

            // Same value as the calculated-time assertion.
            Assert.AreEqual(new TimeSpan(9, 52, 0), totalWorkPeriod);
        }

        /// <summary>
        /// Checks the total booked under the "PR" code from the catalogue.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan timeWorkPeriod = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            // 9:22 is 30 minutes below the 9:52 total, the length of one break interval in wd1.
            Assert.AreEqual(new TimeSpan(9, 22, 0), timeWorkPeriod);
        }

        /// <summary>
        /// Checks night time against wd1's 22:00–06:00 window.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan timeWorkPeriod = workHistory.GetNightTime();
            // 8:00 is the whole 22:00–06:00 window, which lies entirely between the 21:50:10 entry
            // and the 07:42:00 exit.
            Assert.AreEqual(new TimeSpan(08, 00, 0), timeWorkPeriod);
        }

        /// <summary>
        /// Checks the sum across overtime types.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan timeOvertimePeriod = workHistory.GetOvertimesSum();
            // Zero is expected although 9:52 exceeds the 8-hour WorkHoursNorm; wd1 has
            // OvertimeCalcType 0 and an empty Overtimes list.
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeOvertimePeriod);
        }

        /// <summary>
        /// Checks the N1 overtime total; N1 to N5 each get their own test.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // "N1" is one of the five AdditionalsType.Overtime codes in the catalogue.
            TimeSpan timeOvertimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeOvertimePeriod);
        }

        /// <summary>
        /// Checks the N2 overtime total.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan timeOvertimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeOvertimePeriod);
        }

        /// <summary>
        /// Checks the N3 overtime total.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan timeOvertimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeOvertimePeriod);
        }

        /// <summary>
        /// Checks the N4 overtime total.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan timeOvertimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeOvertimePeriod);
        }

        /// <summary>
        /// Checks the N5 overtime total; with the four before it, it covers every overtime code in
        /// the catalogue.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan timeOvertimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeOvertimePeriod);
        }

        /// <summary>
        /// Checks Sunday and holiday time. 27 and 28 Jan 2015 fall on a Tuesday and a Wednesday,
        /// and _holidays is empty.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan timeOvertimePeriod = workHistory.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeOvertimePeriod);
        }

        /// <summary>
        /// Checks delays; the 21:50:10 entry precedes the 22:00 start of the night shift.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan timeOvertimePeriod = workHistory.GetDelays();
            // Zero expected.
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeOvertimePeriod);
        }

        /// <summary>
        /// Checks earlier exits; the 07:42:00 exit on 28 Jan comes after the night shift's 06:00
        /// end.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan timeOvertimePeriod = workHistory.GetEarlierExits();
            // Zero expected.
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeOvertimePeriod);
        }

    }
}
