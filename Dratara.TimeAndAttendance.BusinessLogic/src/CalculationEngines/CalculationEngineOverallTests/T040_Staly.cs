/*
 * Builds one employee's attendance data for a single working day and checks the calculation
 * engine's totals for that day. SetupEmployee fills the private fields with the calendar day
 * definition, the attendance type catalogue and five clock events. SetupTest then wraps those
 * fields in a TaWorkPeriod. Each test repeats that order, passes the period to
 * CalculateWorkResults, reads WorkHistory() and compares one figure with an expected TimeSpan.
 * Because each test rebuilds every field first, no test depends on another test's data, even
 * though NUnit shares one fixture instance, and so one engine, across the tests.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit fixture with 13 tests that all use the same input day and differ only in the figure
    /// they read from the work history. By default NUnit creates one instance per fixture, so the
    /// constructor and its engine run once and every test reuses them.
    /// </summary>
    [TestFixture()]
    public class T040_Staly
    {
        /// <summary>
        /// Engine under test, typed by its interface and created in the constructor. Each test
        /// calls CalculateWorkResults before WorkHistory, because the history is read only after a
        /// calculation on the freshly built period.
        /// </summary>
        public Dratara.TimeAndAttendance.BusinessLogicEngine.ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Input passed to the engine. SetupTest replaces it with a new object on every call, so a
        /// test never sees a period built by an earlier test.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Employee built by SetupEmployee. Every event also points at this object through
        /// AnEmployee, so the events and the period refer to the same employee instance.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the day under test. SetupEmployee sets it, and SetupTest reads it to derive the
        /// period start.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the day under test, set to the same midnight as _fromDateTime. SetupTest widens
        /// it by one day, so the window still covers the whole day.
        /// </summary>
        private DateTime _toDateTime;

        /// <summary>
        /// Left empty by SetupEmployee, so no public holidays fall in the period.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Raw clock events for the day. They are added out of time order and passed to the engine
        /// unchanged.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Left empty, so no recorded absences take part in the calculation.
        /// </summary>
        private List<TAAbsence> _absences;

        /// <summary>
        /// Catalogue of attendance types filled by setupAttendanceTypes. The event type ids and
        /// codes in _events correspond to BeginEventId and BeginEventCode values in this list.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left empty, so no pairing rules between attendance types are supplied.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Runs once per fixture instance and only creates the engine. The input data is built per
        /// test in SetupEmployee and SetupTest.
        /// </summary>
        public T040_Staly()
        {
            // The concrete engine is fixed here, so every test in this fixture exercises the same
            // implementation through the interface property.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Copies the fields prepared by SetupEmployee into a new TaWorkPeriod. It must run after
        /// SetupEmployee. Otherwise _fromDateTime is default(DateTime), which is DateTime.MinValue,
        /// and AddDays(-1) throws ArgumentOutOfRangeException. The list fields would also still be
        /// null.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The window starts one day before the test day and ends one day after it. With both
            // dates at the same midnight, the period runs from midnight of the previous day to
            // midnight of the next day, which is 48 hours. That span fully contains the 05:54:20
            // to 17:02:00 events. The lists are assigned by reference, so the period shares them
            // with the fixture fields.
            WorkPeriod = new TaWorkPeriod
            {
                Employee = _employee,
                FromDateTime = _fromDateTime.AddDays(-1),
                ToDateTime = _toDateTime.AddDays(1),
                Holidays = _holidays,
                EventsList = _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs,
            };
        }

        /// <summary>
        /// Runs the same two setup steps in the order each test uses: SetupEmployee first, because
        /// SetupTest reads the fields it fills.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Builds the full catalogue of 33 attendance types. It has two kinds. Period types are
        /// opened by a clock event: BeginEventId and BeginEventCode name the event type that starts
        /// them. Day types use -1 for both, because no event opens them. The flags ToWorkTime,
        /// IsBreak and Holiday, together with AttendanceType (Attendace, Overtime or Absence), are
        /// the per-type settings the engine is given. The ids are not in ascending order.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on every call, so repeated runs from SetupEmployee do not pile up
            // duplicate entries.
            _attendancetypes = new List<TaAttendancePeriod>();
            // Matches event type 1 with code 0, which events 1 and 5 use, at 05:54:20 and
            // 13:24:00. Its code "PR" is the one the work-time attendance test queries. It counts
            // toward work time and is not a break.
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
            // Matches event type 2 with code 16, which event 4 uses for the 17:02:00 exit. Unlike
            // PR, it does not count toward work time.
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
            // Matches event type 3 with code 17, which event 3 uses at 12:23:00. It counts toward
            // work time but is a separate code from PR, so time under it is not part of the "PR"
            // sum.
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
            // The first of three entries with IsBreak true; the others are PO and US2. This one
            // still counts toward work time.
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
            // A break that, unlike SN, does not count toward work time. This combination of flags
            // appears only here.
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
            // Opened by event id 11 with code 25. Here BeginEventId and AttendanceTypeId differ,
            // so lookups by event must use the Begin* fields, not the type id.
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
            // Matches event type 18 with code 150, which event 2 uses at 14:21:20. It is a
            // separate code from WS, with its own event type, even though both count toward work
            // time.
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
            // The third break type. Like SN, it counts toward work time.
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
            // Despite its display name, IsBreak is false here, so only the flags, not the name,
            // mark it as a break.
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
            // Ids 31 and 32 sit in the list before ids 26 to 30. Anything that matches types must
            // search by id or code, not by position.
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
            // The first of five Overtime types, N1 to N5, opened by event ids 6 to 10 with codes
            // 20 to 24. No event in this fixture uses those codes. The overtime tests query each
            // of these codes by name.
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
            // The first Day-type entry. From here to the end of the list, every entry has
            // PeriodType Day, BeginEventId -1 and BeginEventCode -1, and AttendanceType Absence.
            // This one, like UB, does not count toward work time.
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
            // Same kind as NN, but it counts toward work time.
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
            // The first entry with Holiday set to true. Every Holiday entry is a Day-type absence.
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
            // A Day-type absence that counts toward work time and has Holiday set, like most of
            // the leave codes that follow.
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
            // The only entry with Holiday set whose ToWorkTime is false.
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
            // The last entry, with id 33. It counts toward work time, and Holiday is false.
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
        /// Builds all the input for one day. It sets the dates, creates the employee with a one-day
        /// calendar, calls setupAttendanceTypes, and creates the five events and the empty holiday,
        /// absence and pair lists. Every collection is created anew, so calling it again resets the
        /// fixture state before SetupTest copies it into the period.
        /// </summary>
        private void SetupEmployee()
        {
            // The start and end are the same midnight, so the tested range is one calendar day.
            // SetupTest adds the one-day margin on each side.
            _fromDateTime = new DateTime(2015, 1, 14);
            _toDateTime = new DateTime(2015, 1, 14);

            // The employment and dismissal dates are left at DateTime.MinValue. The calendar
            // starts with an empty day list, which the single day definition below fills.
            _employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "100",
                LastName = "Nowak",
                FirstName = "Jan",
                Calendar = new TaCalendar
                {
                    CalendarId = 1,
                    CalendarName = "[1] Jednozmianowy",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 8,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };
            // The only day definition in the calendar. It is a fixed-time workday from 06:00 to
            // 14:00 with an 8-hour norm. Its day window runs from 04:00 to 18:00, and a later exit
            // is allowed until 18:00. Night time runs from 22:00 to 06:00, crossing midnight. Only
            // the time of day in these fields is meaningful; WorkDayDate and BegFirstShiftDate
            // carry the test day. Begin and end rounding are disabled, although precision and
            // margin values are set. Breaks, overtimes, shifts and constraints are empty lists,
            // not null.
            var calendarWorkDayDef = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 1, 14, 0, 0, 0),
                DayDefinitionId = 10,
                Code = "RZ1",
                Name = "Zmiana pierwsza",
                ColorCode = -14513374,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 4, 0, 0),
                DayDefEnd = new DateTime(2000, 1, 1, 18, 0, 0),
                StartWork = new DateTime(2000, 1, 1, 6, 0, 0),
                EndWork = new DateTime(2000, 1, 1, 14, 0, 0),
                TimeForExit = 0,
                LaterExitTime = new DateTime(2000, 1, 1, 18, 0, 0),
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2015, 1, 14, 0, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 1, 14, 5, 0, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // Adds the day to the calendar object that the employee already holds, so the employee
            // sees it without being reassigned.
            _employee.Calendar.CalendarDays.Add(calendarWorkDayDef);
            // Fills _attendancetypes here, before SetupTest copies that field into the period.
            setupAttendanceTypes();

            // The events are appended in this order: 05:54:20, 14:21:20, 12:23:00, 17:02:00,
            // 13:24:00. This is not chronological, so the expected results depend on the events
            // being handled by time, not by list order.
            _events = new List<TaEvent>();

            // The first entry of the day, at 05:54:20. Its type 1 with code 0 is the BeginEventId
            // and BeginEventCode of PR.
            _events.Add(new TaEvent
            {
                EventID = 1,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 1,
                    Name = "Wejście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2015, 1, 14, 5, 54, 20),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                },
            });

            // The event at 14:21:20, listed second but fourth in time. Its type 18 with code 150
            // matches WSZ. From the 05:54:20 entry to this event is exactly 8:27:00, the value the
            // total-time test expects.
            _events.Add(new TaEvent
            {
                EventID = 2,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 2,
                    Name = "Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2015, 1, 14, 14, 21, 20),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 18,
                    EventCode = 150,
                    EventName = "Wyjście służbowe z automatycznym zamknięciem",
                    Predefined = true
                },
            });

            // The 12:23:00 event of type 3 with code 17, which matches WS. It ends the first PR
            // stretch, which began at 05:54:20.
            _events.Add(new TaEvent
            {
                EventID = 3,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 2,
                    Name = "Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2015, 1, 14, 12, 23, 0),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 3,
                    EventCode = 17,
                    EventName = "Wyjście służbowe",
                    Predefined = true
                },
            });

            // The last event in time, at 17:02:00. Its type 2 with code 16 matches PP, which does
            // not count toward work time.
            _events.Add(new TaEvent
            {
                EventID = 4,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 2,
                    Name = "Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2015, 1, 14, 17, 02, 0),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                },
            });

            // A re-entry at 13:24:00 that reopens PR. The 61-minute gap after the 12:23:00 event
            // is the same size as the difference between the expected calculated time, 8:21, and
            // the expected PR sum, 7:20.
            _events.Add(new TaEvent
            {
                EventID = 5,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 1,
                    Name = "Wejście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2015, 1, 14, 13, 24, 0),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                },
            });

            // These three lists are empty but not null, so the period always gets real collections
            // for absences, holidays and type pairs.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Checks the overall calculated time. As a worked figure, StartWork at 06:00 to the
        /// 14:21:20 event is 8:21:20, and the expected value is 8:21:00.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var calcTimePeriod = workHistory.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 21, 0), calcTimePeriod);
        }

        /// <summary>
        /// Checks the unadjusted total time. It expects 8:27:00, which is exactly the span from the
        /// 05:54:20 entry to the 14:21:20 event. That is 6 minutes more than the calculated time,
        /// the same as the gap between 05:54:20 and StartWork at 06:00, minus the 20 seconds in the
        /// 8:21:20 figure above.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var timePeriod = workHistory.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 27, 0), timePeriod);
        }

        /// <summary>
        /// Checks the time booked to code "PR" alone. From 06:00 to 12:23 is 6:23:00, and from
        /// 13:24:00 to 14:21:20 is 0:57:20, together 7:20:20 against the expected 7:20:00. The hour
        /// between 12:23 and 13:24 is not part of this sum.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var attendanceSumCalcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(7, 20, 0), attendanceSumCalcTimePeriod);
        }

        /// <summary>
        /// Expects no night time. Night time is defined from 22:00 to 06:00, and the shift itself,
        /// 06:00 to 14:00, lies outside that band.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var nightTime = workHistory.GetNightTime();
            Assert.AreEqual(new TimeSpan(0, 0, 0), nightTime);
        }

        /// <summary>
        /// Expects a zero overtime total, even though the last exit at 17:02 is after EndWork at
        /// 14:00. The N1 to N5 tests below check the per-code sums of this same result.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var overtimesSum = workHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 0, 0), overtimesSum);
        }

        /// <summary>
        /// Expects nothing booked to "N1". No event in the fixture carries its opening code 20.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var attendanceSumCalcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), attendanceSumCalcTimePeriod);
        }

        /// <summary>
        /// Expects nothing booked to "N2". Its opening code 21 does not occur among the events.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var attendanceSumCalcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), attendanceSumCalcTimePeriod);
        }

        /// <summary>
        /// Expects nothing booked to "N3". Its opening code 22 does not occur among the events.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var attendanceSumCalcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), attendanceSumCalcTimePeriod);
        }

        /// <summary>
        /// Expects nothing booked to "N4". Its opening code 23 does not occur among the events.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var attendanceSumCalcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), attendanceSumCalcTimePeriod);
        }

        /// <summary>
        /// Expects nothing booked to "N5". Its opening code 24 does not occur among the events.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var attendanceSumCalcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), attendanceSumCalcTimePeriod);
        }

        /// <summary>
        /// Expects no Sunday or holiday time. The holiday list is empty, and the day is defined as
        /// a WorkDay.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var sunAndHolidays = workHistory.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), sunAndHolidays);
        }

        /// <summary>
        /// Expects no delay. The day starts with an entry at 05:54:20, before StartWork at 06:00.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var delays = workHistory.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), delays);
        }

        /// <summary>
        /// Expects no earlier exits. The last exit, at 17:02, is after EndWork at 14:00.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var earlierExits = workHistory.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), earlierExits);
        }
    }
}
