/*
 * Runs the calculation engine over one night shift for one employee and checks each reported
 * figure against a fixed expected value. SetupEmployee builds the employee, a calendar with one
 * day definition running from 22:00 to 07:00 the next morning, the attendance type catalogue and a
 * list of clock events. SetupTest then wraps those fields in a TaWorkPeriod, so it must run
 * second. Every test repeats that pair of calls, passes the work period to CalculateWorkResults,
 * reads the outcome through WorkHistory and asserts a single value. One engine instance, created
 * in the constructor, serves all tests.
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
    /// NUnit creates one instance of a fixture by default, so the fields and the engine are shared
    /// by all tests here. Each test refills the fields itself before calculating, so its input does
    /// not depend on which tests ran before it.
    /// </summary>
    [TestFixture]
    public class T050_Staly
    {


        ///<summary>
        ///Pojedynczy pracownik do szczegolowego dzienny test
        ///</summary>
        TaEmployee _employee;
        /// <summary>
        /// Start and end of the day under test, both at midnight and one day apart, set by
        /// SetupEmployee. SetupTest widens the range by a day on each side when building the work
        /// period.
        /// </summary>
        DateTime _fromDateTime;
        DateTime _toDateTime;
        /// <summary>
        /// Holidays, absences and type pairs are created empty in SetupEmployee, so the calculation
        /// input holds no holiday, absence or pairing. The expected figures come from the calendar
        /// day and the clock events.
        /// </summary>
        List<TaHoliday> _holidays;
        List<TaEvent> _events;
        List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance, overtime and absence types, filled by setupAttendanceTypes and
        /// passed to the work period as AttendanceTypes.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        List<TaAttendanceTypesPair> _attendanceTypesPairs;


        /// <summary>
        /// Engine under test, set in the constructor. Each test calls CalculateWorkResults first
        /// and only then WorkHistory to read the results of that calculation.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input for the engine, replaced by a new object on every SetupTest call, so each test
        /// calculates from data assembled just before it.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        #region construktor
        public T050_Staly()
        {
            // The concrete engine is fixed here. All tests in the fixture call the same instance
            // one after another, each with its own freshly built work period.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        #endregion

        #region test setup

        /// <summary>
        /// Copies the fields that SetupEmployee fills, so it must run after it; otherwise the
        /// employee and lists would be null and both dates left at their default. The range is
        /// extended by one day on each side because _toDateTime is midnight after the start day.
        /// The shift's 07:00 end and the 07:33 exit fall after that midnight and would otherwise
        /// lie outside the period.
        /// </summary>
        private void SetupTest()
        {
            //if exist destroy WorkPeriod
            if (WorkPeriod != null) WorkPeriod = null;

            // The lists are handed over as the same objects held in the fields, not rebuilt here.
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
        /// Public entry point that runs both setup steps in the required order: employee and data
        /// first, then the work period built from them.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Builds the full type catalogue. Period types carry the id and code of the event that
        /// starts them, while Day types are whole-day absences. ToWorkTime and IsBreak mark whether
        /// a type counts toward work time and whether it is a break.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR has BeginEventCode 0, the same code as the entry events further down, and counts
            // toward work time.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // PP has BeginEventCode 16, the same code as the exit events, and is flagged
            // ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // SN and PO are the types of the two breaks on the calendar day. SN is flagged
            // ToWorkTime true and PO false, and both have IsBreak true.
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
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // N1 to N5 are tagged AdditionalsType.Overtime. The tests expect all 28 overtime
            // minutes under N1 and none under N2 to N5.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            // Day-type absences have no starting event, shown by -1 in both BeginEventId and
            // BeginEventCode. Only NN and UB among them are flagged ToWorkTime false.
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
        /// Fills every field that SetupTest and the tests rely on: the tested day range, the
        /// employee with one calendar day, the type catalogue, five clock events and three empty
        /// lists. Because each call assigns new objects, repeating it gives a clean set of data.
        /// </summary>
        private void SetupEmployee()
        {
            // The tested range is one whole day from midnight to midnight. The shift starts on
            // that day and ends on the morning after it.
            _fromDateTime = new DateTime(2015, 1, 16, 0, 0, 0);
            _toDateTime = new DateTime(2015, 1, 17, 0, 0, 0);
            TaCalendarWorkDayDef _calendarDay;

            // The employee starts with an empty calendar day list; the single day definition built
            // below is added to it afterwards. Employment and dismissal dates are left at
            // DateTime.MinValue.
            _employee = new TaEmployee()
            {
                EmployeeId = 5,
                EmployeeTaid = "006",
                LastName = "Nowakowski",
                FirstName = "Jan",
                Calendar = new TaCalendar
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

            // Fixed-time night shift. StartWork 22:00 to EndWork 07:00 is nine hours, equal to
            // WorkHoursNorm. DayDefBegin 19:00 and DayDefEnd 10:00 span fifteen hours around it.
            // DelayAfterTime 22:01 and the night window 22:00 to 06:00 are the limits the delay
            // and night tests check against. Both precision flags are false, although precision
            // values are still filled in.
            _calendarDay = new TaCalendarWorkDayDef()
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
                EndWork = new DateTime(2015, 1, 17, 7, 0, 0),
                TimeForExit = 0,
                LaterExitTime = new DateTime(2000, 1, 1, 10, 0, 0),
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 1,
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
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(2000, 1, 1, 22, 1, 0),
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 1, 16, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // Overtime interval of type N1 whose begin and end are equal, so it spans no time. N1
            // is the type under which the tests expect the 28 overtime minutes.
            _calendarDay.Overtimes.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2015, 1, 16, 8, 0, 0),
                EndInterval = new DateTime(2015, 1, 16, 8, 0, 0),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId = 26,
                    Code = "N1",
                    Name = "Nadgodziny 50%",
                    ShortName = "",
                    Color = -657931,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 6,
                    PredefinedCode = "N1",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });

            // SN break from 22:00 to 22:15. With the entry at 22:05, ten minutes of it overlap the
            // time present.
            _calendarDay.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 16, 22, 0, 0),
                EndInterval = new DateTime(2015, 1, 16, 22, 15, 0),
                AttendanceType = new TaAttendancePeriod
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

            // PO break of one hour from 02:00 to 03:00, with ToWorkTime false. That hour is the
            // gap between the 9:28 total and the 8:28 work time expected below.
            _calendarDay.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 16, 2, 0, 0),
                EndInterval = new DateTime(2015, 1, 16, 3, 0, 0),
                AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false },
                Trim = false
            });
            // Attaches the finished day definition, with its breaks and overtime, to the
            // employee's calendar.
            _employee.Calendar.CalendarDays.Add(_calendarDay);

            setupAttendanceTypes();

            // Five events in all. Three are live: an exit at 06:04:40 on the start day, the 22:05
            // entry and the 07:33 exit next morning. Two are flagged IsDeleted. The list is not in
            // time order.
            _events = new List<TaEvent>();
            // Live exit at 06:04:40 on the start day, about sixteen hours before StartWork and
            // with no entry before it in the data.
            _events.Add(new TaEvent()
            {
                EventID = 299,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 16, 06, 04, 40),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
            });

            // Deleted entry at 21:50:30. Counting it would put the start before 22:05, but the
            // expected 9:28 total runs from 22:05 to 07:33.
            _events.Add(new TaEvent()
            {
                EventID = 320,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 1, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 16, 21, 50, 30),
                IsDeleted = true,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true }
            });

            // Deleted exit at 06:00 next morning. Had it been used, the time present would end
            // there instead of at 07:33.
            _events.Add(new TaEvent()
            {
                EventID = 322,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 17, 6, 0, 0),
                IsDeleted = true,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
            });

            // Live exit at 07:33, which is 33 minutes after EndWork and well before DayDefEnd at
            // 10:00, so there is no early exit.
            _events.Add(new TaEvent()
            {
                EventID = 694,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 17, 7, 33, 00),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
            });

            // Live entry at 22:05, five minutes after StartWork and four minutes after
            // DelayAfterTime. It is added last even though it precedes the 07:33 exit.
            _events.Add(new TaEvent()
            {
                EventID = 695,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 1, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 16, 22, 05, 00),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true }
            });

            // Empty but non-null lists, so the work period receives no absences, holidays or type
            // pairs.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

        }



        #endregion

        #region Testy



        /// <summary>
        /// Every test follows the same steps: rebuild the data, calculate, read the history and
        /// compare one figure.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsWorkTimeOK()
        {
            // Both setup calls come first, so the engine gets a new work period built from fresh
            // objects.
            SetupEmployee(); SetupTest();

            // Results are read through WorkHistory only after this call has run on the current
            // work period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory _result = CalculationEngine.WorkHistory();

            TimeSpan calcTime = _result.GetCalcTimePeriod();

            // 8:28 is the 9:28 total, from 22:05 to 07:33, less the one-hour PO break flagged
            // ToWorkTime false.
            Assert.AreEqual(new TimeSpan(08, 28, 00), calcTime);

        }


        /// <summary>
        /// Checks the overall time present, before any work-time exclusions.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsTotalTimeOK()
        {
            SetupEmployee(); SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory _result = CalculationEngine.WorkHistory();

            TimeSpan totalTime = _result.GetTimePeriod();

            // 9:28 is exactly 22:05 to 07:33. The deleted 21:50:30 entry and 06:00 exit are
            // therefore not part of the span this figure matches.
            Assert.AreEqual(new TimeSpan(09, 28, 0), totalTime);

        }


        /// <summary>
        /// Checks the time booked under PR alone.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsWorkTimeAttendanceOK()
        {
            SetupEmployee(); SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory _result = CalculationEngine.WorkHistory();

            TimeSpan prTime = _result.GetAttendanceSumCalcTimePeriod("PR");

            // 7:50 equals the 8:28 work time less the 28 overtime minutes, less the 10 minutes of
            // the SN break after the 22:05 entry.
            Assert.AreEqual(new TimeSpan(7, 50, 0), prTime);

        }

        /// <summary>
        /// Checks time inside the 22:00 to 06:00 night window.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsNightTimeOK()
        {
            SetupEmployee(); SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory _result = CalculationEngine.WorkHistory();

            TimeSpan nightTime = _result.GetNightTime();

            // From 22:05 to 06:00 is 7:55, and removing the one-hour PO break at 02:00 to 03:00
            // gives 6:55.
            Assert.AreEqual(new TimeSpan(0, 6, 55, 0), nightTime);
        }


        /// <summary>
        /// Checks the sum of all overtime types together.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeOK()
        {

            SetupEmployee(); SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory _result = CalculationEngine.WorkHistory();

            TimeSpan overTimes = _result.GetOvertimesSum();

            // 0:28 is the 9:28 total less the nine-hour WorkHoursNorm.
            Assert.AreEqual(new TimeSpan(0, 28, 0), overTimes);
        }

        /// <summary>
        /// Checks that the overtime is booked as N1, the type of the calendar day's overtime
        /// interval.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN1OK()
        {
            SetupEmployee(); SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory _result = CalculationEngine.WorkHistory();

            TimeSpan overTimeN1 = _result.GetAttendanceSumCalcTimePeriod("N1");

            // Equals the overall overtime sum, so all 28 minutes are expected under N1.
            Assert.AreEqual(new TimeSpan(0, 28, 0), overTimeN1);
        }

        /// <summary>
        /// N2 to N5 are checked one by one and are all expected to be zero, since N1 holds the
        /// whole overtime.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN2OK()
        {
            SetupEmployee(); SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory _result = CalculationEngine.WorkHistory();

            TimeSpan overTimeN2 = _result.GetAttendanceSumCalcTimePeriod("N2");

            // No minutes are expected under N2.
            Assert.AreEqual(new TimeSpan(0, 0, 0), overTimeN2);
        }

        /// <summary>
        /// Same pattern as the N2 test, for N3.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN3OK()
        {
            SetupEmployee(); SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory _result = CalculationEngine.WorkHistory();

            TimeSpan overTimeN3 = _result.GetAttendanceSumCalcTimePeriod("N3");

            // No minutes are expected under N3.
            Assert.AreEqual(new TimeSpan(0, 0, 0), overTimeN3);
        }

        /// <summary>
        /// Same pattern, for N4.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN4OK()
        {
            SetupEmployee(); SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory _result = CalculationEngine.WorkHistory();

            TimeSpan overTimeN4 = _result.GetAttendanceSumCalcTimePeriod("N4");

            // No minutes are expected under N4.
            Assert.AreEqual(new TimeSpan(0, 0, 0), overTimeN4);
        }

        /// <summary>
        /// Same pattern, for N5.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN5OK()
        {
            SetupEmployee(); SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory _result = CalculationEngine.WorkHistory();

            TimeSpan overTimeN5 = _result.GetAttendanceSumCalcTimePeriod("N5");

            // No minutes are expected under N5.
            Assert.AreEqual(new TimeSpan(0, 0, 0), overTimeN5);
        }
        /// <summary>
        /// The holidays list is empty, and zero Sunday and holiday time is expected.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsSunAndholidayOK()
        {
            SetupEmployee(); SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory _result = CalculationEngine.WorkHistory();

            TimeSpan sunAndHoliday = _result.GetSunAndHolidays();

            // Zero is expected even though SunAndHolidayCountBegin is filled in on the calendar
            // day.
            Assert.AreEqual(new TimeSpan(0, 0, 0), sunAndHoliday);
        }

        /// <summary>
        /// Checks lateness for the 22:05 entry.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsDelaysOK()
        {
            SetupEmployee(); SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory _result = CalculationEngine.WorkHistory();

            TimeSpan delays = _result.GetDelays();

            // Four minutes is 22:05 less DelayAfterTime 22:01. Measured from StartWork 22:00 it
            // would be five.
            Assert.AreEqual(new TimeSpan(0, 4, 0), delays);
        }

        /// <summary>
        /// Checks time lost by leaving before the end of the shift.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsEarlierExitsOK()
        {
            SetupEmployee(); SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory _result = CalculationEngine.WorkHistory();

            TimeSpan earlierExits = _result.GetEarlierExits();

            // The last exit, 07:33, is after EndWork 07:00, so no early-exit time is expected.
            Assert.AreEqual(new TimeSpan(0, 0, 0), earlierExits);
        }
        #endregion

    }
}
