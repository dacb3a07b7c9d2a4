/*
 * Builds a one-day, three-shift scenario for a single employee and uses NUnit to check the totals
 * a calculation engine produces from it. SetupEmployee fills the fixture fields with a calendar
 * day, the attendance-type catalogue and two clock events. SetupTest then wraps those fields into
 * a work period that reaches one day to either side. Each test repeats those two calls, passes the
 * period to CalculateWorkResults, reads the work history from the engine and compares one total.
 * The scenario is one entry shortly before 14:00 and one exit just after 22:00. The tests expect
 * eight hours of work and zero night time, overtime, Sunday/holiday time, delays and earlier
 * exits.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit creates one instance of this fixture for all its tests by default, so the engine built
    /// in the constructor is shared by every test. Only the input data is rebuilt per test, by the
    /// SetupEmployee and SetupTest calls at the start of each test method.
    /// </summary>
    [TestFixture]
    public class T607_Zmianowy
    {
        /// <summary>
        /// The employee whose calendar and events are evaluated. SetupEmployee replaces it on every
        /// call, and each event in _events refers to this same object through AnEmployee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// First day of the evaluated range. SetupTest widens it by one day earlier when it builds
        /// the work period.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Last day of the evaluated range, set to the same day as _fromDateTime. SetupTest widens
        /// it by one day later, so the period covers three consecutive days.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Public holidays passed to the engine. SetupEmployee leaves this list empty, which is
        /// consistent with the zero Sunday/holiday total expected below.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Raw clock events for the employee: one entry and one exit, ordered by time.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absences for the period. The list is empty, so every result comes from the events and
        /// the calendar day alone.
        /// </summary>
        private List<Dratara.TimeAndAttendance.BusinessObjects.TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance and absence kinds. It is filled by setupAttendanceTypes, which
        /// SetupEmployee calls before it builds the events.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Pairings between attendance types. The list is left empty in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;



        #region WorkPeriod
        /// <summary>
        /// Engine under test. It is assigned in the constructor and kept for the fixture's
        /// lifetime. Its results are read back through WorkHistory after CalculateWorkResults has
        /// run.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; } 
        /// <summary>
        /// Input handed to the engine. SetupTest rebuilds it from the fixture fields, so it only
        /// reflects data that SetupEmployee has already set.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Creates the concrete engine once. Test methods do not create their own engines, so
        /// anything the engine keeps between calls is carried from one test to the next.
        /// </summary>
        public T607_Zmianowy()
        {
             CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Copies the current fixture fields into a new work period. It must run after
        /// SetupEmployee: before that call the collections and the employee are null and both dates
        /// are DateTime.MinValue, so AddDays(-1) would throw ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }

            // The window is padded by one day on each side. With both dates on the same day it
            // runs from midnight of the previous day to midnight of the following day. That
            // padding includes the night shift that ends at 06:00 the next morning and any event
            // just outside the day.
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
        #endregion WorkPeriod

        /// <summary>
        /// Runs the two setup steps in the order they depend on each other. The test methods call
        /// SetupEmployee and SetupTest themselves rather than going through this method.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Rebuilds the full attendance-type catalogue from scratch, so repeated calls never
        /// accumulate duplicates. Period-type entries each carry a BeginEventCode, and Day-type
        /// entries use -1 for both event fields. The AttendanceTypeId values are not in list order:
        /// the ids 31 and 32 are added before 26 to 30.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // Replacing the list rather than clearing it means an earlier WorkPeriod keeps its own
            // reference to the previous catalogue.
            _attendancetypes = new List<TaAttendancePeriod>();

            // BeginEventCode 0 equals the EventCode of the entry event type used in _events. This
            // is the code the tests look up with GetAttendanceSumCalcTimePeriod("PR") and expect
            // to total eight hours.
            _attendancetypes.Add(new TaAttendancePeriod
            {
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

            // BeginEventCode 16 equals the EventCode of the exit event type used in _events.
            // Unlike PR, ToWorkTime is false here.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 2,
                Code = "PP",
                Name = "Poza pracą",
                ShortName = "",
                Color = -1286,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 2,
                BeginEventCode = 16,
                PredefinedCode = "PP",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 3,
                Code = "WS",
                Name = "Wyjście służbowe",
                ShortName = "",
                Color = -4565549,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 3,
                BeginEventCode = 17,
                PredefinedCode = "WS",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });

            // Marked both as a break and as counting toward work time. PO below is a break that
            // does not count toward work time.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 4,
                Code = "SN",
                Name = "Śniadanie",
                ShortName = "",
                Color = -10496,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 4,
                BeginEventCode = 18,
                PredefinedCode = "SN",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = true,
                AttendanceType = AdditionalsType.Attendace
            });

            // A break with ToWorkTime false. It is the only IsBreak entry in the catalogue that is
            // excluded from work time.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 5,
                Code = "PO",
                Name = "Przerwa obiadowa",
                ShortName = "",
                Color = -2448096,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 5,
                BeginEventCode = 19,
                PredefinedCode = "PO",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = true,
                AttendanceType = AdditionalsType.Attendace
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 6,
                Code = "ZP",
                Name = "Zwolnienie się pracownika",
                ShortName = "",
                Color = -38476,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 11,
                BeginEventCode = 25,
                PredefinedCode = "ZP",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 7,
                Code = "DYZ",
                Name = "Dyżur",
                ShortName = "",
                Color = -6987,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 12,
                BeginEventCode = 26,
                PredefinedCode = "DYZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 8,
                Code = "WSZ",
                Name = "Wyjście służbowe z automatycznym zamknięciem",
                ShortName = "",
                Color = -2252579,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 18,
                BeginEventCode = 150,
                PredefinedCode = "WSZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 9,
                Code = "US1",
                Name = "Użytkownika1",
                ShortName = "",
                Color = -11861886,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 13,
                BeginEventCode = 101,
                PredefinedCode = "US1",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });

            // A user-defined slot with IsBreak set, which puts it alongside SN and PO. The
            // neighbouring US entries have IsBreak false.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 10,
                Code = "US2",
                Name = "Przerwa na karmienie",
                ShortName = "",
                Color = -989556,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 14,
                BeginEventCode = 102,
                PredefinedCode = "US2",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = true,
                AttendanceType = AdditionalsType.Attendace
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 11,
                Code = "US3",
                Name = "Użytkownika3",
                ShortName = "",
                Color = -3851,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 15,
                BeginEventCode = 103,
                PredefinedCode = "US3",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 12,
                Code = "US4",
                Name = "Użytkownika4",
                ShortName = "",
                Color = -1015680,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 16,
                BeginEventCode = 104,
                PredefinedCode = "US4",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 13,
                Code = "US5",
                Name = "Przerwa ",
                ShortName = "",
                Color = -329006,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 17,
                BeginEventCode = 105,
                PredefinedCode = "US5",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 31,
                Code = "PNP",
                Name = "Przerwa na papierosa",
                ShortName = "",
                Color = -5658199,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 22,
                BeginEventCode = 36,
                PredefinedCode = "PNP",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 32,
                Code = "P15",
                Name = "Przerwa do 15 min",
                ShortName = "",
                Color = -4684277,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 23,
                BeginEventCode = 37,
                PredefinedCode = "P15",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });

            // The first of five Overtime-kind entries, N1 to N5 with event codes 20 to 24. The
            // tests query each code separately and expect zero.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 26,
                Code = "N1",
                Name = "Nadgodziny 50%",
                ShortName = "",
                Color = -657931,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 6,
                BeginEventCode = 20,
                PredefinedCode = "N1",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Overtime
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 27,
                Code = "N2",
                Name = "Nadgodziny 100%",
                ShortName = "",
                Color = -1842205,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 7,
                BeginEventCode = 21,
                PredefinedCode = "N2",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Overtime
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 28,
                Code = "N3",
                Name = "Nadgodziny 3",
                ShortName = "",
                Color = -3618616,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 8,
                BeginEventCode = 22,
                PredefinedCode = "N3",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Overtime
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 29,
                Code = "N4",
                Name = "Nadgodziny 4",
                ShortName = "",
                Color = -9605779,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 9,
                BeginEventCode = 23,
                PredefinedCode = "N4",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Overtime
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 30,
                Code = "N5",
                Name = "Nadgodziny 5",
                ShortName = "",
                Color = -5526613,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 10,
                BeginEventCode = 24,
                PredefinedCode = "N5",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Overtime
            });

            // The first Day-period entry. This and every entry after it, down to CH, has
            // AttendanceType Absence and no begin event (-1). Among these Absence entries, only
            // this one and UB have ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 14,
                Code = "NN",
                Name = "Nieobecność nieusprawiedliwiona",
                ShortName = "",
                Color = -16777216,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "NN",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            // Same shape as NN, except that ToWorkTime is true.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 15,
                Code = "NU",
                Name = "Nieobecność usprawiedliwiona",
                ShortName = "",
                Color = -1468806,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "NU",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 16,
                Code = "DE",
                Name = "Delegacja",
                ShortName = "",
                Color = -12042869,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "DE",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 17,
                Code = "ONC",
                Name = "Opieka nad członkiem rodziny",
                ShortName = "",
                Color = -3308225,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "ONC",
                ToWorkTime = true,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 18,
                Code = "KR",
                Name = "Krwiodastwo",
                ShortName = "",
                Color = -16777216,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "KR",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            // One of the Absence entries with Holiday set to true. The others with that flag are
            // ONC, UWZ, UM, UT, UWY, UB and UO.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 19,
                Code = "UW",
                Name = "Urlop wypoczynkowy",
                ShortName = "",
                Color = -12799119,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "UW",
                ToWorkTime = true,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 20,
                Code = "UWZ",
                Name = "Urlop na żądanie",
                ShortName = "",
                Color = -8355840,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "UWZ",
                ToWorkTime = true,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 21,
                Code = "UM",
                Name = "Urlop macierzyński",
                ShortName = "",
                Color = -14634326,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "UM",
                ToWorkTime = true,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 22,
                Code = "UT",
                Name = "Urlop tacierzyński",
                ShortName = "",
                Color = -10510688,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "UT",
                ToWorkTime = true,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 23,
                Code = "UWY",
                Name = "Urlop wychowawczy",
                ShortName = "",
                Color = -13676721,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "UWY",
                ToWorkTime = true,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            // Holiday is true but ToWorkTime is false. It is the only absence that combines those
            // two values.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 24,
                Code = "UB",
                Name = "Urlop bezpłatny",
                ShortName = "",
                Color = -16713062,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "UB",
                ToWorkTime = false,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 25,
                Code = "UO",
                Name = "Urlop okolicznościowy",
                ShortName = "",
                Color = -6632142,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "UO",
                ToWorkTime = true,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

            // The last catalogue entry: a Day-period absence with ToWorkTime true and Holiday
            // false.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 33,
                Code = "CH",
                Name = "Zwolnienie chorobowe",
                ShortName = "",
                Color = -5103070,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode = -1,
                PredefinedCode = "CH",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });

        }

        /// <summary>
        /// Builds the whole scenario: the range dates, the employee with a one-day calendar, the
        /// attendance catalogue, two events and empty lists for absences, holidays and pairs. Every
        /// field is reassigned on each call, so a test starts from fresh objects regardless of what
        /// earlier tests left behind.
        /// </summary>
        private void SetupEmployee()
        {
            // Start and end share the same midnight, so the requested range is a single day before
            // SetupTest pads it.
            _fromDateTime = new DateTime(2015, 01, 02);
            _toDateTime = new DateTime(2015, 01, 02);

            // EmploymentDate falls one day before the evaluated calendar day. DismissDate is
            // DateTime.MinValue. CalendarDays starts empty and receives exactly one definition
            // below.
            _employee = new TaEmployee
            {
                EmployeeId = 3,
                EmployeeTaid = "004",
                LastName = "Testowy",
                FirstName = "Jan",
                Calendar = new TaCalendar{
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 3,
                EmploymentDate = new DateTime(2015, 01, 01, 11, 18, 17),
                DismissDate = DateTime.MinValue
            };

            // WorkingTimeType Shifted with NumberOfShifts 3. StartWork and EndWork are exactly 24
            // hours apart, and WorkHoursNorm is 8 hours, which matches the expected work time.
            // NightTimeEnd (06:00) is earlier in the day than NightTimeBegin (22:00), so the night
            // window crosses midnight. Begin precision is enabled at 30, end precision is
            // disabled, and the margins are 5 at the start and 25 at the end. BegFirstShiftDate
            // and SunAndHolidayCountBegin both fall at 06:00 on the worked day.
            var Day_2015_01_02 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 01, 02, 00, 00, 00),
                DayDefinitionId = 2844,
                Code = "DR1",
                Name = "Dzień roboczy 3 zmiany",
                ColorCode = -7876870,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(2000, 1, 1, 00, 0, 0),
                EndWork = new DateTime(2000, 1, 2, 00, 0, 0),
                TimeForExit = 0,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8,0,0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 06, 0, 0),
                NumberOfShifts = 3,
                BegFirstShiftDate = new DateTime(2015, 01, 2, 6, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 25,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 1, 2, 6, 0, 0),
                Breaks = new List<TaAttendanceInterval>{},
                Overtimes = new List<TaAttendanceInterval>{},
                Shifts = new List<TaAttendanceInterval>{
                    new TaAttendanceInterval
                    {
                       // Three back-to-back 8-hour shifts cover 06:00 to 14:00, 14:00 to 22:00,
                       // and 22:00 to 06:00 of the next day. None is trimmed and none names an
                       // attendance type. The events below fall around the second shift.
                       AttType  = TaIntervalType.TaShift,
                       BeginInterval = new DateTime(2015, 01, 2, 6, 0, 0),
                       EndInterval = new DateTime(2015, 01, 2, 14, 0, 0),
                       AttendanceType = null,
                       Trim = false
                    },
                    new TaAttendanceInterval
                    {
                       AttType  = TaIntervalType.TaShift,
                       BeginInterval = new DateTime(2015, 01, 2, 14, 0, 0),
                       EndInterval = new DateTime(2015, 01, 2, 22, 0, 0),
                       AttendanceType = null,
                       Trim = false
                    },
                    new TaAttendanceInterval
                    {
                       AttType  = TaIntervalType.TaShift,
                       BeginInterval = new DateTime(2015, 01, 2, 22, 0, 0),
                       EndInterval = new DateTime(2015, 01, 3, 6, 0, 0),
                       AttendanceType = null,
                       Trim = false
                    },
                },
                ListNormativeMinConstraints = new List<TaConstraint>{},
                ListNormativeMaxConstraints = new List<TaConstraint>{},
            };

            // Adding the day after creating the employee works because the calendar's list object
            // is shared, not copied, by the initializer.
            _employee.Calendar.CalendarDays.Add(Day_2015_01_02);

            // Refills _attendancetypes before SetupTest reads it.
            setupAttendanceTypes();

            // Exactly one entry and one exit, both not deleted. Their event codes, 0 and 16, match
            // the BeginEventCode of PR and PP in the catalogue.
            _events = new List<TaEvent> 
            {
                new TaEvent
                {
                    // The entry comes at 13:54:30, 5 min 30 s before the 14:00 start of the second
                    // shift. That is more than BeginWorkMargin (5) minutes early, yet the tests
                    // expect no overtime. The exit follows at 22:00:40, 40 s into both the third
                    // shift and the night window.
                    EventID = 18,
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
                    EventDate = new DateTime(2015, 01, 2, 13, 54, 30),
                    IsDeleted = false,
                    TaType = new TaEventType{
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true
                    }
                },
                new TaEvent
                {
                    EventID = 35,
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
                    EventDate = new DateTime(2015, 01, 2, 22, 00, 40),
                    IsDeleted = false,
                    TaType = new TaEventType{
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true
                    }
                }
            };

            // These three lists are created empty rather than left null, so the work period always
            // carries non-null collections.
            _absences = new List<Dratara.TimeAndAttendance.BusinessObjects.TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Expects calculated work time of exactly 8 hours, the length of the 14:00 to 22:00 shift.
        /// This is less than the raw span of 8 h 6 min 10 s between the two events.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();

            // The results are not returned here. They are read back through WorkHistory afterward,
            // so the two calls must stay in this order.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Returns the history for the work period just calculated by the shared engine.
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan twh = wh.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 00, 00), twh);
        }

        /// <summary>
        /// Checks the uncalculated total time. The raw span from 13:54:30 to 22:00:40 is 8 h 6 min
        /// 10 s, and the expected value is 8 h 6 min with no seconds.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan twh = wh.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 6, 00), twh);
        }

        /// <summary>
        /// Checks that the whole 8 hours of calculated work is attributed to the PR attendance
        /// type, whose begin code matches the entry event.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            // Looks the attendance up by its code string, so renaming PR in the catalogue would
            // change what this sum finds.
            TimeSpan twh = wh.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(8, 00, 00), twh);
        }

        /// <summary>
        /// Expects zero night time even though the exit at 22:00:40 lies 40 s after NightTimeBegin.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan twh = wh.GetNightTime();
            Assert.AreEqual(new TimeSpan(0, 00, 00), twh);
        }
        /// <summary>
        /// Expects zero total overtime. The day's Overtimes list is empty, and the calculated work
        /// equals the 8-hour norm.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan twh = wh.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 00, 00), twh);
        }
        /// <summary>
        /// This and the four tests after it query the overtime codes N1 to N5 one by one, and each
        /// expects zero.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            // Uses the N1 code from the Overtime-kind entries in the catalogue.
            TimeSpan twh = wh.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 00, 00), twh);
        }
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan twh = wh.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 00, 00), twh);
        }
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan twh = wh.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 00, 00), twh);
        }
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan twh = wh.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 00, 00), twh);
        }
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan twh = wh.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 00, 00), twh);
        }

        /// <summary>
        /// Expects zero Sunday/holiday time. The holiday list is empty, and SunAndHolidayCountBegin
        /// on the calendar day is set to 06:00.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan twh = wh.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 00, 00), twh);
        }

        /// <summary>
        /// Expects no delay: the entry at 13:54:30 comes before the 14:00 shift start.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan twh = wh.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 00, 00), twh);
        }

        /// <summary>
        /// Expects no early exit: the exit at 22:00:40 comes after the 22:00 shift end.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory wh = CalculationEngine.WorkHistory();

            // Reads the earlier-exit total from the same work history as the other tests.
            TimeSpan twh = wh.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 00, 00), twh);
        }


    }
}
