/*
 * Runs one three-shift working day through the calculation engine and checks each figure it
 * reports. Each test rebuilds the same data with SetupEmployee, which fills the employee, a
 * one-day shifted calendar, the attendance-type table and five clock events. SetupTest then wraps
 * that data into a TaWorkPeriod. Only after that does the test call CalculateWorkResults and read
 * one total from WorkHistory. SetupTest only copies fields that SetupEmployee sets, so the two
 * must run in that order. The expected totals match an entry at 21:50:10 and an exit at 06:23:00
 * the next morning, split into 8 h of PR work and 33 min of N1 overtime.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit by default creates one instance of this fixture for all its tests, so these fields
    /// persist from test to test. Each test resets them by calling SetupEmployee and SetupTest
    /// before it calculates anything.
    /// </summary>
    [TestFixture]
    public class T612_Zmianowy
    {
        /// <summary>
        /// Created once in the constructor and reused by every test. Each test calls
        /// CalculateWorkResults on it and only then reads WorkHistory.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Rebuilt by SetupTest from the private fields below; it is the only input handed to the
        /// engine.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set;}

        /// <summary>
        /// Built in SetupEmployee with a calendar holding a single shifted work day; the same
        /// instance is set as AnEmployee on every event.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the day under test, at midnight; SetupTest moves the work period one day
        /// earlier than this.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the day under test, midnight of the following day; SetupTest moves the work
        /// period one day later than this.
        /// </summary>
        private DateTime _toDateTime;
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        /// <summary>
        /// Written with its full namespace, which differs from the imported
        /// Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects; the list stays empty in this
        /// fixture.
        /// </summary>
        private List<Dratara.TimeAndAttendance.BusinessObjects.TAAbsence> _absences;
        /// <summary>
        /// Filled by setupAttendanceTypes; the strings the tests query, PR and N1 to N5, appear in
        /// it as both Code and PredefinedCode.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left empty by SetupEmployee.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Only the engine is created here; all test data is built inside each test.
        /// </summary>
        public T612_Zmianowy()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Wraps the fields SetupEmployee filled into a new TaWorkPeriod. It must run after
        /// SetupEmployee, because while _fromDateTime still holds its default of DateTime.MinValue,
        /// AddDays(-1) throws ArgumentOutOfRangeException. Example: the midnight start and end of
        /// the day under test become a window from midnight one day earlier to midnight one day
        /// after the end. That window is three days long and contains all five events, including
        /// the 14:01:20 exit on the second day.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }

            WorkPeriod = new TaWorkPeriod
            {
                Employee = _employee,
                FromDateTime = _fromDateTime.AddDays(-1),
                ToDateTime = _toDateTime.AddDays(+1),
                Holidays = _holidays,
                EventsList = _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs
            };
        }

        /// <summary>
        /// Runs the same two setup steps as every test, in the order they require, without
        /// calculating anything.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Fills the attendance-type table from scratch, discarding any earlier list. Rows with
        /// PeriodType Period carry real BeginEventId and BeginEventCode values, while every Day row
        /// uses -1 for both. It is called from SetupEmployee, so each test gets a fresh table.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR row. BeginEventId 1 and BeginEventCode 0 match the EventTypeId and EventCode of
            // the entry events built in SetupEmployee. The work-time attendance test queries this
            // code and expects 8 h.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // PP row. BeginEventId 2 and BeginEventCode 16 match the EventTypeId and EventCode of
            // the exit events. ToWorkTime is false here, unlike PR.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // Among the Period rows, only SN, PO and US2 have IsBreak set. SN and US2 keep
            // ToWorkTime true, while PO does not.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, BeginEventCode = 19, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, BeginEventCode = 25, PredefinedCode = "ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, BeginEventCode = 26, PredefinedCode = "DYZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -2252579, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, BeginEventCode = 150, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, BeginEventCode = 101, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, BeginEventCode = 102, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, BeginEventCode = 103, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, BeginEventCode = 104, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "US5", Name = "Przerwa ", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, BeginEventCode = 105, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // List order does not follow AttendanceTypeId: rows 31 and 32 come right after 13, and
            // rows 26 to 30 come before 14, so a row's position and its Id differ from here on.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // N1 to N5 are the only rows with AttendanceType Overtime. The tests expect all 33 min
            // of overtime under N1 and zero under N2 to N5.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            // From here to the end, every row uses PeriodType Day and AttendanceType Absence,
            // while the fixture's absence list is empty.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = -1468806, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "DE", Name = "Delegacja", ShortName = "", Color = -12042869, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            // Holiday is true for ONC and for each row from UW to UO, and false for NN, NU, DE, KR
            // and CH.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = -3308225, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = "KR", Name = "Krwiodastwo", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "KR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = -12799119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = -8355840, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = -14634326, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UM", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UT", Name = "Urlop tacierzyński", ShortName = "", Color = -10510688, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UT", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = -13676721, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWY", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            // Apart from NN, UB is the only Day row with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = -16713062, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UB", ToWorkTime = false, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 25, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = -6632142, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UO", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });

        }

        /// <summary>
        /// Builds all input data from scratch, so repeated calls never pile up events, calendar
        /// days or types. It creates the employee and calendar, one TaCalendarWorkDayDef with its
        /// shifts and overtime interval, the attendance-type table, the five events, and empty
        /// absence, holiday and pair lists. It also sets the from and to dates that SetupTest
        /// reads, which is why it has to run first.
        /// </summary>
        private void SetupEmployee()
        {
            // The day under test runs from midnight to midnight. It holds the 22:00 start of the
            // night shift but not its 06:00 end, which falls in the extra day SetupTest adds.
            _fromDateTime = new DateTime(2015, 1, 27, 0, 0, 0);
            _toDateTime = new DateTime(2015, 1, 28, 0, 0, 0);

            // CalendarDays starts empty and receives the single day definition after the shifts
            // are built. The employment date falls before the widened work period begins.
            _employee = new TaEmployee
            {
                EmployeeId = 3,
                EmployeeTaid = "004",
                LastName = "Testowy",
                FirstName = "Pracownik",
                Calendar = new TaCalendar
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

            // Defines the only calendar day as a shifted work day with an 8 h norm. StartWork to
            // EndWork spans a full 24 h. The night bounds run from 22:00 to 06:00, with the end
            // time earlier than the begin time on the same date, which gives 8 h across midnight
            // and matches the 8 h the night-time test expects. BegFirstShiftDate and
            // SunAndHolidayCountBegin both sit at 06:00, the start of the first of the three
            // shifts added below, matching NumberOfShifts. The Breaks list and both constraint
            // lists stay empty.
            var WorkDayDef = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 01, 27, 0, 0, 0),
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
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 1, 27, 6, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
                    // A zero-length N1 overtime interval, beginning and ending at 08:00. Its
                    // AttendanceType is a separate object from the N1 row in the type table. It
                    // leaves BeginEventCode, IsBreak and AttendanceType unset, so those keep their
                    // defaults.
                    WorkDayDef.Overtimes.Add(new TaAttendanceInterval
                    {
                        AttType = TaIntervalType.TaOvertime,
                        BeginInterval = new DateTime(2015, 1, 27, 8, 0, 0),
                        EndInterval = new DateTime(2015, 1, 27, 8, 0, 0),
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
                            ToLeaveAllowance = false
                        },
                        Trim = false
                    });
                    // First shift, 06:00 to 14:00; none of the three shifts carries an attendance
                    // type. The 07:21:10 exit falls inside this shift but has no entry before it
                    // in the event list.
                    WorkDayDef.Shifts.Add(new TaAttendanceInterval
                    {
                        AttType = TaIntervalType.TaShift,
                        BeginInterval = new DateTime(2015, 1, 27, 6, 0, 0),
                        EndInterval = new DateTime(2015, 1, 27, 14, 0, 0),
                        AttendanceType = null,
                        Trim = false
                    });
                    // Second shift, 14:00 to 22:00. The 21:50:10 entry lands in its last 9 min 50
                    // s.
                    WorkDayDef.Shifts.Add(new TaAttendanceInterval
                    {
                        AttType = TaIntervalType.TaShift,
                        BeginInterval = new DateTime(2015, 1, 27, 14, 0, 0),
                        EndInterval = new DateTime(2015, 1, 27, 22, 0, 0),
                        AttendanceType = null,
                        Trim = false
                    });
                    // Third shift, 22:00 to 06:00 the next day. Presence from 21:50:10 to 06:23:00
                    // starts 9 min 50 s before it and ends 23 min after it. That raw span is 8 h
                    // 32 min 50 s, while the assertions expect 8 h 33 min in total, 8 h of it as
                    // PR.
                    WorkDayDef.Shifts.Add(new TaAttendanceInterval
                    {
                        AttType = TaIntervalType.TaShift,
                        BeginInterval = new DateTime(2015, 1, 27, 22, 0, 0),
                        EndInterval = new DateTime(2015, 1, 28, 6, 0, 0),
                        AttendanceType = null,
                        Trim = false
                    });
            // The calendar ends up with this single day definition; the other days in the widened
            // period have none.
            _employee.Calendar.CalendarDays.Add(WorkDayDef);

            // Rebuilds the attendance-type table that SetupTest copies into the work period.
            setupAttendanceTypes();

            // Five clock events in time order, all for the same employee. Entries carry
            // EventTypeId 1 and EventCode 0; exits carry EventTypeId 2 and EventCode 16.
            _events = new List<TaEvent>();
            // An exit at 07:21:10 with no entry before it in the list.
            _events.Add(new TaEvent { EventID = 546, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 27, 7, 21, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } });
            // Entry at 21:50:10, 9 min 50 s before the third shift begins.
            _events.Add(new TaEvent { EventID = 562, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 27, 21, 50, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true } });
            // A second entry at 05:41:20, with no exit between it and the previous entry. It alone
            // would give 41 min 40 s up to the 06:23:00 exit, so the expected 8 h 33 min total
            // matches timing from 21:50:10 instead.
            _events.Add(new TaEvent { EventID = 564, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 28, 5, 41, 20), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true } });
            // Exit at 06:23:00, 23 min after the third shift ends.
            _events.Add(new TaEvent { EventID = 571, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 28, 6, 23, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } });
            // The only event with IsDeleted set; it lies inside the widened work period, after the
            // 06:23:00 exit.
            _events.Add(new TaEvent { EventID = 582, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 28, 14, 1, 20), IsDeleted = true, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } });

            // Absences, holidays and attendance-type pairs all start empty on every call.
            _absences = new List<Dratara.TimeAndAttendance.BusinessObjects.TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Every test repeats the same four steps: rebuild the data, wrap it in a work period,
        /// calculate, then read one figure from WorkHistory. Here GetCalcTimePeriod is expected to
        /// give 8 h 33 min, which is the 8 h PR norm plus 33 min of N1 overtime.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory result = this.CalculationEngine.WorkHistory();
            TimeSpan cap = result.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 33, 0), cap);
        }

        /// <summary>
        /// GetTimePeriod is expected to give the same 8 h 33 min as GetCalcTimePeriod for this
        /// data. The entry and exit around the night shift, 21:50:10 and 06:23:00, are 8 h 32 min
        /// 50 s apart.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory result = this.CalculationEngine.WorkHistory();
            TimeSpan cap = result.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 33, 0), cap);
        }

        /// <summary>
        /// PR time is expected to equal the 8 h WorkHoursNorm of the day definition. The remaining
        /// 33 min of the 8 h 33 min total is expected as N1 overtime.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory result = this.CalculationEngine.WorkHistory();
            TimeSpan cap = result.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(8, 0, 0), cap);
        }

        /// <summary>
        /// Night time is expected to be 8 h. Presence from 21:50:10 to 06:23:00 covers the whole
        /// 22:00 to 06:00 night span, while the 9 min 50 s before it and the 23 min after it fall
        /// outside.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory = this.CalculationEngine.WorkHistory();
            TimeSpan cap = taWorkHistory.GetNightTime();
            Assert.AreEqual(new TimeSpan(8, 0, 0), cap);
        }

        /// <summary>
        /// GetOvertimesSum is expected to be 33 min, the 8 h 33 min total minus the 8 h norm.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory = this.CalculationEngine.WorkHistory();
            TimeSpan cap = taWorkHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 33, 0), cap);
        }

        /// <summary>
        /// Expected to equal GetOvertimesSum, 33 min, so the whole overtime falls under N1.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory = this.CalculationEngine.WorkHistory();
            TimeSpan cap = taWorkHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 33, 0), cap);
        }


        /// <summary>
        /// N2 is expected to be zero, consistent with all 33 min of overtime landing under N1.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory = this.CalculationEngine.WorkHistory();
            TimeSpan cap = taWorkHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), cap);
        }


        /// <summary>
        /// N3 is expected to be zero as well.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory = this.CalculationEngine.WorkHistory();
            TimeSpan cap = taWorkHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), cap);
        }

        /// <summary>
        /// N4 is expected to be zero as well.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory = this.CalculationEngine.WorkHistory();
            TimeSpan cap = taWorkHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), cap);
        }



        /// <summary>
        /// N5 is expected to be zero, completing the check that no overtime type other than N1
        /// receives time.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory = this.CalculationEngine.WorkHistory();
            TimeSpan cap = taWorkHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), cap);
        }

        /// <summary>
        /// Expected to be zero: the day under test and the next day are a Tuesday and a Wednesday,
        /// and the holiday list is empty.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = this.CalculationEngine.WorkHistory();
            var cap = taWorkHistory.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), cap);
        }

        /// <summary>
        /// Expected to be zero: the 21:50:10 entry comes 9 min 50 s before the 22:00 start of the
        /// third shift.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = this.CalculationEngine.WorkHistory();
            var cap = taWorkHistory.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), cap);
        }

        /// <summary>
        /// Expected to be zero: the 06:23:00 exit comes 23 min after the 06:00 end of the third
        /// shift.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = this.CalculationEngine.WorkHistory();
            var cap = taWorkHistory.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), cap);
        }
    }
}
