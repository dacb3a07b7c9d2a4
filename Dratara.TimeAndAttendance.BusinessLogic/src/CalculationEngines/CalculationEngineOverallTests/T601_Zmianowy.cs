/*
 * An NUnit fixture that gives RmDrataraTaCalculationEngine one shifted workday and a single
 * entry/exit pair, then checks the totals the engine reports. SetupEmployee fills the private
 * fields: the employee, a calendar day with three eight-hour shifts, the attendance-type catalogue
 * and two events. SetupTest then copies those fields into a TaWorkPeriod widened by one day on
 * each side. Every test repeats that order, runs CalculateWorkResults, reads WorkHistory and
 * asserts a single figure. The expected figures are 8:06 for counted, total and PR time, and zero
 * for night time, overtime, each code N1 to N5, Sundays and holidays, delays and earlier exits.
 */
#region

using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;
using NUnit.Framework;

#endregion

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// The private fields are rebuilt by SetupEmployee at the start of every test, so no test
    /// depends on data left behind by another. The engine and WorkPeriod properties are the only
    /// state that carries over between tests.
    /// </summary>
    [TestFixture]
    public class T601_Zmianowy
    {
        /// <summary>
        /// Pracownik.
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// Data i czas początkowy okresu.
        /// </summary>
        private DateTime _fromDateTime;

        /// <summary>
        /// Data i czas końcowy okresu.
        /// </summary>
        private DateTime _toDateTime;

        /// <summary>
        /// Kilenarz świąt.
        /// </summary>
        private List<TaHoliday> _holidays;

        /// <summary>
        /// Lista zdarzeń.
        /// </summary>
        private List<TaEvent> _events;

        /// <summary>
        /// Lista nieobecności.
        /// </summary>
        private List<TAAbsence> _absences;

        /// <summary>
        /// Lista okresów obecności.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;

        /// <summary>
        /// Lista par typów obecności.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Silnik kalkulacyjny.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Rozliczany czas.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public T601_Zmianowy()
        {
            // NUnit by default creates one fixture instance for all its tests, so this single
            // engine is shared. Every test therefore calls CalculateWorkResults itself before it
            // reads WorkHistory.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Ustawia parametry testu.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }
            // SetupTest copies the field references as they stand, so it must run after
            // SetupEmployee; otherwise the lists are null. Both period bounds are the same
            // midnight, so without the one-day widening the period would have zero length. With
            // it, the period runs from midnight one day before to midnight one day after the
            // tested day. The third shift's 06:00 end on the next day still lies past the upper
            // bound.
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
        /// Setups test inistructions.
        /// </summary>
        public void InitializaData()
        {
            // Runs the same two setup steps, in the same order, that each test runs inline.
            SetupEmployee();
            SetupTest();
        }
        /// <summary>
        /// Setups attendance types.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list is created on every call, so running setup repeatedly replaces the
            // catalogue instead of appending duplicates. Entries are not in AttendanceTypeId
            // order: ids 1 to 13 come first, then 31 and 32, then the overtime ids 26 to 30, then
            // absences 14 to 25 and 33.
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR is the code summed by the PR test. Its BeginEventCode of 0 equals the EventCode
            // carried by the entry event set up below.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // PP has BeginEventCode 16, the same value as the exit event's EventCode. Unlike PR,
            // it has ToWorkTime set to false.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // SN and PO are the only two entries here flagged IsBreak; they differ in that SN
            // counts toward work time and PO does not.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, BeginEventCode = 19, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, BeginEventCode = 25, PredefinedCode = "ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, BeginEventCode = 26, PredefinedCode = "DYZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -2252579, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, BeginEventCode = 150, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, BeginEventCode = 101, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // US2 is also flagged IsBreak, which makes it the third break entry next to SN and PO.
            // US5, by contrast, has IsBreak set to false.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, BeginEventCode = 102, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, BeginEventCode = 103, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, BeginEventCode = 104, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "US5", Name = "Przerwa ", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, BeginEventCode = 105, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
            // N1 to N5 are the only entries of category Overtime, and the tests query each of them
            // by Code. Every one is expected to sum to zero.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
            // Absence entries use PeriodType Day and carry -1 for both BeginEventId and
            // BeginEventCode, so no event code links to them. NN and UB are the only absences with
            // ToWorkTime set to false.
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
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
        }

        /// <summary>
        /// Ustawia parametry pracownika, kalendarzu i zdarzeń.
        /// </summary>
        private void SetupEmployee()
        {
            // Both bounds are midnight of the same single day; SetupTest widens them into a usable
            // range.
            _fromDateTime = new DateTime(2015, 1, 2);
            _toDateTime = new DateTime(2015, 1, 2);
            // The calendar starts with an empty CalendarDays list, which receives the one day
            // definition further down. EmploymentDate falls on the day before the tested day, and
            // DismissDate is left at DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 3,
                EmployeeTaid = "004",
                LastName = "Nowak",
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


            // The day is a WorkDay with Shifted working time, three shifts and an eight-hour norm.
            // StartWork and EndWork lie exactly 24 hours apart on a fixed base date. The night
            // window is stored on that same base date, with NightTimeEnd at 06:00 earlier than
            // NightTimeBegin at 22:00. BegFirstShiftDate and SunAndHolidayCountBegin both sit at
            // 06:00 on the tested day, matching the first shift's start. The precision values of
            // 30 are set, but both precision flags are false. The break, overtime, shift and
            // constraint lists are created empty so they are never null.
            var taCalendarDay = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 1, 2, 0, 0, 0),
                DayDefinitionId = 1269,
                Code = "DR1",
                Name = "Dzień roboczy 3 zmiany",
                ColorCode = -7876870,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(2000, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2000, 1, 2, 0, 0, 0),
                TimeForExit = 0,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 3,
                BegFirstShiftDate = new DateTime(2015, 1, 2, 6, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 25,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 1, 2, 6, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // First shift, 06:00 to 14:00 on the tested day. The entry event at 13:54:30 falls 5
            // minutes 30 seconds before this shift ends.
            taCalendarDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 2, 6, 0, 0),
                EndInterval = new DateTime(2015, 1, 2, 14, 0, 0),
                AttendanceType = null,
                Trim = false
            });
            // Second shift, 14:00 to 22:00, which holds almost all of the recorded presence. Entry
            // comes 5:30 before this shift starts and exit comes 40 seconds after it ends.
            taCalendarDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 2, 14, 0, 0),
                EndInterval = new DateTime(2015, 1, 2, 22, 0, 0),
                AttendanceType = null,
                Trim = false
            });
            // Third shift, 22:00 to 06:00, crossing midnight into the next day; its end lies
            // beyond the widened period's upper bound.
            taCalendarDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 2, 22, 0, 0),
                EndInterval = new DateTime(2015, 1, 3, 6, 0, 0),
                AttendanceType = null,
                Trim = false
            });
            // The day is added only after all three shifts are attached, so the calendar holds the
            // complete definition.
            _employee.Calendar.CalendarDays.Add(taCalendarDay);
            // The catalogue is built here, which is why SetupEmployee must run before SetupTest
            // copies _attendancetypes.
            setupAttendanceTypes();
            // There are exactly two events, each with its own control point object, and both
            // reference the same _employee instance.
            _events = new List<TaEvent>();
            // The entry event is at 13:54:30 with EventTypeId 1 and EventCode 0, the same as PR's
            // BeginEventId and BeginEventCode.
            _events.Add(new TaEvent { EventID = 18, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 01, 02, 13, 54, 30), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true } });
            // The exit event is at 22:00:40 with EventTypeId 2 and EventCode 16, the same as PP's
            // BeginEventId and BeginEventCode. The raw span from entry to exit is 8:06:10.
            _events.Add(new TaEvent { EventID = 35, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 01, 2, 22, 0, 40), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } });
            // Absences, holidays and type pairs are empty lists rather than null, so the period
            // carries no absences, no holidays and no pairs.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Tests the get full time.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsWorkTimeOK()
        {
            // Each test rebuilds all input, recalculates and reads WorkHistory in this fixed
            // order; reading history before the calculation would see whatever the previous test
            // left in the shared engine.
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan calcTime = taWorkHistory.GetCalcTimePeriod();
            // The raw presence of 8:06:10 is expected back as 8:06:00, without the trailing 10
            // seconds.
            Assert.AreEqual(new TimeSpan(8, 6, 0), calcTime);
        }
        /// <summary>
        /// Tests the get time period.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            // The total period is expected to equal the counted time, 8:06.
            TimeSpan calcTime = taWorkHistory.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 6, 0), calcTime);
        }
        /// <summary>
        /// Tests the get attendance sum calc time period PR.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            // All 8:06 is expected under PR, the type whose BeginEventCode matches the entry
            // event.
            TimeSpan calcTime = taWorkHistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(8,  6, 0), calcTime);
        }
        /// <summary>
        /// Tests the get night time.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan calcTime = taWorkHistory.GetNightTime();
            // Zero is expected even though the exit at 22:00:40 lies 40 seconds past
            // NightTimeBegin.
            Assert.AreEqual(new TimeSpan(0, 0, 00), calcTime);
        }
        /// <summary>
        /// Tests the get overtime.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan calcTime = taWorkHistory.GetOvertimesSum();
            // Zero is expected although 8:06 exceeds the eight-hour WorkHoursNorm by 6 minutes.
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTime);
        }
        /// <summary>
        /// Tests the get attendance sum calc time period.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            // The next five tests query N1 to N5 in turn, the five Overtime-category codes defined
            // in the catalogue.
            TimeSpan calcTime = taWorkHistory.GetAttendanceSumCalcTimePeriod("N1");

            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTime);
        }
        /// <summary>
        /// Tests the get attendance sum calc time period.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            // N2 is expected to be zero, consistent with the zero overall overtime sum.
            TimeSpan calcTime = taWorkHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 00, 0), calcTime);
        }
        /// <summary>
        /// Tests the get attendance sum calc time period.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            // N3 is expected to be zero, like every other overtime code.
            TimeSpan calcTime = taWorkHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTime);
        }
        /// <summary>
        /// Tests the get attendance sum calc time period.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            // N4 is expected to be zero, like every other overtime code.
            TimeSpan calcTime = taWorkHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTime);
        }
        /// <summary>
        /// Tests the get attendance sum calc time period.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            // N5 is the last overtime code checked, and it is expected to be zero like the rest.
            TimeSpan calcTime = taWorkHistory.GetAttendanceSumCalcTimePeriod("N5");

            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTime);
        }
        /// <summary>
        /// Tests the get sun and holidays.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            // Zero is expected: the holidays list is empty and the day is defined as a WorkDay.
            TimeSpan calcTime = taWorkHistory.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTime);
        }

        /// <summary>
        /// Tests the get delays.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            // Zero is expected because the entry at 13:54:30 precedes the 14:00 start of the
            // second shift by 5 minutes 30 seconds.
            TimeSpan calcTime = taWorkHistory.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTime);
        }
        /// <summary>
        /// Tests the get earlier exits.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            // Zero is expected because the exit at 22:00:40 comes after the 22:00 end of the
            // second shift.
            TimeSpan calcTime = taWorkHistory.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTime);
        }
    }
}
