/*
 * Builds the inputs for one employee's single fixed-hours workday, runs the calculation engine
 * over them, and checks each total the engine reports. SetupEmployee fills the private fields with
 * the employee and calendar day, the attendance type catalogue, one entry and one exit event, and
 * empty absence, holiday and pair lists. SetupTest then copies those fields into a new
 * TaWorkPeriod. Each test calls both setup methods in that order, passes the period to
 * CalculateWorkResults, and reads one figure from the WorkHistory that follows. The order matters
 * because the date fields start at DateTime.MinValue, and SetupTest subtracts a day from them,
 * which throws before SetupEmployee has run.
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
    /// NUnit creates one instance of this fixture, so the engine built in the constructor is shared
    /// by every test. The input data, however, is rebuilt inside each test before the engine runs.
    /// </summary>
    [TestFixture]
    public class T014_Staly
    {
        /// <summary>
        /// Assigned once in the constructor and reused by all tests. Each test reads WorkHistory
        /// right after its own CalculateWorkResults call, so its result comes from that test's run.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Null until SetupTest builds it from the private fields. It is replaced, not updated, on
        /// each call.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        /// <summary>
        /// Filled by SetupEmployee, together with its calendar and single workday.
        /// </summary>
        private TaEmployee _employee= null;
        /// <summary>
        /// Holds 2013-01-14 once SetupEmployee runs. At DateTime.MinValue, AddDays(-1) in SetupTest
        /// would throw ArgumentOutOfRangeException.
        /// </summary>
        private DateTime _fromDateTime = DateTime.MinValue;
        /// <summary>
        /// Same date as _fromDateTime, so the scenario covers one calendar day. SetupTest adds a
        /// day to it.
        /// </summary>
        private DateTime _toDateTime = DateTime.MinValue;
        /// <summary>
        /// Set to an empty list in SetupEmployee, so no date is marked as a holiday.
        /// </summary>
        private List<TaHoliday> _holidays = null;
        /// <summary>
        /// Receives exactly two events, one entry and one exit, in SetupEmployee.
        /// </summary>
        private List<TaEvent> _events = null;
        private List<TAAbsence> _absences = null;
        /// <summary>
        /// Filled by setupAttendanceTypes, which SetupEmployee calls. It stays null if SetupTest
        /// runs without SetupEmployee first.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes = null;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs = null;
        /// <summary>
        /// Only creates the engine. All input data is left to the setup methods, which each test
        /// calls itself.
        /// </summary>
        public T014_Staly()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        /// <summary>
        /// Runs the two setup steps in their required order, employee data first and work period
        /// second.
        /// </summary>
        public void InitializaData()
        {
        SetupEmployee();
        SetupTest();
        }
        /// <summary>
        /// Wraps the private fields into the work period that is handed to the engine.
        /// </summary>
        private void SetupTest () {
            if (WorkPeriod != null)
            {
            WorkPeriod = null;
            }
            // The window is one day wider on each side. With both dates at 2013-01-14, From
            // becomes 2013-01-13 00:00 and To becomes 2013-01-15 00:00, so the calendar day and
            // both events (06:58:20 and 15:21:20) fall inside it.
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
        /// Builds the attendance type list passed to the work period. First come Period types of
        /// AdditionalsType Attendace, then five Period types of AdditionalsType Overtime (N1 to
        /// N5), then Day types of AdditionalsType Absence, whose BeginEventId and BeginEventCode
        /// are both -1. Ids are not in list order (31 and 32 precede 26), so an entry's position
        /// does not equal its id.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // Its BeginEventCode 0 equals the EventCode of the entry event added in SetupEmployee.
            // The test that queries code PR expects zero time for it.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "",
                Color = -4207141, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });

            // Its BeginEventCode 16 equals the EventCode of the exit event. ToWorkTime is false
            // here, unlike PR.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "",
                Color = -1286, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP",
                ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });

            // Same flags as PR but BeginEventCode 17. No event in this scenario carries that code.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "",
                Color = -4565549, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });

            // Marked both as a break and as counted work time. Compare PO below, which is a break
            // with ToWorkTime false, so the two flags vary independently.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "",
                Color = -10496, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 4, BeginEventCode = 18, PredefinedCode = "SN",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true,
                AttendanceType = AdditionalsType.Attendace
            });

            // A break with ToWorkTime false, the opposite work-time setting to SN above.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "",
                Color = -2448096, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 5, BeginEventCode = 19, PredefinedCode = "PO",
                ToWorkTime = false, Holiday = false, ToLeaveAllowance = false,IsBreak = true,
                AttendanceType = AdditionalsType.Attendace
            });

            // From this entry on, AttendanceTypeId and BeginEventId differ (id 6, event id 11), so
            // the two must not be used interchangeably.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 6, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "",
                Color = -38476, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 11, BeginEventCode = 25, PredefinedCode = "ZP",
                ToWorkTime = false,Holiday = false, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 7, Code = "DYZ", Name = "Dyżur", ShortName = "",
                Color = -6987, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 12, BeginEventCode = 26, PredefinedCode = "DYZ",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });

            // BeginEventCode 150 lies outside the 16 to 26 and 101 to 105 ranges used by the other
            // Period types.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 8, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "",
                Color = -2252579, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 18,BeginEventCode = 150, PredefinedCode = "WSZ",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            // US1 to US5 use consecutive BeginEventCode values 101 to 105. Only US2 among them has
            // IsBreak true.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 9, Code = "US1", Name = "Użytkownika1", ShortName = "",
                Color = -11861886, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 13, BeginEventCode = 101, PredefinedCode = "US1",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 10, Code = "US2", Name = "Przerwa na karmienie", ShortName = "",
                Color = -989556, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 14, BeginEventCode = 102, PredefinedCode = "US2",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false,IsBreak = true,
                AttendanceType = AdditionalsType.Attendace
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 11, Code = "US3", Name = "Użytkownika3", ShortName = "",
                Color = -3851, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 15, BeginEventCode = 103, PredefinedCode = "US3",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 12, Code = "US4", Name = "Użytkownika4", ShortName = "",
                Color = -1015680, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 16, BeginEventCode = 104, PredefinedCode = "US4",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 13, Code = "US5", Name = "Przerwa ", ShortName = "",
                Color = -329006, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 17, BeginEventCode = 105, PredefinedCode = "US5",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });

            // Id 31 is listed before ids 26 to 30 of the overtime types below.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "",
                Color = -5658199, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "",
                Color = -4684277, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });

            // First of the five overtime types, all with AdditionalsType.Overtime and ToWorkTime
            // true. The tests expect zero time under N1.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "",
                Color = -657931, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false,IsBreak = false,
                AttendanceType = AdditionalsType.Overtime
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "",
                Color = -1842205, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Overtime
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "",
                Color = -3618616, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Overtime
            });

            // Same id and code as the overtime attached to the calendar day in SetupEmployee. That
            // attached object is a separate instance with a different Color and no BeginEventCode
            // set.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "",
                Color = -9605779, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Overtime
            });

            // Last overtime type. The BeginEventCode values of N1 to N5 run 20 to 24.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "",
                Color = -5526613, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Overtime
            });

            // First Day type. Like every absence here, it has no event, marked by -1 in both event
            // fields. ToWorkTime and Holiday are both false.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 14, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "",
                Color = -16777216, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NN",
                ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 15, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "",
                Color = -1468806, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NU",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 16, Code = "DE", Name = "Delegacja", ShortName = "",
                Color = -12042869, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "DE",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            // Holiday true with ToWorkTime true, the combination shared by most leave types below.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 17, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "",
                Color = -3308225, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "ONC",
                ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 18, Code = "KR", Name = "Krwiodastwo", ShortName = "",
                Color = -16777216, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "KR",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 19, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "",
                Color = -12799119, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UW",
                ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 20, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "",
                Color = -8355840, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWZ",
                ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 21, Code = "UM", Name = "Urlop macierzyński", ShortName = "",
                Color = -14634326, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UM",
                ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 22, Code = "UT", Name = "Urlop tacierzyński", ShortName = "",
                Color = -10510688, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UT",
                ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 23, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "",
                Color = -13676721, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWY",
                ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            // The only Day type that combines ToWorkTime false with Holiday true.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 24, Code = "UB", Name = "Urlop bezpłatny", ShortName = "",
                Color = -16713062, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UB",
                ToWorkTime = false, Holiday = true, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 25, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "",
                Color = -6632142, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UO",
                ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            // Added last, although its id 33 is the highest in the list.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 33, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "",
                Color = -5103070, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "CH",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

        }
        /// <summary>
        /// Sets every input field: the date range, the employee with one calendar day, the
        /// attendance types, two events, and empty absence, holiday and pair lists. It must run
        /// before SetupTest, which reads all of these fields.
        /// </summary>
        private void SetupEmployee()
        {
            // From and To are the same date. SetupTest widens the range, so no change is needed
            // here to include the whole day.
            _fromDateTime =new DateTime(2013,01,14);
            _toDateTime = new DateTime(2013,01,14);
            // The calendar starts with an empty CalendarDays list, which receives the single day
            // built below. EmploymentDate and DismissDate are left at DateTime.MinValue.
            _employee = new TaEmployee
                            {
                                EmployeeId  = 1,
                                EmployeeTaid= "002",
                                LastName= "Nowak",
                                FirstName= "Jan",
                                Calendar= new TaCalendar
                                              {
                                                  CalendarId= 0,
                                                  CalendarName= "Kalendarz001",
                                                  CalendarYear = 2013,
                                                  CalendarDays= new List<TaCalendarWorkDayDef>(),

                                              },
                                Groupid = 1,
                                EmploymentDate= DateTime.MinValue,
                                DismissDate= DateTime.MinValue


                            
            };
// A fixed-hours workday. The schedule runs 07:00 to 15:00, which is 8 hours, the same as
// WorkHoursNorm. The day window is 05:00 to 17:00, and the night window runs from 22:00 to 06:00,
// crossing midnight. Time-of-day values sit on 2000-01-01, while WorkDayDate and
// SunAndHolidayCountBegin carry the real date. Both precision flags are false, although the
// precision values are set to 30.
TaCalendarWorkDayDef calendarWorkDayDef0 = new TaCalendarWorkDayDef()
{
WorkDayDate =new DateTime(2013, 01, 14),
                 DayDefinitionId = 2268,
                 Code = "DR7", Name = "Dzień roboczy 7-15", ColorCode = -12490271,
                 WorkDayType =TaWorkDayType.WorkDay, WorkingTimeType=TaWorkingTimeType.Fixed,
                 DayDefBegin = new DateTime(2000, 1, 1, 5, 0, 0),
                 DayDefEnd = new DateTime(2000, 1, 1, 17, 0, 0),
                 StartWork = new DateTime(2000, 1, 1,7, 0, 0),
                 EndWork = new DateTime(2000, 1, 1, 15, 0, 0), TimeForExit = 0,
                 LaterExitTime = DateTime.MinValue, EarlierEntryTime = DateTime.MinValue, OvertimeCalcType = 1,
                 WorkHoursNorm =new TimeSpan(8,0,0), NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                 NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                 NumberOfShifts = 0, BegFirstShiftDate = new DateTime(2013, 01, 14),
                 BegEndWorkHour = new DateTime(2000, 01, 1, 0, 0, 0),
                 BeginWorkPrecisionEnabled = false, EndWorkPrecisionEnabled = false,
                 BeginWorkPresision = 30, EndWorkPrecision = 30, BeginWorkMargin = 5,
                 EndWorkMargin = 3, DelayAfterTime = DateTime.MinValue, EarlierExitBeforeTime = DateTime.MinValue,
                 SunAndHolidayCountBegin = new DateTime(2013, 1, 14, 5, 0, 0), Breaks = new List<TaAttendanceInterval>(),
Overtimes = new List<TaAttendanceInterval>(), Shifts = new List<TaAttendanceInterval>(),
ListNormativeMinConstraints = new List<TaConstraint>(), ListNormativeMaxConstraints = new List<TaConstraint>()

                                            };


// An N4 overtime interval that begins and ends at 2013-01-14 00:00, so its span is zero. Its
// AttendanceType is built here rather than taken from _attendancetypes, and it leaves
// BeginEventCode, IsBreak and AttendanceType unset.
TaAttendanceInterval taAttendanceInterval = new TaAttendanceInterval()
{
AttType =TaIntervalType.TaOvertime, 
BeginInterval = new DateTime(2013, 1, 14, 0, 0, 0), EndInterval = new DateTime(2013, 1, 14, 0, 0, 0),
                                                            AttendanceType = new TaAttendancePeriod()
                                                                                 {
                                                                                     AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "",
                                                                                     Color = -7722014, PeriodType = TaAttendancePeriodType.Period,
                                                                                     BeginEventId = 9, PredefinedCode = "N4",
                                                                                     ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
                                                                                 }, Trim = false

            };

// After this call, the day's Overtimes list holds just this one interval.
calendarWorkDayDef0.Overtimes.Add(taAttendanceInterval);
// The calendar holds only this day, matching the single date in _fromDateTime and _toDateTime.
_employee.Calendar.CalendarDays.Add(calendarWorkDayDef0);
            // Builds the type catalogue. It only has to finish before SetupTest reads
            // _attendancetypes.
            setupAttendanceTypes();

            _events = new List<TaEvent>();

            // Entry at 06:58:20, 1 minute 40 seconds before StartWork at 07:00. EventCode 0
            // matches BeginEventCode 0 of type PR.
            _events.Add(new TaEvent { EventID = 1, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId =  0, ControlPointTaid = "3", Address =  3, Name = "Wejście Biuro", IsActive = false, AttypeId =  0, IpAddress = "", IpPort =  0 }, EventDate = new DateTime(2013, 01, 14, 6, 58, 20), IsDeleted = false, TaType = new TaEventType() {EventTypeId =  1, EventCode =  0, EventName = "Wejście", Predefined =  true } });
            // Exit at 15:21:20, 21 minutes 20 seconds after EndWork at 15:00. EventCode 16 matches
            // BeginEventCode 16 of type PP.
            _events.Add(new TaEvent { EventID = 2, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId =  0, ControlPointTaid = "4", Address =  4, Name = "Wyjście Biuro", IsActive = false, AttypeId =  0, IpAddress = "", IpPort =  0 }, EventDate = new DateTime(2013, 01, 14, 15, 21, 20), IsDeleted = false, TaType = new TaEventType() {EventTypeId =  2, EventCode =  16, EventName = "Wyjście", Predefined =  true } });
            
            // No absences, so no Day type from the catalogue is applied to this date.
            _absences = new List<TAAbsence>();

            // Empty, so 2013-01-14 (a Monday) is neither a Sunday nor a listed holiday.
            _holidays = new List<TaHoliday>();

            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
            
        }

        /// <summary>
        /// Expects 8 hours of calculated work. The presence from 06:58:20 to 15:21:20 covers the
        /// whole 07:00–15:00 schedule, whose length equals WorkHoursNorm.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsWorkTimeOK()
        {
        SetupEmployee();
        SetupTest();
        // Computes results for this test's freshly built period. WorkHistory on the next line
        // reads the outcome, so it must follow this call.
        CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory= CalculationEngine.WorkHistory();
            TimeSpan workCalcTime = taWorkHistory.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(8,0,0),workCalcTime);
        
        }

        /// <summary>
        /// Expects the raw span between the two events: 15:21:20 − 06:58:20 = 8:23:00.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsTotalTimeOK()
        {
        SetupEmployee();
        SetupTest();
        CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory= CalculationEngine.WorkHistory();
            TimeSpan workCalcTime = taWorkHistory.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(8,23,0),workCalcTime);
        
        }

        /// <summary>
        /// Expects zero time booked under code PR, even though the entry event's code matches that
        /// type's BeginEventCode.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsWorkTimeAttendanceOK()
        {
        SetupEmployee();
        SetupTest();
        CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory= CalculationEngine.WorkHistory();
            TimeSpan workCalcTime = taWorkHistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(0,0,0),workCalcTime);
        
        }

        /// <summary>
        /// Expects no night time. The presence from 06:58 to 15:21 lies entirely outside the
        /// 22:00–06:00 night window.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsNightTimeOK()
        {
        SetupEmployee();
        SetupTest();
        CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory= CalculationEngine.WorkHistory();
            TimeSpan workCalcTime = taWorkHistory.GetNightTime();
            Assert.AreEqual(new TimeSpan(0,0,0),workCalcTime);
        
        }

        /// <summary>
        /// Expects the sum over all overtime types, which is 0 + 0 + 0 + 8 + 0 = 8 hours, from the
        /// N1 to N5 tests below.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeOK()
        {
        SetupEmployee();
        SetupTest();
        CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory= CalculationEngine.WorkHistory();
            TimeSpan workCalcTime = taWorkHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(8,0,0),workCalcTime);
        
        }

        /// <summary>
        /// Expects zero for N1, which is not attached to the calendar day.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN1OK()
        {
        SetupEmployee();
        SetupTest();
        CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory= CalculationEngine.WorkHistory();
            TimeSpan workCalcTime = taWorkHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0,0,0),workCalcTime);
        
        }

        /// <summary>
        /// Expects zero for N2, which is not attached to the calendar day.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN2OK()
        {
        SetupEmployee();
        SetupTest();
        CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory= CalculationEngine.WorkHistory();
            TimeSpan workCalcTime = taWorkHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0,0,0),workCalcTime);
        
        }

        /// <summary>
        /// Expects zero for N3, which is not attached to the calendar day.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN3OK()
        {
        SetupEmployee();
        SetupTest();
        CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory= CalculationEngine.WorkHistory();
            TimeSpan workCalcTime = taWorkHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0,0,0),workCalcTime);
        
        }

        /// <summary>
        /// Expects all 8 hours under N4, the only overtime type in the calendar day's Overtimes
        /// list.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN4OK()
        {
        SetupEmployee();
        SetupTest();
        CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory= CalculationEngine.WorkHistory();
            TimeSpan workCalcTime = taWorkHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(8,0,0),workCalcTime);
        
        }

        /// <summary>
        /// Expects zero for N5, which is not attached to the calendar day.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN5OK()
        {
        SetupEmployee();
        SetupTest();
        CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory= CalculationEngine.WorkHistory();
            TimeSpan workCalcTime = taWorkHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0,0,0),workCalcTime);
        
        }

        /// <summary>
        /// Expects zero Sunday and holiday time, because 2013-01-14 is a Monday and the holiday
        /// list is empty.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsSunAndholidayOK()
        {
        SetupEmployee();
        SetupTest();
        CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory= CalculationEngine.WorkHistory();
            TimeSpan workCalcTime = taWorkHistory.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0,0,0),workCalcTime);
        
        }

        /// <summary>
        /// Expects no delay, because the entry at 06:58:20 comes before StartWork at 07:00.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsDelaysOK()
        {
        SetupEmployee();
        SetupTest();
        CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory= CalculationEngine.WorkHistory();
            TimeSpan workCalcTime = taWorkHistory.GetDelays();
            Assert.AreEqual(new TimeSpan(0,0,0),workCalcTime);
        
        }

        /// <summary>
        /// Expects no early exit, because the exit at 15:21:20 comes after EndWork at 15:00.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsEarlierExitsOK()
        {
        SetupEmployee();
        SetupTest();
        CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory= CalculationEngine.WorkHistory();
            TimeSpan workCalcTime = taWorkHistory.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0,0,0),workCalcTime);
        
        }
    }
}
