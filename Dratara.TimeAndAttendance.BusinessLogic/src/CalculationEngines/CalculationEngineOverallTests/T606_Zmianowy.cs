/*
 * Runs a single shifted workday through the calculation engine and checks the totals it reports.
 * SetupEmployee builds every input from scratch: one employee whose calendar holds a three-shift
 * workday on 2015-01-14, the attendance types, two gate events (entry and exit), and empty
 * absence, holiday and pairing lists. SetupTest then packs those fields into a TaWorkPeriod. Each
 * test calls SetupEmployee, then SetupTest, then CalculateWorkResults, and reads one figure from
 * WorkHistory(). Because every test rebuilds its inputs first, no test depends on another's data
 * or on the order the tests run in.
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
    /// Test data for one employee on one day: entry at 05:54:20 and exit at 13:21:20 on a day with
    /// shifts at 06–14, 14–22 and 22–06. Every test checks one figure from the same calculation.
    /// </summary>
    [TestFixture]
    public class T606_Zmianowy
    {
        #region Properties

        /// <summary>
        /// Created once in the constructor and reused by every test in this fixture instance, so
        /// each test runs CalculateWorkResults again before it reads WorkHistory().
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Rebuilt by SetupTest. It reads the private fields below, so it is only meaningful after
        /// SetupEmployee has filled them.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        #endregion

        // Fields.
        private TaEmployee _employee;
        /// <summary>
        /// First day of the tested range. SetupTest widens it by one day before giving it to the
        /// engine.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Last day of the tested range. It is the same date as _fromDateTime, so the test covers a
        /// single day, which SetupTest pads by one day on each side.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Left empty by SetupEmployee, so no public holidays fall in the tested range.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// The raw entry and exit events that the engine pairs into attendance periods.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Left empty, so the day contains only event-driven attendance and no absences.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// The attendance-type catalogue. The engine receives it through
        /// WorkPeriod.AttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left empty, so no attendance-type pairings are configured for this run.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Creates the engine only. All input data is built by SetupEmployee and SetupTest, which
        /// the tests call themselves.
        /// </summary>
        public T606_Zmianowy()
         {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Assembles WorkPeriod from the fields. SetupEmployee must run first: otherwise the
        /// employee and lists are null and both dates are DateTime.MinValue, and AddDays(-1) on
        /// MinValue throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                // Lets throw away previous 
                WorkPeriod = null;
            }
            
            // The window is padded by a day on each side: with from and to both 2015-01-14 00:00,
            // the engine sees 2015-01-13 00:00 to 2015-01-15 00:00. The lists are assigned
            // directly, so WorkPeriod refers to the same list objects as the fields.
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
        /// Calls SetupEmployee and then SetupTest, the order SetupTest needs. The tests make the
        /// same two calls inline.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            
            SetupTest();
        }

        /// <summary>
        /// Fills _attendancetypes with 33 types. Types with PeriodType.Period name the event that
        /// starts them through BeginEventId and BeginEventCode. Types with PeriodType.Day use -1
        /// for both, so no event starts them. AttendanceType groups the entries as attendance,
        /// overtime (N1–N5) or absence.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // The test's entry event (EventTypeId 1, EventCode 0) matches PR's BeginEventId 1 and
            // BeginEventCode 0. The exit event (EventTypeId 2, EventCode 16) matches PP's 2 and
            // 16. The "PR" and "N1"–"N5" codes are the ones the tests later pass to
            // GetAttendanceSumCalcTimePeriod.
            _attendancetypes = new List<TaAttendancePeriod>{
new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace },
new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace },
new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace },
new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace },
new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, BeginEventCode = 19, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace },
new TaAttendancePeriod { AttendanceTypeId = 6, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, BeginEventCode = 25, PredefinedCode = "ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace },
new TaAttendancePeriod { AttendanceTypeId = 7, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, BeginEventCode = 26, PredefinedCode = "DYZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,AttendanceType = AdditionalsType.Attendace },
new TaAttendancePeriod { AttendanceTypeId = 8, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -2252579, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, BeginEventCode = 150, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,AttendanceType = AdditionalsType.Attendace },
new TaAttendancePeriod { AttendanceTypeId = 9, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, BeginEventCode = 101, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,AttendanceType = AdditionalsType.Attendace },
new TaAttendancePeriod { AttendanceTypeId = 10, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, BeginEventCode = 102, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true,AttendanceType = AdditionalsType.Attendace },
new TaAttendancePeriod { AttendanceTypeId = 11, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, BeginEventCode = 103, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,AttendanceType = AdditionalsType.Attendace },
new TaAttendancePeriod { AttendanceTypeId = 12, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, BeginEventCode = 104, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,AttendanceType = AdditionalsType.Attendace },
new TaAttendancePeriod { AttendanceTypeId = 13, Code = "US5", Name = "Przerwa ", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, BeginEventCode = 105, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,AttendanceType = AdditionalsType.Attendace },
new TaAttendancePeriod { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,AttendanceType = AdditionalsType.Attendace },
new TaAttendancePeriod { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,AttendanceType = AdditionalsType.Attendace },
new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime },
new TaAttendancePeriod { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime },
new TaAttendancePeriod { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime },
new TaAttendancePeriod { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime },
new TaAttendancePeriod { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime },
new TaAttendancePeriod { AttendanceTypeId = 14, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence },
new TaAttendancePeriod { AttendanceTypeId = 15, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = -1468806, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence },
new TaAttendancePeriod { AttendanceTypeId = 16, Code = "DE", Name = "Delegacja", ShortName = "", Color = -12042869, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence },
new TaAttendancePeriod { AttendanceTypeId = 17, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = -3308225, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence },
new TaAttendancePeriod { AttendanceTypeId = 18, Code = "KR", Name = "Krwiodastwo", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "KR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence },
new TaAttendancePeriod { AttendanceTypeId = 19, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = -12799119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence },
new TaAttendancePeriod { AttendanceTypeId = 20, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = -8355840, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence },
new TaAttendancePeriod { AttendanceTypeId = 21, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = -14634326, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UM", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence },
new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UT", Name = "Urlop tacierzyński", ShortName = "", Color = -10510688, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UT", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence },
new TaAttendancePeriod { AttendanceTypeId = 23, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = -13676721, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWY", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence },
new TaAttendancePeriod { AttendanceTypeId = 24, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = -16713062, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UB", ToWorkTime = false, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence },
new TaAttendancePeriod { AttendanceTypeId = 25, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = -6632142, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UO", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence },
new TaAttendancePeriod { AttendanceTypeId = 33, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence }

                        };

        }
        // 606
        private void SetupEmployee()
        {
            // From and to are the same midnight, so the range is the single day 2015-01-14.
            // SetupTest extends it by a day on each side.
            _fromDateTime = new DateTime(2015, 1, 14, 0, 0, 0);
            _toDateTime = new DateTime(2015, 1, 14, 0, 0, 0);
            // Employment starts on 2015-01-01, before the tested day. DismissDate is
            // DateTime.MinValue. The calendar begins with an empty CalendarDays list, which the
            // workday below is added to.
            _employee = new TaEmployee
                {
                    EmployeeId = 3,
                    EmployeeTaid = "004",
                    LastName = "Testowy",
                    FirstName = "Jan",
                    Calendar = new TaCalendar {CalendarId = 0, CalendarName = "Kalendarz_001", CalendarYear = 2015,CalendarDays=new List<TaCalendarWorkDayDef>()},
                    Groupid = 3,
                    EmploymentDate = new DateTime(2015, 1, 1, 11, 18, 17),
                    DismissDate = DateTime.MinValue
                };

            // A shifted workday with an 8-hour norm. StartWork, EndWork and the night-time bounds
            // carry only times of day on placeholder dates in 2000. EndWork falls one calendar day
            // after StartWork, which gives a 24-hour span. NightTimeEnd (06:00) is earlier than
            // NightTimeBegin (22:00), so the night window runs across midnight. Begin precision is
            // on, with 30 and a margin of 5; end precision is off. The Breaks, Overtimes and
            // constraint lists are left empty.
            var workday = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 1, 14, 0, 0, 0),
                DayDefinitionId = 2855,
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
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 3,
                BegFirstShiftDate = new DateTime(2015, 1, 14, 6, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 25,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 1, 14, 6, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()

            };
            // First shift, 06:00–14:00 on 2015-01-14. It is the only shift that overlaps the
            // employee's events at 05:54:20 and 13:21:20.
            workday.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 14, 6, 0, 0), EndInterval = new DateTime(2015, 1, 14, 14, 0, 0), AttendanceType = null, Trim = false });
            workday.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 14, 14, 0, 0), EndInterval = new DateTime(2015, 1, 14, 22, 0, 0), AttendanceType = null, Trim = false });
            // Third shift, 22:00 to 06:00 the next day. It ends after the padded period end of
            // 2015-01-15 00:00.
            workday.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 14, 22, 0, 0), EndInterval = new DateTime(2015, 1, 15, 6, 0, 0), AttendanceType = null, Trim = false });

            // The engine reaches the workday through WorkPeriod.Employee.Calendar, so the day must
            // be added before SetupTest runs.
            _employee.Calendar.CalendarDays.Add(workday);

            // Rebuilt on every SetupEmployee call, so each test gets fresh attendance-type
            // objects.
            setupAttendanceTypes();

 
            // Events.
            _events = new List<TaEvent>{
new TaEvent { EventID = 229, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 14, 5, 54, 20), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true } },
new TaEvent { EventID = 242, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 14, 13, 21, 20), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } }

                        };

            // Empty. Nothing on 2015-01-14 is booked as an absence.
            _absences = new List<TAAbsence>{
 

                        };

            // Holidays.
            _holidays = new List<TaHoliday>{

                        };

            // Empty. No attendance-type pairing rules are supplied.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>
                {

                };

        }
  


        /// <summary>
        /// The expected 7:21 equals the time from the 06:00 shift start to the 13:21:20 exit with
        /// the 20 seconds dropped. The 5 minutes 40 seconds before 06:00 are not in this figure.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            // Must run before WorkHistory(). The engine instance is shared by the fixture, so this
            // call replaces any results from an earlier test.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // WorkHistory() exposes the results of the last CalculateWorkResults call. Every test
            // below reads exactly one value from it.
            var config = CalculationEngine.WorkHistory();
            TimeSpan val = config.GetCalcTimePeriod();
            // Calculated work time for the day. See the test comment above for how 7:21 arises.
            Assert.AreEqual(new TimeSpan(7, 21, 0), val);
        }

        /// <summary>
        /// Checks the raw span between the events: 13:21:20 − 05:54:20 = 7:27:00 exactly, so the
        /// time before the shift start counts here.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var config = CalculationEngine.WorkHistory();
            TimeSpan val = config.GetTimePeriod();
            // 7:27 is 6 minutes more than the calculated work time. The difference is the time
            // from 05:54:20 to 06:00 plus the 20 seconds after 13:21.
            Assert.AreEqual(new TimeSpan(7, 27, 0), val);
        }

        /// <summary>
        /// Checks the total booked under attendance type "PR", the type the entry event starts. It
        /// is expected to equal the whole calculated work time, 7:21, so no other attendance type
        /// receives work time.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var config = CalculationEngine.WorkHistory();
            TimeSpan val = config.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(7, 21, 0), val);
        }
        /// <summary>
        /// The night window is 22:00–06:00. Zero is expected even though 05:54:20–06:00 lies inside
        /// that window, which agrees with work counting from 06:00.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var config = CalculationEngine.WorkHistory();
            TimeSpan val = config.GetNightTime();
            // Expected to be zero night time.
            Assert.AreEqual(new TimeSpan(0, 0, 0), val);
        }
        /// <summary>
        /// Work time of 7:21 is below the 8-hour WorkHoursNorm, so the summed overtime is expected
        /// to be zero.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var config = CalculationEngine.WorkHistory();
            // Sum over all overtime kinds. The five tests below check each overtime code on its
            // own.
            TimeSpan val = config.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 0, 0), val);
        }

        /// <summary>
        /// Overtime type N1 must stay empty, since the day falls short of its norm.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var config = CalculationEngine.WorkHistory();
            // "N1" matches the Code/PredefinedCode of attendance type 26 in _attendancetypes.
            TimeSpan val = config.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), val);
        }

        /// <summary>
        /// Overtime type N2 must stay empty for the same reason.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var config = CalculationEngine.WorkHistory();
            TimeSpan val = config.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), val);
        }

        /// <summary>
        /// Overtime type N3 must stay empty.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var config = CalculationEngine.WorkHistory();
            TimeSpan val = config.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), val);
        }

        /// <summary>
        /// Overtime type N4 must stay empty.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var config = CalculationEngine.WorkHistory();
            TimeSpan val = config.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), val);
        }

        /// <summary>
        /// Overtime type N5 must stay empty.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var config = CalculationEngine.WorkHistory();
            TimeSpan val = config.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), val);
        }
        /// <summary>
        /// No holidays are supplied and 2015-01-14 is a Wednesday, so no Sunday or holiday time is
        /// expected. The workday's SunAndHolidayCountBegin is 06:00 that day.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var config = CalculationEngine.WorkHistory();
            TimeSpan val = config.GetSunAndHolidays();
            // Expected to be zero Sunday-and-holiday time.
            Assert.AreEqual(new TimeSpan(0, 0, 0), val);
        }

        /// <summary>
        /// The entry at 05:54:20 comes before the 06:00 shift start, so no delay is expected.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var config = CalculationEngine.WorkHistory();
            TimeSpan val = config.GetDelays();
            // Expected to be zero delay.
            Assert.AreEqual(new TimeSpan(0, 0, 0), val);
        }

        /// <summary>
        /// Expects zero earlier exits, with the exit at 13:21:20. End precision is disabled on this
        /// workday.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var config = CalculationEngine.WorkHistory();
            TimeSpan val = config.GetEarlierExits();
            // Expected to be zero earlier exits.
            Assert.AreEqual(new TimeSpan(0, 0, 0), val);
        }
 
    }
}
