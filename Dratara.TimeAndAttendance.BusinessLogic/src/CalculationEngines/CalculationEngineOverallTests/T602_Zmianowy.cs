/*
 * Checks the time-and-attendance calculation engine against one employee on a three-shift
 * calendar, over a night stay from 21:50 on 27 January 2015 to 06:23 the next morning.
 * SetupEmployee builds all input: the calendar day with its shifts, the catalogue of attendance
 * types and the turnstile events. SetupTest then wraps that input in a TaWorkPeriod that is one
 * day wider on each side. Each test repeats the same steps: build, call CalculateWorkResults, read
 * WorkHistory, then assert one total (worked time, night time, overtime, Sunday/holiday time,
 * delays or early exits). The call order matters because the history is read only after a
 * calculation has run.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests {
    /// <summary>
    /// NUnit fixture; every test builds its input from scratch and then runs the one shared engine
    /// on it.
    /// </summary>
    [TestFixture]
    public class T602_Zmianowy {

        #region pola i wartości referencyjne testowej grupy
        /// <summary>
        /// Only employee in the data; every event and the single calendar day belong to it.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the day under test (27 January 00:00); SetupTest moves it one day earlier
        /// before passing it on.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the day under test (28 January 00:00); SetupTest moves it one day later, so
        /// events after midnight on the 28th still fall inside the period.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Set to an empty list in SetupEmployee; no public holidays are involved.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Turnstile readings, filled in SetupEmployee; the expected totals depend on how these are
        /// paired into stays.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Set to an empty list; no absences are recorded for the period.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance types built by setupAttendanceTypes; the tests look up entries
        /// by code ("PR", "N1" to "N5").
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Set to an empty list in SetupEmployee.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        #endregion

        /// <summary>
        /// Creates the engine once per fixture instance, so the tests share it and each one
        /// recalculates before it reads results.
        /// </summary>
        public T602_Zmianowy() {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Public setter, so a different ICalculationEngine can be assigned before the tests run.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input for the engine, rebuilt by SetupTest on every call from the current field values.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Builds WorkPeriod from the fields, so SetupEmployee must run first; otherwise the lists
        /// are null and the dates are default.
        /// </summary>
        private void SetupTest() {
            if (WorkPeriod != null) WorkPeriod = null;
            // Widens the window from 27–28 January to 26 January 00:00 through 29 January 00:00,
            // so the night stay that ends at 06:23 on the 28th is fully inside it.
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
        /// Runs the same two setup steps, in the same order, that each test repeats inline.
        /// </summary>
        public void InitializaData() {
            SetupEmployee();//według wcześniej utworzonego employee
            SetupTest();
        }

        /// <summary>
        /// Fills the catalogue of attendance types. Period types are started by events whose code
        /// matches BeginEventCode; day types are whole-day absences.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR has BeginEventCode 0, the same code as the "Wejście" events, and ToWorkTime true;
            // the PR total asserted by the tests is read from this type.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // PP has BeginEventCode 16, the same code as the "Wyjście" events, and ToWorkTime
            // false, so time after an exit is not counted as work.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // Breakfast is a break (IsBreak) that still counts to work time, whereas lunch (PO)
            // below is a break that does not.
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
            // Ids in the catalogue are not in order of insertion (31 and 32 come before 26 to 30);
            // lookups in the tests use Code, not position.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // N1 to N5 are the overtime types (AdditionalsType.Overtime); each of them is asserted
            // to total zero for this stay.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            // Day-level absence types carry BeginEventId and BeginEventCode of -1, so no turnstile
            // event starts them.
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
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
        }

        /// <summary>
        /// Builds the full scenario: the test day boundaries, the employee with one three-shift
        /// calendar day, the attendance catalogue, five events and empty absence, holiday and pair
        /// lists.
        /// </summary>
        private void SetupEmployee()
        {

            // Only 27 January has a calendar entry; the stay that runs past midnight is expected
            // to be booked to this day.
            _fromDateTime = new DateTime(2015, 1, 27, 0, 0, 0);
            _toDateTime = new DateTime(2015, 1, 28, 0, 0, 0);

            // EmploymentDate 1 January 2015 is before the test day, so the employee is employed
            // throughout the period.
            _employee = new TaEmployee { EmployeeId = 3, EmployeeTaid = "004", LastName = "Testowy", FirstName = "Pracownik", Calendar = new TaCalendar { CalendarId = 0, CalendarName = "Kalendarz_001", CalendarYear = 2015, CalendarDays = new List<TaCalendarWorkDayDef>() }, Groupid = 3, EmploymentDate = new DateTime(2015, 1, 1, 11, 18, 17), DismissDate = DateTime.MinValue };
            // Shifted day with an 8-hour norm and three shifts from 06:00. The night window
            // 22:00–06:00 has an end clock time earlier than its begin, so it crosses midnight and
            // lasts 8 hours. The Overtimes and Breaks lists are empty.
            var workDayDef = new TaCalendarWorkDayDef { WorkDayDate = new DateTime(2015, 1, 27, 0, 0, 0), DayDefinitionId = 2868, Code = "DR1", Name = "Dzień roboczy 3 zmiany", ColorCode = -7876870, WorkDayType = TaWorkDayType.WorkDay, WorkingTimeType = TaWorkingTimeType.Shifted, DayDefBegin = DateTime.MinValue, DayDefEnd = DateTime.MinValue, StartWork = new DateTime(2000, 1, 1, 0, 0, 0), EndWork = new DateTime(2000, 1, 2, 0, 0, 0), TimeForExit = 0, LaterExitTime = DateTime.MinValue, EarlierEntryTime = DateTime.MinValue, OvertimeCalcType = 0, WorkHoursNorm = new TimeSpan(8, 0, 0), NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0), NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0), NumberOfShifts = 3, BegFirstShiftDate = new DateTime(2015, 1, 27, 6, 0, 0), BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0), BeginWorkPrecisionEnabled = false, EndWorkPrecisionEnabled = false, BeginWorkPresision = 30, EndWorkPrecision = 30, BeginWorkMargin = 5, EndWorkMargin = 25, DelayAfterTime = DateTime.MinValue, EarlierExitBeforeTime = DateTime.MinValue, SunAndHolidayCountBegin = new DateTime(2015, 1, 27, 6, 0, 0), Breaks = new List<TaAttendanceInterval>(), Overtimes = new List<TaAttendanceInterval>(), Shifts = new List<TaAttendanceInterval>(), ListNormativeMinConstraints = new List<TaConstraint>(), ListNormativeMaxConstraints = new List<TaConstraint>() };
            // First shift, 06:00–14:00 on the 27th; the only event in it is the exit at 07:21,
            // which has no matching entry before it.
            workDayDef.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 27, 6, 0, 0), EndInterval = new DateTime(2015, 1, 27, 14, 0, 0), AttendanceType = null, Trim = false });
            workDayDef.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 27, 14, 0, 0), EndInterval = new DateTime(2015, 1, 27, 22, 0, 0), AttendanceType = null, Trim = false });
            // Third shift, 22:00 on the 27th to 06:00 on the 28th. The 21:50 entry is 10 minutes
            // before it starts and the 06:23 exit is 23 minutes after it ends, which is why zero
            // delays and zero early exits are expected.
            workDayDef.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 27, 22, 0, 0), EndInterval = new DateTime(2015, 1, 28, 6, 0, 0), AttendanceType = null, Trim = false });
            // The day definition is attached before any events are added; the events refer to the
            // employee object that holds this calendar.
            _employee.Calendar.CalendarDays.Add(workDayDef);
            // Builds the catalogue here so that every test setup starts with a new list.
            setupAttendanceTypes();
            // Five events in date order. The calculation is expected to produce one stay, from the
            // 21:50 entry to the 06:23 exit, out of them.
            _events = new List<TaEvent>();
            // Exit at 07:21 on the 27th with no entry before it in the list.
            _events.Add(new TaEvent { EventID = 546, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 27, 7, 21, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } });
            // Entry at 21:50:10 that starts the stay. From here to the 06:23:00 exit is 8:32:50;
            // the tests assert 8:33:00.
            _events.Add(new TaEvent { EventID = 562, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 27, 21, 50, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true } });
            // A second entry at 05:41 on the 28th while the stay is still open; the 8:33 totals
            // expect it to add no time and to end nothing.
            _events.Add(new TaEvent { EventID = 564, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 28, 5, 41, 20), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true } });
            // Exit at 06:23:00 that closes the stay, 23 minutes after the night window and the
            // third shift end.
            _events.Add(new TaEvent { EventID = 571, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 28, 6, 23, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } });
            // Exit at 14:01 on the 28th flagged IsDeleted; the expected totals count no time from
            // it.
            _events.Add(new TaEvent { EventID = 582, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 28, 14, 1, 20), IsDeleted = true, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } });
            // Absences, holidays and attendance-type pairs stay empty but are still set, so
            // SetupTest never passes null lists.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }
        
        /// <summary>
        /// Worked time must be 8:33, which is the 21:50 to 06:23 stay rounded to whole minutes;
        /// none of it is cut by the shift boundaries.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeOK() {
            SetupEmployee();//według wcześniej utworzonego employee
            SetupTest();
            // Must run before WorkHistory is read; the history returned comes from this
            // calculation.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Per-day history for the calculated period; named as the first day because 27 January
            // is the only calendar day.
            TaWorkHistory firstDayHistory = CalculationEngine.WorkHistory();
            TimeSpan calcTimeResult = firstDayHistory.GetCalcTimePeriod();
            // 8:33 is above the 8:00 WorkHoursNorm, yet the overtime tests still expect zero.
            Assert.AreEqual(new TimeSpan(8, 33, 0), calcTimeResult);
        }

        /// <summary>
        /// Total time of the stay must equal the calculated work time, so nothing in the stay is
        /// expected to be left out as break or non-work.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsTotalTimeOK()
        {
            SetupEmployee();//według wcześniej utworzonego employee
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory firstDayHistory = CalculationEngine.WorkHistory();
            // GetTimePeriod is the raw total, compared with GetCalcTimePeriod in the previous
            // test; both expect 8:33.
            TimeSpan totaltimeResult = firstDayHistory.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 33, 0), totaltimeResult);
        }

        /// <summary>
        /// The whole 8:33 must be booked under PR, the type started by event code 0 that the 21:50
        /// entry carries.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeAttendanceOK() {
            SetupEmployee();//według wcześniej utworzonego employee
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory firstDayHistory = CalculationEngine.WorkHistory();
            // Sums only the history entries with code PR; any other code would give a different
            // total.
            TimeSpan workTimeAttendanceResult = firstDayHistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(8, 33, 0), workTimeAttendanceResult);
        }

        /// <summary>
        /// Whatever dates its name shows, this test runs on the same 27–28 January data as the
        /// others.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsNightTimeOK() {
            SetupEmployee();//według wcześniej utworzonego employee
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory firstDayHistory = CalculationEngine.WorkHistory();
            TimeSpan nightTimeResult = firstDayHistory.GetNightTime();
            // The stay from 21:50 to 06:23 covers the whole 22:00–06:00 night window, so night
            // time is exactly its 8 hours.
            Assert.AreEqual(new TimeSpan(8, 0, 0), nightTimeResult);
        }
        /// <summary>
        /// Sum of all overtime across the N1 to N5 types.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsOvertimeOK()
        {
            SetupEmployee();//według wcześniej utworzonego employee
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory firstDayHistory = CalculationEngine.WorkHistory();
            TimeSpan overtimeResult = firstDayHistory.GetOvertimesSum();
            // Zero is expected even though the stay is 33 minutes longer than the norm; the day
            // has no Overtimes intervals and OvertimeCalcType 0.
            Assert.AreEqual(new TimeSpan(0, 0, 0), overtimeResult);
        }
        /// <summary>
        /// N1 alone; zero follows from the overall overtime sum being zero, as asserted above.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsOvertimeN1OK()
        {
            SetupEmployee();//według wcześniej utworzonego employee
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory firstDayHistory = CalculationEngine.WorkHistory();
            TimeSpan overtimeN1Result = firstDayHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), overtimeN1Result);
        }
        /// <summary>
        /// N2 alone, with the same zero expectation; the name's date does not match the data used.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN2OK()
        {
            SetupEmployee();//według wcześniej utworzonego employee
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory firstDayHistory = CalculationEngine.WorkHistory();
            TimeSpan overtimeN2Result = firstDayHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), overtimeN2Result);
        }
        /// <summary>
        /// N3 alone; the total is expected to be zero, since no overtime is produced at all.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN3OK()
        {
            SetupEmployee();//według wcześniej utworzonego employee
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory firstDayHistory = CalculationEngine.WorkHistory();
            TimeSpan overtimeN3Result = firstDayHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), overtimeN3Result);
        }
        /// <summary>
        /// N4 alone, zero expected like the other overtime types.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN4OK()
        {
            SetupEmployee();//według wcześniej utworzonego employee
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory firstDayHistory = CalculationEngine.WorkHistory();
            TimeSpan overtimeN4Result = firstDayHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), overtimeN4Result);
        }
        /// <summary>
        /// N5 alone; it completes the check of every overtime type in the catalogue.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN5OK()
        {
            SetupEmployee();//według wcześniej utworzonego employee
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory firstDayHistory = CalculationEngine.WorkHistory();
            TimeSpan overtimeN5Result = firstDayHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), overtimeN5Result);
        }
        /// <summary>
        /// Sunday and holiday time for the stay.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsSunAndholidayOK()
        {
            SetupEmployee();//według wcześniej utworzonego employee
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory firstDayHistory = CalculationEngine.WorkHistory();
            TimeSpan sunandholidayResult = firstDayHistory.GetSunAndHolidays();
            // 27 and 28 January 2015 are a Tuesday and a Wednesday, and the holiday list is empty,
            // so zero is expected.
            Assert.AreEqual(new TimeSpan(0, 0, 0), sunandholidayResult);
        }
        /// <summary>
        /// Lateness against the shift start.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsDelaysOK()
        {
            SetupEmployee();//według wcześniej utworzonego employee
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory firstDayHistory = CalculationEngine.WorkHistory();
            TimeSpan delaysResult = firstDayHistory.GetDelays();
            // The entry at 21:50 comes before the 22:00 start of the third shift, so no delay is
            // expected.
            Assert.AreEqual(new TimeSpan(0, 0, 0), delaysResult);
        }
        /// <summary>
        /// Leaving before the shift end.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsEarlierExitsOK()
        {
            SetupEmployee();//według wcześniej utworzonego employee
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory firstDayHistory = CalculationEngine.WorkHistory();
            TimeSpan earlierexitsResult = firstDayHistory.GetEarlierExits();
            // The exit at 06:23 comes after the 06:00 end of the third shift, so no early exit is
            // expected.
            Assert.AreEqual(new TimeSpan(0, 0, 0), earlierexitsResult);
        }
      
    }
}
