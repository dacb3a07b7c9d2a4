/*
 * Sets up one employee with a single flexible-time calendar day, a full table of attendance types
 * and two clock events (an entry and an exit). It then runs the calculation engine over them and
 * checks the figures the engine reports. SetupEmployee fills the private fields, SetupTest copies
 * them into a fresh WorkPeriod, and each test calls both in that order before calling
 * CalculateWorkResults and then WorkHistory. Every test builds the same input, so the tests differ
 * only in which total they read from the work history and which value they expect.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit fixture whose tests share the constructor-built engine. Each test rebuilds all input
    /// data itself, so tests do not depend on the order in which they run.
    /// </summary>
    [TestFixture]
    public class T305_Nienormowany
    {        

        /// <summary>
        /// The fields from here to the attendance-type pairs hold the input scenario. SetupEmployee
        /// assigns them and SetupTest reads them, so SetupTest sees null values if SetupEmployee
        /// has not run first.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start day of the calculated range. SetupTest moves it back one day before handing it to
        /// the engine.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End day of the calculated range. It equals the start day here, so only one calendar day
        /// is under test, and SetupTest moves it forward one day.
        /// </summary>
        private DateTime _toDateTime;
        
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Created once in the constructor. By default NUnit runs all tests of a fixture on one
        /// instance, so this engine object is reused and each test must call CalculateWorkResults
        /// before reading WorkHistory.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Rebuilt by every SetupTest call from the current field values. This is the only object
        /// passed to CalculateWorkResults.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        public T305_Nienormowany()
        {
            // The concrete engine under test. Swapping this type runs the same scenario and
            // expectations against another ICalculationEngine implementation.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }  
      
        /// <summary>
        /// Builds the WorkPeriod from the fields. It must run after SetupEmployee, because it only
        /// copies references to the employee, lists and dates that method created.
        /// </summary>
        private void SetupTest()
        {
            // Any earlier period is dropped, so each call yields a new WorkPeriod object rather
            // than an edited one.
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }

            // The range handed to the engine is wider than the tested day. With from and to both
            // at midnight of the same day, it runs from midnight the day before to midnight the
            // day after, 48 hours. That span covers the day definition, which runs from 05:00 to
            // 05:00 of the following day.
            WorkPeriod = new TaWorkPeriod
            {
                Employee = _employee,
                /// ... należy zapewnić zakres wymagany przez przepisy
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
        /// Runs the same two setup steps, in the same required order, that each test calls
        /// directly.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Fills the attendance-type table that the engine receives through
        /// WorkPeriod.AttendanceTypes. Entries combine a code, flags for counting toward work time,
        /// holiday and break, and an AdditionalsType grouping.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on each call, so repeated setups do not accumulate duplicate types.
            _attendancetypes = new List<TaAttendancePeriod>();

            // PR has BeginEventCode 0 and ToWorkTime true. The entry event built in SetupEmployee
            // carries EventCode 0, and the PR attendance test expects the whole worked span under
            // this code.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // PP has BeginEventCode 16, the same code as the exit event, and is the only Period
            // entry here with ToWorkTime false and IsBreak false besides ZP.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // Of the break types, SN and US2 count toward work time while PO does not, since
            // IsBreak and ToWorkTime are set independently.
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
            // Ids are not in list order: 31 and 32 appear before 26 to 30, and 33 is last.
            // Anything matching types must go by AttendanceTypeId or Code, not by position.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // N1 to N5 form the Overtime group. The five overtime tests read each code separately
            // and expect zero for all of them.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            // From here on the entries are whole-day absences. They have PeriodType Day,
            // BeginEventId and BeginEventCode of -1 (no clock event starts them) and
            // AttendanceType Absence.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = -1468806, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "DE", Name = "Delegacja", ShortName = "", Color = -12042869, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            // Among the absences, Holiday is true for ONC and the UW, UWZ, UM, UT, UWY, UB and UO
            // entries. UB is the only one with Holiday true and ToWorkTime false.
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
        /// Builds the employee, the calendar day, the attendance types, the two clock events and
        /// empty absence, holiday and pair lists. SetupTest then reads all of these.
        /// </summary>
        private void SetupEmployee()
        {
            // dzien 16-17 Stycznia
            _fromDateTime = new DateTime(2015, 01, 16, 00, 00, 00);
            // Equal to the start value, so the scenario covers exactly one calendar day before
            // SetupTest widens it.
            _toDateTime = new DateTime(2015, 01, 16, 00, 00, 00);

            // EmploymentDate and DismissDate are DateTime.MinValue. The calendar starts with an
            // empty day list that receives the single day definition below.
            _employee = new TaEmployee
            {
                EmployeeId = 10,
                EmployeeTaid = "001",
                LastName = "Nowak",
                FirstName = "Jan",
                Calendar = new TaCalendar
                {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 7
                ,
                EmploymentDate = DateTime.MinValue
                ,
                DismissDate = DateTime.MinValue
            };

            // Day definition for the tested date: a work day with WorkingTimeType Flexible and an
            // 8-hour WorkHoursNorm. Its times sit on a fixed base date. The day window runs 05:00
            // to 05:00 of the next base day, and work is allowed from midnight to midnight, a full
            // 24 hours.
            var w32_016 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 01, 16, 00, 00, 00)
                , DayDefinitionId = 2857
                , Code = "NI2"
                , Name = "Nienormowany2"
                , ColorCode = -16727872
                , WorkDayType = TaWorkDayType.WorkDay
                , WorkingTimeType = TaWorkingTimeType.Flexible
                , DayDefBegin = new DateTime(2000, 01, 01, 05, 00, 00)
                , DayDefEnd = new DateTime(2000, 01, 02, 05, 00, 00)
                , StartWork = new DateTime(2000, 01, 01, 00, 00, 00)
                , EndWork = new DateTime(2000, 01, 02, 00, 00, 00)
                , TimeForExit = 10
                , LaterExitTime = DateTime.MinValue
                , EarlierEntryTime = DateTime.MinValue
                , OvertimeCalcType = 0
                , WorkHoursNorm = new TimeSpan(8, 0, 0)
                , NightTimeBegin = new DateTime(2000, 01, 01, 22, 00, 00)
                , NightTimeEnd = new DateTime(2000, 01, 01, 06, 00, 00)
                , NumberOfShifts = 0
                , BegFirstShiftDate = new DateTime(2015, 01, 16, 00, 00, 00)
                , BegEndWorkHour = new DateTime(2000, 01, 01, 05, 00, 00)
                , BeginWorkPrecisionEnabled = false
                , EndWorkPrecisionEnabled = false
                , BeginWorkPresision = 30
                , EndWorkPrecision = 30
                , BeginWorkMargin = 5
                , EndWorkMargin = 5
                , DelayAfterTime = DateTime.MinValue
                , EarlierExitBeforeTime = DateTime.MinValue
                , SunAndHolidayCountBegin = new DateTime(2015, 01, 16, 06, 00, 00)
                , Breaks = new List<TaAttendanceInterval>()
                , Overtimes = new List<TaAttendanceInterval>()
                , Shifts = new List<TaAttendanceInterval>()
                , ListNormativeMinConstraints = new List<TaConstraint>()
                , ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // The calendar holds only this one day, so the engine has no definition for the
            // neighbouring days covered by the widened range.
            _employee.Calendar.CalendarDays.Add(w32_016);

            // Must run before the events and work period are built, so that _attendancetypes is
            // filled when SetupTest copies it.
            setupAttendanceTypes();


            // Only two events follow, one entry and one exit, forming a single worked span.
            _events = new List<TaEvent>();

            // Entry stamp at 05:50:30 with event type id 1 and EventCode 0, the same code PR uses
            // as its BeginEventCode.
            _events.Add(new TaEvent
            {
                EventID = 293
                ,
                AnEmployee = _employee
                ,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0
                    ,
                    ControlPointTaid = "1"
                    ,
                    Address = 1
                    ,
                    Name = "Wejście Biuro"
                    ,
                    IsActive = false
                    ,
                    AttypeId = 0
                    ,
                    IpAddress = ""
                    ,
                    IpPort = 0
                }
                ,
                EventDate = new DateTime(2015, 01, 16, 05, 50, 30)
                ,
                IsDeleted = false
                ,
                TaType = new TaEventType
                {
                    EventTypeId = 1
                    ,
                    EventCode = 0
                    ,
                    EventName = "Wejście"
                    ,
                    Predefined = true
                }
            });

            // Exit stamp at 12:00:40 with event type id 2 and EventCode 16, the same code PP uses.
            // The two stamps are 6 h 10 min 10 s apart, and the tests expect 6 h 10 min with no
            // seconds.
            _events.Add(new TaEvent
            {
                EventID = 305
                ,
                AnEmployee = _employee
                ,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0
                    ,
                    ControlPointTaid = "2"
                    ,
                    Address = 2
                    ,
                    Name = "Wyjście Biuro"
                    ,
                    IsActive = false
                    ,
                    AttypeId = 0
                    ,
                    IpAddress = ""
                    ,
                    IpPort = 0
                }
                ,
                EventDate = new DateTime(2015, 01, 16, 12, 00, 40)
                ,
                IsDeleted = false
                ,
                TaType = new TaEventType
                {
                    EventTypeId = 2
                    ,
                    EventCode = 16
                    ,
                    EventName = "Wyjście"
                    ,
                    Predefined = true
                }
            });

            // Absences, holidays and attendance-type pairs are empty lists rather than null. No
            // absence or holiday affects the day, and the Sunday-and-holiday test expects zero.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }


        /// <summary>
        /// Checks the calculated work time. Entry 05:50:30 and exit 12:00:40 give an expected 6 h
        /// 10 min.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsWorkTimeOK()
        {
            // Called in every test so each run starts from freshly built objects, whatever earlier
            // tests did with the shared engine.
            SetupEmployee();
            SetupTest();

            // Must precede WorkHistory; the history read on the next line comes from this call.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan timespan = wh.GetCalcTimePeriod();

            Assert.AreEqual(new TimeSpan(6, 10, 00), timespan);
        }

        /// <summary>
        /// Reads GetTimePeriod instead of GetCalcTimePeriod. With one entry and one exit and no
        /// breaks, both are expected to give the same 6 h 10 min.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan timespan = wh.GetTimePeriod();

            Assert.AreEqual(new TimeSpan(6, 10, 00), timespan);
        }

        /// <summary>
        /// Sums only periods recorded under the PR code. Since the single span starts with the
        /// entry event whose code matches PR, all 6 h 10 min is expected there.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan timespan = wh.GetAttendanceSumCalcTimePeriod("PR");

            Assert.AreEqual(new TimeSpan(6, 10, 00), timespan);
        }

        /// <summary>
        /// Expects 10 minutes of night time. Only the start of the span, from 05:50:30 to the 06:00
        /// night end, lies inside the 22:00 to 06:00 window.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan timespan = wh.GetNightTime();

            Assert.AreEqual(new TimeSpan(00, 10, 00), timespan);
        }

        /// <summary>
        /// Expects no overtime in total. The 6 h 10 min worked stays under the 8-hour WorkHoursNorm
        /// of the day definition.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan timespan = wh.GetOvertimesSum();

            Assert.AreEqual(new TimeSpan(00, 00, 00), timespan);
        }


        /// <summary>
        /// This test and the four after it read each overtime code, N1 through N5, separately. Each
        /// must be zero, matching the zero total above.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan timespan = wh.GetAttendanceSumCalcTimePeriod("N1");

            Assert.AreEqual(new TimeSpan(00, 00, 00), timespan);
        }

        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan timespan = wh.GetAttendanceSumCalcTimePeriod("N2");

            Assert.AreEqual(new TimeSpan(00, 00, 00), timespan);
        }

        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan timespan = wh.GetAttendanceSumCalcTimePeriod("N3");

            Assert.AreEqual(new TimeSpan(00, 00, 00), timespan);
        }

        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan timespan = wh.GetAttendanceSumCalcTimePeriod("N4");

            Assert.AreEqual(new TimeSpan(00, 00, 00), timespan);
        }

        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan timespan = wh.GetAttendanceSumCalcTimePeriod("N5");

            Assert.AreEqual(new TimeSpan(00, 00, 00), timespan);
        }

        /// <summary>
        /// Expects zero Sunday and holiday time: the holiday list is empty and the day definition
        /// is an ordinary work day.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan timespan = wh.GetSunAndHolidays();

            Assert.AreEqual(new TimeSpan(00, 00, 00), timespan);
        }

        /// <summary>
        /// Expects no delays. The day is Flexible with work allowed from midnight, DelayAfterTime
        /// is DateTime.MinValue and begin precision is off.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan timespan = wh.GetDelays();

            Assert.AreEqual(new TimeSpan(00, 00, 00), timespan);
        }

        /// <summary>
        /// Expects no earlier exits. The exit at 12:00:40 is before the midnight EndWork, yet the
        /// flexible day with EarlierExitBeforeTime at DateTime.MinValue is expected to record none.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan timespan = wh.GetEarlierExits();

            Assert.AreEqual(new TimeSpan(00, 00, 00), timespan);
        }
        
    }

}
