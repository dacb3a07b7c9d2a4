/*
 * An NUnit fixture that builds one night-shift employee for 16–17 January 2015 and checks a
 * `RmDrataraTaCalculationEngine` calculation against fixed results. `SetupEmployee` fills the
 * fields: employee, calendar day, attendance types, clock events and empty absence, holiday and
 * pair lists. `SetupTest` packs those fields into a `TaWorkPeriod` that is one day wider on each
 * side. Every test then runs the same three steps: rebuild the data, call `CalculateWorkResults`,
 * and read one total from `WorkHistory()`. Each test asserts a single figure: work time, total
 * time, PR time, night time, overtime in total and per N1–N5 type, Sunday/holiday time, delays or
 * earlier exits.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    using System;
    using System.Collections.Generic;

    using NUnit.Framework;

    using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
    using Dratara.TimeAndAttendance.BusinessObjects;
    using Dratara.TimeAndAttendance.BusinessLogicEngine;

    /// <summary>
    /// NUnit by default makes one instance of this class for all its tests, so the engine created
    /// in the constructor is shared between tests, while the input data is rebuilt by each test.
    /// </summary>
    [TestFixture]
    public class T045_Staly
    {
        /// <summary>
        /// The employee whose calendar and events are fed to the engine; `SetupEmployee` replaces
        /// it on every call.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// First day of the checked range; `SetupTest` moves it one day earlier when building the
        /// work period.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Last day of the checked range; `SetupTest` moves it one day later when building the work
        /// period.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holiday list handed to the engine; it stays empty in this scenario, so no day here is a
        /// declared holiday.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock-in and clock-out events, in date order, that the engine turns into attendance
        /// intervals.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absences for the period; left empty, so nothing here is booked as leave or sickness.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance types (work, breaks, overtime and day absences) the engine
        /// matches events and intervals against.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance type pairs passed with the period; an empty list in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Engine under test. The tests call `CalculateWorkResults` first and only then
        /// `WorkHistory()`, so results are read after a calculation on the current period.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Input for one calculation. `SetupTest` rebuilds it from the private fields, so it
        /// reflects whatever `SetupEmployee` last stored.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        public T045_Staly()
        {
            // The concrete engine is fixed here; the tests reach it only through the
            // `ICalculationEngine` property.
            this.CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Must run after `SetupEmployee`: it only copies the fields into a new `TaWorkPeriod` and
        /// reads no data of its own.
        /// </summary>
        private void SetupTest()
        {
            // Drops a work period left over from an earlier test before a new one is assigned
            // below.
            if (this.WorkPeriod != null)
            {
                this.WorkPeriod = null;
            }

            // The range is widened by one day on each side. With 16 and 17 January stored, the
            // period runs from 15 January 00:00 to 18 January 00:00, so events just outside the
            // checked days, such as the exit at 06:04:40 on the 16th, still reach the engine.
            this.WorkPeriod = new TaWorkPeriod
            {
                Employee = this._employee,
                FromDateTime = this._fromDateTime.AddDays(-1),
                ToDateTime = this._toDateTime.AddDays(1),

                Holidays = this._holidays,
                EventsList = this._events,
                Absences = this._absences,
                AttendanceTypes = this._attendancetypes,
                AttendanceTypesPairs = this._attendanceTypesPairs,
            };
        }

        /// <summary>
        /// Runs the same two steps every test performs, in the order they need. If `SetupTest` ran
        /// first, `_fromDateTime` would still be `DateTime.MinValue`, and `AddDays(-1)` on it
        /// throws `ArgumentOutOfRangeException`.
        /// </summary>
        public void InitializaData()
        {
            this.SetupEmployee();
            this.SetupTest();
        }

        /// <summary>
        /// Builds the full type catalogue in a fresh list, so repeated calls do not duplicate
        /// entries. Period types name the clock event that opens them through `BeginEventId` and
        /// `BeginEventCode`. Day types use -1 for both, as they are not opened by a clock event.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list per call, so each test starts from the same catalogue.
            this._attendancetypes = new List<TaAttendancePeriod>();

            // PR is opened by event type 1 with code 0, the pair carried by the entry event in
            // `SetupEmployee`. Its time counts toward work time.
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
            // PP is opened by event type 2 with code 16, the same pair the two exit events carry.
            // It has `ToWorkTime` false, so it does not count as work.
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
            // SN is marked `IsBreak` and counts toward work time. The calendar day's 15-minute
            // break interval uses this code.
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
            // PO is a break that does not count toward work time, unlike SN, which is also a break
            // but counts.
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
            // ZP is opened by event 11, code 25, and is excluded from work time.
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
            // DYZ is opened by event 12, code 26, and counts toward work time.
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
            // WSZ is opened by event 18 with code 150, outside the 100s used by the US1–US5 types
            // below.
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
            // US1 to US5 are opened by events 13 to 17 with codes 101 to 105. Of these, only US2
            // is marked as a break, and all five count toward work time.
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
            // The ids here and below are not in list order: 31 and 32 come before 26–30. Anything
            // that looks types up should use `AttendanceTypeId` or `Code`, not list position.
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
            // N1 to N5 are the only types with `AdditionalsType.Overtime`, opened by events 6 to
            // 10 with codes 20 to 24. The N1–N5 tests read these codes back from the work history.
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
            // From here on, every entry is a whole-day absence type (`PeriodType.Day`,
            // `AdditionalsType.Absence`). None is opened by a clock event, hence the -1 ids and
            // codes.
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
            // NU differs from NN above in counting toward work time (`ToWorkTime` true versus
            // false).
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
            // ONC is the first type with `Holiday` set. UW, UWZ, UM, UT, UWY, UB and UO below set
            // it as well.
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
            // UB is the only `Holiday` type that does not count toward work time.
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
            // CH has id 33, the highest in the list, although it is added last among the absence
            // types.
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
        /// Stores every input for the scenario. `SetupTest` must be called afterwards to wrap them
        /// in a `TaWorkPeriod`. Each call creates new objects, so tests do not see data changed by
        /// an earlier test.
        /// </summary>
        private void SetupEmployee()
        {
            // Checked range is 16 January to 17 January 2015. 16 January is a Friday and the 17th
            // a Saturday, so neither day of the shift is a Sunday.
            _fromDateTime = new DateTime(2015, 1, 16);
            _toDateTime = new DateTime(2015, 1, 17);

            // The calendar starts with an empty day list that is filled just below.
            // `EmploymentDate` and `DismissDate` are both `DateTime.MinValue`.
            this._employee = new TaEmployee
            {
                EmployeeId = 5,
                EmployeeTaid = "006",
                LastName = "Nowak",
                FirstName = "Jan",
                Calendar = new TaCalendar { CalendarId = 0, CalendarName = "Kalendarz_001", CalendarYear = 2015, CalendarDays = new List<TaCalendarWorkDayDef>() },
                Groupid = 4,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            {
                // One fixed night shift on 16 January. Work runs 22:00 to 06:00 the next day, 8
                // hours, matching `WorkHoursNorm`. The day window `DayDefBegin`–`DayDefEnd` spans
                // 19:00 to 10:00, leaving 3 hours before the shift and 4 after it.
                // `NightTimeBegin` and `NightTimeEnd` give 22:00 and 06:00, the same clock times
                // as the shift. Both precision flags are false, alongside the precision and margin
                // minutes.
                TaCalendarWorkDayDef taCalendarWorkDayDef = new TaCalendarWorkDayDef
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
                    WorkHoursNorm = new TimeSpan(08, 00, 00),
                    NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                    NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                    NumberOfShifts = 0,
                    BegFirstShiftDate = new DateTime(2015, 1, 16),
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
                // A 15-minute break from 01:00 to 01:15, typed as SN. Its attendance type is built
                // inline because the catalogue is only filled further down in this method. It sets
                // no `IsBreak` or `BeginEventCode`, so those keep their defaults here.
                taCalendarWorkDayDef.Breaks.Add(new TaAttendanceInterval
                {
                    AttType = TaIntervalType.TaBreak,
                    BeginInterval = new DateTime(2015, 1, 16, 1, 0, 0),
                    EndInterval = new DateTime(2015, 1, 16, 1, 15, 0),
                    AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false },
                    Trim = false
                });

                // The day is added only after its break list is complete, so the calendar holds
                // one day with one break.
                _employee.Calendar.CalendarDays.Add(taCalendarWorkDayDef);
            }


         


            // Called after the calendar is built and before the events are created, so
            // `_attendancetypes` is ready when `SetupTest` reads it.
            setupAttendanceTypes();

            // Three events in date order: an exit on the 16th at 06:04:40 with no entry before it,
            // then an entry at 21:50:30 and an exit at 06:00:00 on the 17th that enclose the night
            // shift.
            this._events = new List<TaEvent>();

            // An exit with no matching entry in this list, nearly 16 hours before the shift
            // starts. It lies inside the widened period, so the engine receives it.
            this._events.Add(new TaEvent { EventID = 299, AnEmployee = this._employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 16, 6, 4, 40), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } });
            // The entry is 9 minutes 30 seconds before the 22:00 shift start.
            this._events.Add(new TaEvent { EventID = 320, AnEmployee = this._employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 1, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 16, 21, 50, 30), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true } });
            // The exit falls exactly at `EndWork`, 06:00 on the 17th, so nothing is worked beyond
            // the scheduled end.
            this._events.Add(new TaEvent { EventID = 322, AnEmployee = this._employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 17, 6, 0, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } });


            // No absences, holidays or type pairs: only the clock events and the calendar shape
            // the results.
            this._absences = new List<TAAbsence>();

            this._holidays = new List<TaHoliday>();

            this._attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Calculated work time is 8 hours. The entry at 21:50:30 precedes the 22:00 start and the
        /// exit equals the 06:00 end, so the assertion pins the counted time to the scheduled
        /// 22:00–06:00 span, 8 hours.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsWorkTimeOK()
        {
            // Setup runs inside each test rather than in a `[SetUp]` method, so every test
            // rebuilds its data in the required order: employee data first, then the work period.
            SetupEmployee();
            this.SetupTest();

            // The calculation must run before `WorkHistory()` is read; the history is then queried
            // for a single total.
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();

            TimeSpan sum = workHistory.GetCalcTimePeriod();

            // Expected 8:00, the length of 22:00 to 06:00 and equal to the day's `WorkHoursNorm`.
            Assert.AreEqual(new TimeSpan(8, 00, 00), sum);
        }

        /// <summary>
        /// Total presence time. From the entry at 21:50:30 to the exit at 06:00:00 is 8 h 9 min 30
        /// s.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsTotalTimeOK()
        {
            SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();

            TimeSpan sum = workHistory.GetTimePeriod();

            // The assertion expects 8:10, not the raw 8:09:30, so the engine's handling of the 30
            // seconds is fixed by this value.
            Assert.AreEqual(new TimeSpan(8, 10, 00), sum);
        }

        /// <summary>
        /// Time booked under the PR type only, as opposed to the whole work time checked above.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();

            TimeSpan sum = workHistory.GetAttendanceSumCalcTimePeriod("PR");

            // Expected 7:45, which is 8:00 minus 15 minutes, the length of the 01:00–01:15 SN
            // break on the calendar day.
            Assert.AreEqual(new TimeSpan(7, 45, 00), sum);
        }


        /// <summary>
        /// Night time checks the overlap of the counted work with the 22:00–06:00 night window.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsNightTimeOK()
        {
            SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();

            TimeSpan sum = workHistory.GetNightTime();

            // Expected 8:00: the shift 22:00–06:00 lies wholly inside the night window of the same
            // clock times.
            Assert.AreEqual(new TimeSpan(8, 00, 00), sum);
        }

        /// <summary>
        /// Total overtime. The exit at exactly 06:00 adds no time after `EndWork`, and the early
        /// entry is not counted as overtime here.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeOK()
        {
            SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();

            TimeSpan sum = workHistory.GetOvertimesSum();

            // Expected zero overtime in total, which the per-type tests below confirm code by
            // code.
            Assert.AreEqual(new TimeSpan(0, 00, 0), sum);
        }
        /// <summary>
        /// Overtime booked under N1, one of the five `AdditionalsType.Overtime` codes in the
        /// catalogue.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN1OK()
        {
            SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();

            TimeSpan sum = workHistory.GetAttendanceSumCalcTimePeriod("N1");

            // Zero, as no overtime arises in this scenario.
            Assert.AreEqual(new TimeSpan(0, 00, 0), sum);
        }

        /// <summary>
        /// Overtime booked under N2; the same zero is expected as for N1.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN2OK()
        {
            SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();

            TimeSpan sum = workHistory.GetAttendanceSumCalcTimePeriod("N2");

            // Zero, consistent with the zero total overtime.
            Assert.AreEqual(new TimeSpan(0, 00, 0), sum);
        }

        /// <summary>
        /// Overtime booked under N3.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN3OK()
        {
            SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();

            TimeSpan sum = workHistory.GetAttendanceSumCalcTimePeriod("N3");

            // Zero, consistent with the zero total overtime.
            Assert.AreEqual(new TimeSpan(0, 00, 0), sum);
        }

        /// <summary>
        /// Overtime booked under N4.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN4OK()
        {
            SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();

            TimeSpan sum = workHistory.GetAttendanceSumCalcTimePeriod("N4");

            // Zero, consistent with the zero total overtime.
            Assert.AreEqual(new TimeSpan(0, 00, 0), sum);
        }

        /// <summary>
        /// Overtime booked under N5, the last of the overtime codes.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN5OK()
        {
            SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();

            TimeSpan sum = workHistory.GetAttendanceSumCalcTimePeriod("N5");

            // Zero, consistent with the zero total overtime.
            Assert.AreEqual(new TimeSpan(0, 00, 0), sum);
        }

        /// <summary>
        /// Sunday and holiday time. The holiday list is empty and the shift covers Friday night
        /// into Saturday morning 17 January, with no Sunday.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsSunAndholidayOK()
        {
            SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();

            TimeSpan sum = workHistory.GetSunAndHolidays();

            // Expected zero, as no worked minute falls on a Sunday or a listed holiday.
            Assert.AreEqual(new TimeSpan(0, 00, 0), sum);
        }

        /// <summary>
        /// Delays measure late arrival against the 22:00 `StartWork`.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsDelaysOK()
        {
            SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();

            TimeSpan sum = workHistory.GetDelays();

            // Zero, because the entry at 21:50:30 is before 22:00.
            Assert.AreEqual(new TimeSpan(0, 00, 0), sum);
        }

        /// <summary>
        /// Earlier exits measure leaving before the 06:00 `EndWork`.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsEarlierExitsOK()
        {
            SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

            TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();

            TimeSpan sum = workHistory.GetEarlierExits();

            // Zero, because the last exit is at 06:00:00 exactly, not before it.
            Assert.AreEqual(new TimeSpan(0, 00, 0), sum);
        }
    }
}
