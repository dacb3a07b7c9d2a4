/*
 * Sets up one employee on a three-shift calendar day, loads badge events and a list of attendance
 * types, and checks the totals that the calculation engine produces. SetupEmployee fills the
 * shared private fields, and SetupTest then wraps them into the WorkPeriod property. Each test
 * calls CalculateWorkResults on that period and then reads WorkHistory(), so the calculation
 * always has to run before the history is read. The assertions cover worked, total, night,
 * overtime, Sunday and holiday, delay and early-exit time.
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
    /// NUnit uses one instance of this fixture for all of its tests, so the engine and fields are
    /// shared between tests; each test rebuilds the data itself before it calculates.
    /// </summary>
    [TestFixture]
    public class T611_Zmianowy
    {
        /// <summary>
        /// Employee whose calendar, events and identity SetupEmployee builds; every event in
        /// _events refers back to this same object through AnEmployee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// First day of the range being tested (27 January 2015); SetupTest moves the WorkPeriod
        /// start one day earlier than this.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Last day of the range being tested (28 January 2015); SetupTest moves the WorkPeriod end
        /// one day later than this.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Left empty by SetupEmployee, so no calendar day in the range counts as a holiday.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Badge readings for the employee, in time order; SetupTest passes them to the engine as
        /// EventsList.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Left empty, so the engine gets no recorded absences for this scenario.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance, overtime and absence type definitions filled by setupAttendanceTypes;
        /// SetupTest passes them as AttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left empty by SetupEmployee; SetupTest passes it through unchanged as
        /// AttendanceTypesPairs.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Engine under test; it is set once in the constructor and reused by every test in the
        /// fixture.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input for CalculateWorkResults; SetupTest replaces it each time, so a test never reuses
        /// the period built by an earlier test.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        public T611_Zmianowy()
        {
            // The concrete engine is created here once rather than per test, so any state it keeps
            // lives for the life of the fixture instance.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Must run after SetupEmployee, because it only copies the current field values into a new
        /// TaWorkPeriod; if it ran first, the period would hold nulls and default dates.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }
            // The period runs from one day before _fromDateTime to one day after _toDateTime, i.e.
            // 26 to 29 January, so the events on the 27th and 28th and the night shift that
            // crosses midnight all fall inside it.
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
        /// Builds the same inputs as the first two lines of each test, in the order that is
        /// required: the fields are filled first, then the WorkPeriod is made from them.
        /// </summary>
        public void InitializaData()
        {
            // Fills _employee, the dates, events, attendance types and the empty lists that
            // SetupTest reads next.
            SetupEmployee();
            // Makes WorkPeriod from the fields that were just set.
            SetupTest();
        }

        /// <summary>
        /// Builds 33 type definitions in three groups: 15 attendance types, 5 overtime types and 13
        /// whole-day absence types.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // The list is recreated on each call, so repeated setup never adds duplicate
            // definitions.
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR has BeginEventCode 0, which is the same EventCode carried by the entry events in
            // _events.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // PP has BeginEventCode 16, the EventCode of the exit events, and is the only type
            // here with ToWorkTime false among the types opened by a code of 16 to 19.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // SN is marked IsBreak and still counts toward work time (ToWorkTime true), unlike PO
            // below.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            // PO is both a break and excluded from work time (ToWorkTime false).
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, BeginEventCode = 19, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            // ZP is excluded from work time, like PP and PO.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, BeginEventCode = 25, PredefinedCode = "ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, BeginEventCode = 26, PredefinedCode = "DYZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -2252579, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, BeginEventCode = 150, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, BeginEventCode = 101, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // US2 is the third type flagged IsBreak, after SN and PO; it counts toward work time.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, BeginEventCode = 102, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, BeginEventCode = 103, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, BeginEventCode = 104, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "US5", Name = "Przerwa ", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, BeginEventCode = 105, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // Type ids 31 and 32 come after the overtime and absence ids, so AttendanceTypeId is
            // not in list order.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });

            // The five overtime types N1 to N5 use AttendanceType Overtime and event codes 20 to
            // 24; the tests check that each one sums to zero.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });

            // Absence types use PeriodType Day and -1 for BeginEventId and BeginEventCode, so none
            // of the events in _events has a matching code.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            // NU differs from NN only in colour and in counting toward work time.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = -1468806, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "DE", Name = "Delegacja", ShortName = "", Color = -12042869, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            // ONC is the first type with Holiday true; UW, UWZ, UM, UT, UWY, UB and UO set it too.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = -3308225, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = "KR", Name = "Krwiodastwo", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "KR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = -12799119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = -8355840, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = -14634326, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UM", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UT", Name = "Urlop tacierzyński", ShortName = "", Color = -10510688, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UT", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = -13676721, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWY", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            // UB is the only absence type that has both Holiday true and ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = -16713062, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UB", ToWorkTime = false, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 25, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = -6632142, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UO", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            // CH has id 33 and is added last, after UO with id 25.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
        }

        /// <summary>
        /// Builds one calendar day with three 8-hour shifts, five badge events around the night
        /// shift, and empty absence, holiday and pair lists; it also calls setupAttendanceTypes.
        /// </summary>
        private void SetupEmployee()
        {
            // With SetupTest's one-day padding, this date and _toDateTime give a period from 26 to
            // 29 January.
            _fromDateTime = new DateTime(2015, 1, 27);
            _toDateTime = new DateTime(2015, 1, 28);
            // DismissDate is DateTime.MinValue and EmploymentDate is 1 January 2015, before the
            // tested days.
            _employee = new TaEmployee
            {
                EmployeeId = 3,
                EmployeeTaid = "004",
                LastName = "Testowy",
                FirstName = "Pracownik",
                Calendar = new TaCalendar { CalendarId = 0, CalendarName = "Kalendarz_001", CalendarYear = 2015, CalendarDays = new List<TaCalendarWorkDayDef>() },
                Groupid = 3,
                EmploymentDate = new DateTime(2015, 1, 1, 11, 18, 17),
                DismissDate = DateTime.MinValue
            };

            // Only one calendar day is defined, 27 January; the 22:00–06:00 shift added below
            // carries its work into the 28th. StartWork, EndWork, NightTimeBegin, NightTimeEnd and
            // BegEndWorkHour use 1 January 2000 (EndWork 2 January), while BegFirstShiftDate and
            // SunAndHolidayCountBegin use 27 January 2015 at 06:00. NightTimeEnd (06:00) is
            // earlier in the day than NightTimeBegin (22:00).
            var workDay_0 = new TaCalendarWorkDayDef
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
                OvertimeCalcType = 0,
                WorkHoursNorm = TimeSpan.Parse("08:00:00"),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 3,
                BegFirstShiftDate = new DateTime(2015, 1, 27, 6, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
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
            
            // The first shift starts at 06:00, matching BegFirstShiftDate; the three shifts then
            // run back to back and cover 24 hours.
            workDay_0.Shifts.Add(new TaAttendanceInterval{AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 27, 6, 0, 0), EndInterval = new DateTime(2015, 1, 27, 14, 0, 0), AttendanceType = null, Trim = false});
            // The second shift runs 14:00–22:00, eight hours, the same as WorkHoursNorm.
            workDay_0.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 27, 14, 0, 0), EndInterval = new DateTime(2015, 1, 27, 22, 0, 0), AttendanceType = null, Trim = false });
            // The third shift runs 22:00 on the 27th to 06:00 on the 28th. It is the only shift
            // that the badge events cover, and it lies exactly inside the 22:00–06:00 night
            // window, which is why the night-time test expects 08:00.
            workDay_0.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 27, 22, 0, 0), EndInterval = new DateTime(2015, 1, 28, 6, 0, 0), AttendanceType = null, Trim = false });
            // The day is added only after its shifts are filled in, so the calendar holds the
            // complete definition.
            _employee.Calendar.CalendarDays.Add(workDay_0);

            // Called here so that _attendancetypes is ready before SetupTest copies it.
            setupAttendanceTypes();

            // Events are listed in time order, and exits and entries use two different control
            // points (addresses 4 and 3).
            _events = new List<TaEvent>();
            // The exit at 07:21:10 on the 27th has no earlier entry in the list.
            _events.Add(new TaEvent { EventID = 546, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 27, 7, 21, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } });
            // The entry at 21:50:10 comes before the 22:00 shift start, which matches the zero
            // expected by the delays test.
            _events.Add(new TaEvent { EventID = 562, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 27, 21, 50, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true } });
            // A second entry at 05:41:20 follows with no exit in between, so the list has two
            // entries in a row.
            _events.Add(new TaEvent { EventID = 564, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 28, 5, 41, 20), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true } });
            // The exit at 06:23:00 comes after the 06:00 shift end, which matches the zero
            // expected by the early-exits test. From the 21:50:10 entry to this exit is 8h32m50s;
            // the total-time test expects 8:33.
            _events.Add(new TaEvent { EventID = 571, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 28, 6, 23, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } });
            // Marked IsDeleted; it is the only event after 06:23 on the 28th.
            _events.Add(new TaEvent { EventID = 582, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 28, 14, 1, 20), IsDeleted = true, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } });
            
            // Recreated on every call, so each test starts from an empty list of absences.
            _absences = new List<TAAbsence>();
            // No holidays are given, and 27 January 2015 is a Tuesday, which matches the zero
            // expected for Sunday and holiday time.
            _holidays = new List<TaHoliday>();

            // Empty pair list for the period.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Calculated work time is expected to equal one full 8-hour shift, 22:00–06:00, even
        /// though the badged span is longer.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeOK()
        {
            // Setup is rebuilt here rather than in a SetUp method, so each test creates new inputs
            // before it calculates.
            SetupEmployee();
            SetupTest();
            // Must run before WorkHistory() is read; the assertions depend on the history made by
            // this call.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // GetCalcTimePeriod is the calculated figure, compared with the raw figure from
            // GetTimePeriod in the next test.
            TimeSpan workTime = workHistory.GetCalcTimePeriod();
            Assert.AreEqual(TimeSpan.Parse("08:00"), workTime);
        }

        /// <summary>
        /// Total time is expected to be 8:33, against 8h32m50s between the 21:50:10 entry and the
        /// 06:23:00 exit.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Raw time for the period, unlike the calculated time checked in the previous test.
            TimeSpan workTime = workHistory.GetTimePeriod();
            Assert.AreEqual(TimeSpan.Parse("8:33"), workTime);
        }

        /// <summary>
        /// All of the calculated 08:00 is expected under the PR attendance code.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Looks up the total by the Code string, so "PR" has to match a Code in
            // _attendancetypes.
            TimeSpan workTime = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(TimeSpan.Parse("08:00"), workTime);
        }

        /// <summary>
        /// Night time is expected to be 08:00, the full overlap of the 22:00–06:00 shift with the
        /// 22:00–06:00 night window.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan workTime = workHistory.GetNightTime();
            Assert.AreEqual(TimeSpan.Parse("08:00"), workTime);
        }

        /// <summary>
        /// No overtime is expected in total, although the exit at 06:23 is 23 minutes after the
        /// shift ended.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Sums all overtime, whereas the next five tests check the codes N1 to N5 one by one.
            TimeSpan workTime = workHistory.GetOvertimesSum();
            Assert.AreEqual(TimeSpan.Parse("00:00"), workTime);
        }

        /// <summary>
        /// The N1 overtime code is expected to total zero.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan workTime = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(TimeSpan.Parse("00:00"), workTime);
        }

        /// <summary>
        /// The N2 overtime code is expected to total zero.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan workTime = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(TimeSpan.Parse("00:00"), workTime);
        }

        /// <summary>
        /// The N3 overtime code is expected to total zero.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan workTime = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(TimeSpan.Parse("00:00"), workTime);
        }

        /// <summary>
        /// The N4 overtime code is expected to total zero.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan workTime = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(TimeSpan.Parse("00:00"), workTime);
        }

        /// <summary>
        /// The N5 overtime code is expected to total zero.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan workTime = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(TimeSpan.Parse("00:00"), workTime);
        }

        /// <summary>
        /// No Sunday or holiday time is expected, because the holiday list is empty and the shift
        /// falls on Tuesday to Wednesday.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan workTime = workHistory.GetSunAndHolidays();
            Assert.AreEqual(TimeSpan.Parse("00:00"), workTime);
        }

        /// <summary>
        /// No delay is expected, because the 21:50:10 entry comes before the 22:00 shift start.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan workTime = workHistory.GetDelays();
            Assert.AreEqual(TimeSpan.Parse("00:00"), workTime);
        }

        /// <summary>
        /// No early exit is expected, because the 06:23:00 exit comes after the 06:00 shift end.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Reads the early-exit total from the history made by CalculateWorkResults just before
            // it.
            TimeSpan workTime = workHistory.GetEarlierExits();
            Assert.AreEqual(TimeSpan.Parse("00:00"), workTime);
        }
    }
}
