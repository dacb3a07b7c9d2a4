/*
 * Checks one employee's computed time figures against fixed expected values, using an engine fixed
 * in the constructor. Each test first calls SetupEmployee to fill the private fields with a
 * calendar day, clock events, the attendance type catalog and empty absence, holiday and pair
 * lists. It then calls SetupTest to pack those fields into WorkPeriod, runs CalculateWorkResults
 * on it and reads one figure from WorkHistory. The weekly test edits the fields between these two
 * calls, so SetupTest must always come last and the calculation must follow it.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Every test rebuilds its input from scratch, so the order in which NUnit runs them does not
    /// change the data each one sees.
    /// </summary>
    [TestFixture]
    public class T013_Staly
    {
        /// <summary>
        /// Holds the calendar that SetupEmployee builds; the weekly test replaces its days before
        /// the work period is packed.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the range under test. SetupTest moves it back one day, so the period handed to
        /// the engine begins a day earlier.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the range under test. SetupTest moves it forward one day; with both ends on the
        /// same day the period spans three days.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Left empty in SetupEmployee, so no holiday affects the expected figures.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events in time order: an entry and an exit on the day before the tested day, then
        /// an entry and an exit on the tested day.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Left empty, so the results rest on the clock events and the calendar alone.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalog of attendance types that setupAttendanceTypes fills. The tests look figures up
        /// by the Code values it defines, such as PR and N1 to N5.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left empty in SetupEmployee; it is passed to the engine through
        /// WorkPeriod.AttendanceTypesPairs.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Created once in the constructor. Tests that run on the same fixture instance therefore
        /// share this engine, and each reads WorkHistory only after its own CalculateWorkResults
        /// call.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Rebuilt by each SetupTest call, so a test always hands the engine the field values as
        /// they stand at that moment.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        public T013_Staly()
        {
            // The concrete engine is fixed here; every test exercises this one implementation
            // through the ICalculationEngine interface.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Packs the private fields into a fresh work period. The fields must already be set by
        /// SetupEmployee, otherwise the employee and the lists are null or left over from an
        /// earlier call.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // Example: with _fromDateTime and _toDateTime both at midnight of the tested day, the
            // period runs from midnight of the day before to midnight of the day after. That range
            // takes in the previous day's events and everything on the tested day.
            WorkPeriod = new TaWorkPeriod()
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
        /// Does the same two setup steps, in the same order, that each test does at its start.
        /// </summary>
        public void InitializaData()
        {
            // Must come first: SetupTest reads the fields this call fills.
            SetupEmployee();
            SetupTest();
        }
        /// <summary>
        /// Fills _attendancetypes only; it reads no other field, so it could run at any point
        /// before SetupTest.
        /// </summary>
        private void setupAttendanceTypes()
        {

            // A new list each time, so repeated setup does not pile up duplicate types.
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR has BeginEventCode 0, the same EventCode the entry events in SetupEmployee carry.
            // The IsWorkTimeAttendanceOK test sums this code.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // PP has BeginEventCode 16, the same EventCode as the exit events in SetupEmployee.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // SN, PO and US2 are the only entries with IsBreak true. Of the three, only PO also
            // has ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, BeginEventCode = 19, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 6, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, BeginEventCode = 25, PredefinedCode = "ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 7, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, BeginEventCode = 26, PredefinedCode = "DYZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 8, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -2252579, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, BeginEventCode = 150, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 9, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, BeginEventCode = 101, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 10, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, BeginEventCode = 102, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 11, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, BeginEventCode = 103, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 12, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, BeginEventCode = 104, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 13, Code = "US5", Name = "Przerwa ", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, BeginEventCode = 105, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // AttendanceTypeId values are not added in ascending order. Ids 31 and 32 come here,
            // 26 to 30 follow, and 33 is last, so code that wants an entry should match on Id or
            // Code rather than position.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // N1 to N5 are the entries typed AdditionalsType.Overtime. The overtime tests query
            // these codes one by one.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            // The day-based absence entries from here on use -1 for both BeginEventId and
            // BeginEventCode, a value no event in this fixture carries.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 14, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 15, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = -1468806, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 16, Code = "DE", Name = "Delegacja", ShortName = "", Color = -12042869, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 17, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = -3308225, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 18, Code = "KR", Name = "Krwiodastwo", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "KR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 19, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = -12799119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 20, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = -8355840, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 21, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = -14634326, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UM", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 22, Code = "UT", Name = "Urlop tacierzyński", ShortName = "", Color = -10510688, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UT", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 23, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = -13676721, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWY", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 24, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = -16713062, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UB", ToWorkTime = false, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 25, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = -6632142, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UO", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 33, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
        }
        /// <summary>
        /// Builds the full input for the single-day case. It creates new lists for the calendar
        /// days, events, absences, holidays and pairs on every call, so any edits a previous test
        /// made to those lists are discarded.
        /// </summary>
        private void SetupEmployee()
        {
            // From and to are the same midnight, so the range under test is one calendar day
            // before SetupTest widens it.
            _fromDateTime = new DateTime(2013, 1, 9, 0, 0, 0);
            _toDateTime = new DateTime(2013, 1, 9, 0, 0, 0);
            // The calendar starts with an empty day list and receives its one day definition
            // further down.
            _employee = new TaEmployee()
            {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Nowicki",
                FirstName = "Adam",
                Calendar = new TaCalendar()
                {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>(),
                },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // Fixed working time from 07:00 to 15:00 with an 8-hour norm, inside a day window from
            // 05:00 to 17:00. Example: the tested day's entry at 06:51:10 is 8 min 50 s before
            // StartWork, and the exit at 15:27:10 is 27 min 10 s after EndWork.
            TaCalendarWorkDayDef ccworkDay1 = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2013, 1, 9),
                DayDefinitionId = 2263,
                Code = "DR7",
                Name = "Dzień roboczy 7-15",
                ColorCode = -12490271,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 5, 0, 0),
                DayDefEnd = new DateTime(2000, 1, 1, 17, 0, 0),
                StartWork = new DateTime(2000, 1, 1, 7, 0, 0),
                EndWork = new DateTime(2000, 1, 1, 15, 0, 0),
                TimeForExit = 0,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 1,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2013, 1, 9),
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2013, 1, 9, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>()
                {
                    new TaAttendanceInterval()
                    {
                        AttType = TaIntervalType.TaOvertime,
                        BeginInterval = new DateTime(2013, 1, 9, 6, 0, 0),
                        EndInterval = new DateTime(2013, 1, 9, 6, 0, 0),
                        AttendanceType = new TaAttendancePeriod() { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = -984833, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false },
                        Trim = false
                    }
                },
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };
            // The day definition only reaches the employee once it is added here; without it the
            // calendar has no days.
            _employee.Calendar.CalendarDays.Add(ccworkDay1);
            // Builds the attendance catalog as part of the same setup, so SetupEmployee alone
            // leaves every field SetupTest needs ready.
            setupAttendanceTypes();
            //Eventy:
            _events = new List<TaEvent>();
            // Entry on the day before the tested day, at 06:58:10. It lies inside the widened
            // period because SetupTest starts the range a day early.
            _events.Add(new TaEvent()
            {
                EventID = 1,
                AnEmployee = _employee,
                EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 8, 6, 58, 10),
                IsDeleted = false,
                TaType = new TaEventType() { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true }
            });
            // Exit closing the previous day's pair at 15:20:40. It uses EventCode 16, the same as
            // the tested day's exit.
            _events.Add(new TaEvent()
            {
                EventID = 2,
                AnEmployee = _employee,
                EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 8, 15, 20, 40),
                IsDeleted = false,
                TaType = new TaEventType() { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
            });
            // Entry on the tested day at 06:51:10. The weekly test reuses its controller, type and
            // time of day as the template for its entries.
            _events.Add(new TaEvent()
            {
                EventID = 3,
                AnEmployee = _employee,
                EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 9, 6, 51, 10),
                IsDeleted = false,
                TaType = new TaEventType() { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true }
            });
            // Exit on the tested day at 15:27:10. Worked example: 15:27:10 minus 06:51:10 is 8 h
            // 36 min, the value IsTotalTimeOK expects.
            _events.Add(new TaEvent()
            {
                EventID = 4,
                AnEmployee = _employee,
                EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 9, 15, 27, 10),
                IsDeleted = false,
                TaType = new TaEventType() { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
            });

            //Nieobecności i zwolnienia:
            _absences = new List<TAAbsence>();

            //Święta:
            _holidays = new List<TaHoliday>();

            // Every list is set to an empty list rather than null before SetupTest packs it.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }
        [Test]
        public void HerbertGerstner2013_01_09_2013_01_09IsWorkTimeOK()
        {
         
            // Setup runs inside the test so each test starts from freshly built data.
            SetupEmployee();
            SetupTest();

            // Must run before WorkHistory is read; the figures checked below come from this call.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var val = workHistory.GetCalcTimePeriod();
            // Expects 8 hours, which is both the day's WorkHoursNorm and the span from 07:00 to
            // 15:00.
            Assert.AreEqual(new TimeSpan(8, 00, 00), val);

        }
        [Test]
        public void HerbertGerstner2013_01_09_2013_01_09IsTotalTimeOK()
        {
         
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var val = workHistory.GetTimePeriod();
            // Expects the full 8 h 36 min between the tested day's entry at 06:51:10 and exit at
            // 15:27:10.
            Assert.AreEqual(new TimeSpan(8, 36, 00), val);

        }

        [Test]
        public void HerbertGerstner2013_01_09_2013_01_09IsWorkTimeAttendanceOK()
        {
       
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            // Sums only the time filed under code PR.
            var val = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            // Expects 6 hours under PR. Together with the 2 hours the N1 test expects, this adds
            // up to the 8 hours that IsWorkTimeOK expects.
            Assert.AreEqual(new TimeSpan(6, 00, 00), val);

        }
        [Test]
        public void HerbertGerstner2013_01_09_2013_01_09IsNightTimeOK()
        {

            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var val = workHistory.GetNightTime();
            // Expects zero night time. The night window runs from 22:00 to 06:00, and the tested
            // day's events fall between 06:51:10 and 15:27:10, outside it.
            Assert.AreEqual(new TimeSpan(00, 00, 00), val);

        }
        [Test]
        public void HerbertGerstner2013_01_09_2013_01_09IsOvertimeOK()
        {

            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            // Total over all overtime codes.
            var val = workHistory.GetOvertimesSum();
            // Expects 2 hours, the same value the N1 test expects on its own, while N2 to N5 each
            // expect zero.
            Assert.AreEqual(new TimeSpan(2, 00, 00), val);

        }
        [Test]
        public void HerbertGerstner2013_01_09_2013_01_09IsOvertimeN1OK()
        {

            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var val = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            // N1 is the code of the first overtime type in the catalog and of the overtime
            // interval on the day definition.
            Assert.AreEqual(new TimeSpan(2, 00, 00), val);

        }
        [Test]
        public void HerbertGerstner2013_01_09_2013_01_09IsOvertimeN2OK()
        {

            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var val = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            // N2 to N5 each expect zero, so the whole 2-hour overtime total must land on N1.
            Assert.AreEqual(new TimeSpan(00, 00, 00), val);

        }
        [Test]
        public void HerbertGerstner2013_01_09_2013_01_09IsOvertimeN3OK()
        {

            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var val = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(00, 00, 00), val);

        }
        [Test]
        public void HerbertGerstner2013_01_09_2013_01_09IsOvertimeN4OK()
        {

            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var val = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(00, 00, 00), val);

        }
        [Test]
        public void HerbertGerstner2013_01_09_2013_01_09IsOvertimeN5OK()
        {

            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var val = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(00, 00, 00), val);

        }
        /// <summary>
        /// The week of 7-13 Jan 2013 with this day's definition on Monday to Friday and Saturday
        /// and Sunday off: an entry and exit each working day but Friday, which has an entry only.
        /// The days off, with no events, count no missing entry or exit and have no registration.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_07_2013_01_13IsMissingEntriesAndExitsOK()
        {
            // The single-day setup runs first only to supply the templates read on the next lines;
            // the calendar and event lists are cleared right after.
            SetupEmployee();
            // The template day is read before Clear, which would otherwise leave nothing at index
            // 0.
            var day = _employee.Calendar.CalendarDays[0];
            // Index 2 is the tested day's entry and index 3 its exit. Both references are taken
            // before the event list is cleared.
            var entry = _events[2];
            var exit = _events[3];
            _employee.Calendar.CalendarDays.Clear();
            _events.Clear();
            // Seven iterations, Monday to Sunday, checked through DayOfWeek rather than assumed
            // from the dates.
            for (var date = new DateTime(2013, 1, 7); date <= new DateTime(2013, 1, 13); date = date.AddDays(1))
            {
                var dayOff = date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday;
                // Each day is built from the template day's constructor argument and then given
                // its own date and a WorkDay or DayOff type.
                _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef(day) { WorkDayDate = date, WorkDayType = dayOff ? TaWorkDayType.DayOff : TaWorkDayType.WorkDay });
                // EventID follows the list count, giving ids 1 to 9: Monday takes 1 and 2, Tuesday
                // 3 and 4, Wednesday 5 and 6, Thursday 7 and 8, and Friday's lone entry 9.
                if (!dayOff)
                    _events.Add(new TaEvent { EventID = _events.Count + 1, AnEmployee = _employee, EventController = entry.EventController, EventDate = date + entry.EventDate.TimeOfDay, TaType = entry.TaType });
                // Friday skips the exit, so that day is left with an entry and no matching exit.
                if (!dayOff && date.DayOfWeek != DayOfWeek.Friday)
                    _events.Add(new TaEvent { EventID = _events.Count + 1, AnEmployee = _employee, EventController = exit.EventController, EventDate = date + exit.EventDate.TimeOfDay, TaType = exit.TaType });
            }
            // Changes the range to the whole week. This must happen before SetupTest, which reads
            // these fields and widens the range by a day at each end.
            _fromDateTime = new DateTime(2013, 1, 7);
            _toDateTime = new DateTime(2013, 1, 13);
            // Runs after every field edit above, so WorkPeriod holds the weekly calendar and the
            // nine events.
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            // Zero missing entries: all five working days have an entry, and the two days off have
            // none but are not counted.
            Assert.AreEqual(0, workHistory.GetHowManyMissingEntries());
            // One missing exit: Friday's entry has no exit after it.
            Assert.AreEqual(1, workHistory.GetHowManyMissingExits());
            // The Saturday, a day off with no events, is expected to report the text "No
            // Registration".
            Assert.AreEqual("No Registration", workHistory.GetAbsenceNameForDate(new DateTime(2013, 1, 12)));
        }
        [Test]
        public void HerbertGerstner2013_01_09_2013_01_09IsSunAndholidayOK()
        {

            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var val = workHistory.GetSunAndHolidays();
            // Expects zero, since the day is typed WorkDay and the holiday list is empty.
            Assert.AreEqual(new TimeSpan(00, 00, 00), val);

        }
        [Test]
        public void HerbertGerstner2013_01_09_2013_01_09IsDelaysOK()
        {

            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var val = workHistory.GetDelays();
            // Expects zero delay: the entry at 06:51:10 comes before the 07:00 start of work.
            Assert.AreEqual(new TimeSpan(00, 00, 00), val);

        }
        [Test]
        public void HerbertGerstner2013_01_09_2013_01_09IsEarlierExitsOK()
        {

            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var val = workHistory.GetEarlierExits();
            // Expects zero early exit: the exit at 15:27:10 comes after the 15:00 end of work.
            Assert.AreEqual(new TimeSpan(00, 00, 00), val);

        }
    }
}
