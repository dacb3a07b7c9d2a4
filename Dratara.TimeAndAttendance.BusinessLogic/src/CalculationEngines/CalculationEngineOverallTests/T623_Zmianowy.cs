/*
 * Builds one fixed input for the time-and-attendance calculation engine and checks the totals the
 * engine reports for it. The input is an employee with a single three-shift work day, the full
 * attendance-type catalogue and six door events. SetupEmployee fills every private field: the date
 * bounds, the calendar day, the attendance types, the events, and empty absence, holiday and pair
 * lists. SetupTest then wraps those fields in a TaWorkPeriod widened by one day on each side. Each
 * test repeats that pair of calls, runs CalculateWorkResults on the period, reads the
 * TaWorkHistory and compares one figure with a fixed TimeSpan. The engine object is created once
 * and reused, while all inputs are rebuilt before every calculation.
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
    /// NUnit uses one instance of a fixture for all its tests by default, so the engine and fields
    /// below persist between tests; that is why every test rebuilds its inputs before calculating.
    /// </summary>
    [TestFixture]
    public class T623_Zmianowy
    {
        #region Data
        // employee data:
        // pracownik
        private TaEmployee _employee;

        //wynikDniowy
        private DateTime _fromDateTime;
        private DateTime _toDateTime;

        /// <summary>
        /// Holidays for the period; SetupEmployee leaves this list empty.
        /// </summary>
        List<TaHoliday> _holidays;
        /// <summary>
        /// Door events, filled by SetupEmployee. Entries carry EventTypeId 1 and EventCode 0, and
        /// exits carry EventTypeId 2 and EventCode 16.
        /// </summary>
        List<TaEvent> _events;
        /// <summary>
        /// Absences for the period; SetupEmployee leaves this list empty.
        /// </summary>
        List<TAAbsence> _absences;
        // RE-> ta
        List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance type pairs for the period; SetupEmployee leaves this list empty.
        /// </summary>
        List<TaAttendanceTypesPair> _attendanceTypesPairs;

        #endregion

        #region Properties
        /// <summary>
        /// The engine under test. The constructor assigns it once, so every test run by this
        /// fixture instance calls the same object.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// The input passed to CalculateWorkResults. SetupTest replaces it on every call, so each
        /// calculation sees freshly built data.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        #endregion

        #region Construction and recycling
        /// <summary>
        /// Creates only the concrete engine. WorkPeriod stays null until SetupTest runs.
        /// </summary>
        public T623_Zmianowy()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        #endregion

        #region Init
        /// <summary>
        /// Copies the current fields into a new TaWorkPeriod, so it must run after SetupEmployee.
        /// If it ran first, _fromDateTime would still be DateTime.MinValue, and AddDays(-1.0) on
        /// that value throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            #region Check state

            // Drops any period left by an earlier test before a new one is built.
            if (this.WorkPeriod != null)
            {
                this.WorkPeriod = null;
            }

            #endregion

            #region WorkResult

            // The window runs from one day before _fromDateTime to one day after _toDateTime,
            // three days in all here. The night shift ending at 06:00 the next morning, and the
            // exits later that day, therefore fall well inside it.
            this.WorkPeriod = new TaWorkPeriod()
            {
                Employee = _employee,
                FromDateTime = _fromDateTime.AddDays(-1.0),
                ToDateTime = _toDateTime.AddDays(1.0),
                Holidays = _holidays,
                EventsList = _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs
            };

            #endregion
        }

        /// <summary>
        /// Runs the same two steps that each test performs inline, in the order they depend on:
        /// SetupEmployee fills the fields and SetupTest then reads them.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Fills the attendance-type catalogue in three groups: period types, then overtime types
        /// N1 to N5, then whole-day absence types. For period types, BeginEventId and
        /// BeginEventCode match the TaEventType of the event that opens them. For example, PR has 1
        /// and 0, the same as the entry events, and PP has 2 and 16, the same as the exit events.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on every call, so repeated setup never accumulates duplicate types.
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR counts toward work time. The PR test sums time under exactly this code.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // SN and PO are both marked IsBreak, but they differ in ToWorkTime: SN time counts as
            // work and PO time does not. The calendar breaks below use the same pair.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, BeginEventCode = 19, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 6, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, BeginEventCode = 25, PredefinedCode = "ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 7, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, BeginEventCode = 26, PredefinedCode = "DYZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 8, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -2252579, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, BeginEventCode = 150, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 9, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, BeginEventCode = 101, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 10, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, BeginEventCode = 102, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 11, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, BeginEventCode = 103, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 12, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, BeginEventCode = 104, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 13, Code = "US5", Name = "Przerwa ", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, BeginEventCode = 105, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // AttendanceTypeId jumps to 31 and 32 here. Ids need not follow list order: the
            // overtime and absence entries below use 14 to 30 and 33.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });

            // Overtime types carry AttendanceType Overtime. N1 is also the type attached to the
            // calendar day's overtime interval, and the tests expect the whole overtime sum to
            // land on N1.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });

            // Absence types cover whole days (PeriodType Day) and have no opening event, which the
            // -1 in BeginEventId and BeginEventCode expresses. Among them, only NN and UB have
            // ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 14, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 15, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = -1468806, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 16, Code = "DE", Name = "Delegacja", ShortName = "", Color = -12042869, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            // Holiday is true for ONC and for the codes UW, UWZ, UM, UT, UWY, UB and UO; KR, NN,
            // NU, DE and CH have it false. ToLeaveAllowance is false on every entry in the
            // catalogue.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 17, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = -3308225, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 18, Code = "KR", Name = "Krwiodastwo", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "KR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 19, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = -12799119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 20, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = -8355840, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 21, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = -14634326, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UM", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 22, Code = "UT", Name = "Urlop tacierzyński", ShortName = "", Color = -10510688, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UT", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 23, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = -13676721, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWY", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 24, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = -16713062, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UB", ToWorkTime = false, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 25, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = -6632142, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UO", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 33, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
        }

        /// <summary>
        /// Builds every input except the work period: the date bounds, the employee with a one-day
        /// shift calendar, the attendance types and the events. Each call creates fresh objects, so
        /// a test that calls it before SetupTest never sees data mutated by a previous calculation.
        /// </summary>
        private void SetupEmployee()
        {
            // A one-day range, midnight to midnight. The second half of the night shift and
            // several events fall on the next day, which SetupTest's padding keeps inside the
            // period.
            _fromDateTime = new DateTime(2015, 1, 27, 0, 0, 0);
            _toDateTime = new DateTime(2015, 1, 28, 0, 0, 0);

            // The calendar starts with an empty day list, and the single shift day is added once
            // it is fully built. EmploymentDate lies before the calculated day.
            _employee = new TaEmployee()
            {
                EmployeeId = 3,
                EmployeeTaid = "004",
                LastName = "Testowy",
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
                DismissDate = DateTime.MinValue,
            };

            // The only calendar day: a shifted work day with three shifts. BegFirstShiftDate puts
            // the first shift at 06:00, and each shift is 8 hours, the same as WorkHoursNorm.
            // Begin-work precision is disabled, while end-work precision is enabled with
            // EndWorkPrecision 60. The night window given by NightTimeBegin and NightTimeEnd spans
            // 22:00 to 06:00, eight hours across midnight.
            TaCalendarWorkDayDef __cwddef = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2015, 1, 27, 0, 0, 0),
                DayDefinitionId = 2868,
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
                OvertimeCalcType = 1,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 3,
                BegFirstShiftDate = new DateTime(2015, 1, 27, 6, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 60,
                BeginWorkMargin = 5,
                EndWorkMargin = 1,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 1, 27, 6, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };

            // One N1 overtime interval whose begin and end are both 08:00, so its length is zero.
            // Its TaAttendancePeriod is a new instance, separate from the catalogue entry;
            // BeginEventCode, IsBreak and AttendanceType keep their default values.
            __cwddef.Overtimes.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2015, 1, 27, 8, 0, 0),
                EndInterval = new DateTime(2015, 1, 27, 8, 0, 0),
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
            });
            // The three shifts cover the day end to end with no gaps: 06:00–14:00, 14:00–22:00 and
            // 22:00–06:00 the next day. Each is 8 hours long and has no attendance type.
            __cwddef.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 27, 6, 0, 0),
                EndInterval = new DateTime(2015, 1, 27, 14, 0, 0),
                AttendanceType = null,
                Trim = false
            });
            __cwddef.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 27, 14, 0, 0),
                EndInterval = new DateTime(2015, 1, 27, 22, 0, 0),
                AttendanceType = null,
                Trim = false
            });
            // The night shift crosses midnight. The 21:50:10 entry and the 07:42:00 exit lie on
            // either side of it.
            __cwddef.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 27, 22, 0, 0),
                EndInterval = new DateTime(2015, 1, 28, 6, 0, 0),
                AttendanceType = null,
                Trim = false
            });
            // Break intervals come in pairs: a 30-minute SN break followed at once by a 10-minute
            // PO break. The pairs are 10:00–10:30 and 10:30–10:40, 16:00–16:30 and 16:30–16:40,
            // and 01:00–01:30 and 01:30–01:40.
            __cwddef.Breaks.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 27, 10, 0, 0),
                EndInterval = new DateTime(2015, 1, 27, 10, 30, 0),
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
                }
                 ,
                Trim = false
            });
            __cwddef.Breaks.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 27, 16, 0, 0),
                EndInterval = new DateTime(2015, 1, 27, 16, 30, 0),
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
                }
                 ,
                Trim = false
            });
            __cwddef.Breaks.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 27, 1, 0, 0),
                EndInterval = new DateTime(2015, 1, 27, 1, 30, 0),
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
                }
                 ,
                Trim = false
            });
            // The embedded PO types have ToWorkTime false, unlike SN. Each PO break lasts 10
            // minutes, so the three total 30 minutes. Like the SN copies, they are new instances
            // with IsBreak and AttendanceType left at their defaults.
            __cwddef.Breaks.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 27, 10, 30, 0),
                EndInterval = new DateTime(2015, 1, 27, 10, 40, 0),
                AttendanceType = new TaAttendancePeriod()
                {
                    AttendanceTypeId = 5,
                    Code = "PO",
                    Name = "Przerwa obiadowa",
                    ShortName = "",
                    Color = -2448096,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 5,
                    PredefinedCode = "PO",
                    ToWorkTime = false,
                    Holiday = false,
                    ToLeaveAllowance = false
                }
                 ,
                Trim = false
            });
            __cwddef.Breaks.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 27, 16, 30, 0),
                EndInterval = new DateTime(2015, 1, 27, 16, 40, 0),
                AttendanceType = new TaAttendancePeriod()
                {
                    AttendanceTypeId = 5,
                    Code = "PO",
                    Name = "Przerwa obiadowa",
                    ShortName = "",
                    Color = -2448096,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 5,
                    PredefinedCode = "PO",
                    ToWorkTime = false,
                    Holiday = false,
                    ToLeaveAllowance = false
                }
                 ,
                Trim = false
            });
            __cwddef.Breaks.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 27, 1, 30, 0),
                EndInterval = new DateTime(2015, 1, 27, 1, 40, 0),
                AttendanceType = new TaAttendancePeriod()
                {
                    AttendanceTypeId = 5,
                    Code = "PO",
                    Name = "Przerwa obiadowa",
                    ShortName = "",
                    Color = -2448096,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 5,
                    PredefinedCode = "PO",
                    ToWorkTime = false,
                    Holiday = false,
                    ToLeaveAllowance = false
                }
                 ,
                Trim = false
            });

            // Attaches the finished day to the employee's calendar, with its breaks, overtimes and
            // shifts already filled in.
            _employee.Calendar.CalendarDays.Add(__cwddef);

            // Builds the catalogue before the period exists; SetupTest later hands
            // _attendancetypes over as AttendanceTypes.
            setupAttendanceTypes();

            // Six events for this employee. Entries come only from controller 3, and exits come
            // from controllers 4 and 2.
            _events = new List<TaEvent>();
            // An exit at 07:21:10 on the shift day, with no earlier entry anywhere in the list.
            _events.Add(new TaEvent()
            {
                EventID = 546,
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
                EventDate = new DateTime(2015, 1, 27, 7, 21, 10),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            // An entry at 21:50:10, 9 min 50 s before the 22:00 night shift starts.
            _events.Add(new TaEvent()
            {
                EventID = 562,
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
                EventDate = new DateTime(2015, 1, 27, 21, 50, 10),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });
            // A second entry at 05:41:20 the next morning, with no exit between it and the
            // 21:50:10 entry.
            _events.Add(new TaEvent()
            {
                EventID = 564,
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
                EventDate = new DateTime(2015, 1, 28, 5, 41, 20),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });
            // An exit at 06:23:00 flagged IsDeleted. It stays in the list and carries that flag.
            _events.Add(new TaEvent()
            {
                EventID = 571,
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
                EventDate = new DateTime(2015, 1, 28, 6, 23, 0),
                IsDeleted = true,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            // An exit at 14:01:20 the next day, at the same exit controller as the 07:21:10 event.
            _events.Add(new TaEvent()
            {
                EventID = 582,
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
                EventDate = new DateTime(2015, 1, 28, 14, 1, 20),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            // An exit at 07:42:00 from controller 2. It is listed after the 14:01:20 exit although
            // it is earlier, so list order is not time order. The span from the 21:50:10 entry to
            // this exit is 9 h 51 min 50 s.
            _events.Add(new TaEvent()
            {
                EventID = 688,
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
                },
                EventDate = new DateTime(2015, 1, 28, 7, 42, 0),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });

            // Empty lists rather than null, so the period carries no absences, holidays or type
            // pairs.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        #endregion

        #region Test Cases

        /// <summary>
        /// Every test follows the same order: rebuild inputs, run CalculateWorkResults on the new
        /// WorkPeriod, then read WorkHistory. Reading the history before the calculation would
        /// report on an earlier period, or on none.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();

            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory __history = this.CalculationEngine.WorkHistory();

            // Compared with 9 hours, which equals the 8-hour WorkHoursNorm plus the 1 hour that
            // the overtime tests expect.
            TimeSpan __generated = __history.GetCalcTimePeriod();

            Assert.AreEqual(new TimeSpan(9, 0, 0), __generated);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory __history = this.CalculationEngine.WorkHistory();

            // GetTimePeriod is compared with 9 h 52 min. For reference, the 21:50:10 entry to the
            // 07:42:00 exit is 9 h 51 min 50 s.
            TimeSpan __generated = __history.GetTimePeriod();

            Assert.AreEqual(new TimeSpan(9, 52, 0), __generated);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory __history = this.CalculationEngine.WorkHistory();

            // Sums only time recorded under PR. The expected 7 h 30 min is 1 h 30 min below the
            // 9-hour calculated total.
            TimeSpan __generated = __history.GetAttendanceSumCalcTimePeriod("PR");

            Assert.AreEqual(new TimeSpan(7, 30, 0), __generated);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();

            this.CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory __history = this.CalculationEngine.WorkHistory();

            // The expected 7 h 50 min equals the 8-hour 22:00–06:00 night window minus 10 minutes,
            // the length of one PO break.
            TimeSpan __generated = __history.GetNightTime();

            Assert.AreEqual(new TimeSpan(7, 50, 0), __generated);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            this.CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory __history = this.CalculationEngine.WorkHistory();

            // Total overtime across all overtime codes. For reference, the night shift ends at
            // 06:00 and the 07:42:00 exit comes 1 h 42 min later, while EndWorkPrecision is 60.
            TimeSpan __generated = __history.GetOvertimesSum();

            Assert.AreEqual(new TimeSpan(1, 0, 0), __generated);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();

            this.CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory __history = this.CalculationEngine.WorkHistory();

            // The whole 1-hour overtime total is expected under N1, so the N2 to N5 tests below
            // each expect zero.
            TimeSpan __generated = __history.GetAttendanceSumCalcTimePeriod("N1");

            Assert.AreEqual(new TimeSpan(1, 0, 0), __generated);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();

            this.CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory __history = this.CalculationEngine.WorkHistory();

            // N2 must be zero because the full overtime sum is already expected under N1.
            TimeSpan __generated = __history.GetAttendanceSumCalcTimePeriod("N2");

            Assert.AreEqual(new TimeSpan(0, 0, 0), __generated);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();

            this.CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory __history = this.CalculationEngine.WorkHistory();

            TimeSpan __generated = __history.GetAttendanceSumCalcTimePeriod("N3");

            Assert.AreEqual(new TimeSpan(0, 0, 0), __generated);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();

            this.CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory __history = this.CalculationEngine.WorkHistory();

            TimeSpan __generated = __history.GetAttendanceSumCalcTimePeriod("N4");

            Assert.AreEqual(new TimeSpan(0, 0, 0), __generated);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();

            this.CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory __history = this.CalculationEngine.WorkHistory();

            TimeSpan __generated = __history.GetAttendanceSumCalcTimePeriod("N5");

            Assert.AreEqual(new TimeSpan(0, 0, 0), __generated);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();

            this.CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory __history = this.CalculationEngine.WorkHistory();

            // The day is a WorkDay and _holidays is empty; zero Sunday-and-holiday time is
            // expected.
            TimeSpan __generated = __history.GetSunAndHolidays();

            Assert.AreEqual(new TimeSpan(0, 0, 0), __generated);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();

            this.CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory __history = this.CalculationEngine.WorkHistory();

            // The 21:50:10 entry comes before the 22:00 shift start; zero delay is expected.
            TimeSpan __generated = __history.GetDelays();

            Assert.AreEqual(new TimeSpan(0, 0, 0), __generated);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();

            this.CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory __history = this.CalculationEngine.WorkHistory();

            // The 07:42:00 exit comes after the 06:00 shift end; zero earlier-exit time is
            // expected.
            TimeSpan __generated = __history.GetEarlierExits();

            Assert.AreEqual(new TimeSpan(0, 0, 0), __generated);
        }
        #endregion
    }
}
