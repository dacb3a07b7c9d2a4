/*
 * Runs one full-day clocking scenario through the time-and-attendance calculation engine and
 * checks the totals it reports. SetupEmployee fills the private fields with one employee, one
 * fixed-hours calendar day, the attendance-type catalogue from setupAttendanceTypes, five clocking
 * events and empty absence, holiday and pair lists. SetupTest then wraps those fields into a
 * TaWorkPeriod. Each test repeats both steps, calls CalculateWorkResults on the period and reads
 * one figure from the engine's WorkHistory, comparing it with an exact TimeSpan. The fields are
 * the only state passed between the steps, so SetupEmployee must run before SetupTest.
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
    /// The expected hours across the tests fit together: 6:59 of PR, plus the 1:01 gap between the
    /// 12:23 WS exit and the 13:24 entry, makes 8:00, and the 3:00 of N5 makes 11:00, the asserted
    /// work time.
    /// </summary>
    [TestFixture]
    public class T042_Staly
    {
        /// <summary>
        /// Rebuilt by every SetupEmployee call, and the same instance goes into the work period and
        /// into each event's AnEmployee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Both bounds are set to the same midnight, so before SetupTest widens them the range
        /// names a single calendar day.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;

		/// <summary>
		/// SetupEmployee sets this list and the absence and pair lists to new empty lists rather
		/// than null, so the period has no holidays, absences or type pairs.
		/// </summary>
		private List<TaHoliday> _holidays;
		/// <summary>
		/// SetupEmployee adds the events in an order that differs from their times, so nothing here
		/// relies on the list being sorted.
		/// </summary>
		private List<TaEvent> _events;
		private List<TAAbsence> _absences;
		/// <summary>
		/// Catalogue of attendance types built by setupAttendanceTypes and handed to the period as
		/// AttendanceTypes.
		/// </summary>
		private List<TaAttendancePeriod> _attendancetypes;
		private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Public and settable, so a different ICalculationEngine implementation can be swapped in.
        /// The constructor defaults it to RmDrataraTaCalculationEngine.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Built by SetupTest and passed to CalculateWorkResults; each setup replaces it with a new
        /// object instead of changing the old one.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Under NUnit's default of one fixture instance, this single engine object serves every
        /// test, so each test rebuilds its input and calls CalculateWorkResults before it reads
        /// WorkHistory.
        /// </summary>
        public T042_Staly()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Needs SetupEmployee to have run first: with _fromDateTime still at its default
        /// DateTime.MinValue, AddDays(-1) throws ArgumentOutOfRangeException. Example: both bounds
        /// at midnight of the test day give a period from midnight of the day before to midnight of
        /// the day after, 48 hours with the calendar day in the middle.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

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
        /// Performs the two setup steps in the required order; the tests in this file make the same
        /// two calls inline instead.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// AttendanceTypeId does not follow list position (31 and 32 come before 26 to 30, and 33
        /// is last), so entries are found by Id or Code, not by index. Period entries carry a
        /// BeginEventId and BeginEventCode, while the Day-type absence entries use -1 for both.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR is the code the work-time attendance test sums, and its BeginEventCode 0 equals
            // the EventCode of the 05:54:20 and 13:24 entry events.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=1, Code="PR", Name="Praca", ShortName="", Color=-4207141, PeriodType=TaAttendancePeriodType.Period, BeginEventId=1, BeginEventCode=0, PredefinedCode="PR", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace, });
            // BeginEventCode 16 equals the code of the final 17:02 exit event.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code="PP", Name="Poza pracą", ShortName="", Color=-1286, PeriodType=TaAttendancePeriodType.Period, BeginEventId=2, BeginEventCode=16, PredefinedCode="PP", ToWorkTime=false, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace });
            // BeginEventCode 17 equals the code of the 12:23 exit, and ToWorkTime is true. The 61
            // minutes from 12:23 to the 13:24 entry are what the 6:59 PR total leaves out of the
            // 06:00 to 14:00 shift.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code="WS", Name="Wyjście służbowe", ShortName="", Color=-4565549, PeriodType=TaAttendancePeriodType.Period, BeginEventId=3, BeginEventCode=17, PredefinedCode="WS", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code="SN", Name="Śniadanie", ShortName="", Color=-10496, PeriodType=TaAttendancePeriodType.Period, BeginEventId=4, BeginEventCode=18, PredefinedCode="SN", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=true, AttendanceType=AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code="PO", Name="Przerwa obiadowa", ShortName="", Color=-2448096, PeriodType=TaAttendancePeriodType.Period, BeginEventId=5, BeginEventCode=19, PredefinedCode="PO", ToWorkTime=false, Holiday=false, ToLeaveAllowance=false, IsBreak=true, AttendanceType=AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code="ZP", Name="Zwolnienie się pracownika", ShortName="", Color=-38476, PeriodType=TaAttendancePeriodType.Period, BeginEventId=11, BeginEventCode=25, PredefinedCode="ZP", ToWorkTime=false, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code="DYZ", Name="Dyżur", ShortName="", Color=-6987, PeriodType=TaAttendancePeriodType.Period, BeginEventId=12, BeginEventCode=26, PredefinedCode="DYZ", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace });
            // BeginEventCode 150 equals the code of the 14:21:20 event, the only one flagged
            // IsDeleted.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code="WSZ", Name="Wyjście służbowe z automatycznym zamknięciem", ShortName="", Color=-2252579, PeriodType=TaAttendancePeriodType.Period, BeginEventId=18, BeginEventCode=150, PredefinedCode="WSZ", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code="US1", Name="Użytkownika1", ShortName="", Color=-11861886, PeriodType=TaAttendancePeriodType.Period, BeginEventId=13, BeginEventCode=101, PredefinedCode="US1", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code="US2", Name="Przerwa na karmienie", ShortName="", Color=-989556, PeriodType=TaAttendancePeriodType.Period, BeginEventId=14, BeginEventCode=102, PredefinedCode="US2", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=true, AttendanceType=AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code="US3", Name="Użytkownika3", ShortName="", Color=-3851, PeriodType=TaAttendancePeriodType.Period, BeginEventId=15, BeginEventCode=103, PredefinedCode="US3", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code="US4", Name="Użytkownika4", ShortName="", Color=-1015680, PeriodType=TaAttendancePeriodType.Period, BeginEventId=16, BeginEventCode=104, PredefinedCode="US4", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code="US5", Name="Przerwa ", ShortName="", Color=-329006, PeriodType=TaAttendancePeriodType.Period, BeginEventId=17, BeginEventCode=105, PredefinedCode="US5", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 31, Code="PNP", Name="Przerwa na papierosa", ShortName="", Color=-5658199, PeriodType=TaAttendancePeriodType.Period, BeginEventId=22, BeginEventCode=36, PredefinedCode="PNP", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code="P15", Name="Przerwa do 15 min", ShortName="", Color=-4684277, PeriodType=TaAttendancePeriodType.Period, BeginEventId=23, BeginEventCode=37, PredefinedCode="P15", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace });
            // First of five Overtime entries, N1 to N5. The day definition's overtime interval
            // uses only N5, and the tests expect zero for N1 to N4.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code="N1", Name="Nadgodziny 50%", ShortName="", Color=-657931, PeriodType=TaAttendancePeriodType.Period, BeginEventId=6, BeginEventCode=20, PredefinedCode="N1", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code="N2", Name="Nadgodziny 100%", ShortName="", Color=-1842205, PeriodType=TaAttendancePeriodType.Period, BeginEventId=7, BeginEventCode=21, PredefinedCode="N2", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code="N3", Name="Nadgodziny 3", ShortName="", Color=-3618616, PeriodType=TaAttendancePeriodType.Period, BeginEventId=8, BeginEventCode=22, PredefinedCode="N3", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code="N4", Name="Nadgodziny 4", ShortName="", Color=-9605779, PeriodType=TaAttendancePeriodType.Period, BeginEventId=9, BeginEventCode=23, PredefinedCode="N4", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Overtime });
            // Same Id, Code and BeginEventId as the type embedded in the day definition's overtime
            // interval.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code="N5", Name="Nadgodziny 5", ShortName="", Color=-5526613, PeriodType=TaAttendancePeriodType.Period, BeginEventId=10, BeginEventCode=24, PredefinedCode="N5", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Overtime });
            // From here on, the entries are Day-type absences with AttendanceType Absence. None of
            // them is used, since _absences stays empty.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code="NN", Name="Nieobecność nieusprawiedliwiona", ShortName="", Color=-16777216, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="NN", ToWorkTime=false, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code="NU", Name="Nieobecność usprawiedliwiona", ShortName="", Color=-1468806, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="NU", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code="DE", Name="Delegacja", ShortName="", Color=-12042869, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="DE", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code="ONC", Name="Opieka nad członkiem rodziny", ShortName="", Color=-3308225, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="ONC", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code="KR", Name="Krwiodastwo", ShortName="", Color=-16777216, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="KR", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code="UW", Name="Urlop wypoczynkowy", ShortName="", Color=-12799119, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UW", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code="UWZ", Name="Urlop na żądanie", ShortName="", Color=-8355840, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UWZ", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code="UM", Name="Urlop macierzyński", ShortName="", Color=-14634326, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UM", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code="UT", Name="Urlop tacierzyński", ShortName="", Color=-10510688, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UT", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code="UWY", Name="Urlop wychowawczy", ShortName="", Color=-13676721, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UWY", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code="UB", Name="Urlop bezpłatny", ShortName="", Color=-16713062, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UB", ToWorkTime=false, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 25, Code="UO", Name="Urlop okolicznościowy", ShortName="", Color=-6632142, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UO", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code="CH", Name="Zwolnienie chorobowe", ShortName="", Color=-5103070, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="CH", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence });
        }
        /// <summary>
        /// Every call creates new lists and a new employee, so nothing carries over from an earlier
        /// test. It also calls setupAttendanceTypes before the events are added.
        /// </summary>
        private void SetupEmployee()
        {
            // Both bounds sit at the same midnight; SetupTest adds a day on each side.
            _fromDateTime = new DateTime(2015, 1, 14, 00, 00, 00);
            _toDateTime = new DateTime(2015, 1, 14, 00, 00, 00);
            // The employee starts with an empty CalendarDays list and gets its only day added
            // below. EmploymentDate and DismissDate are both DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId=15,
                EmployeeTaid="100",
                LastName="Testowy",
                FirstName="Adam",
                Calendar = new TaCalendar
                {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid=8,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue,
            };
            // Fixed working day with an 8:00 norm from StartWork 06:00 to EndWork 14:00, inside a
            // day window from 04:00 to 18:00 that matches LaterExitTime. End precision is on with
            // a 15-minute step, and begin precision is off even though BeginWorkPresision is 30.
            // Overtimes holds one N5 interval from 14:00 to 18:00, while Breaks and Shifts are
            // empty. The time-of-day fields carry a different date part than WorkDayDate.
            TaCalendarWorkDayDef calendarWorkDayDef014012015_001 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 1, 14, 00, 00, 00),
                DayDefinitionId = 10,
                Code = "RZ1",
                Name = "Zmiana pierwsza",
                ColorCode = -14513374,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 04, 00, 00),
                DayDefEnd = new DateTime(2000, 1, 1, 18, 00, 00),
                StartWork = new DateTime(2000, 1, 1, 06, 00, 00),
                EndWork = new DateTime(2000, 1, 1, 14, 00, 00),
                TimeForExit = 0,
                LaterExitTime = new DateTime(2000, 1, 1, 18, 00, 00),
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType=0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 00, 00),
                NightTimeEnd = new DateTime(2000, 1, 1, 06, 00, 00),
                NumberOfShifts =0,
                BegFirstShiftDate =  new DateTime(2015, 1, 14, 00, 00, 00),
                BegEndWorkHour = new DateTime(2000, 1, 1, 04, 00, 00),
                BeginWorkPrecisionEnabled=false,
                EndWorkPrecisionEnabled= true,
                BeginWorkPresision = 30,
                EndWorkPrecision=15,
                BeginWorkMargin=5,
                EndWorkMargin=3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin= new DateTime(2015, 1, 14, 05, 00, 00),
                Breaks = new List<TaAttendanceInterval> {  },
                Overtimes = new List<TaAttendanceInterval>{ new TaAttendanceInterval{AttType=TaIntervalType.TaOvertime, BeginInterval= new DateTime(2015, 1, 14, 14, 00, 00), EndInterval = new DateTime(2015, 1, 14, 18, 00, 00), AttendanceType = new TaAttendancePeriod{AttendanceTypeId=30, Code="N5", Name="Nadgodziny 5", ShortName="", Color=-5526613, PeriodType=TaAttendancePeriodType.Period, BeginEventId=10, PredefinedCode="N5", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false}, Trim=false } },
                Shifts = new List<TaAttendanceInterval>{  },
                ListNormativeMinConstraints = new List<TaConstraint>{},
                ListNormativeMaxConstraints = new List<TaConstraint>{}
            };
            // The only calendar day, and it lies in the middle of the widened work period.
            _employee.Calendar.CalendarDays.Add(calendarWorkDayDef014012015_001);
            // Fills _attendancetypes before SetupTest reads it; the events below build their own
            // TaEventType objects and do not reference this list.
            setupAttendanceTypes();
            // In time order the events are: entry 05:54:20, WS exit 12:23, entry 13:24, deleted
            // WSZ event 14:21:20, exit 17:02.
            _events = new List<TaEvent>();
            _events.Add(new TaEvent{EventID=225, AnEmployee=_employee, EventController= new TaControlPoint{ControlPointId=0, ControlPointTaid="1", Address=1, Name="Wejście Biuro", IsActive=false, AttypeId=0, IpAddress="", IpPort=0 }, EventDate=new DateTime(2015, 1, 14, 5, 54, 20), IsDeleted=false, TaType=new TaEventType(){EventTypeId=1, EventCode=0, EventName="Wejście", Predefined=true }});
            // The only event with IsDeleted set to true, and it falls between the 13:24 entry and
            // the 17:02 exit.
            _events.Add(new TaEvent{EventID=246, AnEmployee=_employee, EventController= new TaControlPoint{ControlPointId=0, ControlPointTaid="2", Address=2, Name="Wyjście Biuro", IsActive=false, AttypeId=0, IpAddress="", IpPort=0 }, EventDate=new DateTime(2015, 1, 14, 14, 21, 20), IsDeleted=true, TaType=new TaEventType(){EventTypeId=18, EventCode=150, EventName="Wyjście służbowe z automatycznym zamknięciem", Predefined=true }});
            _events.Add(new TaEvent{EventID=689, AnEmployee=_employee, EventController= new TaControlPoint{ControlPointId=0, ControlPointTaid="2", Address=2, Name="Wyjście Biuro", IsActive=false, AttypeId=0, IpAddress="", IpPort=0 }, EventDate=new DateTime(2015, 1, 14, 12, 23, 00), IsDeleted=false, TaType=new TaEventType(){EventTypeId=3, EventCode=17, EventName="Wyjście służbowe", Predefined=true }});
            _events.Add(new TaEvent{EventID=690, AnEmployee=_employee, EventController= new TaControlPoint{ControlPointId=0, ControlPointTaid="2", Address=2, Name="Wyjście Biuro", IsActive=false, AttypeId=0, IpAddress="", IpPort=0 }, EventDate=new DateTime(2015, 1, 14, 17, 02, 00), IsDeleted=false, TaType=new TaEventType(){EventTypeId=2, EventCode=16, EventName="Wyjście", Predefined=true }});
            _events.Add(new TaEvent{EventID=692, AnEmployee=_employee, EventController= new TaControlPoint{ControlPointId=0, ControlPointTaid="1", Address=1, Name="Wejście Biuro", IsActive=false, AttypeId=0, IpAddress="", IpPort=0 }, EventDate=new DateTime(2015, 1, 14, 13, 24, 00), IsDeleted=false, TaType=new TaEventType(){EventTypeId=1, EventCode=0, EventName="Wejście", Predefined=true }});


            // These lists are empty, not null.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// 11:00 equals the span from StartWork 06:00 to 17:00, which is the 17:02 exit taken down
        /// to the 15-minute EndWorkPrecision step. It also equals 8:00 of the shift plus 3:00 of
        /// N5.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var WorkHistory = CalculationEngine.WorkHistory();
            var time = WorkHistory.GetCalcTimePeriod();
            
            Assert.AreEqual(new TimeSpan(11, 0, 0), time);
        }

        /// <summary>
        /// The raw span from the first entry at 05:54:20 to the last exit at 17:02:00 is 11:07:40.
        /// The expected total of 11:08 is 20 seconds above that span.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var WorkHistory = CalculationEngine.WorkHistory();
            var time = WorkHistory.GetTimePeriod();
            
            Assert.AreEqual(new TimeSpan(11, 8, 0), time);
        }

        /// <summary>
        /// 6:59 is 06:00 to 12:23 (6:23) plus 13:24 to 14:00 (0:36). The 12:23 to 13:24 WS gap and
        /// all time after EndWork 14:00 stay out of the total.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var WorkHistory = CalculationEngine.WorkHistory();
            var time = WorkHistory.GetAttendanceSumCalcTimePeriod("PR");
            
            Assert.AreEqual(new TimeSpan(6, 59, 0), time);
        }

        /// <summary>
        /// The night window runs from 22:00 to 06:00. The first entry at 05:54:20 lies 5 minutes 40
        /// seconds inside it, yet the expected night time is zero.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var WorkHistory = CalculationEngine.WorkHistory();
            var time = WorkHistory.GetNightTime();
            
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }

        /// <summary>
        /// 3:00 is the same figure the N5 test expects, so the four other overtime codes add
        /// nothing to the sum.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var WorkHistory = CalculationEngine.WorkHistory();
            var time = WorkHistory.GetOvertimesSum();
            
            Assert.AreEqual(new TimeSpan(3, 0, 0), time);
        }

        /// <summary>
        /// The day definition's only overtime interval carries N5, so N1 is expected to stay at
        /// zero; the N2, N3 and N4 tests below check the same for their codes.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var WorkHistory = CalculationEngine.WorkHistory();
            var time = WorkHistory.GetAttendanceSumCalcTimePeriod("N1");
            
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }

        /// <summary>
        /// Expected to be zero, like N1.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var WorkHistory = CalculationEngine.WorkHistory();
            var time = WorkHistory.GetAttendanceSumCalcTimePeriod("N2");
            
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }

        /// <summary>
        /// Expected to be zero, like N1.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var WorkHistory = CalculationEngine.WorkHistory();
            var time = WorkHistory.GetAttendanceSumCalcTimePeriod("N3");
            
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }

        /// <summary>
        /// Expected to be zero, like N1.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var WorkHistory = CalculationEngine.WorkHistory();
            var time = WorkHistory.GetAttendanceSumCalcTimePeriod("N4");
            
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }

        /// <summary>
        /// The N5 interval runs from 14:00 to 18:00, but the day ends at 17:00 (the 17:02 exit on
        /// the 15-minute step), giving 14:00 to 17:00, which is 3:00.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var WorkHistory = CalculationEngine.WorkHistory();
            var time = WorkHistory.GetAttendanceSumCalcTimePeriod("N5");
            
            Assert.AreEqual(new TimeSpan(3, 0, 0), time);
        }

        /// <summary>
        /// The day definition sets SunAndHolidayCountBegin to 05:00, but _holidays is empty, and
        /// the expected total is zero.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var WorkHistory = CalculationEngine.WorkHistory();
            var time = WorkHistory.GetSunAndHolidays();
            
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }

        /// <summary>
        /// The first entry at 05:54:20 comes before StartWork 06:00, and the expected delay total
        /// is zero.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var WorkHistory = CalculationEngine.WorkHistory();
            var time = WorkHistory.GetDelays();
            
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }

        /// <summary>
        /// The last exit at 17:02 is after EndWork 14:00. The 12:23 exit inside the shift carries
        /// the WS code and is followed by the 13:24 entry, and the expected early-exit total is
        /// zero.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var WorkHistory = CalculationEngine.WorkHistory();
            var time = WorkHistory.GetEarlierExits();
            
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }
    }
}
