/*
 * Checks one calculation engine end to end against a single employee's single fixed-schedule
 * workday, asserting the totals it reports. Each test runs the same sequence: SetupEmployee builds
 * the employee, calendar day, attendance-type catalogue and punch events into private fields;
 * SetupTest wraps those fields in a TaWorkPeriod; CalculateWorkResults runs the engine on that
 * period; WorkHistory then returns the object whose getters are asserted. SetupEmployee must run
 * before SetupTest, because SetupTest only copies whatever the fields hold at that moment. The
 * engine instance is created once in the constructor and reused by every test run on the same
 * fixture instance.
 */
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using System;
using System.Collections.Generic;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Kalendarz 1 | 003 Mckay Branden
    /// </summary>
    [TestFixture]
    public class T058_Stały
    {
        /// <summary>
        /// Employee whose calendar, and the single day added to it, drive the calculation; the same
        /// object is also set as AnEmployee on every event.
        /// </summary>
        TaEmployee _employee;
        /// <summary>
        /// Start and end of the tested range; SetupTest widens both by a day before handing them to
        /// the engine.
        /// </summary>
        DateTime _fromDateTime;
        DateTime _toDateTime;
        /// <summary>
        /// Holidays, absences and attendance-type pairs are set to empty lists in SetupEmployee,
        /// not null, so the engine receives empty collections for them.
        /// </summary>
        List<TaHoliday> _holidays;
        List<TaEvent> _events;
        List<TAAbsence> _absences;
        /// <summary>
        /// Attendance-type catalogue filled by setupAttendanceTypes; each event's type is tied to
        /// an entry here through matching ids and codes.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Engine under test; CalculateWorkResults must be called on it before WorkHistory is read,
        /// or the history will not reflect this fixture's data.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input period rebuilt by SetupTest before every calculation, so results from one test
        /// never carry another test's period object.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        public T058_Stały()
        {
            // The concrete engine is created once, so every test on this fixture instance calls
            // CalculateWorkResults on the same engine object.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Packs the fields set by SetupEmployee into a new TaWorkPeriod; the lists are assigned by
        /// reference, so changes made to them afterwards would still reach the engine.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The window runs one day either side of the range: both fields are midnight at the
            // start of the tested day, so FromDateTime becomes midnight of the previous day and
            // ToDateTime midnight of the next day, a 48-hour span that contains the whole tested
            // day.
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

        public void InitializaData()
        {
            SetupEmployee();
             SetupTest();
        }

        /// <summary>
        /// Builds the catalogue the engine uses to classify time. Period-type entries each pair a
        /// BeginEventId and BeginEventCode with a code; day-type entries carry -1 for both.
        /// ToWorkTime and IsBreak decide how time under each code counts.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR pairs with BeginEventId 1 and BeginEventCode 0, the same type id and event code
            // as the entry punch at 06:49:50.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // PP uses BeginEventId 2 and code 16, matching the type of the exit punch at 15:01,
            // which is marked deleted.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, BeginEventCode = 19, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            // ZP uses BeginEventId 11 and BeginEventCode 25, matching the 12:00 event, so that
            // event falls under this entry, which has ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, BeginEventCode = 25, PredefinedCode = "ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, BeginEventCode = 26, PredefinedCode = "DYZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -2252579, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, BeginEventCode = 150, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, BeginEventCode = 101, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, BeginEventCode = 102, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, BeginEventCode = 103, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, BeginEventCode = 104, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "US5", Name = "Przerwa ", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, BeginEventCode = 105, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // N1 through N5 are the only entries typed AdditionalsType.Overtime; N1 (id 26) is
            // also the type placed on the day's overtime interval in SetupEmployee.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            // The entries from here on are whole-day (TaAttendancePeriodType.Day) absence types
            // with no begin event; no absence of any kind is added to _absences, so none of them
            // applies to the tested day.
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
        /// Fills every input field. Range start and end are the same midnight, so the test covers
        /// exactly one calendar day. setupAttendanceTypes is called from here, so one call prepares
        /// everything SetupTest reads.
        /// </summary>
        private void SetupEmployee()
        {
            // Both bounds hold the same instant; the day either side comes only from the widening
            // in SetupTest.
            _fromDateTime = new DateTime(2015, 01, 05, 00, 00, 00);
            _toDateTime = new DateTime(2015, 01, 05, 00, 00, 00);

            //Employee
            _employee = new TaEmployee { EmployeeId = 2, EmployeeTaid = "003", LastName = "Mckay", FirstName = "Branden", Calendar = new TaCalendar { CalendarId = 0, CalendarName = "Kalendarz_001", CalendarYear = 2015, CalendarDays = new List<TaCalendarWorkDayDef>() }, Groupid = 2, EmploymentDate = DateTime.MinValue, DismissDate = DateTime.MinValue };
            // Fixed schedule from StartWork 07:00 to EndWork 15:00 with an 8-hour norm, inside a
            // 05:00–17:00 day window. Begin-of-work precision is on (30) and end-of-work precision
            // is off. EarlierExitBeforeTime is 15:00 and the night band runs 22:00–06:00; these
            // bounds are the reference points for the expected values in the tests below.
            var day1 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 01, 05, 00, 00, 00),
                DayDefinitionId = 2143,
                Code = "DR7",
                Name = "Dzień roboczy 7-15",
                ColorCode = -12490271,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2015, 01, 05, 05, 00, 00),
                DayDefEnd = new DateTime(2015, 01, 05, 17, 00, 00),
                StartWork = new DateTime(2000, 01, 05, 07, 00, 00),
                EndWork = new DateTime(2015, 01, 05, 15, 00, 00),
                TimeForExit = 0,
                LaterExitTime = new DateTime(2000, 01, 01, 17, 00, 00),
                EarlierEntryTime = new DateTime(2000, 01, 01, 05, 00, 00),
                OvertimeCalcType = 1,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 01, 01, 22, 00, 0),
                NightTimeEnd = new DateTime(2000, 01, 01, 06, 00, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2015, 01, 05, 00, 00, 00),
                BegEndWorkHour = new DateTime(2000, 01, 01, 05, 00, 00),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = new DateTime(2000, 01, 01, 15, 00, 00),
                SunAndHolidayCountBegin = new DateTime(2015, 01, 05, 05, 00, 00),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // The overtime interval starts and ends at midnight of the tested day, so it is zero
            // length. It carries an N1 attendance type built inline with id 26 and code N1, the
            // same as the catalogue entry.
            day1.Overtimes.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval =new DateTime(2015,01,05,00,00,00),
                EndInterval = new DateTime(2015,01,05,00,00,00),
                AttendanceType = new TaAttendancePeriod()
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
            // The day is added to the list object already held by _employee.Calendar, so the
            // employee on every event below sees this day as well.
            _employee.Calendar.CalendarDays.Add(day1);
            
            setupAttendanceTypes();
            // Events are added out of time order (06:49:50, 15:01, 12:00). Every expected value
            // below assumes the engine orders them itself.
            _events = new List<TaEvent>();
            _events.Add(new TaEvent { EventID = 46, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 1, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 01, 05, 06, 49, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true } });
            // This exit punch has IsDeleted set to true; the other two events do not.
            _events.Add(new TaEvent { EventID = 63, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 01, 05, 15, 01, 00), IsDeleted = true, TaType = new TaEventType { EventTypeId = 2, EventCode = 16 , EventName = "Wyjście", Predefined = true } });
            // Event at 12:00 of type id 11, code 25, which matches the ZP catalogue entry; the
            // work-time and earlier-exit expectations below line up with this time rather than
            // with the 15:01 punch.
            _events.Add(new TaEvent { EventID = 696, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 01, 05, 12, 00, 00), IsDeleted = false, TaType = new TaEventType { EventTypeId = 11, EventCode = 25, EventName = "Zwolnienie się pracownika", Predefined = true } });
            // Empty, not null, lists for absences, holidays and type pairs: the day has no
            // absences, no public holidays and no pairing rules.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
            
        }


        /// <summary>
        /// Expected work time is 5 hours, the same as StartWork 07:00 up to the 12:00 event. The
        /// entry at 06:49:50 is earlier than StartWork, so the ten minutes before 07:00 are not
        /// part of that 5 hours.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_05_2015_01_05IsWorkTimeOK()
        {
            // Rebuilding both inputs before each calculation keeps every test independent of the
            // others, even though they share the engine instance.
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var result = workHistory.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(5, 00, 00), result);
        }

        /// <summary>
        /// Total time is compared to exactly 8 h 11 min. TimeSpan equality compares ticks, so a
        /// result that still held seconds would not match.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_05_2015_01_05IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var result = workHistory.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 11, 00), result);
        }

        /// <summary>
        /// Time summed under code PR is expected to be zero, even though 5 hours of work time is
        /// expected above.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_05_2015_01_05IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var result = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(00, 00, 00), result);
        }

        /// <summary>
        /// No night time is expected: every event lies between 06:49:50 and 15:01, after the 06:00
        /// NightTimeEnd and before the 22:00 NightTimeBegin.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_05_2015_01_05IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var result = workHistory.GetNightTime();
            Assert.AreEqual(new TimeSpan(00, 00, 00), result);
        }

        /// <summary>
        /// The overtime total is expected to be 5 hours, the same as the work time. The N1–N5 tests
        /// that follow together account for that sum.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_05_2015_01_05IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var result = workHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(5, 00, 00), result);
        }


        /// <summary>
        /// All 5 hours of overtime are expected under N1, the attendance type on the day's overtime
        /// interval.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_05_2015_01_05IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var result = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(5, 00, 00), result);
        }

        /// <summary>
        /// N2 is expected to be zero, consistent with the full overtime total sitting under N1.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_05_2015_01_05IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var result = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(00, 00, 00), result);
        }
        /// <summary>
        /// N3 is expected to be zero; no interval or event in the input refers to it.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_05_2015_01_05IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var result = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(00, 00, 00), result);
        }

        /// <summary>
        /// N4 is expected to be zero for the same reason as N3.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_05_2015_01_05IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var result = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(00, 00, 00), result);
        }
        /// <summary>
        /// N5 is expected to be zero, which completes the check that only N1 carries overtime.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_05_2015_01_05IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var result = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(00, 00, 00), result);
        }

        /// <summary>
        /// No Sunday or holiday time is expected: the holiday list is empty and the day type is
        /// WorkDay.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_05_2015_01_05IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var result = workHistory.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(00, 00, 00), result);
        }

        /// <summary>
        /// No delay is expected: the entry at 06:49:50 is before StartWork 07:00, about ten minutes
        /// early.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_05_2015_01_05IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var result = workHistory.GetDelays();
            Assert.AreEqual(new TimeSpan(00, 00, 00), result);
        }

        /// <summary>
        /// Three hours of earlier exit are expected, the same as the gap from the 12:00 event to
        /// both EndWork and EarlierExitBeforeTime at 15:00: 15:00 − 12:00 = 3:00.
        /// </summary>
        [Test]
        public void BrandenMckay2015_01_05_2015_01_05IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var result = workHistory.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(3,00,00), result);
        }
    }
}
