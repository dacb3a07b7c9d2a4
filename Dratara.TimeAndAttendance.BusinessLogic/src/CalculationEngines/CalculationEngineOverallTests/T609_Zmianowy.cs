/*
 * Runs a fixed three-shift working day through the attendance calculation engine and checks each
 * summary total it reports. SetupEmployee builds the employee, calendar, attendance types and two
 * punched events for 14 January 2015, and SetupTest then wraps them in a TaWorkPeriod. Every test
 * repeats the same sequence: rebuild the data, call CalculateWorkResults, read WorkHistory, and
 * assert one total. The fixture's private fields hold state between those steps, so SetupEmployee
 * must run before SetupTest. The raw presence is 05:54:20 to 13:21:20, which is 7:27. The expected
 * work time is 7:00, and overtime, night time, delays, early exits and Sunday or holiday time are
 * all expected to be zero.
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
    /// NUnit normally creates one instance of the fixture and runs all its tests on it, so the
    /// engine made in the constructor and the private fields are reused from test to test. Each
    /// test therefore rebuilds every input itself before it calculates.
    /// </summary>
    [TestFixture]
    public class T609_Zmianowy
    {
        /// <summary>
        /// The employee under test. Its calendar, shifts and events are all created in
        /// SetupEmployee, and the events point back to this same object.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the day under test. SetupTest moves it back one day when it builds the work
        /// period.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the day under test. It equals _fromDateTime, so exactly one calendar day is
        /// evaluated. SetupTest moves it forward one day.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Left empty in SetupEmployee, so no date in the period is a public holiday.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// The punched events: one entry and one exit on the test day.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Left empty in SetupEmployee, so no absence covers the test day.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance, overtime and absence types built by setupAttendanceTypes. The
        /// codes the tests query ("PR", "N1" to "N5") must exist here.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left empty in SetupEmployee. It is passed to the work period unchanged.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// The engine under test. It is settable, so another ICalculationEngine can be swapped in.
        /// Each test calls CalculateWorkResults on it before it reads WorkHistory.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input handed to the engine. SetupTest replaces it on every call with a period built from
        /// the current private fields.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Creates the single engine instance that every test in the fixture uses.
        /// </summary>
        public T609_Zmianowy()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Packs the current private fields into a new TaWorkPeriod. It reads them as they stand,
        /// so it has to run after SetupEmployee. Otherwise the employee and the lists are null, or
        /// they still hold whatever the previous setup left.
        /// </summary>
        private void SetupTest()
        {
            // Any earlier period is dropped, so no test reuses the object that another test passed
            // to the engine.
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The period is widened by one day on each side, from 13 to 15 January. That covers
            // the third shift, which ends at 06:00 on 15 January. The lists are passed by
            // reference, so the period and the fixture fields share the same list objects.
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
        /// Runs the same two setup steps in the required order: data first, then the period.
        /// </summary>
        public void InitializaData()
        {
            // Fills _employee, the dates, events and attendance types, which SetupTest reads next.
            SetupEmployee();
            // Builds WorkPeriod from the data that was just created.
            SetupTest();
        }

        /// <summary>
        /// Rebuilds the attendance type catalogue from scratch. Period types carry a BeginEventId
        /// and BeginEventCode. Day types (absences) carry -1 in both fields. The flags ToWorkTime,
        /// Holiday and IsBreak differ from entry to entry, and AttendanceType groups each entry as
        /// attendance, overtime or absence.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on every call, so repeated setups never stack duplicate entries.
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR has BeginEventId 1 and BeginEventCode 0. These are the same values as EventTypeId
            // and EventCode on the entry event below. PR is also the code that the work time
            // attendance test queries.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // PP has BeginEventId 2 and BeginEventCode 16, the same values as EventTypeId and
            // EventCode on the exit event below. It is marked ToWorkTime = false.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // One of the entries flagged IsBreak, together with PO and US2. It stays ToWorkTime =
            // true, while PO does not.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            // A break with ToWorkTime = false, unlike SN and US2.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, BeginEventCode = 19, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, BeginEventCode = 25, PredefinedCode = "ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, BeginEventCode = 26, PredefinedCode = "DYZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -2252579, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, BeginEventCode = 150, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, BeginEventCode = 101, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, BeginEventCode = 102, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, BeginEventCode = 103, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, BeginEventCode = 104, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // The Name ends with a trailing space, and IsBreak is false even though the entries
            // around it describe breaks.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "US5", Name = "Przerwa ", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, BeginEventCode = 105, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // The ids 31 and 32 sit between 13 and 26 in list order, so list position does not
            // follow AttendanceTypeId.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // First of the five overtime types (ids 26 to 30). The N1 to N5 tests look up these
            // codes and expect zero for each.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            // First absence entry. Absences use PeriodType Day and -1 for both event fields, so
            // neither punched event in this fixture has those values.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = -1468806, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "DE", Name = "Delegacja", ShortName = "", Color = -12042869, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            // Among the absences, the Holiday flag is true only for ONC and the "U…" leave types.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = -3308225, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = "KR", Name = "Krwiodastwo", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "KR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = -12799119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = -8355840, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = -14634326, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UM", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UT", Name = "Urlop tacierzyński", ShortName = "", Color = -10510688, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UT", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = -13676721, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWY", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            // The only leave type with Holiday = true and ToWorkTime = false.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = -16713062, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UB", ToWorkTime = false, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 25, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = -6632142, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UO", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            // CH has id 33 but is listed last. No test queries any absence code, and _absences is
            // empty.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
        }

        /// <summary>
        /// Builds every input for 14 January 2015: an employee whose calendar has one shift-type
        /// work day with three 8-hour shifts, the attendance type catalogue, one entry and one exit
        /// event, and empty absence, holiday and type-pair lists. It replaces every field it sets,
        /// so calling it again resets the data.
        /// </summary>
        private void SetupEmployee()
        {
            // From and to dates are the same day, and both are at midnight.
            _fromDateTime = new DateTime(2015, 01, 14);
            _toDateTime = new DateTime(2015, 01, 14);

            // The calendar holds one entry, for 14 January. It is a WorkDay of working time type
            // Shifted, with NumberOfShifts 3 and an 8-hour WorkHoursNorm. Begin and end precision
            // are both 30, begin and end margins are both 5, and night time runs from 22:00 to
            // 06:00. BegFirstShiftDate and SunAndHolidayCountBegin are both 06:00 on the test day,
            // which is also where the first shift below begins. The Breaks, Overtimes, Shifts and
            // constraint lists all start out empty.
            _employee = new TaEmployee
            {
                EmployeeId = 3,
                EmployeeTaid = "004",
                LastName = "Testowy",
                FirstName = "Jan",
                Calendar = new TaCalendar()
                {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>() { new TaCalendarWorkDayDef {WorkDayDate = new DateTime(2015,1,14,0,0,0), DayDefinitionId = 2855, Code = "DR1", Name = "Dzień roboczy 3 zmiany", ColorCode = -7876870, WorkDayType = TaWorkDayType.WorkDay, WorkingTimeType = TaWorkingTimeType.Shifted, DayDefBegin = DateTime.MinValue, DayDefEnd = DateTime.MinValue, StartWork = new DateTime(2000, 1, 1, 0, 0, 0), EndWork = new DateTime(2000, 1, 2, 0, 0, 0), TimeForExit = 0, LaterExitTime = DateTime.MinValue, EarlierEntryTime = DateTime.MinValue, OvertimeCalcType = 0, WorkHoursNorm = new TimeSpan(8, 0, 0), NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0), NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0), NumberOfShifts = 3, BegFirstShiftDate = new DateTime(2015, 1, 14, 6, 0, 0), BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0), BeginWorkPrecisionEnabled = true, EndWorkPrecisionEnabled = true, BeginWorkPresision = 30, EndWorkPrecision = 30, BeginWorkMargin = 5, EndWorkMargin = 5, DelayAfterTime = DateTime.MinValue, EarlierExitBeforeTime = DateTime.MinValue, SunAndHolidayCountBegin = new DateTime(2015, 1, 14, 6, 0, 0), Breaks = new List<TaAttendanceInterval>(), Overtimes = new List<TaAttendanceInterval>(), Shifts = new List<TaAttendanceInterval>(), ListNormativeMinConstraints = new List<TaConstraint>(), ListNormativeMaxConstraints = new List<TaConstraint>()} },
                },
                Groupid = 3,
                EmploymentDate = new DateTime(2015, 1, 1, 11, 18, 17),
                DismissDate = DateTime.MinValue,
            };
            // The shifts are added after the object initializer, into the Shifts list it created,
            // so that list must not be null here. This is the first shift, 06:00 to 14:00. The
            // entry at 05:54:20 falls 5 minutes 40 seconds before its start.
            _employee.Calendar.CalendarDays[0].Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 14, 6, 0, 0), EndInterval = new DateTime(2015, 1, 14, 14, 0, 0), AttendanceType = null, Trim = false });
            // The second shift, 14:00 to 22:00, starts where the first one ends.
            _employee.Calendar.CalendarDays[0].Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 14, 14, 0, 0), EndInterval = new DateTime(2015, 1, 14, 22, 0, 0), AttendanceType = null, Trim = false });
            // The third shift runs across midnight, from 22:00 to 06:00 on 15 January. The three
            // shifts together cover 24 hours, which matches NumberOfShifts = 3.
            _employee.Calendar.CalendarDays[0].Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 14, 22, 0, 0), EndInterval = new DateTime(2015, 1, 15, 6, 0, 0), AttendanceType = null, Trim = false });
            // The catalogue is rebuilt inside SetupEmployee, so each test that calls SetupEmployee
            // gets fresh attendance types.
            setupAttendanceTypes();

            // Two events, both with IsDeleted = false. Their span, 05:54:20 to 13:21:20, is 7 h 27
            // min, which is the total the TotalTime test expects.
            _events = new List<TaEvent>
            {
                 new TaEvent
                {
                    // The entry event at 05:54:20 through the control point "Wejście Produkcja",
                    // with EventTypeId 1 and EventCode 0. Both controllers set ControlPointId 0,
                    // differ in ControlPointTaid and Address, and are created with IsActive =
                    // false.
                    EventID = 229 ,
                    AnEmployee = _employee,
                    EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress ="", IpPort = 0},
                    EventDate = new DateTime(2015,01,14,05,54,20),
                    IsDeleted= false,   
                    TaType = new TaEventType { EventTypeId = 1,EventCode = 0,EventName = "Wejście",Predefined = true}                               
                },

                   new TaEvent
                {
                    EventID = 242 ,
                    AnEmployee = _employee,
                    EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress ="", IpPort = 0},
                    EventDate = new DateTime(2015,01,14,13,21,20),
                    IsDeleted= false,   
                    TaType = new TaEventType { EventTypeId = 2,EventCode = 16,EventName = "Wyjście",Predefined = true}                               
                },

            };
            // Empty lists are used rather than null, so the period always carries a list object
            // for absences.
            _absences = new List<TAAbsence>();
            // No holidays, so any Sunday or holiday time would have to come from the calendar day
            // itself. The test day is a Wednesday of type WorkDay.
            _holidays = new List<TaHoliday>();
            // Also empty but non-null.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Checks the calculated work time.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsWorkTimeOK()
        {
            //inicjalizuj dane do testu
            SetupEmployee();
            // Builds the period from the data that was just set. The engine then works on this new
            // object.
            SetupTest();

            //wywołaj silnik obliczający
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //otrzymane wyniki wykonania
            var workHistory = CalculationEngine.WorkHistory();
            // GetCalcTimePeriod is the calculated figure, which is distinct from the raw
            // GetTimePeriod checked in the next test.
            var calcTimePeriod = workHistory.GetCalcTimePeriod();
            // The expected 7:00 is 27 minutes below the raw 7:27. Measured from the 06:00 shift
            // start, 13:21:20 is 7 h 21 min 20 s, and on the 30-minute EndWorkPrecision grid that
            // comes to 13:00, which gives 7:00.
            Assert.AreEqual(new TimeSpan(07, 00, 00), calcTimePeriod);
        }

        /// <summary>
        /// Checks the raw time between the two events.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsTotalTimeOK()
        {
            //inicjalizuj dane do testu
            SetupEmployee();
            // Uses the same freshly built period as every other test.
            SetupTest();

            //wywołaj silnik obliczający
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //otrzymane wyniki wykonania
            var workHistory = CalculationEngine.WorkHistory();
            // GetTimePeriod is compared with the unadjusted span of the events.
            var calcTimePeriod = workHistory.GetTimePeriod();
            // 13:21:20 minus 05:54:20 is 7 h 27 min 00 s.
            Assert.AreEqual(new TimeSpan(07, 27, 00), calcTimePeriod);
        }

        /// <summary>
        /// Checks the time credited to the PR attendance type.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsWorkTimeAttendanceOK()
        {
            //inicjalizuj dane do testu
            SetupEmployee();
            // The period is rebuilt so that no result from an earlier run leaks in.
            SetupTest();

            //wywołaj silnik obliczający
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //otrzymane wyniki wykonania
            var workHistory = CalculationEngine.WorkHistory();
            // "PR" must match a Code in the catalogue. PR has the same event id and code as the
            // entry event.
            var attendanceSumCalcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            // All 7:00 of calculated work time is expected under PR, which leaves nothing for any
            // other type.
            Assert.AreEqual(new TimeSpan(07, 00, 00), attendanceSumCalcTimePeriod);
        }

        /// <summary>
        /// Checks night time. The night window runs from 22:00 to 06:00.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsNightTimeOK()
        {
            //inicjalizuj dane do testu
            SetupEmployee();
            // Same setup sequence as the other tests.
            SetupTest();

            //wywołaj silnik obliczający
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //otrzymane wyniki wykonania
            var workHistory = CalculationEngine.WorkHistory();
            // The raw presence overlaps the night window only from 05:54:20 to 06:00.
            var nightTimeHistory = workHistory.GetNightTime();
            // Zero is expected. The minutes before 06:00 inside the night window are not counted
            // as night time.
            Assert.AreEqual(new TimeSpan(00, 00, 00), nightTimeHistory);
        }

        /// <summary>
        /// Checks total overtime against the 8-hour norm.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeOK()
        {
            //inicjalizuj dane do testu
            SetupEmployee();
            // Same setup sequence as the other tests.
            SetupTest();

            //wywołaj silnik obliczający
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //otrzymane wyniki wykonania
            var workHistory = CalculationEngine.WorkHistory();
            // Sums overtime of all kinds.
            var overtimesSum = workHistory.GetOvertimesSum();
            // 7:00 of work is below the 8:00 WorkHoursNorm, so zero overtime is expected.
            Assert.AreEqual(new TimeSpan(00, 00, 00), overtimesSum);
        }

        /// <summary>
        /// Checks overtime booked under N1.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN1OK()
        {
            //inicjalizuj dane do testu
            SetupEmployee();
            // Same setup sequence as the other tests.
            SetupTest();

            //wywołaj silnik obliczający
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //otrzymane wyniki wykonania
            var workHistory = CalculationEngine.WorkHistory();
            // "N1" must exist among the overtime entries in the catalogue.
            var attendanceSumCalcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            // Zero, consistent with the zero total overtime.
            Assert.AreEqual(new TimeSpan(00, 00, 00), attendanceSumCalcTimePeriod);
        }

        /// <summary>
        /// Checks overtime booked under N2.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN2OK()
        {
            //inicjalizuj dane do testu
            SetupEmployee();
            // Same setup sequence as the other tests.
            SetupTest();

            //wywołaj silnik obliczający
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //otrzymane wyniki wykonania
            var workHistory = CalculationEngine.WorkHistory();
            // N2 is queried by its code.
            var attendanceSumCalcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            // Zero, consistent with the zero total overtime.
            Assert.AreEqual(new TimeSpan(00, 00, 00), attendanceSumCalcTimePeriod);
        }

        /// <summary>
        /// Checks overtime booked under N3.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN3OK()
        {
            //inicjalizuj dane do testu
            SetupEmployee();
            // Same setup sequence as the other tests.
            SetupTest();

            //wywołaj silnik obliczający
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //otrzymane wyniki wykonania
            var workHistory = CalculationEngine.WorkHistory();
            // N3 is queried by its code.
            var attendanceSumCalcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            // Zero, consistent with the zero total overtime.
            Assert.AreEqual(new TimeSpan(00, 00, 00), attendanceSumCalcTimePeriod);
        }

        /// <summary>
        /// Checks overtime booked under N4.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN4OK()
        {
            //inicjalizuj dane do testu
            SetupEmployee();
            // Same setup sequence as the other tests.
            SetupTest();

            //wywołaj silnik obliczający
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //otrzymane wyniki wykonania
            var workHistory = CalculationEngine.WorkHistory();
            // N4 is queried by its code.
            var attendanceSumCalcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            // Zero, consistent with the zero total overtime.
            Assert.AreEqual(new TimeSpan(00, 00, 00), attendanceSumCalcTimePeriod);
        }
        /// <summary>
        /// Checks overtime booked under N5, the last overtime type.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN5OK()
        {
            //inicjalizuj dane do testu
            SetupEmployee();
            // Same setup sequence as the other tests.
            SetupTest();

            //wywołaj silnik obliczający
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //otrzymane wyniki wykonania
            var workHistory = CalculationEngine.WorkHistory();
            // N5 is queried by its code.
            var attendanceSumCalcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            // Zero, consistent with the zero total overtime.
            Assert.AreEqual(new TimeSpan(00, 00, 00), attendanceSumCalcTimePeriod);
        }

        /// <summary>
        /// Checks Sunday and holiday time.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsSunAndholidayOK()
        {
            //inicjalizuj dane do testu
            SetupEmployee();
            // Same setup sequence as the other tests.
            SetupTest();

            //wywołaj silnik obliczający
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //otrzymane wyniki wykonania
            var workHistory = CalculationEngine.WorkHistory();
            // The holiday list is empty, and 14 January 2015 is a Wednesday defined as a WorkDay.
            var sunAndHolidays = workHistory.GetSunAndHolidays();
            // Zero is expected for the whole day.
            Assert.AreEqual(new TimeSpan(00, 00, 00), sunAndHolidays);
        }

        /// <summary>
        /// Checks lateness.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsDelaysOK()
        {
            //inicjalizuj dane do testu
            SetupEmployee();
            // Same setup sequence as the other tests.
            SetupTest();

            //wywołaj silnik obliczający
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //otrzymane wyniki wykonania
            var workHistory = CalculationEngine.WorkHistory();
            // The entry at 05:54:20 comes before the 06:00 start of the first shift.
            var delays = workHistory.GetDelays();
            // Zero delay is expected.
            Assert.AreEqual(new TimeSpan(00, 00, 00), delays);
        }

        /// <summary>
        /// Checks early leaving.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsEarlierExitsOK()
        {
            //inicjalizuj dane do testu
            SetupEmployee();
            // Same setup sequence as the other tests.
            SetupTest();

            //wywołaj silnik obliczający
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //otrzymane wyniki wykonania
            var workHistory = CalculationEngine.WorkHistory();
            // The exit event is at 13:21:20. The first shift ends at 14:00.
            var earlierExit = workHistory.GetEarlierExits();
            // The test expects zero early-exit time for this day.
            Assert.AreEqual(new TimeSpan(00, 00, 00), earlierExit);
        }

    }
}
