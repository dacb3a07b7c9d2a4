/*
 * Builds one employee scenario for the time-and-attendance calculation engine and checks the
 * results with NUnit. SetupEmployee fills the fixture's fields with a one-day calendar (a fixed
 * 7:00–15:00 shift with an 8-hour norm), the table of attendance types and five clock events
 * spread over the scheduled day and the day before, one of them flagged deleted. SetupTest then
 * puts those fields into a TaWorkPeriod widened by one day on each side. Each test runs
 * SetupEmployee, SetupTest, CalculateWorkResults and WorkHistory in that order, then asserts one
 * figure: worked, total, per-code, night, overtime, Sunday/holiday, delay or early-exit time. The
 * expected values follow from an entry at 7:01:00 and an exit at 14:20:40 on the scheduled day.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// By default NUnit creates one instance of a fixture for all of its tests, so the engine and
    /// fields below are shared between test methods. For that reason each test rebuilds every input
    /// before calculating, so it does not depend on the order in which tests run or on state left
    /// by another test.
    /// </summary>
    [TestFixture]
    public class T007_Staly
    {
        /// <summary>
        /// Calculation engine.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Input passed to CalculationEngine.CalculateWorkResults. SetupTest rebuilds it from the
        /// private fields, assigning the employee and the lists directly.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Employee used by the work period and by every event's AnEmployee. It carries the
        /// single-day calendar that the scenario is evaluated against.
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// Start of the calculated range. SetupEmployee sets this field and _toDateTime to the same
        /// midnight, and SetupTest moves each of them out by a day when it builds WorkPeriod.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;

        /// <summary>
        /// Holiday list.
        /// </summary>
        private List<TaHoliday> _holidays;

        /// <summary>
        /// List of events from time and attendance.
        /// </summary>
        private List<TaEvent> _events;

        /// <summary>
        /// List of absences.
        /// </summary>
        private List<TAAbsence> _absences;

        /// <summary>
        /// List of Attendance types for events.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;

        /// <summary>
        /// Pairs list for coupling between periods and breaks
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Creates the engine once per fixture instance. No data is built here, so WorkPeriod stays
        /// null until SetupTest runs.
        /// </summary>
        public T007_Staly()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }


        /// <summary>
        /// Builds a fresh TaWorkPeriod from the fields that SetupEmployee sets, so SetupEmployee
        /// must run first. If it has not, _fromDateTime is still the default DateTime.MinValue,
        /// AddDays(-1) throws ArgumentOutOfRangeException, and the lists are null.
        /// </summary>
        private void SetupTest()
        {
            // Drops the previous period before a new one is built; the assignment below would
            // replace it in either case.
            if (WorkPeriod != null)
                WorkPeriod = null;

            // Both fields hold midnight of the scheduled day, so the period runs from midnight of
            // the day before to midnight of the day after. This also brings the previous day's
            // entry and exit events inside the range.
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
        /// Runs the two setup steps in their required order, SetupEmployee before SetupTest, and
        /// leaves WorkPeriod ready for CalculateWorkResults.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Builds the attendance types used to classify time. Period types name the event that
        /// opens them through BeginEventId and BeginEventCode. Day types use -1 for both fields, so
        /// no event opens them. The tests look types up by Code (PR and N1 to N5). AttendanceTypeId
        /// values are not in list order: 31 and 32 come before 26 to 30.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();

            // PR is opened by event type 1 with code 0, the same id and code as the entry events
            // in SetupEmployee, and counts toward work time. Its summed result is expected to
            // equal the whole 7:19 worked.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // PP is opened by event type 2 with code 16, matching the exit events. Its ToWorkTime
            // is false, so time after an exit does not count as work time in this table.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // SN is flagged IsBreak but counts toward work time. PO below is a break that does not
            // count, and US2 is another break that does. No break events occur in this scenario.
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
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // N1 to N5 are the only types with AttendanceType Overtime. Event types 6 to 10 open
            // them, and none of those occur here, so each sum is expected to be zero.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            // Day-based absence types start here. The scenario supplies no absences, so none of
            // these types is expected to appear in the results.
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
        /// Fills every input field and also calls setupAttendanceTypes, so it must run before
        /// SetupTest. Each call replaces the employee and every list with new instances, which lets
        /// every test start from the same state.
        /// </summary>
        private void SetupEmployee()
        {
            // From and to are the same midnight, which gives a one-day range before SetupTest
            // widens it.
            this._fromDateTime = new DateTime(2013, 1, 8, 0, 0, 0);
            this._toDateTime = new DateTime(2013, 1, 8, 0, 0, 0);
            // The calendar starts with an empty list of days. The single working-day definition is
            // added below, so the previous and following days in the widened period have no
            // definition.
            this._employee = new TaEmployee
            {
                EmployeeId = 2,
                EmployeeTaid = "003",
                LastName = "Testowy",
                FirstName = "Jan",
                Calendar = new TaCalendar
                {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 2,
                EmploymentDate = System.DateTime.MinValue,
                DismissDate = System.DateTime.MinValue
            };
            // Fixed-time workday. The shift runs 7:00–15:00 with an 8-hour norm, the day boundary
            // is 5:00–17:00, and night time runs from 22:00 to 6:00 the next morning. Both
            // precision flags are false, so the 30-minute precision values are set but not
            // enabled. DelayAfterTime and EarlierExitBeforeTime match the shift start and end,
            // 7:00 and 15:00.
            TaCalendarWorkDayDef calendarWorkDayDef = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 8, 0, 0, 0),
                DayDefinitionId = 2973,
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
                LaterExitTime = System.DateTime.MinValue,
                EarlierEntryTime = System.DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2013, 1, 8, 0, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(2000, 1, 1, 7, 0, 0),
                EarlierExitBeforeTime = new DateTime(2000, 1, 1, 15, 0, 0),
                SunAndHolidayCountBegin = new DateTime(2013, 1, 8, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // Attaches the day definition to the employee's calendar. The events below refer to
            // this same employee object.
            this._employee.Calendar.CalendarDays.Add(calendarWorkDayDef);
            // The attendance types are built here, so a single call to SetupEmployee prepares
            // every input.
            this.setupAttendanceTypes();
            
            // The events are not listed in time order. The 7:01 entry on the scheduled day is
            // added last, after the 14:20:40 exit, and the asserted 7:19 pairs those two.
            this._events = new List<TaEvent>();
            // Entry at 6:52:50 on the day before. It lies inside the widened period, but that day
            // has no calendar definition, and none of its time appears in the asserted 7:19
            // totals.
            this._events.Add(new TaEvent
            {
                EventID = 111,
                AnEmployee = this._employee,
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
                EventDate = new DateTime(2013, 1, 7, 6, 52, 50),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });
            // Exit at 15:07:00 on the day before, which closes the previous-day pair. If that pair
            // were counted it would add about 8:14 (15:07:00 − 6:52:50), which the expected 7:19
            // rules out.
            this._events.Add(new TaEvent
            {
                EventID = 130,
                AnEmployee = this._employee,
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
                EventDate = new DateTime(2013, 1, 7, 15, 7, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            // Entry at 6:52:10 on the scheduled day, marked IsDeleted. If it counted, work would
            // begin before 7:01 and there would be no delay. The asserted 1-minute delay and 7:19
            // worked time both depend on this entry being ignored.
            this._events.Add(new TaEvent
            {
                EventID = 149,
                AnEmployee = this._employee,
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
                EventDate = new DateTime(2013, 1, 8, 6, 52, 10),
                IsDeleted = true,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });
            // Exit at 14:20:40 on the scheduled day. Taking it as 14:20 gives 14:20 − 7:01 = 7:19
            // worked and 15:00 − 14:20 = 40 minutes early exit, which are the two asserted values.
            this._events.Add(new TaEvent
            {
                EventID = 158,
                AnEmployee = this._employee,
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
                EventDate = new DateTime(2013, 1, 8, 14, 20, 40),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            // Entry at 7:01:00 from control point 7, a different point from the other entries. It
            // is one minute after the 7:00 start, which matches the asserted 1-minute delay.
            this._events.Add(new TaEvent
            {
                EventID = 755,
                AnEmployee = this._employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "7",
                    Address = 7,
                    Name = "Terminal RCP Wejściowy",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2013, 1, 8, 7, 1, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });
            
            // These lists are empty rather than null, so the work period carries no absences,
            // holidays or attendance-type pairs.
            this._absences = new List<TAAbsence>();
            this._holidays = new List<TaHoliday>();
            this._attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        #region Testy

        #region WorkTime

        /// <summary>
        /// Computed work time. From 7:01 to the exit taken as 14:20 is 7:19, which is below the
        /// 8-hour norm.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsWorkTimeOK()
        {
            this.SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory taWorkHistory = this.CalculationEngine.WorkHistory();
            TimeSpan calcTimeReallyWorked = taWorkHistory.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(7, 19, 0), calcTimeReallyWorked);
        }

        /// <summary>
        /// Total time, read through GetTimePeriod rather than GetCalcTimePeriod. With begin and end
        /// precision disabled, both values are expected to be 7:19.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsTotalTimeOK()
        {
            this.SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory taWorkHistory = this.CalculationEngine.WorkHistory();
            TimeSpan timeTotstal = taWorkHistory.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(7, 19, 0), timeTotstal);
        }

        /// <summary>
        /// Time summed for attendance code PR. The entry events open PR and no other event follows
        /// before the exit, so the sum is expected to be the whole 7:19.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsWorkTimeAttendanceOK()
        {
            this.SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory taWorkHistory = this.CalculationEngine.WorkHistory();
            TimeSpan isWorktime = taWorkHistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(7, 19, 0), isWorktime);
        }

        /// <summary>
        /// Night time runs from 22:00 to 6:00, and the counted presence lies between 7:01 and
        /// 14:20, so zero is expected.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsNightTimeOK()
        {
            this.SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory taWorkHistory = this.CalculationEngine.WorkHistory();
            TimeSpan isWorktime = taWorkHistory.GetNightTime();
            Assert.AreEqual(new TimeSpan(0, 0, 0), isWorktime);
        }

        /// <summary>
        /// Total overtime is expected to be zero: 7:19 is under the 8-hour norm, and no events open
        /// an overtime type.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsOvertimeOK()
        {
            this.SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory taWorkHistory = this.CalculationEngine.WorkHistory();
            TimeSpan overtimes = taWorkHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 0, 0), overtimes);
        }

        /// <summary>
        /// Checks the per-code lookup for N1 separately from GetOvertimesSum. The expected value is
        /// zero because no event of type 6 occurs.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsOvertimeN1OK()
        {
            this.SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory taWorkHistory = this.CalculationEngine.WorkHistory();
            TimeSpan isWorktime = taWorkHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), isWorktime);
        }

        /// <summary>
        /// N2 is expected to be zero because no event of type 7 occurs.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsOvertimeN2OK()
        {
            this.SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory taWorkHistory = this.CalculationEngine.WorkHistory();
            TimeSpan isWorktime = taWorkHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), isWorktime);
        }

        /// <summary>
        /// N3 is expected to be zero because no event of type 8 occurs.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsOvertimeN3OK()
        {
            this.SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory taWorkHistory = this.CalculationEngine.WorkHistory();
            TimeSpan isWorktime = taWorkHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), isWorktime);
        }

        /// <summary>
        /// N4 is expected to be zero because no event of type 9 occurs.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsOvertimeN4OK()
        {
            this.SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory taWorkHistory = this.CalculationEngine.WorkHistory();
            TimeSpan isWorktime = taWorkHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), isWorktime);
        }

        /// <summary>
        /// N5 is expected to be zero because no event of type 10 occurs.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsOvertimeN5OK()
        {
            this.SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory taWorkHistory = this.CalculationEngine.WorkHistory();
            TimeSpan isWorktime = taWorkHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), isWorktime);
        }


        /// <summary>
        /// Sunday and holiday time is expected to be zero: the single calendar day is a WorkDay and
        /// the holiday list is empty.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsSunAndholidayOK()
        {
            this.SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory taWorkHistory = this.CalculationEngine.WorkHistory();
            TimeSpan isSunAndholiday = taWorkHistory.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), isSunAndholiday);
        }

        /// <summary>
        /// Delay of the 7:01:00 entry against the 7:00 start is 1 minute. In this expected value,
        /// the 5-minute BeginWorkMargin does not absorb the delay.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsDelaysOK()
        {
            this.SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory taWorkHistory = this.CalculationEngine.WorkHistory();
            TimeSpan isDelays = taWorkHistory.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 1, 0), isDelays);
        }

        /// <summary>
        /// The exit is taken as 14:20, the same truncation that gives 7:19 worked, so 15:00 − 14:20
        /// gives 40 minutes. Using the exact 14:20:40 would give 39:20 instead.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_08_2013_01_08IsEarlierExitsOK()
        {
            this.SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory taWorkHistory = this.CalculationEngine.WorkHistory();
            TimeSpan isearlierExits = taWorkHistory.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 40, 0), isearlierExits);
        }

        #endregion 

        #endregion

    }
}
