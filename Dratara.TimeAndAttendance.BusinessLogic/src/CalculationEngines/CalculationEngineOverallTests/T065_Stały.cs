/*
 * Runs the calculation engine over one fixed-shift calendar day and checks its totals against
 * fixed expected TimeSpans. SetupEmployee builds every raw input: the employee with a one-day
 * calendar, the attendance-type catalog from setupAttendanceTypes, four punches, and empty
 * absence, holiday and pair lists. SetupTest then wraps those fields in a fresh TaWorkPeriod. Each
 * test repeats that pair in that order, calls CalculateWorkResults, reads WorkHistory and asserts
 * one value, so inputs never carry over between tests and only the engine object is shared. The
 * asserted 8:25 equals 06:54 to 15:19, 7:06 equals 06:54 to the 14:00 shift end, and 6:51 is 7:06
 * less the 15-minute break.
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
    /// By default NUnit creates one instance of a fixture for all its tests, so the engine built in
    /// the constructor serves every test below, while each test rebuilds its own inputs before
    /// calculating.
    /// </summary>
    [TestFixture]
    public class T065_Stały
    {
        /// <summary>
        /// The tests use this engine only by calling CalculateWorkResults and then reading
        /// WorkHistory; results are read only after the calculation call in the same test.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Input state filled by SetupEmployee and read by SetupTest. Until SetupEmployee has run,
        /// these fields hold null or default(DateTime), so SetupTest must not be called first.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Set to the same midnight as _toDateTime, so the tested range is a single day; SetupTest
        /// widens it by one day on each side.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        /// <summary>
        /// This list and the three that follow are handed to the work period by reference, not
        /// copied, so anything added to them after SetupTest still reaches the engine.
        /// </summary>
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        /// <summary>
        /// The tests pass codes from this catalog, PR and N1 to N5, to
        /// GetAttendanceSumCalcTimePeriod.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Stays an empty list in this fixture; SetupEmployee recreates it on every call.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Replaced by a new TaWorkPeriod on every SetupTest call, so each test calculates from its
        /// own instance.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Creates the concrete engine once per fixture instance. Because CalculationEngine has a
        /// public setter, another ICalculationEngine can replace it before the tests run.
        /// </summary>
        public T065_Stały()
        {
            CalculationEngine=new RmDrataraTaCalculationEngine();
        }
        /// <summary>
        /// Packs the prepared fields into a new TaWorkPeriod. With both range fields at the tested
        /// day's midnight, FromDateTime becomes midnight one day earlier and ToDateTime midnight
        /// one day later, a 48-hour window. Every punch, from 06:19 to 15:19, falls well inside it.
        /// If SetupEmployee has not run, this would pass null lists and an unset employee.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The work period shares the employee object and the list instances held in the fields
            // rather than copies of them.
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
        /// Performs the same SetupEmployee-then-SetupTest sequence that each test performs on its
        /// own, leaving WorkPeriod ready for CalculateWorkResults.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Fills _attendancetypes with 33 definitions, not in id order. Entries with
        /// PeriodType.Period carry a BeginEventId and BeginEventCode. Day-type entries set both to
        /// -1 and use AttendanceType Absence. A new list replaces any earlier one on each call, so
        /// repeated setup never stacks duplicate entries.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // BeginEventCode 0 equals the EventCode of the two code-0 punches built in
            // SetupEmployee, and ToWorkTime is true. The IsWorkTimeAttendanceOK test sums this
            // code and expects 6:51.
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
            // BeginEventCode 16 equals the EventCode of the two code-16 punches in SetupEmployee.
            // Unlike PR, this type has ToWorkTime false.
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
            // Like PR, this Period type counts to work time. Its begin event code is 17, which
            // none of the fixture's punches carries.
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
            // This is the type the day definition's break interval points to by id 4 and code SN.
            // Here both IsBreak and ToWorkTime are true.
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
            // A break type with ToWorkTime false, unlike SN and US2, which are breaks that still
            // count to work time.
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
            // From here on, BeginEventId no longer equals AttendanceTypeId: ZP has type id 6 but
            // event id 11.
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
            // Counts to work time and is tied to event id 12 and code 26; no punch in this fixture
            // uses that code.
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
            // Period type with ToWorkTime true; its BeginEventCode breaks the run of small codes
            // used by the types above.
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
            // US1 to US5 take event codes 101 to 105 in order. None of them matches a punch in
            // this fixture.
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
            // This is the only US entry with IsBreak true.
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
            // PNP and P15 have type ids 31 and 32 but are added before ids 26 to 30. List position
            // and id therefore differ, so lookups must go by id or code, not by index.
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
            // Counts to work time, is not marked IsBreak, and is tied to event code 37.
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
            // N1 to N5 are the only entries with AttendanceType Overtime. The tests query each by
            // code and expect zero; the day definition below declares no Overtimes intervals.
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
            // From NN on, every entry is Day-type with -1 in both begin-event fields, so no punch
            // code links to them. _absences stays empty in this fixture. NN and UB are the only
            // Day-type entries with ToWorkTime false.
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
            // Holiday is true here and for the UW, UWZ, UM, UT, UWY, UB and UO entries; of these,
            // only UB has ToWorkTime false.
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
            // Added last despite having the highest id, 33. Holiday is false here.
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
        /// Builds every raw input for the single tested day. It recreates _events, _absences,
        /// _holidays and _attendanceTypesPairs on each call, so repeated calls replace data instead
        /// of appending to it. Because it also calls setupAttendanceTypes, SetupTest needs only
        /// this method to have run first.
        /// </summary>
        private void SetupEmployee()
        {
            // Both bounds are the same midnight, so only the one calendar day defined below is in
            // range.
            _fromDateTime = new DateTime(2015, 1, 20, 0, 0, 0);
            _toDateTime = new DateTime(2015, 1, 20, 0, 0, 0);

            // The calendar starts with an empty CalendarDays list and gets exactly one day
            // definition below. EmploymentDate and DismissDate are left at DateTime.MinValue.
            _employee = new TaEmployee()
            {
                EmployeeId = 7,
                EmployeeTaid = "007",
                LastName = "Testowa",
                FirstName = "Ewa",
                Calendar = new TaCalendar()
                {
                    CalendarId = 6,
                    CalendarName = "[6] Produkcja II",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 4,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };
            // One fixed work day. StartWork 06:00 to EndWork 14:00 spans the 8-hour WorkHoursNorm.
            // DayDefBegin 04:00 to DayDefEnd 19:00 encloses every punch from 06:19 to 15:19. These
            // time fields share one date part and differ only in time of day, while
            // BegFirstShiftDate, SunAndHolidayCountBegin and the break interval carry the tested
            // day itself. Both precision flags are false even though precision and margin values
            // are set. NightTimeBegin 22:00 wraps past midnight to NightTimeEnd 06:00; the 06:54
            // to 15:19 span lies outside that window, and night time is asserted as zero.
            var ndf = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2015, 1, 20, 0, 0, 0),
                DayDefinitionId = 1632,
                Code = "Z1",
                Name = "Zmiana 06:00 - 14:00",
                ColorCode = -989556,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 4, 0, 0),
                DayDefEnd = new DateTime(2000, 1, 1, 19, 0, 0),
                StartWork = new DateTime(2000, 1, 1, 6, 0, 0),
                EndWork = new DateTime(2000, 1, 1, 14, 0, 0),
                TimeForExit = 0,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2015, 1, 20, 0, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 1, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // Adds the single 09:00 to 09:15 break. Its AttendanceType is a separate
            // TaAttendancePeriod with SN's id 4 and code, not the instance stored in
            // _attendancetypes. It leaves BeginEventCode, IsBreak and AttendanceType at their
            // defaults. These 15 minutes are the gap between the asserted work time of 7:06 and
            // the 6:51 for PR.
            ndf.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 20, 9, 0, 0),
                EndInterval = new DateTime(2015, 1, 20, 9, 15, 0),
                AttendanceType = new TaAttendancePeriod()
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
            // Attaches the day to the calendar. The punches below reference this same _employee
            // object, so they see this calendar too.
            _employee.Calendar.CalendarDays.Add(ndf);
            // Builds the catalog before the work period exists, because SetupTest reads
            // _attendancetypes directly.
            setupAttendanceTypes();

            // Four punches in time order, each pointing back to _employee. EventTypeId 1 with
            // EventCode 0 and EventTypeId 2 with EventCode 16 match the BeginEventId and
            // BeginEventCode of PR and PP.
            _events = new List<TaEvent>();

            // A code-16 punch at 06:19, before any code-0 punch. The asserted 8:25 total starts at
            // 06:54, not here: 06:19 to 15:19 would give 9:00.
            _events.Add(new TaEvent()
            {
                EventID = 364,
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
                    IpPort = 0
                }
                ,
                EventDate = new DateTime(2015, 1, 20, 6, 19, 0),
                IsDeleted = false,

                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            // First code-0 punch, 54 minutes after StartWork 06:00, yet GetDelays is asserted as
            // zero. Counting from this punch to EndWork 14:00 gives the asserted 7:06.
            _events.Add(new TaEvent()
            {
                EventID = 366,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "3",
                    Address = 3,
                    Name = "Wejście Produkcja",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                }
                ,
                EventDate = new DateTime(2015, 1, 20, 6, 54, 0),
                IsDeleted = false,

                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });
            // A second code-0 punch with no code-16 punch between it and the 06:54 one. It carries
            // 50 seconds, while every asserted value is a whole-minute TimeSpan.
            _events.Add(new TaEvent()
            {
                EventID = 374,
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
                    IpPort = 0
                }
                ,
                EventDate = new DateTime(2015, 1, 20, 12, 00, 50),
                IsDeleted = false,

                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });
            // Last punch, 1:19 after EndWork 14:00. The overtime sums are still asserted as zero,
            // and the 8:25 total ends here.
            _events.Add(new TaEvent()
            {
                EventID = 385,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "4",
                    Address = 4,
                    Name = "Wyjście Produkcja",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                }
                ,
                EventDate = new DateTime(2015, 1, 20, 15, 19, 0),
                IsDeleted = false,

                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            
                       
            // No absences, holidays or type pairs. The only holiday-related input left is the
            // day's own WorkDayType of WorkDay.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Each test rebuilds all inputs before calculating, so the tests can run in any order.
        /// Expected 7:06 is the span from the 06:54 punch to EndWork 14:00.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_20_2015_01_20IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            // WorkHistory is read only after this call; the result queries depend on a completed
            // calculation.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var result = CalculationEngine.WorkHistory();
            var actualCalcTimePeriod = result.GetCalcTimePeriod();

            // Whole-minute comparison: TimeSpan equality is exact, so any leftover seconds from
            // the 12:00:50 punch in the result would fail this test.
            Assert.AreEqual(new TimeSpan(7, 6, 0), actualCalcTimePeriod);
        }

        /// <summary>
        /// Expected 8:25 is the span from the 06:54 code-0 punch to the 15:19 code-16 punch, which
        /// includes time after EndWork 14:00.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_20_2015_01_20IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var result = CalculationEngine.WorkHistory();
            var actualTimePeriod = result.GetTimePeriod();

            // Differs from GetCalcTimePeriod's 7:06 by 1:19, the time between EndWork 14:00 and
            // the 15:19 punch.
            Assert.AreEqual(new TimeSpan(8, 25, 0), actualTimePeriod);
        }

        /// <summary>
        /// Sums only the PR type. 7:06 less the 15-minute SN break from 09:00 to 09:15 gives the
        /// expected 6:51.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_20_2015_01_20IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var result = CalculationEngine.WorkHistory();
            var actualTimePeriod =
              result.GetAttendanceSumCalcTimePeriod("PR");

            Assert.AreEqual(new TimeSpan(6, 51, 0), actualTimePeriod);
        }

        /// <summary>
        /// The NightTimeBegin 22:00 to NightTimeEnd 06:00 window does not overlap the span from
        /// 06:54 to 15:19, so zero is expected.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_20_2015_01_20IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var result = CalculationEngine.WorkHistory();
            var actualTimePeriod =
              result.GetNightTime();

            Assert.AreEqual(new TimeSpan(0, 0, 0), actualTimePeriod);
        }

        /// <summary>
        /// Expected zero although the last punch is 1:19 past EndWork 14:00. The day has an empty
        /// Overtimes list and OvertimeCalcType 0.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_20_2015_01_20IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var result = CalculationEngine.WorkHistory();
            var actualTimePeriod =
              result.GetOvertimesSum();

            Assert.AreEqual(new TimeSpan(0, 0, 0), actualTimePeriod);
        }

        /// <summary>
        /// N1 is one of the five Overtime-type codes from the catalog; like the total, its sum is
        /// expected to be zero.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_20_2015_01_20IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var result = CalculationEngine.WorkHistory();
            var actualTimePeriod =
              result.GetAttendanceSumCalcTimePeriod("N1");

            Assert.AreEqual(new TimeSpan(0, 0, 0), actualTimePeriod);
        }

        /// <summary>
        /// Same check as for N1, using code N2.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_20_2015_01_20IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var result = CalculationEngine.WorkHistory();
            var actualTimePeriod =
              result.GetAttendanceSumCalcTimePeriod("N2");

            Assert.AreEqual(new TimeSpan(0, 0, 0), actualTimePeriod);
        }

        /// <summary>
        /// Same check as for N1, using code N3.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_20_2015_01_20IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var result = CalculationEngine.WorkHistory();
            var actualTimePeriod =
              result.GetAttendanceSumCalcTimePeriod("N3");

            Assert.AreEqual(new TimeSpan(0, 0, 0), actualTimePeriod);
        }

        /// <summary>
        /// Same check as for N1, using code N4.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_20_2015_01_20IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var result = CalculationEngine.WorkHistory();
            var actualTimePeriod =
              result.GetAttendanceSumCalcTimePeriod("N4");

            Assert.AreEqual(new TimeSpan(0, 0, 0), actualTimePeriod);
        }

        /// <summary>
        /// Same check as for N1, using code N5; all five codes together agree with the zero
        /// asserted by the overtime-sum test.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_20_2015_01_20IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var result = CalculationEngine.WorkHistory();
            var actualTimePeriod =
              result.GetAttendanceSumCalcTimePeriod("N5");

            Assert.AreEqual(new TimeSpan(0, 0, 0), actualTimePeriod);
        }

        /// <summary>
        /// Expected zero: the day is a WorkDay, _holidays is empty, and SunAndHolidayCountBegin is
        /// set to 05:00 on the tested day.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_20_2015_01_20IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var result = CalculationEngine.WorkHistory();
            var actualTimePeriod =
              result.GetSunAndHolidays();

            Assert.AreEqual(new TimeSpan(0, 0, 0), actualTimePeriod);
        }

        /// <summary>
        /// Expected zero even though the first code-0 punch at 06:54 is 54 minutes after StartWork
        /// 06:00. DelayAfterTime is DateTime.MinValue.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_20_2015_01_20IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var result = CalculationEngine.WorkHistory();
            var actualTimePeriod =
              result.GetDelays();

            Assert.AreEqual(new TimeSpan(0, 0, 0), actualTimePeriod);
        }

        /// <summary>
        /// Expected zero: the last punch at 15:19 comes after EndWork 14:00, and
        /// EarlierExitBeforeTime is DateTime.MinValue.
        /// </summary>
        [Test]
        public void LucindeChevere2015_01_20_2015_01_20IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var result = CalculationEngine.WorkHistory();
            var actualTimePeriod =
              result.GetEarlierExits();

            Assert.AreEqual(new TimeSpan(0, 0, 0), actualTimePeriod);
        }
    }
}
