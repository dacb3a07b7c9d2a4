/*
 * Runs one calculation engine over a single work day with a fixed 7:00–15:00 schedule and checks
 * each total the engine reports. SetupEmployee fills the fields: an employee whose calendar holds
 * that one day, a list of attendance types, an entry at 7:29:10, an exit at 15:27:10, and empty
 * absence, holiday and pair lists. SetupTest then packs those fields into WorkPeriod, so it must
 * run second. Each test makes that pair of calls, runs CalculateWorkResults on WorkPeriod, reads
 * WorkHistory from the engine and compares one TimeSpan with an expected value.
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
    /// Every test builds its input from scratch before calculating. The one engine created in the
    /// constructor can therefore be reused across tests without one test's data reaching another.
    /// </summary>
    [TestFixture]
    public class T005_Staly
    {
        /// <summary>
        /// The single employee the period is calculated for. Its calendar also carries the day
        /// definition that sets the schedule being tested.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// First day of the tested range, set by SetupEmployee. SetupTest moves it back one day
        /// when it builds WorkPeriod.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Last day of the tested range. It equals _fromDateTime here, so the test covers one day.
        /// SetupTest moves it forward one day.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Left empty by SetupEmployee, so no date in the period is a holiday. That fits the zero
        /// Sunday and holiday total expected below.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// The raw clock events (one entry, one exit). The engine turns them into attendance
        /// periods.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Empty, so no absence overlaps the worked day.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// The catalogue of attendance types the engine can choose from. Entries are matched to
        /// events through BeginEventId and BeginEventCode.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Empty list of attendance type pairs, given to the period as is.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Created once in the constructor and shared by every test in the fixture. Each test runs
        /// CalculateWorkResults again before it reads any result.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// The input of the current calculation. SetupTest rebuilds it from the fields on every
        /// call.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Binds the fixture to the engine implementation under test. Every test calls the engine
        /// only through ICalculationEngine.
        /// </summary>
        public T005_Staly()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Reads every field, so SetupEmployee must have run first. Otherwise Employee and the
        /// lists would be null and the dates would be DateTime.MinValue, where AddDays(-1) would
        /// throw.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The period is widened by one day on each side: 2013-01-10 to 2013-01-10 becomes
            // 2013-01-09 00:00 to 2013-01-11 00:00. An event near midnight would therefore still
            // fall inside the range. The lists are handed over by reference, not copied.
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
        /// Makes the same two calls, in the same required order, that each test below makes inline.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Rebuilds the list on each call, so calling it again replaces the catalogue rather than
        /// adding duplicates. Rows marked Period are opened by an event whose id and code match
        /// BeginEventId and BeginEventCode. Rows marked Day use -1 for both, so no event opens
        /// them.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR has BeginEventId 1 and BeginEventCode 0. These equal EventTypeId 1 and EventCode
            // 0 of the entry event below, so the entry starts a PR period. PR counts toward work
            // time, which is why the PR total expected below matches the work time.
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});
            // PP has BeginEventId 2 and BeginEventCode 16. These equal the type of the exit event
            // below, so the exit starts a PP period, and PP has ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});
            // IsBreak is true here, on PO and on US2, and false on every other Period row.
            // ToWorkTime differs among them: SN and US2 count toward work time, PO does not.
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, BeginEventCode = 19, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 6, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, BeginEventCode = 25, PredefinedCode = "ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 7, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, BeginEventCode = 26, PredefinedCode = "DYZ", ToWorkTime = true , Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 8, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -2252579, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, BeginEventCode = 150, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 9, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, BeginEventCode = 101, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 10, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, BeginEventCode = 102, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 11, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, BeginEventCode = 103, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 12, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, BeginEventCode = 104, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 13, Code = "US5", Name = "Przerwa ", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, BeginEventCode = 105, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});
            // N1 to N5 are the only rows typed AdditionalsType.Overtime. The overtime tests query
            // them by Code, and each is expected to total zero for this day.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType= AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            // From here down the rows are AdditionalsType.Absence with PeriodType Day. Since
            // _absences is empty, none of these should appear in the results.
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 14, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 15, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = -1468806, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 16, Code = "DE", Name = "Delegacja", ShortName = "", Color = -12042869, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 17, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = -3308225, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 18, Code = "KR", Name = "Krwiodastwo", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "KR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 19, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = -12799119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 20, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = -8355840, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 21, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = -14634326, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UM", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 22, Code = "UT", Name = "Urlop tacierzyński", ShortName = "", Color = -10510688, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UT", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 23, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = -13676721, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWY", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 24, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = -16713062, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UB", ToWorkTime = false, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 25, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = -6632142, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UO", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 33, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence});
        }

        private void SetupEmployee()
        {
            // From and to are the same midnight, so the range is the single day 2013-01-10. That
            // date is a Thursday, which fits the zero total expected for Sundays and holidays.
            _fromDateTime = new DateTime(2013, 1, 10, 0, 0, 0);
            _toDateTime = new DateTime(2013, 1, 10, 0, 0, 0);

            // The calendar starts with an empty day list. Its only day is added after the day
            // definition is built. EmploymentDate and DismissDate are both DateTime.MinValue.
            _employee = new TaEmployee()
                            {
                                EmployeeId = 1,
                                EmployeeTaid = "003",
                                LastName = "Testowy",
                                FirstName = "Adam",
                                Calendar = new TaCalendar()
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
            // Defines a fixed workday from 7:00 to 15:00 with an 8 hour norm and a day window of
            // 5:00–17:00. Night time runs from 22:00 to 6:00, so it wraps past midnight. Begin and
            // end precision are disabled. The times of day are held on 2000-01-01, while
            // WorkDayDate carries the real date.
            var dayDef1_2013_01_10 = new TaCalendarWorkDayDef()
                                         {
                                             WorkDayDate = new DateTime(2013, 1, 10, 0, 0, 0),
                                             DayDefinitionId = 2264,
                                             Code = "DR7",
                                             Name = "Dzień roboczy 7-15",
                                             ColorCode = -12490271,
                                             WorkDayType = TaWorkDayType.WorkDay,
                                             WorkingTimeType = TaWorkingTimeType.Fixed,
                                             DayDefBegin = new DateTime(2000, 01, 01, 5, 0, 0),
                                             DayDefEnd = new DateTime(2000, 01, 01, 17, 00, 0),
                                             StartWork = new DateTime(2000, 01, 01, 7, 0, 0),
                                             EndWork = new DateTime(2000, 01, 01, 15, 00, 0),
                                             TimeForExit = 0,
                                             LaterExitTime = DateTime.MinValue,
                                             EarlierEntryTime = DateTime.MinValue,
                                             OvertimeCalcType = 0,
                                             WorkHoursNorm = new TimeSpan(8, 0, 0),
                                             NightTimeBegin = new DateTime(2000, 01, 01, 22, 0, 0),
                                             NightTimeEnd = new DateTime(2000, 01, 01, 6, 0, 0),
                                             NumberOfShifts = 0,
                                             BegFirstShiftDate = new DateTime(2013, 1, 10, 0, 0, 0),
                                             BegEndWorkHour = new DateTime(2000, 01, 01, 0, 0, 0),
                                             BeginWorkPrecisionEnabled = false,
                                             EndWorkPrecisionEnabled = false,
                                             BeginWorkPresision = 30,
                                             EndWorkPrecision = 30,
                                             BeginWorkMargin = 5,
                                             EndWorkMargin = 3,
                                             DelayAfterTime = new DateTime(2000, 01, 01, 7, 0, 0),
                                             EarlierExitBeforeTime = DateTime.MinValue,
                                             SunAndHolidayCountBegin = new DateTime(2013, 1, 10, 5, 0, 0),
                                             Breaks = new List<TaAttendanceInterval>(),
                                             Overtimes = new List<TaAttendanceInterval>(),
                                             Shifts = new List<TaAttendanceInterval>(),
                                             ListNormativeMinConstraints = new List<TaConstraint>(),
                                             ListNormativeMaxConstraints = new List<TaConstraint>()
                                         };

            // This is the only calendar day. WorkPeriod also spans 2013-01-09 and 2013-01-11,
            // which therefore have no day definition.
            _employee.Calendar.CalendarDays.Add(dayDef1_2013_01_10);

            // Called here so the catalogue exists before SetupTest reads _attendancetypes. Code
            // that calls SetupTest alone depends on this line having run.
            setupAttendanceTypes();

            // The event list is rebuilt on each call, so repeated setup does not stack events.
            _events = new List<TaEvent>();
            // Entry at 7:29:10 with event type id 1 and code 0, which matches the PR row. It is 29
            // minutes 10 seconds after StartWork and DelayAfterTime (7:00), and that agrees with
            // the 0:29 delay expected below.
            _events.Add(new TaEvent(){EventID = 3,AnEmployee = _employee,EventController = new TaControlPoint{ControlPointId = 0,ControlPointTaid = "3",Address = 3,Name = "Wejście Biuro",IsActive = false,AttypeId = 0,IpAddress = "",IpPort = 0},EventDate = new DateTime(2013, 1, 10, 7, 29, 10),IsDeleted = false,TaType = new TaEventType{EventTypeId = 1,EventCode = 0,EventName = "Wejście",Predefined = true}});
            // Exit at 15:27:10 with event type id 2 and code 16, which matches the PP row. It is
            // 27 minutes after EndWork (15:00), so no earlier exit is expected.
            _events.Add(new TaEvent(){EventID = 4,AnEmployee = _employee,EventController = new TaControlPoint{ControlPointId = 0,ControlPointTaid = "4",Address = 4,Name = "Wyjście Biuro",IsActive = false,AttypeId = 0,IpAddress = "",IpPort = 0},EventDate = new DateTime(2013, 1, 10, 15, 27, 10),IsDeleted = false,TaType = new TaEventType{EventTypeId = 2,EventCode = 16,EventName = "Wyjście",Predefined = true}});

            // These three lists are created empty rather than left null, so the period carries
            // empty collections.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Checks the calculated work time. The expected 7:31 is 15:00 minus 7:29: counting starts
        /// at the entry minute and stops at the scheduled end. The 27 minutes after 15:00 are
        /// therefore not included.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_10_2013_01_10IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var calcTime = workHistory.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(7,31,0),calcTime);

        }

        /// <summary>
        /// Checks the total present time, without clipping to the schedule. From 7:29:10 to
        /// 15:27:10 is exactly 7:58. Compared with the 7:31 work time, the difference is the 27
        /// minutes after 15:00.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_10_2013_01_10IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var calcTime = workHistory.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(7, 58, 0), calcTime);
        }

        /// <summary>
        /// Checks the sum for the PR attendance type alone. It is expected to equal the calculated
        /// work time of 7:31, since the entry opens PR and lasts until the exit.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_10_2013_01_10IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var calcTime = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(7, 31, 0), calcTime);
        }

        /// <summary>
        /// Checks night time. The stay from 7:29 to 15:27 does not touch the 22:00–6:00 night
        /// window, so zero is expected.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_10_2013_01_10IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var calcTime = workHistory.GetNightTime();
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTime);
        }

        /// <summary>
        /// Checks the overall overtime sum. The day definition has OvertimeCalcType 0 and an empty
        /// Overtimes list, and despite the 27 minutes past 15:00 the expected result is zero.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_10_2013_01_10IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var calcTime = workHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTime);
        }

        /// <summary>
        /// Checks the N1 sum, looked up by its Code. It is expected to be zero like the overall
        /// overtime sum.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_10_2013_01_10IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var calcTime = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTime);
        }

        /// <summary>
        /// Checks the N2 sum, expected to be zero for this day.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_10_2013_01_10IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var calcTime = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTime);
        }

        /// <summary>
        /// Checks the N3 sum, expected to be zero for this day.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_10_2013_01_10IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var calcTime = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTime);
        }

        /// <summary>
        /// Checks the N4 sum, expected to be zero for this day.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_10_2013_01_10IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var calcTime = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTime);
        }

        /// <summary>
        /// Checks the N5 sum, expected to be zero for this day.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_10_2013_01_10IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var calcTime = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTime);
        }

        /// <summary>
        /// Checks Sunday and holiday time. The day is a Thursday and _holidays is empty, so zero is
        /// expected.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_10_2013_01_10IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var calcTime = workHistory.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTime);
        }

        /// <summary>
        /// Checks delays. StartWork and DelayAfterTime are both 7:00 and the entry is at 7:29:10.
        /// The expected 0:29 counts whole minutes and drops the 10 seconds, even though
        /// BeginWorkMargin is 5 minutes.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_10_2013_01_10IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var calcTime = workHistory.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 29, 0), calcTime);
        }

        /// <summary>
        /// Checks earlier exits. The exit at 15:27:10 is after EndWork at 15:00, so zero is
        /// expected.
        /// </summary>
        [Test]
        public void BrandenMckay2013_01_10_2013_01_10IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var calcTime = workHistory.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTime);
        }
    }
}
