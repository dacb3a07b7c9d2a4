/*
 * Feeds one fixed shift-work scenario through RmDrataraTaCalculationEngine and checks the totals
 * it reports. SetupEmployee fills the private fields with an employee whose calendar holds a
 * single three-shift working day, the attendance-type catalogue, six clock events, an empty
 * absence list and one holiday. SetupTest then packs those fields into WorkPeriod and widens the
 * range by one day at each end. Each test calls the two in that order, passes WorkPeriod to
 * CalculateWorkResults, reads the TaWorkHistory from WorkHistory and asserts one TimeSpan. The
 * engine is created once in the constructor and the tests do not replace it, while the input
 * objects are rebuilt for every test.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;



/*Zmianowy*/
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit creates one instance of this fixture by default and runs all its tests on it. The
    /// fields below therefore survive from test to test, which is why every test rebuilds them
    /// before it calculates.
    /// </summary>
    [TestFixture]
    public class T625_Zmianowy
    {
        /// <summary>
        /// Employee under test, built by SetupEmployee together with its calendar, shifts, breaks
        /// and overtime interval. SetupTest copies this reference into WorkPeriod.Employee, and
        /// every event also points back to this same object.
        /// </summary>
        TaEmployee _employee = null;

        /// <summary>
        /// Scenario start date, set to 27 January 2015 by SetupEmployee. SetupTest subtracts one
        /// day from it, so it must be set first: calling AddDays(-1) on the default
        /// DateTime.MinValue throws ArgumentOutOfRangeException.
        /// </summary>
        DateTime _fromDateTime;
        /// <summary>
        /// Scenario end date, set to 28 January 2015. SetupTest adds one day, so the engine
        /// receives a period running from 26 to 29 January.
        /// </summary>
        DateTime _toDateTime;

        /// <summary>
        /// Holiday list handed to the engine. SetupEmployee puts a single entry for 27 January into
        /// it, the same date as the only calendar day.
        /// </summary>
        List<TaHoliday> _holidays = null;

        /// <summary>
        /// Clock events for the employee. SetupEmployee adds them out of time order and includes
        /// one that is flagged as deleted.
        /// </summary>
        List<TaEvent> _events = null;

        /// <summary>
        /// Absence list, replaced by an empty list on each SetupEmployee call, so no day-type
        /// absences take part in the calculation.
        /// </summary>
        List<TAAbsence> _absences = null;

        /// <summary>
        /// Attendance-type catalogue filled by setupAttendanceTypes. The tests look up results by
        /// the Code values defined there, such as "PR" and "N1".
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes = null;

        /// <summary>
        /// Attendance-type pairs passed to the engine; SetupEmployee replaces this with an empty
        /// list, not null.
        /// </summary>
        List<TaAttendanceTypesPair> _attendanceTypesPairs = null; 

        /// <summary>
        /// Engine under test. It is assigned in the constructor and reused by every test on this
        /// fixture instance, so each test depends on CalculateWorkResults producing a fresh
        /// WorkHistory for the period it is given.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }


        /// <summary>
        /// Input bundle that is rebuilt by SetupTest and passed to CalculateWorkResults.
        /// </summary>
        public TaWorkPeriod  WorkPeriod { get; set; }

        /// <summary>
        /// Only the engine is created here; the input data is left for SetupEmployee, so nothing
        /// built from the data outlives a single test.
        /// </summary>
        public T625_Zmianowy()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Packs the current field values into a new TaWorkPeriod. The lists are passed by
        /// reference rather than copied, so SetupEmployee must have run first; otherwise the lists
        /// are null or stale and the dates are still DateTime.MinValue.
        /// </summary>
        void SetupTest()
        {
            // Any earlier WorkPeriod is dropped before the new one is built, so no test can see
            // the previous test's input object.
            if (this.WorkPeriod != null)
            {
                this.WorkPeriod = null;
            }
            // Widens the range by one day at each end: 27–28 January becomes 26 January 00:00 to
            // 29 January 00:00. This keeps the overnight shift and the events on the morning of
            // the 28th inside the period.
            this.WorkPeriod = new TaWorkPeriod()
                {
                   Employee  = this._employee,
                   FromDateTime = _fromDateTime.AddDays(-1),
                   ToDateTime = _toDateTime.AddDays(1),
                   Holidays = this._holidays,
                   EventsList = this._events,
                   Absences = this._absences,
                   AttendanceTypes = this._attendancetypes,
                   AttendanceTypesPairs = _attendanceTypesPairs
                };
        }


        /// <summary>
        /// Runs the same two setup steps, in the same order, as each test does inline. Calling
        /// SetupTest alone would fail on the default dates.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }


        /// <summary>
        /// Builds the full attendance-type catalogue of 33 entries, ordered by group rather than by
        /// AttendanceTypeId. Each call starts a new list, so repeated calls do not pile up
        /// duplicates.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A fresh list on every call keeps the catalogue at exactly the entries added below,
            // even when the same fixture instance runs many tests.
            _attendancetypes = new List<TaAttendancePeriod>();

            // PR has BeginEventId 1 and BeginEventCode 0, the same values as the EventTypeId and
            // EventCode of the entry events created in SetupEmployee. PP on the next line has 2
            // and 16, the same values as the exit events. These pairs link the clock events to
            // attendance types.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // SN counts towards work time and is a break. PO on the next line is a break that does
            // not count towards work time. The calendar breaks use exactly these two types.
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
            // PNP and P15 carry AttendanceTypeIds 31 and 32 even though they sit among the ids up
            // to 13. Lookups that go by id or by Code must not assume that list order follows the
            // ids.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // N1 to N5 are the overtime types, marked with AdditionalsType.Overtime. N1 (id 26) is
            // the type attached to the calendar's overtime interval, and the overtime tests query
            // all five codes.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            // The remaining entries are whole-day absence types. They use -1 as the begin event id
            // and code, so no clock event code in this scenario matches them. Each one differs
            // from the others in its ToWorkTime and Holiday flags.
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
        /// Builds the whole scenario: the date range, an employee with a single-day calendar, the
        /// attendance catalogue, the events, the absences, the holidays and the pairs. Every field
        /// is reassigned here, so calling this again gives a fresh input set for each test.
        /// </summary>
        void SetupEmployee()
        {
            // Both dates are at midnight; SetupTest later widens them by one day at each end.
            _fromDateTime = new DateTime(2015,1,27);
            _toDateTime = new DateTime(2015,1,28);
        
            // The calendar holds one TaCalendarWorkDayDef, for 27 January, with three shifts. Its
            // first shift begins at BegFirstShiftDate 06:00 and the shifts cover 24 hours, so the
            // night shift ends at 06:00 on 28 January. The night window runs from 22:00 to 06:00
            // and WorkHoursNorm is 8 hours. The later code reaches this day through
            // CalendarDays[0].
            _employee = new TaEmployee()
            {
                EmployeeId = 3, EmployeeTaid = "004", LastName = "Nowak", FirstName = "Jan",

                Calendar = new TaCalendar()
                {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2015,

                    CalendarDays = new List<TaCalendarWorkDayDef>()
                    {
                        new TaCalendarWorkDayDef() { WorkDayDate = new DateTime(2015, 1, 27), DayDefinitionId = 3219, Code = "DR1", Name = "Dzień roboczy 3 zmiany", ColorCode = -7876870, WorkDayType = TaWorkDayType.WorkDay, WorkingTimeType = TaWorkingTimeType.Shifted,
                            DayDefBegin = DateTime.MinValue, DayDefEnd = DateTime.MinValue, StartWork = new DateTime(2000, 1, 1), EndWork = new DateTime(2000, 1, 2), TimeForExit = 0, LaterExitTime = DateTime.MinValue, EarlierEntryTime = DateTime.MinValue, OvertimeCalcType = 1,
                            WorkHoursNorm = new TimeSpan(8, 0,0), NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0), NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0), NumberOfShifts = 3, BegFirstShiftDate = new DateTime(2015, 1, 27, 6, 0, 0),
                            BegEndWorkHour = new DateTime(2000, 1, 1), BeginWorkPrecisionEnabled = true, EndWorkPrecisionEnabled = true, BeginWorkPresision = 60, EndWorkPrecision = 60, BeginWorkMargin = 1, EndWorkMargin = 1,
                            DelayAfterTime = DateTime.MinValue, EarlierExitBeforeTime = DateTime.MinValue, 
                            SunAndHolidayCountBegin = new DateTime(2015, 1, 27, 6, 0, 0),
                            Breaks = new List<TaAttendanceInterval>(), 
                            Overtimes = new List<TaAttendanceInterval>(),
                            Shifts = new List<TaAttendanceInterval>(), 
                            ListNormativeMinConstraints = new List<TaConstraint>(), 
                            ListNormativeMaxConstraints = new List<TaConstraint>(),
                            },
                    },
                },
                
                Groupid = 3, EmploymentDate = new DateTime(2015,1,1,11,18,17), DismissDate = DateTime.MinValue,
            };

            // The single overtime interval begins and ends at 08:00, so it has zero length. Its
            // AttendanceType is a new object rather than the catalogue entry; it matches N1 by id
            // and code, but BeginEventCode and IsBreak are left at the type's defaults.
            _employee.Calendar.CalendarDays[0].Overtimes.Add(new TaAttendanceInterval() { AttType = TaIntervalType.TaOvertime, BeginInterval = new DateTime(2015,1,27,8,0,0), EndInterval = new DateTime(2015,1,27,8,0,0), AttendanceType = new TaAttendancePeriod() { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false }, Trim = false });

            // Three back-to-back 8-hour shifts: 06:00–14:00, 14:00–22:00 and 22:00 to 06:00 on the
            // next day. Together they span exactly 24 hours from BegFirstShiftDate, with no
            // attendance type attached.
            _employee.Calendar.CalendarDays[0].Shifts.Add(new TaAttendanceInterval() { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 27, 6, 0, 0), EndInterval = new DateTime(2015, 1, 27, 14, 0, 0), AttendanceType = null, Trim = false });
            _employee.Calendar.CalendarDays[0].Shifts.Add(new TaAttendanceInterval() { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 27, 14, 0, 0), EndInterval = new DateTime(2015, 1, 27, 22, 0, 0), AttendanceType = null, Trim = false });
            _employee.Calendar.CalendarDays[0].Shifts.Add(new TaAttendanceInterval() { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 27, 22, 0, 0), EndInterval = new DateTime(2015, 1, 28, 6, 0, 0), AttendanceType = null, Trim = false });


            // Each shift gets a 30-minute SN break followed at once by a 10-minute PO break:
            // 10:00–10:40, 16:00–16:40 and 01:00–01:40. As with the overtime interval, each break
            // uses its own new type objects rather than the catalogue entries.
            _employee.Calendar.CalendarDays[0].Breaks.Add(new TaAttendanceInterval() { AttType = TaIntervalType.TaBreak, BeginInterval = new DateTime(2015, 1, 27, 10, 0, 0), EndInterval = new DateTime(2015, 1, 27, 10, 30, 0), AttendanceType = new TaAttendancePeriod() { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false }, Trim = false });
            _employee.Calendar.CalendarDays[0].Breaks.Add(new TaAttendanceInterval() { AttType = TaIntervalType.TaBreak, BeginInterval = new DateTime(2015, 1, 27, 16, 0, 0), EndInterval = new DateTime(2015, 1, 27, 16, 30, 0), AttendanceType = new TaAttendancePeriod() { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false }, Trim = false });
            // This night-shift break is dated 27 January at 01:00, so its full timestamp falls
            // before the 06:00 first-shift start on that date rather than inside the 22:00–06:00
            // shift that ends on 28 January. The same holds for the PO break at 01:30.
            _employee.Calendar.CalendarDays[0].Breaks.Add(new TaAttendanceInterval() { AttType = TaIntervalType.TaBreak, BeginInterval = new DateTime(2015, 1, 27, 01, 0, 0), EndInterval = new DateTime(2015, 1, 27, 01, 30, 0), AttendanceType = new TaAttendancePeriod() { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false }, Trim = false });

            // The PO breaks have ToWorkTime false. Each one is 10 minutes long, and that is
            // exactly the gap between the 8-hour night window and the 7:50 night time and holiday
            // time that the tests expect.
            _employee.Calendar.CalendarDays[0].Breaks.Add(new TaAttendanceInterval() { AttType = TaIntervalType.TaBreak, BeginInterval = new DateTime(2015, 1, 27, 10, 30, 0), EndInterval = new DateTime(2015, 1, 27, 10, 40, 0), AttendanceType = new TaAttendancePeriod() { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false }, Trim = false });
            _employee.Calendar.CalendarDays[0].Breaks.Add(new TaAttendanceInterval() { AttType = TaIntervalType.TaBreak, BeginInterval = new DateTime(2015, 1, 27, 16, 30, 0), EndInterval = new DateTime(2015, 1, 27, 16, 40, 0), AttendanceType = new TaAttendancePeriod() { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false }, Trim = false });
            _employee.Calendar.CalendarDays[0].Breaks.Add(new TaAttendanceInterval() { AttType = TaIntervalType.TaBreak, BeginInterval = new DateTime(2015, 1, 27, 01, 30, 0), EndInterval = new DateTime(2015, 1, 27, 01, 40, 0), AttendanceType = new TaAttendancePeriod() { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false }, Trim = false });

            // Must run before WorkPeriod is built, because SetupTest reads _attendancetypes by
            // reference.
            setupAttendanceTypes();


            // Six events, listed as: an exit at 07:21 on the 27th, an entry at 21:50, an entry at
            // 05:41 on the 28th, a deleted exit at 06:23, an exit at 14:01 and an exit at 07:42.
            // The list is not in time order.
            _events = new List<TaEvent>();
            // This exit on the morning of 27 January has no earlier entry in the list, so nothing
            // opens an interval before it.
            _events.Add(new TaEvent()
            {
                EventID = 546, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 27, 7, 21, 10), IsDeleted = false,
                TaType = new TaEventType() { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
            });

            // This entry at 21:50:10 comes about 10 minutes before the 22:00 night-shift start.
            // Counting from 21:50 to the 07:42 exit below gives 9 hours 52 minutes, the value the
            // total-time test expects.
            _events.Add(new TaEvent()
            {
                EventID = 562, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 27, 21, 50, 10), IsDeleted = false,
                TaType = new TaEventType() { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true }
            });


            // A second entry with no exit in between: the employee is already inside after the
            // 21:50 entry.
            _events.Add(new TaEvent()
            {
                EventID = 564, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 28, 5, 41, 20), IsDeleted = false,
                TaType = new TaEventType() { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true }
            });

            // IsDeleted is true on this exit, the only flagged event in the list. The remaining
            // exits on the 28th are at 07:42 and 14:01.
            _events.Add(new TaEvent()
            {
                EventID = 571, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 28, 6, 23, 0), IsDeleted = true,
                TaType = new TaEventType() { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
            });

            // This exit at 14:01 is inside the widened period, which ends on 29 January, but it
            // falls outside the only calendar day's shifts, which end at 06:00 on the 28th.
            _events.Add(new TaEvent()
            {
                EventID = 582, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 28, 14, 1, 20), IsDeleted = false,
                TaType = new TaEventType() { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
            });

            // Added last although its time, 07:42, is earlier than the 14:01 exit above. It comes
            // from a different control point from the other exits, with Address 2 instead of 4.
            _events.Add(new TaEvent()
            {
                EventID = 688, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2015, 1, 28, 7, 42, 0), IsDeleted = false,
                TaType = new TaEventType() { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
            });

            // An empty list rather than null, so the engine receives a valid but empty absence
            // collection.
            _absences = new List<TAAbsence>();

            _holidays = new List<TaHoliday>();
            // Makes 27 January a holiday. With SunAndHolidayCountBegin at 06:00 that day, the
            // holiday-time test expects 7:50.
            _holidays.Add(new TaHoliday() { HolidayName = "", HolidayDate = new DateTime(2015, 1, 27) });


            // An empty list rather than null, like the absence list.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

        }




        /// <summary>
        /// Each test rebuilds its input in the required order, SetupEmployee then SetupTest, before
        /// it calculates; it does not rely on any earlier test or on InitializaData. This one
        /// expects 8:50 of calculated work time, which equals the 8-hour WorkHoursNorm plus the
        /// 0:50 that the overtime tests expect.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            // Must come before WorkHistory; the results are read from the engine after this call
            // rather than returned by it.
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory results = CalculationEngine.WorkHistory();

            TimeSpan calcTime = results.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 50, 0), calcTime);
        }

        /// <summary>
        /// Expects 9:52 of total time, the span from the 21:50 entry to the 07:42 exit without the
        /// entry's 10 seconds. Calculated work time is a separate figure of 8:50.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory results = CalculationEngine.WorkHistory();

            TimeSpan calcTime = results.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(9, 52, 0), calcTime);
        }

        /// <summary>
        /// Expects 7:30 under the PR code, the attendance type whose begin event values match the
        /// entry events. This is 1:20 less than the 8:50 total work time.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory results = CalculationEngine.WorkHistory();

            TimeSpan calcTime = results.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(7, 30, 0), calcTime);
        }

        /// <summary>
        /// Expects 7:50 of night time: the 8-hour window from 22:00 to 06:00, minus 10 minutes,
        /// which equals the length of one PO break.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory results = CalculationEngine.WorkHistory();

            TimeSpan calcTime = results.GetNightTime();
            Assert.AreEqual(new TimeSpan(7, 50, 0), calcTime);
        }

        /// <summary>
        /// Expects 0:50 of overtime in total. The N1 to N5 tests below split it, with all 0:50
        /// expected under N1 and zero under each of the others.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory results = CalculationEngine.WorkHistory();

            TimeSpan calcTime = results.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 50, 0), calcTime);
        }

        /// <summary>
        /// N1 is the only overtime type attached to the calendar day's overtime interval, and it is
        /// expected to hold all 0:50 of the overtime.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory results = CalculationEngine.WorkHistory();

            TimeSpan calcTime = results.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 50, 0), calcTime);
        }

        /// <summary>
        /// N2 is expected to be zero, like N3 to N5, because the overtime total of 0:50 is already
        /// fully taken up by N1.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory results = CalculationEngine.WorkHistory();

            TimeSpan calcTime = results.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTime);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory results = CalculationEngine.WorkHistory();

            TimeSpan calcTime = results.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTime);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory results = CalculationEngine.WorkHistory();

            TimeSpan calcTime = results.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTime);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory results = CalculationEngine.WorkHistory();

            TimeSpan calcTime = results.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTime);
        }

        /// <summary>
        /// Expects 7:50 of Sunday and holiday time, the same figure as the night time. The holiday
        /// is set on 27 January and holiday counting begins at 06:00 that day.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory results = CalculationEngine.WorkHistory();

            TimeSpan calcTime = results.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(7, 50, 0), calcTime);
        }

        /// <summary>
        /// Expects no delay: the 21:50 entry comes before the 22:00 night-shift start.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory results = CalculationEngine.WorkHistory();

            TimeSpan calcTime = results.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTime);
        }

        /// <summary>
        /// Expects no early exits: the remaining exit after the night shift is at 07:42, after the
        /// shift's 06:00 end.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            TaWorkHistory results = CalculationEngine.WorkHistory();

            TimeSpan calcTime = results.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTime);
        }
    }
}
