/*
 * Sets up one employee on a three-shift working day, together with clock events and attendance
 * types, and checks the totals that RmDrataraTaCalculationEngine reports for that data. Every test
 * first calls SetupEmployee and then SetupTest, so each gets freshly built lists and a new
 * TaWorkPeriod. It then calls CalculateWorkResults and reads the outcome through WorkHistory. The
 * data has an entry at 21:50:10 on 27 January and an exit at 06:23:00 on 28 January. The tests
 * expect 8 h 33 min of work, 8 h of night time, and zero overtime, Sunday/holiday time, delays and
 * earlier exits.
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
    /// NUnit fixture with no [SetUp] method, so each test has to call SetupEmployee and SetupTest
    /// itself, in that order, before it runs the engine.
    /// </summary>
    [TestFixture] public class T605_Zmianowy
    {
        /// <summary>
        /// Filled in by SetupEmployee. The same object is placed in WorkPeriod and set as
        /// AnEmployee on every event, so all of them refer to one employee instance.
        /// </summary>
        TaEmployee _employee;
        /// <summary>
        /// First day of the test range (27 January 2015). SetupTest moves it one day earlier when
        /// it builds the WorkPeriod.
        /// </summary>
        DateTime _fromDateTime;
        /// <summary>
        /// Last day of the test range (28 January 2015). SetupTest moves it one day later when it
        /// builds the WorkPeriod.
        /// </summary>
        DateTime _toDateTime;
        /// <summary>
        /// Left empty by SetupEmployee, so no holiday can add to the Sunday/holiday total asserted
        /// by the tests.
        /// </summary>
        List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events given to the engine: four active events and one flagged IsDeleted, all
        /// built in SetupEmployee.
        /// </summary>
        List<TaEvent> _events;
        /// <summary>
        /// Empty list: the tested day has no absences, so only events and the calendar shape the
        /// result.
        /// </summary>
        List<TAAbsence> _absences;
        /// <summary>
        /// Full catalogue of attendance and absence types, built by setupAttendanceTypes. Entry and
        /// exit events are tied to types through BeginEventCode.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Empty list of type pairs, passed to the engine as is.
        /// </summary>
        List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Created once in the constructor and reused by every test in this instance. Each test
        /// makes a new calculation call on it before it reads WorkHistory.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input for CalculateWorkResults, rebuilt by SetupTest from the private fields each time a
        /// test runs.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// The engine is chosen here rather than per test, so every test in the fixture exercises
        /// the same implementation.
        /// </summary>
        public T605_Zmianowy()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Needs SetupEmployee to have run first: it only copies the private fields, and before
        /// that they are null or default DateTime values. The period runs from one day before
        /// _fromDateTime to one day after _toDateTime (26 to 29 January here). Both days of
        /// interest therefore sit fully inside it, and so does the night shift crossing midnight.
        /// </summary>
        private void SetupTest()
        {

            if (WorkPeriod != null)
                WorkPeriod = null;

            // A new object on every call, so results from a previous test's period are not reused.
            // The lists are passed by reference, not copied.
            WorkPeriod = new TaWorkPeriod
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
        /// Runs the two setup steps in the order they depend on: employee and data first, then the
        /// period built from them.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Called from SetupEmployee after the calendar day is added. It replaces _attendancetypes
        /// with a new list each time, so repeated setups do not build up duplicates.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // Ids are not contiguous: 1–13, then 31–32, then 26–30 for overtime, then 14–25 and 33
            // for day-level absences. The code and tests look types up by Code and PredefinedCode,
            // not by list position.
            _attendancetypes = new List<TaAttendancePeriod>();
            // Period type whose BeginEventCode 0 equals the EventCode of the entry events below.
            // ToWorkTime is true, and the tests expect all 8 h 33 min of work to be summed under
            // this "PR" code.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0,

PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // Period type whose BeginEventCode 16 equals the EventCode of the exit events below.
            // ToWorkTime is false, so time after an exit is not counted as work.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16,

PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17,

PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // IsBreak is true with ToWorkTime true. The next type, "PO", is a break with
            // ToWorkTime false, so the two flags are independent settings.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18,

PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, BeginEventCode = 19,

PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            // BeginEventId jumps to 11 here while AttendanceTypeId goes on at 6. The two id series
            // are separate and need not match.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 6, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, BeginEventCode = 25,

PredefinedCode = "ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 7, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, BeginEventCode = 26,

PredefinedCode = "DYZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 8, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -2252579, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, BeginEventCode = 150,

PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 9, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, BeginEventCode = 101,

PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 10, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, BeginEventCode = 102,

PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 11, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, BeginEventCode = 103,

PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 12, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, BeginEventCode = 104,

PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 13, Code = "US5", Name = "Przerwa ", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, BeginEventCode = 105,

PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // Event-driven types continue with AttendanceTypeId 31 and 32, placed before the
            // overtime entries; the order in the list carries no meaning.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36,

PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37,

PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // First of five types with AttendanceType Overtime, coded N1 to N5. Separate tests
            // query each code through GetAttendanceSumCalcTimePeriod and expect zero for all of
            // them.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20,

PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21,

PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22,

PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23,

PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24,

PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            // From here on every type has PeriodType Day and BeginEventId and BeginEventCode of
            // -1. No clock event can open one of them; they describe whole-day absences.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 14, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1,

PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 15, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = -1468806, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1,

PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 16, Code = "DE", Name = "Delegacja", ShortName = "", Color = -12042869, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1,

PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            // Holiday is true for this and the leave types below. NN, NU, DE, KR and CH leave it
            // false.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 17, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = -3308225, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1,

PredefinedCode = "ONC", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 18, Code = "KR", Name = "Krwiodastwo", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1,

PredefinedCode = "KR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 19, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = -12799119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1,

PredefinedCode = "UW", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 20, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = -8355840, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1,

PredefinedCode = "UWZ", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 21, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = -14634326, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1,

PredefinedCode = "UM", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 22, Code = "UT", Name = "Urlop tacierzyński", ShortName = "", Color = -10510688, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1,

PredefinedCode = "UT", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 23, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = -13676721, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1,

PredefinedCode = "UWY", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            // "UB" is the only Day type with both Holiday true and ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 24, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = -16713062, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1,

PredefinedCode = "UB", ToWorkTime = false, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 25, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = -6632142, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1,

PredefinedCode = "UO", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 33, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1,

PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
        }

        /// <summary>
        /// Builds all the input data for one run: the test dates, the employee and its calendar,
        /// the single calendar day, the attendance types, the events, and empty absence, holiday
        /// and pair lists. SetupTest depends on all of it.
        /// </summary>
        private void SetupEmployee()
        {
            // Both bounds are midnight values, so the range covers 27 January and the start of 28
            // January. SetupTest widens it.
            _fromDateTime = new DateTime(2015, 1, 27);
            _toDateTime = new DateTime(2015, 1, 28);

            // Starts the calendar with an empty CalendarDays list; the one working day is added
            // below. DismissDate MinValue sits next to an EmploymentDate earlier in January 2015.
            _employee = new TaEmployee
            {
                EmployeeId = 3,
                EmployeeTaid = "004",
                LastName = "Testowy",
                FirstName = "Jan",
                Calendar = new TaCalendar
                {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 3,
                EmploymentDate = new DateTime(2015, 1, 1, 11, 18, 17),
                DismissDate = DateTime.MinValue
            };

            // Only 27 January is defined. WorkingTimeType is Shifted with three shifts starting
            // 06:00. StartWork and EndWork span a full day on a year-2000 date, and only their
            // times of day are set. NightTimeEnd 06:00 is earlier than NightTimeBegin 22:00, so
            // the night window crosses midnight. WorkHoursNorm is 8 h, and overtime is asserted
            // zero even though 8 h 33 min is worked. The three shifts in order are 06–14, 14–22
            // and 22–06, with the last one ending on 28 January.
            var  w = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 01, 27),
                DayDefinitionId = 2868,
                Code = "DR1",
                Name = "Dzień roboczy 3 zmiany",
                ColorCode = -7876870,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = System.DateTime.MinValue,
                DayDefEnd = System.DateTime.MinValue,
                StartWork = new System.DateTime(2000, 1, 1, 0, 0, 0),
                EndWork = new System.DateTime(2000, 1, 2, 0, 0, 0),
                TimeForExit = 0,
                LaterExitTime = System.DateTime.MinValue,
                EarlierEntryTime = System.DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 3,
                BegFirstShiftDate = new DateTime(2015, 1, 27, 06, 0, 0),
                BegEndWorkHour = new System.DateTime(2000, 1, 1, 0, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 25,
                DelayAfterTime = System.DateTime.MinValue,
                EarlierExitBeforeTime = System.DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 1, 27, 06, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>
                    {
                       
                        new TaAttendanceInterval
                            {
                                // Each shift lasts 8 h and each begins where the one before ends.
                                // Together they cover 06:00 on the 27th to 06:00 on the 28th,
                                // which matches BegFirstShiftDate and NumberOfShifts = 3.
                                AttType = TaIntervalType.TaShift,
                                BeginInterval = new DateTime(2015, 01, 27, 06, 00, 00),
                                EndInterval = new DateTime(2015, 01, 27, 14, 00, 00),
                                AttendanceType = null,
                                Trim = false
                            },
                        new TaAttendanceInterval
                            {
                                AttType = TaIntervalType.TaShift,
                                BeginInterval = new DateTime(2015, 01, 27, 14, 00, 00),
                                EndInterval = new DateTime(2015, 01, 27, 22, 00, 00),
                                AttendanceType = null,
                                Trim = false
                            },
                        new TaAttendanceInterval
                            {
                                AttType = TaIntervalType.TaShift,
                                BeginInterval = new DateTime(2015, 01, 27, 22, 00, 00),
                                EndInterval = new DateTime(2015, 01, 28, 06, 00, 00),
                                AttendanceType = null,
                                Trim = false
                            }
                    },
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // Adds the day to the employee's calendar; it is the only entry there.
            _employee.Calendar.CalendarDays.Add(w);

            // Has to run before the WorkPeriod is built, because SetupTest copies _attendancetypes
            // into it.
            setupAttendanceTypes();

            // The events are added in time order: an exit on the 27th morning, an entry that
            // evening, an entry early on the 28th, an exit on the 28th, and a deleted exit.
            _events = new List<TaEvent>();

            // Exit (EventCode 16) at 07:21:10 on the 27th, with no earlier entry in the data. It
            // comes during the first shift, not in the night shift the totals reflect.
            _events.Add(new TaEvent
                                    {
                                        EventID = 546,
                                        AnEmployee = _employee,
                                        EventController = new TaControlPoint
                                        {
                                            ControlPointId = 0,
                                            ControlPointTaid = "4",
                                            Address = 4,
                                            Name = "Wyjście Produkcja",
                                            IsActive = false,
                                            AttypeId = 0,
                                            IpAddress = "",
                                            IpPort = 0
                                        },
                                        EventDate = new DateTime(2015, 1, 27, 7, 21, 10),
                                        IsDeleted = false,
                                        TaType = new TaEventType
                                        {
                                            EventTypeId = 2,
                                            EventCode = 16,
                                            EventName = "Wyjście",
                                            Predefined = true
                                        }
                                    });

            // Entry (EventCode 0) at 21:50:10, 9 min 50 s before the 22:00 shift begins. The delay
            // test expects zero. From here to the 06:23:00 exit is 8 h 32 min 50 s, ten seconds
            // less than the 8 h 33 min the work-time tests assert.
            _events.Add(new TaEvent
            {
                EventID = 562,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "3",
                    Address = 3,
                    Name = "Wejście Produkcja",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 27, 21, 50, 10),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });

            // A second entry at 05:41:20 on the 28th, with no exit since the 21:50:10 entry. Work
            // time is still expected to be 8 h 33 min, so this event adds no separate time of its
            // own.
            _events.Add(new TaEvent
            {
                EventID = 564,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "3",
                    Address = 3,
                    Name = "Wejście Produkcja",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 28, 5, 41, 20),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });

            // Exit at 06:23:00 on the 28th, 23 minutes after the night shift ends at 06:00. This
            // closes the span that the work, attendance and night-time tests measure.
            _events.Add(new TaEvent
            {
                EventID = 571,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "4",
                    Address = 4,
                    Name = "Wyjście Produkcja",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 28, 6, 23, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });

            // Exit at 14:01:20 on the 28th, inside the widened WorkPeriod but flagged IsDeleted =
            // true. The expected totals match the span from 21:50:10 to 06:23:00 alone.
            _events.Add(new TaEvent
            {
                EventID = 582,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "4",
                    Address = 4,
                    Name = "Wyjście Produkcja",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 28, 14, 1, 20),
                IsDeleted = true,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            
            // Absences, holidays and pairs are new empty lists, not null, and are handed to the
            // engine as is.
            _absences = new List<TAAbsence>();

            _holidays = new List<TaHoliday>();
            
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Calls the setup steps itself because the fixture has no [SetUp]. Without them WorkPeriod
        /// would be null or left over from another test.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            // Reads the calculated work time for the whole period.
            TimeSpan attendace = history.GetCalcTimePeriod();

            // 8 h 33 min: the span from 21:50:10 to 06:23:00 (8 h 32 min 50 s) as the engine
            // reports it.
            Assert.AreEqual(new TimeSpan(8, 33, 0), attendace);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            // GetTimePeriod is expected to equal GetCalcTimePeriod for this data: 8 h 33 min.
            TimeSpan attendace = history.GetTimePeriod();

            Assert.AreEqual(new TimeSpan(8, 33, 0), attendace);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            // Sums only time classified under code "PR", the type whose BeginEventCode 0 matches
            // the entry events. Expecting the full 8 h 33 min means all the work time is PR.
            TimeSpan attendance = history.GetAttendanceSumCalcTimePeriod("PR");

            Assert.AreEqual(new TimeSpan(8, 33, 0), attendance);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            // The night window 22:00–06:00 lies inside the span 21:50:10–06:23:00, so the whole 8
            // h of it counts: 2 h before midnight plus 6 h after.
            TimeSpan attendace = history.GetNightTime();


            Assert.AreEqual(new TimeSpan(8, 00, 0), attendace);
        }

        
        /// <summary>
        /// Uses the same 27–28 January data as the other tests, despite the dates in its name.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            // Total across all overtime types; expected to be zero.
            TimeSpan attendace = history.GetOvertimesSum();

            Assert.AreEqual(new TimeSpan(00, 00, 0), attendace);
        }

        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            // Sum for the first Overtime-type code; every N-code test expects zero.
            TimeSpan attendace = history.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), attendace);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            // Same pattern for "N2", on the same data.
            TimeSpan attendace = history.GetAttendanceSumCalcTimePeriod("N2");

            Assert.AreEqual(new TimeSpan(0, 0, 0), attendace);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            // Same pattern for "N3".
            TimeSpan attendace = history.GetAttendanceSumCalcTimePeriod("N3");

            Assert.AreEqual(new TimeSpan(0, 0, 0), attendace);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            // Same pattern for "N4".
            TimeSpan attendace = history.GetAttendanceSumCalcTimePeriod("N4");

            Assert.AreEqual(new TimeSpan(0, 0, 0), attendace);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            // Same pattern for "N5", the last Overtime-type code in the catalogue.
            TimeSpan attendace = history.GetAttendanceSumCalcTimePeriod("N5");

            Assert.AreEqual(new TimeSpan(0, 0, 0), attendace);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
           
            // The holiday list is empty, and 27 and 28 January 2015 fall on a Tuesday and a
            // Wednesday.
            TimeSpan attendace = history.GetSunAndHolidays();

           
            // Zero Sunday/holiday time, even though SunAndHolidayCountBegin is set to 06:00 on the
            // 27th.
            Assert.AreEqual(new TimeSpan(0, 0, 0), attendace);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();

            // Delays for the period. The only entry before the night shift comes at 21:50:10,
            // ahead of the 22:00 shift start.
            TimeSpan attendace = history.GetDelays();

            // Zero, consistent with an entry 9 min 50 s before the shift begins.
            Assert.AreEqual(new TimeSpan(0, 0, 0), attendace);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();

            // Earlier exits for the period. The exit that closes the night span is at 06:23:00,
            // after the 06:00 shift end.
            TimeSpan attendace = history.GetEarlierExits();

            // Zero: the counted exit is later than the end of the shift it closes, and the
            // 14:01:20 exit is deleted.
            Assert.AreEqual(new TimeSpan(0, 0, 0), attendace);
        }
    }
}
