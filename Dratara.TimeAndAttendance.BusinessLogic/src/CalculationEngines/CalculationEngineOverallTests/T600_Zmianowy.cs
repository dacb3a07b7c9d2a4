/*
 * Builds one employee with a three-shift calendar day and one entry/exit pair, runs the
 * calculation engine over them and checks each total that the engine's work history reports.
 * SetupEmployee puts the employee, the calendar day, the attendance-type list, the events and
 * empty absence, holiday and pair lists into private fields. SetupTest then wraps those fields
 * into a TaWorkPeriod widened by one day on each side. Every test repeats that two-step setup,
 * passes the period to CalculateWorkResults and only then asks WorkHistory for the figure it
 * asserts. The entry at 05:54:20 and the exit at 13:21:20 give 7 h 27 min of presence, which the
 * work, total and PR checks all expect with both precision flags off.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Tests on disabled beginning and ending of work with turned off presision
    /// </summary>
    [TestFixture()]
    public class T600_Zmianowy
    {
        /// <summary>
        /// pracownik testowy
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// data testu od - do
        /// </summary>
        private DateTime _fromDateTime, _toDateTime;

        /// <summary>
        /// święta
        /// </summary>
        private List<TaHoliday> _holidays;

        /// <summary>
        /// tablica zdarzen na potrzeby testu
        /// </summary>
        private List<TaEvent> _events;

        /// <summary>
        /// lista nieobecności
        /// </summary>
        private List<TAAbsence> _absences;

        /// <summary>
        /// definicje typów obecności
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Pairs of attendance types handed to the work period; SetupEmployee always leaves this
        /// list empty, so the period carries no pairs in any test here.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// obiekt algorytmu przetwarzaniania - zmiany do moejgo algorytmu wykonujemy tylko na tym obiekcie
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
 
        /// <summary>
        /// obiekt tworzący całe okno pracy pracownika
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        ///  tworzymy sztuczny obiekt algorytmu przetwarzania na podstawie naszego algorytmu
        /// </summary>
        public T600_Zmianowy()
        {
            // The constructor runs once per fixture object, so every test on that object shares
            // this engine. Each test rebuilds the work period but calls CalculateWorkResults on
            // this same engine before reading WorkHistory.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// setup - creates proper work window for test 
        /// </summary>
        private void SetupTest()
        {
            // Drops any period built by an earlier call, so the assignment below always installs a
            // freshly built one from the current field values.
            if (WorkPeriod!=null)
            {
                WorkPeriod = null;
            }
            // With both fields at midnight of the same day D, the window runs from D-1 00:00 to
            // D+1 00:00, 48 hours, and holds both events. If SetupEmployee has not run,
            // _fromDateTime is DateTime.MinValue and AddDays(-1) throws
            // ArgumentOutOfRangeException.
            WorkPeriod =new TaWorkPeriod
                           {
                               Employee = _employee, 
                               FromDateTime = _fromDateTime.AddDays(-1), 
                               ToDateTime = _toDateTime.AddDays(1), 
                               Holidays = _holidays, 
                               EventsList = _events, 
                               Absences = _absences,
                               AttendanceTypes= _attendancetypes,
                               AttendanceTypesPairs = _attendanceTypesPairs
                             };
        }

        /// <summary>
        /// Inicjalizuje dane testowe
        /// </summary>
        public void InitializaData()
        {
            // Order matters: SetupTest copies the fields that SetupEmployee assigns, and on a
            // fresh fixture calling it first fails on DateTime.MinValue.AddDays(-1). The tests
            // below call the two steps directly rather than through this method.
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Builds the attendance-type list that the work period hands to the engine. Period types
        /// carry the event type id and event code that open them, and no two Period types here
        /// share either value. Day-based absence types use -1 for both, so no event opens them. Ids
        /// are not in list order (1–13, then 31, 32, 26–30, 14–25, 33), so nothing may assume that
        /// an index equals an id.
        /// </summary>
        private void setupAttendanceTypes()
        {
           // Recreated on every call, so the repeated setup in every test never piles up duplicate
           // types.
           _attendancetypes = new List<TaAttendancePeriod>();
            // PR opens on event type id 1 with code 0, the same pair as the entry event below. Its
            // summed time is what the PR check expects to equal the full 7 h 27 min.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // PP opens on event type id 2 with code 16, the same pair as the exit event, and has
            // ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // SN is a break (IsBreak true) that still counts toward work time (ToWorkTime true).
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // PO is a break with ToWorkTime false, unlike SN and US2, which are breaks with
            // ToWorkTime true.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // ZP uses event type id 11 with code 25 and does not count toward work time.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // WSZ uses event type id 18 with code 150, while US1–US5 below use ids 13–17 with
            // codes 101–105.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // US2 is one of only three types marked IsBreak, together with SN and PO.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // PNP and P15 take ids 31 and 32 and are added before ids 26–30, which is why list
            // order and id order differ.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // N1–N5 are the only entries typed Overtime. Each of their summed times is asserted to
            // be zero below, as is the overall overtime total.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // From here on every type is a day-based absence (PeriodType Day, AttendanceType
            // Absence) with no opening event. _absences stays empty, so the period lists no
            // absence that refers to any of them.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // ONC is the first type here with Holiday true; the leave types that follow share that
            // flag.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // UB is the only absence type with Holiday true and ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // CH is the last type added, and its id 33 is the highest in the list.
            _attendancetypes.Add(new TaAttendancePeriod()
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
        /// setup data for test
        /// </summary>
        private void SetupEmployee()
        {

            // Start and end are the same midnight, so the test covers a single day; SetupTest
            // widens the window by a day on each side.
            _fromDateTime = new DateTime(2015, 1, 14);
            _toDateTime = new DateTime(2015, 1, 14);

            // Employment starts before the test day and DismissDate is DateTime.MinValue. The
            // calendar starts with an empty day list, and the single day definition below is added
            // to it.
            _employee = new TaEmployee
            {
                EmployeeId = 3,
                EmployeeTaid = "004",
                LastName = "Nowak",
                FirstName ="Jan",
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

            // Day definition for the test day: shifted working time, three shifts and an 8-hour
            // norm, with begin and end precision both disabled. The precision of 30 and the
            // margins of 5 and 25 are set, yet the work-time checks expect the unrounded 7 h 27
            // min. StartWork and EndWork lie exactly 24 hours apart on placeholder dates.
            // NightTimeEnd (06:00) is earlier in the day than NightTimeBegin (22:00), so the night
            // window runs past midnight.
            TaCalendarWorkDayDef dftd = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 1, 14),
                DayDefinitionId = 1280,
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
                WorkHoursNorm = new TimeSpan(08, 00, 00),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 3,
                BegFirstShiftDate = new DateTime(2015,1,14,6,0,0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 25,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 1, 14, 6, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // First shift 06:00–14:00. The entry comes 5 min 40 s before its start and the exit 38
            // min 40 s before its end, yet the delay and early-exit checks expect zero.
            dftd.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 14, 6, 0, 0),
                EndInterval = new DateTime(2015, 1, 14, 14, 0, 0),
                AttendanceType = null,
                Trim = false
            });
            // Starts exactly where the first shift ends. The three shifts are back-to-back 8-hour
            // blocks covering 24 hours from 06:00, matching BegFirstShiftDate and the 8-hour norm.
            dftd.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 14, 14, 0, 0),
                EndInterval = new DateTime(2015, 1, 14, 22, 0, 0),
                AttendanceType = null,
                Trim = false
            });
            // Crosses midnight and ends at 06:00 the next day, past the period window's end at
            // 00:00 that day.
            dftd.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 14, 22, 0, 0),
                EndInterval = new DateTime(2015, 1, 15, 6, 0, 0),
                AttendanceType = null,
                Trim = false
            });
           
            // This is the only calendar day, so the neighbouring days inside the widened window
            // have no definition.
            _employee.Calendar.CalendarDays.Add(dftd);

           // Called here so that _attendancetypes exists before SetupTest copies it into the
           // period.
           setupAttendanceTypes();
            // A new list on every call, so the repeated setup never doubles the entry/exit pair.
            _events= new List<TaEvent>();
     
            // Entry at 05:54:20, before the 06:00 shift start and 5 min 40 s inside the
            // 22:00–06:00 night window. Its type id 1 and code 0 match PR's opening pair.
            _events.Add(new TaEvent
            {
                EventID = 229,
                AnEmployee = _employee,
                EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0,IpAddress = "",IpPort = 0},
                EventDate = new DateTime(2015, 1, 14, 5, 54, 20),
                IsDeleted = false,
                TaType= new TaEventType { EventTypeId= 1, EventCode = 0, EventName= "Wejście",Predefined=true}
            });
             // Exit at 13:21:20. From the entry this is exactly 7 h 27 min 0 s, since the seconds
             // cancel, the figure asserted by the work, total and PR checks.
             _events.Add(new TaEvent
            {
                EventID = 242,

                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0 ,IpAddress = "",IpPort = 0},
                EventDate = new DateTime(2015, 1, 14, 13, 21, 20),
                IsDeleted = false,
                TaType= new TaEventType { EventTypeId= 2, EventCode = 16, EventName= "Wyjście",Predefined=true }
            });
         
            // Empty lists rather than null, so the period carries no absences, holidays or type
            // pairs.
            _absences= new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

       /// <summary>
       /// Each test repeats the full setup and calculation by itself, so results do not depend on
       /// test order beyond sharing the engine made in the constructor.
       /// </summary>
       [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsWorkTimeOK()
        {
            // Rebuilds every field before the period is made, giving each test the same input.
            SetupEmployee();
            SetupTest();
           
            // Must run before WorkHistory, because the history read on the next line is meant to
            // reflect this period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();

            // The calculated work time expects 7 h 27 min, the same as the total in the next test,
            // because the single presence span holds no break or non-work type.
            var summmaryWorkTime = workhistory.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(7, 27, 0), summmaryWorkTime);
        }

       [Test]
       public void AnastatioArispe2015_01_14_2015_01_14IsTotalTimeOK()
       {
           SetupEmployee();
           SetupTest();
              // The same setup and calculation as the work-time test, repeated so that this check
              // stands alone.
              CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();

            // The total equals the calculated work time here: one entry/exit pair with nothing
            // between them.
            var summryTotalTime = workhistory.GetTimePeriod();
           Assert.AreEqual(new TimeSpan(7, 27, 0), summryTotalTime);
       }

       [Test]
       public void AnastatioArispe2015_01_14_2015_01_14IsWorkTimeAttendanceOK()
       {
           SetupEmployee();
           SetupTest();
              CalculationEngine.CalculateWorkResults(WorkPeriod);
           var workhistory = CalculationEngine.WorkHistory();

            // Summed over the PR code only. It equals the whole work time, so all of it is
            // expected to be booked as PR.
            var summmaryWorkTime = workhistory.GetAttendanceSumCalcTimePeriod("PR");
           Assert.AreEqual(new TimeSpan(7, 27, 0), summmaryWorkTime);
       }

       [Test]
       public void AnastatioArispe2015_01_14_2015_01_14IsNightTimeOK()
       {
           SetupEmployee();
           SetupTest();
              CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();

            // The raw night span is 05:54:20–06:00:00, 5 min 40 s, yet 6 minutes is expected, so
            // the engine's night figure is not the raw difference to the second.
            var nightTime = workhistory.GetNightTime();
           Assert.AreEqual(new TimeSpan(0, 6, 0), nightTime);
       }
       
       [Test]
       public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeOK()
       {
           SetupEmployee();
           SetupTest();
              CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();

            // 7 h 27 min is 33 minutes below the 8-hour norm, and the overall overtime total is
            // expected to be zero.
            var overtime = workhistory.GetOvertimesSum();
           Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);

       }
       [Test]
       public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN1OK()
       {
           SetupEmployee();
           SetupTest();
              CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();

            // This and the next four checks each read one overtime code by its Code string, and
            // each expects zero.
            var overtimeN1 = workhistory.GetAttendanceSumCalcTimePeriod("N1");
           Assert.AreEqual(new TimeSpan(0, 0, 0), overtimeN1);
       }
       [Test]
       public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN2OK()
       {
           SetupEmployee();
           SetupTest();
              CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();

            var overtimeN2 = workhistory.GetAttendanceSumCalcTimePeriod("N2");
           Assert.AreEqual(new TimeSpan(0, 0, 0), overtimeN2);
       }
       [Test]
       public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN3OK()
       {
           SetupEmployee();
           SetupTest();
              CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();

            var overtimeN3 = workhistory.GetAttendanceSumCalcTimePeriod("N3");
           Assert.AreEqual(new TimeSpan(0, 0, 0), overtimeN3);
       }
       [Test]
       public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN4OK()
       {
           SetupEmployee();
           SetupTest();
              CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();

            var overtimeN4 = workhistory.GetAttendanceSumCalcTimePeriod("N4");
           Assert.AreEqual(new TimeSpan(0, 0, 0), overtimeN4);
       }

       [Test]
       public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN5OK()
       {
           SetupEmployee();
           SetupTest();
              CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();

            var overtimeN5 = workhistory.GetAttendanceSumCalcTimePeriod("N5");
           Assert.AreEqual(new TimeSpan(0, 0, 0), overtimeN5);
       }

       [Test]
       public void AnastatioArispe2015_01_14_2015_01_14IsSunAndholidayOK()
       {
           SetupEmployee();
           SetupTest();
              CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();

            // Expected zero: the holiday list is empty, and SunAndHolidayCountBegin is set to
            // 06:00 on the test day.
            var sumAndholidayOK = workhistory.GetSunAndHolidays();
           Assert.AreEqual(new TimeSpan(0, 0, 0), sumAndholidayOK);
       }

       [Test]
       public void AnastatioArispe2015_01_14_2015_01_14IsDelaysOK()
       {
           SetupEmployee();
           SetupTest();
              CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();

            // Expected zero: the entry at 05:54:20 comes before the 06:00 first-shift start, and
            // DelayAfterTime is DateTime.MinValue.
            var delays = workhistory.GetDelays();
           Assert.AreEqual(new TimeSpan(0, 0, 0), delays);
       }
       
       [Test]
       public void AnastatioArispe2015_01_14_2015_01_14IsEarlierExitsOK()
       {
           SetupEmployee();
           SetupTest();
              CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();

            // Expected zero even though the exit at 13:21:20 is 38 min 40 s before the first shift
            // ends at 14:00; EarlierExitBeforeTime is DateTime.MinValue.
            var earlierExits = workhistory.GetEarlierExits();
           Assert.AreEqual(new TimeSpan(0, 0, 0), earlierExits);


       }
    }
}
