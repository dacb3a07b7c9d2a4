/*
 * Runs the time-and-attendance calculation engine over one employee's single fixed-shift day and
 * checks each computed total against an expected figure. SetupEmployee fills the private fields
 * with the employee, a one-day calendar, the attendance type catalog and three badge events.
 * SetupTest then wraps those fields in a TaWorkPeriod, so the two must run in that order. Each
 * test rebuilds the data, passes the period to CalculateWorkResults, reads the TaWorkHistory from
 * WorkHistory() and asserts one value: calculated time, total time, PR attendance, night time,
 * overtimes, Sunday and holiday time, delays or early exits.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Scenario: the shift is 06:00-14:00 on 2015-01-05. There is an entry at 05:59:50, a breakfast
    /// break event at 09:01 and an exit at 14:11:00, with no absences, holidays or attendance type
    /// pairs. NUnit by default runs every test of a fixture on one instance, so the engine made in
    /// the constructor is shared by all tests while their input is rebuilt each time.
    /// </summary>
    [TestFixture()]
  public  class T056_Stały
    {
      /// <summary>
      /// Kept as an interface so the engine under test can be swapped. The constructor always
      /// creates RmDrataraTaCalculationEngine.
      /// </summary>
      public ICalculationEngine CalculationEngine { get; set; }
      /// <summary>
      /// Input handed to CalculateWorkResults. SetupTest replaces it with a new object on every
      /// call. It stays null until SetupTest has run, so a test that skipped setup would pass null
      /// to the engine.
      /// </summary>
      public TaWorkPeriod WorkPeriod { get; set; }
        //prywatne fieldsy do wygenerowania danych testu

        TaEmployee _employee;
        /// <summary>
        /// _fromDateTime and _toDateTime both hold 2015-01-05 00:00 after SetupEmployee. SetupTest
        /// widens them by one day on each side rather than using them as they are.
        /// </summary>
        DateTime _fromDateTime;
        DateTime _toDateTime;
        /// <summary>
        /// _holidays, _absences and _attendanceTypesPairs are set to empty lists by SetupEmployee,
        /// so the day is judged only by its calendar definition and the events.
        /// </summary>
        List<TaHoliday> _holidays;
        /// <summary>
        /// Raw badge events in list order, which is not time order: the 09:01 break event comes
        /// after the 14:11 exit.
        /// </summary>
        List<TaEvent> _events;
        List<TAAbsence> _absences;
        /// <summary>
        /// Catalog built by setupAttendanceTypes. The tests ask for totals by its codes, such as PR
        /// and N1 to N5, through GetAttendanceSumCalcTimePeriod.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        List<TaAttendanceTypesPair> _attendanceTypesPairs;
        public T056_Stały()
        {
            // Concrete engine for every test in the fixture. Afterwards only the interface members
            // CalculateWorkResults and WorkHistory are used.
            CalculationEngine= new RmDrataraTaCalculationEngine();
        }
        /// <summary>
        /// Packs the private fields into a new TaWorkPeriod. SetupEmployee must run first:
        /// otherwise _fromDateTime is DateTime.MinValue, and AddDays(-1) on it throws
        /// ArgumentOutOfRangeException. The lists and the employee would also still be null.
        /// </summary>
        private void SetupTest()
        {
            // Whatever period an earlier test left here is replaced by a new object and never
            // reused.
            if (WorkPeriod!=null)
            {
                WorkPeriod = null;
            }
            // The window runs from one day before _fromDateTime to one day after _toDateTime. With
            // both at 2015-01-05 00:00 it covers 2015-01-04 00:00 to 2015-01-06 00:00. The period
            // holds references to the same lists and employee that SetupEmployee created.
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
        /// Same two steps in the required order, SetupEmployee before SetupTest. The test methods
        /// call the pair directly instead of going through this method.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }
        /// <summary>
        /// Builds the attendance type catalog as a new list on each call, so repeated setups do not
        /// add duplicate entries. Period types are tied to a starting event through BeginEventId
        /// and BeginEventCode. Day types carry -1 in both and are typed Absence. ToWorkTime marks
        /// which kinds count toward work time, IsBreak marks breaks, and AttendanceType separates
        /// attendance, overtime and absence entries.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR is started by event type 1 with event code 0, the same pair as the 05:59:50 entry
            // event. The PR total asserted in the tests is read under this code.
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 1,
                Code = "PR",
                Name = "Praca",
                ShortName = "",
                Color = -4207141,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 1,
                BeginEventCode = 0,
                PredefinedCode = "PR",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace                
            });
            // PP is started by event type 2 with code 16, the same pair as the 14:11 exit event,
            // and it does not count as work time.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // SN is started by event type 4 with code 18, the same pair as the 09:01 event. It is
            // a break that still counts as work time. The expected PR total ends at 09:01, the
            // time of this event.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            // PO differs from SN in that it is a break that does not count as work time.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, BeginEventCode = 19, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, BeginEventCode = 25, PredefinedCode = "ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, BeginEventCode = 26, PredefinedCode = "DYZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -2252579, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, BeginEventCode = 150, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, BeginEventCode = 101, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, BeginEventCode = 102, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, BeginEventCode = 103, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, BeginEventCode = 104, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "US5", Name = "Przerwa ", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, BeginEventCode = 105, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // List position does not follow AttendanceTypeId: ids 31 and 32 are added before 26 to
            // 30, and id 33 is added last.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // N1 to N5 are the only entries typed Overtime. The tests expect zero for each of
            // these codes and for GetOvertimesSum on this day.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            // From here on all types are Day absences with no starting event. NN and UB are the
            // only ones among them with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = -1468806, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "DE", Name = "Delegacja", ShortName = "", Color = -12042869, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            // Holiday is true for ONC and for the leave types UW through UO. It is false for NN,
            // NU, DE, KR and CH.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = -3308225, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = "KR", Name = "Krwiodastwo", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "KR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = -12799119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = -8355840, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = -14634326, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UM", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UT", Name = "Urlop tacierzyński", ShortName = "", Color = -10510688, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UT", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = -13676721, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWY", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = -16713062, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UB", ToWorkTime = false, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 25, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = -6632142, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UO", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
            // No absence records are created, so no input for this scenario refers to any of the
            // Day types.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
        }
        #region TestData
        /// <summary>
        /// Builds all input for the single scenario: dates, the employee with a one-day calendar,
        /// the attendance catalog, the three events, and empty holiday, absence and pair lists.
        /// Every field is reassigned, so each test that calls it gets its own fresh objects rather
        /// than ones modified by an earlier calculation.
        /// </summary>
        private void SetupEmployee()
        {
            // Both ends are the same midnight. The one-day widening in SetupTest produces the
            // range actually passed to the engine.
            _fromDateTime = new DateTime(2015, 1, 5, 0, 0, 0);
            _toDateTime = new DateTime(2015, 1, 5, 0, 0, 0);

            // The employee has EmploymentDate and DismissDate at DateTime.MinValue. The calendar
            // holds exactly one day definition, for 2015-01-05.
            _employee = new TaEmployee
            {
                EmployeeId = 5
                ,
                EmployeeTaid = "006"
                ,
                LastName = "Nowicki"
                ,
                FirstName = "Adam"
                ,
                Calendar = new TaCalendar()
                {
                    CalendarId = 0
                    ,
                    CalendarName = "Kalendarz_001"
                    ,
                    CalendarYear = 2015
                    ,
                    CalendarDays = new List<TaCalendarWorkDayDef>()

                    {
                        new TaCalendarWorkDayDef
                        {
                            // Fixed working time: the shift is 06:00-14:00 with an 8-hour norm,
                            // inside a day definition running 04:00-19:00. The time-of-day fields
                            // share the date 2000-01-01, while the day itself is given by
                            // WorkDayDate, and SunAndHolidayCountBegin is the exception with a
                            // real date. Both precision switches are off, while precision and
                            // margin values are still filled. Entry at 05:59:50 is before
                            // StartWork and exit at 14:11 is after EndWork, in line with the zero
                            // delays and zero earlier exits asserted later.
                            WorkDayDate = new DateTime(2015, 1, 5, 0, 0, 0)
                            ,
                            DayDefinitionId = 1622
                            ,
                            Code = "Z1"
                            ,
                            Name = "Zmiana 06:00 - 14:00"
                            ,
                            ColorCode = -989556
                            ,
                            WorkDayType = TaWorkDayType.WorkDay
                            ,
                            WorkingTimeType = TaWorkingTimeType.Fixed
                            ,
                            DayDefBegin = new DateTime(2000, 1, 1, 4, 0, 0)
                            ,
                            DayDefEnd = new DateTime(2000, 1, 1, 19, 0, 0)
                            ,
                            StartWork = new DateTime(2000, 1, 1, 6, 0, 0)
                            ,
                            EndWork = new DateTime(2000, 1, 1, 14, 0, 0)
                            ,
                            TimeForExit = 0
                            ,
                            LaterExitTime = new DateTime(2000, 1, 1, 19, 0, 0)
                            ,
                            EarlierEntryTime = new DateTime(2000, 1, 1, 4, 0, 0)
                            ,
                            OvertimeCalcType = default(TaOvertimeCalcType)
                            ,
                            WorkHoursNorm = new TimeSpan(8, 0, 0)
                            ,
                            NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0)
                            ,
                            NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0)
                            ,
                            NumberOfShifts = 0
                            ,
                            BegFirstShiftDate = new DateTime(2015, 1, 5, 0, 0, 0)
                            ,
                            BegEndWorkHour = new DateTime(2000, 1, 1, 4, 0, 0)
                            ,
                            BeginWorkPrecisionEnabled = false
                            ,
                            EndWorkPrecisionEnabled = false
                            ,
                            BeginWorkPresision = 30
                            ,
                            EndWorkPrecision = 15
                            ,
                            BeginWorkMargin = 5
                            ,
                            EndWorkMargin = 3
                            ,
                            DelayAfterTime = DateTime.MinValue
                            ,
                            EarlierExitBeforeTime = DateTime.MinValue,
                            SunAndHolidayCountBegin = new DateTime(2015, 1, 5, 5, 0, 0),
                            Breaks = new List<TaAttendanceInterval>()
                            ,
                            Overtimes = new List<TaAttendanceInterval>()
                            ,
                            Shifts = new List<TaAttendanceInterval>()
                            ,
                            ListNormativeMaxConstraints = new List<TaConstraint>()
                            {
                                new TaConstraint
                                {
                                    // Maximum normative constraint for PR: 8 hours with Trim set,
                                    // equal to WorkHoursNorm. Calculated time is expected to be
                                    // exactly 8 hours although entry to exit is longer. The PR
                                    // entry here is a separate object from the catalog entry, so
                                    // fields it leaves unset, such as IsBreak, BeginEventCode and
                                    // AttendanceType, keep their defaults.
                                    AttendancePeriod = new TaAttendancePeriod
                                    {
                                        AttendanceTypeId = 1
                                        ,
                                        Code = "PR"
                                        ,
                                        Name = "Praca"
                                        ,
                                        ShortName = ""
                                        ,
                                        Color = -4207141
                                        ,
                                        PeriodType = TaAttendancePeriodType.Period
                                        ,
                                        BeginEventId = 1
                                        ,
                                        PredefinedCode = "PR"
                                        ,
                                        ToWorkTime = true
                                        ,
                                        Holiday = false
                                        ,
                                        ToLeaveAllowance = false
                                    }
                                    ,
                                    TimeValue = new TimeSpan(8, 0, 0)
                                    ,
                                    ActualValue = null
                                    ,
                                    Trim = true
                                }
                            }
                            ,
                            ListNormativeMinConstraints = new List<TaConstraint>()
                            {
                                new TaConstraint
                                {
                                    // Minimum normative constraint for PR with a TimeValue of
                                    // zero. It uses yet another separate PR object, built like the
                                    // one in the maximum constraint.
                                    AttendancePeriod = new TaAttendancePeriod
                                    {
                                        AttendanceTypeId = 1
                                        ,
                                        Code = "PR"
                                        ,
                                        Name = "Praca"
                                        ,
                                        ShortName = ""
                                        ,
                                        Color = -4207141
                                        ,
                                        PeriodType = TaAttendancePeriodType.Period
                                        ,
                                        BeginEventId = 1
                                        ,
                                        PredefinedCode = "PR"
                                        ,
                                        ToWorkTime = true
                                        ,
                                        Holiday = false
                                        ,
                                        ToLeaveAllowance = false
                                    }
                              ,
                                    TimeValue = new TimeSpan(0, 0, 0)
                              ,
                                    ActualValue = null
                              ,
                                    Trim = true

                                }
                            }
                        }
                    }
                }
                ,
                Groupid = 4,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // Runs after _employee is built, though it does not read it. The catalog reaches the
            // period only through _attendancetypes.
            setupAttendanceTypes();

            // Three raw events for 2015-01-05. Each event's EventTypeId and EventCode match a
            // catalog entry's BeginEventId and BeginEventCode: 1/0 for PR, 2/16 for PP and 4/18
            // for SN. The break event at 09:01 comes through control point 1, the same one as the
            // entry, and is listed after the exit, so the input is not sorted by time.
            _events = new List<TaEvent>()
            {
              
                    new TaEvent
                    {
                        // Entry at 05:59:50 through control point 1, ten seconds before StartWork
                        // at 06:00.
                        EventID = 43
                        ,AnEmployee = _employee
                        ,EventController = new TaControlPoint
                        {
                            ControlPointId = 0
                            ,ControlPointTaid = "1"
                            ,Address = 1
                            ,Name = "Wejście Biuro"
                            ,IsActive = false
                            ,AttypeId = 0
                            ,IpAddress = ""
                            ,IpPort = 0
                        }
                        ,EventDate = new DateTime(2015,1,5,5,59,50)
                        ,IsDeleted = false
                        ,TaType = new TaEventType
                        {
                            EventTypeId = 1
                            ,EventCode = 0
                            ,EventName = "Wejście"
                            ,Predefined = true
                        }
                    },
                    new TaEvent
                    {
                        EventID = 58
                        ,AnEmployee = _employee
                        ,EventController = new TaControlPoint
                        {
                            ControlPointId = 0
                            ,ControlPointTaid = "2"
                            ,Address = 2
                            ,Name = "Wyjście Biuro"
                            ,IsActive = false
                            ,AttypeId = 0
                            ,IpAddress = ""
                            ,IpPort = 0
                        }
                        ,EventDate = new DateTime(2015,1,5,14,11,0)
                        ,IsDeleted = false
                        ,TaType = new TaEventType
                        {
                            EventTypeId = 2
                            ,EventCode = 16
                            ,EventName = "Wyjście"
                            ,Predefined = true
                        }
                    },
                    new TaEvent
                    {
                        EventID = 694
                        ,AnEmployee = _employee
                        ,EventController = new TaControlPoint
                        {
                            ControlPointId = 0
                            ,ControlPointTaid = "1"
                            ,Address = 1
                            ,Name = "Wejście Biuro"
                            ,IsActive = false
                            ,AttypeId = 0
                            ,IpAddress = ""
                            ,IpPort = 0
                        }
                        ,EventDate = new DateTime(2015,1,5,9,1,0)
                        ,IsDeleted = false
                        ,TaType = new TaEventType
                        {
                            EventTypeId = 4
                            ,EventCode = 18
                            ,EventName = "Przerwa śniadaniowa"
                            ,Predefined = true
                        }
                    }
                    
            };

            // With no absences, holidays or pairs, nothing beyond the calendar day and the three
            // events feeds the calculation.
            _absences = new List<TAAbsence>();

            _holidays = new List<TaHoliday>(); 
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>(); 

        }
        
        #endregion
        /// <summary>
        /// Calculated work time. Entry 05:59:50 to exit 14:11:00 spans 8h 11m 10s, yet 8h 00m is
        /// expected. That equals WorkHoursNorm and the 8-hour PR maximum constraint marked Trim.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_05_2015_01_05IsWorkTimeOK()
        {
            //uzyj setup to utworzenia testu
            SetupEmployee();
            // Each test rebuilds its data itself, so objects left by another test on the shared
            // fixture instance do not carry over.
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan CalcTime = workHistory.GetCalcTimePeriod();
        
            Assert.AreEqual(new TimeSpan(8, 00, 0), CalcTime);
        }
        /// <summary>
        /// Total time. Entry 05:59:50 to exit 14:11:00 is 8h 11m 10s, while 8h 12m is expected.
        /// That value equals the span from 05:59 to 14:11.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_05_2015_01_05IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            //uzyj setup to utworzenia testu
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan TotalTime = workHistory.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 12, 0), TotalTime);
        }
        /// <summary>
        /// PR attendance. The expected 3h 02m equals the span from 05:59 to 09:01, the time of the
        /// breakfast break event. So time after 09:01 is not part of this PR total.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_05_2015_01_05IsWorkTimeAttendanceOK()
        {
            //uzyj setup to utworzenia testu
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan TotalTimeAttendance = workHistory.GetAttendanceSumCalcTimePeriod("PR");
         
            Assert.AreEqual(new TimeSpan(3, 2, 0), TotalTimeAttendance);
        }
        /// <summary>
        /// Night time. NightTimeBegin 22:00 is later than NightTimeEnd 06:00, so the night window
        /// spans midnight. Counting from 05:59 as in the total time, only 05:59 to 06:00 falls
        /// inside it, which is the single minute expected.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_05_2015_01_05IsNightTimeOK()
        {
            //uzyj setup to utworzenia testu
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan nightTime = workHistory.GetNightTime();
            
            Assert.AreEqual(new TimeSpan(0, 1, 0), nightTime);
        }
        /// <summary>
        /// No overtime is expected even though the exit at 14:11 is 11 minutes after EndWork.
        /// OvertimeCalcType is left at its default and the day's Overtimes list is empty.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_05_2015_01_05IsOvertimeOK()
        {
            //uzyj setup to utworzenia testu
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan Overtime = workHistory.GetOvertimesSum();
           
            Assert.AreEqual(new TimeSpan(0,0,0), Overtime);
        }
        /// <summary>
        /// N1 is expected to be zero. This test and the N2 to N5 tests differ only in the code
        /// passed to GetAttendanceSumCalcTimePeriod.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_05_2015_01_05IsOvertimeN1OK()
        {
            //uzyj setup to utworzenia testu
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // The code must match a Code in _attendancetypes; N1 is typed Overtime there.
            TimeSpan Overtime = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            
            Assert.AreEqual(new TimeSpan(0,0,0), Overtime);
        }
        [Test]
        public void RudiChambless2015_01_05_2015_01_05IsOvertimeN2OK()
        {
            //uzyj setup to utworzenia testu
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan Overtime = workHistory.GetAttendanceSumCalcTimePeriod("N2");
        
            Assert.AreEqual(new TimeSpan(0, 0, 0), Overtime);
        }
        [Test]
        public void RudiChambless2015_01_05_2015_01_05IsOvertimeN3OK()
        {
            //uzyj setup to utworzenia testu
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan Overtime = workHistory.GetAttendanceSumCalcTimePeriod("N3");
          
            Assert.AreEqual(new TimeSpan(0, 0, 0), Overtime);
        }
        [Test]
        public void RudiChambless2015_01_05_2015_01_05IsOvertimeN4OK()
        {
            //uzyj setup to utworzenia testu
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan Overtime = workHistory.GetAttendanceSumCalcTimePeriod("N4");
          
            Assert.AreEqual(new TimeSpan(0, 0, 0), Overtime);
        }
        [Test]
        public void RudiChambless2015_01_05_2015_01_05IsOvertimeN5OK()
        {
            //uzyj setup to utworzenia testu
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan Overtime = workHistory.GetAttendanceSumCalcTimePeriod("N5");
           
            Assert.AreEqual(new TimeSpan(0, 0, 0), Overtime);
        }
        /// <summary>
        /// Sunday and holiday time. 2015-01-05 is a Monday and _holidays is empty, so zero is
        /// expected even though SunAndHolidayCountBegin is set to 05:00 that day.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_05_2015_01_05IsSunAndholidayOK()
        {
            //uzyj setup to utworzenia testu
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan Overtime = workHistory.GetSunAndHolidays();
         
            // The local is named Overtime but holds the result of GetSunAndHolidays.
            Assert.AreEqual(new TimeSpan(0, 0, 0), Overtime);
        }
        /// <summary>
        /// Delays. The entry at 05:59:50 is before StartWork 06:00 and DelayAfterTime is
        /// DateTime.MinValue, and the expected delay is zero.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_05_2015_01_05IsDelaysOK()
        {
            //uzyj setup to utworzenia testu
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan Overtime = workHistory.GetDelays();
            
            // The local named Overtime holds the result of GetDelays here.
            Assert.AreEqual(new TimeSpan(0, 0, 0), Overtime);
        }
        /// <summary>
        /// Earlier exits. The exit at 14:11 is after EndWork 14:00 and EarlierExitBeforeTime is
        /// DateTime.MinValue, and zero is expected.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_05_2015_01_05IsEarlierExitsOK()
        {
            //uzyj setup to utworzenia testu
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan Overtime = workHistory.GetEarlierExits();
          
            // The local named Overtime holds the result of GetEarlierExits here.
            Assert.AreEqual(new TimeSpan(0, 0, 0), Overtime);
        }
    }
}
