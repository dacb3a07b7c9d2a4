/*
 * Builds one employee's single-day attendance scenario in memory and checks the figures a
 * calculation engine derives from it. Every test first runs SetupEmployee, which fills the date
 * bounds, the employee with a one-day calendar, the attendance-type catalogue and the event list.
 * It then runs SetupTest, which packs those fields into a fresh TaWorkPeriod. The test passes that
 * period to CalculateWorkResults, reads the outcome through WorkHistory, and compares one TimeSpan
 * from the history with a fixed value. The engine object is created once in the constructor and
 * reused by every test, while every test rebuilds all input data before calculating.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// By default NUnit creates one instance of a fixture and runs all its tests on it, so the
    /// properties and fields below outlive a single test. Only the engine relies on that, because
    /// every test overwrites the data fields before using them.
    /// </summary>
    [TestFixture]
    public class T020_Staly
    {
        /// <summary>
        /// Engine under test, assigned once in the constructor and shared by all tests. Each test
        /// calls CalculateWorkResults before WorkHistory, so the history is read only after a
        /// calculation made in the same test.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input bundle handed to the engine. SetupTest replaces it with a new object built from
        /// the private fields, so it reflects whatever SetupEmployee stored last.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Holds the calendar with the single day definition. The same object is assigned to every
        /// event's AnEmployee and to WorkPeriod.Employee, so the events and the period refer to one
        /// employee instance.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// SetupEmployee sets both bounds to the same midnight, and SetupTest widens the range by
        /// one day on each side.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        /// <summary>
        /// Built empty in SetupEmployee, so no holiday entry is supplied for the day.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Recorded terminal events: one entry and four exits, one of the exits flagged as deleted.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Built empty: no absence is registered for the day.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue filled by setupAttendanceTypes. Period-type entries are tied to terminal
        /// events through BeginEventCode, and Day-type entries have no starting event.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Built empty in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Only the engine is created here. No scenario data exists until a test calls
        /// SetupEmployee.
        /// </summary>
        public T020_Staly()
        {
          
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        

        /// <summary>
        /// Must run after SetupEmployee, because it only copies the fields that method fills. If it
        /// ran first, _fromDateTime would still be DateTime.MinValue, AddDays(-1) would throw
        /// ArgumentOutOfRangeException, and every list would be null.
        /// </summary>
        private void SetupTest()
        {
            
            if (WorkPeriod != null)
            {
                WorkPeriod= null;
            }
            // With both bounds at 00:00 of the scenario day, the period starts 24 hours earlier
            // and ends 24 hours later, 48 hours in all. All five events, from 06:51:30 to 17:21,
            // fall inside it. The lists are assigned by reference, so the period shares the very
            // list objects held in the fields.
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
        /// Runs the two setup steps in the order SetupTest requires. The tests call the same pair
        /// directly.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Builds the catalogue of attendance kinds used to classify time. Each Period entry is
        /// linked to a terminal event by BeginEventCode, for example PR to 0 and PP to 16. Day
        /// entries carry -1 for both event fields and belong to the Absence category. The list is
        /// not ordered by id: 31 and 32 come before 26–30 and 33 comes last, so list position does
        /// not match AttendanceTypeId.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on each call, so repeated setup in every test never piles up duplicate
            // types.
            _attendancetypes= new List<TaAttendancePeriod>();
             // PR counts toward work time and is started by event code 0, the code carried by the
             // entry event below. Its Code is the one the attendance test queries.
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=1,Code ="PR",Name ="Praca",ShortName ="",Color =-4207141,PeriodType =TaAttendancePeriodType.Period,BeginEventId =1,BeginEventCode =    0,PredefinedCode ="PR",ToWorkTime =true,Holiday =false,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Attendace});
             // PP is started by event code 16, the code on every exit event in this scenario, and
             // it has ToWorkTime false.
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=2,Code ="PP",Name ="Poza pracą",ShortName ="",Color =-1286,PeriodType =TaAttendancePeriodType.Period,BeginEventId =2,BeginEventCode =    16,PredefinedCode ="PP",ToWorkTime =false,Holiday =false,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Attendace});
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=3,Code ="WS",Name ="Wyjście służbowe",ShortName ="",Color =-4565549,PeriodType =TaAttendancePeriodType.Period,BeginEventId =3,BeginEventCode =    17,PredefinedCode ="WS",ToWorkTime =true,Holiday =false,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Attendace});
             // SN and PO are both flagged IsBreak, but SN counts toward work time and PO does not.
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=4,Code ="SN",Name ="Śniadanie",ShortName ="",Color =-10496,PeriodType =TaAttendancePeriodType.Period,BeginEventId =4,BeginEventCode =    18,PredefinedCode ="SN",ToWorkTime =true,Holiday =false,ToLeaveAllowance =false,IsBreak =true,AttendanceType=AdditionalsType.Attendace});
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=5,Code ="PO",Name ="Przerwa obiadowa",ShortName ="",Color =-2448096,PeriodType =TaAttendancePeriodType.Period,BeginEventId =5,BeginEventCode =    19,PredefinedCode ="PO",ToWorkTime =false,Holiday =false,ToLeaveAllowance =false,IsBreak =true,AttendanceType=AdditionalsType.Attendace});
             // ZP, DYZ and WSZ use BeginEventIds 11, 12 and 18, so BeginEventId does not follow
             // AttendanceTypeId.
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=6,Code ="ZP",Name ="Zwolnienie się pracownika",ShortName ="",Color =-38476,PeriodType =TaAttendancePeriodType.Period,BeginEventId =11,BeginEventCode =    25,PredefinedCode ="ZP",ToWorkTime =false,Holiday =false,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Attendace});
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=7,Code ="DYZ",Name ="Dyżur",ShortName ="",Color =-6987,PeriodType =TaAttendancePeriodType.Period,BeginEventId =12,BeginEventCode =    26,PredefinedCode ="DYZ",ToWorkTime =true,Holiday =false,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Attendace});
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=8,Code ="WSZ",Name ="Wyjście służbowe z automatycznym zamknięciem",ShortName ="",Color =-2252579,PeriodType =TaAttendancePeriodType.Period,BeginEventId =18,BeginEventCode =    150,PredefinedCode ="WSZ",ToWorkTime =true,Holiday =false,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Attendace});
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=9,Code ="US1",Name ="Użytkownika1",ShortName ="",Color =-11861886,PeriodType =TaAttendancePeriodType.Period,BeginEventId =13,BeginEventCode =    101,PredefinedCode ="US1",ToWorkTime =true,Holiday =false,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Attendace});
             // US2 is the third entry with IsBreak true and counts toward work time. US1, US3, US4
             // and US5 have IsBreak false.
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=10,Code ="US2",Name ="Przerwa na karmienie",ShortName ="",Color =-989556,PeriodType =TaAttendancePeriodType.Period,BeginEventId =14,BeginEventCode =    102,PredefinedCode ="US2",ToWorkTime =true,Holiday =false,ToLeaveAllowance =false,IsBreak =true,AttendanceType=AdditionalsType.Attendace});
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=11,Code ="US3",Name ="Użytkownika3",ShortName ="",Color =-3851,PeriodType =TaAttendancePeriodType.Period,BeginEventId =15,BeginEventCode =    103,PredefinedCode ="US3",ToWorkTime =true,Holiday =false,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Attendace});
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=12,Code ="US4",Name ="Użytkownika4",ShortName ="",Color =-1015680,PeriodType =TaAttendancePeriodType.Period,BeginEventId =16,BeginEventCode =    104,PredefinedCode ="US4",ToWorkTime =true,Holiday =false,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Attendace});
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=13,Code ="US5",Name ="Przerwa ",ShortName ="",Color =-329006,PeriodType =TaAttendancePeriodType.Period,BeginEventId =17,BeginEventCode =    105,PredefinedCode ="US5",ToWorkTime =true,Holiday =false,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Attendace});
             // PNP and P15, ids 31 and 32, sit before the overtime block even though their ids are
             // higher.
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=31,Code ="PNP",Name ="Przerwa na papierosa",ShortName ="",Color =-5658199,PeriodType =TaAttendancePeriodType.Period,BeginEventId =22,BeginEventCode =    36,PredefinedCode ="PNP",ToWorkTime =true,Holiday =false,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Attendace});
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=32,Code ="P15",Name ="Przerwa do 15 min",ShortName ="",Color =-4684277,PeriodType =TaAttendancePeriodType.Period,BeginEventId =23,BeginEventCode =    37,PredefinedCode ="P15",ToWorkTime =true,Holiday =false,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Attendace});
             // N1 to N5 make up the Overtime category. The five N tests each read one of these
             // codes and expect zero.
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=26,Code ="N1",Name ="Nadgodziny 50%",ShortName ="",Color =-657931,PeriodType =TaAttendancePeriodType.Period,BeginEventId =6,BeginEventCode =    20,PredefinedCode ="N1",ToWorkTime =true,Holiday =false,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Overtime});
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=27,Code ="N2",Name ="Nadgodziny 100%",ShortName ="",Color =-1842205,PeriodType =TaAttendancePeriodType.Period,BeginEventId =7,BeginEventCode =    21,PredefinedCode ="N2",ToWorkTime =true,Holiday =false,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Overtime});
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=28,Code ="N3",Name ="Nadgodziny 3",ShortName ="",Color =-3618616,PeriodType =TaAttendancePeriodType.Period,BeginEventId =8,BeginEventCode =    22,PredefinedCode ="N3",ToWorkTime =true,Holiday =false,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Overtime});
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=29,Code ="N4",Name ="Nadgodziny 4",ShortName ="",Color =-9605779,PeriodType =TaAttendancePeriodType.Period,BeginEventId =9,BeginEventCode =    23,PredefinedCode ="N4",ToWorkTime =true,Holiday =false,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Overtime});
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=30,Code ="N5",Name ="Nadgodziny 5",ShortName ="",Color =-5526613,PeriodType =TaAttendancePeriodType.Period,BeginEventId =10,BeginEventCode =    24,PredefinedCode ="N5",ToWorkTime =true,Holiday =false,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Overtime});
             // From here on every entry is a Day-type absence with no starting event. NN and UB
             // are the only Day entries with ToWorkTime false.
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=14,Code ="NN",Name ="Nieobecność nieusprawiedliwiona",ShortName ="",Color =-16777216,PeriodType =TaAttendancePeriodType.Day,BeginEventId =-1,BeginEventCode =  -1,PredefinedCode ="NN",ToWorkTime =false,Holiday =false,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Absence});
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=15,Code ="NU",Name ="Nieobecność usprawiedliwiona",ShortName ="",Color =-1468806,PeriodType =TaAttendancePeriodType.Day,BeginEventId =-1,BeginEventCode =  -1,PredefinedCode ="NU",ToWorkTime =true,Holiday =false,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Absence});
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=16,Code ="DE",Name ="Delegacja",ShortName ="",Color =-12042869,PeriodType =TaAttendancePeriodType.Day,BeginEventId =-1,BeginEventCode =  -1,PredefinedCode ="DE",ToWorkTime =true,Holiday =false,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Absence});
             // Holiday is true for ONC, UW, UWZ, UM, UT, UWY, UB and UO, and false for NN, NU, DE,
             // KR and CH.
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=17,Code ="ONC",Name ="Opieka nad członkiem rodziny",ShortName ="",Color =-3308225,PeriodType =TaAttendancePeriodType.Day,BeginEventId =-1,BeginEventCode =  -1,PredefinedCode ="ONC",ToWorkTime =true,Holiday =true,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Absence});
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=18,Code ="KR",Name ="Krwiodastwo",ShortName ="",Color =-16777216,PeriodType =TaAttendancePeriodType.Day,BeginEventId =-1,BeginEventCode =  -1,PredefinedCode ="KR",ToWorkTime =true,Holiday =false,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Absence});
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=19,Code ="UW",Name ="Urlop wypoczynkowy",ShortName ="",Color =-12799119,PeriodType =TaAttendancePeriodType.Day,BeginEventId =-1,BeginEventCode =  -1,PredefinedCode ="UW",ToWorkTime =true,Holiday =true,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Absence});
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=20,Code ="UWZ",Name ="Urlop na żądanie",ShortName ="",Color =-8355840,PeriodType =TaAttendancePeriodType.Day,BeginEventId =-1,BeginEventCode =  -1,PredefinedCode ="UWZ",ToWorkTime =true,Holiday =true,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Absence});
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=21,Code ="UM",Name ="Urlop macierzyński",ShortName ="",Color =-14634326,PeriodType =TaAttendancePeriodType.Day,BeginEventId =-1,BeginEventCode =  -1,PredefinedCode ="UM",ToWorkTime =true,Holiday =true,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Absence});
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=22,Code ="UT",Name ="Urlop tacierzyński",ShortName ="",Color =-10510688,PeriodType =TaAttendancePeriodType.Day,BeginEventId =-1,BeginEventCode =  -1,PredefinedCode ="UT",ToWorkTime =true,Holiday =true,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Absence});
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=23,Code ="UWY",Name ="Urlop wychowawczy",ShortName ="",Color =-13676721,PeriodType =TaAttendancePeriodType.Day,BeginEventId =-1,BeginEventCode =  -1,PredefinedCode ="UWY",ToWorkTime =true,Holiday =true,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Absence});
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=24,Code ="UB",Name ="Urlop bezpłatny",ShortName ="",Color =-16713062,PeriodType =TaAttendancePeriodType.Day,BeginEventId =-1,BeginEventCode =  -1,PredefinedCode ="UB",ToWorkTime =false,Holiday =true,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Absence});
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=25,Code ="UO",Name ="Urlop okolicznościowy",ShortName ="",Color =-6632142,PeriodType =TaAttendancePeriodType.Day,BeginEventId =-1,BeginEventCode =  -1,PredefinedCode ="UO",ToWorkTime =true,Holiday =true,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Absence});
             // CH, id 33, is added last, after the block that ends at id 25.
             _attendancetypes.Add(new  TaAttendancePeriod{AttendanceTypeId=33,Code ="CH",Name ="Zwolnienie chorobowe",ShortName ="",Color =-5103070,PeriodType =TaAttendancePeriodType.Day,BeginEventId =-1,BeginEventCode =  -1,PredefinedCode ="CH",ToWorkTime =true,Holiday =false,ToLeaveAllowance =false,IsBreak =false,AttendanceType=AdditionalsType.Absence});
        
        }


        /// <summary>
        /// Builds the whole scenario: the date bounds, the employee with one calendar day, the
        /// attendance types, the events, and the empty holiday, absence and pair lists. Every call
        /// replaces all of these, so each test starts from identical data regardless of earlier
        /// tests.
        /// </summary>
        private void SetupEmployee()
        {
            // From and to are the same midnight, so the scenario covers exactly one calendar day.
            _fromDateTime = new DateTime(2013, 01, 02);
            _toDateTime = new DateTime(2013, 01, 02);
            // EmploymentDate and DismissDate are both DateTime.MinValue. CalendarDays starts empty
            // and receives exactly one day definition below.
            _employee = new TaEmployee()
            {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Nowicki",
                FirstName = "Tomasz",
                Calendar = new TaCalendar()
                {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 2,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };


            // A fixed day with StartWork 07:00, EndWork 15:00 and an 8-hour norm. The
            // day-definition window 05:00–17:00 matches EarlierEntryTime and LaterExitTime. All
            // time-of-day fields share one fixed calendar day and differ only by clock time, while
            // WorkDayDate, BegFirstShiftDate and SunAndHolidayCountBegin use the scenario's own
            // day. The night window 22:00–06:00 wraps past midnight. Only the end-of-work
            // precision flag is enabled, both precision values are 30, and the Breaks, Overtimes
            // and Shifts lists are empty.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2013, 01, 02),
                DayDefinitionId = 2968,
                Code = "DR7",
                Name = "Dzień roboczy 7-15",
                ColorCode = -12490271,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 01, 01, 5, 0, 0),
                DayDefEnd = new DateTime(2000, 01, 01, 17, 0, 0),
                StartWork = new DateTime(2000, 01, 01, 7, 0, 0),
                EndWork = new DateTime(2000, 01, 01, 15, 0, 0),
                TimeForExit = 0,
                LaterExitTime = new DateTime(2000, 01, 01, 17, 0, 0),
                EarlierEntryTime = new DateTime(2000, 01, 01, 5, 0, 0),
                OvertimeCalcType = 1,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 01, 01, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 01, 01, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2013, 01, 02),
                BegEndWorkHour = new DateTime(2000, 01, 01, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision =30,
                EndWorkPrecision =30,
                BeginWorkMargin =5,
                EndWorkMargin =5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2013, 01, 02, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints=new List<TaConstraint>(),
                ListNormativeMaxConstraints =new List<TaConstraint>(),
            });
         
        
            // The attendance types are rebuilt as part of employee setup, so SetupTest always
            // receives a populated catalogue.
            setupAttendanceTypes();
            // Five events, added out of time order. 17:21 is listed before 17:01 and 16:59.
            _events = new List<TaEvent>();
            // The only entry, at 06:51:30, which is 8 minutes 30 seconds before StartWork 07:00.
            // Its event code 0 matches PR's BeginEventCode.
            _events.Add(new TaEvent()
            {
                EventID = 8,
                AnEmployee = _employee,
                EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "1", Address = 1, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 02, 06, 51, 30),
                IsDeleted = false,
                TaType = new TaEventType() { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true }

            });
             // Exit at 15:20:40, flagged IsDeleted and the only such event. From the entry to this
             // exit is 8:29:10.
             _events.Add(new TaEvent()
            {
                EventID = 30,
                AnEmployee = _employee,
                EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 02, 15, 20, 40),
                IsDeleted = true,
                TaType = new TaEventType() { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
            });

             // Latest exit, at 17:21, which is past LaterExitTime 17:00. From the entry to here is
             // 10:29:30.
             _events.Add(new TaEvent()
             {
                 EventID = 756,
                 AnEmployee = _employee,
                 EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "8", Address = 8, Name = "Terminal RCP Wyjściowy", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                 EventDate = new DateTime(2013, 01, 02, 17, 21, 0),
                 IsDeleted = false,
                 TaType = new TaEventType() { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }

             });
             // Exit at 17:01 with exit type code 16, even though it comes from controller address
             // 7. From the entry to here is 10:09:30.
             _events.Add(new TaEvent()
             {
                 EventID = 757,
                 AnEmployee = _employee,
                 EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "7", Address = 7, Name = "Terminal RCP Wejściowy", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                 EventDate = new DateTime(2013, 01, 02, 17, 01, 0),
                 IsDeleted = false,
                 TaType = new TaEventType() { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
             });
             // Exit at 16:59, just before LaterExitTime 17:00. From the entry to here is 10:07:30.
             // Every exit, deleted or not, lies after EndWork 15:00.
             _events.Add(new TaEvent()
             {
                 EventID = 758,
                 AnEmployee = _employee,
                 EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "7", Address = 7, Name = "Terminal RCP Wejściowy", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                 EventDate = new DateTime(2013, 01, 02, 16, 59, 0),
                 IsDeleted = false,
                 TaType = new TaEventType() { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
             });

             // Empty lists rather than null, so each of the period's collections exists but holds
             // no items.
             _absences = new List<TAAbsence>();
             _holidays = new List<TaHoliday>();
             _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        #region Test cases

        /// <summary>
        /// Every test follows the same pattern: full setup, one calculation, one figure read from
        /// the history. Here the calculated work time is expected to be 10:09.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsWorkTimeOK()
        {

            SetupEmployee();
            SetupTest();
          
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan resultWorkTime = history.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(10, 09, 00), resultWorkTime);
        }

        /// <summary>
        /// Total time is expected to match the calculated work time of 10:09.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsTotalTimeOK()
        {

            SetupEmployee();
            SetupTest();
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan resultWorkTime = history.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(10, 09, 00), resultWorkTime);
        }

        /// <summary>
        /// The time recorded under PR is expected to equal the whole 10:09, so all calculated time
        /// is expected under that single code.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsWorkTimeAttendanceOK()
        {

            SetupEmployee();
            SetupTest();
           
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan resultWorkTime = history.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(10, 09, 00), resultWorkTime);
        }

        /// <summary>
        /// No event falls inside the 22:00–06:00 night window, since the earliest is at 06:51:30
        /// and the latest at 17:21. Zero is expected.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsNightTimeOK()
        {

            SetupEmployee();
            SetupTest();
           
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan resultWorkTime = history.GetNightTime();
            Assert.AreEqual(new TimeSpan(00, 00, 00), resultWorkTime);
        }

        /// <summary>
        /// The overtime sum is expected to be zero, even though presence runs past EndWork 15:00.
        /// The day's Overtimes list is empty.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeOK()
        {

            SetupEmployee();
            SetupTest();
           
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan resultWorkTime = history.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(00, 00, 00), resultWorkTime);
        }

        /// <summary>
        /// This and the next four tests each read one Overtime-category code, N1 to N5. All expect
        /// zero, in line with the zero overall sum.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN1OK()
        {

            SetupEmployee();
            SetupTest();
        
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan resultWorkTime = history.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(00, 00, 00), resultWorkTime);
        }

        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN2OK()
        {

            SetupEmployee();
            SetupTest();
           
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan resultWorkTime = history.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(00, 00, 00), resultWorkTime);
        }

        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN3OK()
        {

            SetupEmployee();
            SetupTest();
           
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan resultWorkTime = history.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(00, 00, 00), resultWorkTime);
        }

        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN4OK()
        {

            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan resultWorkTime = history.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(00, 00, 00), resultWorkTime);
        }

        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN5OK()
        {

            SetupEmployee();
            SetupTest();
           
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan resultWorkTime = history.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(00, 00, 00), resultWorkTime);
        }

        /// <summary>
        /// The holiday list is empty and the day type is WorkDay, and zero Sunday-and-holiday time
        /// is expected.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsSunAndholidayOK()
        {

            SetupEmployee();
            SetupTest();
          
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan resultWorkTime = history.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(00, 00, 00), resultWorkTime);
        }

        /// <summary>
        /// The entry at 06:51:30 comes before StartWork 07:00, and DelayAfterTime is
        /// DateTime.MinValue. Zero delay is expected.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsDelaysOK()
        {

            SetupEmployee();
            SetupTest();
           
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan resultWorkTime = history.GetDelays();
            Assert.AreEqual(new TimeSpan(00, 00, 00), resultWorkTime);
        }

        /// <summary>
        /// Every non-deleted exit is at 16:59 or later, past EndWork 15:00, and zero earlier-exit
        /// time is expected.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsEarlierExitsOK()
        {

            SetupEmployee();
            SetupTest();
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan resultWorkTime = history.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(00, 00, 00), resultWorkTime);
        }
        #endregion Test cases
    }
    
}
