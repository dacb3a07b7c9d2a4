/*
 * NUnit fixture that builds a one-day attendance scenario in memory, runs it through the
 * calculation engine and checks the totals the engine reports. SetupEmployee fills the private
 * fields with an employee, a calendar with one fixed 7:00–15:00 work day covered by two overtime
 * intervals, the attendance-type catalogue and four clock stamps. SetupTest then wraps those
 * fields in a TaWorkPeriod that reaches one day before and one day after the checked day. Each
 * test rebuilds the data itself, calls CalculateWorkResults and then reads WorkHistory for a
 * single figure. Because NUnit by default reuses one fixture instance for every test, the engine
 * and the WorkPeriod property are shared between tests.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    using System;
    using System.Collections.Generic;

    using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
    using Dratara.TimeAndAttendance.BusinessLogicEngine;
    using Dratara.TimeAndAttendance.BusinessObjects;

    using global::Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;

    using NUnit.Framework;

    /// <summary>
    /// NUnit reuses one instance for all tests here, so everything a test needs is rebuilt inside
    /// the test rather than relying on state left by an earlier test.
    /// </summary>
    [TestFixture]
    public class T009_Staly
    {
        #region Fields

        /// <summary>
        /// Set by SetupEmployee; the same object is copied into the work period and into each
        /// event's AnEmployee, so all of them refer to one instance.
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// Start of the checked range, set to the same day as _toDateTime; SetupTest moves it back
        /// one day before handing it to the engine.
        /// </summary>
        private DateTime _fromDateTime;

        /// <summary>
        /// Holidays handed to the engine; SetupEmployee leaves it empty, which is what the zero
        /// Sunday-and-holiday expectation rests on.
        /// </summary>
        private List<TaHoliday> _holidays;

        /// <summary>
        /// End of the checked range; SetupTest moves it forward one day, so the period spans three
        /// calendar days although only one day definition exists.
        /// </summary>
        private DateTime _toDateTime;

        /// <summary>
        /// Clock stamps for the employee, in time order: an entry/exit pair on the previous day and
        /// another on the checked day.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absence records; left as an empty list rather than null.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance-type catalogue built by setupAttendanceTypes; the codes in it are the ones
        /// the tests query, such as "PR" and "N1".
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left as an empty list; no attendance types are paired in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        #endregion
        #region Constructors and Destructors

        /// <summary>
        /// Creates the engine once per fixture instance, so every test in the class drives the same
        /// engine object and its results are read right after each calculation.
        /// </summary>
        public T009_Staly()
        {
            // The property is typed as ICalculationEngine, so another engine implementation can be
            // swapped in here without touching the tests.
            this.CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Shared by all tests; WorkHistory returns the results of the most recent
        /// CalculateWorkResults call on it.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Rebuilt by SetupTest on every call and then passed to CalculateWorkResults.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        #endregion

        #region Methods
        /// <summary>
        /// Builds the work period from the fields SetupEmployee fills, so it must run after
        /// SetupEmployee; on a fresh instance the fields are still null and the period would hold
        /// nulls.
        /// </summary>
        private void SetupTest()
            {
                // Drops any period left by an earlier test before the new one is assigned.
                if (this.WorkPeriod != null)
                {
                    this.WorkPeriod = null;
                }

                // The range is widened by one day on each side: with both fields at midnight of
                // the checked day, the period runs from midnight of the previous day to midnight
                // of the following day, which brings the previous day's stamps into it.
                this.WorkPeriod = new TaWorkPeriod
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
        /// Runs the same two setup steps every test starts with, in the order they depend on each
        /// other.
        /// </summary>
        public void InitializaData()
        {
            // Must come first because it fills the fields that SetupTest reads.
            this.SetupEmployee();
            // Reads the fields set by the previous call into a new TaWorkPeriod.
            this.SetupTest();
        }

        /// <summary>
        /// Fills _attendancetypes with the full catalogue. Interval-type entries carry a
        /// BeginEventId and BeginEventCode that tie them to an event type, while day-type absence
        /// entries use -1 for both. Overtime codes N1–N5 are marked with AdditionalsType.Overtime
        /// and absences with AdditionalsType.Absence.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // Replaces the list on each call, so repeated setups do not accumulate duplicate
            // entries.
            _attendancetypes = new List<TaAttendancePeriod>();
            // The PR entry starts from event type 1 with code 0, the same id and code as the entry
            // stamps built in SetupEmployee; this is the type the "PR" query in the tests looks
            // up.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = 
                TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Attendace});
            // The PP entry starts from event type 2 with code 16, matching the exit stamps, and is
            // the only attendance entry here with ToWorkTime false that is not a break or an early
            // leave.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Attendace});
            // SN is marked IsBreak but still counts to work time, while PO below is a break that
            // does not count.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak   = true, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, BeginEventCode = 19, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak   = true, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, BeginEventCode = 25, PredefinedCode = "ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, BeginEventCode = 26, PredefinedCode = "DYZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -2252579, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, BeginEventCode = 150, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, BeginEventCode = 101, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, BeginEventCode = 102, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak   = true, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, BeginEventCode = 103, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, BeginEventCode = 104, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "US5", Name = "Przerwa ", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, BeginEventCode = 105, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Attendace});
            // The overtime entries N1 to N5 use ids 26 to 30 and event ids 6 to 10; the day
            // definition's intervals reference ids 26 and 28 with the codes N1 and N3.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Overtime});
            // From here on the entries are day-type absences with no starting event (-1); no
            // absence records are created in this scenario, so none of them should appear in the
            // results.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = -1468806, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "DE", Name = "Delegacja", ShortName = "", Color = -12042869, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = -3308225, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = "KR", Name = "Krwiodastwo", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "KR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = -12799119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = -8355840, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = -14634326, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UM", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UT", Name = "Urlop tacierzyński", ShortName = "", Color = -10510688, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UT", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = -13676721, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWY", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Absence});
            // UB is the only absence entry here marked as a holiday type that does not count to
            // work time.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = -16713062, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UB", ToWorkTime = false, Holiday = true, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 25, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = -6632142, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UO", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak   = false, AttendanceType = AdditionalsType.Absence});

        }

        /// <summary>
        /// Creates the single-day scenario: employee, calendar day, overtime intervals, attendance
        /// types, stamps and empty absence, holiday and pair lists. Every collection is created
        /// anew, so calling it again resets all the data.
        /// </summary>
        private void SetupEmployee()
        {
            // Both ends point at the same midnight; SetupTest adds the day of margin on each side.
            this._fromDateTime = new DateTime(2013, 1, 8, 0, 0, 0);
            this._toDateTime = new DateTime(2013, 1, 8, 0, 0, 0);

            // The calendar starts with an empty day list; the one day definition is added further
            // down, so the engine has no definition for the previous or following day inside the
            // period.
            this._employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Nowicki",
                FirstName = "Tomasz",
                Calendar =
                    new TaCalendar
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

            // Fixed-time work day with StartWork 7:00 and EndWork 15:00, an 8-hour norm, and a
            // night window of 22:00–6:00. The time-of-day fields sit on a fixed base date, while
            // WorkDayDate, BegFirstShiftDate and SunAndHolidayCountBegin carry the real day. Delay
            // and early-exit thresholds are left at DateTime.MinValue, and the break, shift and
            // constraint lists are empty.
            var calendarWorkDayDef0 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 8, 0, 0, 0),
                DayDefinitionId = 2262,
                Code = "DR7",
                Name = "Dzień roboczy 7-15",
                ColorCode = -12490271,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 5, 0, 0),
                DayDefEnd = new DateTime(2000, 1, 1, 17, 0, 0),
                StartWork = new DateTime(2000, 1, 1, 7, 0, 0),
                EndWork = new DateTime(2000, 1, 1, 15, 0, 0),
                TimeForExit = 0,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2013, 1, 8, 0, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2013, 1, 8, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()


            };

            // N1 overtime for 11:00–15:00 on the checked day; it is added before the earlier N3
            // interval, so the list is not in time order. Its attendance type is built inline with
            // id 26 and code N1 rather than taken from the catalogue.
            calendarWorkDayDef0.Overtimes.Add(
                new TaAttendanceInterval
                {
                    AttType = TaIntervalType.TaOvertime,
                    BeginInterval = new DateTime(2013, 1, 8, 11, 0, 0),
                    EndInterval = new DateTime(2013, 1, 8, 15, 0, 0),
                    AttendanceType = new TaAttendancePeriod
                    {
                        AttendanceTypeId = 26,
                        Code = "N1",
                        Name = "Nadgodziny 1",
                        ShortName = "",
                        Color = -984833,
                        PeriodType = TaAttendancePeriodType.Period,
                        BeginEventId = 6,
                        PredefinedCode = "N1",
                        ToWorkTime = true,
                        Holiday = false,
                        ToLeaveAllowance = false
                    },
                    Trim = false
                });

            // N3 overtime for 7:00–11:00. Together with the N1 interval it covers the whole
            // 7:00–15:00 window: 4 h + 4 h = 8 h, the figure the overtime-sum test expects.
            calendarWorkDayDef0.Overtimes.Add(
                new TaAttendanceInterval
                {
                    AttType = TaIntervalType.TaOvertime,
                    BeginInterval = new DateTime(2013, 1, 8, 7, 0, 0),
                    EndInterval = new DateTime(2013, 1, 8, 11, 0, 0),
                    AttendanceType = new TaAttendancePeriod
                    {
                        AttendanceTypeId = 28,
                        Code = "N3",
                        Name = "Nadgodziny 3",
                        ShortName = "",
                        Color = -16776961,
                        PeriodType = TaAttendancePeriodType.Period,
                        BeginEventId = 8,
                        PredefinedCode = "N3",
                        ToWorkTime = true,
                        Holiday = false,
                        ToLeaveAllowance = false
                    },
                    Trim = false
                });

            // Attaches the definition so the calendar holds exactly one day, the checked one.
            this._employee.Calendar.CalendarDays.Add(calendarWorkDayDef0);
            // Called here so the catalogue is rebuilt together with the employee on every setup.
            this.setupAttendanceTypes();

            // A new list each time, so the stamps are not duplicated across tests.
            this._events = new List<TaEvent>();

            // Previous-day entry at 6:58:50. It falls inside the widened period, but the calendar
            // has no definition for that day; the one-day totals asserted below (for example 8:22
            // total rather than about twice that) pass only if this pair is not added to them.
            this._events.Add(
                new TaEvent
                {
                    EventID = 1,
                    AnEmployee = _employee,
                    EventController =
                        new TaControlPoint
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
                    EventDate = new DateTime(2013, 1, 7, 6, 58, 50, 0),
                    IsDeleted = false,
                    TaType = new TaEventType
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true
                    }
                });
            // Previous-day exit at 15:17:00, closing the pair that opened at 6:58:50; uses exit
            // type 2 with code 16 at control point "4".
            this._events.Add(
                new TaEvent
                {
                    EventID = 2,
                    AnEmployee = _employee,
                    EventController =
                        new TaControlPoint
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
                    EventDate = new DateTime(2013, 1, 7, 15, 17, 0, 0),
                    IsDeleted = false,
                    TaType = new TaEventType
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true
                    }
                });
            // Checked-day entry at 6:58:10, 1 min 50 s before StartWork 7:00, which is consistent
            // with the zero delay expectation.
            this._events.Add(
                new TaEvent
                {
                    EventID = 3,
                    AnEmployee = _employee,
                    EventController =
                        new TaControlPoint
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
                    EventDate = new DateTime(2013, 1, 8, 6, 58, 10, 0),
                    IsDeleted = false,
                    TaType = new TaEventType
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true
                    }
                });
            // Checked-day exit at 15:20:40, 20 min 40 s after EndWork 15:00, which is consistent
            // with the zero early-exit expectation. From 6:58:10 to 15:20:40 is 8 h 22 min 30 s.
            this._events.Add(
                new TaEvent
                {
                    EventID = 4,
                    AnEmployee = _employee,
                    EventController =
                        new TaControlPoint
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
                    EventDate = new DateTime(2013, 1, 8, 15, 20, 40, 0),
                    IsDeleted = false,
                    TaType = new TaEventType
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true
                    }
                });

            // Empty, so no absence type from the catalogue applies to any day.
            this._absences = new List<TAAbsence>();
             

            // Empty, so nothing in the period is treated as a holiday.
            this._holidays = new List<TaHoliday>();
             
            // Empty list rather than null, passed to the work period as is.
            this._attendanceTypesPairs = new List<TaAttendanceTypesPair>();

           
        }

        #endregion

        #region Testing Log Events

        /// <summary>
        /// Expects 8:00 of counted work time: the stamps cover the full 7:00–15:00 window, which
        /// equals WorkHoursNorm, and the 22 minutes outside the window are not part of this figure.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_08_2013_01_08IsWorkTimeOK()
        {
            this.SetupEmployee();
            this.SetupTest();

            // Must run before WorkHistory, which reports on this calculation.
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            // Reads the results of the calculation just made on the shared engine.
            var workresult = this.CalculationEngine.WorkHistory();

            // Calculated work time, as opposed to the raw presence span checked by GetTimePeriod
            // in the next test.
            TimeSpan looked = workresult.GetCalcTimePeriod();

            Assert.AreEqual(new TimeSpan(8, 0, 0), looked);
        }

        /// <summary>
        /// Expects the raw presence span of the checked day: 6:58:10 to 15:20:40 is 8 h 22 min 30
        /// s, and the assertion of 8:22:00 passes only if the leftover 30 seconds are not included.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_08_2013_01_08IsTotalTimeOK()
        {
            this.SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workresult = this.CalculationEngine.WorkHistory();

            TimeSpan looked = workresult.GetTimePeriod();

            Assert.AreEqual(new TimeSpan(8, 22, 0), looked);
        }

        /// <summary>
        /// Expects no time booked as PR, because the N3 and N1 overtime intervals together cover
        /// the entire 7:00–15:00 window in which work is counted.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_08_2013_01_08IsWorkTimeAttendanceOK()
        {
            this.SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workresult = this.CalculationEngine.WorkHistory();

            TimeSpan looked = workresult.GetAttendanceSumCalcTimePeriod("PR");

            Assert.AreEqual(new TimeSpan(0, 0, 0), looked);
        }

        /// <summary>
        /// Expects no night time: both checked-day stamps lie between 6:58 and 15:21, outside the
        /// 22:00–6:00 night window.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_08_2013_01_08IsNightTimeOK()
        {
            this.SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workresult = this.CalculationEngine.WorkHistory();

            TimeSpan looked = workresult.GetNightTime();

            Assert.AreEqual(new TimeSpan(0, 0, 0), looked);
        }

        /// <summary>
        /// Expects 8:00 of overtime: N3 7:00–11:00 gives 4 h and N1 11:00–15:00 gives 4 h, and the
        /// stamps cover both intervals fully.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_08_2013_01_08IsOvertimeOK()
        {
            this.SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workresult = this.CalculationEngine.WorkHistory();

            TimeSpan looked = workresult.GetOvertimesSum();

            Assert.AreEqual(new TimeSpan(8, 0, 0), looked);
        }

        /// <summary>
        /// Expects 4:00 under N1, the 11:00–15:00 interval, fully covered by presence until
        /// 15:20:40.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_08_2013_01_08IsOvertimeN1OK()
        {
            this.SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workresult = this.CalculationEngine.WorkHistory();

            TimeSpan looked = workresult.GetAttendanceSumCalcTimePeriod("N1");

            Assert.AreEqual(new TimeSpan(4, 0, 0), looked);
        }

        /// <summary>
        /// Expects nothing under N2, since the day definition contains no N2 interval.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_08_2013_01_08IsOvertimeN2OK()
        {
            this.SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workresult = this.CalculationEngine.WorkHistory();

            TimeSpan looked = workresult.GetAttendanceSumCalcTimePeriod("N2");

            Assert.AreEqual(new TimeSpan(0, 0, 0), looked);
        }

        /// <summary>
        /// Expects 4:00 under N3, the 7:00–11:00 interval, fully covered because entry was at
        /// 6:58:10.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_08_2013_01_08IsOvertimeN3OK()
        {
            this.SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workresult = this.CalculationEngine.WorkHistory();

            TimeSpan looked = workresult.GetAttendanceSumCalcTimePeriod("N3");

            Assert.AreEqual(new TimeSpan(4, 0, 0), looked);
        }

        /// <summary>
        /// Expects nothing under N4, which no interval in the day definition uses.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_08_2013_01_08IsOvertimeN4OK()
        {
            this.SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workresult = this.CalculationEngine.WorkHistory();

            TimeSpan looked = workresult.GetAttendanceSumCalcTimePeriod("N4");

            Assert.AreEqual(new TimeSpan(0, 0, 0), looked);
        }

        /// <summary>
        /// Expects nothing under N5, which no interval in the day definition uses.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_08_2013_01_08IsOvertimeN5OK()
        {
            this.SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workresult = this.CalculationEngine.WorkHistory();

            TimeSpan looked = workresult.GetAttendanceSumCalcTimePeriod("N5");

            Assert.AreEqual(new TimeSpan(0, 0, 0), looked);
        }

        /// <summary>
        /// Expects zero Sunday and holiday time: the holiday list is empty and the day is defined
        /// as TaWorkDayType.WorkDay.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_08_2013_01_08IsSunAndholidayOK()
        {
            this.SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workresult = this.CalculationEngine.WorkHistory();

            TimeSpan looked = workresult.GetSunAndHolidays();

            Assert.AreEqual(new TimeSpan(0, 0, 0), looked);
        }

        /// <summary>
        /// Expects no delay because the entry at 6:58:10 comes before StartWork at 7:00.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_08_2013_01_08IsDelaysOK()
        {
            this.SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workresult = this.CalculationEngine.WorkHistory();

            TimeSpan looked = workresult.GetDelays();

            Assert.AreEqual(new TimeSpan(0, 0, 0), looked);
        }

        /// <summary>
        /// Expects no early exit because the exit at 15:20:40 comes after EndWork at 15:00.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_08_2013_01_08IsEarlierExitsOK()
        {
            this.SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workresult = this.CalculationEngine.WorkHistory();

            TimeSpan looked = workresult.GetEarlierExits();

            Assert.AreEqual(new TimeSpan(0, 0, 0), looked);
        }
        #endregion
    }
}
