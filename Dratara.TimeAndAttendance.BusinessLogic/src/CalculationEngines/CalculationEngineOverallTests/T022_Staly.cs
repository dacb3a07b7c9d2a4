/*
 * Builds one fixed scenario for a calculation engine and checks the summaries the engine reports.
 * The scenario has a single employee and one fixed-hours calendar day, and that day is also listed
 * as a holiday. One entry event falls before the shift and one exit event falls after it.
 * SetupEmployee fills the private fields with the employee, calendar day, attendance types,
 * events, absences, holidays and type pairs. SetupTest then wraps those fields into a
 * TaWorkPeriod, so it must run second. Each test repeats that pair, passes WorkPeriod to
 * CalculateWorkResults, reads WorkHistory and compares one TimeSpan with an expected value.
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
    /// The engine instance created in the constructor lives on the fixture object, while each test
    /// rebuilds all of its input data before running the calculation.
    /// </summary>
    [TestFixture]
    public class T022_Staly
    {
        /// <summary>
        /// Shared by the work period and by each event's AnEmployee, so all of them refer to the
        /// same object.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the checked range; SetupTest moves it one day earlier when it builds the work
        /// period.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Equal to _fromDateTime here, so the range is one calendar day before SetupTest widens it
        /// by a day on each side.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holds the same day as the calendar work day, which the sun-and-holiday test relies on.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Punch events in time order: one entry with EventCode 0 and one exit with EventCode 16.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Left empty in this scenario.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Filled by setupAttendanceTypes; the tests read sums by the Code values defined there.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left empty by SetupEmployee.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Settable so another ICalculationEngine can be swapped in; the constructor supplies the
        /// default.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Replaced by SetupTest on every run and passed to CalculateWorkResults.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        public T022_Staly()
        {
            // Created once per fixture object rather than per test, so each test calls
            // CalculateWorkResults again on the same instance.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }


        /// <summary>
        /// Reads the fields without checking them, so SetupEmployee must have run first; otherwise
        /// the period gets null lists, a null employee and default dates.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }
            // With from and to both at midnight of the test day, the period runs from midnight of
            // the day before to midnight after the test day, 48 hours in all. Both events lie well
            // inside that span.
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
        /// Runs the two setup steps in their required order; the tests call the same pair directly.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Assigns a new list on each call, so repeated setups do not pile up duplicate types.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // Entries with PeriodType Period carry a BeginEventId and a BeginEventCode. This
            // entry's code 0 matches the entry event built in SetupEmployee, and the work-time
            // attendance test reads its sum by Code "PR".
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // Its BeginEventCode 16 matches the exit event's EventCode, and unlike "PR" it has
            // ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // IsBreak true together with ToWorkTime true; the "PO" entry next has IsBreak true but
            // ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, BeginEventCode = 19, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            // From here on AttendanceTypeId and BeginEventId differ (6 and 11 in this entry), so
            // code matching one to the other must not assume they are equal.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, BeginEventCode = 25, PredefinedCode = "ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, BeginEventCode = 26, PredefinedCode = "DYZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -2252579, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, BeginEventCode = 150, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, BeginEventCode = 101, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, BeginEventCode = 102, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, BeginEventCode = 103, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, BeginEventCode = 104, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "US5", Name = "Przerwa ", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, BeginEventCode = 105, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // The list is not sorted by AttendanceTypeId: 31 and 32 come before 26, so lookups by
            // position would not line up with ids.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // N1 to N5 are the only entries with AttendanceType Overtime; each overtime test
            // expects a zero sum for its code on this day.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            // From here on, entries use PeriodType Day and -1 for both BeginEventId and
            // BeginEventCode, so no event code in this scenario matches them. _absences is empty
            // in this scenario.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = -1468806, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "DE", Name = "Delegacja", ShortName = "", Color = -12042869, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            // Holiday is true here and on the "U" entries below, while "KR" and "CH" keep it
            // false.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = -3308225, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = "KR", Name = "Krwiodastwo", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "KR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = -12799119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = -8355840, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = -14634326, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UM", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UT", Name = "Urlop tacierzyński", ShortName = "", Color = -10510688, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UT", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = -13676721, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWY", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            // Like "NN", this Day entry has ToWorkTime false; the other Day entries have it true.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = -16713062, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UB", ToWorkTime = false, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 25, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = -6632142, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UO", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            // Highest AttendanceTypeId, placed last.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
        }

        /// <summary>
        /// Rebuilds every input field from scratch, including dates, employee, one-day calendar,
        /// types, events, absences, holidays and pairs. Each call replaces the lists, so a test
        /// never sees data added by another test.
        /// </summary>
        private void SetupEmployee()
        {
            // From and to are both midnight of the same day; SetupTest adds the one-day margins.
            _fromDateTime = new DateTime(2013, 01, 14, 0, 0, 0);
            _toDateTime = new DateTime(2013, 01, 14, 0, 0, 0);
            // EmploymentDate and DismissDate stay at DateTime.MinValue, and the calendar starts
            // with an empty CalendarDays list that wd1 fills below.
            _employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Kowalczyk",
                FirstName = "Jan",
                Calendar = new TaCalendar { CalendarId = 0, CalendarName = "Kalendarz_001", CalendarYear = 2013, CalendarDays = new List<TaCalendarWorkDayDef>() },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };
            // Fixed working-time day with a 07:00–15:00 shift and an 8-hour WorkHoursNorm. Its
            // 05:00–17:00 window matches EarlierEntryTime and LaterExitTime, night time is
            // 22:00–06:00, and begin and end precision are 60 with margin 1. The time fields sit
            // on a fixed base day different from WorkDayDate, while WorkDayDate and
            // SunAndHolidayCountBegin use the test day. Breaks, Overtimes, Shifts and the
            // constraint lists are empty.
            var wd1 = new TaCalendarWorkDayDef { WorkDayDate = new DateTime(2013, 01, 14, 0, 0, 0), DayDefinitionId = 2975, Code = "DR7", Name = "Dzień roboczy 7-15", ColorCode = -12490271, WorkDayType = TaWorkDayType.WorkDay, WorkingTimeType = TaWorkingTimeType.Fixed, DayDefBegin = new DateTime(2000, 01, 01, 5, 0, 0), DayDefEnd = new DateTime(2000, 01, 01, 17, 0, 0), StartWork = new DateTime(2000, 01, 01, 7, 0, 0), EndWork = new DateTime(2000, 01, 01, 15, 0, 0), TimeForExit = 0, LaterExitTime = new DateTime(2000, 01, 01, 17, 0, 0), EarlierEntryTime = new DateTime(2000, 01, 01, 5, 0, 0), OvertimeCalcType = 0, WorkHoursNorm = new TimeSpan(8, 0, 0), NightTimeBegin = new DateTime(2000, 01, 01, 22, 0, 0), NightTimeEnd = new DateTime(2000, 01, 01, 6, 0, 0), NumberOfShifts = 0, BegFirstShiftDate = new DateTime(2013, 1, 14, 0, 0, 0), BegEndWorkHour = new DateTime(2000, 1, 1, 5, 00, 0), BeginWorkPrecisionEnabled = true, EndWorkPrecisionEnabled = true, BeginWorkPresision = 60, EndWorkPrecision = 60, BeginWorkMargin = 1, EndWorkMargin = 1, DelayAfterTime = DateTime.MinValue, EarlierExitBeforeTime = DateTime.MinValue, SunAndHolidayCountBegin = new DateTime(2013, 01, 14, 5, 0, 0), Breaks = new List<TaAttendanceInterval>(), Overtimes = new List<TaAttendanceInterval>(), Shifts = new List<TaAttendanceInterval>(), ListNormativeMinConstraints = new List<TaConstraint>(), ListNormativeMaxConstraints = new List<TaConstraint>() };

            // The calendar's only day; it has no entry for the day before, although the work
            // period starts there.
            _employee.Calendar.CalendarDays.Add(wd1);

            // Called here so the types exist before SetupTest reads _attendancetypes.
            setupAttendanceTypes();

            // The two events fix the span on site: 15:21:20 minus 06:58:20 is exactly 8 h 23 min,
            // the value the total-time test expects.
            _events = new List<TaEvent>();
            // Entry at 06:58:20, 1 min 40 s before StartWork 07:00 and after EarlierEntryTime
            // 05:00; EventCode 0 matches the BeginEventCode of "PR".
            _events.Add(new TaEvent { EventID = 1, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 14, 6, 58, 20), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true } });
            // Exit at 15:21:20, 21 min 20 s after EndWork 15:00 and before LaterExitTime 17:00;
            // EventCode 16 matches the BeginEventCode of "PP".
            _events.Add(new TaEvent { EventID = 2, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 14, 15, 21, 20), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } });

            _absences = new List<TAAbsence>();

            _holidays = new List<TaHoliday>();
            // Lists the calendar work day itself as a holiday, with an empty HolidayName.
            _holidays.Add(new TaHoliday { HolidayName = "", HolidayDate = new DateTime(2013, 01, 14, 0, 0, 0) });
            // Left empty, so no type pairs take part in the calculation.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }



        #region Testy

        /// <summary>
        /// Expects 8 h of calculated work time. That equals 8 h 23 min on site minus 1 min 40 s
        /// before 07:00 and 21 min 20 s after 15:00, which is the 07:00–15:00 shift and
        /// WorkHoursNorm.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsWorkTimeOK()
        {
            // Fresh data for this test; the order matters because SetupTest reads what
            // SetupEmployee writes.
            SetupEmployee();
            SetupTest();
            // The calculation runs before WorkHistory is read, and the results are read from that
            // history.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var calculationResults = CalculationEngine.WorkHistory();
            // The calculated time is compared here, while the next test compares the raw time for
            // the same run.
            var workTime = calculationResults.GetCalcTimePeriod();
              Assert.AreEqual(new TimeSpan(8, 0, 0), workTime);
        }

        /// <summary>
        /// Expects the raw span between the two events, 15:21:20 minus 06:58:20 = 8 h 23 min, not
        /// the 8 h of the calculated time.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var calculationResults = CalculationEngine.WorkHistory();
            var totalTime = calculationResults.GetTimePeriod();
              Assert.AreEqual(new TimeSpan(8, 23, 0), totalTime);
        }

        /// <summary>
        /// Expects the same 8 h for the "PR" code alone, so all calculated work time is expected
        /// under that type.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var calculationResults = CalculationEngine.WorkHistory();
            var calcTimePR = calculationResults.GetAttendanceSumCalcTimePeriod("PR");
              Assert.AreEqual(new TimeSpan(8, 0, 0), calcTimePR);
        }

        /// <summary>
        /// Expects no night time: the 22:00–06:00 window ends 58 min 20 s before the entry event.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var calculationResults = CalculationEngine.WorkHistory();
            var totalTime = calculationResults.GetNightTime();
              Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
        }

        /// <summary>
        /// Expects zero overtime overall, even though the exit is 21 min 20 s after EndWork; the
        /// calendar day defines no Overtimes intervals.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var calculationResults = CalculationEngine.WorkHistory();
            var totalTime = calculationResults.GetOvertimesSum();
              Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
        }

        /// <summary>
        /// Checks the N1 sum on its own; like the total, it is expected to be zero.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var calculationResults = CalculationEngine.WorkHistory();
            var overtimeN1 = calculationResults.GetAttendanceSumCalcTimePeriod("N1");
              Assert.AreEqual(new TimeSpan(0, 0, 0), overtimeN1);
        }

        /// <summary>
        /// Checks the N2 sum on its own; expected zero.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var calculationResults = CalculationEngine.WorkHistory();
            var overtimeN2 = calculationResults.GetAttendanceSumCalcTimePeriod("N2");
              Assert.AreEqual(new TimeSpan(0, 0, 0), overtimeN2);
        }

        /// <summary>
        /// Checks the N3 sum on its own; expected zero.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var calculationResults = CalculationEngine.WorkHistory();
            var overtimeN3 = calculationResults.GetAttendanceSumCalcTimePeriod("N3");
              Assert.AreEqual(new TimeSpan(0, 0, 0), overtimeN3);
        }

        /// <summary>
        /// Checks the N4 sum on its own; expected zero.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var calculationResults = CalculationEngine.WorkHistory();
            var overtimeN4 = calculationResults.GetAttendanceSumCalcTimePeriod("N4");
              Assert.AreEqual(new TimeSpan(0, 0, 0), overtimeN4);
        }

        /// <summary>
        /// Checks the N5 sum on its own; expected zero.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var calculationResults = CalculationEngine.WorkHistory();
            var overtimeN5 = calculationResults.GetAttendanceSumCalcTimePeriod("N5");
              Assert.AreEqual(new TimeSpan(0, 0, 0), overtimeN5);
        }

        /// <summary>
        /// Expects 8 h of sun-and-holiday time, equal to the calculated work time, for a worked day
        /// that is also the one listed in _holidays.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var calculationResults = CalculationEngine.WorkHistory();
            var sunAndHoliday = calculationResults.GetSunAndHolidays();
              // An empty _holidays list would remove the holiday listing that this 8-hour
              // expectation is set up against.
              Assert.AreEqual(new TimeSpan(8, 0, 0), sunAndHoliday);
        }

        /// <summary>
        /// Expects no delay: the entry at 06:58:20 is before StartWork 07:00.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var calculationResults = CalculationEngine.WorkHistory();
            var delays = calculationResults.GetDelays();
              Assert.AreEqual(new TimeSpan(0, 0, 0), delays);
        }

        /// <summary>
        /// Expects no earlier exit: the exit at 15:21:20 is after EndWork 15:00.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var calculationResults = CalculationEngine.WorkHistory();
            var earlierExits = calculationResults.GetEarlierExits();
              Assert.AreEqual(new TimeSpan(0, 0, 0), earlierExits);
        }

        #endregion
    }
}
