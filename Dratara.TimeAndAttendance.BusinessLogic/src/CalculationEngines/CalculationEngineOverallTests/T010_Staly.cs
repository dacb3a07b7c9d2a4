/*
 * NUnit tests for the calculation engine on one fixed-schedule workday: a single employee enters
 * before the shift starts and leaves after it ends, and the tests check the engine's results.
 * SetupEmployee fills the private fields with the attendance-type catalogue, a calendar day with a
 * 7:00–15:00 shift and a 15:00–17:00 N3 overtime window, two clock events, and empty absence,
 * holiday and pair lists. SetupTest then packs those fields into WorkPeriod. Each test calls
 * CalculateWorkResults on that period, reads the engine's WorkHistory and asserts one total. The
 * order matters: SetupEmployee, then SetupTest, then CalculateWorkResults, then WorkHistory.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit does not create a fresh instance for each test in this fixture, so the engine built in
    /// the constructor is shared by all the tests. Each test therefore rebuilds its input and
    /// recalculates before it reads any result.
    /// </summary>
    [TestFixture]
    public class T010_Staly
    {
        #region fields

        /// <summary>
        /// The employee whose calendar and events are fed to the engine. The event objects in
        /// _events point back to this same instance through AnEmployee.
        /// </summary>
        private TaEmployee      _employee;
        /// <summary>
        /// The start and end of the period under test. SetupEmployee sets both to the same
        /// midnight, and SetupTest widens the span by one day on each side when it builds
        /// WorkPeriod.
        /// </summary>
        private DateTime        _fromDateTime;
        private DateTime        _toDateTime;
        /// <summary>
        /// Holidays passed to the engine. It stays empty here, which agrees with the zero result
        /// expected by the Sunday-and-holiday test.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// The raw clock events, an entry and an exit. The engine derives every work, overtime,
        /// delay and early-exit figure that the tests check from these two events.
        /// </summary>
        private List<TaEvent>   _events;
        /// <summary>
        /// Absences for the period, left empty. None of the absence-type catalogue entries are used
        /// by this scenario's input.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// The catalogue of attendance, overtime and absence types. The history lookups, such as
        /// GetAttendanceSumCalcTimePeriod("PR"), name the types by Code.
        /// </summary>
        private List<TaAttendancePeriod>    _attendancetypes;
        /// <summary>
        /// Attendance type pairs. The list stays empty, so the period carries no pairing rules.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        #endregion //fields

        #region properties

        /// <summary>
        /// The engine under test. The public setter lets a caller put another ICalculationEngine
        /// implementation in place before the tests run.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// The input handed to CalculateWorkResults. SetupTest replaces it with a new object on
        /// every call, so a test never sees the period built by an earlier test.
        /// </summary>
        public TaWorkPeriod       WorkPeriod        { get; set; }

        #endregion //properties

        #region constructors

        /// <summary>
        /// Only the engine is created here. All test data is built later by SetupEmployee and
        /// SetupTest, because the fields are empty until then.
        /// </summary>
        public T010_Staly()
        {
            CalculationEngine   = new RmDrataraTaCalculationEngine();
        }

        #endregion //constructors

        #region methods

        /// <summary>
        /// Copies the current field values into a new TaWorkPeriod, so it must run after
        /// SetupEmployee. Otherwise the employee and the lists would still be null and the dates
        /// would be DateTime.MinValue.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The period runs from one day before _fromDateTime to one day after _toDateTime. With
            // both fields at the same midnight, it covers three calendar days around the single
            // defined work day. The list fields are assigned by reference, so the period uses the
            // same list objects as this fixture.
            WorkPeriod  = new TaWorkPeriod
            {
                Employee            = _employee,
                FromDateTime        = _fromDateTime.AddDays(-1d),
                ToDateTime          = _toDateTime.AddDays(1d),
                Holidays            = _holidays,
                EventsList          = _events,
                Absences            = _absences,
                AttendanceTypes     = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs,

            };
        }

        /// <summary>
        /// ustawia domyślne wartości danych wejściowych
        /// </summary>
        public void InitializaData()
        {
            // SetupEmployee must come first, because SetupTest only reads the fields it fills. The
            // tests call this same pair directly instead of going through this method.
            SetupEmployee();
            SetupTest();
        }
        //ustawia opcje takie jak w NRW III
        private void setupAttendanceTypes()
        {
            // A new list is built on each call, so repeated setup does not add duplicate types to
            // an earlier list.
            _attendancetypes  = new List<TaAttendancePeriod>();

            #region dane użytkownika
            // PR is the work type. Its BeginEventCode 0 equals the EventCode of the entry event in
            // _events. The "PR" sum expected by the attendance test (8:00) covers the 7:00–15:00
            // shift.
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

            // PP has BeginEventCode 16, which equals the EventCode of the exit event. ToWorkTime
            // is false, so time under this type is marked as not counting toward work time.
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
            // SN, PO and US2 are the only entries with IsBreak set to true. PO also has ToWorkTime
            // false, while SN and US2 keep it true.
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
            // ZP and PP are the only Period-type entries with ToWorkTime false, apart from the PO
            // break.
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
            // AttendanceTypeId values are not in list order: 31 and 32 come here, 26–30 follow,
            // and 14–25 and 33 sit in the absence region. Code that looks types up must use the id
            // or the code, not the position in the list.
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
            // N1–N5 are the only entries with AttendanceType Overtime. The per-code overtime tests
            // expect zero for every code except N3, because the day's only overtime interval is
            // tagged N3.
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

            #endregion //dane użytkownika

            #region nieobecności
            // Absence types use PeriodType Day, with BeginEventId and BeginEventCode both set to
            // -1. No clock event starts them, and they match neither event code in _events.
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
            // NU, DE, KR and CH are absences marked ToWorkTime true with Holiday false. NN differs
            // from NU only in having ToWorkTime false, apart from its name and colour.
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
            // The Holiday flag is true for ONC and for every entry with a code beginning "U" among
            // the absences: UW, UWZ, UM, UT, UWY, UB and UO.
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
            // UB is the one absence besides NN that has ToWorkTime false. It also has Holiday
            // true.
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
            // CH is added last, with id 33, which is out of sequence with the 14–25 absence block
            // above it.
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

            #endregion
        }

        /// <summary>
        /// Builds every input except WorkPeriod: the dates, the employee with an empty calendar,
        /// the type catalogue, one calendar day, the two events and the empty lists. Every list and
        /// object is created anew on each call, so the tests do not share mutable input through
        /// these fields.
        /// </summary>
        private void SetupEmployee()
        {
            // The start and end are the same midnight. The period's real width comes only from the
            // one-day padding added in SetupTest.
            _fromDateTime = new DateTime(2013, 1, 2, 0, 0, 0);
            _toDateTime   = new DateTime( 2013, 1, 2, 0, 0, 0);

            // The calendar starts with an empty CalendarDays list, and the day definition is added
            // to it further down. EmploymentDate and DismissDate are both DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId        = 1,
                EmployeeTaid      = "002",
                LastName          = "Testowy",
                FirstName         = "Jan",
                Calendar          = new TaCalendar
                                        {
                                            CalendarId   = 0,
                                            CalendarName = "Kalendarz_001",
                                            CalendarYear = 2013,
                                            CalendarDays = new List<TaCalendarWorkDayDef>()
                                        },
                Groupid           = 1,
                EmploymentDate    = DateTime.MinValue,
                DismissDate       = DateTime.MinValue
            };

            // Called here so that the type catalogue exists whenever SetupEmployee has run, and so
            // before SetupTest copies it into WorkPeriod.
            setupAttendanceTypes();
            // A fixed-time workday with an 8-hour norm from StartWork 7:00 to EndWork 15:00,
            // inside a day window of 5:00–17:00. The time-of-day fields carry a different date
            // from WorkDayDate, while the overtime interval below uses the work day's own date.
            // BeginWorkPresision and EndWorkPrecision are set to 30, but both precision flags are
            // false. The margins are 5 and 3, and the night window runs from 22:00 to 6:00.
            var dayDef = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 2, 0, 0, 0),
                DayDefinitionId = 2257,
                Code = "DR7",
                Name = "Dzień roboczy 7-15",
                ColorCode = -12490271,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 5, 0, 0),
                DayDefEnd = new DateTime(2000, 1, 1, 17, 0, 0),
                StartWork = new DateTime(2000, 1, 1, 7, 0, 0),
                EndWork = new DateTime(2000, 1, 1, 15, 0, 0),
                TimeForExit = 0,
                LaterExitTime = new DateTime(2000, 1, 1, 17, 0, 0),
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2013, 1, 2, 0, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2013, 1, 2, 5, 0, 0),

                Breaks = new List<TaAttendanceInterval> { },
                Overtimes = new List<TaAttendanceInterval> {
                    new TaAttendanceInterval {
                        // The only overtime window runs from 15:00 to 17:00 on the work day
                        // itself, tagged with a separate N3 object. That object has the same id
                        // and code as the catalogue entry but a different Color, and it sets no
                        // BeginEventCode, IsBreak or AttendanceType. The exit at 15:20:40 falls
                        // inside this window, which gives the 20 minutes of overtime the tests
                        // expect.
                        AttType     = TaIntervalType.TaOvertime,
                        BeginInterval = new DateTime(2013,01,02,15,00,0),
                        EndInterval = new DateTime(2013,01,02,17,00,0),
                        AttendanceType = new TaAttendancePeriod {
                            AttendanceTypeId = 28,
                            Code = "N3",
                            Name = "Nadgodziny 3",
                            ShortName = "",
                            Color = -16776961,
                            PeriodType = TaAttendancePeriodType.Period,
                            BeginEventId = 8,
                            PredefinedCode = "N3",
                            ToWorkTime = true,
                            Holiday = false,
                            ToLeaveAllowance = false
                        },
                        Trim = false
                    }
                },

                Shifts = new List<TaAttendanceInterval> { },
                ListNormativeMinConstraints = new List<TaConstraint> { },
                ListNormativeMaxConstraints = new List<TaConstraint> { }
            };
            // Adds the day after setupAttendanceTypes has run. The calendar therefore defines
            // exactly one day, the one inside the period.
            _employee.Calendar.CalendarDays.Add(dayDef);

            // The entry is at 6:51:30 and the exit at 15:20:40 on the defined day, so the raw span
            // is 8h29m10s. The entry falls before StartWork and the exit falls after EndWork,
            // which agrees with the zero delays and zero early exits expected below.
            _events = new List<TaEvent> 
            {
                new TaEvent 
                    {
                        // Both events use ControlPointId 0 with different ControlPointTaid and
                        // Address values. EventTypeId 1 with code 0 marks the entry, and
                        // EventTypeId 2 with code 16 marks the exit.
                        EventID = 1,
                        AnEmployee = _employee,
                        EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0},
                        EventDate = new DateTime(2013, 1,2,6, 51, 30),
                        IsDeleted = false,
                        TaType = new TaEventType {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true}
                    },
                new TaEvent 
                    {
                        EventID = 2,
                        AnEmployee = _employee,
                        EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0},
                        EventDate = new DateTime(2013, 1,2,15, 20, 40),
                        IsDeleted = false,
                        TaType = new TaEventType {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}
                    }
            };

            // No absences and no holidays, so the Sunday-and-holiday total and the absence-based
            // sums have nothing to add.
            _absences = new List<TAAbsence> { };
            _holidays = new List<TaHoliday> { };

            // No attendance type pairs are defined for this scenario.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair> { };
        }

        #endregion //methods

        #region tests

        /// <summary>
        /// test: czy czas pracy dla "Staly" pracuje od 7 do 15 i tak jak NRW3
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsWorkTimeOK()
        {
            //test: czy czas pracy dla "Staly" pracuje od 7 do 15 i tak jak NRW3
            SetupEmployee();
            // Rebuilds the period from the fresh fields before the shared engine calculates.
            SetupTest();

            // Must run before WorkHistory, because WorkHistory reads the results of the most
            // recent calculation.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            // GetCalcTimePeriod returns the calculated time, as opposed to GetTimePeriod, which
            // the total-time test uses.
            var timeSum = history.GetCalcTimePeriod();
            // Worked numbers: PR from 7:00 to 15:00 gives 8:00, and N3 overtime from 15:00 up to
            // the exit at 15:20:40 gives 0:20, so 8:00 + 0:20 = 8:20. The 8 minutes 30 seconds
            // before 7:00 and the 40 seconds past 15:20 are not in the expected figure.
            Assert.AreEqual(new TimeSpan(8,20,0), timeSum);
        }
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsTotalTimeOK()
        {
            //test: czy czas pracy dla "Staly" pracuje od 7 do 15 i tak jak NRW3
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            var timeSum = history.GetTimePeriod();
            // The raw span from 6:51:30 to 15:20:40 is 8h29m10s. The assertion expects 8:29
            // exactly, so the 10 seconds must not appear in the total.
            Assert.AreEqual(new TimeSpan(8,29, 0), timeSum);
        }
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsWorkTimeAttendanceOK()
        {
            //test: czy czas pracy dla "Staly" pracuje od 7 do 15 i tak jak NRW3
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            var timeSum = history.GetAttendanceSumCalcTimePeriod("PR");

            // Only the PR share of the calculated time is counted: the 7:00–15:00 shift, which
            // matches the 8-hour WorkHoursNorm.
            Assert.AreEqual(new TimeSpan(8,0, 0), timeSum);
        }
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            var timeSum = history.GetNightTime();
            // The night window runs from 22:00 to 6:00, and both events fall between 6:51:30 and
            // 15:20:40, so no worked time overlaps it.
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSum);
        }
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            var timeSum = history.GetOvertimesSum();
            // The total over all overtime types equals the N3 figure, 0:20, because the day
            // defines only the one N3 window.
            Assert.AreEqual(new TimeSpan(0, 20, 0), timeSum);
        }
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            var timeSum = history.GetAttendanceSumCalcTimePeriod("N1");
            // N1 has no interval on this day, so its sum is expected to be zero.
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSum);
        }
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN2OK() 
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            var timeSum = history.GetAttendanceSumCalcTimePeriod("N2");
            // N2 is not used by the day's overtime intervals, so its sum is expected to be zero.
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSum);
        }
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            var timeSum = history.GetAttendanceSumCalcTimePeriod("N3");
            // From 15:00 to the exit at 15:20:40 is 20 minutes 40 seconds inside the 15:00–17:00
            // window. The test expects 0:20, without the seconds.
            Assert.AreEqual(new TimeSpan(0, 20, 0), timeSum);
        }
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            var timeSum = history.GetAttendanceSumCalcTimePeriod("N4");
            // N4 is not used by the day's overtime intervals, so its sum is expected to be zero.
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSum);
        }
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            var timeSum = history.GetAttendanceSumCalcTimePeriod("N5");
            // N5 is not used by the day's overtime intervals, so its sum is expected to be zero.
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSum);
        }
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            var timeSum = history.GetSunAndHolidays();
            // The holiday list is empty and the day's WorkDayType is WorkDay, so the time counted
            // from SunAndHolidayCountBegin is expected to be zero.
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSum);
        }
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            var timeSum = history.GetDelays();
            // The entry at 6:51:30 is before StartWork at 7:00, so no lateness is expected.
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSum);
        }
        [Test]
        public void HerbertGerstner2013_01_02_2013_01_02IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            var timeSum = history.GetEarlierExits();
            // The exit at 15:20:40 is after EndWork at 15:00, so no early exit is expected.
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSum);
        }

        #endregion //tests
    }
}
