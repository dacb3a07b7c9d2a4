/*
 * Runs a time-and-attendance calculation engine over one employee's shift-work day and checks the
 * totals it reports. SetupEmployee builds the employee, one calendar day with three eight-hour
 * shifts, the attendance-type catalogue and five punch events. SetupTest then wraps those fields
 * in a TaWorkPeriod that is one day wider on each side. Every test rebuilds that data, passes the
 * period to CalculateWorkResults, reads the engine's WorkHistory and asserts a single figure from
 * it. The fields are shared state that SetupEmployee writes and SetupTest reads, so the two must
 * run in that order.
 */
using System;
using System.Collections.Generic; 
using NUnit.Framework; 
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine; 
 

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit by default builds one instance of this class per fixture, so the fields and the engine
    /// below are shared by all tests. Each test rebuilds the input lists itself instead of relying
    /// on a setup attribute.
    /// </summary>
    [TestFixture]
    public class T608_Zmianowy
    {
        /// <summary>
        /// Employee whose calendar and events make up the whole input; SetupEmployee assigns it and
        /// also stores it on every event as AnEmployee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the day under test (27 Jan 2015, 00:00); SetupTest moves it back one day when
        /// it builds the period.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the day under test (28 Jan 2015, 00:00); SetupTest moves it forward one day, so
        /// the period ends at 29 Jan 00:00.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Stays empty in every test, so no date in the period is treated as a public holiday.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Raw punch events; SetupEmployee replaces this list on each call, so one test's data
        /// never leaks into the next.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Stays empty in every test; no absence is recorded for the period.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance and absence kinds that setupAttendanceTypes fills; tests look up
        /// totals by its Code values.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Stays empty in every test; the engine receives it as an empty list, not null.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs; 
       

        /// <summary>
        /// Created once in the constructor and reused by every test in the fixture. Each test reads
        /// WorkHistory straight after its own CalculateWorkResults call.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Input handed to the engine; SetupTest reassigns it on each call, so it only holds data
        /// once SetupEmployee has run.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// The concrete engine is chosen here and not per test, so the same engine object serves
        /// every test in the fixture.
        /// </summary>
        public T608_Zmianowy()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Copies the current field values into a new TaWorkPeriod. It must run after
        /// SetupEmployee, or the employee and the lists would still be null.
        /// </summary>
        private void SetupTest()
        {
            if(WorkPeriod != null)
                WorkPeriod = null;
            // The period runs from 26 Jan 00:00 to 29 Jan 00:00, which contains the whole night
            // shift that crosses midnight and the events on 28 Jan.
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
        /// Runs the two setup steps in their required order; the tests call the same pair directly.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();  
        }


        /// <summary>
        /// Builds the catalogue of period and day kinds. Codes are unique within the list, and the
        /// per-code assertions in the tests depend on that.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on each call, so calling SetupEmployee again does not duplicate entries.
            _attendancetypes = new List<TaAttendancePeriod>(); 
            // PR's BeginEventId 1 and BeginEventCode 0 are the same pair that the entry events
            // below carry in EventTypeId and EventCode. GetAttendanceSumCalcTimePeriod("PR") reads
            // this code.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // PP's BeginEventId 2 and BeginEventCode 16 are the same pair that the exit events
            // carry. ToWorkTime is false, unlike PR.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // Break kinds are marked by IsBreak, which this entry and the PO and US2 entries set
            // to true. The remaining Period entries use it as false.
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
            // The five entries from N1 to N5 are the only ones of kind Overtime. Their codes are
            // the ones the per-code overtime tests query.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            // Entries from here to the end are Day kinds of kind Absence. BeginEventId and
            // BeginEventCode are -1, and no event in the list carries that pair.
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
            // Ids are not in ascending order (33 here, after 25), so nothing may rely on an
            // entry's position matching its AttendanceTypeId.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });

        }

        /// <summary>
        /// Sets the date range, the employee with a one-day calendar, the attendance catalogue and
        /// the event, absence, holiday and pair lists. It must run before SetupTest.
        /// </summary>
        private void SetupEmployee()
        {
            // _fromDateTime and _toDateTime cover a single calendar day; the shifts themselves
            // reach 28 Jan 06:00.
            _fromDateTime = new DateTime(2015, 01, 27);
            _toDateTime = new DateTime(2015, 01, 28);

            // DismissDate is DateTime.MinValue and EmploymentDate falls before the period, so the
            // employment dates frame the whole tested range.
            _employee = new TaEmployee
            {
                EmployeeId = 3,
                EmployeeTaid = "004",
                LastName = "Kowalski",
                FirstName = "Jan",
                Calendar = new TaCalendar
                {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 3,
                EmploymentDate = new DateTime(2015, 1, 1, 11, 18, 17),
                DismissDate = DateTime.MinValue,



            };
            // Shifted day with three shifts and an eight-hour norm. The night window runs from
            // 22:00 to 06:00, so its end time is earlier than its start. BegFirstShiftDate and
            // SunAndHolidayCountBegin both equal the first shift's 06:00 start. Begin precision is
            // on (30, margin 5); end precision is off. Breaks and Overtimes stay empty.
            TaCalendarWorkDayDef ataCalendarWorkDayDef = new TaCalendarWorkDayDef
            {WorkDayDate = new DateTime(2015, 1, 27, 0, 0, 0), DayDefinitionId = 2868, Code = "DR1", Name = "Dzień roboczy 3 zmiany", ColorCode = -7876870, WorkDayType = TaWorkDayType.WorkDay, WorkingTimeType = TaWorkingTimeType.Shifted, DayDefBegin = DateTime.MinValue, DayDefEnd = DateTime.MinValue, StartWork = new DateTime(2000, 1, 1, 0, 0, 0), EndWork = new DateTime(2000, 1, 2, 0, 0, 0), TimeForExit = 0, LaterExitTime = DateTime.MinValue, EarlierEntryTime = DateTime.MinValue, OvertimeCalcType = 0, WorkHoursNorm = new TimeSpan(8, 0, 0), NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0), NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0), NumberOfShifts = 3, BegFirstShiftDate = new DateTime(2015, 1, 27, 6, 0, 0), BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0), BeginWorkPrecisionEnabled = true, EndWorkPrecisionEnabled = false, BeginWorkPresision = 30, EndWorkPrecision = 30, BeginWorkMargin = 5, EndWorkMargin = 25, DelayAfterTime = DateTime.MinValue, EarlierExitBeforeTime = DateTime.MinValue, SunAndHolidayCountBegin = new DateTime(2015, 1, 27, 6, 0, 0), Breaks = new List<TaAttendanceInterval>(), Overtimes = new List<TaAttendanceInterval>(), Shifts = new List<TaAttendanceInterval>(), ListNormativeMinConstraints = new List<TaConstraint>(), ListNormativeMaxConstraints = new List<TaConstraint>() };
            // The three shifts meet end to start with no gaps: 06:00–14:00, 14:00–22:00 and
            // 22:00–06:00 the next day.
            ataCalendarWorkDayDef.Shifts.Add(new TaAttendanceInterval {AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 27, 6, 0, 0), EndInterval = new DateTime(2015, 1, 27, 14, 0, 0), AttendanceType = null, Trim = false});
            ataCalendarWorkDayDef.Shifts.Add(new TaAttendanceInterval {AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 27, 14, 0, 0), EndInterval = new DateTime(2015, 1, 27, 22, 0, 0), AttendanceType = null, Trim = false});
            // This night shift crosses midnight into 28 Jan, which is why the period and the
            // events run past _toDateTime.
            ataCalendarWorkDayDef.Shifts.Add(new TaAttendanceInterval {AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 27, 22, 0, 0), EndInterval = new DateTime(2015, 1, 28, 6, 0, 0), AttendanceType = null, Trim = false});

            
            // The calendar has only this one day; 28 Jan has no day definition of its own.
            _employee.Calendar.CalendarDays.Add(ataCalendarWorkDayDef);
            // Fills the catalogue before the events, although the events do not reference the
            // catalogue objects directly.
            setupAttendanceTypes(); 
            // Order of events: exit at 07:21:10 on 27 Jan with no entry before it, entry at
            // 21:50:10, entry at 05:41:20 on 28 Jan, exit at 06:23:00, and an exit at 14:01:20
            // flagged IsDeleted. The expected totals in the tests match spans that end at
            // 06:23:00, not at the deleted exit.
            _events = new List<TaEvent>
            {
               new TaEvent {EventID=546,AnEmployee = _employee, EventController=new TaControlPoint(){ControlPointId=0,ControlPointTaid="4",Address=4,Name="Wyjście Produkcja",IsActive=false,AttypeId=0,IpAddress="",IpPort=0,},EventDate=new DateTime(2015,1,27,7,21,10),IsDeleted=false,TaType=new TaEventType(){EventTypeId=2,EventCode=16,EventName="Wyjście",Predefined=true}} , 
new TaEvent {EventID=562,AnEmployee = _employee, EventController=new TaControlPoint(){ControlPointId=0,ControlPointTaid="3",Address=3,Name="Wejście Produkcja",IsActive=false,AttypeId=0,IpAddress="",IpPort=0,},EventDate=new DateTime(2015,1,27,21,50,10),IsDeleted=false,TaType=new TaEventType(){EventTypeId=1,EventCode=0,EventName="Wejście",Predefined=true}} , 
new TaEvent {EventID=564,AnEmployee = _employee, EventController=new TaControlPoint(){ControlPointId=0,ControlPointTaid="3",Address=3,Name="Wejście Produkcja",IsActive=false,AttypeId=0,IpAddress="",IpPort=0,},EventDate=new DateTime(2015,1,28,5,41,20),IsDeleted=false,TaType=new TaEventType(){EventTypeId=1,EventCode=0,EventName="Wejście",Predefined=true}} , 
new TaEvent {EventID=571,AnEmployee = _employee, EventController=new TaControlPoint(){ControlPointId=0,ControlPointTaid="4",Address=4,Name="Wyjście Produkcja",IsActive=false,AttypeId=0,IpAddress="",IpPort=0,},EventDate=new DateTime(2015,1,28,6,23,0),IsDeleted=false,TaType=new TaEventType(){EventTypeId=2,EventCode=16,EventName="Wyjście",Predefined=true}} , 
new TaEvent {EventID=582,AnEmployee = _employee, EventController=new TaControlPoint(){ControlPointId=0,ControlPointTaid="4",Address=4,Name="Wyjście Produkcja",IsActive=false,AttypeId=0,IpAddress="",IpPort=0,},EventDate=new DateTime(2015,1,28,14,1,20),IsDeleted=true,TaType=new TaEventType(){EventTypeId=2,EventCode=16,EventName="Wyjście",Predefined=true}} };
            // Fresh empty lists on each call; the engine gets empty collections, not null.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// The date in each test name differs from the data, which always covers 27–28 Jan 2015.
        /// Each test rebuilds the input and runs its own calculation.
        /// </summary>
        [Test] 
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeOK()
        {
           SetupEmployee();
           SetupTest(); 
            // Runs the whole calculation; WorkHistory is read only after it, so its results come
            // from this call.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan calctime = workHistory.GetCalcTimePeriod();  
            // 8:23 equals the span from the 22:00 start of the night shift to the 06:23:00 exit.
            // The 21:50:10 entry comes earlier, so the ten minutes before 22:00 are not part of
            // this figure.
            Assert.AreEqual(new TimeSpan(8,23,0), calctime);       
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest(); 
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan time = workHistory.GetTimePeriod();
            // 8:33 is the span 21:50:10 to 06:23:00 (8 h 32 min 50 s) taken to whole minutes, ten
            // minutes more than the calculated time in the test above.
            Assert.AreEqual(new TimeSpan(8, 33, 0), time);   
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan worktime = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            // Same 8:23 as the calculated time, so the PR code alone accounts for all calculated
            // time in this case.
            Assert.AreEqual(new TimeSpan(8, 23, 0), worktime);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan time = workHistory.GetNightTime();
            // 8:00 is the full 22:00–06:00 night window configured on the day, all of which lies
            // inside the 21:50:10–06:23:00 presence.
            Assert.AreEqual(new TimeSpan(8, 0, 0), time);
        }      

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan time = workHistory.GetOvertimesSum();
            // Zero even though 06:23 is past the 06:00 shift end; the day's Overtimes list is
            // empty.
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan time = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            // N1 to N5 are the Overtime entries in the catalogue; each of the five tests expects
            // zero for its code, consistent with the zero overall sum above.
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan time = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan time = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan time = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan time = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            // Last of the per-code overtime checks; it uses the same input as the four before it.
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan time = workHistory.GetSunAndHolidays();
            // Zero: the holiday list is empty, and 27–28 Jan 2015 fall on a Tuesday and a
            // Wednesday.
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsDelaysOK()
        {
            SetupEmployee();
            SetupTest(); 
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan time = workHistory.GetDelays();
            // Zero: the 21:50:10 entry comes before the 22:00 start of the night shift.
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan time = workHistory.GetEarlierExits();
            // Zero: the 06:23:00 exit comes after the 06:00 end of the night shift.
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }


       
    }
}
