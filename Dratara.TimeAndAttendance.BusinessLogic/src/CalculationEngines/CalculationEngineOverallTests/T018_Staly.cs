/*
 * Runs one fixed single-day attendance scenario through the calculation engine and checks each
 * figure the resulting work history reports: counted and total time, regular PR time, overtime in
 * total and per code, night time, Sunday and holiday time, delays and early exits. SetupEmployee
 * fills the fields with fresh objects: the employee and a one-day calendar, the attendance type
 * catalogue, five clock events, and empty absence, holiday and pair lists. SetupTest then wraps
 * those fields in a TaWorkPeriod. Each test calls the two in that order, passes the period to
 * CalculateWorkResults, reads the outcome through WorkHistory and asserts one or more values. One
 * test edits the overtime intervals and an exit time between the two setup calls, so that overtime
 * ends exactly where counted work ends.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Every test in this fixture feeds the same employee and day to the engine and checks one
    /// aspect of the result. The expected values are tied together: counted time 10:08 splits into
    /// 8:00 of PR and 2:08 of overtime, all of it under N1.
    /// </summary>
    [TestFixture]
    public class T018_Staly
    {
        #region Properties

        /// <summary>
        /// The setter is public, so any other ICalculationEngine assigned here before a test runs
        /// receives the same scenario. The tests never get a return value from the calculation;
        /// they read the outcome from this object through WorkHistory.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        #endregion
    

        #region Fields

        /// <summary>
        /// The single employee of the scenario. Every event points back to this same instance
        /// through AnEmployee, and its calendar carries the only day definition.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// The first tested day. SetupTest moves it one day earlier when building the period.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// The last tested day. SetupTest moves it one day later when building the period.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Recreated as an empty list on each SetupEmployee call.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// The five clock events, kept in insertion order, which is not time order. The float
        /// overtime test reaches one of them by index.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Recreated as an empty list on each SetupEmployee call.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// The attendance type catalogue. The per-code tests query results by the Code values
        /// defined here, and the float overtime test looks up N2 in it by Code.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Recreated as an empty list on each SetupEmployee call.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        #endregion

        /// <summary>
        /// Rebuilt by every SetupTest call. It holds references to the field objects rather than
        /// copies, so the list and employee instances it carries are the ones SetupEmployee
        /// created.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// The engine is created once per fixture instance. NUnit runs all tests of a fixture on
        /// that one instance, so every test calls CalculateWorkResults on the same engine object.
        /// </summary>
        public T018_Staly()
        {
            // WorkHistory takes no argument, so after each CalculateWorkResults call the tests
            // read the result from this engine's own state.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// This builds the work period from the current field values. If SetupEmployee has not run
        /// first, it picks up null lists and a default employee.
        /// </summary>
        private void SetupTest()
        {         
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }

            // The period passed to the engine is one day wider on each side than the tested day.
            // Here both bounds are 2013-01-02, so the engine receives 2013-01-01 to 2013-01-03.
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
        /// This does the same setup as the first two calls in each test, in the same order:
        /// SetupEmployee before SetupTest.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Builds the catalogue the engine receives as AttendanceTypes. Period entries are opened
        /// by the clock event whose code equals their BeginEventCode. Day entries describe
        /// whole-day absences. The ToWorkTime, IsBreak and Holiday flags travel with each entry.
        /// </summary>
        private void setupAttendanceTypes()
        {
            #region Typy obecnosci

            // A new list is created on every call, so changes a test makes to an entry do not
            // reach the next test's setup.
            _attendancetypes = new List<TaAttendancePeriod>();

            // BeginEventCode 0 on PR matches EventCode 0 of the entry event type. BeginEventCode
            // 16 on PP matches EventCode 16 of the exit event type used by all exits in this
            // scenario.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = @"PR", Name = @"Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = @"PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = @"PP", Name = @"Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = @"PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Attendace });
            // From here on, the Period types are opened by event codes that none of this
            // scenario's events carries. Only PR and PP can be opened by the five events below.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = @"WS", Name = @"Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = @"WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Attendace });
            // SN is a break that still counts toward work time. US2 has the same flag combination.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = @"SN", Name = @"Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18, PredefinedCode = @"SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true,  AttendanceType = AdditionalsType.Attendace });
            // PO is the only break type here with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = @"PO", Name = @"Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, BeginEventCode = 19, PredefinedCode = @"PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = true,  AttendanceType = AdditionalsType.Attendace });
            // From this entry on, BeginEventId no longer equals AttendanceTypeId. Code that
            // matches types to events has to use the intended key, not assume the two numbers
            // agree.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = @"ZP", Name = @"Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, BeginEventCode = 25, PredefinedCode = @"ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = @"DYZ", Name = "Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, BeginEventCode = 26, PredefinedCode = @"DYZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = @"WSZ", Name = @"Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -2252579, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, BeginEventCode = 150, PredefinedCode = @"WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = @"US1", Name = @"Użytkownika1", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, BeginEventCode = 101, PredefinedCode = @"US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = @"US2", Name = @"Przerwa na karmienie", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, BeginEventCode = 102, PredefinedCode = @"US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true,  AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = @"US3", Name = @"Użytkownika3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, BeginEventCode = 103, PredefinedCode = @"US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = @"US4", Name = @"Użytkownika4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, BeginEventCode = 104, PredefinedCode = @"US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = @"US5", Name = @"Przerwa ", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, BeginEventCode = 105, PredefinedCode = @"US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Attendace });
            // The ids 31 and 32 sit before 26 to 30 in the list, so list position does not follow
            // AttendanceTypeId. Lookups here go by Code.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 31, Code = @"PNP", Name = @"Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = @"PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = @"P15", Name = @"Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = @"P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Attendace });
            // The overtime categories N1 to N5 use AttendanceType Overtime. Only these are summed
            // by the per-code overtime tests below.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code = @"N1", Name = @"Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = @"N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Overtime });
            // The float overtime test finds this entry with Find on Code "N2" and places it on the
            // day definition. If the Code changed, Find would return null and that interval would
            // have no attendance type.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code = @"N2", Name = @"Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = @"N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code = @"N3", Name = @"Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = @"N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code = @"N4", Name = @"Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = @"N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code = @"N5", Name = @"Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = @"N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Overtime });
            // Day-type absence entries carry -1 for both BeginEventId and BeginEventCode, so no
            // clock event opens them. This scenario has an empty absence list.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = @"NN", Name = @"Nieobecność nieusprawiedliwiona", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Absence });
            // NN and UB are the only Day-type entries with ToWorkTime false. Every other absence
            // type here counts toward work time.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = @"NU", Name = @"Nieobecność usprawiedliwiona", ShortName = "", Color = -1468806, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = @"DE", Name = @"Delegacja", ShortName = "", Color = -12042869, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Absence });
            // ONC is a Day-type absence with Holiday true. NU, DE, KR, CH and NN have Holiday
            // false.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = @"ONC", Name = @"Opieka nad członkiem rodziny", ShortName = "", Color = -3308225, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"ONC", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = @"KR", Name = @"Krwiodastwo", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"KR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = @"UW", Name = @"Urlop wypoczynkowy", ShortName = "", Color = -12799119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"UW", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = @"UWZ", Name = @"Urlop na żądanie", ShortName = "", Color = -8355840, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"UWZ", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = @"UM", Name = @"Urlop macierzyński", ShortName = "", Color = -14634326, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"UM", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = @"UT", Name = @"Urlop tacierzyński", ShortName = "", Color = -10510688, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"UT", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = @"UWY", Name = @"Urlop wychowawczy", ShortName = "", Color = -13676721, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"UWY", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = @"UB", Name = @"Urlop bezpłatny", ShortName = "", Color = -16713062, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"UB", ToWorkTime = false, Holiday = true, ToLeaveAllowance = false,IsBreak = false,  AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 25, Code = @"UO", Name = @"Urlop okolicznościowy", ShortName = "", Color = -6632142, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"UO", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Absence });
            // CH, with AttendanceTypeId 33, is the highest id and the last entry. The catalogue
            // holds 33 entries, with ids 1 to 33 each used once.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = @"CH", Name = @"Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false,  AttendanceType = AdditionalsType.Absence });

            #endregion
        }


        /// <summary>
        /// Recreates every input object on each call: the dates, the employee with its calendar
        /// day, the catalogue, the events and the empty lists. Because of this, edits a test makes
        /// after calling it affect only that test. It has to run before SetupTest, and before any
        /// test edits these fields.
        /// </summary>
        private void SetupEmployee()
        {
            // The from and to dates are equal, so the scenario covers a single day. The one-day
            // margin is added later in SetupTest.
            _fromDateTime = new DateTime(2013, 1, 2, 0, 0, 0);
            _toDateTime = new DateTime(2013, 1, 2, 0, 0, 0);

            #region Employee
            // The calendar holds only the day definition added below. Any date outside 2013-01-02
            // has no day definition.
            _employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Kowal",
                FirstName = "Adam",
                Calendar = new TaCalendar { CalendarId = 0, CalendarName = "Kalendarz_001", CalendarYear = 2013, CalendarDays = new List<TaCalendarWorkDayDef>() },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };
            // The day is a fixed 07:00 to 15:00 workday with an 8-hour norm. Entry is accepted
            // from 05:00 and exit up to 17:00. Only the time of day in the 2000-01-01 values
            // carries meaning here.
            TaCalendarWorkDayDef day1 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 2),
                DayDefinitionId = 2257,
                Code = "DR7",
                Name = @"Dzień roboczy 7-15",
                ColorCode = -12490271,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 5, 0, 0),
                DayDefEnd = new DateTime(2000, 1, 1, 17, 0, 0),
                StartWork = new DateTime(2000, 1, 1, 7, 0, 0),
                EndWork = new DateTime(2000, 1, 1, 15, 0, 0),
                TimeForExit = 0,
                LaterExitTime = new DateTime(2000, 1, 1, 17, 0, 0),
                EarlierEntryTime = new DateTime(2000, 1, 1, 5, 0, 0),
                OvertimeCalcType = 1,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2013, 1, 2),               
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2013, 1, 2, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // This N5 interval begins and ends at 08:00, so it has zero length. The N5 test
            // expects zero.
            day1.Overtimes.Add(new TaAttendanceInterval
                               {
                                   AttType = TaIntervalType.TaOvertime,
                                   BeginInterval = new DateTime(2013, 1, 2, 8, 0, 0),
                                   EndInterval = new DateTime(2013, 1, 2, 8, 0, 0),
                                   AttendanceType = new TaAttendancePeriod
                                                    {
                                                        AttendanceTypeId = 30,
                                                        Code = @"N5",
                                                        Name = @"Nadgodziny 5",
                                                        ShortName = "",
                                                        Color = -5952982,
                                                        PeriodType = TaAttendancePeriodType.Period,
                                                        BeginEventId = 10,
                                                        PredefinedCode = @"N5",
                                                        ToWorkTime = true,
                                                        Holiday = false,
                                                        ToLeaveAllowance = false
                                                    },
                                   Trim = false
                               });
            // This N1 interval is second in Overtimes, at index 1, after the zero-length N5
            // interval at index 0. The float overtime test relies on that order when it edits
            // entries by index. The AttendanceType is a separate object from the catalogue's N1
            // entry. It shares id 26 and code N1 but has a different Name and Color, and no
            // BeginEventCode.
            day1.Overtimes.Add(new TaAttendanceInterval
                               {
                                   AttType = TaIntervalType.TaOvertime,
                                   BeginInterval = new DateTime(2013, 1, 2, 8, 0, 0),
                                   EndInterval = new DateTime(2013, 1, 2, 9, 0, 0),
                                   AttendanceType = new TaAttendancePeriod
                                                    {
                                                        AttendanceTypeId = 26,
                                                        Code = @"N1",
                                                        Name = @"Nadgodziny 1",
                                                        ShortName = "",
                                                        Color = -984833,
                                                        PeriodType = TaAttendancePeriodType.Period,
                                                        BeginEventId = 6,
                                                        PredefinedCode = @"N1",
                                                        ToWorkTime = true,
                                                        Holiday = false,
                                                        ToLeaveAllowance = false
                                                    },
                                   Trim = false
                               });      

            // The calendar now holds exactly one day, at index 0. The float overtime test reaches
            // the overtime intervals through CalendarDays[0].
            _employee.Calendar.CalendarDays.Add(day1);

            #endregion

            #region typy obecnosci

            // The attendance types must exist before SetupTest, which reads _attendancetypes into
            // the work period.
            setupAttendanceTypes();

            #endregion

            #region Events

            // Five events follow: one entry (type 1, code 0) and four exits (type 2, code 16), one
            // of which is marked deleted.
            _events = new List<TaEvent>();

          #region Events

          // This is the only entry event. At 06:51:30 it comes 8.5 minutes before StartWork 07:00
          // and well after EarlierEntryTime 05:00.
          _events.Add(new TaEvent
          {
            EventID = 1,
            AnEmployee = _employee,
            EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = @"3", Address = 3, Name = @"Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
            EventDate = new DateTime(2013, 1, 2, 6, 51, 30),
            IsDeleted = false,
            TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = @"Wejście", Predefined = true },            
          });
          // This exit at 15:20:40 has IsDeleted set. It is the one deleted exit in the scenario.
          // The expected results of every test depend on this flag.
          _events.Add(new TaEvent
          {
            EventID = 2,
            AnEmployee = _employee,
            EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = @"4", Address = 4, Name = @"Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
            EventDate = new DateTime(2013, 1, 2, 15, 20, 40),
            IsDeleted = true,
            TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = @"Wyjście", Predefined = true },            
          });
          // This 17:21 exit and the 17:01 exit both fall after LaterExitTime and DayDefEnd at
          // 17:00. The 16:59 exit is the only exit that is not deleted and lies inside the day
          // window.
          _events.Add(new TaEvent
          {
            EventID = 3,
            AnEmployee = _employee,
            EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = @"2", Address = 2, Name = @"Terminal RCP Wyjściowy", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
            EventDate = new DateTime(2013, 1, 2, 17, 21, 0),
            IsDeleted = false,
            TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = @"Wyjście", Predefined = true },            
          });
          // The controller name reads as an entry terminal, but the event type is the exit type
          // (EventTypeId 2, code 16). The scenario gives three exits close together, at 16:59,
          // 17:01 and 17:21.
          _events.Add(new TaEvent
          {
            EventID = 4,
            AnEmployee = _employee,
            EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = @"1", Address = 1, Name = @"Terminal RCP Wejściowy", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
            EventDate = new DateTime(2013, 1, 2, 17, 1, 0),
            IsDeleted = false,
            TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = @"Wyjście", Predefined = true },            
          });
          // The events are not added in time order: this 16:59 exit comes after the 17:21 and
          // 17:01 exits. Reordering the list changes the input the engine sees.
          _events.Add(new TaEvent
          {
            EventID = 5,
            AnEmployee = _employee,
            EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = @"1", Address = 1, Name = @"Terminal RCP Wejściowy", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
            EventDate = new DateTime(2013, 1, 2, 16, 59, 0),
            IsDeleted = false,
            TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = @"Wyjście", Predefined = true },            
          });

            #endregion



            #endregion

            #region Absences
            // The absence, holiday and type-pair lists are empty but not null, so the engine
            // receives empty collections.
            _absences = new List<TAAbsence>();

            #endregion
            #region Holidays

            _holidays = new List<TaHoliday>();

            #endregion

            #region AttendanceTypesPairs

            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

            #endregion
        }     

        /// <summary>
        /// Every test rebuilds the employee and the work period before running, so none depends on
        /// state left by another. SetupEmployee must come before SetupTest, because SetupTest
        /// copies the fields that SetupEmployee fills.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsWorkTimeOK()
        {
            // Both setup calls come first because the calculation reads WorkPeriod, which only
            // SetupTest fills from the fields SetupEmployee has just rebuilt.
            SetupEmployee();
            SetupTest();
            // Nothing is taken from this call directly. The result only becomes readable through
            // WorkHistory afterward, so these two calls keep this order in every test.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            // GetCalcTimePeriod is the counted-time figure. The float overtime test asserts the
            // same method after moving the last valid exit, where it drops to 10:00.
            TimeSpan val = history.GetCalcTimePeriod();
            // The counted time is expected to equal the total time. For reference, the entry at
            // 06:51 and the 16:59 exit span exactly 10:08.
            Assert.AreEqual(new TimeSpan(10, 8, 0), val);
        }

        /// <summary>
        /// The setup and calculation match the counted-time test; only the history method read
        /// differs. Together the two tests pin both measures to the same 10:08 for this day.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            // Total time is expected to equal the counted time from the previous test, 10:08.
            TimeSpan val = history.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(10, 8, 0), val);
        }

        /// <summary>
        /// PR is queried by its catalogue Code. The 8:00 expected here plus the 2:08 overtime
        /// expected elsewhere gives 10:08, the counted time the first test checks.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan val = history.GetAttendanceSumCalcTimePeriod(@"PR");
            // Regular work under PR is expected to be capped at the 8:00 norm. The rest of the
            // 10:08 appears as overtime.
            Assert.AreEqual(new TimeSpan(8, 0, 0), val);
        }

        

        /// <summary>
        /// NightTimeEnd (06:00) is earlier in the day than NightTimeBegin (22:00), so the
        /// configured night window runs across midnight. No non-deleted event of this day falls
        /// inside it.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan val = history.GetNightTime();
            // The entry at 06:51 is after the night window ends at 06:00. The last exit at 17:21
            // is before it starts at 22:00, so no night time is expected.
            Assert.AreEqual(new TimeSpan(0, 0, 0), val);
        }

        /// <summary>
        /// GetOvertimesSum covers all overtime codes together. Its 2:08 equals the N1 expectation
        /// plus zero for each of N2 to N5, so the per-code tests and this total agree.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan val = history.GetOvertimesSum();
            // Overtime of 2:08 is the 10:08 total minus the 8:00 WorkHoursNorm of the day.
            Assert.AreEqual(new TimeSpan(2, 8, 0), val);
        }
        /// <summary>
        /// The N1 code here refers to the catalogue entry with AttendanceType Overtime, id 26. The
        /// day definition's N1 interval also carries id 26 and code N1.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan val = history.GetAttendanceSumCalcTimePeriod(@"N1");
            // All 2:08 of overtime is expected under N1, even though the N1 interval on the day
            // definition spans only 08:00 to 09:00.
            Assert.AreEqual(new TimeSpan(2, 8, 0), val);
        }
        /// <summary>
        /// No interval on the day definition carries N2, so none of the 2:08 overtime is expected
        /// under this code.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan val = history.GetAttendanceSumCalcTimePeriod(@"N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), val);
        }
        /// <summary>
        /// No interval on the day definition carries N3, so zero is expected.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan val = history.GetAttendanceSumCalcTimePeriod(@"N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), val);
        }
        /// <summary>
        /// No interval on the day definition carries N4, so zero is expected.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan val = history.GetAttendanceSumCalcTimePeriod(@"N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), val);
        }
        /// <summary>
        /// The day definition does carry N5, but as a zero-length interval, so the expected zero
        /// holds whatever overtime the day has.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan val = history.GetAttendanceSumCalcTimePeriod(@"N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), val);
        }
        /// <summary>
        /// Float overtimes N1 08:00-10:00 and N2 10:00-10:00 with exactly 10:00 of counted work
        /// (06:51 to 16:51): N1 is taken once the work reaches its end, and N2 gets nothing.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsFloatOvertimeEndingAtWorkTimeOK()
        {
            // This call comes first, so the edits below change freshly built objects rather than
            // leftovers from another test.
            SetupEmployee();
            // This is the live Overtimes list of the only calendar day, not a copy. Changes made
            // through it reach the work period that SetupTest builds.
            var overtimes = _employee.Calendar.CalendarDays[0].Overtimes;
            // N1 now runs from 08:00 to 10:00, a length of 2:00. That matches the overtime left
            // once 10:00 of counted work is split against the 8:00 norm.
            overtimes[1].EndInterval = new DateTime(2013, 1, 2, 10, 0, 0);
            // The zero-length N5 entry at index 0 is replaced by a zero-length N2 entry at 10:00.
            // It reads the end set on the line above, so those two statements must stay in this
            // order. The N2 type comes from the catalogue by Code.
            overtimes[0] = new TaAttendanceInterval { AttType = TaIntervalType.TaOvertime, BeginInterval = overtimes[1].EndInterval, EndInterval = overtimes[1].EndInterval, AttendanceType = _attendancetypes.Find(a => a.Code == @"N2"), Trim = false };
            // Index 4 is the fifth event added, the 16:59 exit (EventID 5). Moving it to 16:51
            // keeps it the earliest non-deleted exit and shortens the day.
            _events[4].EventDate = new DateTime(2013, 1, 2, 16, 51, 0);
            // SetupTest runs only after the edits, so the period it builds refers to the changed
            // calendar and event list.
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            // One test holds four asserts. The first failing one stops the test, and the later
            // figures go unchecked in that run.
            Assert.AreEqual(new TimeSpan(10, 0, 0), history.GetCalcTimePeriod());
            // The split traced: 10:00 counted minus the 8:00 norm leaves 2:00, which is expected
            // entirely under N1 and none under N2.
            Assert.AreEqual(new TimeSpan(8, 0, 0), history.GetAttendanceSumCalcTimePeriod(@"PR"));
            Assert.AreEqual(new TimeSpan(2, 0, 0), history.GetAttendanceSumCalcTimePeriod(@"N1"));
            Assert.AreEqual(TimeSpan.Zero, history.GetAttendanceSumCalcTimePeriod(@"N2"));
        }

        /// <summary>
        /// SunAndHolidayCountBegin is set to 05:00 on the tested day itself. Any change to the
        /// weekday or the holiday list would move this expectation.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan val = history.GetSunAndHolidays();
            // 2013-01-02 is a Wednesday and the holiday list is empty, so no Sunday or holiday
            // time is expected.
            Assert.AreEqual(new TimeSpan(0, 0, 0), val);
        }

        /// <summary>
        /// The entry at 06:51:30 is 8.5 minutes before StartWork. The expectation therefore does
        /// not depend on BeginWorkMargin 5 or on BeginWorkPrecision, which is disabled.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan val = history.GetDelays();
            // The entry at 06:51 is before the 07:00 start, so no delay is expected.
            Assert.AreEqual(new TimeSpan(0, 0, 0), val);
        }

        /// <summary>
        /// Even the deleted exit at 15:20:40 is after EndWork 15:00. Whether the engine ignores it
        /// or not, no exit lands before the end of work, and EndWorkMargin 3 does not come into
        /// play.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan val = history.GetEarlierExits();
            // Every exit that is not deleted falls after the 15:00 end of work, so no early
            // departure is expected.
            Assert.AreEqual(new TimeSpan(0, 0, 0), val);
        }

    }


}
