/*
 * Runs one calculation scenario through RmDrataraTaCalculationEngine and checks the totals it
 * reports. SetupEmployee fills the private fields: the date range, one employee whose calendar
 * holds a single three-shift day, the attendance type registry from setupAttendanceTypes, six
 * reader events, and empty absence, holiday and pair lists. SetupTest then packs those fields into
 * WorkPeriod, so it must run second. Each test repeats that pair, passes WorkPeriod to
 * CalculateWorkResults, reads the result object from WorkHistory and compares one figure with a
 * fixed TimeSpan: counted, total, night, overtime, per-code, Sunday/holiday, delay or early-exit
 * time.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Fixture for one employee on one three-shift workday (27.01.2015), with the night shift
    /// running into 28.01. Every test rebuilds the data and runs the engine from scratch, so no
    /// test depends on another.
    /// </summary>
    [TestFixture()]
    public class T616_Zmianowy
    {
        /// <summary>
        /// The single employee in the scenario. Its Calendar carries the one day definition, and
        /// every event's AnEmployee points at this same object, so the events and the calendar
        /// belong to one person.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the calculated day, 27.01 at midnight. SetupTest subtracts one day from it to
        /// get the period start.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Midnight that closes the calculated day. SetupTest adds one day to it to get the period
        /// end, and that widening is what brings the 28.01 events into the period.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Created once in the constructor and reused by every test. Its public setter allows any
        /// other ICalculationEngine to be assigned before the tests run, because the tests only use
        /// CalculateWorkResults and WorkHistory through the interface.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input for CalculateWorkResults, replaced on every SetupTest call. It stays null until
        /// SetupTest first runs, so calling the engine before that would pass it null.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        /// <summary>
        /// Set to an empty list by SetupEmployee, so no date in the period is a public holiday.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Reader events in insertion order, not time order. SetupEmployee fills it with six
        /// entries, one of them flagged as deleted.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Empty in this scenario, so none of the whole-day absence entries in the registry are
        /// used.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Registry of attendance types, built anew by setupAttendanceTypes each time SetupEmployee
        /// runs. The tests read sums by the Code strings PR and N1 to N5, which must exist here.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Empty list of type pairs. It is still assigned, so the period receives an empty list
        /// rather than null.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        //-----------------------------------
        public T616_Zmianowy()
        {
            // One engine instance is shared by all tests in the fixture. Each test calls
            // CalculateWorkResults again before reading WorkHistory, so the results it reads come
            // from its own run.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        /// <summary>
        /// Builds the period the engine calculates. It reads the fields filled by SetupEmployee, so
        /// SetupEmployee must run first or the period gets null lists and a default date range.
        /// </summary>
        private void SetupTest()
        {
            // Each call ends with a brand-new period object, so a WorkPeriod left from an earlier
            // test is not handed to the engine again.
            if (WorkPeriod != null)
            {
                // Clears the reference from a previous call before the new period is assigned
                // below.
                WorkPeriod = null;
            }

            // The range is widened by one day on each side, so it runs from 26.01 00:00 to 29.01
            // 00:00. Events on 28.01 (up to 14:01:20) then fall inside the period, even though
            // _toDateTime is 28.01 00:00.
            WorkPeriod = new TaWorkPeriod()
            {
                Employee = _employee,
                FromDateTime = _fromDateTime.AddDays(-1), // 1 day before
                ToDateTime = _toDateTime.AddDays(1), // 1 day after
                Holidays = _holidays,
                EventsList =  _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs
            };
        }
        //--------------------------------------
        public void InitializaData()
        {
            // Same order as in the tests: data first, then the work period built from it.
            SetupEmployee();
            // Unlike the tests, this helper stops after building the period. CalculateWorkResults
            // still has to be called before any WorkHistory query.
            SetupTest();
        }
        //--------------------------------------
        private void setupAttendanceTypes()
        {
            // Registers every attendance type the engine may meet. Events are linked to a type
            // through BeginEventCode: code 0 goes to PR and code 16 to PP. Those are the only two
            // codes the events below use.
            _attendancetypes = new List<TaAttendancePeriod>();

            // Work attendance opened by an entry event (code 0). The PR sum is asserted at 8:00,
            // which equals the day's WorkHoursNorm.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 1,
                Code = "PR",
                Name = "Praca",
                ShortName = "",
                Color = Convert.ToInt32("-4207141"),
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

            // Out-of-work attendance, opened by an exit event (code 16). ToWorkTime is false, so
            // time in this state is not meant to add to work time.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 2,
                Code = "PP",
                Name = "Poza pracą",
                ShortName = "",
                Color = Convert.ToInt32("-1286"),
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

            // Business exit, opened by event code 17. ToWorkTime is true, so unlike PP it is set
            // up to count toward work time. No event in this scenario carries code 17.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 3,
                Code = "WS",
                Name = "Wyjście służbowe",
                ShortName = "",
                Color = Convert.ToInt32("-4565549"),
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

            // A break that still counts toward work time (IsBreak and ToWorkTime are both true).
            // Compare PO below, a break that does not count.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 4,
                Code = "SN",
                Name = "Śniadanie",
                ShortName = "",
                Color = Convert.ToInt32("-10496"),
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

            // A break that does not count toward work time.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 5,
                Code = "PO",
                Name = "Przerwa obiadowa",
                ShortName = "",
                Color = Convert.ToInt32("-2448096"),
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

            // Opened by code 25 with BeginEventId 11; from here on, ids and codes no longer rise
            // in step. ToWorkTime is false, as for PP, so it is set up not to count.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 6,
                Code = "ZP",
                Name = "Zwolnienie się pracownika",
                ShortName = "",
                Color = Convert.ToInt32("-38476"),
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

            // Opened by code 26 and counted toward work time. It is neither a break nor
            // out-of-work time.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 7,
                Code = "DYZ",
                Name = "Dyżur",
                ShortName = "",
                Color = Convert.ToInt32("-6987"),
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

            // Opened by code 150, the highest event code in the registry, with BeginEventId 18.
            // Its flags match WS: counted toward work time and not a break.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 8,
                Code = "WSZ",
                Name = "Wyjście służbowe z automatycznym zamknięciem",
                ShortName = "",
                Color = Convert.ToInt32("-2252579"),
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

            // US1 to US5 use codes 101 to 105 and BeginEventIds 13 to 17, so each steps by one. No
            // event here uses any of them.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 9,
                Code = "US1",
                Name = "Użytkownika1",
                ShortName = "",
                Color = Convert.ToInt32("-11861886"),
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

            // The only US entry with IsBreak true. Its ToWorkTime is also true, so its flags match
            // SN rather than PO.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 10,
                Code = "US2",
                Name = "Przerwa na karmienie",
                ShortName = "",
                Color = Convert.ToInt32("-989556"),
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

            // Same flags as US1: counted toward work time, not a break.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 11,
                Code = "US3",
                Name = "Użytkownika3",
                ShortName = "",
                Color = Convert.ToInt32("-3851"),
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

            // Same flags as US1 and US3. Only the code, ids, name and colour differ.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 12,
                Code = "US4",
                Name = "Użytkownika4",
                ShortName = "",
                Color = Convert.ToInt32("-1015680"),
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

            // Flags match US1, US3 and US4, with IsBreak false and ToWorkTime true.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 13,
                Code = "US5",
                Name = "Przerwa ",
                ShortName = "",
                Color = Convert.ToInt32("-329006"),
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


            // Ids 31 and 32 come before 26–30 in this list. The list order does not follow the
            // ids.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 31,
                Code = "PNP",
                Name = "Przerwa na papierosa",
                ShortName = "",
                Color = Convert.ToInt32("-5658199"),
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

            // Opened by code 37, one after PNP's code 36. It is counted toward work time and is
            // not a break.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 32,
                Code = "P15",
                Name = "Przerwa do 15 min",
                ShortName = "",
                Color = Convert.ToInt32("-4684277"),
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

            // Overtime types N1–N5 are marked AdditionalsType.Overtime. The tests expect all
            // overtime on this day in N1 and none in N2–N5.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 26,
                Code = "N1",
                Name = "Nadgodziny 50%",
                ShortName = "",
                Color = Convert.ToInt32("-657931"),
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

            // Opened by code 21. The day definition has no N2 interval, and the N2 test
            // accordingly expects zero.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 27,
                Code = "N2",
                Name = "Nadgodziny 100%",
                ShortName = "",
                Color = Convert.ToInt32("-1842205"),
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

            // Opened by code 22. No N3 interval exists in the day definition, so this entry has no
            // time range on 27.01.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 28,
                Code = "N3",
                Name = "Nadgodziny 3",
                ShortName = "",
                Color = Convert.ToInt32("-3618616"),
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

            // Opened by code 23. Like N2 and N3, it has no interval in the day definition.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 29,
                Code = "N4",
                Name = "Nadgodziny 4",
                ShortName = "",
                Color = Convert.ToInt32("-9605779"),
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

            // Opened by code 24. The day definition's zero-length N5 interval builds its own
            // TaAttendancePeriod with the same id 30 and code N5 instead of pointing at this
            // entry. The N1 interval does the same with id 26.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 30,
                Code = "N5",
                Name = "Nadgodziny 5",
                ShortName = "",
                Color = Convert.ToInt32("-5526613"),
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

            // Day-type entries (NN and the rest below) have BeginEventId and BeginEventCode of -1,
            // so no reader event is linked to them. They are reached only through absences, and
            // this fixture's absence list is empty.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 14,
                Code = "NN",
                Name = "Nieobecność nieusprawiedliwiona",
                ShortName = "",
                Color = Convert.ToInt32("-16777216"),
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

            // Whole-day type with ToWorkTime true, unlike NN. Holiday is false.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 15,
                Code = "NU",
                Name = "Nieobecność usprawiedliwiona",
                ShortName = "",
                Color = Convert.ToInt32("-1468806"),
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

            // Whole-day type counted toward work time and not marked Holiday. Its flags are the
            // same as NU's.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 16,
                Code = "DE",
                Name = "Delegacja",
                ShortName = "",
                Color = Convert.ToInt32("-12042869"),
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

            // Holiday is true here. Among the absence types, this flag is set for ONC and the
            // leave types UW, UWZ, UM, UT, UWY, UB and UO.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 17,
                Code = "ONC",
                Name = "Opieka nad członkiem rodziny",
                ShortName = "",
                Color = Convert.ToInt32("-3308225"),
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

            // Same flags as NU and DE: Day period, counted toward work time, Holiday false.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 18,
                Code = "KR",
                Name = "Krwiodastwo",
                ShortName = "",
                Color = Convert.ToInt32("-16777216"),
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

            // Counted toward work time and marked Holiday. The leave entries after it share these
            // flags, except UB.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 19,
                Code = "UW",
                Name = "Urlop wypoczynkowy",
                ShortName = "",
                Color = Convert.ToInt32("-12799119"),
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

            // Flags identical to UW: Day period, ToWorkTime true, Holiday true.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 20,
                Code = "UWZ",
                Name = "Urlop na żądanie",
                ShortName = "",
                Color = Convert.ToInt32("-8355840"),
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

            // Flags identical to UW; only the code, id, name and colour change.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 21,
                Code = "UM",
                Name = "Urlop macierzyński",
                ShortName = "",
                Color = Convert.ToInt32("-14634326"),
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

            // Flags identical to UW.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 22,
                Code = "UT",
                Name = "Urlop tacierzyński",
                ShortName = "",
                Color = Convert.ToInt32("-10510688"),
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

            // Flags identical to UW. It is the last entry before UB, the leave type that breaks
            // the pattern.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 23,
                Code = "UWY",
                Name = "Urlop wychowawczy",
                ShortName = "",
                Color = Convert.ToInt32("-13676721"),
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

            // The only leave type with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 24,
                Code = "UB",
                Name = "Urlop bezpłatny",
                ShortName = "",
                Color = Convert.ToInt32("-16713062"),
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

            // Flags identical to UW. It is the last of the leave entries.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 25,
                Code = "UO",
                Name = "Urlop okolicznościowy",
                ShortName = "",
                Color = Convert.ToInt32("-6632142"),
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

            // Id 33 is the highest id in the registry, and this entry sits at the end of the list.
            // Its flags match NU, DE and KR rather than the leave types, with Holiday false.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 33,
                Code = "CH",
                Name = "Zwolnienie chorobowe",
                ShortName = "",
                Color = Convert.ToInt32("-5103070"),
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
        //--------------------------------------
        private void SetupEmployee()
        {
            // The calculated day is 27.01, with _toDateTime set to midnight that ends it.
            // SetupTest adds one more day on each side.
            _fromDateTime = new DateTime(2015, 1, 27, 0, 0, 0, 0);
            // Together the two fields bound one 24-hour day. Every 28.01 event falls after this
            // boundary and reaches the period only through the widening in SetupTest.
            _toDateTime = new DateTime(2015, 1, 28, 0, 0, 0, 0);

            // DismissDate of DateTime.MinValue is used as "not set". The calendar holds only the
            // single day definition added below.
            _employee = new TaEmployee
            {
                EmployeeId = 3,
                EmployeeTaid = "004",
                LastName = "Nowicki",
                FirstName = "Tomasz",
                Calendar = new TaCalendar { CalendarId = 0, CalendarName = "Kalendarz_001", CalendarYear = 2015, CalendarDays = new List<TaCalendarWorkDayDef>() },
                Groupid = 3,
                EmploymentDate = new DateTime(2015, 1, 1, 11, 18, 17, 0),
                DismissDate = DateTime.MinValue
            };


            //test day 27.01.2015

            TaCalendarWorkDayDef test27j2015 = new TaCalendarWorkDayDef()
                                               {
	                                               WorkDayDate = new DateTime(2015, 1, 27, 00, 00, 00, 00),
	                                               DayDefinitionId = 2868,
	                                               Code = "DR1",
	                                               Name = "Dzień roboczy 3 zmiany",
	                                               ColorCode = -7876870,
	                                               WorkDayType = TaWorkDayType.WorkDay,
	                                               WorkingTimeType = TaWorkingTimeType.Shifted,
	                                               DayDefBegin = DateTime.MinValue,
	                                               DayDefEnd = DateTime.MinValue,
	                                               StartWork = new DateTime(2000, 01, 01, 00, 00, 00, 00),
	                                               EndWork = new DateTime(2000, 01, 02, 00, 00, 00, 00),
	                                               TimeForExit = 0,
	                                               LaterExitTime = DateTime.MinValue,
	                                               EarlierEntryTime = DateTime.MinValue,
	                                               OvertimeCalcType = 1,
	                                               WorkHoursNorm = new TimeSpan(8, 0, 0),
	                                               NightTimeBegin = new DateTime(2000, 01, 01, 22, 00, 00, 00),
	                                               NightTimeEnd = new DateTime(2000, 01, 01, 06, 00, 00, 00),
	                                               NumberOfShifts = 3,
	                                               BegFirstShiftDate = new DateTime(2015,1,27,6,0,0,0),
	                                               BegEndWorkHour = new DateTime(2000, 01, 01, 00, 00, 00, 00),
	                                               BeginWorkPrecisionEnabled = false,
	                                               EndWorkPrecisionEnabled = false,
	                                               BeginWorkPresision = 30,
	                                               EndWorkPrecision = 30,
	                                               BeginWorkMargin = 5,
	                                               EndWorkMargin = 5,
	                                               DelayAfterTime = DateTime.MinValue,
	                                               EarlierExitBeforeTime = DateTime.MinValue,
	                                               SunAndHolidayCountBegin = new DateTime(2015,1,27,6,0,0,0),
                                                   Breaks = new List<TaAttendanceInterval>(),
	                                               Overtimes = new List<TaAttendanceInterval>(),
	                                               Shifts = new List<TaAttendanceInterval>(),
	                                               ListNormativeMinConstraints = new List<TaConstraint>(),
                                                   ListNormativeMaxConstraints = new List<TaConstraint>()
                                               };

            //**Overtimes[0] [1]

            test27j2015.Overtimes.Add(
                new TaAttendanceInterval()
                {
                    AttType = TaIntervalType.TaOvertime,
                    BeginInterval = new DateTime(2015, 1, 27, 8, 0, 0, 0),
                    EndInterval = new DateTime(2015, 1, 27, 8, 0, 0, 0),
                    AttendanceType = new TaAttendancePeriod()
                                               {
	                                               AttendanceTypeId = 30,
	                                               Code = "N5",
	                                               Name = "Nadgodziny 5",
	                                               ShortName = "",
	                                               Color = -5526613,
	                                               PeriodType = TaAttendancePeriodType.Period,
	                                               BeginEventId = 10,
	                                               PredefinedCode = "N5",
	                                               ToWorkTime = false,
	                                               Holiday = false,
	                                               ToLeaveAllowance = false
                                               },
                    Trim = false
                }
              );

            // The first overtime interval, N5 from 08:00 to 08:00, has zero length. This one, N1
            // from 08:00 to 09:00, has one hour. Both start right after the 8:00 norm. The tests
            // expect N5 at zero and the whole 1:52 of overtime in N1.
            test27j2015.Overtimes.Add(
                new TaAttendanceInterval()
                {
	                AttType = TaIntervalType.TaOvertime,
	                BeginInterval = new DateTime (2015,1,27,8,0,0,0),
	                EndInterval = new DateTime (2015,1,27,9,0,0,0),
	                AttendanceType = new TaAttendancePeriod()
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
		                                 ToLeaveAllowance = false
	                                 },
	                Trim = false
                }
              );
            //**Shifts[0] [1] [2]

            test27j2015.Shifts.Add(
                new TaAttendanceInterval()
                {
	                AttType = TaIntervalType.TaShift,
	                BeginInterval = new DateTime (2015,1,27,6,0,0,0),
	                EndInterval = new DateTime (2015,1,27,14,0,0,0),
	                AttendanceType = null,
	                Trim = false
                }
              );

            // The three shifts of eight hours each cover 06:00 on 27.01 to 06:00 on 28.01. This
            // matches BegFirstShiftDate and NumberOfShifts = 3. The last shift crosses midnight.
            test27j2015.Shifts.Add(
                new TaAttendanceInterval()
                {
	                AttType = TaIntervalType.TaShift,
	                BeginInterval = new DateTime (2015,1,27,14,0,0,0),
	                EndInterval = new DateTime (2015,1,27,22,0,0,0),
	                AttendanceType = null,
	                Trim = false
                }
              );

            // Night shift, 22:00–06:00. It lies exactly inside the night window (NightTimeBegin
            // 22:00, NightTimeEnd 06:00). That is why night time is asserted at 8:00, the same as
            // the shift length.
            test27j2015.Shifts.Add(
                new TaAttendanceInterval()
                {
	                AttType = TaIntervalType.TaShift,
	                BeginInterval = new DateTime (2015,1,27,22,0,0,0),
	                EndInterval = new DateTime (2015,1,28,6,0,0,0),
	                AttendanceType = null,
	                Trim = false
                }
              );

            // The day definition is attached only after its overtimes and shifts are filled. It is
            // the one calendar day the employee has.
            _employee.Calendar.CalendarDays.Add(test27j2015);

            //test day 27.01.2015 koniec




            //zdarzenia do testow

            setupAttendanceTypes();


            // zdarzenia

            _events = new List<TaEvent>();
            // The events are in this order: exit 27.01 07:21:10, entry 27.01 21:50:10, entry 28.01
            // 05:41:20, deleted exit 28.01 06:23, exit 28.01 14:01:20, exit 28.01 07:42:00. They
            // are not added in time order: 07:42 comes last. Any assertion therefore relies on the
            // engine ordering them by EventDate.
            _events.Add(new TaEvent
            {
                EventID = 546,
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
                EventDate = new DateTime(2015, 1, 27, 7, 21, 10),
                IsDeleted = false,
                TaType = new TaEventType
                {
                   EventTypeId = 2,
                   EventCode = 16,
                   EventName = "Wyjście",
                   Predefined = true                
                }
            });

            // Entry at 21:50:10, which is 9 min 50 s before the night shift starts at 22:00. Event
            // code 0 links it to PR. The earlier event, the 07:21:10 exit on 27.01, has no entry
            // before it in the list, so this is the first entry of the day.
            _events.Add(new TaEvent
            {
                EventID = 562,
                AnEmployee = _employee,
                EventController = new TaControlPoint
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
                EventDate = new DateTime(2015, 1, 27, 21, 50, 10),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });

            // A second entry with no exit after the first one, at 21:50:10. Two entries in a row
            // are part of the scenario.
            _events.Add(new TaEvent
            {
                EventID = 564,
                AnEmployee = _employee,
                EventController = new TaControlPoint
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
                EventDate = new DateTime(2015, 1, 28, 5, 41, 20),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });

            // IsDeleted is true. The expected totals only work out if this 06:23 exit is ignored.
            // The time then runs on to the 07:42 exit.
            _events.Add(new TaEvent
            {
                EventID = 571,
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
                EventDate = new DateTime(2015, 1, 28, 6, 23, 00),
                IsDeleted = true,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });

            // Exit at 14:01:20 on 28.01, eight hours after the night shift ended and after the
            // 07:42 exit. It lies inside the widened period, but the expected 9:52 leaves no room
            // for time counted up to this exit.
            _events.Add(new TaEvent
            {
                EventID = 582,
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
                EventDate = new DateTime(2015, 1, 28, 14, 1, 20),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });

            // Exit at 07:42:00, from a different control point ("Wyjście Biuro"). From the
            // 21:50:10 entry this is 9h51m50s. The totals are asserted at 9:52.
            _events.Add(new TaEvent
            {
                EventID = 688,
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
                EventDate = new DateTime(2015, 1, 28, 7, 42, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });


            // nieobecności


            _absences = new List<TAAbsence>();

            // No holidays are defined. This goes with the Sun/holiday assertion of zero on a
            // Tuesday workday.
            _holidays = new List<TaHoliday>();

            // No attendance type pairs are defined.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }
        //--------------------------------------
        //TESTY
        //--------------------------------------
        [Test()]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeOK()
        {
            // Data has to be rebuilt before every run, because SetupTest reads the fields set by
            // SetupEmployee.
            SetupEmployee();
            // Must follow SetupEmployee, because it copies the freshly set fields into a new
            // WorkPeriod. Swapping the two calls would pass the previous test's data, or nulls on
            // the first run.
            SetupTest();

            // Runs the calculation on this test's period. WorkHistory is read only after this
            // call, so the history reflects this period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // The returned history object answers every query the tests make: counted, total,
            // night, overtime, per-code, Sunday/holiday, delay and early-exit time.
            var workHistory = CalculationEngine.WorkHistory();

            // Counted work time. The raw span from 21:50:10 to 07:42:00 is 9:51:50, so an exact
            // match with 9:52:00 requires the engine's result to be brought to whole minutes, here
            // by adding 10 s.
            TimeSpan workTimereal = workHistory.GetCalcTimePeriod();
            // 9:52 = 8:00 norm (PR) + 1:52 overtime (N1). The total-time, attendance and overtime
            // tests must stay consistent with this split.
            var workTimerequired = new TimeSpan(9, 52, 0);

            // NUnit takes the expected value first. The comparison is exact to the tick, so a
            // result of 9:51:50 or 9:52:01 fails.
            Assert.AreEqual(workTimerequired, workTimereal);
        }
         //-------------------------------------------------
         [Test()]
         public void AnastatioArispe2015_01_27_2015_01_28IsTotalTimeOK()
         {
             // Fresh data for this test; the fields left by any earlier test are overwritten here.
             SetupEmployee();
             // Replaces WorkPeriod with one built from the data just set.
             SetupTest();
             // Recalculates on the new period, so GetTimePeriod below reads this run's history.
             CalculationEngine.CalculateWorkResults(WorkPeriod);
             var workHistory = CalculationEngine.WorkHistory();

             // Total time is expected to equal counted work time (both 9:52). No out-of-work time
             // between the entry and the 07:42 exit reduces the count.
             var workTimereal = workHistory.GetTimePeriod();
             // The same value GetCalcTimePeriod is expected to return. An engine change that makes
             // the two differ breaks one of the two tests.
             var workTimerequired = new TimeSpan(9, 52, 0);

             // Exact TimeSpan comparison; the raw 9:51:50 would fail here too.
             Assert.AreEqual(workTimerequired, workTimereal);
         }
         
         //-------------------------------------------------
         [Test()]
         public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeAttendanceOK()
         {
             // Rebuilds employee, calendar day, registry and events before the PR sum is taken.
             SetupEmployee();
             // Builds the period from those fields; the engine reads the 8:00 WorkHoursNorm from
             // the calendar day carried by the employee.
             SetupTest();

             // Runs the engine; the PR sum below depends on this run.
             CalculationEngine.CalculateWorkResults(WorkPeriod);
             // The history holds per-code sums that are read by their Code string.
             var workHistory = CalculationEngine.WorkHistory();

             // Sum for the code PR only. The remaining 1:52 is read under N1 in its own test.
             var workTimereal = workHistory.GetAttendanceSumCalcTimePeriod("PR");
             // Work attendance is capped at the WorkHoursNorm of 8:00. The rest goes to overtime.
             var workTimerequired = new TimeSpan(8, 0, 0);

             // 8:00 here plus 1:52 in N1 must add back up to the 9:52 of the counted-time test.
             Assert.AreEqual(workTimerequired, workTimereal);
         }
         //-------------------------------------------------
         [Test()]
         public void AnastatioArispe2015_01_27_2015_01_28IsNightTimeOK()
         {
             // Same preparation as the other tests; the night window comes from NightTimeBegin and
             // NightTimeEnd of the day definition.
             SetupEmployee();
             // Builds a new period covering 26.01 to 29.01, which contains the whole night shift.
             SetupTest();
             // Runs the engine before the night total is read.
             CalculationEngine.CalculateWorkResults(WorkPeriod);
             // Fetches the history of this run.
             var workHistory = CalculationEngine.WorkHistory();

             // The worked span runs from 21:50:10 to 07:42:00. Removing the 9 min 50 s before the
             // window and the 1 h 42 min after it leaves exactly 8:00.
             var workTimereal = workHistory.GetNightTime();
             // 8:00 is the full 22:00–06:00 night window. Work before 22:00 and after 06:00 lies
             // outside it.
             var workTimerequired = new TimeSpan(8, 0, 0);

             // 22:00 to 06:00 is eight whole hours with no seconds, so this value needs no
             // rounding to match.
             Assert.AreEqual(workTimerequired, workTimereal);
         }
         //------------------------------------------------- 
         [Test()]
         public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeOK()
         {
             // Rebuilds the data, including the two overtime intervals of the day definition.
             SetupEmployee();
             // Builds the period passed to the engine below.
             SetupTest();
             // Runs the engine; overtime is split from work time during this call.
             CalculationEngine.CalculateWorkResults(WorkPeriod);
             // History of this run, holding both the overall and the per-code overtime.
             var workHistory = CalculationEngine.WorkHistory();

             // Overall overtime. The per-code tests that follow read the same time by code.
             var workTimereal = workHistory.GetOvertimesSum();
             // 9:52 total − 8:00 norm = 1:52 of overtime.
             var workTimerequired = new TimeSpan(1, 52, 0);

             // Must equal the N1 figure plus N2 to N5, all of which are expected at zero: 1:52 + 0
             // + 0 + 0 + 0 = 1:52.
             Assert.AreEqual(workTimerequired, workTimereal);
         }
        //------------------------------------------------- 
         [Test()]
         public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN1OK()
         {
             // Rebuilds the data before the N1 sum is taken.
             SetupEmployee();
             // New period from the refreshed fields.
             SetupTest();
             // Runs the engine on that period.
             CalculationEngine.CalculateWorkResults(WorkPeriod);
             // History of this run.
             var workHistory = CalculationEngine.WorkHistory();

             // Sum for N1, whose day-definition interval runs from 08:00 to 09:00 on 27.01.
             var workTimereal = workHistory.GetAttendanceSumCalcTimePeriod("N1");
             // All of the 1:52 overtime falls into N1. This matches the overtime test above, so
             // both must change together.
             var workTimerequired = new TimeSpan(1, 52, 0);

             // 1:52 is longer than the one-hour length of that interval, so the expected value
             // does not come from the interval's length alone.
             Assert.AreEqual(workTimerequired, workTimereal);
         }
        //------------------------------------------------- 
         [Test()]
         public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN2OK()
         {
             // Rebuilds the data; the day definition again gets only the N5 and N1 overtime
             // intervals.
             SetupEmployee();
             // New period from the refreshed fields.
             SetupTest();
             // Runs the engine before N2 is read.
             CalculationEngine.CalculateWorkResults(WorkPeriod);
             // History of this run.
             var workHistory = CalculationEngine.WorkHistory();

             // Per-code sum for N2. The registry has N2, but the day's Overtimes list holds only
             // N5 and N1.
             var workTimereal = workHistory.GetAttendanceSumCalcTimePeriod("N2");
             // N2 is not defined in the day's overtimes, so it gets nothing.
             var workTimerequired = new TimeSpan(0, 0, 0);

             // Exact zero is required; any time placed under N2 fails this test.
             Assert.AreEqual(workTimerequired, workTimereal);
         }
        //------------------------------------------------- 
         [Test()]
         public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN3OK()
         {
             // Rebuilds the data before the N3 sum is taken.
             SetupEmployee();
             // New period from the refreshed fields.
             SetupTest();
             // Runs the engine on that period.
             CalculationEngine.CalculateWorkResults(WorkPeriod);
             // History of this run.
             var workHistory = CalculationEngine.WorkHistory();

             // N3 has a registry entry but no interval in the day definition.
             var workTimereal = workHistory.GetAttendanceSumCalcTimePeriod("N3");
             // Zero expected, for the same reason as N2.
             var workTimerequired = new TimeSpan(0, 0, 0);

             // Exact comparison against zero.
             Assert.AreEqual(workTimerequired, workTimereal);
         }
        //------------------------------------------------- 
         [Test()]
         public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN4OK()
         {
             // Rebuilds the data before the N4 sum is taken.
             SetupEmployee();
             // New period from the refreshed fields.
             SetupTest();
             // Runs the engine on that period.
             CalculationEngine.CalculateWorkResults(WorkPeriod);
             // History of this run.
             var workHistory = CalculationEngine.WorkHistory();

             // N4 sum. Like N2 and N3, N4 has no interval on this day.
             var workTimereal = workHistory.GetAttendanceSumCalcTimePeriod("N4");
             // Zero expected.
             var workTimerequired = new TimeSpan(0, 0, 0);

             // Exact comparison against zero.
             Assert.AreEqual(workTimerequired, workTimereal);
         }
        //------------------------------------------------- 
         [Test()]
         public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN5OK()
         {
             // Rebuilds the data, including the N5 interval that starts and ends at 08:00.
             SetupEmployee();
             // New period from the refreshed fields.
             SetupTest();
             // Runs the engine on that period.
             CalculationEngine.CalculateWorkResults(WorkPeriod);
             // History of this run.
             var workHistory = CalculationEngine.WorkHistory();

             // N5 sum. Its interval has a begin and an end of 08:00 on 27.01, a length of zero.
             var workTimereal = workHistory.GetAttendanceSumCalcTimePeriod("N5");
             // N5 is defined in the day's overtimes, but as a zero-length interval, and it is
             // expected to collect nothing.
             var workTimerequired = new TimeSpan(0, 0, 0);

             // Exact zero is required even though N5 is the first entry in the day's Overtimes
             // list.
             Assert.AreEqual(workTimerequired, workTimereal);
         }
        //-------------------------------------------------
         [Test()]
         public void AnastatioArispe2015_01_27_2015_01_28IsSunAndholidayOK()
         {
             // Rebuilds the data with an empty holiday list.
             SetupEmployee();
             // New period from the refreshed fields.
             SetupTest();
             // Runs the engine on that period.
             CalculationEngine.CalculateWorkResults(WorkPeriod);
             // History of this run.
             var workHistory = CalculationEngine.WorkHistory();

             // Sunday and holiday time over the period.
             var workTimereal = workHistory.GetSunAndHolidays();
             // Zero, because 27.01.2015 is a WorkDay with no holidays in the list.
             // SunAndHolidayCountBegin is set to 06:00 on the same date.
             var workTimerequired = new TimeSpan(0, 0, 0);

             // Any non-zero value would mean some time was counted as Sunday or holiday time
             // despite the empty holiday list.
             Assert.AreEqual(workTimerequired, workTimereal);
         }
        //------------------------------------------------- 
         [Test()]
         public void AnastatioArispe2015_01_27_2015_01_28IsDelaysOK()
         {
             // Rebuilds the data, including the 21:50:10 entry that the delay check turns on.
             SetupEmployee();
             // New period from the refreshed fields.
             SetupTest();
             // Runs the engine on that period.
             CalculationEngine.CalculateWorkResults(WorkPeriod);
             // History of this run.
             var workHistory = CalculationEngine.WorkHistory();

             // Late-arrival time summed over the period.
             var workTimereal = workHistory.GetDelays();
             // The entry at 21:50:10 is before the 22:00 shift start, so no delay is expected.
             var workTimerequired = new TimeSpan(0, 0, 0);

             // Exact zero is required, so even a few seconds of delay fails this test.
             Assert.AreEqual(workTimerequired, workTimereal);
         }
        //------------------------------------------------- 
         [Test()]
         public void AnastatioArispe2015_01_27_2015_01_28IsEarlierExitsOK()
         {
             // Rebuilds the data, including the exits at 07:21:10 on 27.01 and at 07:42, 14:01:20
             // and the deleted 06:23 on 28.01.
             SetupEmployee();
             // New period from the refreshed fields.
             SetupTest();
             // Runs the engine on that period.
             CalculationEngine.CalculateWorkResults(WorkPeriod);
             // History of this run.
             var workHistory = CalculationEngine.WorkHistory();

             // Early-departure time. The 07:21:10 exit on 27.01 falls inside the first shift,
             // 06:00–14:00, yet zero is still expected.
             var workTimereal = workHistory.GetEarlierExits();
             // The last exit at 07:42 is after the 06:00 end of the shift, so no early departure
             // is expected.
             var workTimerequired = new TimeSpan(0, 0, 0);

             // Exact zero is required; any early-exit time fails this test.
             Assert.AreEqual(workTimerequired, workTimereal);
         }
        //-------------------------------------------------
    }
}
