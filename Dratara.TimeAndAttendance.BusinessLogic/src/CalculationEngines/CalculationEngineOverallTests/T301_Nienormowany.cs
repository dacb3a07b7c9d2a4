/*
 * Unit tests for the time-and-attendance calculation engine on a single flexible-hours workday.
 * SetupEmployee builds the employee, a one-day calendar, the attendance type catalogue and the
 * reader events, and SetupTest then copies those fields into a fresh TaWorkPeriod. Each test
 * rebuilds that data, runs CalculateWorkResults, reads the resulting TaWorkHistory and checks one
 * total against a fixed TimeSpan. Of the five events, only the 06:54:30 entry and the 13:12:00
 * exit-type event are not flagged deleted, and those two give the 6h18m the work-time tests
 * expect. Every other measured value (night, overtime, Sunday/holiday, delays, earlier exits) is
 * expected to be zero.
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
    /// Class for calculation engine test for calculation nomal time attendance without shift work and evening/night work
    /// </summary>                        
    [TestFixture]
    public class T301_Nienormowany
    {
        #region Properties
        /// <summary>
        /// Calculation enegine for calculate times
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Work period we are calculate agains it our calculation engine
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        /// <summary>
        /// Employee for regular work time entered in calendar without shift or night hours in work norm
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// From Date of WorkPeriod
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// To Date of WorkPeriod
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holidays we use for calculations
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Calendar we generate DayDefinitions from
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absences excuses for all day events
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance types for all attendances and absences
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance types pairs that create additional permits periods for break attendances
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        #endregion
        #region Constructor
        /// <summary>
        /// The only constructor for private calculation engine for T301_Nienormowany testing
        /// </summary>
        public T301_Nienormowany()
        {
            // The engine is created once per fixture instance rather than per test. NUnit by
            // default runs every test of a fixture on the same instance, so all tests share this
            // engine and differ only in the WorkPeriod they pass to it.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        #endregion
        #region Methods
        /// <summary>
        /// Setups the test.
        /// </summary>
        private void SetupTest()
        {
            // Clearing the old reference has no effect of its own, because the next statement
            // always assigns a new TaWorkPeriod. WorkPeriod therefore never carries results or
            // state over from an earlier call.
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The period is widened by one day on each side of the tested date, so it runs from
            // the day before to the day after. Both _fromDateTime and _toDateTime hold the same
            // midnight, so the period spans three calendar days, but only the middle day has a
            // calendar entry and events. The lists are assigned by reference, so SetupEmployee
            // must have filled them first or the period would hold nulls.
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
        /// Initializes the data before CalculationEngine.CalculateWorkResults()
        /// </summary>
        public void InitializaData()
        {
            // The order matters: SetupEmployee fills the private fields, and SetupTest only copies
            // them into the work period. Reversing the two calls would build a period from the
            // previous or default field values.
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Setups the attendance types and code definitions
        /// </summary>
        private void setupAttendanceTypes()
        {
            // The catalogue is rebuilt as a new list on every call, so repeated setups never
            // accumulate duplicate types. Period-type entries are linked to reader events through
            // BeginEventId and BeginEventCode. For example, PR has BeginEventId 1 and
            // BeginEventCode 0, the same EventTypeId and EventCode as the entry events below. PP
            // has 2 and 16, the same as the exit events.
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR is the type whose sum the work-attendance test reads. It is the only attendance
            // here begun by event code 0, and it counts toward work time.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // SN, PO and US2 are the only entries marked IsBreak. SN and US2 still count toward
            // work time, while PO does not, so the two flags vary independently. No events in this
            // test carry their begin codes, so they stay unused in the result.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, BeginEventCode = 19, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, BeginEventCode = 25, PredefinedCode = "ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace, });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, BeginEventCode = 26, PredefinedCode = "DYZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -2252579, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, BeginEventCode = 150, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, BeginEventCode = 101, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, BeginEventCode = 102, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, BeginEventCode = 103, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, BeginEventCode = 104, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "US5", Name = "Przerwa ", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, BeginEventCode = 105, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // Ids 31 and 32 are added before 26–30, so the list is not ordered by
            // AttendanceTypeId. Code that looks types up must match on id or code, not on
            // position.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // N1 to N5 are the only entries whose AttendanceType is Overtime. The overtime tests
            // read their sums by these codes and expect each one to be zero.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });

            // The Day-type absences carry -1 for both BeginEventId and BeginEventCode, so no
            // reader event starts them. They could only come from the absences list, which is
            // empty here.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = -1468806, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "DE", Name = "Delegacja", ShortName = "", Color = -12042869, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = -3308225, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = "KR", Name = "Krwiodastwo", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "KR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = -12799119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = -8355840, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = -14634326, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UM", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UT", Name = "Urlop tacierzyński", ShortName = "", Color = -10510688, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UT", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = -13676721, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWY", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = -16713062, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UB", ToWorkTime = false, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 25, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = -6632142, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UO", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
        }

        /// <summary>
        /// Sets the up employee and calendar definition
        /// </summary>
        private void SetupEmployee()
        {
            // From and to are the same midnight, so the test covers one day. SetupTest adds the
            // one-day margins on each side.
            _fromDateTime = DateTime.Parse("2015-01-02 00:00:00.000");
            _toDateTime = DateTime.Parse("2015-01-02 00:00:00.000");
            // A new employee object is built on every call, so the calendar days and events
            // attached to it never carry over between tests.
            _employee = new TaEmployee();
            _employee.EmployeeId = 10;
            _employee.EmployeeTaid = "001";
            _employee.LastName = "Kowalski";
            _employee.FirstName = "Jan";
            // The calendar gets exactly one day definition below, for the tested day. The
            // neighbouring days in the widened work period have no calendar entry.
            _employee.Calendar = new TaCalendar
            {
                CalendarId = 0,
                CalendarName = "Kalendarz_001",
                CalendarYear = 2015
            };
            _employee.Calendar.CalendarDays = new List<TaCalendarWorkDayDef>();
            _employee.Groupid = 7;
            // Both employment and dismissal dates are left at DateTime.MinValue, the same value
            // other unset times in this setup use.
            _employee.EmploymentDate = DateTime.MinValue;
            _employee.DismissDate = DateTime.MinValue;
            // Clock values in the day definition use 2000-01-01 only as a base date, and only the
            // time of day is meaningful. The accounting window runs from 05:00 to 05:00 the next
            // day, a full 24 hours. The working-time type is Flexible with an 8-hour norm, so the
            // 6h18m recorded stays below the norm. That is why every overtime total is expected to
            // be zero.
            var tempCalendarWorkDayDef = new TaCalendarWorkDayDef
            {
                WorkDayDate = _fromDateTime,
                DayDefinitionId = 3295,
                Code = "NI2",
                Name = "Nienormowany 2",
                ColorCode = -16727872,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = DateTime.Parse("2000-01-01 05:00:00.000"),
                DayDefEnd = DateTime.Parse("2000-01-02 05:00:00.000"),
                StartWork = DateTime.Parse("2000-01-01 00:00:00.000"),
                EndWork = DateTime.Parse("2000-01-02 00:00:00.000"),
                TimeForExit = 10,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = DateTime.Parse("2000-01-01 22:00:00.000"),
                NightTimeEnd = DateTime.Parse("2000-01-01 06:00:00.000"),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.Parse("2015-01-02 00:00:00.000"),
                BegEndWorkHour = DateTime.Parse("2000-01-01 05:00:00.000"),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = DateTime.Parse("2015-01-02 06:00:00.000"),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // The day definition is added only after WorkDayDate is set from _fromDateTime. This
            // ties it to the tested day.
            _employee.Calendar.CalendarDays.Add(tempCalendarWorkDayDef);
            // The attendance types are built here, inside SetupEmployee, so SetupTest always finds
            // the list populated. Calling SetupTest without a prior SetupEmployee would leave
            // AttendanceTypes null.
            setupAttendanceTypes();
            // The events are deliberately not in time order: the 13:12:00 event comes last. Three
            // of the five are flagged IsDeleted, which leaves one entry and one exit-type event as
            // the only live pair.
            _events = new List<TaEvent>();
            // This is the first live event, an entry at 06:54:30 with EventTypeId 1 and code 0,
            // matching PR's begin fields. It falls after the 06:00 night end, so it adds no night
            // time.
            _events.Add(new TaEvent
            {
                EventID = 11,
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
                    IpPort = 0
                },
                EventDate = DateTime.Parse("2015-01-02 06:54:30.000"),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });
            // The 12:00:40 exit is flagged deleted, so it should not close the morning attendance.
            // If it were counted, the first block would be about 5h06m instead of running to
            // 13:12.
            _events.Add(new TaEvent
            {
                EventID = 15,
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
                EventDate = DateTime.Parse("2015-01-02 12:00:40.000"),
                IsDeleted = true,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            // This is a deleted entry at 14:54:30. Together with the deleted 19:00:40 exit it
            // forms an afternoon pair. If that pair were kept, it would add about 4h06m and push
            // the day past the 8-hour norm.
            _events.Add(new TaEvent
            {
                EventID = 26,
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
                    IpPort = 0
                },
                EventDate = DateTime.Parse("2015-01-02 14:54:30.000"),
                IsDeleted = true,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });
            // This deleted exit would otherwise close the afternoon block started by the deleted
            // 14:54:30 entry.
            _events.Add(new TaEvent
            {
                EventID = 32,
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
                EventDate = DateTime.Parse("2015-01-02 19:00:40.000"),
                IsDeleted = true,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            // This live event is read at a controller named "Wejście Biuro", but its TaType is the
            // exit type (EventTypeId 2, code 16). It closes the 06:54:30 entry: 13:12:00 −
            // 06:54:30 = 6h17m30s. The tests expect 6h18m, so the expectation depends on how the
            // engine handles seconds, not on the raw gap.
            _events.Add(new TaEvent
            {
                EventID = 688,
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
                    IpPort = 0
                },
                EventDate = DateTime.Parse("2015-01-02 13:12:00.000"),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            // The absences, holidays and type-pair lists are present but empty. With no holidays,
            // the Sunday/holiday total can only come from the weekday, and the calculated day is a
            // Friday.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }
        #endregion
        #region NUnit
        /// <summary>
        /// Is work time ok for 2015 01 02
        /// Calculate for regular day 8, no overtime and no shift work 
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsWorkTimeOK()
        {
            // Each test rebuilds all input data before calculating, so no test depends on another
            // test's fields or on the order in which NUnit runs them.
            SetupEmployee();
            SetupTest();          
            
            // CalculateWorkResults must run before WorkHistory is read. The history returned is
            // the one produced for the WorkPeriod just passed in.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            // The computed work time is expected to be 6h18m. That is the span between the two
            // undeleted events, 06:54:30 to 13:12:00 (6h17m30s), taken to whole minutes.
            TimeSpan result = wh.GetCalcTimePeriod();
            TimeSpan expectedResult = new TimeSpan(6,18,0);
            Assert.AreEqual(expectedResult, result);
        }
        /// <summary>
        /// Is total time ok for 2015 01 02
        /// Calculate for regular day 8, no overtime and no shift work 
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();          
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            // The total time equals the computed work time because the only live block is a PR
            // attendance. There are no breaks or non-work types to subtract between the two
            // totals.
            TimeSpan result = wh.GetTimePeriod();
            TimeSpan expectedResult = new TimeSpan(6, 18, 0);
            Assert.AreEqual(expectedResult, result);
        }
        /// <summary>
        /// Is work time attendance ok for 2015 01 02
        /// Calculate for regular day 8, no overtime and no shift work 
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();          
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            // The sum for code "PR" matches the overall total, which shows all counted time falls
            // under the PR attendance started by the 06:54:30 entry.
            TimeSpan result = wh.GetAttendanceSumCalcTimePeriod("PR");
            TimeSpan expectedResult = new TimeSpan(6, 18, 0);
            Assert.AreEqual(expectedResult, result);
        }
        /// <summary>
        /// Is night time ok for 2015 01 02
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();          
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            // The night band is 22:00 to 06:00, and the live block runs from 06:54:30 to 13:12:00.
            // No part of it overlaps the band, so zero is expected.
            TimeSpan result = wh.GetNightTime();
            TimeSpan expectedResult = new TimeSpan(0, 0, 0);
            Assert.AreEqual(expectedResult, result);
        }
        /// <summary>
        /// Is overtime ok for 2015 01 02
        /// Calculate for regular day 8, no overtime and no shift work 
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();          
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            // Overtime is zero because 6h18m of attendance stays under the 8-hour WorkHoursNorm,
            // and the Overtimes list of the day definition is empty.
            TimeSpan result = wh.GetOvertimesSum();
            TimeSpan expectedResult = new TimeSpan(0,0,0);
            Assert.AreEqual(expectedResult, result);
        }
        /// <summary>
        /// Is overtime n1 ok for 2015 01 02
        /// Calculate for regular day 8, no overtime and no shift work 
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();          
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            // The N1 sum is read by its attendance code. No event carries N1's begin code 20, so
            // it has nothing to accumulate.
            TimeSpan result = wh.GetAttendanceSumCalcTimePeriod("N1");
            TimeSpan expectedResult = new TimeSpan(0,0,0);
            Assert.AreEqual(expectedResult, result);
        }
        /// <summary>
        /// Is overtime n2 ok for 2015 01 02
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();          
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            // N2 begins on event code 21, which no event in this setup carries, so its sum is
            // expected to be zero.
            TimeSpan result = wh.GetAttendanceSumCalcTimePeriod("N2");
            TimeSpan expectedResult = new TimeSpan(0,0,0);
            Assert.AreEqual(expectedResult, result);
        }
        /// <summary>
        /// Is overtime n3 ok for 2015 01 02
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();          
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            // N3 begins on event code 22, which no event in this setup carries, so its sum is
            // expected to be zero.
            TimeSpan result = wh.GetAttendanceSumCalcTimePeriod("N3");
            TimeSpan expectedResult = new TimeSpan(0,0,0);
            Assert.AreEqual(expectedResult, result);
        }
        /// <summary>
        /// Is overtime n4 ok for 2015 01 02
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();          
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            // N4 begins on event code 23, which no event in this setup carries, so its sum is
            // expected to be zero.
            TimeSpan result = wh.GetAttendanceSumCalcTimePeriod("N4");
            TimeSpan expectedResult = new TimeSpan(0,0,0);
            Assert.AreEqual(expectedResult, result);
        }
        /// <summary>
        /// Is overtime n5 ok for 2015 01 02
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();          
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            // N5 begins on event code 24, which no event in this setup carries, so its sum is
            // expected to be zero.
            TimeSpan result = wh.GetAttendanceSumCalcTimePeriod("N5");
            TimeSpan expectedResult = new TimeSpan(0,0,0);
            Assert.AreEqual(expectedResult, result);
        }
        /// <summary>
        /// Is sunday and holiday time ok for 2015 01 02
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();          
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            // The holidays list is empty and the calculated day falls on a Friday, so no worked
            // time is expected to count toward the Sunday/holiday total.
            TimeSpan result = wh.GetSunAndHolidays();
            TimeSpan expectedResult = new TimeSpan(0,0,0);
            Assert.AreEqual(expectedResult, result);
        }
        /// <summary>
        /// Are delays ok for 2015 01 02
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();          
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            // The day is Flexible and DelayAfterTime is left at DateTime.MinValue, and the test
            // expects no delay for the 06:54:30 arrival.
            TimeSpan result = wh.GetDelays();
            TimeSpan expectedResult = new TimeSpan(0,0,0);
            Assert.AreEqual(expectedResult, result);
        }
        /// <summary>
        /// Are earlier exits ok for 2015 01 02
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();          
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            // EarlierExitBeforeTime is also DateTime.MinValue on the flexible day, and the
            // 13:12:00 departure is expected to produce no earlier exit.
            TimeSpan result = wh.GetEarlierExits();
            TimeSpan expectedResult = new TimeSpan(0,0,0);
            Assert.AreEqual(expectedResult, result);
        }
        #endregion
    }
}
