/*
 * Runs the attendance calculation engine over one fixed 7:00–15:00 workday for a single employee,
 * and each test asserts one computed total: work time, presence, regular work, night time,
 * overtime and its categories, Sunday/holiday time, delays or early exits. Each test first calls
 * SetupEmployee, which fills the private fields and calls setupAttendanceTypes. It then calls
 * SetupTest, which wraps those fields in a TaWorkPeriod, passes that period to
 * CalculateWorkResults and reads the results back through WorkHistory. The fields and WorkPeriod
 * are instance state that every test overwrites before use. The engine object is created once in
 * the constructor and reused by every test run on that instance.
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
    /// Checks one fixed-shift workday for one employee. Every test rebuilds the data, runs the
    /// engine and compares one total. The expected values all follow from the badge events set up
    /// in SetupEmployee.
    /// </summary>
    [NUnit.Framework.TestFixture]
    public class T029_Staly
    {
        #region Private PRoperties

        /// <summary>
        /// Built in SetupEmployee. Every event's AnEmployee points to this same instance, and its
        /// Calendar holds the only day definition the engine receives.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Midnight of the tested day, because the constructor call passes no time of day.
        /// SetupTest moves it back one day before handing it on.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Equal to _fromDateTime. SetupTest adds one day to it, so the period given to the engine
        /// runs from midnight of the previous day to midnight of the next, 48 hours in all.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Set only to an empty list. The zero Sunday/holiday expectation depends on it staying
        /// empty.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Holds both deleted and live badge events, not in time order. The engine receives this
        /// list exactly as built.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Set only to an empty list, so the absence types registered in _attendancetypes have no
        /// absence records here.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Holds every TaAttendancePeriod that is passed to the engine. The test getters later name
        /// entries by their Code strings, such as "PR" or "N1".
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Set only to an empty list, so no pairing between attendance types is configured for this
        /// day.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        #endregion

        #region Public Properties
        /// <summary>
        /// Public and settable, so another ICalculationEngine can be assigned before a test runs.
        /// Every test calls CalculateWorkResults and then WorkHistory on whatever instance is held
        /// here.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Replaced by SetupTest in every test. It holds references to the field lists, not copies,
        /// so later changes to those lists are visible through it.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        #endregion
  
        #region Constructor

        /// <summary>
        /// NUnit creates the fixture through this parameterless constructor and by default reuses
        /// that one instance for all tests in the class, so the engine assigned below is shared
        /// across them.
        /// </summary>
        public T029_Staly()
        {
            // Created once per fixture instance. Nothing in this class resets it between tests.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        #endregion
        #region Private Methods
        /// <summary>
        /// Builds a fresh WorkPeriod from the fields that SetupEmployee fills. Call SetupEmployee
        /// first, or the period is built from null lists and a null employee.
        /// </summary>
        private void SetupTest()
        {
            // Drops any period left by an earlier call before the new one is assigned below.
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }
            // The period starts a day before and ends a day after the tested day. This widens it
            // by one day on each side of the calendar day.
            WorkPeriod = new TaWorkPeriod {  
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
        /// Runs the same two steps as each test, in the same order: the data first, then the period
        /// built from it.
        /// </summary>
        public void InitializaData()
        {

            // Rebuilds the employee, calendar, attendance types and events from scratch, replacing
            // whatever the fields held before.
            SetupEmployee();
      
            // Wraps the freshly built fields. Without the call above, it would wrap nulls on a new
            // instance or an earlier call's lists on a reused one.
            SetupTest();
        }

    
        /// <summary>
        /// Registers the attendance types by code. The tests query them by code: "PR" for regular
        /// work and "N1" to "N5" for overtime. Breakfast "SN" has ToWorkTime true and IsBreak true.
        /// Its break time therefore stays inside the worked total but is kept out of "PR".
        /// </summary>
        private void setupAttendanceTypes()
        {
 
             // A new list on each call, so repeated SetupEmployee calls replace the types instead
             // of adding duplicate codes.
             _attendancetypes = new List<TaAttendancePeriod>();     
             // PR's BeginEventId 1 and BeginEventCode 0 match the TaType of events 4, 6 and 8
             // (EventTypeId 1, EventCode 0), and of deleted event 1.
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1,Code = "PR",Name = "Praca",ShortName = "",Color = -4207141,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 1,BeginEventCode = 0,
PredefinedCode = "PR",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace
});    
             // PP's BeginEventId 2 and BeginEventCode 16 match the TaType of exit event 7 and of
             // deleted event 2. ToWorkTime is false here, unlike PR.
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2,Code = "PP",Name = "Poza pracą",ShortName = "",Color = -1286,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 2,BeginEventCode = 16,
PredefinedCode = "PP",ToWorkTime = false,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace
});    
             // No event below carries begin id 3 or code 17, so nothing in this fixture's data
             // corresponds to this type.
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3,Code = "WS",Name = "Wyjście służbowe",ShortName = "",Color = -4565549,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 3,BeginEventCode = 17,
PredefinedCode = "WS",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace
});    
             // SN's BeginEventId 4 and BeginEventCode 18 match the TaType of events 3 and 5, the
             // two break starts. Its IsBreak and ToWorkTime are both true.
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4,Code = "SN",Name = "Śniadanie",ShortName = "",Color = -10496,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 4,BeginEventCode = 18,
PredefinedCode = "SN",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = true,AttendanceType = AdditionalsType.Attendace
});    
             // Has the same IsBreak value as SN but ToWorkTime false. No event here carries id 5
             // or code 19, so only SN's setting applies to the breaks in this fixture.
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5,Code = "PO",Name = "Przerwa obiadowa",ShortName = "",Color = -2448096,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 5,BeginEventCode = 19,
PredefinedCode = "PO",ToWorkTime = false,Holiday = false,ToLeaveAllowance = false,IsBreak = true,AttendanceType = AdditionalsType.Attendace
});    
             // From here on, BeginEventId no longer follows AttendanceTypeId (6 goes with 11, 7
             // with 12), so the two ids must not be treated as interchangeable.
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6,Code = "ZP",Name = "Zwolnienie się pracownika",ShortName = "",Color = -38476,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 11,BeginEventCode = 25,
PredefinedCode = "ZP",ToWorkTime = false,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace
});    
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7,Code = "DYZ",Name = "Dyżur",ShortName = "",Color = -6987,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 12,BeginEventCode = 26,
PredefinedCode = "DYZ",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace
});    
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8,Code = "WSZ",Name = "Wyjście służbowe z automatycznym zamknięciem",ShortName = "",Color = -2252579,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 18,BeginEventCode = 150,
PredefinedCode = "WSZ",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace
});    
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9,Code = "US1",Name = "Użytkownika1",ShortName = "",Color = -11861886,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 13,BeginEventCode = 101,
PredefinedCode = "US1",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace
});    
             // Has the same ToWorkTime and IsBreak flags as SN, but no event below carries its
             // begin id 14 or code 102.
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10,Code = "US2",Name = "Przerwa na karmienie",ShortName = "",Color = -989556,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 14,BeginEventCode = 102,
PredefinedCode = "US2",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = true,AttendanceType = AdditionalsType.Attendace
});    
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11,Code = "US3",Name = "Użytkownika3",ShortName = "",Color = -3851,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 15,BeginEventCode = 103,
PredefinedCode = "US3",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace
});    
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12,Code = "US4",Name = "Użytkownika4",ShortName = "",Color = -1015680,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 16,BeginEventCode = 104,
PredefinedCode = "US4",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace
});    
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13,Code = "US5",Name = "Przerwa ",ShortName = "",Color = -329006,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 17,BeginEventCode = 105,
PredefinedCode = "US5",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace
});    
             // Ids 31 and 32 are added before ids 26 to 30, so list position does not follow
             // AttendanceTypeId. The tests name types only by Code.
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 31,Code = "PNP",Name = "Przerwa na papierosa",ShortName = "",Color = -5658199,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 22,BeginEventCode = 36,
PredefinedCode = "PNP",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace
});    
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32,Code = "P15",Name = "Przerwa do 15 min",ShortName = "",Color = -4684277,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 23,BeginEventCode = 37,
PredefinedCode = "P15",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace
});    
             // "N1" here is the overtime category the tests read back. The day definition's
             // overtime interval also points to id 26 and code "N1".
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26,Code = "N1",Name = "Nadgodziny 50%",ShortName = "",Color = -657931,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 6,BeginEventCode = 20,
PredefinedCode = "N1",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Overtime
});    
             // N2 to N5 are registered with AdditionalsType.Overtime and begin ids 7 to 10. No
             // event uses these ids or codes 21 to 24, and the day definition has no interval for
             // them.
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27,Code = "N2",Name = "Nadgodziny 100%",ShortName = "",Color = -1842205,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 7,BeginEventCode = 21,
PredefinedCode = "N2",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Overtime
});    
             // Registered, like N2, so that the tests read a known code that is expected to total
             // zero rather than an unregistered one.
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28,Code = "N3",Name = "Nadgodziny 3",ShortName = "",Color = -3618616,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 8,BeginEventCode = 22,
PredefinedCode = "N3",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Overtime
});    
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29,Code = "N4",Name = "Nadgodziny 4",ShortName = "",Color = -9605779,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 9,BeginEventCode = 23,
PredefinedCode = "N4",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Overtime
});    
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30,Code = "N5",Name = "Nadgodziny 5",ShortName = "",Color = -5526613,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 10,BeginEventCode = 24,
PredefinedCode = "N5",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Overtime
});    
             // Absence types from here on use the Day period type with no begin event (-1). No
             // absence is added in this fixture, so none of them affects the expected totals.
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14,Code = "NN",Name = "Nieobecność nieusprawiedliwiona",ShortName = "",Color = -16777216,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,
PredefinedCode = "NN",ToWorkTime = false,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence
});    
             // NU differs from NN only in ToWorkTime (true against false). No absence record uses
             // either type here.
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15,Code = "NU",Name = "Nieobecność usprawiedliwiona",ShortName = "",Color = -1468806,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,
PredefinedCode = "NU",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence
});    
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16,Code = "DE",Name = "Delegacja",ShortName = "",Color = -12042869,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,
PredefinedCode = "DE",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence
});    
             // The first absence type with Holiday set to true. The following leave types UW to
             // UWY have the same flag combination.
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17,Code = "ONC",Name = "Opieka nad członkiem rodziny",ShortName = "",Color = -3308225,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,
PredefinedCode = "ONC",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence
});    
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18,Code = "KR",Name = "Krwiodastwo",ShortName = "",Color = -16777216,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,
PredefinedCode = "KR",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence
});    
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19,Code = "UW",Name = "Urlop wypoczynkowy",ShortName = "",Color = -12799119,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,
PredefinedCode = "UW",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence
});    
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20,Code = "UWZ",Name = "Urlop na żądanie",ShortName = "",Color = -8355840,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,
PredefinedCode = "UWZ",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence
});    
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21,Code = "UM",Name = "Urlop macierzyński",ShortName = "",Color = -14634326,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,
PredefinedCode = "UM",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence
});    
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22,Code = "UT",Name = "Urlop tacierzyński",ShortName = "",Color = -10510688,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,
PredefinedCode = "UT",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence
});    
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23,Code = "UWY",Name = "Urlop wychowawczy",ShortName = "",Color = -13676721,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,
PredefinedCode = "UWY",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence
});    
             // The only absence entry that combines Holiday true with ToWorkTime false.
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24,Code = "UB",Name = "Urlop bezpłatny",ShortName = "",Color = -16713062,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,
PredefinedCode = "UB",ToWorkTime = false,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence
});    
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 25,Code = "UO",Name = "Urlop okolicznościowy",ShortName = "",Color = -6632142,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,
PredefinedCode = "UO",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence
});    
             // CH has the highest id, 33, and is appended last, after the lower-numbered absence
             // types.
             _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33,Code = "CH",Name = "Zwolnienie chorobowe",ShortName = "",Color = -5103070,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,
PredefinedCode = "CH",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence
});    

        }

        /// <summary>
        /// Fills every input for 2013-01-14: one employee, a one-day calendar, the attendance types
        /// and the badge events. Absences, holidays and type pairs are left empty. The holiday list
        /// is empty and the date is a Monday, so the Sunday/holiday total is expected to be zero.
        /// </summary>
        private void SetupEmployee()
        {
            // No time part is given, so this is midnight at the start of the tested day.
            _fromDateTime = new DateTime(2013, 01, 14);
            // Equal to the start. Without the widening in SetupTest, the range passed on would
            // have zero length.
            _toDateTime = new DateTime(2013, 01, 14);
          
            // EmploymentDate and DismissDate are both DateTime.MinValue. The calendar's day list
            // starts empty and only receives the single day definition after that definition is
            // built below. That definition spans 5:00 to 17:00 (DayDefBegin and DayDefEnd), so
            // every event time here, from 6:58:20 to 16:03, falls inside it.
            _employee = new TaEmployee {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Nowak",
                FirstName = "Jan",
                Calendar = new TaCalendar { CalendarId = 0, CalendarName = "Kalendarz_001", CalendarYear = 2013, CalendarDays = new List<TaCalendarWorkDayDef>() },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue

            };
    
            // The day definition uses a fixed 7:00–15:00 shift with an 8-hour norm. Only the time
            // of day of the 2000-01-01 values is meaningful; their date part is a placeholder.
            var day = new TaCalendarWorkDayDef
            {
                 WorkDayDate = new DateTime(2013, 01, 14), 
                DayDefinitionId = 2268, 
                Code = "DR7", 
                Name = "Dzień roboczy 7-15", 
                ColorCode = -12490271, 
                WorkDayType = TaWorkDayType.WorkDay, 
                WorkingTimeType = TaWorkingTimeType.Fixed, 
                DayDefBegin = new DateTime(2000, 01, 01, 05, 00, 00), 
                DayDefEnd = new DateTime(2000, 01, 01, 17, 00, 00), 
                StartWork = new DateTime(2000, 01, 01, 07, 00, 00), 
                EndWork = new DateTime(2000, 01, 01, 15, 00, 00), 
                TimeForExit = 0, 
                LaterExitTime = new DateTime(2000, 01, 01, 17, 00, 00), 
                EarlierEntryTime = new DateTime(2000, 01, 01, 05, 00, 00),  
                OvertimeCalcType = 1, 
                WorkHoursNorm = new TimeSpan(8, 00, 00), 
                NightTimeBegin = new DateTime(2000, 01, 01, 5, 0, 0), 
                NightTimeEnd = new DateTime(2000, 01, 01, 12, 0, 0), 
                NumberOfShifts = 0, 
                BegFirstShiftDate = new DateTime(2013, 01, 14, 00, 00, 00), 
                BegEndWorkHour = new DateTime(2000, 01, 01, 0, 0, 0), 
                BeginWorkPrecisionEnabled = false, 
                EndWorkPrecisionEnabled = true, 
                BeginWorkPresision = 60, 
                EndWorkPrecision = 30, 
                BeginWorkMargin = 1, 
                EndWorkMargin = 1,
                DelayAfterTime = new DateTime(2000, 01, 01, 07, 00, 00), 
                EarlierExitBeforeTime = DateTime.MinValue, 
                SunAndHolidayCountBegin = new DateTime(2013, 01, 14, 05, 00, 00), 
                Breaks = new List<TaAttendanceInterval>(), 
                Overtimes = new List<TaAttendanceInterval>
                            {
                                new TaAttendanceInterval
                                {
                                    // This overtime interval is dated on the tested day and typed
                                    // N1. It is the category the engine is expected to put all 59
                                    // overtime minutes into. N2 to N5 are expected to stay at
                                    // zero.
                                    AttType = TaIntervalType.TaOvertime,
                                    BeginInterval = new DateTime(2013, 01, 14, 8, 0, 0),
                                    EndInterval = new DateTime(2013, 01, 14, 8, 30, 0),
                                    AttendanceType = new TaAttendancePeriod
                                                         {
                                                             AttendanceTypeId = 26,
                                                             Code = "N1",
                                                             Name = "Nadgodziny 1",
                                                             ShortName = "",
                                                             Color = -984833,
                                                             PeriodType = TaAttendancePeriodType.Period,
                                                             BeginEventId = 6,
                                                             PredefinedCode = "N1",
                                                             ToWorkTime = true,
                                                             Holiday = false,
                                                             ToLeaveAllowance = false
                                                         },
                                    Trim = false,
                                }
                            }, 
                Shifts = new List<TaAttendanceInterval>(), 
                ListNormativeMinConstraints = new List<TaConstraint>(), 
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // The calendar holds only this one day. The wider WorkPeriod bounds therefore see no
            // definitions for the days before and after.
            _employee.Calendar.CalendarDays.Add(day);

            // The attendance types are built after the calendar day. The day's N1 overtime
            // interval carries its own TaAttendancePeriod object, not a reference to the N1 entry
            // in this list. The two share id 26, code and predefined code "N1" and begin event id
            // 6, but differ in Name and Color, and the interval's copy leaves BeginEventCode,
            // IsBreak and AttendanceType unset.
            setupAttendanceTypes();

            // Events 1 and 2 are marked IsDeleted. Their times (6:58:20 entry, 15:21:20 exit) must
            // not appear in any expected total. The totals begin at 7:01 and end at 16:03.
            _events = new List<TaEvent>();
            // Events take AnEmployee from _employee, so the employee must exist before this list
            // is built. If this deleted entry were counted, presence from 6:58:20 to 16:03 would
            // come to 9:04:40 instead of the asserted 9:02.
            _events.Add(new TaEvent
            {
                EventID =  1, 
                AnEmployee = _employee, 
                EventController = new TaControlPoint
                                      {
                                          ControlPointId =  0, 
                                          ControlPointTaid = "3", 
                                          Address =  3, 
                                          Name = "Wejście Biuro", 
                                          IsActive = false, 
                                          AttypeId =  0, 
                                          IpAddress = "", 
                                          IpPort =  0
                                      }, 
                EventDate = new DateTime(2013, 01, 14, 06, 58, 20), 
                IsDeleted =  true,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true },                
            
            });
            // If this deleted exit were the day's last, presence from 7:01 to 15:21:20 would come
            // to 8:20:20, so the asserted 9:02 also shows that it is ignored.
            _events.Add(new TaEvent
            {
                EventID =  2, 
                AnEmployee = _employee, 
                EventController = new TaControlPoint
                                      {
                                          ControlPointId =  0, 
                                          ControlPointTaid = "4", 
                                          Address =  4, 
                                          Name = "Wyjście Biuro", 
                                          IsActive = false, 
                                          AttypeId =  0, 
                                          IpAddress = "", 
                                          IpPort =  0
                                      }, 
                EventDate = new DateTime(2013, 01, 14, 15, 21, 20), 
                IsDeleted =  true ,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
            });
            // Two breakfast breaks, 11:00–11:12 and 12:00–12:21, add up to 33 minutes. They are
            // counted in worked time but not in "PR".
            _events.Add(new TaEvent
            {
                EventID =  3, 
                AnEmployee = _employee, 
                EventController = new TaControlPoint
                                      {
                                          ControlPointId =  0, 
                                          ControlPointTaid = "4", 
                                          Address =  4, 
                                          Name = "Wyjście Biuro", 
                                          IsActive = false, 
                                          AttypeId =  0, 
                                          IpAddress = "", 
                                          IpPort =  0
                                      }, 
                EventDate = new DateTime(2013, 01, 14, 11, 00, 00),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 4, EventCode = 18, EventName = "Przerwa śniadaniowa", Predefined = true }
            });
            // An event of the same type as the day's first entry closes the first break. 11:00 to
            // 11:12 gives 12 minutes.
            _events.Add(new TaEvent
            {
                EventID =  4, 
                AnEmployee = _employee, 
                EventController = new TaControlPoint
                                      {
                                          ControlPointId =  0, 
                                          ControlPointTaid = "4", 
                                          Address =  4, 
                                          Name = "Wyjście Biuro", 
                                          IsActive = false, 
                                          AttypeId =  0, 
                                          IpAddress = "", 
                                          IpPort =  0
                                      }, 
                EventDate = new DateTime(2013, 01, 14, 11, 12, 00), 
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true }
            });
            // Uses control point "1", the same one as the 7:01 entry, while the other live events
            // use "3" or "4". The break starts at 12:00, which is also NightTimeEnd, so its 21
            // minutes lie wholly outside the night window.
            _events.Add(new TaEvent
            {
                EventID =  5, 
                AnEmployee = _employee, 
                EventController = new TaControlPoint
                                      {
                                          ControlPointId =  0, 
                                          ControlPointTaid = "1", 
                                          Address =  1, 
                                          Name = "Terminal RCP Wejściowy", 
                                          IsActive = false, 
                                          AttypeId =  0, 
                                          IpAddress = "", 
                                          IpPort =  0
                                      }, 
                EventDate = new DateTime(2013, 01, 14, 12, 00, 00), 
                IsDeleted =  false,
                TaType = new TaEventType { EventTypeId = 4, EventCode = 18, EventName = "Przerwa śniadaniowa", Predefined = true }
            });
            // Closes the second break. 12:00 to 12:21 gives the remaining 21 of the 33 break
            // minutes.
            _events.Add(new TaEvent
            {
                EventID =  6, 
                AnEmployee = _employee, 
                EventController = new TaControlPoint
                                      {
                                          ControlPointId =  0, 
                                          ControlPointTaid = "4", 
                                          Address =  4, 
                                          Name = "Wyjście Biuro", 
                                          IsActive = false, 
                                          AttypeId =  0, 
                                          IpAddress = "", 
                                          IpPort =  0
                                      }, 
                EventDate = new DateTime(2013, 01, 14, 12, 21, 00), 
                IsDeleted =  false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true }           
            });
            // The final exit at 16:03 is after the 15:00 shift end. The early-exit total is
            // therefore expected to be zero, and the presence total runs 7:01 to 16:03 = 9:02.
            _events.Add(new TaEvent
            {
                EventID =  7, 
                AnEmployee = _employee, 
                EventController = new TaControlPoint
                                      {
                                          ControlPointId =  0, 
                                          ControlPointTaid = "3", 
                                          Address =  3, 
                                          Name = "Wejście Biuro", 
                                          IsActive = false, 
                                          AttypeId =  0, 
                                          IpAddress = "", 
                                          IpPort =  0
                                      }, 
                EventDate = new DateTime(2013, 01, 14, 16, 03, 00), 
                IsDeleted =  false ,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
            });
            // The 7:01 entry is added last although it is the earliest event. The expected totals
            // treat it as the day's first entry, so the data does not rely on list order.
            _events.Add(new TaEvent
            {
                EventID =  8, 
                AnEmployee = _employee, 
                EventController = new TaControlPoint
                                      {
                                          ControlPointId =  0, 
                                          ControlPointTaid = "1", 
                                          Address =  1, 
                                          Name = "Terminal RCP Wejściowy", 
                                          IsActive = false, 
                                          AttypeId =  0, 
                                          IpAddress = "", 
                                          IpPort =  0
                                      }, 
                EventDate = new DateTime(2013, 01, 14, 7, 01, 00), 
                IsDeleted =  false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true }
            });
            // Set only to an empty list, so the day has no absence records.
            _absences = new List<TAAbsence>();
          
            // Empty, so no day in the widened period is listed as a holiday.
            _holidays = new List<TaHoliday>();
           
            // These three lists are assigned after the events. SetupTest only needs every field
            // set before it runs, not any order among them.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

        }
        #endregion



        #region TestCase
        #region TestCase '2013-01-14 - 2013-01-14IsWorkTimeOK'
        /// <summary>
        /// 1. 2013-01-14 - 2013-01-14
        /// </summary>
        [NUnit.Framework.Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsWorkTimeOK()
        {

            // SetupEmployee must run before SetupTest. SetupTest copies the fields into a new
            // WorkPeriod, so each test starts from fresh data.
            SetupEmployee();
            // The new period references the lists built just above, so the engine works on this
            // test's own data even though the fixture instance is shared.
            SetupTest();
            //Execute CalculationEngine
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // The asserted 8:59 fits EndWorkPrecisionEnabled true with a 30-minute
            // EndWorkPrecision, which brings 16:03 down to 16:00. BeginWorkPrecisionEnabled is
            // false, which leaves 7:01 unchanged.
            TaWorkHistory entHistory = CalculationEngine.WorkHistory();
   
            //Compare execution results
            TimeSpan result = entHistory.GetCalcTimePeriod();
            // Worked time is 7:01 to the rounded 16:00 = 8:59. Both breakfast breaks stay in,
            // because SN counts as work time.
            Assert.AreEqual(new TimeSpan(8, 59, 0), result);
        }
        #endregion
 
 
 
        #region TestCase '2013-01-14 - 2013-01-14IsTotalTimeOK'
        /// <summary>
        /// 1. 2013-01-14 - 2013-01-14
        /// </summary>
        [NUnit.Framework.Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsTotalTimeOK()
        {

            SetupEmployee();
            SetupTest();
            //Execute CalculationEngine
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // GetTimePeriod is expected to exceed the GetCalcTimePeriod result by exactly 3
            // minutes (9:02 − 8:59), the gap between the raw 16:03 exit and 16:00.
            TaWorkHistory entHistory = CalculationEngine.WorkHistory();

            //Compare execution results
            TimeSpan result = entHistory.GetTimePeriod();
            // Total presence uses the raw times, without end rounding: 7:01 to 16:03 = 9:02.
            Assert.AreEqual(new TimeSpan(9, 2, 0), result);
        }
        #endregion
 
 
 
        #region TestCase '2013-01-14 - 2013-01-14IsWorkTimeAttendanceOK'
        /// <summary>
        /// 1. 2013-01-14 - 2013-01-14
        /// </summary>
        [NUnit.Framework.Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsWorkTimeAttendanceOK()
        {

            SetupEmployee();
            SetupTest();
            //Execute CalculationEngine
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // The three expected parts add up: 7:27 of PR, plus 0:33 of SN breaks, plus 0:59 of N1
            // gives the 8:59 asserted as work time.
            TaWorkHistory entHistory = CalculationEngine.WorkHistory();

            //Compare execution results
            TimeSpan result = entHistory.GetAttendanceSumCalcTimePeriod("PR");
            // Regular work excludes the breaks and the overtime. 8:59 − 0:33 of breakfast − 0:59
            // of overtime = 7:27.
            Assert.AreEqual(new TimeSpan(7, 27, 0), result);
        }
        #endregion
 
 
 
        #region TestCase '2013-01-14 - 2013-01-14IsNightTimeOK'
        /// <summary>
        /// 1. 2013-01-14 - 2013-01-14
        /// </summary>
        [NUnit.Framework.Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsNightTimeOK()
        {

            SetupEmployee();
            SetupTest();
            //Execute CalculationEngine
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // The first break, 11:00 to 11:12, lies inside the 5:00–12:00 window but is not
            // subtracted from the expected 4:59, which matches SN counting as work time.
            TaWorkHistory entHistory = CalculationEngine.WorkHistory();

            //Compare execution results
            TimeSpan result = entHistory.GetNightTime();
            // Night time is 7:01 to 12:00 inside the 5:00–12:00 window, which comes to 4:59.
            Assert.AreEqual(new TimeSpan(4, 59, 0), result);
        }
        #endregion
 
 
 
        #region TestCase '2013-01-14 - 2013-01-14IsOvertimeOK'
        /// <summary>
        /// 1. 2013-01-14 - 2013-01-14
        /// </summary>
        [NUnit.Framework.Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeOK()
        {

            SetupEmployee();
            SetupTest();
            //Execute CalculationEngine
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // WorkHoursNorm and the 7:00–15:00 span are both 8 hours here, so the expected 0:59
            // does not tell which of the two the overtime is measured against.
            TaWorkHistory entHistory = CalculationEngine.WorkHistory();

            //Compare execution results
            TimeSpan result = entHistory.GetOvertimesSum();
            // Overtime is worked time over the 8-hour norm: 8:59 − 8:00 = 0:59.
            Assert.AreEqual(new TimeSpan(0, 59, 0), result);
        }
        #endregion


        #region TestCase '2013-01-14 - 2013-01-14IsOvertimeN1OK'
        /// <summary>
        /// 1. 2013-01-14 - 2013-01-14
        /// </summary>
        [NUnit.Framework.Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN1OK()
        {

            SetupEmployee();
            SetupTest();
            //Execute CalculationEngine
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // The N1 interval in the day definition runs only from 8:00 to 8:30, 30 minutes. All
            // 59 minutes are still expected in N1, so the interval's length is not expected to cap
            // the amount.
            TaWorkHistory entHistory = CalculationEngine.WorkHistory();

            //Compare execution results
            TimeSpan result = entHistory.GetAttendanceSumCalcTimePeriod("N1");
            // All of the overtime lands in N1, so it must equal the overall overtime sum of 0:59.
            Assert.AreEqual(new TimeSpan(0, 59, 0), result);
        }
        #endregion


        #region TestCase '2013-01-14 - 2013-01-14IsOvertimeN2OK'
        /// <summary>
        /// 1. 2013-01-14 - 2013-01-14
        /// </summary>
        [NUnit.Framework.Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN2OK()
        {

            SetupEmployee();
            SetupTest();
            //Execute CalculationEngine
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // N2 is registered as an Overtime type, so a zero here means a known category that
            // received nothing.
            TaWorkHistory entHistory = CalculationEngine.WorkHistory();

            //Compare execution results
            TimeSpan result = entHistory.GetAttendanceSumCalcTimePeriod("N2");
            // N2 has no interval in the day definition, so it is expected to get nothing.
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }
        #endregion


        #region TestCase '2013-01-14 - 2013-01-14IsOvertimeN3OK'
        /// <summary>
        /// 1. 2013-01-14 - 2013-01-14
        /// </summary>
        [NUnit.Framework.Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN3OK()
        {

            SetupEmployee();
            SetupTest();
            //Execute CalculationEngine
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory entHistory = CalculationEngine.WorkHistory();

            //Compare execution results
            TimeSpan result = entHistory.GetAttendanceSumCalcTimePeriod("N3");
            // Zero, for the same reason as N2: the day definition lists only the N1 interval.
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }
        #endregion


        #region TestCase '2013-01-14 - 2013-01-14IsOvertimeN4OK'
        /// <summary>
        /// 1. 2013-01-14 - 2013-01-14
        /// </summary>
        [NUnit.Framework.Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN4OK()
        {

            SetupEmployee();
            SetupTest();
            //Execute CalculationEngine
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory entHistory = CalculationEngine.WorkHistory();

            //Compare execution results
            TimeSpan result = entHistory.GetAttendanceSumCalcTimePeriod("N4");
            // Zero, as for N2 and N3. Together with N1 at 0:59, this keeps the category totals
            // equal to the 0:59 from GetOvertimesSum.
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }
        #endregion


        #region TestCase '2013-01-14 - 2013-01-14IsOvertimeN5OK'
        /// <summary>
        /// 1. 2013-01-14 - 2013-01-14
        /// </summary>
        [NUnit.Framework.Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN5OK()
        {

            SetupEmployee();
            SetupTest();
            //Execute CalculationEngine
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory entHistory = CalculationEngine.WorkHistory();

            //Compare execution results
            TimeSpan result = entHistory.GetAttendanceSumCalcTimePeriod("N5");
            // The last overtime category checked. With N2 to N5 all zero, every overtime minute is
            // expected in N1.
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }
        #endregion
 
 
 
        #region TestCase '2013-01-14 - 2013-01-14IsSunAndholidayOK'
        /// <summary>
        /// 1. 2013-01-14 - 2013-01-14
        /// </summary>
        [NUnit.Framework.Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsSunAndholidayOK()
        {

            SetupEmployee();
            SetupTest();
            //Execute CalculationEngine
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // SunAndHolidayCountBegin is 5:00 on the tested day, the same time as DayDefBegin. The
            // neighbouring days inside the widened period have no calendar definition.
            TaWorkHistory entHistory = CalculationEngine.WorkHistory();

            //Compare execution results
            TimeSpan result = entHistory.GetSunAndHolidays();
            // The date is a Monday and no holidays are given. Nothing counts as Sunday or holiday
            // time, even though SunAndHolidayCountBegin is set.
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }
        #endregion
 
 
 
        #region TestCase '2013-01-14 - 2013-01-14IsDelaysOK'
        /// <summary>
        /// 1. 2013-01-14 - 2013-01-14
        /// </summary>
        [NUnit.Framework.Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsDelaysOK()
        {

            SetupEmployee();
            SetupTest();
            //Execute CalculationEngine
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // DelayAfterTime is 7:00, the same as StartWork, so the expected 0:01 is the same
            // whichever of the two the delay is measured from.
            TaWorkHistory entHistory = CalculationEngine.WorkHistory();

            //Compare execution results
            TimeSpan result = entHistory.GetDelays();
            // The entry at 7:01 is one minute after the 7:00 start.
            Assert.AreEqual(new TimeSpan(0, 1, 0), result);
        }
        #endregion
 
 
 
        #region TestCase '2013-01-14 - 2013-01-14IsEarlierExitsOK'
        /// <summary>
        /// 1. 2013-01-14 - 2013-01-14
        /// </summary>
        [NUnit.Framework.Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsEarlierExitsOK()
        {

            SetupEmployee();
            SetupTest();
            //Execute CalculationEngine
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // The live 16:03 exit and the deleted 15:21:20 exit are both after 15:00. This zero
            // therefore does not depend on whether deleted events are filtered; the total-time
            // test checks that instead.
            TaWorkHistory entHistory = CalculationEngine.WorkHistory();

            //Compare execution results
            TimeSpan result = entHistory.GetEarlierExits();
            // The exit at 16:03 is after the 15:00 end, so there is no early departure.
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }
        #endregion
        #endregion
    }
}
