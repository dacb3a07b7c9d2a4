/*
 * An NUnit fixture that runs the calculation engine over one overnight fixed shift and checks each
 * total it reports against a fixed TimeSpan. SetupEmployee fills the private fields with an
 * employee, the employee's one-day calendar, the attendance types and four clock events. SetupTest
 * then wraps those fields into a TaWorkPeriod. Every test repeats that pair of calls, runs
 * CalculateWorkResults on the engine, reads the resulting TaWorkHistory and asserts one value. The
 * inputs are rebuilt in each test, but the engine object is created once per fixture instance and
 * is reused across tests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using NLog;

using NUnit;
using NUnit.Framework;

using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

using BusinessLogicEngine = Dratara.TimeAndAttendance.BusinessLogicEngine;
using BLOBusinessObjects = Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit by default creates one instance of this class for all its tests, so the
    /// CalculationEngine set in the constructor is shared, while every test builds a new
    /// WorkPeriod.
    /// </summary>
    [TestFixture]
    public class T047_Staly
    {
        /// <summary>
        /// SetupEmployee builds this employee. Every event in _events points back to this same
        /// instance through AnEmployee, and its calendar holds the single workday definition.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// This is the start of the range under test, 16 Jan 2015 00:00. SetupTest moves it one day
        /// earlier before handing it to the engine.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// This is the end of the range, 17 Jan 2015 00:00. Used unchanged, it would leave out the
        /// 07:33 exit on 17 Jan, and SetupTest adds a day to cover it.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// SetupEmployee creates this list empty, so no holiday dates take part in the scenario.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// SetupEmployee fills this list with four clock events in time order, one of them flagged
        /// IsDeleted.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// This is the absence list, typed from the Dratara.TimeAndAttendance.BusinessObjects
        /// namespace rather than BusinessLogic.BusinessObjects. It is created empty.
        /// </summary>
        private List<Dratara.TimeAndAttendance.BusinessObjects.TAAbsence> _absences;
        /// <summary>
        /// setupAttendanceTypes fills this list with 33 definitions. The codes the tests query, PR
        /// and N1 to N5, are all among them.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// This list of attendance type pairs is created empty for this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Accces to calculation engine
        /// </summary>
        public BusinessLogicEngine.ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Work Period declaerd for calculation
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// The constructor only creates the engine and exposes it through the ICalculationEngine
        /// interface. The data fields stay null until SetupEmployee runs.
        /// </summary>
        public T047_Staly()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }


        /// <summary>
        /// SetupTest copies the fields into a new TaWorkPeriod and must follow SetupEmployee. On a
        /// fresh instance _fromDateTime is default(DateTime), which equals DateTime.MinValue.
        /// Calling AddDays(-1) on that value throws ArgumentOutOfRangeException, and the lists
        /// would still be null.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }
            // The period is one day wider on each side, 15 Jan 00:00 to 18 Jan 00:00. It therefore
            // spans the whole day definition (16 Jan 19:00 to 17 Jan 10:00) and the 07:33 exit on
            // 17 Jan.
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
        /// InitializaData runs the two setup steps in the order they need, fields first and then
        /// the work period. It is the same sequence each test performs inline.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();           
            SetupTest();
        }

        /// <summary>
        /// setupAttendanceTypes builds a new list on every call. Period types link to clock events
        /// through BeginEventId and BeginEventCode, which match the EventTypeId and EventCode of
        /// the events. PR (1 and 0) matches the entry event and PP (2 and 16) matches the exits.
        /// Day types have no clock event and carry -1 in both fields.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();

            // PR is the code read by the work-time attendance test. It counts to work time and is
            // not a break.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Attendace});
            // SN is a break that still counts to work time. PO, two lines down, is a break with
            // ToWorkTime false. These two codes appear again in the calendar's break list.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, BeginEventCode = 19, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, BeginEventCode = 25, PredefinedCode = "ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, BeginEventCode = 26, PredefinedCode = "DYZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -2252579, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, BeginEventCode = 150, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, BeginEventCode = 101, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, BeginEventCode = 102, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, BeginEventCode = 103, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, BeginEventCode = 104, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "US5", Name = "Przerwa ", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, BeginEventCode = 105, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Attendace});
            // Ids do not follow list position: 31 and 32 come before 26 to 30 and 14 to 25, so an
            // id cannot be used as an index into this list.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Attendace});
            // N1 to N5 are the only entries whose AttendanceType is Overtime. The five per-code
            // overtime tests query each of them and expect zero.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Overtime});
            // The Day-period absence types start here. Among them only NN and UB have ToWorkTime
            // false, and Holiday is true for ONC and every code beginning with U.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = -1468806, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "DE", Name = "Delegacja", ShortName = "", Color = -12042869, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = -3308225, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = "KR", Name = "Krwiodastwo", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "KR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = -12799119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = -8355840, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = -14634326, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UM", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UT", Name = "Urlop tacierzyński", ShortName = "", Color = -10510688, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UT", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = -13676721, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWY", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = -16713062, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UB", ToWorkTime = false, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 25, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = -6632142, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UO", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType=AdditionalsType.Absence});

        }

        /// <summary>
        /// SetupEmployee resets the date range, the employee and calendar, the attendance types,
        /// the events, and the absence, holiday and pair lists. Each call replaces every list, so
        /// no input data carries from one test to the next.
        /// </summary>
        private void SetupEmployee()
        {
            // This range covers the calendar day of 16 Jan. The second half of the shift lies on
            // 17 Jan.
            _fromDateTime = new DateTime(2015, 1, 16, 0, 0, 0);
            _toDateTime = new DateTime(2015, 1, 17, 0, 0, 0);

            // The employee's 2015 calendar starts with an empty day list and receives one day
            // below. EmploymentDate and DismissDate are left at DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 5,
                EmployeeTaid = "006",
                LastName = "Chambless",
                FirstName = "Rudi",
                Calendar =
                   new TaCalendar
                   {
                       CalendarId = 0,
                       CalendarName = "Kalendarz_001",
                       CalendarYear = 2015,
                       CalendarDays = new List<TaCalendarWorkDayDef>()
                   },
                Groupid = 4,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            #region Setup Calendar

            // This is the only workday, 16 Jan, with fixed working time. StartWork 22:00 to
            // EndWork 07:00 on 17 Jan is 9 hours, equal to WorkHoursNorm. The day window runs from
            // 19:00 to 10:00 the next morning. NightTimeBegin 22:00 and NightTimeEnd 06:00 cross
            // midnight and give an 8-hour night window. Begin and end precision are switched off
            // here, although values 30 and 15 are filled in. SunAndHolidayCountBegin is 05:00 on
            // 16 Jan.
            var caleder = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 1, 16, 0, 0, 0),
                DayDefinitionId = 1630,
                Code = "Z3",
                Name = "Zmiana 22:00 - 06:30",
                ColorCode = -2448096,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2015, 1, 16, 19, 0, 0),
                DayDefEnd = new DateTime(2015, 1, 17, 10, 0, 0),
                StartWork = new DateTime(2015, 1, 16, 22, 0, 0),
                EndWork = new DateTime(2015,1,17,7,0,0),
                TimeForExit = 0,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = TaOvertimeCalcType.OvertimeOutOfScheduleShifts,
                WorkHoursNorm = new TimeSpan(9, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2015, 1, 16, 0, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 19, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 03,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 1, 16, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // The first break is SN from 22:00 to 22:15 on 16 Jan, starting exactly at StartWork
            // and lasting 15 minutes. It carries its own TaAttendancePeriod with the same id and
            // code as the list entry, but BeginEventCode and IsBreak are not set on it.
            caleder.Breaks.Add(new TaAttendanceInterval()
                {
                    AttType = TaIntervalType.TaBreak,
                    BeginInterval = new DateTime(2015, 1, 16, 22, 0, 0),
                    EndInterval = new DateTime(2015, 1, 16, 22, 15, 0),
                    AttendanceType =
                        new TaAttendancePeriod
                            {
                                AttendanceTypeId = 4,
                                Code = "SN",
                                Name = "Śniadanie",
                                ShortName = "",
                                Color = -10496,
                                PeriodType = TaAttendancePeriodType.Period,
                                BeginEventId = 4,
                                PredefinedCode = "SN",
                                ToWorkTime = true,
                                Holiday = false,
                                ToLeaveAllowance = false
                            },
                    Trim = false
                });

                // The second break is PO, dated 16 Jan, 02:00 to 03:00. It is one hour long and
                // its type has ToWorkTime false.
                caleder.Breaks.Add(new TaAttendanceInterval()
                {
                    AttType = TaIntervalType.TaBreak,
                    BeginInterval = new DateTime(2015, 1, 16, 02, 0, 0),
                    EndInterval = new DateTime(2015, 1, 16, 03, 0, 0),
                    AttendanceType =
                        new TaAttendancePeriod
                            {
                                AttendanceTypeId = 5,
                                Code = "PO",
                                Name = "Przerwa obiadowa",
                                ShortName = "",
                                Color = -2448096,
                                PeriodType = TaAttendancePeriodType.Period,
                                BeginEventId = 5,
                                PredefinedCode = "PO",
                                ToWorkTime = false,
                                Holiday = false,
                                ToLeaveAllowance = false
                            },
                    Trim = false
                });

            // The calendar holds this one day only; no definition is added for 17 Jan.
            _employee.Calendar.CalendarDays.Add(caleder);

            #endregion

            #region Setup AttendanceTypes

            // SetupTest reads _attendancetypes, so this call has to come before it.
            setupAttendanceTypes();

            #endregion

            #region Setup Events

            // The events go in time order: an exit at 06:04:40 on 16 Jan, an entry at 21:50:30, a
            // deleted exit at 06:00 on 17 Jan and an exit at 07:33 on 17 Jan.
            _events = new List<TaEvent>();

            // This exit (EventTypeId 2, EventCode 16, address 2) at 06:04:40 on 16 Jan falls
            // inside the work period but about thirteen hours before the day window opens at
            // 19:00. No entry precedes it in this list.
            _events.Add(new TaEvent
            {
                EventID = 299,
                AnEmployee = _employee,
                EventController =
                    new TaControlPoint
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
                EventDate = new DateTime(2015, 1, 16, 6, 4, 40),
                IsDeleted = false,
                TaType =
                    new TaEventType
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true
                    }
            });

            // This is the only entry (EventTypeId 1, EventCode 0, address 1), at 21:50:30. That is
            // 9 minutes 30 seconds before StartWork, which matches the zero-delay expectation.
            _events.Add(new TaEvent
            {
                EventID = 320,
                AnEmployee = _employee,
                EventController =
                    new TaControlPoint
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
                EventDate = new DateTime(2015, 1, 16, 21, 50, 30),
                IsDeleted = false,
                TaType =
                    new TaEventType
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true
                    }
            });

            // This exit at 06:00 on 17 Jan is flagged IsDeleted. If it were counted, entry to exit
            // would be 8 h 9 min 30 s, not the 9 h 43 min the total-time test expects.
            _events.Add(new TaEvent
            {
                EventID = 322,
                AnEmployee = _employee,
                EventController =
                    new TaControlPoint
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
                EventDate = new DateTime(2015, 1, 17, 6, 0, 0),
                IsDeleted = true,
                TaType =
                    new TaEventType
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true
                    }
            });

            // This last exit at 07:33 on 17 Jan is 33 minutes after EndWork and inside the day
            // window that ends at 10:00. From the 21:50:30 entry it gives 9 h 42 min 30 s.
            _events.Add(new TaEvent
            {
                EventID = 694,
                AnEmployee = _employee,
                EventController =
                    new TaControlPoint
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
                EventDate = new DateTime(2015, 1, 17, 7, 33, 0),
                IsDeleted = false,
                TaType =
                    new TaEventType
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true
                    }
            });


            #endregion

            #region Setup Absences

            // Absences, holidays and pairs are created as empty lists rather than left null, so
            // SetupTest passes the engine empty collections.
            _absences = new List<Dratara.TimeAndAttendance.BusinessObjects.TAAbsence>();

            #endregion

            #region Setup Holidays

            // With no holidays listed, the only calendar facts left are that 16 Jan 2015 is a
            // Friday and 17 Jan a Saturday.
            _holidays = new List<TaHoliday>();

            #endregion

            #region Setup AttendanceTypesPairs

            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

            #endregion

        }


        /// <summary>
        /// Tests the parameters of calculation.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsWorkTimeOK()
        {
            // The inputs are rebuilt for this run in the required order. The engine is the shared
            // fixture instance.
            SetupEmployee();
            SetupTest();

            // The calculation covers the whole widened period, and WorkHistory is read straight
            // after it on the same engine.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // The expected 8 hours equals the scheduled 22:00 to 07:00 span of 9 hours less the
            // one-hour PO break, whose type has ToWorkTime false.
            TimeSpan result1 = workHistory.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 0, 0), result1);
        }

        /// <summary>
        /// For total time, entry 21:50:30 to the last undeleted exit 07:33:00 is 9 h 42 min 30 s.
        /// The assertion expects the whole-minute value 9 h 43 min.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Setup and calculation are the same as in every other test; only the read-out method
            // differs.
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan result1 = workHistory.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(9, 43, 0), result1);
        }

        /// <summary>
        /// The PR sum is expected to be 7 h 45 min. That is the 8 hours of work time less the
        /// 15-minute SN break at 22:00.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // GetAttendanceSumCalcTimePeriod is queried by code. PR is the Code and PredefinedCode
            // of attendance type 1.
            TimeSpan result1 = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(7, 45, 0), result1);
        }

        /// <summary>
        /// Night time is expected to be 7 hours. The 22:00 to 06:00 window is 8 hours and lies
        /// wholly inside the attended span 21:50:30 to 07:33. 7 equals those 8 hours less the one
        /// hour of the PO break.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan result1 = workHistory.GetNightTime();
            Assert.AreEqual(new TimeSpan(7, 00, 0), result1);
        }

        /// <summary>
        /// The overtime sum is expected to be zero, although the employee arrived before StartWork
        /// and left 33 minutes after EndWork. The day uses OvertimeOutOfScheduleShifts, and its
        /// Overtimes list is empty.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan result1 = workHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 0, 0), result1);
        }

        /// <summary>
        /// N1 (AttendanceTypeId 26, BeginEventCode 20) is the first Overtime type; this test and
        /// the next four expect zero for each code.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan result1 = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result1);
        }

        /// <summary>
        /// This is the same check for N2 (AttendanceTypeId 27, BeginEventCode 21).
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan result1 = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result1);
        }

        /// <summary>
        /// This is the same check for N3 (AttendanceTypeId 28, BeginEventCode 22).
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan result1 = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result1);
        }

        /// <summary>
        /// This is the same check for N4 (AttendanceTypeId 29, BeginEventCode 23).
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan result1 = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result1);
        }

        /// <summary>
        /// This is the same check for N5 (AttendanceTypeId 30, BeginEventCode 24), the last
        /// Overtime type in the list.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan result1 = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result1);
        }

        /// <summary>
        /// Sunday and holiday time is expected to be zero. The holiday list is empty, and the
        /// attended span runs from Friday 16 Jan into Saturday 17 Jan, never reaching a Sunday.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan result1 = workHistory.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), result1);
        }

        /// <summary>
        /// Delays are expected to be zero. The entry at 21:50:30 comes before StartWork 22:00, and
        /// DelayAfterTime is left at DateTime.MinValue.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan result1 = workHistory.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), result1);
        }

        /// <summary>
        /// Earlier exits are expected to be zero. The last undeleted exit, at 07:33, is after
        /// EndWork 07:00. The deleted 06:00 exit, which would be an hour early, is expected not to
        /// count.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan result1 = workHistory.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), result1);
        }
    }
}
