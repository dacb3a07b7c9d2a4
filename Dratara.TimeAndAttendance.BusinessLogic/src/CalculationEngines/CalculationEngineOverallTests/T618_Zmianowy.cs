/*
 * Builds one shift-work scenario and checks the results that RmDrataraTaCalculationEngine computes
 * for it. The scenario is one employee, one calendar day with three 8-hour shifts and three
 * overtime bands, a table of attendance types and six badge events. SetupEmployee fills the
 * private fields, and SetupTest then copies them into a fresh TaWorkPeriod, so that order is
 * required. Each test rebuilds the data, runs CalculateWorkResults, reads one figure from
 * WorkHistory(), stores a pass flag and asserts. The ITest members expose those flags, plus
 * wrappers that run the same tests outside NUnit.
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
    /// NUnit finds the [Test] methods through this attribute, while the ITest implementation lets a
    /// runner call the same checks through the wrapper methods at the end of the class.
    /// </summary>
    [TestFixture]
    public class T618_Zmianowy : ITest
    {
        /// <summary>
        /// The employee, together with the calendar day, shifts and overtime bands attached to it,
        /// is rebuilt by every SetupEmployee call.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Midnight at the start of the calculated day. SetupTest widens the period to begin one
        /// day earlier.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Midnight at the end of the calculated day. SetupTest widens the period to end one day
        /// later.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Left empty by SetupEmployee.
        /// </summary>
        private List<TaHoliday> _holidays; // Dni Ustawowo wolne od pracy
        /// <summary>
        /// Six badge events, filled by SetupEmployee in an order that is not chronological.
        /// </summary>
        private List<TaEvent> _events; // Zdarzenia
        /// <summary>
        /// Left empty by SetupEmployee.
        /// </summary>
        private List<TAAbsence> _absences; // Nieobecności
        /// <summary>
        /// Filled by setupAttendanceTypes, which SetupEmployee calls.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes; // Typy przedziałów pracy
        /// <summary>
        /// Left empty by SetupEmployee.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs; // Typy przedziałów pracy z ograniczeniami

        
        /// <summary>
        /// Gets or sets the CalculationEngine
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Gets or sets the WorkPeriod
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// One engine is created per fixture instance. Every test on the instance reuses it and
        /// recalculates before reading WorkHistory().
        /// </summary>
        public T618_Zmianowy()
        {
            // The tests read results only through the ICalculationEngine members, so the concrete
            // engine is chosen here and nowhere else.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Wraps the current field values into a new TaWorkPeriod. The fields must already be
        /// filled by SetupEmployee, otherwise the period would carry nulls and default dates. The
        /// period reaches from one day before _fromDateTime to one day after _toDateTime, so it
        /// also holds the events of the following morning. The lists are assigned by reference, not
        /// copied.
        /// </summary>
        private void SetupTest()
        {
            // A period left by an earlier test is discarded, so each calculation starts from a
            // freshly built object.
            if (WorkPeriod != null)
            {
                // Kasujemy informacje o okresie dla poprzedniego pracownika.
                WorkPeriod = null;
            }

            // Inicjalizujemy obiekt okresu rozliczeniowego.
            WorkPeriod = new TaWorkPeriod
            {
                Employee = _employee,
                FromDateTime = _fromDateTime.AddDays(-1), // Poszerzenie przedziału dla okresów nocnych
                ToDateTime = _toDateTime.AddDays(1), // Poszerzenie przedziału dla okresów nocnych
                Holidays = _holidays,
                EventsList = _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs
            };

        }

        /// <summary>
        /// Runs the same arrange steps as every test, in the required order, for callers that want
        /// the data prepared without running a test.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Builds the table of attendance types the engine can assign time to. It holds work and
        /// break types, five overtime types (N1 to N5) and day-long absence types. The tests query
        /// totals by the Code values defined here.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on every call, so repeated setups never accumulate duplicate types.
            _attendancetypes = new List<TaAttendancePeriod>();

            // PR has BeginEventId 1 and BeginEventCode 0, the same values as the EventTypeId and
            // EventCode of the entry events built in SetupEmployee. PP (id 2, code 16) matches the
            // exit events in the same way.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=1, Code="PR", Name="Praca", ShortName="", Color=-4207141, PeriodType=TaAttendancePeriodType.Period, BeginEventId=1, BeginEventCode=0, PredefinedCode="PR", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=2, Code="PP", Name="Poza pracą", ShortName="", Color=-1286, PeriodType=TaAttendancePeriodType.Period, BeginEventId=2, BeginEventCode=16, PredefinedCode="PP", ToWorkTime=false, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=3, Code="WS", Name="Wyjście służbowe", ShortName="", Color=-4565549, PeriodType=TaAttendancePeriodType.Period, BeginEventId=3, BeginEventCode=17, PredefinedCode="WS", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            // Breakfast and the feeding break (US2) are both breaks counted to work time. The
            // lunch break PO is a break that is not counted.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=4, Code="SN", Name="Śniadanie", ShortName="", Color=-10496, PeriodType=TaAttendancePeriodType.Period, BeginEventId=4, BeginEventCode=18, PredefinedCode="SN", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=true, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=5, Code="PO", Name="Przerwa obiadowa", ShortName="", Color=-2448096, PeriodType=TaAttendancePeriodType.Period, BeginEventId=5, BeginEventCode=19, PredefinedCode="PO", ToWorkTime=false, Holiday=false, ToLeaveAllowance=false, IsBreak=true, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=6, Code="ZP", Name="Zwolnienie się pracownika", ShortName="", Color=-38476, PeriodType=TaAttendancePeriodType.Period, BeginEventId=11, BeginEventCode=25, PredefinedCode="ZP", ToWorkTime=false, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=7, Code="DYZ", Name="Dyżur", ShortName="", Color=-6987, PeriodType=TaAttendancePeriodType.Period, BeginEventId=12, BeginEventCode=26, PredefinedCode="DYZ", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=8, Code="WSZ", Name="Wyjście służbowe z automatycznym zamknięciem", ShortName="", Color=-2252579, PeriodType=TaAttendancePeriodType.Period, BeginEventId=18, BeginEventCode=150, PredefinedCode="WSZ", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=9, Code="US1", Name="Użytkownika1", ShortName="", Color=-11861886, PeriodType=TaAttendancePeriodType.Period, BeginEventId=13, BeginEventCode=101, PredefinedCode="US1", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=10, Code="US2", Name="Przerwa na karmienie", ShortName="", Color=-989556, PeriodType=TaAttendancePeriodType.Period, BeginEventId=14, BeginEventCode=102, PredefinedCode="US2", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=true, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=11, Code="US3", Name="Użytkownika3", ShortName="", Color=-3851, PeriodType=TaAttendancePeriodType.Period, BeginEventId=15, BeginEventCode=103, PredefinedCode="US3", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=12, Code="US4", Name="Użytkownika4", ShortName="", Color=-1015680, PeriodType=TaAttendancePeriodType.Period, BeginEventId=16, BeginEventCode=104, PredefinedCode="US4", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=13, Code="US5", Name="Przerwa ", ShortName="", Color=-329006, PeriodType=TaAttendancePeriodType.Period, BeginEventId=17, BeginEventCode=105, PredefinedCode="US5", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=31, Code="PNP", Name="Przerwa na papierosa", ShortName="", Color=-5658199, PeriodType=TaAttendancePeriodType.Period, BeginEventId=22, BeginEventCode=36, PredefinedCode="PNP", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=32, Code="P15", Name="Przerwa do 15 min", ShortName="", Color=-4684277, PeriodType=TaAttendancePeriodType.Period, BeginEventId=23, BeginEventCode=37, PredefinedCode="P15", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            // N1 to N5 are the only entries typed AdditionalsType.Overtime. The day definition's
            // overtime bands reuse ids 26, 27 and 28 with codes N1, N2 and N3, and the tests query
            // these totals by code.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=26, Code="N1", Name="Nadgodziny 50%", ShortName="", Color=-657931, PeriodType=TaAttendancePeriodType.Period, BeginEventId=6, BeginEventCode=20, PredefinedCode="N1", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=27, Code="N2", Name="Nadgodziny 100%", ShortName="", Color=-1842205, PeriodType=TaAttendancePeriodType.Period, BeginEventId=7, BeginEventCode=21, PredefinedCode="N2", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=28, Code="N3", Name="Nadgodziny 3", ShortName="", Color=-3618616, PeriodType=TaAttendancePeriodType.Period, BeginEventId=8, BeginEventCode=22, PredefinedCode="N3", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=29, Code="N4", Name="Nadgodziny 4", ShortName="", Color=-9605779, PeriodType=TaAttendancePeriodType.Period, BeginEventId=9, BeginEventCode=23, PredefinedCode="N4", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=30, Code="N5", Name="Nadgodziny 5", ShortName="", Color=-5526613, PeriodType=TaAttendancePeriodType.Period, BeginEventId=10, BeginEventCode=24, PredefinedCode="N5", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Overtime});
            // Day-type absences have BeginEventId and BeginEventCode set to -1, which matches none
            // of the event types used in this scenario.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=14, Code="NN", Name="Nieobecność nieusprawiedliwiona", ShortName="", Color=-16777216, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="NN", ToWorkTime=false, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=15, Code="NU", Name="Nieobecność usprawiedliwiona", ShortName="", Color=-1468806, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="NU", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=16, Code="DE", Name="Delegacja", ShortName="", Color=-12042869, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="DE", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=17, Code="ONC", Name="Opieka nad członkiem rodziny", ShortName="", Color=-3308225, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="ONC", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=18, Code="KR", Name="Krwiodastwo", ShortName="", Color=-16777216, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="KR", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=19, Code="UW", Name="Urlop wypoczynkowy", ShortName="", Color=-12799119, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UW", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=20, Code="UWZ", Name="Urlop na żądanie", ShortName="", Color=-8355840, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UWZ", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=21, Code="UM", Name="Urlop macierzyński", ShortName="", Color=-14634326, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UM", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=22, Code="UT", Name="Urlop tacierzyński", ShortName="", Color=-10510688, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UT", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=23, Code="UWY", Name="Urlop wychowawczy", ShortName="", Color=-13676721, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UWY", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            // UB is the only day-long absence type that is marked as a holiday but not counted to
            // work time.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=24, Code="UB", Name="Urlop bezpłatny", ShortName="", Color=-16713062, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UB", ToWorkTime=false, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=25, Code="UO", Name="Urlop okolicznościowy", ShortName="", Color=-6632142, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UO", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=33, Code="CH", Name="Zwolnienie chorobowe", ShortName="", Color=-5103070, PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="CH", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
        }

        /// <summary>
        /// Fills every scenario field. It sets the day bounds, builds the employee with a one-day
        /// shifted calendar, overtime bands and shifts, then the attendance types and badge events,
        /// and finally empty absence, holiday and pair lists. setupAttendanceTypes is called in
        /// here, so a single SetupEmployee call is enough before SetupTest.
        /// </summary>
        private void SetupEmployee()
        {
            // The calculated range is exactly one day, from this midnight to the next.
            _fromDateTime = new DateTime(2015, 1, 27, 00, 00, 00);
            _toDateTime = new DateTime(2015, 1, 28, 00, 00, 00);

            // DismissDate is default(DateTime), i.e. DateTime.MinValue. EmploymentDate falls
            // earlier in the same month as the calculated day.
            _employee = new TaEmployee()
            {
                EmployeeId = 3,
                EmployeeTaid = "004",
                LastName = "Arispe",
                FirstName = "Anastatio",
                Calendar = new TaCalendar()
                {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 3,
                EmploymentDate = new DateTime(2015, 1, 1, 11, 18, 17),
                DismissDate = new DateTime()
            };

            // The only calendar day definition: a shifted working day split into three shifts,
            // with an 8-hour norm. StartWork to EndWork covers 24 hours from midnight to midnight.
            // NightTimeEnd's time (06:00) is earlier than NightTimeBegin's (22:00), and the gap
            // from 22:00 to 06:00 is 8 hours. Precision rounding is disabled. BegFirstShiftDate
            // and SunAndHolidayCountBegin both start at 06:00 of the day, the same moment the
            // first shift begins.
            var workday1 = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2015, 1, 27, 00, 00, 00),
                DayDefinitionId = 2868, Code = "DR1",
                Name = "Dzień roboczy 3 zmiany",
                ColorCode = -7876870,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = new DateTime(),
                DayDefEnd = new DateTime(),
                StartWork = new DateTime(2000, 1, 1, 00, 00, 00),
                EndWork = new DateTime(2000, 1, 2, 00, 00, 00),
                TimeForExit = 0,
                LaterExitTime = new DateTime(),
                EarlierEntryTime = new DateTime(),
                OvertimeCalcType = 0,
                WorkHoursNorm = TimeSpan.Parse("08:00:00"),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 00, 00),
                NightTimeEnd = new DateTime(2000, 1, 1, 06, 00, 00),
                NumberOfShifts = 3,
                BegFirstShiftDate = new DateTime(2015, 1, 27, 06, 00, 00),
                BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30, EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = new DateTime(),
                EarlierExitBeforeTime = new DateTime(),
                SunAndHolidayCountBegin = new DateTime(2015, 1, 27, 06, 00, 00),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // Overtime band N1 runs 21:00–22:00. The tests expect 00:10 in it, the length of
            // 21:50:10–22:00 (9 min 50 s) shown in whole minutes.
            var overtime = new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2015, 1, 27, 21, 00, 00),
                EndInterval = new DateTime(2015, 1, 27, 22, 00, 00),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId=26,
                    Code="N1",
                    Name="Nadgodziny 50%",
                    ShortName="",
                    Color=-657931,
                    PeriodType=TaAttendancePeriodType.Period,
                    BeginEventId=6,
                    PredefinedCode="N1",
                    ToWorkTime=true,
                    Holiday=false,
                    ToLeaveAllowance=false
                },
                Trim = false
            };

            // Overtimes is the list created in the initializer above, so the bands are attached to
            // workday1 before workday1 is added to the calendar.
            workday1.Overtimes.Add(overtime);

            // Band N2 begins at 22:00, where N1 ends. The tests expect 08:00 in it, the length of
            // 22:00 to 06:00 the next morning.
            overtime = new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2015, 1, 27, 22, 00, 00),
                EndInterval = new DateTime(2015, 1, 27, 06, 00, 00),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId=27,
                    Code="N2",
                    Name="Nadgodziny 100%",
                    ShortName="",
                    Color=-1842205,
                    PeriodType=TaAttendancePeriodType.Period,
                    BeginEventId=7,
                    PredefinedCode="N2",
                    ToWorkTime=true,
                    Holiday=false,
                    ToLeaveAllowance=false
                },
                Trim = false
            };

            workday1.Overtimes.Add(overtime);

            // Band N3 covers 06:00–10:00. The tests expect 01:42 in it, the length of 06:00–07:42.
            overtime = new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2015, 1, 27, 06, 00, 00),
                EndInterval = new DateTime(2015, 1, 27, 10, 00, 00),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId=28,
                    Code="N3",
                    Name="Nadgodziny 3",
                    ShortName="",
                    Color=-3618616,
                    PeriodType=TaAttendancePeriodType.Period,
                    BeginEventId=8,
                    PredefinedCode="N3",
                    ToWorkTime=true,
                    Holiday=false,
                    ToLeaveAllowance=false
                },
                Trim = false
            };

            workday1.Overtimes.Add(overtime);

            // The three shifts are 06:00–14:00, 14:00–22:00 and 22:00–06:00 next day. Each is 8
            // hours, equal to WorkHoursNorm, and each has a null AttendanceType.
            var shift = new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 27, 06, 00, 00),
                EndInterval = new DateTime(2015, 1, 27, 14, 00, 00),
                AttendanceType = null,
                Trim = false
            };

            workday1.Shifts.Add(shift);

            shift = new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 27, 14, 00, 00),
                EndInterval = new DateTime(2015, 1, 27, 22, 00, 00),
                AttendanceType = null,
                Trim = false
            };

            workday1.Shifts.Add(shift);

            // Only the third shift crosses midnight, ending on the day after the calculated range.
            shift = new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 27, 22, 00, 00),
                EndInterval = new DateTime(2015, 1, 28, 06, 00, 00),
                AttendanceType = null,
                Trim = false
            };

            workday1.Shifts.Add(shift);

            // The calendar holds this single day, so any moment the engine looks up outside it has
            // no day definition in this scenario.
            _employee.Calendar.CalendarDays.Add(workday1);

            // Must run before SetupTest, which copies _attendancetypes into the work period.
            setupAttendanceTypes();

            // The events are added out of time order: the 07:42 exit on the following morning is
            // added after the 14:01:20 exit. In time order the sequence is exit 07:21:10, entry
            // 21:50:10, entry 05:41:20 (next day), deleted exit 06:23, exit 07:42, exit 14:01:20.
            _events = new List<TaEvent>();
            // An exit at 07:21:10 on the calculated day with no earlier entry in the data. The
            // tests expect no time from before the evening entry.
            _events.Add(new TaEvent
            {
                EventID = 546,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2015, 1, 27, 07, 21, 10),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            // The evening entry at 21:50:10. Every expected total below is consistent with
            // presence from here until the 07:42 exit on the next morning.
            _events.Add(new TaEvent
            {
                EventID = 562,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });
            // A second entry at 05:41:20 while the employee is already inside since 21:50:10, with
            // no exit between them.
            _events.Add(new TaEvent
            {
                EventID = 564,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2015, 1, 28, 05, 41, 20),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });
            // The only event flagged IsDeleted. The expected N3 total of 01:42 (06:00–07:42)
            // matches a night ending at the later 07:42 exit, not at this 06:23 one.
            _events.Add(new TaEvent
            {
                EventID = 571,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2015, 1, 28, 06, 23, 00),
                IsDeleted = true,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            // An exit at 14:01:20 on the next day, with no entry after 07:42 before it.
            _events.Add(new TaEvent
            {
                EventID = 582,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            // The exit through the office point at 07:42 next morning. It ends the 9 h 51 min 50 s
            // span that starts at the 21:50:10 entry.
            _events.Add(new TaEvent
            {
                EventID = 688,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2015, 1, 28, 7, 42, 00),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });

            // The empty lists give no absences, holidays or type pairs in this scenario; SetupTest
            // passes these lists on without checking them.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

        }

        /// <summary>
        /// Expects 09:52 of calculated work time. From 21:50:10 to 07:42 is 9 h 51 min 50 s. The
        /// per-band expectations add up to the same figure: N1 00:10 + N2 08:00 + N3 01:42 = 09:52.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeOK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            // Act
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            // Every test reads WorkHistory() only after CalculateWorkResults has run on the
            // freshly built WorkPeriod.
            var workHistory = CalculationEngine.WorkHistory();
            var calcTimePeriod = workHistory.GetCalcTimePeriod();
            // The flag is set before the Assert, so a runner reading it sees the outcome even when
            // the Assert throws.
            IsWorkTimeOK = new TimeSpan(09, 52, 00).Equals(calcTimePeriod);
            //Accert
            Assert.AreEqual(new TimeSpan(09, 52, 00), calcTimePeriod);
        }

        /// <summary>
        /// The total time from GetTimePeriod is expected to equal the calculated work time of
        /// 09:52.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsTotalTimeOK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            // Act
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var calcTimePeriod = workHistory.GetTimePeriod();
            IsTotalTimeOK = new TimeSpan(09, 52, 00).Equals(calcTimePeriod);
            //Accert
            Assert.AreEqual(new TimeSpan(09, 52, 00), calcTimePeriod);
        }

        /// <summary>
        /// Expects nothing under PR. Because the overtime sum equals the whole 09:52, no minute is
        /// left for regular work.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeAttendanceOK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            // Act
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            // The totals are looked up by the Code string from the attendance type table, here PR.
            var calcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            IsWorkTimeAttendanceOK = new TimeSpan(00, 00, 00).Equals(calcTimePeriod);
            //Accert
            Assert.AreEqual(new TimeSpan(00, 00, 00), calcTimePeriod);
        }


        /// <summary>
        /// Expects 08:00 of night time, the gap from NightTimeBegin 22:00 to NightTimeEnd 06:00.
        /// Presence from 21:50:10 to 07:42 covers that whole window.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsNightTimeOK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            // Act
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var nightTime = workHistory.GetNightTime();
            IsNightTimeOK = new TimeSpan(08, 00, 00).Equals(nightTime);
            //Accert
            Assert.AreEqual(new TimeSpan(08, 00, 00), nightTime);
        }

        /// <summary>
        /// Expects all 09:52 as overtime, which is N1 00:10 + N2 08:00 + N3 01:42.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeOK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            // Act
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var overtimeTime = workHistory.GetOvertimesSum();
            IsOvertimeOK = new TimeSpan(09, 52, 00).Equals(overtimeTime);
            //Accert
            Assert.AreEqual(new TimeSpan(09, 52, 00), overtimeTime);
        }

        /// <summary>
        /// N1 covers 21:00–22:00, and presence inside it starts at 21:50:10, leaving 9 min 50 s,
        /// expected here as 00:10.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN1OK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            // Act
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var overtime = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            IsOvertimeN1OK = new TimeSpan(00, 10, 00).Equals(overtime);
            //Accert
            Assert.AreEqual(new TimeSpan(00, 10, 00), overtime);
        }

        /// <summary>
        /// N2 begins at 22:00, and the expected 08:00 runs up to 06:00 the next morning.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN2OK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            // Act
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var overtime = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            IsOvertimeN2OK = new TimeSpan(08, 00, 00).Equals(overtime);
            //Accert
            Assert.AreEqual(new TimeSpan(08, 00, 00), overtime);
        }

        /// <summary>
        /// N3 covers 06:00–10:00 and presence ends at 07:42, so 1 h 42 min is expected.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN3OK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            // Act
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var overtime = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            IsOvertimeN3OK = new TimeSpan(01, 42, 00).Equals(overtime);
            //Accert
            Assert.AreEqual(new TimeSpan(01, 42, 00), overtime);
        }

        /// <summary>
        /// No overtime band in the day definition uses N4, so zero is expected.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN4OK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            // Act
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var overtime = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            IsOvertimeN4OK = new TimeSpan(00, 00, 00).Equals(overtime);
            //Accert
            Assert.AreEqual(new TimeSpan(00, 00, 00), overtime);
        }

        /// <summary>
        /// No overtime band in the day definition uses N5, so zero is expected.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN5OK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            // Act
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var overtime = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            IsOvertimeN5OK = new TimeSpan(00, 00, 00).Equals(overtime);
            //Accert
            Assert.AreEqual(new TimeSpan(00, 00, 00), overtime);
        }

        /// <summary>
        /// Zero is expected for Sundays and holidays. The holiday list is empty, and the day
        /// definition is a WorkDay.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsSunAndholidayOK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            // Act
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var sunAndHoliday = workHistory.GetSunAndHolidays();
            IsSunAndholidayOK = new TimeSpan(00, 00, 00).Equals(sunAndHoliday);
            //Accert
            Assert.AreEqual(new TimeSpan(00, 00, 00), sunAndHoliday);
        }

        /// <summary>
        /// No delay is expected for this scenario.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsDelaysOK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            // Act
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var delays = workHistory.GetDelays();
            IsDelaysOK = new TimeSpan(00, 00, 00).Equals(delays);
            //Accert
            Assert.AreEqual(new TimeSpan(00, 00, 00), delays);
        }

        /// <summary>
        /// No early exit is expected for this scenario.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsEarlierExitsOK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            // Act
            CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var earlierExits = workHistory.GetEarlierExits();
            IsEarlierExitsOK = new TimeSpan(00, 00, 00).Equals(earlierExits);
            //Accert
            Assert.AreEqual(new TimeSpan(00, 00, 00), earlierExits);
        }


        // Implementacja ITest dla CalculationEngineAutoRunner
        #region Implementacja ITest dla CalculationEngineAutoRunner
        public string TestName
        {
            // Returns a fixed name equal to the class name, which the runner uses to identify this
            // scenario.
            get { return "T618_Zmianowy"; }
        }

        /// <summary>
        /// Each flag stays false until its matching test has run on this instance, and then it
        /// holds whether that run's result matched the expectation.
        /// </summary>
        public bool IsWorkTimeOK { get; set; }

        public bool IsTotalTimeOK { get; set; }

        public bool IsWorkTimeAttendanceOK { get; set; }

        public bool IsNightTimeOK { get; set; }

        public bool IsOvertimeOK { get; set; }

        public bool IsOvertimeN1OK { get; set; }

        public bool IsOvertimeN2OK { get; set; }

        public bool IsOvertimeN3OK { get; set; }

        public bool IsOvertimeN4OK { get; set; }

        public bool IsOvertimeN5OK { get; set; }

        public bool IsSunAndholidayOK { get; set; }

        public bool IsDelaysOK { get; set; }

        public bool IsEarlierExitsOK { get; set; }

        /// <summary>
        /// Each wrapper simply runs the matching [Test] method directly. That method rebuilds the
        /// data and recalculates, sets its flag, and lets NUnit's AssertionException propagate on a
        /// mismatch.
        /// </summary>
        public void WorkTimeOK()
        {
            AnastatioArispe2015_01_27_2015_01_28IsWorkTimeOK();
        }

        public void TotalTimeOK()
        {
            AnastatioArispe2015_01_27_2015_01_28IsTotalTimeOK();
        }

        public void WorkTimeAttendanceOK()
        {
            AnastatioArispe2015_01_27_2015_01_28IsWorkTimeAttendanceOK();
        }

        public void NightTimeOK()
        {
            AnastatioArispe2015_01_27_2015_01_28IsNightTimeOK();
        }

        public void OvertimeOK()
        {
            // Like the other wrappers, a call here repeats the whole setup and calculation rather
            // than reusing an earlier result.
            AnastatioArispe2015_01_27_2015_01_28IsOvertimeOK();
        }

        public void OvertimeN1OK()
        {
            AnastatioArispe2015_01_27_2015_01_28IsOvertimeN1OK();
        }

        public void OvertimeN2OK()
        {
            AnastatioArispe2015_01_27_2015_01_28IsOvertimeN2OK();
        }

        public void OvertimeN3OK()
        {
            AnastatioArispe2015_01_27_2015_01_28IsOvertimeN3OK();
        }

        public void OvertimeN4OK()
        {
            AnastatioArispe2015_01_27_2015_01_28IsOvertimeN4OK();
        }

        public void OvertimeN5OK()
        {
            AnastatioArispe2015_01_27_2015_01_28IsOvertimeN5OK();
        }

        public void SunAndholidayOK() 
        {
            AnastatioArispe2015_01_27_2015_01_28IsSunAndholidayOK();
        }

        public void DelaysOK() 
        {
            AnastatioArispe2015_01_27_2015_01_28IsDelaysOK();
        }

        public void EarlierExitsOK() 
        {
            // The last wrapper; every IsXxxOK flag has one wrapper and one [Test] method that sets
            // it.
            AnastatioArispe2015_01_27_2015_01_28IsEarlierExitsOK();
        }

        #endregion
    }
}
