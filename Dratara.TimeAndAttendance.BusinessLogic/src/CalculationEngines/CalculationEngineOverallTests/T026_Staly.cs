/*
 * Runs one employee's single working day through the calculation engine and checks each figure it
 * reports: work time, total time, time per attendance code, night time, overtime,
 * Sunday-and-holiday time, delays and earlier exits. SetupEmployee fills the private fields with
 * the employee, a calendar with one fixed 7–15 day and two scheduled breaks, the attendance-type
 * catalogue, an entry and an exit event, and a holiday on that same day. SetupTest then wraps
 * those fields into the WorkPeriod that is passed to CalculateWorkResults. Every test rebuilds the
 * data in that order, runs the engine, and reads one value from WorkHistory.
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
    /// Every test here rebuilds its input from scratch, so the tests do not rely on running in any
    /// order. The engine object is still created once per fixture instance and reused by every
    /// test.
    /// </summary>
    [TestFixture]
    public class T026_Staly
    {
        #region Fields

        
        /// <summary>
        /// The employee whose calendar and events are calculated. The events also refer back to
        /// this employee through AnEmployee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Test day bounds. Both are set to the same midnight, so the range covers one calendar day
        /// until SetupTest widens it.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        /// <summary>
        /// The holiday list holds one entry, and it falls on the test day itself. That makes the
        /// working day a holiday as well.
        /// </summary>
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        /// <summary>
        /// Stays empty in this scenario, so no absence contributes to any result.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance types that the engine can use to classify the periods it builds.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Stays empty. No attendance types are paired in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;


        #endregion
        #region Constructor

        /// <summary>
        /// Builds the default engine. A caller can replace it through the settable
        /// CalculationEngine property before running the tests.
        /// </summary>
        public T026_Staly()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        #endregion
        #region Interface

        /// <summary>
        /// The engine under test. Every test calls CalculateWorkResults on it and then reads
        /// WorkHistory from the same instance.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input for the calculation. SetupTest replaces it on every call, so each test passes a
        /// freshly built period.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        #endregion
        #region Implementation

        /// <summary>
        /// Must run after SetupEmployee, because it reads the fields that method fills. If called
        /// first, the period would get null lists and default dates.
        /// </summary>
        void SetupTest()
        {
             if(WorkPeriod != null)
                 WorkPeriod = null;
             // The period runs from one day before the test day to one day after it. With both
             // bounds on the same midnight, it spans three calendar days around the single
             // scheduled day.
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
        /// Runs the same two setup steps, in the same order, that every test runs itself.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Fills the attendance-type catalogue with 33 entries. Ids 1–13, 31 and 32 are Attendace
        /// periods, ids 26–30 are Overtime periods, and ids 14–25 and 33 are Day-type Absence
        /// entries.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on each call, so repeated setup never piles up duplicate entries.
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR has BeginEventId 1 and BeginEventCode 0. These match the type id and code of the
            // entry event built in SetupEmployee.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // PP has BeginEventId 2 and BeginEventCode 16. These match the type id and code of the
            // exit event.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // SN and PO below both have IsBreak true but differ in ToWorkTime: SN is true and PO
            // is false. The two scheduled breaks on the test day use these codes.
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
            // The five overtime codes N1–N5 are the codes the overtime tests query. Each of those
            // tests expects zero for its code.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            // The Day-type absence entries have no triggering event, so BeginEventId and
            // BeginEventCode are both -1. Nothing in the absence list refers to them here.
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
        /// Builds the whole scenario: employee, calendar day, breaks, catalogue, events, absences,
        /// holidays and pairs. Each call replaces the fields, so one test's data never leaks into
        /// the next.
        /// </summary>
        void SetupEmployee()
        {
            // From and to are the same day, which makes this a one-day scenario.
            _fromDateTime = new DateTime(2013, 01, 14);
            _toDateTime = new DateTime(2013, 01, 14);
            // The calendar starts with an empty day list. The single day definition below is its
            // only entry.
            _employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Nowicki",
                FirstName = "Jan",
                Calendar = new TaCalendar
                {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue,
            };

            // Fixed-time work day. Work is scheduled 7:00–15:00 with an 8-hour norm, and the day
            // definition spans 5:00–17:00. The night window is 5:00–12:00, and Sunday-and-holiday
            // counting starts at 5:00. Beginning and end precision are 60 with margin 1. No
            // shifts, overtimes or normative constraints are defined.
            TaCalendarWorkDayDef orderinfo370 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 01, 14),
                DayDefinitionId = 2975,
                Code = "DR7",
                Name = "Dzień roboczy 7-15",
                ColorCode = -12490271,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 01, 01, 5, 00, 00),
                DayDefEnd = new DateTime(2000, 01, 01, 17, 00, 00),
                StartWork = new DateTime(2000, 01, 01, 7, 00, 00),
                EndWork = new DateTime(2000, 01, 01, 15, 00, 00),
                TimeForExit = 0,
                LaterExitTime = new DateTime(2000, 01, 01, 17, 00, 00),
                EarlierEntryTime = new DateTime(2000, 01, 01, 05, 00, 00),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 00, 00),
                NightTimeBegin = new DateTime(2000, 01, 01, 5, 00, 00),
                NightTimeEnd = new DateTime(2000, 01, 01, 12, 00, 00),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2013, 01, 14),
                BegEndWorkHour = new DateTime(2000, 01, 01, 05, 00, 00),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 60,
                EndWorkPrecision = 60,
                BeginWorkMargin = 1,
                EndWorkMargin = 1,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2013, 01, 14, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // First scheduled break: PO from 10:00 to 10:15, which is 15 minutes. This attendance
            // type is a new object, not the catalogue entry. Its BeginEventCode and AttendanceType
            // keep their defaults, and its Color differs from the catalogue's.
            orderinfo370.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2013, 01, 14, 10, 00, 00),
                EndInterval = new DateTime(2013, 01, 14, 10, 15, 00),
                AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -983041, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = true },
                Trim = false
            });
            // Second scheduled break: SN from 10:15 to 11:00, which is 45 minutes, directly after
            // PO. Together the two breaks cover 10:00–11:00.
            orderinfo370.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2013, 01, 14, 10, 15, 00),
                EndInterval = new DateTime(2013, 01, 14, 11, 00, 00),
                AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -8388652, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true },
                Trim = false
            });
            // Attaches the configured day to the employee's calendar. The day must be fully set
            // up, including both breaks, by this point, since the calendar holds this same object.
            _employee.Calendar.CalendarDays.Add(orderinfo370);


            // Runs after the calendar day is built and before the events. It does not depend on
            // either.
            setupAttendanceTypes();

            _events = new List<TaEvent>();

            // Entry at 06:58:20 through control point address 3. Its type id 1 and code 0 match
            // PR's begin event.
            _events.Add(new TaEvent
            {
                EventID = 1,
                AnEmployee = _employee,
                EventController = new TaControlPoint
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
                EventDate = new DateTime(2013, 01, 14, 06, 58, 20),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                }
            }
            );

            // Exit at 15:21:20 through control point address 4. Its type id 2 and code 16 match
            // PP's begin event.
            _events.Add(new TaEvent
            {
                EventID = 2,
                AnEmployee = _employee,
                EventController = new TaControlPoint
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
                EventDate = new DateTime(2013, 01, 14, 15, 21, 20),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                }
            }
            );



            // Left empty, so the absence list contributes nothing.
            _absences = new List<TAAbsence>();

            _holidays = new List<TaHoliday>();

            // The only holiday falls on the scheduled work day. This is the case the
            // Sunday-and-holiday test checks.
            _holidays.Add(new TaHoliday
            {
                HolidayName = "",
                HolidayDate = new DateTime(2013, 01, 14)
            }
            );
            // Empty list, not null, so WorkPeriod always gets a list instance.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsWorkTimeOK()
        {
            //Setup date
            SetupEmployee();
            // Setup runs in the order SetupEmployee, then SetupTest, in this and every following
            // test.
            SetupTest();
            
            //Run test
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //Verify test

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // WorkHistory is read only after CalculateWorkResults, so it reflects this test's
            // WorkPeriod.
            var calcTimePeriod = workHistory.GetCalcTimePeriod();

            // Expected 7:45, which is the 8-hour 7:00–15:00 schedule minus the 15-minute PO break
            // (ToWorkTime false). The 45-minute SN break has ToWorkTime true.
            Assert.AreEqual(new TimeSpan(0, 7, 45, 0), calcTimePeriod);
        }
            
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsTotalTimeOK()
        {
            //Setup date
            SetupEmployee();
            SetupTest();
            
            //Run test
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //Verify test

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Time between the first entry and the last exit, before any work-time rules are
            // applied.
            var calcTimePeriod = workHistory.GetTimePeriod();

            // Traced from the events: 15:21:20 minus 06:58:20 gives exactly 8:23:00.
            Assert.AreEqual(new TimeSpan(0, 8, 23, 0), calcTimePeriod);
        }

        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsWorkTimeAttendanceOK()
        {
            //Setup date
            SetupEmployee();
            SetupTest();
            
            //Run test
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //Verify test

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Sums only periods classified under the PR code.
            var calcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("PR");

             // Expected 7:00, which is the 7:00–15:00 schedule minus the whole 10:00–11:00 span.
             // Both the PO and SN breaks are excluded from PR time.
             Assert.AreEqual(new TimeSpan(0, 7, 0, 0), calcTimePeriod);
        }

        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsNightTimeOK()
        {
            //Setup date
            SetupEmployee();
            SetupTest();
            
            //Run test
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //Verify test

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Night time for this day, set by the 5:00–12:00 night window of the day definition.
            var calcTimePeriod = workHistory.GetNightTime();

            // Expected 4:45. Clipping the night window to the 7:00 work start leaves 7:00–12:00,
            // which is 5 hours. Removing the 15-minute PO break gives 4:45.
            Assert.AreEqual(new TimeSpan(0, 04, 45, 0), calcTimePeriod);
        }

       [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeOK()
        {
            //Setup date
            SetupEmployee();
            SetupTest();
            
            //Run test
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //Verify test

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Sum over all overtime, not one code.
            var calcTimePeriod = workHistory.GetOvertimesSum();

            // Expected zero, even though the exit comes 21 minutes 20 seconds after the 15:00 end
            // of work.
            Assert.AreEqual(new TimeSpan(0, 00, 0, 0), calcTimePeriod);
        }

        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN1OK()
        {
            //Setup date
            SetupEmployee();
            SetupTest();
            
            //Run test
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //Verify test

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // The per-code overtime checks N1 to N5 all expect zero, consistent with the zero
            // overtime sum.
            var calcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N1");

            Assert.AreEqual(new TimeSpan(0, 00, 00, 0), calcTimePeriod);
        }

        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN2OK()
        {
            //Setup date
            SetupEmployee();
            SetupTest();
            
            //Run test
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //Verify test

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Same check as N1, for the N2 code.
            var calcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N2");

            Assert.AreEqual(new TimeSpan(0, 00, 00, 0), calcTimePeriod);
        }

        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN3OK()
        {
            //Setup date
            SetupEmployee();
            SetupTest();
            
            //Run test
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //Verify test

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Same check, for the N3 code.
            var calcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N3");

            Assert.AreEqual(new TimeSpan(0, 00, 00, 0), calcTimePeriod);
        }

        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN4OK()
        {
            //Setup date
            SetupEmployee();
            SetupTest();
            
            //Run test
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //Verify test

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Same check, for the N4 code.
            var calcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N4");

            Assert.AreEqual(new TimeSpan(0, 00, 00, 0), calcTimePeriod);
        }

        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN5OK()
        {
            //Setup date
            SetupEmployee();
            SetupTest();
            
            //Run test
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //Verify test

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Same check, for the N5 code.
            var calcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N5");

            Assert.AreEqual(new TimeSpan(0, 00, 00, 0), calcTimePeriod);
        }

        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsSunAndholidayOK()
        {
            //Setup date
            SetupEmployee();
            SetupTest();
            
            //Run test
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //Verify test

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Time counted as Sunday-or-holiday work. It applies here because the holiday list
            // contains the work day, with counting starting at 5:00.
            var calcTimePeriod = workHistory.GetSunAndHolidays();

            // Expected 7:45, equal to the work time. All of the day's counted work falls on the
            // holiday.
            Assert.AreEqual(new TimeSpan(0, 7, 45, 0), calcTimePeriod);
        }

        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsDelaysOK()
        {
            //Setup date
            SetupEmployee();
            SetupTest();
            
            //Run test
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //Verify test

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Entry at 06:58:20 is before the 7:00 start, so no lateness is expected.
            var calcTimePeriod = workHistory.GetDelays();

            // Expected zero delay.
            Assert.AreEqual(new TimeSpan(0, 00, 00, 00), calcTimePeriod);
        }

        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsEarlierExitsOK()
        {
            //Setup date
            SetupEmployee();
            SetupTest();
            
            //Run test
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //Verify test

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Exit at 15:21:20 is after the 15:00 end of work, so no early leaving is expected.
            var calcTimePeriod = workHistory.GetEarlierExits();

            // Expected zero for earlier exits.
            Assert.AreEqual(new TimeSpan(0, 00, 00, 00), calcTimePeriod);
        }
        #endregion
    }
}
