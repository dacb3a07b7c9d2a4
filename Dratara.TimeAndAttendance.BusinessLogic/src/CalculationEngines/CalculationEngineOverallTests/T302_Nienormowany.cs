/*
 * Runs the RmDrataraTaCalculationEngine over one employee's single calendar day and checks the
 * totals it reports. SetupEmployee stores the employee with a one-day calendar, the attendance
 * types and five clock events in fields. SetupTest then packs those fields into a TaWorkPeriod, so
 * it must run second; run first, it would read a null employee and default dates. Every test
 * rebuilds that input, passes WorkPeriod to CalculateWorkResults, reads the outcome through
 * WorkHistory() and compares one TimeSpan. The tests expect 8h50 of work and zero night time,
 * overtime, Sunday and holiday time, delays and earlier exits.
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
    /// By default NUnit creates one instance of this fixture and runs every test on it. The engine
    /// made in the constructor and all fields below therefore carry over from one test to the next,
    /// which is why each test rebuilds its input before calculating.
    /// </summary>
    [TestFixture]
    public class T302_Nienormowany
    {
        /// <summary>
        /// Built in SetupEmployee. The same object is assigned to the work period and to every
        /// event's AnEmployee, so they all refer to one person.
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// Set in SetupEmployee to the same midnight as _toDateTime, so the pair names a single
        /// day. SetupTest widens the range by one day on each side.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        /// <summary>
        /// Stays empty in this fixture, so the calculation gets no holiday dates.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Holds five events, three of them flagged IsDeleted; the expected totals line up with the
        /// two that are not.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Stays empty, so no absence record covers the test day.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// The catalogue from setupAttendanceTypes, matched to clock events by begin event id and
        /// code and queried by code in the tests.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Stays empty in this fixture.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs; 
        
        
        /// <summary>
        /// The engine under test. The public setter allows another ICalculationEngine to be
        /// supplied, and the tests call CalculateWorkResults before WorkHistory on it.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// The single input to CalculateWorkResults. SetupTest replaces it before every
        /// calculation.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Creates the concrete engine once for the whole fixture; nothing here resets it between
        /// tests.
        /// </summary>
        public T302_Nienormowany()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        
        /// <summary>
        /// Wraps the fields filled by SetupEmployee into a new TaWorkPeriod. The lists are assigned
        /// by reference, not copied, so the work period and this fixture share the same list
        /// objects.
        /// </summary>
        private void SetupTest()
        {
            // Clears a work period left over from an earlier test on this shared fixture instance
            // before the new one is assigned.
            if (WorkPeriod!=null)
            {
                WorkPeriod = null;
            }
            // The range is widened. With both fields at the test day's midnight, FromDateTime
            // becomes the previous midnight and ToDateTime the next one. That gives a 48-hour
            // window: the day before plus the test day itself.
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
        /// Runs the two setup steps in the order they require. The tests make the same two calls
        /// inline.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Rebuilds the whole attendance-type catalogue on every call, so entries never pile up
        /// across tests. Period entries name the event type that begins them through BeginEventId
        /// and BeginEventCode. AttendanceType sorts the entries into attendance, overtime and
        /// absence groups.
        /// </summary>
        void setupAttendanceTypes()
        {
            // A new list each time, so the previous test's catalogue object is dropped.
            _attendancetypes = new List<TaAttendancePeriod>();

            // PR is the code the attendance-sum test queries, and it counts toward work time. Its
            // BeginEventId 1 and BeginEventCode 0 equal the EventTypeId and EventCode of the entry
            // events below.
            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 1, Code = @"PR", Name = @"Praca", ShortName = @"", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = @"PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });

            // PP's BeginEventId 2 and BeginEventCode 16 equal the exit events' EventTypeId and
            // EventCode. Its ToWorkTime is false, unlike PR.
            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 2, Code = @"PP", Name = @"Poza pracą", ShortName = @"", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = @"PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });

            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 3, Code = @"WS", Name = @"Wyjście służbowe", ShortName = @"", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = @"WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });

            // A break with ToWorkTime true. Compare PO on the next entry, which is also a break
            // but has ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 4, Code = @"SN", Name = @"Śniadanie", ShortName = @"", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18, PredefinedCode = @"SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });

            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 5, Code = @"PO", Name = @"Przerwa obiadowa", ShortName = @"", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, BeginEventCode = 19, PredefinedCode = @"PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });

            // From here on BeginEventId no longer equals AttendanceTypeId (11 against 6), so the
            // two ids are not interchangeable.
            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 6, Code = @"ZP", Name = @"Zwolnienie się pracownika", ShortName = @"", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, BeginEventCode = 25, PredefinedCode = @"ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });

            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 7, Code = @"DYZ", Name = @"Dyżur", ShortName = @"", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, BeginEventCode = 26, PredefinedCode = @"DYZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });

            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 8, Code = @"WSZ", Name = @"Wyjście służbowe z automatycznym zamknięciem", ShortName = @"", Color = -2252579, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, BeginEventCode = 150, PredefinedCode = @"WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });

            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 9, Code = @"US1", Name = @"Użytkownika1", ShortName = @"", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, BeginEventCode = 101, PredefinedCode = @"US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });

            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 10, Code = @"US2", Name = @"Przerwa na karmienie", ShortName = @"", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, BeginEventCode = 102, PredefinedCode = @"US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });

            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 11, Code = @"US3", Name = @"Użytkownika3", ShortName = @"", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, BeginEventCode = 103, PredefinedCode = @"US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });

            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 12, Code = @"US4", Name = @"Użytkownika4", ShortName = @"", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, BeginEventCode = 104, PredefinedCode = @"US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });

            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 13, Code = @"US5", Name = @"Przerwa ", ShortName = @"", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, BeginEventCode = 105, PredefinedCode = @"US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });

            // List order is not id order: 31 and 32 follow 13, and 26 to 30 come next. Indexing
            // this list by position does not give the id.
            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 31, Code = @"PNP", Name = @"Przerwa na papierosa", ShortName = @"", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = @"PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });

            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 32, Code = @"P15", Name = @"Przerwa do 15 min", ShortName = @"", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = @"P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });

            // N1 to N5 are the only entries with AdditionalsType.Overtime. The tests query each of
            // them by code and also check the overall overtime sum.
            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 26, Code = @"N1", Name = @"Nadgodziny 50%", ShortName = @"", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = @"N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });

            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 27, Code = @"N2", Name = @"Nadgodziny 100%", ShortName = @"", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = @"N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });

            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 28, Code = @"N3", Name = @"Nadgodziny 3", ShortName = @"", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = @"N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });

            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 29, Code = @"N4", Name = @"Nadgodziny 4", ShortName = @"", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = @"N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });

            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 30, Code = @"N5", Name = @"Nadgodziny 5", ShortName = @"", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = @"N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });

            // From NN onward every entry is a Day-type absence with -1 in both begin-event fields,
            // and no clock event here uses those values.
            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 14, Code = @"NN", Name = @"Nieobecność nieusprawiedliwiona", ShortName = @"", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });

            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 15, Code = @"NU", Name = @"Nieobecność usprawiedliwiona", ShortName = @"", Color = -1468806, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });

            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 16, Code = @"DE", Name = @"Delegacja", ShortName = @"", Color = -12042869, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });

            // ONC is the first absence with Holiday set to true. Among the absences, NN, NU, DE,
            // KR and CH keep it false.
            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 17, Code = @"ONC", Name = @"Opieka nad członkiem rodziny", ShortName = @"", Color = -3308225, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"ONC", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });

            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 18, Code = @"KR", Name = @"Krwiodastwo", ShortName = @"", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"KR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });

            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 19, Code = @"UW", Name = @"Urlop wypoczynkowy", ShortName = @"", Color = -12799119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"UW", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });

            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 20, Code = @"UWZ", Name = @"Urlop na żądanie", ShortName = @"", Color = -8355840, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"UWZ", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });

            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 21, Code = @"UM", Name = @"Urlop macierzyński", ShortName = @"", Color = -14634326, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"UM", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });

            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 22, Code = @"UT", Name = @"Urlop tacierzyński", ShortName = @"", Color = -10510688, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"UT", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });

            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 23, Code = @"UWY", Name = @"Urlop wychowawczy", ShortName = @"", Color = -13676721, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"UWY", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });

            // UB and NN are the only absences with ToWorkTime set to false.
            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 24, Code = @"UB", Name = @"Urlop bezpłatny", ShortName = @"", Color = -16713062, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"UB", ToWorkTime = false, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });

            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 25, Code = @"UO", Name = @"Urlop okolicznościowy", ShortName = @"", Color = -6632142, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"UO", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            // CH is appended last, with id 33, the highest id in the list.
            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 33, Code = @"CH", Name = @"Zwolnienie chorobowe", ShortName = @"", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
        }

        /// <summary>
        /// Fills every field the work period reads: the date range, the employee and its calendar,
        /// the attendance types, the events and three empty lists. It reassigns each field rather
        /// than adding to it, so a repeated call discards the previous test's data. It must run
        /// before SetupTest.
        /// </summary>
        private void SetupEmployee()
        {
            // Both bounds are the same midnight, and the calendar below defines only that date.
            // The previous day, which the widened work period also covers, has no day definition
            // here.
            _fromDateTime = new DateTime(2015, 1, 2, 0, 0, 0);
            _toDateTime = new DateTime(2015, 1, 2, 0, 0, 0);
            

            // The calendar holds exactly one TaCalendarWorkDayDef, for the test date, with a
            // flexible working-time day definition.
            _employee = new TaEmployee()
            {
                EmployeeId = 10,
                EmployeeTaid = @"001",
                LastName = "Testowy",
                FirstName = "Jan",
                Calendar = new TaCalendar
                {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>
						{
							new TaCalendarWorkDayDef
							{
								// DayDefBegin to DayDefEnd runs 24 hours, from 05:00 to 05:00 the
								// next day, and StartWork to EndWork spans a full
								// midnight-to-midnight day. NightTimeEnd (06:00) falls before
								// NightTimeBegin (22:00) on the same date, so the night band wraps
								// past midnight. Both precision flags are off, so the 30-minute
								// precision values are not enabled. WorkHoursNorm is 10h33, above
								// the 8h50 the tests expect, which fits the zero overtime they
								// assert.
								WorkDayDate = new DateTime(2015, 1, 2, 0, 0, 0),
								DayDefinitionId = 3295,
								Code = "NI2",
								Name = "Nienormowany 2",
								ColorCode = -16727872,
								WorkDayType = TaWorkDayType.WorkDay,
								WorkingTimeType = TaWorkingTimeType.Flexible,
								DayDefBegin = new DateTime(2000, 1, 1, 5, 0, 0),
								DayDefEnd = new DateTime(2000, 1, 2, 5, 0, 0),
								StartWork = new DateTime(2000, 1, 1, 0, 0, 0),
								EndWork = new DateTime(2000, 1, 2, 0, 0, 0),
								TimeForExit = 10,
								LaterExitTime = DateTime.MinValue,
								EarlierEntryTime = DateTime.MinValue,
								OvertimeCalcType = 0,
								WorkHoursNorm = new TimeSpan(10, 33, 0),
								NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
								NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
								NumberOfShifts = 0,
								BegFirstShiftDate = new DateTime(2015, 1, 2, 0, 0, 0),
								BegEndWorkHour = new DateTime(2000, 1, 1, 5, 0, 0),
								BeginWorkPrecisionEnabled = false,
								EndWorkPrecisionEnabled = false,
								BeginWorkPresision = 30,
								EndWorkPrecision = 30,
								BeginWorkMargin = 5,
								EndWorkMargin = 5,
								DelayAfterTime = DateTime.MinValue,
								EarlierExitBeforeTime = DateTime.MinValue,
								SunAndHolidayCountBegin = new DateTime(2015, 1, 2, 6, 0, 0),
								Breaks = new List<TaAttendanceInterval>(),
								Overtimes = new List<TaAttendanceInterval>(),
								Shifts = new List<TaAttendanceInterval>(),
								ListNormativeMinConstraints = new List<TaConstraint>(),
								ListNormativeMaxConstraints = new List<TaConstraint>()
							}
						}
                },
                Groupid = 7,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue,
            };


            // Runs after the employee is built, so every SetupEmployee call also refreshes
            // _attendancetypes.
            setupAttendanceTypes();

            // The events are listed out of time order, with the 15:44:00 event last. Three are
            // flagged IsDeleted: the 12:00:40 exit, the 14:54:30 entry and the 19:00:40 exit. The
            // last event is read at the entry control point but carries the exit type (id 2, code
            // 16), so its type matches PP's begin event.
            _events = new List<TaEvent>
            {
                new TaEvent
                {
                    // An entry event with type id 1 and code 0, the same pair PR names as its
                    // begin event. At 06:54:30 it is the earliest event that is not deleted.
                    EventID = 11,
                    AnEmployee = _employee,
                    EventController = new TaControlPoint
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "1",
                        Address = 1,
                        Name = "Wejście Biuro",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "",
                        IpPort = 0
                    },
                    EventDate = new DateTime(2015, 1, 2, 6, 54, 30),
                    IsDeleted = false,
                    TaType = new TaEventType
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true
                    }
                },
                new TaEvent
                {
                    EventID = 15,
                    AnEmployee = _employee,
                    EventController = new TaControlPoint
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "2",
                        Address = 2,
                        Name = "Wyjście Biuro",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "",
                        IpPort = 0
                    },
                    EventDate = new DateTime(2015, 1, 2, 12, 0, 40),
                    IsDeleted = true,
                    TaType = new TaEventType
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true
                    }
                },
                new TaEvent
                {
                    EventID = 26,
                    AnEmployee = _employee,
                    EventController = new TaControlPoint
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "1",
                        Address = 1,
                        Name = "Wejście Biuro",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "",
                        IpPort = 0
                    },
                    EventDate = new DateTime(2015, 1, 2, 14, 54, 30),
                    IsDeleted = true,
                    TaType = new TaEventType
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true
                    }
                },
                new TaEvent
                {
                    EventID = 32,
                    AnEmployee = _employee,
                    EventController = new TaControlPoint
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "2",
                        Address = 2,
                        Name = "Wyjście Biuro",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "",
                        IpPort = 0
                    },
                    EventDate = new DateTime(2015, 1, 2, 19, 0, 40),
                    IsDeleted = true,
                    TaType = new TaEventType
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true
                    }
                },
                new TaEvent
                {
                    EventID = 688,
                    AnEmployee = _employee,
                    EventController = new TaControlPoint
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "1",
                        Address = 1,
                        Name = "Wejście Biuro",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "",
                        IpPort = 0
                    },
                    EventDate = new DateTime(2015, 1, 2, 15, 44, 0),
                    IsDeleted = false,
                    TaType = new TaEventType
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true
                    }
                },
            };
            // No absence records, so none of the Day-type absence entries is tied to the test day.
            _absences = new List<TAAbsence>();

            // No holidays are supplied, and the calendar day is a WorkDay, which matches the zero
            // Sunday and holiday expectation.
            _holidays = new List<TaHoliday>();

            // No attendance-type pairs are configured for this calculation.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }


        /// <summary>
        /// Each test runs the whole chain on its own: rebuild the input, calculate, read the
        /// history, then check one total. Because SetupEmployee and SetupTest replace every input
        /// first, the tests do not depend on the order in which they run.
        /// </summary>
        [Test]
        public void ZenrarixArab2015_01_02_2015_01_02IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            // Runs the calculation on the freshly built WorkPeriod. Every test here reads
            // WorkHistory() only after this call.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Gives the history object that every following getter reads.
            var history = CalculationEngine.WorkHistory();

            // The calculated work time, which the next test compares against the total time.
            TimeSpan worktime = history.GetCalcTimePeriod();

            // Expects 8h50. The two events that are not deleted, 06:54:30 and 15:44:00, are
            // 8h49m30s apart, so the expected value is 30 seconds more than the raw span.
            Assert.AreEqual((new TimeSpan(8, 50, 0)), worktime);
        }
        /// <summary>
        /// Same input as the work-time test. It expects GetTimePeriod to give the same 8h50 as
        /// GetCalcTimePeriod.
        /// </summary>
        [Test]
        public void ZenrarixArab2015_01_02_2015_01_02IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();

            TimeSpan TotalTime = history.GetTimePeriod();

            Assert.AreEqual((new TimeSpan(8, 50, 0)), TotalTime);
        }
        /// <summary>
        /// Narrows the sum to one attendance code rather than all work time.
        /// </summary>
        [Test]
        public void ZenrarixArab2015_01_02_2015_01_02IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            // Only PR time is summed. Because the expected 8h50 equals the whole work time, all
            // counted time is expected under PR and none under the other work-time codes.
            TimeSpan worktime = history.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual((new TimeSpan(8, 50, 0)), worktime);
        }
        /// <summary>
        /// Expects no night time. The span from 06:54:30 to 15:44:00 lies outside the 22:00–06:00
        /// night band set in the day definition.
        /// </summary>
        [Test]
        public void ZenrarixArab2015_01_02_2015_01_02IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            TimeSpan NightTime = history.GetNightTime();
            Assert.AreEqual((new TimeSpan(0, 0, 0)), NightTime);
        }
        /// <summary>
        /// Expects zero overtime overall, in line with 8h50 worked against the 10h33 norm.
        /// </summary>
        [Test]
        public void ZenrarixArab2015_01_02_2015_01_02IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            TimeSpan OvertimeSum = history.GetOvertimesSum();
            Assert.AreEqual((new TimeSpan(0, 0, 0)), OvertimeSum);
        }
        /// <summary>
        /// N1 to N5 are checked one at a time here and in the next four tests, each expected at
        /// zero, consistently with the zero overall sum.
        /// </summary>
        [Test]
        public void ZenrarixArab2015_01_02_2015_01_02IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            TimeSpan OvertimeSum = history.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual((new TimeSpan(0, 0, 0)), OvertimeSum);
        }
        [Test]
        public void ZenrarixArab2015_01_02_2015_01_02IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            TimeSpan OvertimeSum = history.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual((new TimeSpan(0, 0, 0)), OvertimeSum);
        }
        [Test]
        public void ZenrarixArab2015_01_02_2015_01_02IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            TimeSpan OvertimeSum = history.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual((new TimeSpan(0, 0, 0)), OvertimeSum);
        }
        [Test]
        public void ZenrarixArab2015_01_02_2015_01_02IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            TimeSpan OvertimeSum = history.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual((new TimeSpan(0, 0, 0)), OvertimeSum);
        }
        [Test]
        public void ZenrarixArab2015_01_02_2015_01_02IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            TimeSpan OvertimeSum = history.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual((new TimeSpan(0, 0, 0)), OvertimeSum);
        }
        /// <summary>
        /// Expects zero. The day is a WorkDay, no holidays are supplied, and
        /// SunAndHolidayCountBegin is 06:00 on the test day.
        /// </summary>
        [Test]
        public void ZenrarixArab2015_01_02_2015_01_02IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            TimeSpan SunAndholidaySum = history.GetSunAndHolidays();
            Assert.AreEqual((new TimeSpan(0, 0, 0)), SunAndholidaySum);
        }
        /// <summary>
        /// Expects no delay for an entry at 06:54:30 on a flexible working-time day whose
        /// DelayAfterTime is DateTime.MinValue.
        /// </summary>
        [Test]
        public void ZenrarixArab2015_01_02_2015_01_02IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            TimeSpan DelaysSum = history.GetDelays();
            Assert.AreEqual((new TimeSpan(0, 0, 0)), DelaysSum);
        }
        /// <summary>
        /// Expects no earlier exit for the 15:44:00 exit on a flexible working-time day whose
        /// EarlierExitBeforeTime is DateTime.MinValue.
        /// </summary>
        [Test]
        public void ZenrarixArab2015_01_02_2015_01_02IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            TimeSpan EarlierExitsSum = history.GetEarlierExits();
            Assert.AreEqual((new TimeSpan(0, 0, 0)), EarlierExitsSum);
        }

    }
}
