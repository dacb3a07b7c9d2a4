/*
 * Runs the time-and-attendance calculation engine over one fixed working day and checks the sums
 * it reports. SetupEmployee fills the private fields: an employee whose calendar holds a single
 * 7:00–15:00 day, the table of attendance types, the day's clock events, and empty absence,
 * holiday and pair lists. SetupTest then wraps those fields in a TaWorkPeriod widened by one day
 * on each side. Each test runs those two steps in that order, calls CalculateWorkResults, reads
 * the resulting TaWorkHistory and compares one figure with a hand-computed TimeSpan. One engine
 * instance serves the whole fixture, so every test rebuilds its inputs and recalculates rather
 * than relying on an earlier run.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// One NUnit fixture for one scenario: entry at 7:01, two breakfast breaks and an exit at
    /// 16:03. Two extra events marked deleted are kept in the input, and the expected totals only
    /// add up if those two are ignored.
    /// </summary>
    [TestFixture]
    public class T028_Staly
    {
        /// <summary>
        /// Held as the ICalculationEngine interface and assigned in the constructor. Each test
        /// calls CalculateWorkResults on it before reading WorkHistory, so the history it checks
        /// comes from the calculation just made.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// The engine's input, rebuilt by SetupTest from the private fields below. It stays null
        /// until SetupTest first runs.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// The same instance is put into the calendar setup and is also attached to every event as
        /// AnEmployee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Both bounds are midnight of the tested day. SetupTest widens them by a day each way, so
        /// the work period covers 48 hours, from the previous midnight to the next one.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        /// <summary>
        /// These lists go into the work period unchanged. Holidays, absences and attendance type
        /// pairs stay empty here, so only the clock events and attendance types feed the results.
        /// </summary>
        List<TaHoliday> _holidays;
        List<TaEvent> _events;
        List<TAAbsence> _absences;
        List<TaAttendancePeriod> _attendancetypes;
        List<TaAttendanceTypesPair> _attendanceTypesPairs;

        public T028_Staly()
        {
            // The concrete engine is created once per fixture instance, and no test creates
            // another.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }


        /// <summary>
        /// Copies the fields filled by SetupEmployee into a new TaWorkPeriod, so it must run after
        /// SetupEmployee. Run first, _fromDateTime would still be DateTime.MinValue, and
        /// AddDays(-1) would throw ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // With both bounds at midnight of the tested day, FromDateTime becomes the previous
            // midnight and ToDateTime the following midnight. The whole tested day, with a day of
            // margin on each side, therefore lies inside the period.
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
        /// Runs the two setup steps in the order they depend on. The tests call the same pair
        /// directly instead of this method.
        /// </summary>
        public void InitializaData() 
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Builds the attendance type table. Each Period entry carries a BeginEventCode equal to
        /// the EventCode of a TaEventType used below: 0 for PR, 16 for PP and 18 for SN, the only
        /// three codes this scenario's events use. The Day-type absence entries carry -1 for both
        /// BeginEventId and BeginEventCode, so no event here matches them.
        /// </summary>
        void setupAttendanceTypes()
        {
            // A new list on each call, so calling setup again replaces the table and does not
            // duplicate entries.
            _attendancetypes = new List<TaAttendancePeriod>();
 // PR has ToWorkTime set and IsBreak cleared. It is the code whose summed time the
 // work-time-attendance test reads.
 _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
 // PP carries BeginEventCode 16, the code of the exit events, and has ToWorkTime false.
 _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
 _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
 // SN is the type matching the breakfast events, with both ToWorkTime and IsBreak set. Its 33
 // minutes here are exactly the gap between the 8:59 calculated time and the 8:26 PR sum.
 _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
 // PO differs from SN in having ToWorkTime false while still marked as a break. No event in this
 // scenario carries its code 19.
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
 // N1 to N5 are the Overtime-category types. The tests read each one by code and expect zero, and
 // the day definition lists no overtime intervals.
 _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
 _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
 _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
 _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
 _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
 // From here on the entries are Absence-category types with PeriodType Day. The absence list is
 // empty, so none of them is expected to add time.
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
        /// Builds the whole scenario into the private fields in this order: employee and calendar,
        /// then attendance types, then events that reference the employee, then the empty lists.
        /// Every call replaces all fields with new objects.
        /// </summary>
        private void SetupEmployee()
        {
            //Tydzień roboczy 7-15
            int dayid = 2268;

            // Both bounds are the same midnight, so the tested span is one day before SetupTest
            // widens it.
            _fromDateTime = new DateTime(2013, 1, 14, 0, 0, 0);
            _toDateTime = new DateTime(2013, 1, 14, 0, 0, 0);

            // The calendar starts with an empty day list, which receives the single day definition
            // below. EmploymentDate and DismissDate are both DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Nowak",
                FirstName = "Adam",
                Calendar = new TaCalendar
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

            // A fixed-time workday: planned work 7:00–15:00 with an 8-hour norm, and a day window
            // and entry/exit limits of 5:00–17:00. Night time runs 5:00–12:00 and DelayAfterTime
            // is 7:00. End-of-work precision is enabled at 30, while begin precision is disabled.
            var ds = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 14, 0, 0, 0),
                DayDefinitionId = dayid,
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
                LaterExitTime = new DateTime(2000, 1, 1, 17, 0, 0),
                EarlierEntryTime = new DateTime(2000, 1, 1, 5, 0, 0),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(0, 8, 0, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 5, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 12, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2013, 1, 14, 0, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),

                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = true,

                BeginWorkPresision = 60,
                EndWorkPrecision = 30,

                BeginWorkMargin = 1,
                EndWorkMargin = 1,

                DelayAfterTime = new DateTime(2000, 1, 1, 7, 0, 0),
                EarlierExitBeforeTime = DateTime.MinValue,

                SunAndHolidayCountBegin = new DateTime(2013, 1, 14, 5, 0, 0),

                Breaks = new List<TaAttendanceInterval>(),

                Overtimes = new List<TaAttendanceInterval>(),

                Shifts = new List<TaAttendanceInterval>(),

                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };


            // The definition goes into the calendar before any calculation. Its WorkDayDate is the
            // tested day, which lies inside the widened work period.
            _employee.Calendar.CalendarDays.Add(ds);

            // Attendance types are built inside SetupEmployee, so SetupTest only sees them when
            // this method has run first.
            setupAttendanceTypes();

            //Ewent daty/godziny
            _events = new List<TaEvent>();

 // Events 1 and 2 (entry 6:58:20, exit 15:21:20) are marked IsDeleted. The expected figures only
 // hold if the calculation leaves them out; counting the 6:58:20 entry, for example, would turn
 // the 9:02 total into 9:04:40.
 _events.Add(new TaEvent { EventID = 1, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 14, 6, 58, 20), IsDeleted = true, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true } } );
 _events.Add(new TaEvent { EventID = 2, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 14, 15, 21, 20), IsDeleted = true, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } } );
 // In time order, the active events are: entry 7:01, breakfast 11:00, entry 11:12, breakfast
 // 12:00, entry 12:21 and exit 16:03. The list itself is not in time order, since the 7:01 entry
 // is added last.
 _events.Add(new TaEvent { EventID = 3, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 14, 11, 0, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 4, EventCode = 18, EventName = "Przerwa śniadaniowa", Predefined = true } } );
 _events.Add(new TaEvent { EventID = 4, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 14, 11, 12, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true } } );
 _events.Add(new TaEvent { EventID = 5, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 1, Name = "Terminal RCP Wejściowy", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 14, 12, 0, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 4, EventCode = 18, EventName = "Przerwa śniadaniowa", Predefined = true } } );
 _events.Add(new TaEvent { EventID = 6, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 14, 12, 21, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true } } );
 _events.Add(new TaEvent { EventID = 7, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 14, 16, 3, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } } );
 // The first valid entry of the day, placed last in the list. At 7:01 it falls one minute after
 // StartWork and DelayAfterTime, which gives the 0:01 delay expected below, and every expected sum
 // uses it unrounded.
 _events.Add(new TaEvent { EventID = 8, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 1, Name = "Terminal RCP Wejściowy", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 14, 7, 1, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true } } );

            //Brak zwolnien
            _absences = new List<TAAbsence> {};

            //Brak dni świątecznych
            _holidays = new List<TaHoliday> {};

            //Brak sum okresów
            _attendanceTypesPairs = new List<TaAttendanceTypesPair> {};

        }

        /// <summary>
        /// Calculated work time. The expected 8:59 equals 7:01 to 16:00, which is consistent with
        /// the 16:03 exit being taken at 16:00 under the enabled end precision of 30. The 33
        /// breakfast minutes stay in, because SN has ToWorkTime set.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsWorkTimeOK()
        {
            // Setup runs before every calculation, so each test starts from freshly built inputs.
            SetupEmployee();
            SetupTest();
            // WorkHistory is read only after CalculateWorkResults has run on the same engine with
            // this work period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan result = taWorkHistory.GetCalcTimePeriod();

            Assert.AreEqual(new TimeSpan(8, 59, 00), result);
        }

        /// <summary>
        /// Total time is the raw presence span from 7:01 to 16:03, which is 9:02. The exit is not
        /// rounded here, unlike in the 8:59 calculated time.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan result = taWorkHistory.GetTimePeriod();

            Assert.AreEqual(new TimeSpan(9, 2, 00), result);
        }

        /// <summary>
        /// PR sum of 8:26 = 3:59 (7:01–11:00) + 0:48 (11:12–12:00) + 3:39 (12:21–16:00). The
        /// breakfast spans 11:00–11:12 and 12:00–12:21 belong to SN, not PR.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan result = taWorkHistory.GetAttendanceSumCalcTimePeriod("PR");

            Assert.AreEqual(new TimeSpan(8, 26, 00), result);
        }

        /// <summary>
        /// Night time of 4:59 equals presence from 7:01 to the 12:00 NightTimeEnd, with the
        /// 11:00–11:12 breakfast included. NightTimeBegin at 5:00 comes before the first entry.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan result = taWorkHistory.GetNightTime();

            Assert.AreEqual(new TimeSpan(4, 59, 00), result);
        }

        /// <summary>
        /// Total overtime is zero although the 16:03 exit is after EndWork at 15:00. The day
        /// definition has OvertimeCalcType 0 and an empty Overtimes list.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan result = taWorkHistory.GetOvertimesSum();

            Assert.AreEqual(new TimeSpan(0, 0, 00), result);
        }

        /// <summary>
        /// This and the next four tests read each overtime code separately with
        /// GetAttendanceSumCalcTimePeriod. Each expects zero, matching the zero overall overtime
        /// sum.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan result = taWorkHistory.GetAttendanceSumCalcTimePeriod("N1");

            Assert.AreEqual(new TimeSpan(0, 0, 00), result);
        }

        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan result = taWorkHistory.GetAttendanceSumCalcTimePeriod("N2");

            Assert.AreEqual(new TimeSpan(0, 0, 00), result);
        }

        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan result = taWorkHistory.GetAttendanceSumCalcTimePeriod("N3");

            Assert.AreEqual(new TimeSpan(0, 0, 00), result);
        }

        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan result = taWorkHistory.GetAttendanceSumCalcTimePeriod("N4");

            Assert.AreEqual(new TimeSpan(0, 0, 00), result);
        }

        /// <summary>
        /// N5 is the last Overtime-category code in the type table, so these five checks cover
        /// every overtime type defined here.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan result = taWorkHistory.GetAttendanceSumCalcTimePeriod("N5");

            Assert.AreEqual(new TimeSpan(0, 0, 00), result);
        }

        /// <summary>
        /// Sunday and holiday time is zero: the tested day is a Monday and the holiday list is
        /// empty.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan result = taWorkHistory.GetSunAndHolidays();

            Assert.AreEqual(new TimeSpan(0, 0, 00), result);
        }

        /// <summary>
        /// One minute of delay, from the 7:01 entry against StartWork and DelayAfterTime of 7:00.
        /// Begin precision is disabled, so the minute is not rounded away.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan result = taWorkHistory.GetDelays();

            Assert.AreEqual(new TimeSpan(0, 1, 00), result);
        }

        /// <summary>
        /// No early exit is expected: the last exit at 16:03 is after EndWork at 15:00, and
        /// EarlierExitBeforeTime is DateTime.MinValue.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan result = taWorkHistory.GetEarlierExits();

            Assert.AreEqual(new TimeSpan(0, 0, 00), result);
        }
    }
}
