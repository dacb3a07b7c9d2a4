/*
 * Runs the calculation engine end to end on one night shift and checks the totals it reports.
 * SetupEmployee builds an employee whose calendar holds one work day from 22:00 to 06:00 with two
 * break intervals. It also fills the catalog of attendance types and records three clock events.
 * SetupTest then wraps these fields in a TaWorkPeriod that reaches one day past each end of the
 * scenario range. Each test rebuilds that input in this order, passes WorkPeriod to
 * CalculateWorkResults, reads the outcome through WorkHistory and compares one TimeSpan with an
 * expected value.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;

using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Every test in this fixture checks one figure of the same scenario, and each rebuilds its own
    /// input before calculating, so the tests can run in any order.
    /// </summary>
    [TestFixture]
    public class T046_Staly
    {
        /// <summary>
        /// Passed to the period and referenced by every event; its calendar carries the only
        /// work-day definition in the scenario.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Midnight at the start of the shift day; SetupTest moves it one day earlier when it
        /// builds the period.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Midnight at the start of the following day; SetupTest moves it one day later, so the
        /// period spans three days in all.
        /// </summary>
        private DateTime _toDateTime;

        /// <summary>
        /// Left empty by SetupEmployee, so the Sunday-and-holiday test runs with no holiday entries
        /// at all.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Filled in time order: a morning exit on the shift day, the evening entry, and the exit
        /// that ends the shift the next morning.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Left empty by SetupEmployee, so no absence entries reach the engine in this scenario.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalog built by setupAttendanceTypes; the codes the tests query by name (PR and N1 to
        /// N5) are defined in it.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left empty by SetupEmployee; no attendance types are paired in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Public and settable, so a different engine can be set before a test runs; the tests only
        /// use it through CalculateWorkResults and WorkHistory.
        /// </summary>
        public BusinessLogicEngine.ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Replaced on each call to SetupTest; the tests pass it to CalculateWorkResults.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// NUnit by default runs all tests of a fixture on one instance, so the engine created here
        /// serves every test in this class.
        /// </summary>
        public T046_Staly()
        {
            // Only the engine is created here; all scenario data is built later by SetupEmployee,
            // so nothing reads the list fields before that method has run.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Packs the current field values into a new TaWorkPeriod. SetupEmployee must run first,
        /// otherwise the employee, events and lists would still be null.
        /// </summary>
        void SetupTest()
        {
            // Clears any period left by an earlier test before the new one is built, so no test
            // reuses another's period.
            if (WorkPeriod != null) { WorkPeriod = null; }
            // With the dates above, the range runs from 00:00 the day before the shift day to
            // 00:00 two days after it. Without the extra day at the end it would close at 00:00
            // the next day, before EndWork at 06:00 and before the closing exit event.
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
        /// Runs the two setup steps in the order they depend on; it makes the same pair of calls
        /// that each test makes directly.
        /// </summary>
        public void InitializaData()
        {
            // Must come first, because it creates every field that SetupTest reads.
            SetupEmployee();
            // Builds the period from the data created by the call above.
            SetupTest();
        }

        /// <summary>
        /// Builds the catalog of attendance types. Period entries have real begin event ids and
        /// codes, Day entries use -1 for both, and AttendanceType sorts each entry into Attendace,
        /// Overtime or Absence.
        /// </summary>
        void setupAttendanceTypes()
        {

            // Replaced by a new list on each call, so running SetupEmployee again does not add
            // duplicate entries.
            _attendancetypes = new List<TaAttendancePeriod>();

            // BeginEventCode 0 equals the EventCode of the entry event below, and ToWorkTime is
            // true. The test for PR expects 7:25.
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

            // BeginEventCode 16 equals the EventCode of both exit events below, and ToWorkTime is
            // false.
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

            // An attendance type with ToWorkTime true and IsBreak false, begun by event code 17.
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

            // Both break intervals in the calendar day refer to this type. It is one of three
            // types with IsBreak true, along with PO and US2, and it keeps ToWorkTime true.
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

            // Of the three types with IsBreak true, this is the only one whose ToWorkTime is
            // false.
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


            // BeginEventId 11 differs from AttendanceTypeId 6. For the first five entries the two
            // ids are equal, and from here on they no longer match.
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


            // A Period type with ToWorkTime true, begun by event code 26.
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

            // BeginEventCode 150 is the highest event code in the catalog, and BeginEventId 18 is
            // out of sequence with its neighbours.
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

            // US1 to US5 take consecutive BeginEventIds 13 to 17 and BeginEventCodes 101 to 105.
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

            // The only one of US1 to US5 with IsBreak true.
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

            // Same flags as US1: ToWorkTime true, IsBreak false.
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

            // Same flags as US1 and US3.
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

            // The Name ends with a space, and IsBreak is false even though US2 sets it to true.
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

            // Id 31 comes before ids 26 to 30 in this list; entries are not added in id order.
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

            // Id 32, begun by event code 37, with the same flags as PNP.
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

            // First of the five overtime types, N1 to N5. Each has AttendanceType Overtime and
            // they take consecutive BeginEventCodes 20 to 24. The tests for N1 to N5 each expect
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

            // Second overtime type, with BeginEventId 7 and BeginEventCode 21.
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

            // Third overtime type, with BeginEventId 8 and BeginEventCode 22.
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

            // Fourth overtime type, with BeginEventId 9 and BeginEventCode 23.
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

            // Fifth and last overtime type, with BeginEventId 10 and BeginEventCode 24.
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

            // The Day types start here and set BeginEventId and BeginEventCode to -1. Among them
            // only NN and UB have ToWorkTime false.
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

            // A Day absence type with ToWorkTime true and Holiday false.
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

            // A Day absence type with the same flags as NU.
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

            // The first catalog entry with Holiday true.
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

            // Same Color value as NN, with ToWorkTime true and Holiday false.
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

            // Holiday true and ToWorkTime true, like the other Holiday entries except UB.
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

            // The only Holiday entry whose ToWorkTime is false.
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

            // The last entry. With it, every id from 1 to 33 appears exactly once in the catalog,
            // though not in id order.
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
        /// Builds the whole scenario: the employee and calendar, the catalog, the events and the
        /// empty lists. Each list field gets a fresh instance, so repeated calls across tests start
        /// from the same state.
        /// </summary>
        void SetupEmployee()
        {


            // The range covers one day at midnight. The shift runs past its end, which is why
            // SetupTest widens the period.
            _fromDateTime = new DateTime(2015, 1, 16, 0, 0, 0);
            // Exactly one day after _fromDateTime.
            _toDateTime = new DateTime(2015, 1, 17, 0, 0, 0);
            // The calendar starts with an empty day list; the single day definition is added
            // further down.
            _employee = new TaEmployee
            {
                EmployeeId = 5,
                EmployeeTaid = "006",
                LastName = "Przykładowy",
                FirstName = "Adam",
                Calendar = new TaCalendar
                {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 4,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };




            // StartWork 22:00 to EndWork 06:00 the next day is 8 hours, equal to WorkHoursNorm.
            // DayDefBegin 19:00 and DayDefEnd 10:00 the next day frame it in a 15-hour window.
            // Both precision flags are false, although precision and margin values are still
            // filled in.
            var wwd = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 1, 16, 0, 0, 0),
                DayDefinitionId = 1630,
                Code = "Z3",
                Name = "Zmiana 22:00 - 06:00",
                ColorCode = -2448096,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2015, 1, 16, 19, 0, 0),
                DayDefEnd = new DateTime(2015, 1, 17, 10, 0, 0),
                StartWork = new DateTime(2015, 1, 16, 22, 0, 0),
                EndWork = new DateTime(2015, 1, 17, 6, 0, 0),
                TimeForExit = 0,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2015, 1, 16, 0, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 19, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 1, 16, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };


            // First break: 22:00 to 22:15, 15 minutes starting at StartWork.
            wwd.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 16, 22, 0, 0),
                EndInterval = new DateTime(2015, 1, 16, 22, 15, 0),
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

            // Second break: 01:15 to 01:35, 20 minutes. With the first break this makes 35
            // minutes, the gap between the 8:00 norm and the 7:25 expected for PR.
            wwd.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 16, 1, 15, 0),
                EndInterval = new DateTime(2015, 1, 16, 1, 35, 0),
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



            // This is the only day definition the calendar holds.
            _employee.Calendar.CalendarDays.Add(wwd);


            // Rebuilds the catalog on every call, before the events are created.
            setupAttendanceTypes();



            // A new list on each call, so events from an earlier test never accumulate.
            _events = new List<TaEvent>();

            // Exit (EventCode 16) at 06:04:40 on the shift day. That is before DayDefBegin 19:00,
            // so it falls outside the day-definition window but inside the widened work period.
            _events.Add(new TaEvent
            {
                EventID = 299,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 16, 6, 4, 40),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
            });

            // Entry (EventCode 0) at 21:50:30, 9 minutes 30 seconds before StartWork 22:00. The
            // delay test expects zero.
            _events.Add(new TaEvent
            {
                EventID = 320,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 1, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 16, 21, 50, 30),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true }
            });

            // Exit at exactly 06:00:00 the next morning, equal to EndWork, so the earlier-exit
            // test expects zero. From the entry above the span is 8h 9m 30s, and the total-time
            // test expects 8:10.
            _events.Add(new TaEvent
            {
                EventID = 322,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 17, 6, 0, 0),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
            });


            // Empty, so the scenario has no absences.
            _absences = new List<TAAbsence>();

            // Empty, so the scenario has no holidays.
            _holidays = new List<TaHoliday>();

   

            // Empty, so the scenario has no attendance-type pairs.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

   
        }


        /// <summary>
        /// Checks the calculated work time for the shift.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsWorkTimeOK()
        {
            // Each test rebuilds its input before calculating. Because the fixture instance and
            // engine are shared, this keeps each test from reading data set up by another.
            SetupEmployee();
            SetupTest();

            // Must run before WorkHistory is read, since the history checked below comes from this
            // calculation.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // The history produced by the calculation above.
            TaWorkHistory work = CalculationEngine.WorkHistory();

            // The calculated work time for the period.
            TimeSpan aa = work.GetCalcTimePeriod();

            // 8:00 equals WorkHoursNorm and also the 22:00 to 06:00 span from StartWork to
            // EndWork.
            Assert.AreEqual(new TimeSpan(8, 0, 0), aa);
        }

        /// <summary>
        /// Checks total presence, measured from the evening entry to the closing exit.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsTotalTimeOK()
        {
            // Rebuilds the input before calculating, as every test here does.
            SetupEmployee();
            SetupTest();

            // Must run before WorkHistory is read.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory work = CalculationEngine.WorkHistory();

            // Total time for the period, as opposed to the calculated time read by the first test.
            TimeSpan aa = work.GetTimePeriod();

            // The raw span from 21:50:30 to 06:00:00 is 8h 9m 30s; the expected value is 8:10.
            Assert.AreEqual(new TimeSpan(8, 10, 00), aa);
        }

        /// <summary>
        /// Checks the time attributed to the PR type.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsWorkTimeAttendanceOK()
        {
            // Rebuilds the input before calculating.
            SetupEmployee();
            SetupTest();

            // Must run before WorkHistory is read.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory work = CalculationEngine.WorkHistory();

            // Sums calculated time for the PR code in the catalog.
            TimeSpan aa = work.GetAttendanceSumCalcTimePeriod("PR");

            // 7:25 is 8:00 minus the 15-minute and 20-minute break intervals.
            Assert.AreEqual(new TimeSpan(7, 25, 0), aa);
        }

        /// <summary>
        /// Checks night time.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsNightTimeOK()
        {
            // Rebuilds the input before calculating.
            SetupEmployee();
            SetupTest();

            // Must run before WorkHistory is read.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var work = CalculationEngine.WorkHistory();

            // Night time for the period.
            var aa = work.GetNightTime();

            // Presence from 21:50:30 to 06:00 overlaps the 22:00 to 06:00 night window by exactly
            // 8 hours.
            Assert.AreEqual(new TimeSpan(8, 0, 0), aa);
        }

        /// <summary>
        /// Checks that no overtime arises.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeOK()
        {
            // Rebuilds the input before calculating.
            SetupEmployee();
            SetupTest();

            // Must run before WorkHistory is read.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var work = CalculationEngine.WorkHistory();

            // Total of all overtime.
            var aa = work.GetOvertimesSum();

            // Presence ends exactly at EndWork and the day's Overtimes list is empty; zero is
            // expected.
            Assert.AreEqual(new TimeSpan(0, 0, 0), aa);
        }

        /// <summary>
        /// Checks that the N1 overtime type receives no time.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN1OK()
        {
            // Rebuilds the input before calculating.
            SetupEmployee();
            SetupTest();

            // Must run before WorkHistory is read.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var work = CalculationEngine.WorkHistory();

            // The codes N1 to N5 are looked up by the same method used for PR.
            var aa = work.GetAttendanceSumCalcTimePeriod("N1");

            // Zero, consistent with the zero overtime total.
            Assert.AreEqual(new TimeSpan(0, 0, 0), aa);
        }

        /// <summary>
        /// Checks that the N2 overtime type receives no time.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN2OK()
        {
            // Rebuilds the input before calculating.
            SetupEmployee();
            SetupTest();

            // Must run before WorkHistory is read.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var work = CalculationEngine.WorkHistory();

            // Sums calculated time for the N2 code.
            var aa = work.GetAttendanceSumCalcTimePeriod("N2");

            // Zero, consistent with the zero overtime total.
            Assert.AreEqual(new TimeSpan(0, 0, 0), aa);
        }

        /// <summary>
        /// Checks that the N3 overtime type receives no time.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN3OK()
        {
            // Rebuilds the input before calculating.
            SetupEmployee();
            SetupTest();

            // Must run before WorkHistory is read.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var work = CalculationEngine.WorkHistory();

            // Sums calculated time for the N3 code.
            var aa = work.GetAttendanceSumCalcTimePeriod("N3");

            // Zero, consistent with the zero overtime total.
            Assert.AreEqual(new TimeSpan(0, 0, 0), aa);
        }

        /// <summary>
        /// Checks that the N4 overtime type receives no time.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN4OK()
        {
            // Rebuilds the input before calculating.
            SetupEmployee();
            SetupTest();

            // Must run before WorkHistory is read.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var work = CalculationEngine.WorkHistory();

            // Sums calculated time for the N4 code.
            var aa = work.GetAttendanceSumCalcTimePeriod("N4");

            // Zero, consistent with the zero overtime total.
            Assert.AreEqual(new TimeSpan(0, 0, 0), aa);
        }

        /// <summary>
        /// Checks that the N5 overtime type receives no time.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN5OK()
        {
            // Rebuilds the input before calculating.
            SetupEmployee();
            SetupTest();

            // Must run before WorkHistory is read.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var work = CalculationEngine.WorkHistory();

            // Sums calculated time for the N5 code.
            var aa = work.GetAttendanceSumCalcTimePeriod("N5");

            // Zero, consistent with the zero overtime total.
            Assert.AreEqual(new TimeSpan(0, 0, 0), aa);
        }



        /// <summary>
        /// Checks Sunday and holiday time.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsSunAndholidayOK()
        {
            // Rebuilds the input before calculating.
            SetupEmployee();
            SetupTest();

            // Must run before WorkHistory is read.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var work = CalculationEngine.WorkHistory();

            // Sunday and holiday time; SunAndHolidayCountBegin is set to 05:00 on the shift day.
            var aa = work.GetSunAndHolidays();

            // Zero, with an empty holiday list.
            Assert.AreEqual(new TimeSpan(0, 0, 0), aa);
        }

        /// <summary>
        /// Checks late arrival.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsDelaysOK()
        {
            // Rebuilds the input before calculating.
            SetupEmployee();
            SetupTest();

            // Must run before WorkHistory is read.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var work = CalculationEngine.WorkHistory();

            // Total delay for the period.
            var aa = work.GetDelays();

            // The entry at 21:50:30 comes before StartWork 22:00, and zero is expected.
            Assert.AreEqual(new TimeSpan(0, 0, 0), aa);
        }

        /// <summary>
        /// Checks early leaving.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsEarlierExitsOK()
        {
            // Rebuilds the input before calculating.
            SetupEmployee();
            SetupTest();

            // Must run before WorkHistory is read.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var work = CalculationEngine.WorkHistory();

            // Total early exits for the period.
            var aa = work.GetEarlierExits();

            // The closing exit at 06:00:00 equals EndWork, and zero is expected.
            Assert.AreEqual(new TimeSpan(0, 0, 0), aa);
        }





    }
}
