/*
 * Runs one end-to-end scenario through the time-and-attendance calculation engine. The scenario is
 * a single flexible-hours work day on 2 January 2015 with an 8-hour norm and five badge events,
 * two of them not flagged deleted: an entry at 06:54:30 and an exit-type event at 16:12:00.
 * SetupEmployee fills the private fields, and SetupTest wraps them into a TaWorkPeriod, so
 * SetupEmployee must run first. Each test rebuilds the data, calculates, reads the WorkHistory and
 * asserts one aggregate: 9 h 18 min of work, all under "PR", and zero for night time, overtime,
 * Sunday/holiday time, delays and earlier exits.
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
    /// NUnit builds one instance of this fixture for its tests, so the engine created in the
    /// constructor is reused by every test while the input data is rebuilt inside each one.
    /// </summary>
    [TestFixture]
    public class T300_Nienormowany
    {
        #region Test Data

        /// <summary>
        /// The employee whose calendar holds the single work day; the same object is set as
        /// AnEmployee on every event and as the period's Employee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Both hold midnight of 2 January 2015, so they mark one day; SetupTest widens the range
        /// passed to the engine by a day on each side.
        /// </summary>
        private DateTime _fromDateTime, _toDateTime;
        /// <summary>
        /// Left empty, so no public holiday is supplied for 2 January 2015, which is a Friday.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Badge events for the day; they are added in chronological order except the last one
        /// (16:12:00), which comes after the deleted 19:00:40 event.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Empty: the day has no recorded absences.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance type definitions built by setupAttendanceTypes; the tests read sums back by
        /// Code, for example "PR" and "N1" to "N5".
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Empty: no attendance type pairs are configured.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;


       #endregion

        /// <summary>
        /// Public setter, so a different ICalculationEngine can be assigned before a test runs;
        /// otherwise the instance from the constructor is used.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input handed to CalculateWorkResults; SetupTest replaces it with a new object before
        /// each calculation.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Creates the concrete engine once per fixture instance; tests only reach it through the
        /// ICalculationEngine interface.
        /// </summary>
        public T300_Nienormowany()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }


        /// <summary>
        /// Builds the period from the current field values. Called before SetupEmployee,
        /// _fromDateTime would still be DateTime.MinValue, and AddDays(-1) on it throws
        /// ArgumentOutOfRangeException; the list fields would also still be null.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }

            // The engine receives 1 January 00:00 to 3 January 00:00, one day beyond each side of
            // the scenario day. The lists are assigned by reference, so the period and this
            // fixture share the same list objects.
            WorkPeriod = new TaWorkPeriod()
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
        /// Runs the two setup steps in their required order: first fill the fields, then build the
        /// period from them.
        /// </summary>
        public void InitializaData()
        {

         SetupEmployee();

            SetupTest();

        }

        /// <summary>
        /// Registers 33 attendance types. Period entries (work, breaks, business exits, user types,
        /// overtime N1–N5) are linked to an event type through BeginEventId and BeginEventCode. Day
        /// entries (absences and leave) use -1 for both. Entries also differ in ToWorkTime, IsBreak
        /// and Holiday.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on each call, so running setup again per test does not accumulate
            // duplicate types.
            _attendancetypes = new List<TaAttendancePeriod>();

            // "PR" is keyed to event type 1 with code 0, the same type and code as the 06:54:30
            // entry event; its summed calculated time is asserted to equal the total work time.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=1, Code="PR", Name="Praca", ShortName="", Color=-4207141, PeriodType=TaAttendancePeriodType.Period, BeginEventId=1, BeginEventCode=0, PredefinedCode="PR", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Attendace});
            // "PP" is keyed to event type 2 with code 16, the type carried by every exit event in
            // this scenario, including the one at 16:12:00; it has ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=2, Code="PP", Name="Poza pracą", ShortName="", Color=-1286, PeriodType=TaAttendancePeriodType.Period, BeginEventId=2, BeginEventCode=16, PredefinedCode="PP", ToWorkTime=false, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=3, Code="WS", Name="Wyjście służbowe", ShortName="", Color=-4565549, PeriodType=TaAttendancePeriodType.Period, BeginEventId=3, BeginEventCode=17, PredefinedCode="WS", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Attendace});
            // A break type with IsBreak true that still has ToWorkTime true; "PO" below is also a
            // break but has ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=4, Code="SN", Name="Śniadanie", ShortName="", Color=-10496, PeriodType=TaAttendancePeriodType.Period, BeginEventId=4, BeginEventCode=18, PredefinedCode="SN", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=true, AttendanceType= AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=5, Code="PO", Name="Przerwa obiadowa", ShortName="", Color=-2448096, PeriodType=TaAttendancePeriodType.Period, BeginEventId=5, BeginEventCode=19, PredefinedCode="PO", ToWorkTime=false, Holiday=false, ToLeaveAllowance=false, IsBreak=true, AttendanceType= AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=6, Code="ZP", Name="Zwolnienie się pracownika", ShortName="", Color=-38476, PeriodType=TaAttendancePeriodType.Period, BeginEventId=11, BeginEventCode=25, PredefinedCode="ZP", ToWorkTime=false, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=7, Code="DYZ", Name="Dyżur", ShortName="", Color=-6987, PeriodType=TaAttendancePeriodType.Period, BeginEventId=12, BeginEventCode=26, PredefinedCode="DYZ", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=8, Code="WSZ", Name="Wyjście służbowe z automatycznym zamknięciem", ShortName="", Color=-2252579, PeriodType=TaAttendancePeriodType.Period, BeginEventId=18, BeginEventCode=150, PredefinedCode="WSZ", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=9, Code="US1", Name="Użytkownika1", ShortName="", Color=-11861886, PeriodType=TaAttendancePeriodType.Period, BeginEventId=13, BeginEventCode=101, PredefinedCode="US1", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=10, Code="US2", Name="Przerwa na karmienie", ShortName="", Color=-989556, PeriodType=TaAttendancePeriodType.Period, BeginEventId=14, BeginEventCode=102, PredefinedCode="US2", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=true, AttendanceType= AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=11, Code="US3", Name="Użytkownika3", ShortName="", Color=-3851, PeriodType=TaAttendancePeriodType.Period, BeginEventId=15, BeginEventCode=103, PredefinedCode="US3", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=12, Code="US4", Name="Użytkownika4", ShortName="", Color=-1015680, PeriodType=TaAttendancePeriodType.Period, BeginEventId=16, BeginEventCode=104, PredefinedCode="US4", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=13, Code="US5", Name="Przerwa ", ShortName="", Color=-329006, PeriodType=TaAttendancePeriodType.Period, BeginEventId=17, BeginEventCode=105, PredefinedCode="US5", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Attendace});
            // User-defined break-like types from here on have IsBreak false even though their
            // names describe breaks; no event in this scenario uses their event types 22 and 23.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=31, Code="PNP", Name="Przerwa na papierosa", ShortName="", Color=-5658199, PeriodType=TaAttendancePeriodType.Period, BeginEventId=22, BeginEventCode=36, PredefinedCode="PNP", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=32, Code="P15", Name="Przerwa do 15 min", ShortName="", Color=-4684277, PeriodType=TaAttendancePeriodType.Period, BeginEventId=23, BeginEventCode=37, PredefinedCode="P15", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Attendace});
            // Overtime types N1 to N5 (AttendanceType Overtime) are each bound to their own event
            // type, 6 to 10. No event here uses those types, and each code's sum is expected to be
            // zero.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=26, Code="N1", Name="Nadgodziny 50%", ShortName="", Color=-657931, PeriodType=TaAttendancePeriodType.Period, BeginEventId=6, BeginEventCode=20, PredefinedCode="N1", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=27, Code="N2", Name="Nadgodziny 100%", ShortName="", Color=-1842205, PeriodType=TaAttendancePeriodType.Period, BeginEventId=7, BeginEventCode=21, PredefinedCode="N2", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=28, Code="N3", Name="Nadgodziny 3", ShortName="", Color=-3618616, PeriodType=TaAttendancePeriodType.Period, BeginEventId=8, BeginEventCode=22, PredefinedCode="N3", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=29, Code="N4", Name="Nadgodziny 4", ShortName="", Color=-9605779, PeriodType=TaAttendancePeriodType.Period, BeginEventId=9, BeginEventCode=23, PredefinedCode="N4", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=30, Code="N5", Name="Nadgodziny 5", ShortName="", Color=-5526613, PeriodType=TaAttendancePeriodType.Period, BeginEventId=10, BeginEventCode=24, PredefinedCode="N5", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Overtime});
            // From here the entries are day-based absences with no triggering event (-1 for both
            // ids); the empty absence list references none of them.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=14, Code="NN", Name="Nieobecność nieusprawiedliwiona", ShortName="", Color=-16777216, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="NN", ToWorkTime=false, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=15, Code="NU", Name="Nieobecność usprawiedliwiona", ShortName="", Color=-1468806, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="NU", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=16, Code="DE", Name="Delegacja", ShortName="", Color=-12042869, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="DE", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Absence});
            // Leave-like entries such as this one set Holiday true; "NN" and "UB" are the absence
            // types with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=17, Code="ONC", Name="Opieka nad członkiem rodziny", ShortName="", Color=-3308225, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="ONC", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=18, Code="KR", Name="Krwiodastwo", ShortName="", Color=-16777216, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="KR", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=19, Code="UW", Name="Urlop wypoczynkowy", ShortName="", Color=-12799119, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UW", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=20, Code="UWZ", Name="Urlop na żądanie", ShortName="", Color=-8355840, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UWZ", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=21, Code="UM", Name="Urlop macierzyński", ShortName="", Color=-14634326, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UM", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=22, Code="UT", Name="Urlop tacierzyński", ShortName="", Color=-10510688, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UT", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=23, Code="UWY", Name="Urlop wychowawczy", ShortName="", Color=-13676721, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UWY", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=24, Code="UB", Name="Urlop bezpłatny", ShortName="", Color=-16713062, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UB", ToWorkTime=false, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 25, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = -6632142, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UO", ToWorkTime = true, Holiday = true, ToLeaveAllowance=false, IsBreak=false, AttendanceType= AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
        }

        /// <summary>
        /// Fills every input for the scenario: the dates, an employee with a one-day calendar, the
        /// attendance types and the events, then sets absences, holidays and pairs to empty lists.
        /// Each call creates new objects, so a test never sees objects built for another test.
        /// </summary>
        private void SetupEmployee()
        {
          // From and to are the same instant; the one-day span comes only from SetupTest adding a
          // day on each side.
          _fromDateTime= new DateTime(2015, 1, 2, 0, 0, 0);
          _toDateTime = new DateTime(2015, 1, 2, 0, 0, 0);
          // CalendarDays starts as an empty list and gets exactly one day definition below;
          // EmploymentDate and DismissDate stay at DateTime.MinValue.
          _employee= new TaEmployee
              {
                  EmployeeId=10,

                  EmployeeTaid = "001",
                  LastName = "Testowy",
                  FirstName = "Jan",
                  Calendar = new TaCalendar { CalendarId = 0, CalendarName="Kalendarz_001", CalendarYear=2015,
                      CalendarDays = new List<TaCalendarWorkDayDef>()

                  },

                  Groupid = 7, 
                  EmploymentDate = DateTime.MinValue,
                  DismissDate = DateTime.MinValue

                 
              };

          // Day definition for 2 January 2015 with the Flexible working time type and an 8-hour
          // WorkHoursNorm. DayDefBegin/DayDefEnd run from 05:00 to 05:00 the next day, and
          // StartWork/EndWork from midnight to midnight, both on the 2000-01-01 base date. Night
          // time is 22:00 to 06:00, and begin and end precision are disabled.
          TaCalendarWorkDayDef workday = new TaCalendarWorkDayDef
          {

            

            WorkDayDate= new DateTime(2015,1,2,0,0,0),  
      DayDefinitionId= 3295,  
          Code = "NI2",    
            Name = "Nienormowany 2",  
            ColorCode = -16727872,   
            WorkDayType = TaWorkDayType.WorkDay,  
            WorkingTimeType = TaWorkingTimeType.Flexible,  
            DayDefBegin =  new DateTime(2000, 1, 1, 5, 0, 0 ),  
              DayDefEnd = new DateTime(2000, 1, 2, 5, 0, 0 ),  
              StartWork = new DateTime(2000, 1, 1, 0, 0, 0),  
              EndWork = new DateTime(2000, 1, 2, 0, 0, 0),
            TimeForExit = 10,   
        LaterExitTime = DateTime.MinValue,   
           EarlierEntryTime =  DateTime.MinValue, 
            OvertimeCalcType =0,   
          WorkHoursNorm =new TimeSpan(08, 00, 00),   
          NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0), 
         
          NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0), 
          NumberOfShifts =0,   
         BegFirstShiftDate =new DateTime(2015,1,2,0,0,0),  
          BegEndWorkHour = new DateTime(2000, 1, 1, 5, 0, 0), 
          BeginWorkPrecisionEnabled =false,  
          EndWorkPrecisionEnabled = false,  
          BeginWorkPresision = 30,   
          EndWorkPrecision =30,  
          BeginWorkMargin = 5,  
          EndWorkMargin = 5,  
          DelayAfterTime =DateTime.MinValue,  
          EarlierExitBeforeTime =DateTime.MinValue,  
          SunAndHolidayCountBegin =new DateTime(2015,1,2,6,0,0),  
          Breaks=new List<TaAttendanceInterval>(),
          Overtimes= new List<TaAttendanceInterval>(), 
          Shifts = new List<TaAttendanceInterval>(),

          ListNormativeMinConstraints =new List<TaConstraint>(),
          ListNormativeMaxConstraints =new List<TaConstraint>()
        };

// Adds the only calendar entry; without it the employee has no day definition for the date being
// calculated.
_employee.Calendar.CalendarDays.Add(workday);
      

// Must run before SetupTest, which copies the _attendancetypes reference into the period.
setupAttendanceTypes();


_events = new List<TaEvent>();

// Entry at 06:54:30 with event type 1 and code 0, not deleted. It starts the single stay that the
// expected totals correspond to.
_events.Add(new TaEvent { EventID= 11, AnEmployee = _employee, EventController=
    new TaControlPoint{
    ControlPointId= 0, 
            ControlPointTaid="1", 
            Address=1, 
            Name = "Wejście Biuro", 
            IsActive=false, 
            AttypeId=0, 
            IpAddress = "",
            IpPort =0
    }
    , EventDate = new DateTime(2015,1,2,6,54,30) , IsDeleted =false, 
    TaType= new TaEventType{EventTypeId=1, EventCode=0, 
    Predefined=true, EventName="Wejście"}});
// Exit at 12:00:40 flagged IsDeleted, like the two events after it (entry 14:54:30, exit
// 19:00:40). The asserted 9 h 18 min matches one stay from 06:54:30 to 16:12:00, not a day split
// at noon or one ending at 19:00:40.
_events.Add(new TaEvent { EventID= 15, AnEmployee = _employee, EventController=
    new TaControlPoint{
    ControlPointId= 0, 
            ControlPointTaid="2", 
            Address=2, 
            Name = "Wyjście Biuro", 
            IsActive=false, 
            AttypeId=0, 
            IpAddress = "",
            IpPort = 0
    }
    , EventDate = new DateTime(2015,1,2,12,0,40) , IsDeleted =true, 
    TaType= new TaEventType{EventTypeId=2, EventCode=16, 
    Predefined=true, EventName="Wyjście"}});
// Deleted re-entry at 14:54:30; with the deleted 12:00:40 exit, it would otherwise split the day
// into two stays.
_events.Add(new TaEvent { EventID= 26, AnEmployee = _employee, EventController=
    new TaControlPoint{
    ControlPointId= 0, 
            ControlPointTaid="1", 
            Address=1, 
            Name = "Wejście Biuro", 
            IsActive=false, 
            AttypeId=0, 
            IpAddress = "",
             IpPort = 0
    }
    , EventDate = new DateTime(2015,1,2,14,54,30) , IsDeleted =true, 
    TaType= new TaEventType{EventTypeId=1, EventCode=0, 
    Predefined=true, EventName="Wejście"}});
// Deleted exit at 19:00:40; a stay from 06:54:30 to this time would last about 12 hours, far above
// the asserted total.
_events.Add(new TaEvent { EventID= 32, AnEmployee = _employee, EventController=
    new TaControlPoint{
    ControlPointId= 0, 
            ControlPointTaid="2", 
            Address=2, 
            Name = "Wyjście Biuro", 
            IsActive=false, 
            AttypeId=0, 
            IpAddress = "",
            IpPort = 0
    }
    , EventDate = new DateTime(2015,1,2,19,0,40) , IsDeleted =true, 
    TaType= new TaEventType{EventTypeId=2, EventCode=16, 
    Predefined=true, EventName="Wyjście"}});
// Undeleted event at 16:12:00 with exit type 2 and code 16, while its control point data repeats
// that of the morning entry. The raw span from 06:54:30 is 9 h 17 min 30 s, and the tests expect 9
// h 18 min, so they depend on how the engine treats the seconds.
_events.Add(new TaEvent { EventID= 688, AnEmployee = _employee, EventController=
    new TaControlPoint{
    ControlPointId= 0, 
            ControlPointTaid="1", 
            Address=1, 
            Name = "Wejście Biuro", 
            IsActive=false, 
            AttypeId=0, 
            IpAddress = "",
            IpPort = 0
    }
    , EventDate = new DateTime(2015,1,2,16,12,0) , IsDeleted =false, 
    TaType= new TaEventType{EventTypeId=2, EventCode=16, 
    Predefined=true, EventName="Wyjście"}});


// The remaining inputs are empty lists rather than null.
_absences = new List<TAAbsence>();
_holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }



/// <summary>
/// Expects the calculated work time for the day to be 9 h 18 min.
/// </summary>
[Test]
        public void MuhannadArab2015_01_02_2015_01_02IsWorkTimeOK()
        {
            // Rebuilds all inputs in the required order, because the period is built from the
            // fields that SetupEmployee fills.
            SetupEmployee();
            SetupTest();
            // The calculation must run before WorkHistory is read, and the history is taken only
            // after it.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory w = CalculationEngine.WorkHistory();

            // Calculated time; the next test reads the uncalculated GetTimePeriod for the same
            // inputs.
            TimeSpan _res = w.GetCalcTimePeriod();

            Assert.AreEqual(new TimeSpan(9, 18, 0), _res);
        }


/// <summary>
/// Expects GetTimePeriod to give the same 9 h 18 min as GetCalcTimePeriod, so for this day the
/// total and the calculated time are not expected to differ.
/// </summary>
[Test]
        public void MuhannadArab2015_01_02_2015_01_02IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory w = CalculationEngine.WorkHistory();

            TimeSpan _res = w.GetTimePeriod();

            Assert.AreEqual(new TimeSpan(9, 18, 0), _res);
        }

/// <summary>
/// Expects the whole 9 h 18 min to fall under the "PR" attendance type, leaving nothing for any
/// other type.
/// </summary>
[Test]
        public void MuhannadArab2015_01_02_2015_01_02IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory w = CalculationEngine.WorkHistory();

            TimeSpan _res = w.GetAttendanceSumCalcTimePeriod("PR");

            Assert.AreEqual(new TimeSpan(9, 18, 0), _res);
        }

/// <summary>
/// Expects zero night time: the stay from 06:54:30 to 16:12:00 lies entirely outside the
/// 22:00–06:00 night window of the day definition.
/// </summary>
[Test]
        public void MuhannadArab2015_01_02_2015_01_02IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory w = CalculationEngine.WorkHistory();

            TimeSpan _res = w.GetNightTime();

            Assert.AreEqual(new TimeSpan(0, 0, 0), _res);
        }


 /// <summary>
 /// Expects no overtime, although the 9 h 18 min stay exceeds the 8-hour WorkHoursNorm by 1 h 18
 /// min on this Flexible day.
 /// </summary>
 [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory w = CalculationEngine.WorkHistory();

            TimeSpan _res = w.GetOvertimesSum();

            Assert.AreEqual(new TimeSpan(0, 0, 0), _res);
        }

/// <summary>
/// Expects zero under N1, consistent with the zero overtime total above.
/// </summary>
[Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory w = CalculationEngine.WorkHistory();

            TimeSpan _res = w.GetAttendanceSumCalcTimePeriod("N1");

            Assert.AreEqual(new TimeSpan(0, 0, 0), _res);
        }

        /// <summary>
        /// Expects zero under N2.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory w = CalculationEngine.WorkHistory();

            TimeSpan _res = w.GetAttendanceSumCalcTimePeriod("N2");

            Assert.AreEqual(new TimeSpan(0, 0, 0), _res);
        }

        /// <summary>
        /// Expects zero under N3.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory w = CalculationEngine.WorkHistory();

            TimeSpan _res = w.GetAttendanceSumCalcTimePeriod("N3");

            Assert.AreEqual(new TimeSpan(00, 00, 00), _res);
        }

        /// <summary>
        /// Expects zero under N4.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory w = CalculationEngine.WorkHistory();

            TimeSpan _res = w.GetAttendanceSumCalcTimePeriod("N4");

            Assert.AreEqual(new TimeSpan(00, 00, 00), _res);
        }

        /// <summary>
        /// Expects zero under N5, the last overtime code registered.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory w = CalculationEngine.WorkHistory();

            TimeSpan _res = w.GetAttendanceSumCalcTimePeriod("N5");

            Assert.AreEqual(new TimeSpan(00, 00, 00), _res);
        }

/// <summary>
/// Expects no Sunday or holiday time: 2 January 2015 is a Friday, and the holiday list is empty.
/// </summary>
[Test]
        public void MuhannadArab2015_01_02_2015_01_02IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory w = CalculationEngine.WorkHistory();

            TimeSpan _res = w.GetSunAndHolidays();

            Assert.AreEqual(new TimeSpan(0, 0, 0), _res);
        }

        /// <summary>
        /// Expects no delay for the 06:54:30 entry; begin-work precision is disabled in the day
        /// definition.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory w = CalculationEngine.WorkHistory();

            TimeSpan _res = w.GetDelays();

            Assert.AreEqual(new TimeSpan(0, 0, 0), _res);
        }

        /// <summary>
        /// Expects no earlier exit for the 16:12:00 exit; end-work precision is disabled in the day
        /// definition.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory w = CalculationEngine.WorkHistory();

            TimeSpan _res = w.GetEarlierExits();

            Assert.AreEqual(new TimeSpan(0, 00, 0), _res);
        }

    }
}
