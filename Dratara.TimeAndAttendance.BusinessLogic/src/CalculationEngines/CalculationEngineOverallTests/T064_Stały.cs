/*
 * These NUnit tests give the calculation engine one scripted working day and check the figures it
 * reports. SetupEmployee builds an employee with a one-day fixed-hours calendar, the
 * attendance-type catalogue and four reader events, one of them flagged deleted. SetupTest then
 * wraps those shared fields in a TaWorkPeriod that reaches one day past the day on each side. Each
 * test rebuilds all of this itself, runs CalculateWorkResults, and then reads one total from the
 * TaWorkHistory returned by WorkHistory. The expected values are work time, total presence, PR
 * time, night time, overtime per N1 to N5 code, Sunday/holiday time, delays and earlier exits.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// No [SetUp] method is declared, so each test must call SetupEmployee and then SetupTest
    /// before it uses the engine.
    /// </summary>
    [TestFixture]
    public class T064_Stały
    {
        #region Private Attributes

        /// <summary>
        /// SetupEmployee assigns this and every other private field below, and SetupTest reads them
        /// all, so the two must run in that order.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Both bounds are set to midnight of the same day, so the period covers that one day
        /// before SetupTest widens it.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Raw reader events in the order they were added, which is not time order: the 16:11 entry
        /// is added after the 16:13 exit.
        /// </summary>
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        /// <summary>
        /// The catalogue of attendance, overtime and absence kinds passed to the engine through
        /// WorkPeriod.AttendanceTypes; the tests look up codes such as PR and N1 to N5 in it by
        /// string.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        #endregion
        #region Public Properties



        /// <summary>
        /// The constructor creates one engine per fixture instance, and every test reuses it and
        /// recalculates on it before reading results.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Rebuilt by SetupTest on every call, so a test never sees the previous test's period
        /// object.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        #endregion



        public T064_Stały()
        {
            // Every test in this fixture runs against this concrete engine through the
            // ICalculationEngine interface.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }



        /// <summary>
        /// Builds the engine input from the fields SetupEmployee filled in; calling it first would
        /// pass null lists and an unset employee.
        /// </summary>
        private void SetupTest()
        {
            // A period left over from an earlier test is dropped before a new one is assigned.
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The lists are handed over by reference, not copied. The range runs from 2015-01-04
            // 00:00 to 2015-01-06 00:00, one day either side of the calendar day.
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
        /// Same preparation sequence as each test performs, in the order SetupTest needs: the
        /// fields first, then the period built from them.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }



        /// <summary>
        /// Fills the catalogue with 33 entries: Period kinds bound to begin event ids and codes,
        /// five Overtime kinds N1 to N5, and Day-based Absence kinds with -1 ids and codes.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR's BeginEventId 1 and BeginEventCode 0 equal the EventTypeId and EventCode of the
            // entry events built in SetupEmployee, and PP's 2 and 16 equal those of the exit
            // events.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
// SN is flagged IsBreak and still counts ToWorkTime. This is the same code as the break interval
// attached to the calendar day.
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
// Entries are not in id order: ids 31 and 32 come before the overtime ids 26 to 30.
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
// The five Overtime kinds N1 to N5 are the codes the per-code overtime tests query, each expecting
// zero.
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
// Day-based absences have no begin event, hence -1 for BeginEventId and BeginEventCode. Among them
// only NN and UB have ToWorkTime false.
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
        /// Builds the whole scenario for 2015-01-05: the employee and calendar, one scheduled
        /// break, the attendance catalogue, four events, and empty absence, holiday and pair lists.
        /// </summary>
        private void SetupEmployee()
        {
            // Same day for both bounds; SetupTest turns them into a two-day window around it.
            _fromDateTime = new DateTime(2015, 1, 5, 0, 0, 0);
            _toDateTime = new DateTime(2015, 1, 5, 0, 0, 0);
            // The calendar starts with an empty day list and gets exactly one day definition
            // below. Both employment dates are DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 5,
                EmployeeTaid = "006",
                LastName = "Nowak",
                FirstName = "Adam",
                Calendar = new TaCalendar { CalendarId = 6, CalendarName = "[6] Produkcja II", CalendarYear = 2015, CalendarDays = new List<TaCalendarWorkDayDef>() },
                Groupid = 4,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };


            // Fixed-hours shift: StartWork 06:02 to EndWork 14:44 is 8:42, equal to WorkHoursNorm.
            // The DayDefBegin to DayDefEnd window of 04:00 to 19:00 contains every event time used
            // here.
            TaCalendarWorkDayDef day0 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 1, 5, 0, 0, 0),
                DayDefinitionId = 1622,
                Code = "Z1",
                Name = "Zmiana 06:02 - 14:44",
                ColorCode = -989556,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 4, 0, 0),
                DayDefEnd = new DateTime(2000, 1, 1, 19, 0, 0),
                StartWork = new DateTime(2000, 1, 1, 6, 2, 0),
                EndWork = new DateTime(2000, 1, 1, 14, 44, 0),
                TimeForExit = 0,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 42, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2015, 1, 5, 0, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 4, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 1, 5, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // A 15-minute breakfast from 09:00 to 09:15 on the real date. Its inline SN type does
            // not set IsBreak, BeginEventCode or AttendanceType, unlike the catalogue's SN entry.
            day0.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 5, 9, 0, 0),
                EndInterval = new DateTime(2015, 1, 5, 9, 15, 0),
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
            // The day is added only after its break is attached, so the calendar holds the
            // complete definition.
            _employee.Calendar.CalendarDays.Add(day0);
            // Must run before SetupTest, which copies _attendancetypes into the work period.
            setupAttendanceTypes();
            _events = new List<TaEvent>();
            // Entry at 05:59:50, 2 minutes 10 seconds before StartWork 06:02 and 10 seconds before
            // the 06:00 end of the night window.
            _events.Add(new TaEvent
            {
                EventID = 43,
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
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 5, 5, 59, 50),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });
           
            // Exit at 14:11 flagged IsDeleted. Were it counted, it would fall 33 minutes before
            // EndWork 14:44.
            _events.Add(new TaEvent
            {
                EventID = 58,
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
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 5, 14, 11, 0),
                IsDeleted = true,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            
            // Last live exit at 16:13, 89 minutes after EndWork 14:44.
            _events.Add(new TaEvent
            {
                EventID = 689,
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
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 5, 16, 13, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            
            // Entry at 16:11, two minutes before the 16:13 exit even though it is added after it.
            // Entry events use control point 1, exit events use control point 2.
            _events.Add(new TaEvent
            {
                EventID = 690,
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
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 5, 16, 11, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });
            
            // Empty lists are passed rather than null, so the day has no absences, no public
            // holidays and no attendance-type pairs.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }


        /// <summary>
        /// Expects calculated work time of 8:42, exactly WorkHoursNorm and the 06:02 to 14:44 span,
        /// although presence extends to 16:13.
        /// </summary>
        [Test]
		public void RudiChambless2015_01_05_2015_01_05IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 42, 0), result);
        }


        /// <summary>
        /// Expects 10:14 of total time. That is 16:13 minus 05:59, one minute more than the
        /// 10:13:10 between the exact first entry and last exit.
        /// </summary>
        [Test]
		public void RudiChambless2015_01_05_2015_01_05IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(10, 14, 0), result);
        }


        /// <summary>
        /// Expects 8:27 under PR, which is 8:42 minus the 15-minute SN break from 09:00 to 09:15.
        /// SN keeps ToWorkTime true, so the 8:42 work time is not reduced.
        /// </summary>
        [Test]
		public void RudiChambless2015_01_05_2015_01_05IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(8, 27, 0), result);
        }


        /// <summary>
        /// Expects no night time, although the 05:59:50 entry lies 10 seconds inside the 22:00 to
        /// 06:00 night window.
        /// </summary>
        [Test]
		public void RudiChambless2015_01_05_2015_01_05IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetNightTime();
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }


        /// <summary>
        /// Expects zero total overtime despite the 89 minutes of presence after EndWork. The day
        /// has an empty Overtimes list and OvertimeCalcType 0.
        /// </summary>
        [Test]
		public void RudiChambless2015_01_05_2015_01_05IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }


        /// <summary>
        /// Per-code check for N1, the first Overtime kind in the catalogue, expected zero like the
        /// total.
        /// </summary>
        [Test]
		public void RudiChambless2015_01_05_2015_01_05IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }


        /// <summary>
        /// Per-code check for N2, expected zero.
        /// </summary>
        [Test]
		public void RudiChambless2015_01_05_2015_01_05IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }


        /// <summary>
        /// Per-code check for N3, expected zero.
        /// </summary>
        [Test]
		public void RudiChambless2015_01_05_2015_01_05IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }


        /// <summary>
        /// Per-code check for N4, expected zero.
        /// </summary>
        [Test]
		public void RudiChambless2015_01_05_2015_01_05IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }


        /// <summary>
        /// Per-code check for N5, expected zero.
        /// </summary>
        [Test]
		public void RudiChambless2015_01_05_2015_01_05IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }


        /// <summary>
        /// Expects no Sunday/holiday time: 2015-01-05 is a Monday, the holiday list is empty, and
        /// the day type is WorkDay.
        /// </summary>
        [Test]
		public void RudiChambless2015_01_05_2015_01_05IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }


        /// <summary>
        /// Expects no delay, since the first entry at 05:59:50 precedes StartWork 06:02.
        /// DelayAfterTime is left at DateTime.MinValue.
        /// </summary>
        [Test]
		public void RudiChambless2015_01_05_2015_01_05IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }


        /// <summary>
        /// Expects no earlier exit even though a 14:11 exit exists; that event is the one flagged
        /// IsDeleted, and the last live exit is at 16:13.
        /// </summary>
        [Test]
		public void RudiChambless2015_01_05_2015_01_05IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan result = workHistory.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }
    }
}
