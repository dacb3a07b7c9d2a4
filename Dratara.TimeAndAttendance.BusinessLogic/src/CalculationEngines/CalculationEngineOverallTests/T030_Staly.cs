/*
 * Runs the whole calculation engine over one holiday workday, 14 Jan 2013, and checks each result
 * figure in its own test. The day has a fixed 07:00–15:00 schedule, an N1 overtime window before
 * it and an N2 window after it. SetupEmployee builds every input from scratch into the private
 * fields: an employee whose calendar holds only that day, a 33-entry attendance type catalogue,
 * seven clock events with two marked deleted, one holiday on the same date, and empty absence and
 * pair lists. SetupTest then packs those fields into WorkPeriod, so it must run second. Each test
 * goes through the same steps (setup, setup, calculate, read) and differs only in the history
 * query and the expected value, all of which come from presence between the 05:02 entry and the
 * 16:03 exit.
 */
using System;

using System.Collections.Generic;


using NUnit.Framework;

using Dratara.TimeAndAttendance.BusinessObjects;

using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;


using Dratara.TimeAndAttendance.BusinessLogicEngine;



namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests

{
    /// <summary>
    /// Fixture for one holiday workday, 14 Jan 2013, with a fixed 7–15 schedule. Each test rebuilds
    /// all inputs and runs the engine once, then checks a single figure from the resulting work
    /// history.
    /// </summary>
    [TestFixture]

    public class T030_Staly 

    {

        /// <summary>
        /// The same instance is set as AnEmployee on every event and as WorkPeriod.Employee, so the
        /// events and the period point at one employee object, and the calendar day reaches the
        /// engine through it.
        /// </summary>
        TaEmployee _employee;

        /// <summary>
        /// Midnight at the start of the test day. SetupTest passes it one day earlier as the period
        /// start, so this value itself never becomes FromDateTime.
        /// </summary>
        DateTime _fromDateTime;

        /// <summary>
        /// Set to midnight of the same day, not the end of it. Without the one-day widening in
        /// SetupTest, the period would end at 14 Jan 00:00, before any event.
        /// </summary>
        DateTime _toDateTime;

        /// <summary>
        /// Holds a single entry dated on the test day. The Sun-and-holiday figure checked by
        /// IsSunAndholidayOK depends on it.
        /// </summary>
        List<TaHoliday> _holidays;

        /// <summary>
        /// Holds both deleted and valid events, added out of time order. Any filtering or sorting
        /// is left to the engine.
        /// </summary>
        List<TaEvent> _events;

        /// <summary>
        /// Always an empty list here, so WorkPeriod.Absences is never null and none of the Day-type
        /// catalogue entries is applied to the test day.
        /// </summary>
        List<TAAbsence> _absences;

        /// <summary>
        /// Filled by setupAttendanceTypes. Codes from this list are what the tests pass to
        /// GetAttendanceSumCalcTimePeriod.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;

        /// <summary>
        /// Created empty by SetupEmployee. No attendance type pairs take part in this scenario.
        /// </summary>
        List<TaAttendanceTypesPair> _attendanceTypesPairs;



        /// <summary>
        /// One engine instance serves every test in the fixture. The per-test
        /// SetupEmployee/SetupTest calls reset the inputs only, not the engine.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Rebuilt by SetupTest from the underscore fields, so those fields must be filled first.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; } // current configuration

        /// <summary>
        /// NUnit calls this when it creates the fixture object, before any test runs. The tests
        /// read CalculationEngine but never assign it again.
        /// </summary>
        public T030_Staly()

        {

            // The tests reach this concrete engine only through the ICalculationEngine members
            // CalculateWorkResults and WorkHistory.
            CalculationEngine = new RmDrataraTaCalculationEngine();

        }

        /// <summary>
        /// Call only after SetupEmployee, because this reads the employee, dates, events, holidays
        /// and types it creates.
        /// </summary>
        private void SetupTest()

        {

            if (WorkPeriod != null) WorkPeriod = null;



            // The period is widened by one day on each side of the single test day, giving 13 Jan
            // 00:00 to 15 Jan 00:00. The events near the start and end of 14 Jan therefore sit
            // well inside the period.
            WorkPeriod = new TaWorkPeriod()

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
        /// Runs the two setup steps in the order they need, SetupEmployee first, so one call leaves
        /// a ready WorkPeriod. The tests below call the two steps directly instead of going through
        /// this method.
        /// </summary>
        public void InitializaData()

        {

           // Must come first, because SetupTest only copies the fields this fills.
           SetupEmployee();

           SetupTest();

        }



        /// <summary>
        /// Attendance type catalogue. The tests look results up by Code ("PR", "N1" to "N5"), so
        /// these codes must stay unique and must match the codes used on the calendar overtime
        /// intervals.
        /// </summary>
        private void setupAttendanceTypes()

        {



            // A new list is made on each call, so calling SetupEmployee again in every test
            // replaces the catalogue instead of appending a second copy of every code.
            _attendancetypes = new List<TaAttendancePeriod>();

            // The BeginEventCode of 0 equals the EventCode of every entry event below, which ties
            // PR to those entries. PR is the only Period type with BeginEventCode 0.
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

                IsBreak =false,

                AttendanceType = AdditionalsType.Attendace

            });

            // The BeginEventCode of 16 equals the EventCode of the exit events below. PP and ZP
            // are the Period types here that have both ToWorkTime and IsBreak false.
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

                IsBreak =false,

                AttendanceType = AdditionalsType.Attendace

            });

            // WS through P15, other than PR and PP, have begin event codes that no event in this
            // test carries. They fill out the catalogue without adding time of their own.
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

            // SN and PO both have IsBreak true but differ in ToWorkTime: SN counts as work time
            // and PO does not. No event uses their codes 18 or 19.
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

                IsBreak =true,

                AttendanceType = AdditionalsType.Attendace

            });

            // PO is the break type with ToWorkTime false. That contrast with SN only shows if an
            // event with code 19 is added.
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

                IsBreak =true,

                AttendanceType = AdditionalsType.Attendace

            });





            // From ZP on, BeginEventId no longer follows AttendanceTypeId (here 11 against 6), so
            // the two numbers cannot be used in place of each other.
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

            // DYZ and WSZ keep the same flags as WS (work time, not a break) and differ only in
            // their event ids and codes, 26 and 150.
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



            // WSZ's BeginEventCode of 150 lies outside the 0–37 and 101–105 ranges used by the
            // other Period types.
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

            // US1 to US5 take the consecutive event codes 101 to 105 and event ids 13 to 17.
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

            // US2 is the only one of the five US types with IsBreak true.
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

                IsBreak =true,

                AttendanceType = AdditionalsType.Attendace

            });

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

            // PNP and P15 carry ids 31 and 32 and are placed before the overtime types with ids
            // 26–30. List position and id do not line up, and the tests look types up by Code.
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

            // Overtime types N1 to N5 are the ones with AttendanceType = Overtime. Only N1 and N2
            // are attached to calendar windows below, so the tests expect N3, N4 and N5 to total
            // zero.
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

            // The calendar interval for 15:00–17:00 further down reuses this type's
            // AttendanceTypeId 27, Code and PredefinedCode in a fresh object, so any change to N2
            // here must be matched there.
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

            // N3 to N5 take the event codes 22 to 24, and no event carries any of them.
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



            // Day-type absence entries have no begin event, so their event id and code are -1. No
            // absence is recorded in this test, so these entries only complete the catalogue.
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

            // NU differs from NN in ToWorkTime (true instead of false) and in Color. Both are Day
            // types with no begin event.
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

            // ONC is the first Day type with Holiday true. UW, UWZ, UM, UT, UWY, UB and UO share
            // that flag, while NN, NU, DE, KR and CH do not.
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

            // UB is the only Day type that has Holiday true together with ToWorkTime false.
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

            // With CH the catalogue holds 33 entries whose ids run from 1 to 33. Each id is used
            // once, though not in list order.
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
        /// Builds the whole scenario, including the employee, the calendar day, the types, the
        /// events and the holiday. It must run before SetupTest, and every test calls it again so
        /// that no test sees another test's state.
        /// </summary>
        private void SetupEmployee()

        {
            //GENERACJA TESTU
            //GENERATION TEST

            _fromDateTime = new DateTime(2013, 1, 14, 0, 0, 0);

            // From and to are the same day, so the test covers exactly one calendar day.
            _toDateTime = new DateTime(2013, 1, 14, 0, 0, 0);

            // The calendar starts with an empty CalendarDays list and gets exactly one day further
            // down. Its CalendarYear of 2013 matches the test date.
            _employee = new TaEmployee()

            {

                EmployeeId = 1,

                EmployeeTaid = "002",

                LastName = "Nowak",

                FirstName = "Adam",

                Calendar = new TaCalendar()

                {

                    CalendarId = 0,

                    CalendarName = "Kalendarz_001",

                    CalendarYear = 2013,

                    CalendarDays = new List<TaCalendarWorkDayDef>()

                },

                Groupid = 1,

                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue

            };



                            // Only the time of day is used from the 2000-01-01 values. The
                            // scheduled work runs 07:00–15:00, giving an 8 h norm. The allowed
                            // window runs 05:00–17:00, and night time is set to 05:00–12:00.
                            TaCalendarWorkDayDef cWCC1_A001 = new TaCalendarWorkDayDef()

                {

                    WorkDayDate = new DateTime(2013, 1, 14, 0, 0, 0),



                    //kalendarz 001 Ttest_SWieta - ten sam dla wszystkich kalendarzy tego testu

                    //calendar 001 Ttest_SWieta - is same for all calendars in this test

                    DayDefinitionId = 2975,

                    Code = "DR7",

                    Name = "Dzień roboczy 7-15",

                    ColorCode = -12490271,

                    WorkDayType = TaWorkDayType.WorkDay,

                    WorkingTimeType = TaWorkingTimeType.Fixed,



                    DayDefBegin = new DateTime(2000,1,1,5,0,0),

                    DayDefEnd = new DateTime(2000,1,1,17,0,0),

                    StartWork = new DateTime(2000,1,1,7,0,0),

                    EndWork = new DateTime(2000,1,1,15,0,0),

                    TimeForExit = 0,

                    LaterExitTime = new DateTime(2000,1,1,17,0,0) ,

                    EarlierEntryTime = new DateTime(2000, 1, 1, 5, 0, 0),



                    OvertimeCalcType = 0,

                    WorkHoursNorm = new TimeSpan(8, 0, 0), 

                    NightTimeBegin = new DateTime(2000, 1, 1, 5, 0, 0),

                    NightTimeEnd = new DateTime(2000, 1, 1, 12, 0, 0),

                    NumberOfShifts = 0,

                    BegFirstShiftDate = new DateTime(2013, 1, 14, 0, 0, 0),

                    BegEndWorkHour = new DateTime(2000, 1, 1, 5, 0, 0),



                    BeginWorkPrecisionEnabled = false,    // Precyzja rozpoczecia pracy

                    EndWorkPrecisionEnabled = false,

                    BeginWorkPresision = 60,

                    EndWorkPrecision = 30,

                    BeginWorkMargin = 1,

                    EndWorkMargin = 1,

                    DelayAfterTime = DateTime.MinValue,

                    EarlierExitBeforeTime = DateTime.MinValue,



                    SunAndHolidayCountBegin = new DateTime(2013,1,14,5,0,0),

                    Breaks = new List<TaAttendanceInterval>(),

                    Overtimes = new List<TaAttendanceInterval>(),

                    Shifts = new List<TaAttendanceInterval>(),



                    ListNormativeMinConstraints = new List<TaConstraint>(),

                    ListNormativeMaxConstraints = new List<TaConstraint>()



                };
                
                
                    // The N1 window covers the time before the shift, 05:00–07:00. With the first
                    // valid entry at 05:02, the expected N1 is 07:00 − 05:02 = 1:58.
                    cWCC1_A001.Overtimes.Add(new TaAttendanceInterval

                    {

                        AttType = TaIntervalType.TaOvertime,

                        BeginInterval = new DateTime(2013,1,14,5,0,0),

                        EndInterval = new DateTime(2013,1,14,7,0,0),

                        AttendanceType = new TaAttendancePeriod()

                        {

                            AttendanceTypeId = 26,

                            Code = "N1",

                            Name = "Nadgodziny 1",

                            ShortName = "",

                            Color = -984833,        // wartość Color

                            PeriodType = TaAttendancePeriodType.Period,

                            BeginEventId = 6,

                            PredefinedCode = "N1",

                            ToWorkTime = true,

                            Holiday = false,

                            ToLeaveAllowance = false

                        },

                        Trim=false

                    });


                    // The N2 window covers the time after the shift, 15:00–17:00. With the last
                    // exit at 16:03, the expected N2 is 16:03 − 15:00 = 1:03.
                    cWCC1_A001.Overtimes.Add(new TaAttendanceInterval

                    {

                        AttType = TaIntervalType.TaOvertime,

                        BeginInterval = new DateTime(2013,1,14,15,0,0),

                        EndInterval = new DateTime(2013,1,14,17,0,0),

                        AttendanceType = new TaAttendancePeriod()

                        {

                            AttendanceTypeId = 27,

                            Code = "N2",

                            Name = "Nadgodziny 2",

                            ShortName = "",

                            Color = -332841,        // wartość Color

                            PeriodType = TaAttendancePeriodType.Period,

                            BeginEventId = 7,

                            PredefinedCode = "N2",

                            ToWorkTime = true,

                            Holiday = false,

                            ToLeaveAllowance = false

                        },

                        Trim=false

                    });





                // This day is the only calendar entry. Its date must equal the holiday date and
                // the test date so that the events are matched to it.
                _employee.Calendar.CalendarDays.Add(cWCC1_A001);

                    



            // The types must exist before the events are built. The event codes used here (0 for
            // entry, 16 for exit) match the BeginEventCode values of PR and PP.
            setupAttendanceTypes();

            // Seven events follow, and two of them are marked IsDeleted. Of the five left, four
            // are entries with code 0 and one is an exit with code 16. Sorted by time they are
            // entries at 05:02, 07:01, 11:12 and 12:21, then the exit at 16:03.
            _events = new List<TaEvent>();

           // This 06:58:20 entry is marked IsDeleted. The expected results start from the 05:02
           // entry instead, so this event is expected not to count.
           _events.Add(new TaEvent()

            {

                EventID = 1,

                AnEmployee = _employee,

                EventController = new TaControlPoint()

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

                EventDate = new DateTime(2013,1,14,6,58,20),

                IsDeleted = true,

                TaType = new TaEventType()

                {

                    EventTypeId = 1,

                    EventCode = 0,

                    EventName = "Wejście",

                    Predefined = true

                }

            });
           // This 15:21:20 exit is also marked IsDeleted. The expected results end at the 16:03
           // exit instead.
           _events.Add(new TaEvent()

            {

                EventID = 2,

                AnEmployee = _employee,

                EventController = new TaControlPoint()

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

                EventDate = new DateTime(2013,1,14,15,21,20),

                IsDeleted = true,

                TaType = new TaEventType()

                {

                    EventTypeId = 2,

                    EventCode = 16,

                    EventName = "Wyjście",

                    Predefined = true

                }

            });
           // This event is recorded at an exit-named control point but has the entry type, code 0.
           // Its type decides its meaning, not the control point name.
           _events.Add(new TaEvent()

            {

                EventID = 6,

                AnEmployee = _employee,

                EventController = new TaControlPoint()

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

                EventDate = new DateTime(2013,1,14,11,12,0),

                IsDeleted = false,

                TaType = new TaEventType()

                {

                    EventTypeId = 1,

                    EventCode = 0,

                    EventName = "Wejście",

                    Predefined = true

                }

            });
           // This is a second entry-type event at an exit-named point, at 12:21. There is no exit
           // between 11:12 and 12:21, and the totals below count 05:02–16:03 without any gap.
           _events.Add(new TaEvent()

            {

                EventID = 8,

                AnEmployee = _employee,

                EventController = new TaControlPoint()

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

                EventDate = new DateTime(2013, 1, 14, 12, 21, 0),

                IsDeleted = false,

                TaType = new TaEventType()

                {

                    EventTypeId = 1,

                    EventCode = 0,

                    EventName = "Wejście",

                    Predefined = true

                }

            });
           // This is the only non-deleted exit, even though it comes from an entry-named point. It
           // closes the day at 16:03.
           _events.Add(new TaEvent()

            {

                EventID = 9,

                AnEmployee = _employee,

                EventController = new TaControlPoint()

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

                EventDate = new DateTime(2013, 1, 14, 16, 3, 0),

                IsDeleted = false,

                TaType = new TaEventType()

                {

                    EventTypeId = 2,

                    EventCode = 16,

                    EventName = "Wyjście",

                    Predefined = true

                }

            });

            // This entry at 07:01 comes after the earlier 05:02 entry. The expected delay is zero,
            // which is consistent with the day starting at 05:02.
            _events.Add(new TaEvent()

            {

                EventID=10,

                AnEmployee = _employee,

                EventController = new TaControlPoint()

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

                EventDate = new DateTime(2013, 1, 14, 7, 1, 0),

                IsDeleted = false,

                TaType = new TaEventType()

                {

                    EventTypeId = 1,

                    EventCode = 0,

                    EventName = "Wejście",

                    Predefined = true

                }

            });

            // This is the earliest valid entry, at 05:02, inside the 05:00 earlier-entry limit.
            // The events are added out of time order, so the results must not depend on list
            // order.
            _events.Add(new TaEvent()

            {

                EventID = 11,

                AnEmployee = _employee,

                EventController = new TaControlPoint()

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

                EventDate = new DateTime(2013, 1, 14, 5, 2, 0),

                IsDeleted = false,

                TaType = new TaEventType()

                {

                    EventTypeId = 1,

                    EventCode = 0,

                    EventName = "Wejście",

                    Predefined = true

                }

            });

            // Left empty, so no absence competes with presence on the test day.
            _absences = new List<TAAbsence>();

            // A new list on each call, so the single holiday is never added twice when tests run
            // one after another.
            _holidays = new List<TaHoliday>();

            // The holiday falls on the test day itself. For that reason the expected holiday time
            // equals the full 11:01 of presence.
            _holidays.Add(new TaHoliday()

            {

                HolidayName = "",

                HolidayDate = new DateTime(2013, 1, 14, 0, 0, 0)

            });

            // Created empty rather than left null, so SetupTest always hands the period a list.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

        }

        /// <summary>
        /// The expected total runs from the 05:02 entry to the 16:03 exit: 16:03 − 05:02 = 11:01.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsWorkTimeOK()
        {

            #region Ustawienia
            //Setup

            SetupEmployee();

            // Swapping this call with SetupEmployee would build the period from the previous
            // test's fields. In a fresh fixture _fromDateTime is still DateTime.MinValue, and
            // AddDays(-1) on it throws ArgumentOutOfRangeException.
            SetupTest();
            #endregion



            // Results exist only after this call, and the history read next reflects this run's
            // WorkPeriod.
            CalculationEngine.CalculateWorkResults(WorkPeriod);



            // The figure below is read from this history object, which belongs to the run just
            // made.
            TaWorkHistory hist = CalculationEngine.WorkHistory();

            // The period spans 13–15 Jan, yet the expected 11:01 equals the 05:02–16:03 presence
            // on 14 Jan alone. This leaves no time attributed to the two padding days.
            TimeSpan value = hist.GetCalcTimePeriod();

            // 11:01 is made up of 8:00 of PR time plus 3:01 of overtime.
            Assert.AreEqual(new TimeSpan(11, 1, 0), value);
        }

        /// <summary>
        /// Expects the same 11:01 as the computed-time test, so both pass only while GetTimePeriod
        /// and GetCalcTimePeriod agree for this day.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsTotalTimeOK()
        {

            #region Ustawienia
            //Setup

            SetupEmployee();

            // Same order as in every test: fill the fields, then build WorkPeriod from them.
            SetupTest();
            #endregion



            CalculationEngine.CalculateWorkResults(WorkPeriod);



            TaWorkHistory hist = CalculationEngine.WorkHistory();

            TimeSpan value = hist.GetTimePeriod();

            Assert.AreEqual(new TimeSpan(11, 1, 0), value);
        }

        /// <summary>
        /// Checks only the PR share of the day. The overtime share is checked separately by the N1
        /// and N2 tests, and together they make up the 11:01 total.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsWorkTimeAttendanceOK()
        {

            #region Ustawienia
            //Setup

            SetupEmployee();

            SetupTest();
            #endregion



            CalculationEngine.CalculateWorkResults(WorkPeriod);



            TaWorkHistory hist = CalculationEngine.WorkHistory();

            // PR counts only the scheduled 07:00–15:00 span, which is 8:00. Time outside it goes
            // to overtime.
            TimeSpan value = hist.GetAttendanceSumCalcTimePeriod("PR");

            // 8:00 is 15:00 − 07:00, and it also equals the WorkHoursNorm set on the day
            // definition.
            Assert.AreEqual(new TimeSpan(8, 0, 0), value);
        }

        /// <summary>
        /// Night time is the only figure here that uses the day's NightTimeBegin and NightTimeEnd.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsNightTimeOK()
        {

            #region Ustawienia
            //Setup

            SetupEmployee();

            SetupTest();
            #endregion



            CalculationEngine.CalculateWorkResults(WorkPeriod);



            TaWorkHistory hist = CalculationEngine.WorkHistory();

            // The night window is 05:00–12:00, and presence starts at 05:02, so the expected night
            // time is 12:00 − 05:02 = 6:58.
            TimeSpan value = hist.GetNightTime();

            // 6:58 splits into 1:58 inside the N1 window (05:02–07:00) plus 5:00 of scheduled work
            // (07:00–12:00).
            Assert.AreEqual(new TimeSpan(6, 58, 0), value);
        }

        /// <summary>
        /// Checks the overtime total over all overtime codes together. The per-code tests that
        /// follow split the same 3:01 into N1 and N2.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeOK()
        {

            #region Ustawienia
            //Setup

            SetupEmployee();

            SetupTest();
            #endregion



            CalculationEngine.CalculateWorkResults(WorkPeriod);



            TaWorkHistory hist = CalculationEngine.WorkHistory();

            TimeSpan value = hist.GetOvertimesSum();

            // Total overtime is N1 + N2 = 1:58 + 1:03 = 3:01.
            Assert.AreEqual(new TimeSpan(3, 1, 0), value);
        }

        /// <summary>
        /// The deleted 06:58:20 entry also lies inside the 05:00–07:00 window. The expected 1:58
        /// holds only if the 05:02 entry, not that one, starts the day.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN1OK()
        {

            #region Ustawienia
            //Setup

            SetupEmployee();

            SetupTest();
            #endregion



            CalculationEngine.CalculateWorkResults(WorkPeriod);



            TaWorkHistory hist = CalculationEngine.WorkHistory();

            TimeSpan value = hist.GetAttendanceSumCalcTimePeriod("N1");

            // Queried by the Code "N1", which the catalogue entry and the calendar interval both
            // carry.
            Assert.AreEqual(new TimeSpan(1, 58, 0), value);
        }

        /// <summary>
        /// The deleted 15:21:20 exit lies inside the 15:00–17:00 window. Ending there would give
        /// 0:21:20, so the expected 1:03 requires the 16:03 exit to close the day.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN2OK()
        {

            #region Ustawienia
            //Setup

            SetupEmployee();

            SetupTest();
            #endregion



            CalculationEngine.CalculateWorkResults(WorkPeriod);



            TaWorkHistory hist = CalculationEngine.WorkHistory();

            TimeSpan value = hist.GetAttendanceSumCalcTimePeriod("N2");

            // 1:03 plus the 1:58 of N1 gives the 3:01 asserted by the overtime-sum test.
            Assert.AreEqual(new TimeSpan(1, 3, 0), value);
        }

        /// <summary>
        /// The N3, N4 and N5 tests use the same run, differ only in the queried code, and each
        /// expects TimeSpan.Zero.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN3OK()
        {

            #region Ustawienia
            //Setup

            SetupEmployee();

            SetupTest();
            #endregion



            CalculationEngine.CalculateWorkResults(WorkPeriod);



            TaWorkHistory hist = CalculationEngine.WorkHistory();

            TimeSpan value = hist.GetAttendanceSumCalcTimePeriod("N3");

            Assert.AreEqual(TimeSpan.Zero, value);
        }

        /// <summary>
        /// The same check as the N3 test, for the code N4.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN4OK()
        {

            #region Ustawienia
            //Setup

            SetupEmployee();

            SetupTest();
            #endregion



            CalculationEngine.CalculateWorkResults(WorkPeriod);



            TaWorkHistory hist = CalculationEngine.WorkHistory();

            TimeSpan value = hist.GetAttendanceSumCalcTimePeriod("N4");

            Assert.AreEqual(TimeSpan.Zero, value);
        }

        /// <summary>
        /// The same check as the N3 test, for the code N5, the last of the overtime types.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN5OK()
        {

            #region Ustawienia
            //Setup

            SetupEmployee();

            SetupTest();
            #endregion



            CalculationEngine.CalculateWorkResults(WorkPeriod);



            TaWorkHistory hist = CalculationEngine.WorkHistory();

            TimeSpan value = hist.GetAttendanceSumCalcTimePeriod("N5");

            Assert.AreEqual(TimeSpan.Zero, value);
        }

        /// <summary>
        /// The holiday figure equals the full 11:01 and not only PR's 8:00, so time in the N1 and
        /// N2 windows counts towards it as well.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsSunAndholidayOK()
        {

            #region Ustawienia
            //Setup

            SetupEmployee();

            SetupTest();
            #endregion



            CalculationEngine.CalculateWorkResults(WorkPeriod);



            TaWorkHistory hist = CalculationEngine.WorkHistory();

            // Because the whole day is a holiday, all 11:01 of presence counts. Counting starts at
            // 05:00 (SunAndHolidayCountBegin), which comes before the first entry.
            TimeSpan value = hist.GetSunAndHolidays();

            Assert.AreEqual(new TimeSpan(11, 1, 0), value);
        }

        /// <summary>
        /// The day definition has BeginWorkPrecisionEnabled false, BeginWorkMargin 1 and
        /// DelayAfterTime DateTime.MinValue. This test does not exercise what those settings
        /// change, because presence starts long before 07:00.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsDelaysOK()
        {

            #region Ustawienia
            //Setup

            SetupEmployee();

            SetupTest();
            #endregion



            CalculationEngine.CalculateWorkResults(WorkPeriod);



            TaWorkHistory hist = CalculationEngine.WorkHistory();

            TimeSpan value = hist.GetDelays();

            // There is no delay because presence starts at 05:02, before StartWork at 07:00.
            Assert.AreEqual(TimeSpan.Zero, value);
        }

        /// <summary>
        /// Mirrors the delay test at the end of the day. The day definition has
        /// EndWorkPrecisionEnabled false, EndWorkMargin 1 and EarlierExitBeforeTime
        /// DateTime.MinValue.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsEarlierExitsOK()
        {

            #region Ustawienia
            //Setup

            SetupEmployee();

            SetupTest();
            #endregion



            CalculationEngine.CalculateWorkResults(WorkPeriod);



            TaWorkHistory hist = CalculationEngine.WorkHistory();

            // Both exits, the valid one at 16:03 and the deleted one at 15:21:20, fall after
            // EndWork at 15:00.
            TimeSpan value = hist.GetEarlierExits();

            // There is no early leaving because the last exit at 16:03 comes after EndWork at
            // 15:00.
            Assert.AreEqual(TimeSpan.Zero, value);
        }

    }



}
