/*
 * Builds an NUnit fixture that runs the calculation engine over one shift-calendar day and checks
 * the totals it reports. SetupEmployee fills the private fields with the test data: one employee,
 * a calendar day split into three eight-hour shifts, the full list of attendance types, and one
 * entry and one exit event. SetupTest then wraps those fields in a TaWorkPeriod. Each test
 * rebuilds that state, runs CalculateWorkResults on the period, reads the result from
 * WorkHistory(), and asserts one TimeSpan. The scenario is an entry at 13:54:30 and an exit at
 * 22:00:40 on 2015-01-02.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit normally creates one instance of a fixture class for all of its tests. That means the
    /// engine built in the constructor is shared, while every test rebuilds the data fields before
    /// it calculates.
    /// </summary>
    [TestFixture]
    public class T604_Zmianowy
    {
        /// <summary>
        /// Created once in the constructor and reused by every test. Each test fills it with
        /// results through CalculateWorkResults before it reads WorkHistory().
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Rebuilt by SetupTest from the private fields below. The tests pass it to the engine as
        /// the only input.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Set by SetupEmployee. The same object is also the AnEmployee of each event, so the
        /// events and the period refer to one employee.
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// Set to the same midnight as _toDateTime, so the tested range is the single day
        /// 2015-01-02.
        /// </summary>
        private DateTime _fromDateTime;

        private DateTime _toDateTime;

        /// <summary>
        /// Left empty by SetupEmployee, so no date in the period is marked as a holiday.
        /// </summary>
        private List<TaHoliday> _holidays;

        /// <summary>
        /// Holds exactly two readings, an entry and an exit. The engine pairs them into the worked
        /// interval.
        /// </summary>
        private List<TaEvent> _events;

        private List<TAAbsence> _absences;

        /// <summary>
        /// Catalogue of attendance, overtime and absence types. It is filled by
        /// setupAttendanceTypes, and the tests look up the "PR" and "N1"–"N5" codes in it by name.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;

        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Only the engine is created here. The data is built per test, so a test never depends on
        /// lists changed by an earlier test.
        /// </summary>
        public T604_Zmianowy()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        // Setup default temporary working variables to test
        private void SetupTest()
        {
            if (WorkPeriod != null) { WorkPeriod = null; };

            // The period runs one day either side of the tested range: from 2015-01-01 00:00 to
            // 2015-01-03 00:00. SetupEmployee must run first, because this initializer copies
            // whatever the fields hold at this moment, and nulls go through unchanged if it has
            // not run.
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

        // Setup employees for test
        public void InitializaData()
        {
            // Runs the same two steps, in the same order, that each test runs at its start.
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Fills _attendancetypes with a new list on every call, so repeated setups never add
        /// duplicate types. Period-type entries carry a BeginEventId and BeginEventCode. Day-type
        /// absence entries carry -1 in both, so no event maps to them. The Ids are not in ascending
        /// order (for example 31, 32, then 26–30, then 14–25, then 33), so code must not rely on
        /// list position.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR: its BeginEventId 1 and BeginEventCode 0 are the same pair as the EventTypeId and
            // EventCode of the entry event in SetupEmployee. It counts toward work time, and the
            // "PR" test expects all of the 8:06 under this code.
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
            // PP: its BeginEventId 2 and BeginEventCode 16 are the same pair as the exit event's
            // type. Its ToWorkTime is false.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 2,
                Code = "PP",
                Name = "Poza prac\u0105",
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
            // SN is marked as a break (IsBreak true) but still counts toward work time. PO, below,
            // is a break that does not count.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 4,
                Code = "SN",
                Name = "\u015aniadanie",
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
            // PO is a break with ToWorkTime false. US2 is the only other break, and it does count
            // toward work time.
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
            // ZP's BeginEventId of 11 is not its AttendanceTypeId. From here on, the two Ids of an
            // entry differ, so lookups must use the field that is actually meant.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 6,
                Code = "ZP",
                Name = "Zwolnienie si\u0119 pracownika",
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
                Name = "Dy\u017cur",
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
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 8,
                Code = "WSZ",
                Name = "Wyj\u015bcie s\u0142u\u017cbowe z automatycznym zamkni\u0119ciem",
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
                Name = "U\u017cytkownika1",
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
            // US2 has a descriptive Name, unlike the US1/US3/US4 user types around it. It is also
            // flagged as a break.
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
                Name = "U\u017cytkownika3",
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
                Name = "U\u017cytkownika4",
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
            // PNP and P15 take AttendanceTypeIds 31 and 32 but event ids 22 and 23. Their codes 36
            // and 37 sit outside the 16–26 range used above.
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
            // N1–N5 are the only entries of AdditionalsType.Overtime. The tests expect each of
            // them to sum to zero for this scenario.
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
            // NN, the first of the Day-period absences, does not count toward work time. UB is the
            // only other Day-period absence with ToWorkTime false.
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
            // ONC is the first absence with Holiday set to true. The leave types UW through UO
            // also set it, while NN, NU, DE, KR and CH leave it false.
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
            // UB has Holiday true and ToWorkTime false, the only entry that combines the two.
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
            // CH is added last and takes Id 33, after the 14–25 block of absences.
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
        /// Builds the whole scenario, and must run before SetupTest because SetupTest reads these
        /// fields. Each list is created anew, so calling it again discards the previous test's
        /// data.
        /// </summary>
        private void SetupEmployee()
        {
            // Both bounds are the same midnight. SetupTest widens them by a day on each side,
            // which gives a 48-hour period around the tested day.
            _fromDateTime = new DateTime(2015, 1, 2, 0, 0, 0);
            _toDateTime = new DateTime(2015, 1, 2, 0, 0, 0);

            // The calendar starts with an empty CalendarDays list, and td4 is its only day.
            // EmploymentDate falls on the day before the tested date, and DismissDate stays at
            // DateTime.MinValue.
            _employee = new TaEmployee()
            {
                EmployeeId = 3,
                EmployeeTaid = "004",
                LastName = "Nowak",
                FirstName = "Jan",
                Calendar = new TaCalendar()
                {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 3,
                EmploymentDate = new DateTime(2015, 1, 1, 11, 18, 17),
                DismissDate = DateTime.MinValue
            };

            // A Shifted workday with three shifts starting at 06:00. StartWork, EndWork,
            // NightTimeBegin and NightTimeEnd carry times on 2000-01-01/02, while the shifts and
            // BegFirstShiftDate carry real 2015 dates. The night window from 22:00 to 06:00
            // crosses midnight. Both precision flags are off, while the margins are 5 minutes at
            // the start and 25 minutes at the end.
            var td4 = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2015, 1, 2, 0, 0, 0),
                DayDefinitionId = 2844,
                Code = "DR1",
                Name = "Dzień roboczy 3 zmiany",
                ColorCode = -7876870,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(2000, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2000, 1, 2, 0, 0, 0),
                TimeForExit = 0,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = TimeSpan.FromHours(8),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 3,
                BegFirstShiftDate = new DateTime(2015, 1, 2, 6, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 25,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 1, 2, 6, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // First shift, 06:00–14:00. The entry at 13:54:30 falls 5 minutes 30 seconds before
            // its end.
            td4.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 2, 6, 0, 0),
                EndInterval = new DateTime(2015, 1, 2, 14, 0, 0),
                AttendanceType = null,
                Trim = false
            });
            // Second shift, 14:00–22:00. Most of the worked time lies here: the entry comes 5
            // minutes 30 seconds before its start, and the exit comes 40 seconds after its end.
            td4.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 2, 14, 0, 0),
                EndInterval = new DateTime(2015, 1, 2, 22, 0, 0),
                AttendanceType = null,
                Trim = false
            });
            // Third shift, 22:00 to 06:00 next day. It ends after the period's ToDateTime of
            // 2015-01-03 00:00. The exit at 22:00:40 lies 40 seconds into it.
            td4.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 2, 22, 0, 0),
                EndInterval = new DateTime(2015, 1, 3, 6, 0, 0),
                AttendanceType = null,
                Trim = false
            });

            // The day is attached only after its three shifts are added, so the calendar holds the
            // complete definition.
            _employee.Calendar.CalendarDays.Add(td4);

            // Called here so that each test setup also rebuilds the attendance-type catalogue
            // alongside the employee and events.
            setupAttendanceTypes();

            _events = new List<TaEvent>();
            // Entry reading at 13:54:30. Its type pair (1, 0) matches the BeginEventId and
            // BeginEventCode of PR.
            _events.Add(new TaEvent()
            {
                EventID = 18,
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
                },
                EventDate = new DateTime(2015, 1, 2, 13, 54, 30),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });
            // Exit reading at 22:00:40. Its type pair (2, 16) matches PP. From 13:54:30 the raw
            // span is 8:06:10, while the tests expect 8:06:00, so the expected values depend on
            // how the engine handles the 10 extra seconds.
            _events.Add(new TaEvent()
            {
                EventID = 35,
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
                },
                EventDate = new DateTime(2015, 1, 2, 22, 0, 40),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });

            // No absences, holidays or type pairs are supplied. The result comes from the two
            // events and the calendar alone.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Checks the calculated work time. The tests in this fixture differ only in which
        /// WorkHistory total they read and in the value they expect.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var c = wh.GetCalcTimePeriod();
            // 8:06 here is 6 minutes above the 8-hour WorkHoursNorm. The overtime tests below
            // still expect zero for the same data.
            Assert.AreEqual(new TimeSpan(08, 06, 00), c);
        }

        /// <summary>
        /// Checks the total interval length. It expects the same 8:06 as the calculated time,
        /// because no part of the span is excluded.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var c = wh.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(08, 06, 00), c);
        }
        
        /// <summary>
        /// Checks that all of the worked time is booked under the "PR" code, the type that the
        /// entry event's pair selects.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var c = wh.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(08, 06, 00), c);
        }

        /// <summary>
        /// The night window opens at 22:00 and the exit is at 22:00:40, so the raw overlap is 40
        /// seconds. Zero is expected, consistent with a total that also drops the seconds.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var c = wh.GetNightTime();
            Assert.AreEqual(new TimeSpan(00, 00, 00), c);
        }

        /// <summary>
        /// Checks the sum over all overtime types. With Overtimes empty and OvertimeCalcType 0, the
        /// 6 minutes above the norm are expected not to count as overtime.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var c = wh.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(00, 00, 00), c);
        }

        /// <summary>
        /// Checks the N1 total by code, which is expected to be zero. N2–N5 are checked the same
        /// way below.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var c = wh.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(00, 00, 00), c);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var c = wh.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(00, 00, 00), c);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var c = wh.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(00, 00, 00), c);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var c = wh.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(00, 00, 00), c);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var c = wh.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(00, 00, 00), c);
        }

        /// <summary>
        /// 2015-01-02 is a Friday and _holidays is empty. The expected value is zero even though
        /// SunAndHolidayCountBegin is set to 06:00 that day.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var c = wh.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(00, 00, 00), c);
        }

        /// <summary>
        /// Checks the delays total, expected zero. The entry at 13:54:30 lies before the 14:00
        /// shift start.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var c = wh.GetDelays();
            Assert.AreEqual(new TimeSpan(00, 00, 00), c);
        }

        /// <summary>
        /// Checks the early-exits total, expected zero. The exit at 22:00:40 lies after the 22:00
        /// shift end.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);            
            var wh = CalculationEngine.WorkHistory();
            var c = wh.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(00, 00, 00), c);
        }
    }
}
