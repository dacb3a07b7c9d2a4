/*
 * Checks the time-and-attendance calculation engine against one three-shift working day, 14
 * January 2015, worked from an entry at 05:54:20 to an exit at 13:21:20. SetupEmployee builds the
 * employee, the calendar day, the attendance types and the two punches. SetupTest wraps them in a
 * TaWorkPeriod. Each test rebuilds both, runs CalculateWorkResults, reads one total from
 * WorkHistory and compares it with a hand-worked value. A shared engine instance carries results
 * between calls, so the fresh data per test keeps one test's input out of the next.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit builds one instance of this fixture for all its tests by default, so the engine made
    /// in the constructor is reused, while every data field is overwritten by SetupEmployee at the
    /// start of each test.
    /// </summary>
    [TestFixture]
    public class T603_Zmianowy
    {
        /// <summary>
        /// Made once in the constructor; each test calls CalculateWorkResults on it and then reads
        /// the figures back through WorkHistory.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// The input for the next calculation; SetupTest builds a new one from the current field
        /// values, so it must run after SetupEmployee has filled them.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        /// <summary>
        /// Employee under test; SetupEmployee replaces this and the two dates on every call.
        /// </summary>
        TaEmployee _employee;
        DateTime _fromDateTime;
        DateTime _toDateTime;

        /// <summary>
        /// All five input lists are replaced by SetupEmployee. Holidays, absences and type pairs
        /// stay empty in this fixture, so only the calendar day, the attendance types and the two
        /// events feed the result.
        /// </summary>
        List<TaHoliday> _holidays;
        List<TaEvent> _events;
        List<TAAbsence> _absences;
        List<TaAttendancePeriod> _attendancetypes;
        List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Chooses the concrete RmDrataraTaCalculationEngine that every test in the fixture
        /// measures.
        /// </summary>
        public T603_Zmianowy()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Builds the period from the fields as they stand. The window runs one day before and one
        /// day after the requested dates: with both dates at 14 Jan 00:00, it spans 13 Jan 00:00 to
        /// 15 Jan 00:00, so both punches fall inside it.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null) WorkPeriod = null;
            // The lists are handed over by reference, so the period sees the same list instances
            // SetupEmployee just built.
            WorkPeriod = new TaWorkPeriod()
            {
                Employee = _employee,
                FromDateTime = _fromDateTime.AddDays(-1),
                ToDateTime = _toDateTime.AddDays(1),
                Holidays = _holidays,
                EventsList = _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs,
            };
        }
        /// <summary>
        /// Runs the same two steps, in the same order, that each test runs at its start.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }
        /// <summary>
        /// Fills the attendance-type catalogue. Period-type entries are matched to punches through
        /// BeginEventId and BeginEventCode; day-type entries describe whole-day absences. The ids
        /// are neither contiguous nor sorted (31 and 32 come before 26 to 30, and 33 comes last),
        /// so nothing should depend on list position.
        /// </summary>
        void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();

            // Its BeginEventId 1 and BeginEventCode 0 equal the EventTypeId and EventCode of the
            // entry punch below, and ToWorkTime is true; the "PR" assertion reads this type's sum.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // Its BeginEventId 2 and BeginEventCode 16 equal the EventTypeId and EventCode of the
            // exit punch below; ToWorkTime is false.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // Flagged as a break but still counted toward work time, unlike the lunch break on the
            // next line, which has IsBreak true and ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, BeginEventCode = 19, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 6, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, BeginEventCode = 25, PredefinedCode = "ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 7, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, BeginEventCode = 26, PredefinedCode = "DYZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 8, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -2252579, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, BeginEventCode = 150, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 9, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, BeginEventCode = 101, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 10, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, BeginEventCode = 102, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 11, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, BeginEventCode = 103, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 12, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, BeginEventCode = 104, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // IsBreak is false here despite the name, so any break handling keyed on IsBreak will
            // not apply to this type.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 13, Code = "US5", Name = "Przerwa ", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, BeginEventCode = 105, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // N1 to N5 are the only entries with AttendanceType Overtime; each of them is asserted
            // to total zero for this day.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });

            // Day-type absences carry -1 in both begin-event fields, so neither punch in this
            // fixture, with type ids 1 and 2, matches them.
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
        /// Rebuilds the whole scenario: a one-day range, an employee with a one-day shifted
        /// calendar, the type catalogue and one entry/exit pair. Holidays, absences and type pairs
        /// are left empty. Calling it again discards the previous objects entirely.
        /// </summary>
        private void SetupEmployee()
        {
            // From and to are the same midnight, so the requested range is the single day 14 Jan
            // 2015. SetupTest widens it to 13 to 15 Jan.
            _fromDateTime = new DateTime(2015, 1, 14);
            _toDateTime = new DateTime(2015, 1, 14);

            // Employment starts on 1 Jan 2015, before the calculated day. DismissDate is
            // DateTime.MinValue, and CalendarDays starts empty and receives its only day further
            // down.
            _employee = new TaEmployee
            {
                EmployeeId = 3, EmployeeTaid = "004", LastName = "Przykładowy", FirstName = "Jan",
                Calendar = new TaCalendar() { CalendarId = 0, CalendarName = "Kalendarz_001", CalendarYear = 2015, CalendarDays = new List<TaCalendarWorkDayDef>() },
                Groupid = 3,
                EmploymentDate = new DateTime(2015, 1, 1, 11, 18, 17),
                DismissDate = DateTime.MinValue
            };

            // A shifted working day with an 8-hour norm and three shifts. StartWork and EndWork
            // carry only times on 1 Jan 2000 and span 24 hours. The night window runs from 22:00
            // to 06:00 on the same date, so its end is earlier than its begin and it wraps
            // midnight. BegFirstShiftDate and SunAndHolidayCountBegin are both 06:00 on the
            // calculated day, matching the first shift's start. Precision rounding is disabled;
            // the margins are 5 and 25.
            var day1 = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2015, 1, 14), DayDefinitionId = 2855, Code = "DR1", Name = "Dzień roboczy 3 zmiany", ColorCode = -7876870, WorkDayType = TaWorkDayType.WorkDay, WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue, DayDefEnd = DateTime.MinValue, StartWork = new DateTime(2000, 1, 1, 0, 0, 0), EndWork = new DateTime(2000, 1, 2, 0, 0, 0),
                TimeForExit = 0, LaterExitTime = DateTime.MinValue, EarlierEntryTime = DateTime.MinValue, OvertimeCalcType = 0, WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0), NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0), NumberOfShifts = 3, BegFirstShiftDate = new DateTime(2015, 1, 14, 6, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0), BeginWorkPrecisionEnabled = false, EndWorkPrecisionEnabled = false, BeginWorkPresision = 30, EndWorkPrecision = 30, BeginWorkMargin = 5,
                EndWorkMargin = 25, DelayAfterTime = DateTime.MinValue, EarlierExitBeforeTime = DateTime.MinValue, SunAndHolidayCountBegin = new DateTime(2015, 1, 14, 6, 0, 0),
                Breaks = new List<TaAttendanceInterval>(), Overtimes = new List<TaAttendanceInterval>(), Shifts = new List<TaAttendanceInterval>(), ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // The three shifts are contiguous 8-hour blocks covering 24 hours from 06:00. The
            // third ends at 06:00 on 15 Jan, beyond the 15 Jan 00:00 end of the window SetupTest
            // builds.
            day1.Shifts.Add(new TaAttendanceInterval() { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 14, 6, 0, 0), EndInterval = new DateTime(2015, 1, 14, 14, 0, 0), AttendanceType = null, Trim = false });
            // Starts exactly where the first shift ends, at 14:00, so there is no gap between the
            // blocks.
            day1.Shifts.Add(new TaAttendanceInterval() { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 14, 14, 0, 0), EndInterval = new DateTime(2015, 1, 14, 22, 0, 0), AttendanceType = null, Trim = false });
            // The only shift that crosses midnight, running from 22:00 on the 14th to 06:00 on the
            // 15th.
            day1.Shifts.Add(new TaAttendanceInterval() { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 14, 22, 0, 0), EndInterval = new DateTime(2015, 1, 15, 6, 0, 0), AttendanceType = null, Trim = false });

            // The calendar holds just this day, so no calendar day exists for 13 or 15 Jan, the
            // extra days SetupTest adds to the window.
            _employee.Calendar.CalendarDays.Add(day1);

            // Must run before SetupTest, which copies the _attendancetypes reference into the work
            // period.
            setupAttendanceTypes();

            // Two punches make up the day: an entry 5 min 40 s before the 06:00 first shift, and
            // an exit 38 min 40 s before that shift ends at 14:00.
            _events = new List<TaEvent>();
            // Event type 1 with code 0 pairs this punch with the PR begin fields, so the time
            // after it counts as work.
            _events.Add(new TaEvent()
            {
                EventID = 229, AnEmployee = _employee, EventController = new TaControlPoint()
                {
                    ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 14, 5, 54, 20), IsDeleted = false,
                TaType = new TaEventType() { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true }
            });

            // Event type 2 with code 16 pairs this punch with the PP type, which does not count to
            // work time. PR time therefore ends here, at 13:21:20.
            _events.Add(new TaEvent()
            {
                EventID = 242, AnEmployee = _employee, EventController = new TaControlPoint()
                {
                    ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 14, 13, 21, 20), IsDeleted = false,
                TaType = new TaEventType() { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
            });

            // No absences, holidays or type pairs exist in this scenario, so only the punches and
            // the calendar shape the results.
            _absences = new List<TAAbsence>();

            _holidays = new List<TaHoliday>();

            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

        }

        #region Tests
        /// <summary>
        /// Each test follows the same pattern: rebuild the data, calculate, then read one figure
        /// from the history. Reading WorkHistory before calculating would return whatever the
        /// shared engine kept from the previous test.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsWorkTimeOK()
        {
            // Called again even though earlier tests already ran it; without this, SetupTest would
            // reuse lists that a previous calculation may have altered.
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var ts = wh.GetCalcTimePeriod();
            // Worked example: 13:21:20 − 05:54:20 = 7 h 27 min 0 s exactly, the full span from
            // entry to exit.
            Assert.AreEqual(new TimeSpan(7, 27, 0), ts);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            // Expected to match the calculated period exactly, because the day contains no break,
            // absence or other-type punches that could separate the two figures.
            var ts = wh.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(7, 27, 0), ts);            
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            // Sums only time attributed to the PR type. Since the whole span between the two
            // punches starts with a PR entry, it equals the full 7 h 27 min.
            var ts = wh.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(7, 27, 0), ts);  
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var ts = wh.GetNightTime();
            // The only overlap between the 05:54:20 to 13:21:20 span and the 22:00 to 06:00 night
            // window is 05:54:20 to 06:00:00, which is 5 min 40 s on the clock. The asserted value
            // is 6 min.
            Assert.AreEqual(TimeSpan.Parse("00:06:00"), ts);  
        }

        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var ts = wh.GetOvertimesSum();
            // The 7 h 27 min worked is below the 8 h WorkHoursNorm, and zero overtime is expected.
            Assert.AreEqual(TimeSpan.Parse("00:00:00"), ts);  
        }

        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            // The overtime-type totals N1 through N5 are each checked separately against zero, so
            // a wrong split across overtime types fails the matching test even when the overall
            // overtime sum stays zero.
            var ts = wh.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(TimeSpan.Parse("00:00:00"), ts);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            // The same zero check for the N2 overtime type.
            var ts = wh.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(TimeSpan.Parse("00:00:00"), ts);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            // The same zero check for the N3 overtime type.
            var ts = wh.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(TimeSpan.Parse("00:00:00"), ts);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            // The same zero check for the N4 overtime type.
            var ts = wh.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(TimeSpan.Parse("00:00:00"), ts);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            // The same zero check for the N5 overtime type.
            var ts = wh.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(TimeSpan.Parse("00:00:00"), ts);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            // 14 Jan 2015 is a Wednesday and the holiday list is empty, so the expected
            // Sunday-and-holiday time is zero.
            var ts = wh.GetSunAndHolidays();
            Assert.AreEqual(TimeSpan.Parse("00:00:00"), ts);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            // The entry at 05:54:20 precedes the 06:00 first-shift start, so no delay is expected.
            var ts = wh.GetDelays();
            Assert.AreEqual(TimeSpan.Parse("00:00:00"), ts);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            // The exit at 13:21:20 comes before the 14:00 end of the first shift, yet the asserted
            // early-exit total is zero; any change to how the engine judges early exits on shifted
            // days will surface in this test.
            var ts = wh.GetEarlierExits();
            Assert.AreEqual(TimeSpan.Parse("00:00:00"), ts);
        }
        #endregion
    }
}
