/*
 * Builds one fixed scenario for the time-and-attendance calculation engine and checks the totals
 * it computes. SetupEmployee fills the private fields with one employee, a calendar holding one
 * fixed 07:00–15:00 working day, the catalogue of attendance types and five clock events.
 * SetupTest then wraps those fields in a new TaWorkPeriod. Each test runs those two steps in that
 * order, passes the period to CalculateWorkResults, reads WorkHistory from the same engine and
 * compares one TimeSpan with an expected value. NUnit by default uses one fixture instance for all
 * its tests, so every test here shares the engine created in the constructor.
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
    /// There is no SetUp attribute, so each test builds its own input by calling SetupEmployee and
    /// then SetupTest. That input is built from new objects every time, whatever ran before.
    /// </summary>
    [TestFixture]
    public class T019_Staly
    {
        /// <summary>
        /// The same employee object is the period's Employee and the AnEmployee of every event, so
        /// the period and its events refer to one instance.
        /// </summary>
        private TaEmployee _employee;
        
        /// <summary>
        /// Both bounds are set to the same day, so the tested range is a single day; SetupTest
        /// widens it by one day on each side.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        /// <summary>
        /// SetupEmployee leaves the holiday and absence lists empty rather than null. This fits the
        /// zero expected from GetSunAndHolidays on a day typed as WorkDay.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Holds the five clock events the engine is given. Every non-zero expected total in the
        /// tests matches spans between these event times and the day definition's times.
        /// </summary>
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;

        /// <summary>
        /// The codes the tests pass to GetAttendanceSumCalcTimePeriod ("PR" and "N1" to "N5") are
        /// Code values in this list.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// SetupEmployee sets this to an empty list, so the period receives no attendance type
        /// pairs.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Get the CalculationEngine
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Get the WorkPeriod
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// The engine is created only here, so all tests call CalculateWorkResults on this one
        /// instance before they read its WorkHistory.
        /// </summary>
        public T019_Staly()
        {
            // The concrete engine is held through the ICalculationEngine interface; the tests call
            // only CalculateWorkResults and WorkHistory on it.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Setup for test execution
        /// </summary>
        private void SetupTest()
        {
            // Whatever WorkPeriod held before, the assignment below replaces it with a new
            // TaWorkPeriod, so no earlier test's period object is reused.
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }

            // FromDateTime is one day before the test day and ToDateTime one day after it, so the
            // window covers three days with the test day in the middle. Every list comes from the
            // fields, so SetupEmployee must run first. Otherwise the lists are null on a fresh
            // fixture or left over from the previous test.
            WorkPeriod = new TaWorkPeriod
                             {
                                 Employee = _employee,
                                 FromDateTime = _fromDateTime.AddDays(-1),
                                 ToDateTime = _toDateTime.AddDays(1),
                                 Holidays = _holidays,
                                 EventsList = _events,
                                 Absences = _absences,
                                 AttendanceTypes = _attendancetypes,                                 
                                 AttendanceTypesPairs= _attendanceTypesPairs                                         
                             };
        }

        
        /// <summary>
        /// Runs the same two steps that each test performs inline, in the order they require: first
        /// the fields, then the period built from them.
        /// </summary>
        public void InitializaData()
        {
            // Fills every input field, including the attendance types, which SetupTest only reads.
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Replaces _attendancetypes with a new list of 33 types. AttendanceType splits them three
        /// ways: Attendace for periods opened by an event, Overtime for N1 to N5, and Absence for
        /// whole-day types. The list is not in AttendanceTypeId order.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR is the only type whose BeginEventCode is 0, and 0 is the EventCode of the single
            // entry event. The PR sum test expects 9:59, the same value as the calculated work
            // time.
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 1,Code = "PR",Name = "Praca",ShortName = "",Color = -4207141,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 1,BeginEventCode = 0,PredefinedCode = "PR",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
            // PP has BeginEventCode 16, which is the EventCode of every exit event in
            // SetupEmployee. It is one of the few Period types with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 2,Code = "PP",Name = "Poza pracą",ShortName = "",Color = -1286,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 2,BeginEventCode = 16,PredefinedCode = "PP",ToWorkTime = false,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 3,Code = "WS",Name = "Wyjście służbowe",ShortName = "",Color = -4565549,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 3,BeginEventCode = 17,PredefinedCode = "WS",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
            // SN has IsBreak true and ToWorkTime true.
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 4,Code = "SN",Name = "Śniadanie",ShortName = "",Color = -10496,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 4,BeginEventCode = 18,PredefinedCode = "SN",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = true,AttendanceType = AdditionalsType.Attendace});
            // PO is also a break, but unlike SN it has ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 5,Code = "PO",Name = "Przerwa obiadowa",ShortName = "",Color = -2448096,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 5,BeginEventCode = 19,PredefinedCode = "PO",ToWorkTime = false,Holiday = false,ToLeaveAllowance = false,IsBreak = true,AttendanceType = AdditionalsType.Attendace});
            // ZP opens on event id 11 with code 25; no event in this fixture carries that code.
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 6,Code = "ZP",Name = "Zwolnienie się pracownika",ShortName = "",Color = -38476,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 11,BeginEventCode = 25,PredefinedCode = "ZP",ToWorkTime = false,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 7,Code = "DYZ",Name = "Dyżur",ShortName = "",Color = -6987,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 12,BeginEventCode = 26,PredefinedCode = "DYZ",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 8,Code = "WSZ",Name = "Wyjście służbowe z automatycznym zamknięciem",ShortName = "",Color = -2252579,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 18,BeginEventCode = 150,PredefinedCode = "WSZ",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 9,Code = "US1",Name = "Użytkownika1",ShortName = "",Color = -11861886,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 13,BeginEventCode = 101,PredefinedCode = "US1",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
            // US2 is the third type with IsBreak true. The other user types US1 and US3 to US5 are
            // not breaks, even though US5's Name begins the same way as some break names.
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 10,Code = "US2",Name = "Przerwa na karmienie",ShortName = "",Color = -989556,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 14,BeginEventCode = 102,PredefinedCode = "US2",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = true,AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 11,Code = "US3",Name = "Użytkownika3",ShortName = "",Color = -3851,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 15,BeginEventCode = 103,PredefinedCode = "US3",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 12,Code = "US4",Name = "Użytkownika4",ShortName = "",Color = -1015680,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 16,BeginEventCode = 104,PredefinedCode = "US4",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 13,Code = "US5",Name = "Przerwa ",ShortName = "",Color = -329006,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 17,BeginEventCode = 105,PredefinedCode = "US5",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
           
            // PNP and P15 use AttendanceTypeId 31 and 32 but are placed before the overtime
            // entries numbered 26 to 30.
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 31,Code = "PNP",Name = "Przerwa na papierosa",ShortName = "",Color = -5658199,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 22,BeginEventCode = 36,PredefinedCode = "PNP",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 32,Code = "P15",Name = "Przerwa do 15 min",ShortName = "",Color = -4684277,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 23,BeginEventCode = 37,PredefinedCode = "P15",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
            
            // N1 to N5 are the only Overtime types. Their event codes 20 to 24 match no event
            // here, and each of their sums is expected to be zero.
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 26,Code = "N1",Name = "Nadgodziny 50%",ShortName = "",Color = -657931,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 6,BeginEventCode = 20,PredefinedCode = "N1",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 27,Code = "N2",Name = "Nadgodziny 100%",ShortName = "",Color = -1842205,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 7,BeginEventCode = 21,PredefinedCode = "N2",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 28,Code = "N3",Name = "Nadgodziny 3",ShortName = "",Color = -3618616,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 8,BeginEventCode = 22,PredefinedCode = "N3",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 29,Code = "N4",Name = "Nadgodziny 4",ShortName = "",Color = -9605779,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 9,BeginEventCode = 23,PredefinedCode = "N4",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 30,Code = "N5",Name = "Nadgodziny 5",ShortName = "",Color = -5526613,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 10,BeginEventCode = 24,PredefinedCode = "N5",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Overtime});

            // From here on PeriodType is Day, and BeginEventId and BeginEventCode are both -1, a
            // value no event in this fixture carries. NN and UB are the only day types with
            // ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 14,Code = "NN",Name = "Nieobecność nieusprawiedliwiona",ShortName = "",Color = -16777216,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "NN",ToWorkTime = false,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 15,Code = "NU",Name = "Nieobecność usprawiedliwiona",ShortName = "",Color = -1468806,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "NU",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 16,Code = "DE",Name = "Delegacja",ShortName = "",Color = -12042869,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "DE",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            // ONC and the leave types from UW to UO have Holiday true; the other day types here
            // have Holiday false.
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 17,Code = "ONC",Name = "Opieka nad członkiem rodziny",ShortName = "",Color = -3308225,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "ONC",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 18,Code = "KR",Name = "Krwiodastwo",ShortName = "",Color = -16777216,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "KR",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 19,Code = "UW",Name = "Urlop wypoczynkowy",ShortName = "",Color = -12799119,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "UW",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 20,Code = "UWZ",Name = "Urlop na żądanie",ShortName = "",Color = -8355840,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "UWZ",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 21,Code = "UM",Name = "Urlop macierzyński",ShortName = "",Color = -14634326,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "UM",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 22,Code = "UT",Name = "Urlop tacierzyński",ShortName = "",Color = -10510688,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "UT",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 23,Code = "UWY",Name = "Urlop wychowawczy",ShortName = "",Color = -13676721,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "UWY",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 24,Code = "UB",Name = "Urlop bezpłatny",ShortName = "",Color = -16713062,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "UB",ToWorkTime = false,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 25,Code = "UO",Name = "Urlop okolicznościowy",ShortName = "",Color = -6632142,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "UO",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            // CH is the only day type added after the leave types; its AttendanceTypeId 33 is the
            // highest in the list.
            _attendancetypes.Add(new TaAttendancePeriod{ AttendanceTypeId = 33,Code = "CH",Name = "Zwolnienie chorobowe",ShortName = "",Color = -5103070,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "CH",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
        }
        
    
        /// <summary>
        /// Rebuilds every input field with new objects and then calls setupAttendanceTypes. It must
        /// run before SetupTest, which only copies these fields into the period.
        /// </summary>
        private void SetupEmployee()
        {
            // Both bounds are midnight of the same day; the clock events all fall inside that day.
            _fromDateTime = new DateTime(2013, 1, 2, 0, 0, 0, 0);
            _toDateTime = new DateTime(2013, 1, 2, 0, 0, 0, 0);            
                       
            // EmploymentDate and DismissDate are DateTime.MinValue. Calendar starts with an empty
            // CalendarDays list, which receives the single day definition built below.
            _employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Testowy",
                FirstName = "Jan",               
                Calendar = new TaCalendar { CalendarId = 0, CalendarName = "Kalendarz_001",CalendarYear  = 2013, CalendarDays = new List<TaCalendarWorkDayDef>()},              
                Groupid = 2,
                EmploymentDate= DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // All clock values in this definition share one fixed day, and only their time of day
            // matters. The day window runs 05:00–17:00, work runs 07:00–15:00 (8 hours, equal to
            // WorkHoursNorm) and night runs 22:00–06:00. Begin precision is enabled with 30 and
            // margin 5, while end precision is disabled. Overtimes, Breaks and Shifts are empty
            // lists.
            TaCalendarWorkDayDef calendar = new TaCalendarWorkDayDef
                            {
                                WorkDayDate = new DateTime(2013, 1, 2, 0, 0, 0, 0),
                                DayDefinitionId = 2968,
                                Code = "DR7",
                                Name = "Dzień roboczy 7-15",
                                ColorCode = -12490271,
                                WorkDayType = TaWorkDayType.WorkDay,
                                WorkingTimeType = TaWorkingTimeType.Fixed,
                                DayDefBegin = new DateTime(2000, 1, 1, 5, 0, 0, 0),
                                DayDefEnd = new DateTime(2000, 1, 1, 17, 0, 0, 0),
                                StartWork = new DateTime(2000, 1, 1, 7, 0, 0, 0),
                                EndWork = new DateTime(2000, 1, 1, 15, 0, 0, 0),
                                TimeForExit = 0,
                                LaterExitTime = new DateTime(2000, 1, 1, 17, 0, 0, 0),
                                EarlierEntryTime = new DateTime(2000, 1, 1, 5, 0, 0, 0),
                                OvertimeCalcType = 1,
                                WorkHoursNorm = new TimeSpan(8, 0, 0),
                                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0, 0),
                                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0, 0),
                                NumberOfShifts = 0,
                                BegFirstShiftDate = new DateTime(2013, 1, 2, 0, 0, 0, 0),
                                BegEndWorkHour = new DateTime(2000, 1, 1, 5, 0, 0, 0),
                                BeginWorkPrecisionEnabled = true,
                                EndWorkPrecisionEnabled = false,
                                BeginWorkPresision = 30,
                                EndWorkPrecision = 30,
                                BeginWorkMargin = 5,
                                EndWorkMargin = 3,
                                DelayAfterTime = DateTime.MinValue,
                                EarlierExitBeforeTime = DateTime.MinValue,
                                SunAndHolidayCountBegin = new DateTime(2013, 1, 2, 5, 0, 0, 0),
                                Breaks = new List<TaAttendanceInterval>(),
                                Overtimes = new List<TaAttendanceInterval>(),
                                Shifts = new List<TaAttendanceInterval>(),
                                ListNormativeMinConstraints = new List<TaConstraint>(),
                                ListNormativeMaxConstraints = new List<TaConstraint>()                                
                            };
            // Adds the definition to the employee's own calendar, and the period reaches it
            // through Employee.Calendar.
            _employee.Calendar.CalendarDays.Add(calendar);
                       
            // Fills _attendancetypes only; it does not depend on the calendar built above.
            setupAttendanceTypes();

            // Five events, four of them exits with EventCode 16. The list is not in time order:
            // after the entry come exits at 15:20:40, 17:21, 17:01 and 16:59.
            _events = new List<TaEvent>();
            // This is the only entry, at 06:51:30, which is 8.5 minutes before StartWork 07:00;
            // its EventCode 0 matches PR's BeginEventCode.
            _events.Add(new TaEvent {EventID = 8,AnEmployee = _employee,EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "1", Address = 1, Name = "Wejście Biuro",IsActive = false,AttypeId = 0,IpAddress = "",IpPort = 0},EventDate = new DateTime(2013, 1, 2, 6, 51, 30, 0),IsDeleted = false,TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście",Predefined = true}});
            // This 15:20:40 exit has IsDeleted true and is the only deleted event. It is after
            // EndWork 15:00 but well before the later exits.
            _events.Add(new TaEvent {EventID = 30,AnEmployee = _employee,EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "2",Address = 2,Name = "Wyjście Biuro",IsActive = false,AttypeId = 0,IpAddress = "",IpPort = 0},EventDate = new DateTime(2013, 1, 2, 15, 20, 40, 0),IsDeleted = true,TaType = new TaEventType {EventTypeId = 2,EventCode = 16,EventName = "Wyjście",Predefined = true}});
            // The 17:21 and 17:01 exits fall after the 17:00 DayDefEnd and LaterExitTime. The
            // 16:59 exit is the only non-deleted exit before that limit.
            _events.Add(new TaEvent {EventID = 756,AnEmployee = _employee,EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "8",Address = 8,Name = "Terminal RCP Wyjściowy",IsActive = false,AttypeId = 0,IpAddress = "",IpPort = 0},EventDate = new DateTime(2013, 1, 2, 17, 21, 0, 0),IsDeleted = false,TaType = new TaEventType {EventTypeId = 2,EventCode = 16,EventName = "Wyjście",Predefined = true}});
            // Controller 7 is used by both the 17:01 and 16:59 events. Each of them has the exit
            // event type with EventCode 16, the same as the other exits.
            _events.Add(new TaEvent {EventID = 757,AnEmployee = _employee,EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "7",Address = 7,Name = "Terminal RCP Wejściowy",IsActive = false,AttypeId = 0,IpAddress = "",IpPort = 0},EventDate = new DateTime(2013, 1, 2, 17, 1, 0, 0),IsDeleted = false,TaType = new TaEventType {EventTypeId = 2,EventCode = 16,EventName = "Wyjście",Predefined = true}});
            // The 16:59 exit is the one every non-zero expected value lines up with: 16:59 minus
            // 07:00 is 9:59, and 16:59 minus 06:51 is 10:08.
            _events.Add(new TaEvent {EventID = 758,AnEmployee = _employee,EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "7", Address = 7, Name = "Terminal RCP Wejściowy",IsActive = false,AttypeId = 0,IpAddress = "",IpPort = 0},EventDate = new DateTime(2013, 1, 2, 16, 59, 0, 0),IsDeleted = false,TaType = new TaEventType {EventTypeId = 2,EventCode = 16,EventName = "Wyjście",Predefined = true}});

            // The absence, holiday and pair lists are new and empty on every call, so nothing
            // accumulates across tests.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

      
        /// <summary>
        /// Expects a calculated work time of 9:59, which equals the span from StartWork 07:00 to
        /// the 16:59 exit. It is not counted from the 06:51:30 entry.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsWorkTimeOK()
        {
            //arrange          
            SetupEmployee();
            // SetupTest must follow SetupEmployee, because it copies the fields that SetupEmployee
            // has just rebuilt.
            SetupTest();
            //act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // WorkHistory is read from the same engine instance right after CalculateWorkResults
            // has run for this period.
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // GetCalcTimePeriod supplies the value compared with 9:59; the total-time test reads
            // GetTimePeriod instead.
            TimeSpan calcTime = workHistory.GetCalcTimePeriod();
            //assert
            Assert.AreEqual(new System.TimeSpan(9, 59, 0), calcTime);

        }


        /// <summary>
        /// Expects a total time of 10:08, which equals 06:51 to 16:59 with the entry's 30 seconds
        /// dropped. That is 9 minutes more than the calculated work time, the same as the gap
        /// between 06:51 and StartWork 07:00.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsTotalTimeOK()
        {
            //arrange
            SetupEmployee();
            // The same two setup steps run again, so this test gets new input objects regardless
            // of which test ran before.
            SetupTest();
            //act          
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // The history read here follows this test's own CalculateWorkResults call on the
            // shared engine.
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // GetTimePeriod supplies the total compared with 10:08, unlike GetCalcTimePeriod in
            // the work-time test.
            TimeSpan workTime = workHistory.GetTimePeriod();
            //assert
            Assert.AreEqual(new System.TimeSpan(10, 8, 0), workTime);

        }

       /// <summary>
       /// Expects the "PR" sum to equal the 9:59 calculated work time. PR is the type whose
       /// BeginEventCode matches the entry's EventCode 0, and no other type accrues time in this
       /// scenario's expected values.
       /// </summary>
       [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsWorkTimeAttendanceOK()
        {
           
            //arrange          
            SetupEmployee();
            SetupTest();
            //act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // "PR" is the Code of AttendanceTypeId 1 in setupAttendanceTypes.
            TimeSpan workTimeAttendance = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new System.TimeSpan(9, 59, 0), workTimeAttendance);
        }


       /// <summary>
       /// Expects zero night time. Every event lies between 06:51:30 and 17:21, outside the
       /// 22:00–06:00 night window of the day definition.
       /// </summary>
       [Test]
       public void HerbertGerstner2013_01_02_2013_01_02IsNightTimeOK()
       {
           //arrange          
           SetupEmployee();
           SetupTest();
           //act          
           CalculationEngine.CalculateWorkResults(WorkPeriod);
           TaWorkHistory workHistory = CalculationEngine.WorkHistory();
           // GetNightTime supplies the value compared with zero.
           TimeSpan nightTime = workHistory.GetNightTime();
            Assert.AreEqual(new System.TimeSpan(0, 0, 0), nightTime);
       }

       /// <summary>
       /// Expects a zero overtime sum, although the 9:59 work time exceeds the 8:00 WorkHoursNorm
       /// by 1:59. The day's Overtimes list is empty and OvertimeCalcType is 1.
       /// </summary>
       [Test]
       public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeOK()
       {
           //arrange
           SetupEmployee();
           SetupTest();
           //act         
           CalculationEngine.CalculateWorkResults(WorkPeriod);
           TaWorkHistory workHistory = CalculationEngine.WorkHistory();
           // GetOvertimesSum gives one total, and the N1 to N5 tests below check each overtime
           // code's share separately.
           TimeSpan overtime = workHistory.GetOvertimesSum();
            //assert
            Assert.AreEqual(new System.TimeSpan(0, 0, 0), overtime);
        }


       /// <summary>
       /// Expects zero for N1, which matches the zero total that GetOvertimesSum is expected to
       /// return.
       /// </summary>
       [Test]
       public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN1OK()
       {
           //arrange          
           SetupEmployee();
           SetupTest();
           //act
           CalculationEngine.CalculateWorkResults(WorkPeriod);
           TaWorkHistory workHistory = CalculationEngine.WorkHistory();
           // "N1" is the Code of AttendanceTypeId 26, whose AttendanceType is Overtime.
           TimeSpan overtime = workHistory.GetAttendanceSumCalcTimePeriod("N1");
           Assert.AreEqual(new System.TimeSpan(0, 0, 0), overtime);
       }

       /// <summary>
       /// Expects zero for N2; like every N code, its BeginEventCode (21) matches no event in this
       /// fixture.
       /// </summary>
       [Test]
       public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN2OK()
       {
           //arrange          
           SetupEmployee();
           SetupTest();
           //act
           CalculationEngine.CalculateWorkResults(WorkPeriod);
           TaWorkHistory workHistory = CalculationEngine.WorkHistory();
           // "N2" is the Code of AttendanceTypeId 27.
           TimeSpan overtime = workHistory.GetAttendanceSumCalcTimePeriod("N2");           
           Assert.AreEqual(new System.TimeSpan(0, 0, 0), overtime);
       }

       /// <summary>
       /// Expects zero for N3, whose BeginEventCode is 22.
       /// </summary>
       [Test]
       public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN3OK()
       {
           //arrange
           SetupEmployee();
           SetupTest();
           //act
           CalculationEngine.CalculateWorkResults(WorkPeriod);
           TaWorkHistory workHistory = CalculationEngine.WorkHistory();
           // "N3" is the Code of AttendanceTypeId 28.
           TimeSpan overtime = workHistory.GetAttendanceSumCalcTimePeriod("N3");
           //assert
           Assert.AreEqual(new System.TimeSpan(0, 0, 0), overtime);
       }

       /// <summary>
       /// Expects zero for N4, whose BeginEventCode is 23.
       /// </summary>
       [Test]
       public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN4OK()
       {
           //arrange
           SetupEmployee();
           SetupTest();
           //act
           CalculationEngine.CalculateWorkResults(WorkPeriod);
           TaWorkHistory workHistory = CalculationEngine.WorkHistory();

           // "N4" is the Code of AttendanceTypeId 29.
           TimeSpan overtime = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            //assert
            Assert.AreEqual(new System.TimeSpan(0, 0, 0), overtime);
       }

       /// <summary>
       /// Expects zero for N5, the last of the five Overtime types; its BeginEventCode is 24.
       /// </summary>
       [Test]
       public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN5OK()
       {
           //arrange      
           SetupEmployee();
           SetupTest();
           //act          
           CalculationEngine.CalculateWorkResults(WorkPeriod);
           TaWorkHistory workHistory = CalculationEngine.WorkHistory();
           // "N5" is the Code of AttendanceTypeId 30.
           TimeSpan overtime = workHistory.GetAttendanceSumCalcTimePeriod("N5");
           //assert
           Assert.AreEqual(new System.TimeSpan(0, 0, 0), overtime);
       }

       /// <summary>
       /// Expects zero Sunday and holiday time. The day's WorkDayType is WorkDay and the holiday
       /// list is empty, even though SunAndHolidayCountBegin is set to 05:00 on the test day.
       /// </summary>
       [Test]
       public void HerbertGerstner2013_01_02_2013_01_02IsSunAndholidayOK()
       {
           //arrange
           SetupEmployee();
           SetupTest();
           //act
           CalculationEngine.CalculateWorkResults(WorkPeriod);
           TaWorkHistory workHistory = CalculationEngine.WorkHistory();
           // GetSunAndHolidays supplies the value compared with zero.
           TimeSpan sunAndHolidayCount = workHistory.GetSunAndHolidays();
           Assert.AreEqual(new System.TimeSpan(0, 0, 0), sunAndHolidayCount);
       }

       /// <summary>
       /// Expects zero delays. The only entry, at 06:51:30, comes before StartWork 07:00, and
       /// DelayAfterTime is DateTime.MinValue.
       /// </summary>
       [Test]
       public void HerbertGerstner2013_01_02_2013_01_02IsDelaysOK()
       {
           //arrange   
           SetupEmployee();
           SetupTest();
           //act        
           CalculationEngine.CalculateWorkResults(WorkPeriod);
           TaWorkHistory workHistory = CalculationEngine.WorkHistory();
           // GetDelays supplies the value compared with zero.
           TimeSpan delaysCount = workHistory.GetDelays();
           Assert.AreEqual(new System.TimeSpan(0, 0, 0), delaysCount);
       }

       /// <summary>
       /// Expects zero earlier exits. Every exit, including the deleted one at 15:20:40, is after
       /// EndWork 15:00, and EarlierExitBeforeTime is DateTime.MinValue.
       /// </summary>
       [Test]
       public void HerbertGerstner2013_01_02_2013_01_02IsEarlierExitsOK()
       {
           //arrange
           SetupEmployee();
           SetupTest();
           //act           
           CalculationEngine.CalculateWorkResults(WorkPeriod);
           TaWorkHistory workHistory = CalculationEngine.WorkHistory();
           // GetEarlierExits supplies the value compared with zero.
           TimeSpan earlierExits = workHistory.GetEarlierExits();
           Assert.AreEqual(new System.TimeSpan(0, 0, 0), earlierExits);
       }

    }
}
