/*
 * An NUnit fixture that runs one overnight shift through RmDrataraTaCalculationEngine and checks
 * the TimeSpan totals the engine reports. SetupEmployee fills the private fields with an employee,
 * a calendar with one fixed 22:00–07:00 work day and two breaks, a catalogue of attendance types
 * and four entry or exit events. SetupTest then wraps those fields in a TaWorkPeriod. Each test
 * rebuilds this data, calls CalculateWorkResults on the period, takes the TaWorkHistory from
 * WorkHistory and compares one figure with a fixed value. SetupEmployee must run before SetupTest,
 * because SetupTest only copies the fields.
 */
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;
using System;
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    //Pracownik jest obecny 2015-01-16-2015-01-17 

    [TestFixture]
    public class T048_Staly
    {
        #region fields
        /// <summary>
        /// The employee whose Calendar holds the shift definition. The same object is set as
        /// AnEmployee on every event, so the period and its events refer to one instance.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Midnight of the first day. SetupTest moves it back one day before passing it to the
        /// engine.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Midnight of the second day. SetupTest moves it forward one day before passing it to the
        /// engine.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Left empty by SetupEmployee, so the period carries no holidays.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// The four clock events of the scenario, in time order. One of them is flagged as deleted.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Left empty, so no absences are recorded for the period.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// The attendance-type catalogue built by setupAttendanceTypes and handed to the engine as
        /// AttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left empty, so the period carries no attendance type pairs.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        #endregion

        #region propertioes
        /// <summary>
        /// Assigned once in the constructor and then used by every test, each of which calls
        /// CalculateWorkResults and then WorkHistory on it.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// The input for CalculateWorkResults. SetupTest replaces it with a new object on every
        /// call.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        #endregion

        #region constructor
        /// <summary>
        /// NUnit by default creates one fixture instance for all its tests. Every test in this
        /// class therefore calls CalculateWorkResults on this same engine object before reading its
        /// history.
        /// </summary>
        public T048_Staly()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        #endregion

        #region private methods
        /// <summary>
        /// Builds the TaWorkPeriod from the fields set by SetupEmployee. If it ran before
        /// SetupEmployee, it would copy null lists and default dates. The lists are assigned by
        /// reference, so the period and the fields share the same list objects.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }

            // The engine window is wider than the scenario days. Midnight of the first day becomes
            // midnight of the day before, and midnight of the second day becomes midnight of the
            // day after. That gives a 72-hour window, which contains both the 06:04:40 exit before
            // the shift and the 07:33 exit after it.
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
        /// A public entry point that runs the two setup steps in the order they require. The tests
        /// below call the same pair directly.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Replaces _attendancetypes with a new list of 33 types. Entries with PeriodType Period
        /// carry a BeginEventId and BeginEventCode. Day-type absences use -1 for both.
        /// AttendanceType sorts the entries into Attendace, Overtime and Absence groups.
        /// AttendanceTypeId does not follow list order: 31 and 32 follow 13, overtime uses 26–30,
        /// and 33 comes last.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR has BeginEventId 1 and BeginEventCode 0, which equal the EventTypeId and
            // EventCode of the entry event below. PP on the next line has 2 and 16, which equal
            // those of the exit events. PR is the code whose sum the attendance test checks.
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // SN and PO on the next line are both marked IsBreak, but only SN has ToWorkTime true.
            // Breaks therefore differ in whether they count toward work time.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, BeginEventCode = 19, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, BeginEventCode = 25, PredefinedCode = "ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, BeginEventCode = 26, PredefinedCode = "DYZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -2252579, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, BeginEventCode = 150, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, BeginEventCode = 101, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // US2 is the only user-defined type marked IsBreak; the other US entries are plain
            // attendance periods counted to work time.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, BeginEventCode = 102, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, BeginEventCode = 103, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, BeginEventCode = 104, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "US5", Name = "Przerwa ", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, BeginEventCode = 105, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // The first of the five Overtime entries, N1 to N5, with BeginEventCode 20 to 24. The
            // per-code overtime tests query these codes.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            // The first Day-type absence. Of these absences, only NN and UB have ToWorkTime false.
            // Holiday is true for ONC, UW, UWZ, UM, UT, UWY, UB and UO.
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
            // CH is added last with id 33, after the absences numbered 14–25.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
        }


        /// <summary>
        /// Creates every input except WorkPeriod and calls setupAttendanceTypes partway through, so
        /// this call alone fills every field SetupTest reads. The employee, the calendar day list
        /// and the event and other lists are all new objects on each call, so repeated calls do not
        /// add events or days to earlier ones.
        /// </summary>
        private void SetupEmployee()
        {
            // Both bounds are dates with no time of day. The shift itself starts late on this day
            // and ends on the next.
            _fromDateTime = new DateTime(2015, 1, 16);
            _toDateTime = new DateTime(2015, 1, 17);

            // EmploymentDate and DismissDate are DateTime.MinValue. The calendar starts with an
            // empty day list and receives the single day built below.
            _employee = new TaEmployee
            {
                EmployeeId = 5,
                EmployeeTaid = "006",
                LastName = "Nowicki",
                FirstName = "Adam",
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


            // DayDefBegin 19:00 to DayDefEnd 10:00 the next morning gives a 15-hour window around
            // StartWork 22:00 and EndWork 07:00. The shift from 22:00 to 07:00 lasts 9 hours,
            // which equals WorkHoursNorm. The night window from 22:00 to 06:00 covers 8 of those
            // hours. Both precision flags are false, while precision values of 30 and 15 are still
            // set. Shifts and Overtimes are empty and OvertimeCalcType is 0.
            TaCalendarWorkDayDef tmpCalendarWorkDayDef = new TaCalendarWorkDayDef()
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
                LaterExitTime = new DateTime(2015, 1, 16, 10, 0, 0),
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(9, 0, 0),
                NightTimeBegin = new DateTime(2015, 1, 16, 22, 0, 0),
                NightTimeEnd = new DateTime(2015, 1, 17, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2015, 1, 16, 0, 0, 0),
                BegEndWorkHour = new DateTime(2015, 1, 1, 19, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 1, 16, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };


            // The first break is SN, from 22:00 to 22:15, the first 15 minutes after StartWork.
            // Its type is built inline with the same id, code and event id as catalogue entry 4.
            // BeginEventCode, IsBreak and AttendanceType are not set here, so they keep their type
            // defaults rather than the catalogue values.
            tmpCalendarWorkDayDef.Breaks.Add(new TaAttendanceInterval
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

            // The second break is one hour of PO, a type with ToWorkTime false. Its interval is
            // dated 02:00–03:00 on WorkDayDate itself. As with SN, the inline type omits
            // BeginEventCode, IsBreak and AttendanceType.
            tmpCalendarWorkDayDef.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 16, 2, 0, 0),
                EndInterval = new DateTime(2015, 1, 16, 3, 0, 0),
                AttendanceType = new TaAttendancePeriod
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

            // Attaches the only day definition the calendar holds.
            _employee.Calendar.CalendarDays.Add(tmpCalendarWorkDayDef);

            // Builds the catalogue here. The events below do not point into it; each carries its
            // own TaEventType.
            setupAttendanceTypes();

            _events = new List<TaEvent>();
            // An exit at 06:04:40 on the first day, 12 h 55 min 20 s before DayDefBegin at 19:00.
            // It lies inside the widened period but outside this day definition's window.
            _events.Add(new TaEvent
            {
                EventID = 299,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 2,
                    Name = "Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2015, 1, 16, 6, 4, 40),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                },
            });

            // An entry at 21:50:30, 9 min 30 s before StartWork at 22:00. This matches the delay
            // test, which expects zero. Its EventTypeId 1 and EventCode 0 match the begin event of
            // PR.
            _events.Add(new TaEvent
            {
                EventID = 320,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 1,
                    Name = "Wejście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2015, 1, 16, 21, 50, 30),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                },
            });

            // An exit at 06:00 the next morning, flagged IsDeleted. Had it closed the stay, the
            // span from entry would be 8 h 9 min 30 s and the exit would fall one hour before
            // EndWork. The total and early-exit tests expect 9:43 and zero instead.
            _events.Add(new TaEvent
            {
                EventID = 322,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 2,
                    Name = "Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2015, 1, 17, 6, 0, 0),
                IsDeleted = true,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                },
            });

            // An exit at 07:33, 33 minutes after EndWork and before DayDefEnd at 10:00. The span
            // from the 21:50:30 entry is 9 h 42 min 30 s, which the total-time test expects as
            // 9:43.
            _events.Add(new TaEvent
            {
                EventID = 694,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 2,
                    Name = "Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2015, 1, 17, 7, 33, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                },
            });

            // Empty lists rather than null, so SetupTest passes real but empty collections for
            // absences, holidays and pairs.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }
        #endregion

        #region test methods
        // Czas Pracy
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsWorkTimeOK()
        {
            // Each test rebuilds its own data because the fields and the engine are shared across
            // the fixture, so the result does not depend on which test ran before.
            SetupEmployee();
            SetupTest();
            // WorkHistory is read only after CalculateWorkResults has run on the freshly built
            // period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();

            TimeSpan Result = WorkHistory.GetCalcTimePeriod();
            // Expects 8:33, which is 1 h 10 min less than the 9:43 the total-time test expects.
            Assert.AreEqual(new TimeSpan(8, 33, 0), Result);
        }

        // Czas całowity
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();

            TimeSpan Result = WorkHistory.GetTimePeriod();
            // Expects 9:43, the length of the stay from the 21:50:30 entry to the 07:33 exit.
            Assert.AreEqual(new TimeSpan(9, 43, 0), Result);
        }


        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();

            TimeSpan Result = WorkHistory.GetAttendanceSumCalcTimePeriod("PR");
            // Expects 8:18 for PR. That is 15 minutes below the 8:33 work time, the same length as
            // the SN break.
            Assert.AreEqual(new TimeSpan(8, 18, 0), Result);
        }


        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();

            TimeSpan Result = WorkHistory.GetNightTime();
            // Expects 7:00 of night time against the 8-hour night window from 22:00 to 06:00.
            Assert.AreEqual(new TimeSpan(7, 0, 0), Result);
        }

        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            // Expects no overtime even though the last exit is 33 minutes after EndWork. The day
            // definition has no Overtimes intervals.
            TimeSpan Result = WorkHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 0, 0), Result);
        }

        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            // Each per-code overtime test sums one of the Overtime codes from the catalogue, here
            // N1, and expects zero.
            TimeSpan Result = WorkHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), Result);
        }


        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            // The same check for N2.
            TimeSpan Result = WorkHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), Result);
        }

        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            // The same check for N3.
            TimeSpan Result = WorkHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), Result);
        }

        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            // The same check for N4.
            TimeSpan Result = WorkHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), Result);
        }


        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            // The same check for N5, the last Overtime code in the catalogue.
            TimeSpan Result = WorkHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), Result);
        }


        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            // Expects zero. The holiday list is empty, and the day definition sets
            // SunAndHolidayCountBegin to 05:00 on the first day.
            TimeSpan Result = WorkHistory.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), Result);
        }


        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            // Expects zero delay, since the entry at 21:50:30 comes before StartWork at 22:00.
            TimeSpan Result = WorkHistory.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), Result);
        }


        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            // Expects zero early exit. The only exit not flagged deleted that ends the shift is at
            // 07:33, after EndWork at 07:00.
            TimeSpan Result = WorkHistory.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), Result);
        }
        #endregion
    }
}
