/*
 * Runs one overnight-shift scenario through RmDrataraTaCalculationEngine and checks each figure of
 * the resulting work history against hand-worked values. SetupEmployee fills the fixture fields:
 * an employee whose calendar has one fixed 22:00–06:00 day with a 06:00–10:00 N1 overtime window,
 * the attendance-type catalogue, four badge events, and empty absence, holiday and pair lists.
 * SetupTest then wraps those fields into a TaWorkPeriod padded by a day on each side. Every test
 * repeats SetupEmployee, SetupTest, CalculateWorkResults and WorkHistory in that order, then
 * compares a single TimeSpan. All expected values follow from an entry at 21:50:30 on 16 January
 * and an exit at 09:57 on 17 January.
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
    /// NUnit runs all tests of a fixture on one instance by default, so the fields below are shared
    /// between tests; each test rebuilds them before calculating, rather than relying on what an
    /// earlier test left behind.
    /// </summary>
    [TestFixture]
    public class T053_Stały
    {
        /// <summary>
        /// One engine object created in the constructor serves every test; each test calls
        /// CalculateWorkResults on it again before reading WorkHistory, so the history read is the
        /// one for the period just built.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Rebuilt by SetupTest in every test from the private fields below; it is the only input
        /// handed to CalculateWorkResults.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Set by SetupEmployee; it is the employee of the work period and also the AnEmployee of
        /// every event, so events and period refer to the same object.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Scenario bounds, 16 and 17 January 2015, set by SetupEmployee; SetupTest widens them by
        /// one day on each side before they reach the engine.
        /// </summary>
        private DateTime _fromDateTime, _toDateTime;
        /// <summary>
        /// Holidays and absences are created empty in SetupEmployee, while events holds the four
        /// badge records of the scenario.
        /// </summary>
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;

        /// <summary>
        /// Catalogue of attendance and absence types; the codes queried by the tests ("PR", "N1" to
        /// "N5") must be present here for the sums to be looked up by code.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Created empty in SetupEmployee, so the period carries no attendance type pairs.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// The engine is chosen here, so every assertion below checks RmDrataraTaCalculationEngine.
        /// </summary>
        public T053_Stały()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Reads every private field, so it must run after SetupEmployee; called first on a fresh
        /// instance, it would build a period with a null employee and null lists, since those
        /// fields start as null.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // FromDateTime and ToDateTime are padded by a day: for 16 and 17 January the period
            // runs from 15 January 00:00 to 18 January 00:00, so the 06:04:40 exit on the 16th and
            // the 09:57 exit on the 17th both lie inside it.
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
        /// Performs the same two steps, in the same order, that each test performs at its start;
        /// the tests call SetupEmployee and SetupTest directly instead.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Builds 33 types: period types started by a badge event through
        /// BeginEventId/BeginEventCode, overtime types N1 to N5, and whole-day absence types; only
        /// the entry and exit codes 0 and 16 occur in this scenario's events.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on every call keeps repeated setup in later tests from appending the same
            // types a second time.
            _attendancetypes = new List<TaAttendancePeriod>();

            // PR is started by event code 0, the code of the 21:50:30 entry; its summed time is
            // what the work-time-attendance test expects to be 8:00.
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
                AttendanceType = AdditionalsType.Attendace,
            }     );
            // PP is started by event code 16, the code of every exit event in this scenario, and
            // is the one period type here with ToWorkTime false besides PO and ZP.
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
                AttendanceType = AdditionalsType.Attendace,
            }     );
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
                AttendanceType = AdditionalsType.Attendace,
            }     );
            // SN is marked as a break but still counts toward work time, unlike PO below, which is
            // a break with ToWorkTime false.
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
                AttendanceType = AdditionalsType.Attendace,
            }     );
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
                AttendanceType = AdditionalsType.Attendace,
            }     );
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
                AttendanceType = AdditionalsType.Attendace,
            }     );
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
                AttendanceType = AdditionalsType.Attendace,
            }     );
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
                AttendanceType = AdditionalsType.Attendace,
            }     );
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
                AttendanceType = AdditionalsType.Attendace,
            }     );
            // Only SN, PO and this US2 type carry IsBreak = true; the other period types are plain
            // attendance or overtime.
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
                AttendanceType = AdditionalsType.Attendace,
            }     );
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
                AttendanceType = AdditionalsType.Attendace,
            }     );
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
                AttendanceType = AdditionalsType.Attendace,
            }     );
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
                AttendanceType = AdditionalsType.Attendace,
            }     );
            // Ids 31 and 32 are added before ids 26 to 30, so the list is not in id order; the
            // tests look types up by code, not by position.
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
                AttendanceType = AdditionalsType.Attendace,
            }     );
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
                AttendanceType = AdditionalsType.Attendace,
            }     );
            // The N1 overtime type; its id, code and BeginEventId match the type attached to the
            // calendar day's overtime interval, whose expected sum is 3:57.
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
                AttendanceType = AdditionalsType.Overtime,
            }     );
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
                AttendanceType = AdditionalsType.Overtime,
            }     );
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
                AttendanceType = AdditionalsType.Overtime,
            }     );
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
                AttendanceType = AdditionalsType.Overtime,
            }     );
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
                AttendanceType = AdditionalsType.Overtime,
            }     );
            // Day-period absence types use -1 for BeginEventId and BeginEventCode, so no badge
            // event starts them; among these, only NN and UB have ToWorkTime false. None applies
            // here because _absences stays empty.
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
                AttendanceType = AdditionalsType.Absence,
            }     );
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
                AttendanceType = AdditionalsType.Absence,
            }     );
            // Delegacja is grouped with the absences through AdditionalsType.Absence but counts
            // toward work time.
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
                AttendanceType = AdditionalsType.Absence,
            }     );
            // ONC is the first absence type with Holiday = true; UW, UWZ, UM, UT, UWY, UB and UO
            // below share that flag, while NN, NU, DE, KR and CH do not.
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
                AttendanceType = AdditionalsType.Absence,
            }     );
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
                AttendanceType = AdditionalsType.Absence,
            }     );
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
                AttendanceType = AdditionalsType.Absence,
            }     );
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
                AttendanceType = AdditionalsType.Absence,
            }     );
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
                AttendanceType = AdditionalsType.Absence,
            }     );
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
                AttendanceType = AdditionalsType.Absence,
            }     );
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
                AttendanceType = AdditionalsType.Absence,
            }   );
            // UB is the one absence type that is both a holiday type and excluded from work time.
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
                AttendanceType = AdditionalsType.Absence,
            }     );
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
                AttendanceType = AdditionalsType.Absence,
            }     );
            // CH is added last with id 33, the highest id in the catalogue.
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
                AttendanceType = AdditionalsType.Absence,
            }     );
        }

        /// <summary>
        /// Fills every field SetupTest reads: the dates, the employee with a one-day calendar, the
        /// attendance types (through setupAttendanceTypes), the events and the empty lists. Every
        /// collection is created anew, so each call gives an identical, unshared data set.
        /// </summary>
        private void SetupEmployee()
        {
            // 16 and 17 January 2015 are the calendar day of the shift and the day on which it
            // ends.
            _fromDateTime = new DateTime(2015, 01, 16);
            _toDateTime = new DateTime(2015, 01, 17);
            // The calendar starts with an empty CalendarDays list and gets its single day below;
            // employment and dismissal dates are left at DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 5,
                EmployeeTaid = "006",
                LastName = "Nowak",
                FirstName = "Adam",
                Calendar =
                new TaCalendar
                {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>(),
                },
                Groupid = 4,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue,
            };

            // Z3 is a fixed-time workday whose window runs from 17:00 to 10:00 the next day
            // (DayDefBegin on 2000-01-01, DayDefEnd on 2000-01-02), with work from 22:00 to 06:00
            // and an 8-hour norm. Read against WorkDayDate of 16 January, this gives a shift from
            // 22:00 on the 16th to 06:00 on the 17th. Both the 8:00 PR and the 8:00 night-time
            // expectations equal that span, and NightTimeBegin/NightTimeEnd hold the same 22:00
            // and 06:00. Precision rounding is switched off for both begin and end.
            var twd = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 01, 16),
                DayDefinitionId = 1630,
                Code = "Z3",
                Name = "Zmiana 22:00 - 06:00",
                ColorCode = -2448096,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 01, 01, 17, 00, 00),
                DayDefEnd = new DateTime(2000, 01, 02, 10, 00, 00),
                StartWork = new DateTime(2000, 01, 01, 22, 00, 00),
                EndWork = new DateTime(2000, 01, 02, 06, 00, 00),
                TimeForExit = 0,
                LaterExitTime = new DateTime(2000, 01, 01, 10, 00, 00),
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 01, 01, 22, 00, 00),
                NightTimeEnd = new DateTime(2000, 01, 01, 06, 00, 00),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2015, 01, 16),
                BegEndWorkHour = new DateTime(2000, 01, 01, 17, 00, 00),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 01, 16, 05, 00, 00),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>()
                {
                    new TaAttendanceInterval
                    {
                        // The single overtime window, 06:00 to 10:00 with the N1 type, starts
                        // where the shift ends; the 09:57 exit falls inside it, giving the
                        // expected 09:57 − 06:00 = 3:57 of N1. With no other window, the overtime
                        // total is the same 3:57.
                        AttType = TaIntervalType.TaOvertime,
                        BeginInterval = new DateTime(2015, 01, 16, 06, 00, 00),
                        EndInterval = new DateTime(2015, 01, 16, 10, 00, 00),
                        AttendanceType = new TaAttendancePeriod
                        {
                            AttendanceTypeId = 26,
                            Code = "N1",
                            Name = "Nadgodziny 50%",
                            ShortName = "",
                            Color = -657931,
                            PeriodType = TaAttendancePeriodType.Period,
                            BeginEventId = 6,
                            PredefinedCode = "N1",
                            ToWorkTime = true,
                            Holiday = false,
                            ToLeaveAllowance = false,
                        },
                        Trim = false,
                    },
                },
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),

            };

            // The calendar holds only this day, so the entry at 21:50:30 and the exit at 09:57
            // next morning both fall in its 17:00-to-10:00 window.
            _employee.Calendar.CalendarDays.Add(twd);

            // Types are built before the events so the whole data set is ready when SetupTest
            // runs; the events carry their own TaEventType objects and do not reference this list.
            setupAttendanceTypes();
            // Four events, in time order: an exit early on the 16th, the evening entry, a deleted
            // exit at 06:00 on the 17th, and the real exit at 09:57.
            _events = new List<TaEvent>();
            // This exit at 06:04:40 on the 16th lies before the 17:00 begin of the 16th's day
            // window; none of the expected totals contain any time from it.
            _events.Add(new TaEvent
            {
                EventID = 299,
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
                    IpPort = 0,
                },
                EventDate = new DateTime(2015, 01, 16, 06, 04, 40),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                },
            });
            // The entry at 21:50:30 is 9.5 minutes before StartWork. The expected delay is
            // therefore zero, and the expected 8:00 PR counts from 22:00, not from this entry.
            _events.Add(new TaEvent
            {
                EventID = 320,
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
                    IpPort = 0,
                },
                EventDate = new DateTime(2015, 01, 16, 21, 50, 30),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                },
            });
            // Marked IsDeleted = true. Had this 06:00 exit closed the shift, nothing would fall in
            // the 06:00–10:00 window, yet the tests expect 3:57 of N1, so the expectations depend
            // on the later 09:57 exit closing it instead.
            _events.Add(new TaEvent
            {
                EventID = 322,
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
                    IpPort = 0,
                },
                EventDate = new DateTime(2015, 01, 17, 06, 00, 00),
                IsDeleted = true,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                },
            });
            // The closing exit at 09:57 on the 17th, three minutes before the 10:00 end of the
            // overtime window and of the day window.
            _events.Add(new TaEvent
            {
                EventID = 692,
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
                    IpPort = 0,
                },
                EventDate = new DateTime(2015, 01, 17, 9, 57, 00),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                },
            });

            // No absences, so none of the Day-type absence codes contribute to any sum.
            _absences = new List<TAAbsence>();

            // No holidays are given, one reason the expected Sunday/holiday time is zero.
            _holidays = new List<TaHoliday>();

            // No attendance type pairs are supplied to the engine in this scenario.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Expects 11:57 of calculated work: 8:00 of PR from 22:00 to 06:00 plus 3:57 of N1 from
        /// 06:00 to 09:57, with the 9.5 minutes before 22:00 left out.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsWorkTimeOK()
        {

            // Setup must run in this order and before CalculateWorkResults, because SetupTest
            // reads the fields SetupEmployee fills.
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // WorkHistory is read only after CalculateWorkResults, so it reflects the period built
            // just above.
            TaWorkHistory tawh = CalculationEngine.WorkHistory();
            TimeSpan cptime = tawh.GetCalcTimePeriod();
            TimeSpan expectedvalue = new TimeSpan(11, 57, 00);
            Assert.AreEqual(expectedvalue, cptime);
        }

        /// <summary>
        /// Expects 12:07 of total time. The raw span between the entry at 21:50:30 and the exit at
        /// 09:57:00 is 12 h 6 min 30 s; unlike the 11:57 of calculated work, this figure includes
        /// the minutes before the 22:00 start.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsTotalTimeOK()
        {

            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory tawh = CalculationEngine.WorkHistory();
            TimeSpan tptime = tawh.GetTimePeriod();
            TimeSpan expectedvalue = new TimeSpan(12, 7, 00);
            Assert.AreEqual(expectedvalue, tptime);
        }

        /// <summary>
        /// Expects 8:00 of PR: the full shift from 22:00 to 06:00, which also matches the 8-hour
        /// WorkHoursNorm, with the overtime after 06:00 counted under N1 rather than PR.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsWorkTimeAttendanceOK()
        {

            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory tawh = CalculationEngine.WorkHistory();
            TimeSpan tptime = tawh.GetAttendanceSumCalcTimePeriod("PR");
            TimeSpan expectedvalue = new TimeSpan(8, 0, 00);
            Assert.AreEqual(expectedvalue, tptime);
        }

        /// <summary>
        /// Expects 8:00 of night time, the same 22:00-to-06:00 span that NightTimeBegin and
        /// NightTimeEnd hold; the entry minutes before 22:00 and the overtime after 06:00 add
        /// nothing.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsNightTimeOK()
        {

            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory tawh = CalculationEngine.WorkHistory();
            TimeSpan tptime = tawh.GetNightTime();
            TimeSpan expectedvalue = new TimeSpan(8, 00, 00);
            Assert.AreEqual(expectedvalue, tptime);
        }

        /// <summary>
        /// Expects the overtime sum to equal the N1 figure, 3:57, because the day defines a single
        /// N1 window and the exit at 09:57 falls inside it.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeOK()
        {

            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory tawh = CalculationEngine.WorkHistory();
            TimeSpan tptime = tawh.GetOvertimesSum();
            TimeSpan expectedvalue = new TimeSpan(3, 57, 00);
            Assert.AreEqual(expectedvalue, tptime);
        }

        /// <summary>
        /// Expects 3:57 under code "N1": from the 06:00 start of the overtime window to the 09:57
        /// exit.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN1OK()
        {

            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory tawh = CalculationEngine.WorkHistory();
            TimeSpan tptime = tawh.GetAttendanceSumCalcTimePeriod("N1");
            TimeSpan expectedvalue = new TimeSpan(3, 57, 00);
            Assert.AreEqual(expectedvalue, tptime);
        }

        /// <summary>
        /// Expects zero for N2, since the day's only overtime interval carries the N1 type.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN2OK()
        {

            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory tawh = CalculationEngine.WorkHistory();
            TimeSpan tptime = tawh.GetAttendanceSumCalcTimePeriod("N2");
            TimeSpan expectedvalue = new TimeSpan(0, 0, 00);
            Assert.AreEqual(expectedvalue, tptime);
        }

        /// <summary>
        /// N3 gets no interval in the calendar day either, so its expected sum is zero.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN3OK()
        {

            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory tawh = CalculationEngine.WorkHistory();
            TimeSpan tptime = tawh.GetAttendanceSumCalcTimePeriod("N3");
            TimeSpan expectedvalue = new TimeSpan(0, 0, 00);
            Assert.AreEqual(expectedvalue, tptime);
        }

        /// <summary>
        /// N4 is likewise absent from the day's overtime list and expected at zero.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN4OK()
        {

            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory tawh = CalculationEngine.WorkHistory();
            TimeSpan tptime = tawh.GetAttendanceSumCalcTimePeriod("N4");
            TimeSpan expectedvalue = new TimeSpan(0, 0, 00);
            Assert.AreEqual(expectedvalue, tptime);
        }

        /// <summary>
        /// N5 completes the check that all 3:57 of overtime went to N1 and none to the other
        /// overtime codes.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN5OK()
        {

            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory tawh = CalculationEngine.WorkHistory();
            TimeSpan tptime = tawh.GetAttendanceSumCalcTimePeriod("N5");
            TimeSpan expectedvalue = new TimeSpan(0, 0, 00);
            Assert.AreEqual(expectedvalue, tptime);
        }

        /// <summary>
        /// Expects zero Sunday/holiday time: the holiday list is empty, and 16 and 17 January 2015
        /// are a Friday and a Saturday.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsSunAndholidayOK()
        {

            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory tawh = CalculationEngine.WorkHistory();
            TimeSpan tptime = tawh.GetSunAndHolidays();
            TimeSpan expectedvalue = new TimeSpan(0, 0, 0);
            Assert.AreEqual(expectedvalue, tptime);
        }

        /// <summary>
        /// Expects no delay, because the entry at 21:50:30 comes before StartWork at 22:00.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsDelaysOK()
        {

            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory tawh = CalculationEngine.WorkHistory();
            TimeSpan tptime = tawh.GetDelays();
            TimeSpan expectedvalue = new TimeSpan(0, 0, 0);
            Assert.AreEqual(expectedvalue, tptime);
        }

        /// <summary>
        /// Expects no early exit, because the closing exit at 09:57 comes after EndWork at 06:00.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsEarlierExitsOK()
        {

            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory tawh = CalculationEngine.WorkHistory();
            TimeSpan tptime = tawh.GetEarlierExits();
            TimeSpan expectedvalue = new TimeSpan(0, 0, 0);
            Assert.AreEqual(expectedvalue, tptime);
        }
    }
}
