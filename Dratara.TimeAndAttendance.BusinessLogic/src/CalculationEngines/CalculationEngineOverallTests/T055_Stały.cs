/*
 * Runs one fixed-hours work day through the calculation engine and checks its totals.
 * SetupEmployee builds all the inputs: an employee whose calendar holds one 06:00–14:00 shift day,
 * a catalogue of attendance, overtime and absence types, and three reader events. SetupTest then
 * packs those fields into a work period. It must run second, because it only copies what
 * SetupEmployee has filled. Every test repeats both setup calls, runs CalculateWorkResults, reads
 * WorkHistory and asserts one total: work time, total time, PR time, night time, overtime sums,
 * Sunday-and-holiday time, delays or earlier exits.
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
    /// NUnit builds one instance of a fixture by default, so the engine created in the constructor
    /// and the fields below are shared across tests. Each test rebuilds the fields itself, so the
    /// order in which tests run does not matter for the inputs.
    /// </summary>
    [TestFixture]
    public class T055_Stały
    {

        /// <summary>
        /// Engine under test, assigned only in the constructor and reused by every test. Each test
        /// therefore calls CalculateWorkResults again before it reads WorkHistory, so the history
        /// it checks comes from its own work period.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input for CalculateWorkResults. SetupTest replaces it with a new object built from the
        /// fields below.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        /// <summary>
        /// Employee built by SetupEmployee. Its calendar carries the single shift day, and each
        /// event points back to it through AnEmployee.
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// SetupEmployee sets both bounds to the same midnight, so on their own they describe an
        /// empty range. SetupTest widens them by one day on each side.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;

        /// <summary>
        /// Input lists for the work period. SetupEmployee creates holidays, absences and type pairs
        /// as empty lists, so only the events and the attendance types carry data in this scenario.
        /// </summary>
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue filled by setupAttendanceTypes and passed to the engine as AttendanceTypes.
        /// The event-code links between these entries and the reader events are set on the entries
        /// themselves.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Creates the concrete engine. No other line in this fixture assigns CalculationEngine, so
        /// every test uses this instance.
        /// </summary>
        public T055_Stały()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        
        /// <summary>
        /// Builds the work period from the current field values, so SetupEmployee must run first.
        /// Otherwise the employee and the lists are null, or are left over from an earlier test.
        /// </summary>
        private void SetupTest()
        {
            // Any period left by an earlier test is dropped, and a new one is built from the
            // fields just set.
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }
           
            // The window reaches one day past each bound. With both bounds at midnight of the
            // shift day, FromDateTime becomes midnight of the day before and ToDateTime midnight
            // of the day after, a 48-hour window that holds all three events.
            WorkPeriod = new TaWorkPeriod
            {
                Employee = _employee, FromDateTime = _fromDateTime.AddDays(-1),
                ToDateTime = _toDateTime.AddDays(1), Holidays = _holidays, EventsList = _events,
                Absences = _absences, AttendanceTypes = _attendancetypes, AttendanceTypesPairs = _attendanceTypesPairs
            };
        }

        /// <summary>
        /// Runs the same two setup steps as the tests, in the order SetupTest needs. It calls no
        /// engine method, so producing results still needs CalculateWorkResults.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Creates a new list on each call, so repeated setup replaces the catalogue instead of
        /// piling up duplicate types. Period-type entries carry a BeginEventCode that pairs them
        /// with reader event codes. Day-type absences use -1 for both BeginEventId and
        /// BeginEventCode.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list rather than a cleared one, so a work period built earlier keeps the list
            // it was given.
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR has BeginEventCode 0, the same code as both entry events below. It counts toward
            // work time, and it is the type that the normative constraints and the PR assertion
            // refer to.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 1,
                Code = "PR",
                Name = @"Praca",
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

            // PP has BeginEventCode 16, which matches the exit event's code. ToWorkTime is false
            // here, which sets it apart from PR.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 2,
                Code = "PP",
                Name = @"Poza pracą",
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
            // No event in this scenario carries code 17 or any other code used from here on; the
            // events use only 0 and 16. The remaining period types are therefore present in the
            // catalogue, but no event here matches them.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 3,
                Code = "WS",
                Name = @"Wyjście służbowe",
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
            // A break that still counts toward work time: IsBreak and ToWorkTime are both true. PO
            // below is a break with ToWorkTime false, so the catalogue holds both kinds of break.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 4,
                Code = "SN",
                Name = @"Śniadanie",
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
            // IsBreak true with ToWorkTime false, the opposite pairing to SN.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 5,
                Code = "PO",
                Name = @"Przerwa obiadowa",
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
            // From this entry on, BeginEventId no longer equals AttendanceTypeId (6 and 11 here),
            // so the two ids are separate keys.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 6,
                Code = "ZP",
                Name = @"Zwolnienie się pracownika",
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
            // Counts toward work time and is not a break; its event ids are 12 and 26.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 7,
                Code = "DYZ",
                Name = @"Dyżur",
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
            // BeginEventCode 150 falls outside the 16–26 and 36–37 ranges used by the other
            // built-in period types.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 8,
                Code = "WSZ",
                Name = @"Wyjście służbowe z automatycznym zamknięciem",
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
            // US1 to US5 use consecutive BeginEventCode values 101 to 105 and BeginEventId values
            // 13 to 17.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 9,
                Code = "US1",
                Name = @"Użytkownika1",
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
            // US2 is the only user type with IsBreak set, and it counts toward work time.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 10,
                Code = "US2",
                Name = @"Przerwa na karmienie",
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
            // ToWorkTime true and IsBreak false, the same flags as US1.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 11,
                Code = "US3",
                Name = @"Użytkownika3",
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
            // Same flags as US3; only ids, code and color differ.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 12,
                Code = "US4",
                Name = @"Użytkownika4",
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
            // IsBreak is false for US5. Its Name ends with a space; lookups in the tests go by
            // Code, not Name.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 13,
                Code = "US5",
                Name = @"Przerwa ",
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
            // The list is not ordered by AttendanceTypeId: 31 and 32 come before 26 to 30, and 33
            // is added last.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 31,
                Code = "PNP",
                Name = @"Przerwa na papierosa",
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
            // Event ids 23 and 37 follow on from PNP's 22 and 36.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 32,
                Code = "P15",
                Name = @"Przerwa do 15 min",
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
            // The first of five overtime types, marked by AttendanceType Overtime. The N1 to N5
            // tests each expect zero time under their code.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 26,
                Code = "N1",
                Name = @"Nadgodziny 50%",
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
            // Overtime type N2 with begin event code 21. The N2 test looks it up by this Code.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 27,
                Code = "N2",
                Name = @"Nadgodziny 100%",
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
            // Overtime type N3. The codes run 20 to 24 across N1 to N5.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 28,
                Code = "N3",
                Name = @"Nadgodziny 3",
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
            // Overtime type N4 with BeginEventId 9.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 29,
                Code = "N4",
                Name = @"Nadgodziny 4",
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
            // The last overtime type. All five count toward work time.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 30,
                Code = "N5",
                Name = @"Nadgodziny 5",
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
            // The first day-based absence: PeriodType Day and -1 for both begin ids, so no reader
            // event opens it. NN and UB are the only absence types here with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 14,
                Code = "NN",
                Name = @"Nieobecność nieusprawiedliwiona",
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
            // Same flags as NN except that ToWorkTime is true.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 15,
                Code = "NU",
                Name = @"Nieobecność usprawiedliwiona",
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
            // Counts toward work time without the Holiday flag, like NU, KR and CH.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 16,
                Code = "DE",
                Name = @"Delegacja",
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
            // ONC is the one type before the leave entries that sets Holiday true.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 17,
                Code = "ONC",
                Name = @"Opieka nad członkiem rodziny",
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
            // Its Color equals NN's; the two are told apart by Code and id.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 18,
                Code = "KR",
                Name = @"Krwiodastwo",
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
            // Holiday is true for this and every following leave type through UO. The absences
            // list is empty, so no absence record in this scenario uses any of them.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 19,
                Code = "UW",
                Name = @"Urlop wypoczynkowy",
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
            // Same flags as UW, with its own code and id.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 20,
                Code = "UWZ",
                Name = @"Urlop na żądanie",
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
            // Same flags as UW.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 21,
                Code = "UM",
                Name = @"Urlop macierzyński",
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
            // Same flags as UW.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 22,
                Code = "UT",
                Name = @"Urlop tacierzyński",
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
            // Same flags as UW.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 23,
                Code = "UWY",
                Name = @"Urlop wychowawczy",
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
            // Together with NN, the only absence type whose ToWorkTime is false. It still sets
            // Holiday.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 24,
                Code = "UB",
                Name = @"Urlop bezpłatny",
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
            // The last type with Holiday true.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 25,
                Code = "UO",
                Name = @"Urlop okolicznościowy",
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
            // The final entry, id 33. It counts toward work time but does not set Holiday.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 33,
                Code = "CH",
                Name = @"Zwolnienie chorobowe",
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
        /// Rebuilds every input field: the date range, the employee with a one-day calendar, the
        /// catalogue via setupAttendanceTypes, three events, and empty holiday, absence and pair
        /// lists. Each call creates new objects, which is what lets tests on the shared fixture run
        /// in any order.
        /// </summary>
        private void SetupEmployee()
        {
            // Both bounds hold the same midnight. The calculation range gets its width in
            // SetupTest, not here.
            _fromDateTime = new DateTime(2015, 1, 2, 0, 0, 0);
           
            _toDateTime = new DateTime(2015, 1, 2, 0, 0, 0);

            // The calendar starts with an empty day list. The only shift day is added after its
            // constraints are attached.
            _employee = new TaEmployee
            { 
                EmployeeId = 5,
                EmployeeTaid = "006",
                LastName = "Chambless",
                FirstName = "Rudi",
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

            // The only calendar day: a fixed 06:00–14:00 shift with an 8-hour norm, inside a day
            // window from 04:00 to 19:00. Against the events, the 06:05:00 entry and the 14:20:40
            // exit span 8 h 15 min 40 s. The tests expect 8 h 15 min total and 8 h work. The night
            // window of 22:00–06:00 ends before 06:05, which matches the expected zero night time.
            TaCalendarWorkDayDef apcState = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 1, 2, 0, 0, 0),
                DayDefinitionId = 1621,
                Code = "Z1",
                Name = @"Zmiana 06:00 - 14:00",
                ColorCode = -989556,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 4, 0, 0),
                DayDefEnd = new DateTime(2000, 1, 1, 19, 0, 0),
                StartWork = new DateTime(2000, 1, 1, 6, 0, 0),
                EndWork = new DateTime(2000, 1, 1, 14, 0, 0),
                TimeForExit = 0,
                LaterExitTime = new DateTime(2000, 1, 1, 19, 0, 0),
                EarlierEntryTime = new DateTime(2000, 1, 1, 4, 0, 0),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8,0,0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2015, 1, 2, 0, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 4, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 1, 2, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // Caps PR at 8 hours with Trim set. That 8 h is what the work-time and PR tests
            // expect, even though the exit comes 20 min 40 s after EndWork.
            apcState.ListNormativeMaxConstraints.Add(new TaConstraint
            {
                AttendancePeriod = new TaAttendancePeriod
                {
                    AttendanceTypeId = 1,
                    Code = "PR",
                    Name = @"Praca",
                    ShortName = "",
                    Color = -4207141,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 1,
                    PredefinedCode = "PR",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                TimeValue = new TimeSpan(8, 0, 0),
                ActualValue = null,
                Trim = true
            });

            // The minimum side for PR is zero with Trim set, so it asks for no least amount of
            // work. It builds its own separate PR object, the same way as the maximum above.
            apcState.ListNormativeMinConstraints.Add(new TaConstraint
            {
                AttendancePeriod = new TaAttendancePeriod
                {
                    AttendanceTypeId = 1,
                    Code = "PR",
                    Name = @"Praca",
                    ShortName = "",
                    Color = -4207141,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 1,
                    PredefinedCode = "PR",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                TimeValue = new TimeSpan(0, 0, 0),
                ActualValue = null,
                Trim = true
            });

            // Adds the only day to the calendar. The day before and the day after inside the work
            // window have no calendar entry.
            _employee.Calendar.CalendarDays.Add(apcState);

            // The catalogue is built before the events. The events carry their own event types and
            // do not reference these objects; they line up only through matching codes.
            setupAttendanceTypes();

            // Events are added out of time order: the entry at 05:51:30, then the exit at
            // 14:20:40, then the entry at 06:05:00.
            _events = new List<TaEvent>();

            // The earliest entry is flagged IsDeleted. Counting it instead of 06:05 would give 8 h
            // 29 min 10 s up to the exit, not the 8 h 15 min total the test expects.
            _events.Add(new TaEvent
            {
                EventID = 3,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 1,
                    Name = @"Wejście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 2, 5, 51, 30),
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                },
                IsDeleted = true
            });

            // The only exit, code 16 like PP, at 14:20:40, which is 20 min 40 s after EndWork. The
            // earlier-exits test expects zero.
            _events.Add(new TaEvent
            {
                EventID = 25,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 2,
                    Name = @"Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 2, 14, 20, 40),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });

            // The entry that the expected totals fit: 06:05:00, five minutes after StartWork. That
            // equals BeginWorkMargin, and the delay test expects zero.
            _events.Add(new TaEvent
            {
                EventID = 693,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 1,
                    Name = @"Wejście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 2, 6, 5, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });

            // Empty lists rather than null, so the period receives no absences, holidays or type
            // pairs. The expected zero Sunday-and-holiday time goes with the empty holiday list.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();            
        }

        /// <summary>
        /// Expects 8 h of computed work. The shift norm and the PR maximum are both 8 h, while the
        /// raw span from 06:05:00 to 14:20:40 is longer.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_02_2015_01_02IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            // CalculateWorkResults must run before WorkHistory, so the history read next reflects
            // this test's work period and not an earlier test's.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var calcWorkTime = workHistory.GetCalcTimePeriod();
            Assert.AreEqual( new TimeSpan(8,0,0), calcWorkTime);
        }

        /// <summary>
        /// GetTimePeriod is expected to give 8 h 15 min, the 06:05:00 to 14:20:40 presence without
        /// its final 40 seconds. GetCalcTimePeriod on the same data is expected to give 8 h.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_02_2015_01_02IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var calcTotalTime = workHistory.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 15,0), calcTotalTime);
        }

        /// <summary>
        /// Sums only time under code PR. The expected 8 h equals both the full computed work time
        /// and the PR maximum constraint.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_02_2015_01_02IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var workTimeAttendance = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(8, 0, 0), workTimeAttendance);
        }

        /// <summary>
        /// The night window is 22:00 to 06:00 and presence starts at 06:05, so none of it overlaps.
        /// The test expects zero.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_02_2015_01_02IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var nightTime = workHistory.GetNightTime();
            Assert.AreEqual(new TimeSpan(0, 0, 0), nightTime);
        }

        /// <summary>
        /// Expects zero overtime although presence exceeds the 8 h norm by 15 min. OvertimeCalcType
        /// is 0 and the day defines no overtime intervals.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_02_2015_01_02IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var overtimeAttendanceSum = workHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 0, 0), overtimeAttendanceSum);
        }

        /// <summary>
        /// The N1 to N5 tests are identical apart from the code passed to
        /// GetAttendanceSumCalcTimePeriod. Each expects zero, in line with the zero overtime sum.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_02_2015_01_02IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var overN1 = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), overN1);
        }

        /// <summary>
        /// Same check as N1, for code N2.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_02_2015_01_02IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var overN2 = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), overN2);
        }

        /// <summary>
        /// Same check as N1, for code N3.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_02_2015_01_02IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var overN3 = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), overN3);
        }

        /// <summary>
        /// Same check as N1, for code N4.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_02_2015_01_02IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var overN4 = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), overN4);
        }

        /// <summary>
        /// Same check as N1, for code N5, the last overtime type.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_02_2015_01_02IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var overN5 = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), overN5);
        }

        /// <summary>
        /// Expects zero, with the holiday list empty. SunAndHolidayCountBegin is set to 05:00 on
        /// the shift day.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_02_2015_01_02IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var sunAndHolidays = workHistory.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), sunAndHolidays);        
        }

        /// <summary>
        /// Expects no delay for the entry at 06:05, five minutes after StartWork, with
        /// BeginWorkMargin set to 5 and precision rounding disabled.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_02_2015_01_02IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var delaysSpan = workHistory.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), delaysSpan);
        }

        /// <summary>
        /// Expects zero because the exit at 14:20:40 comes after EndWork at 14:00, not before it.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_02_2015_01_02IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var earlierExitsSpan = workHistory.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), earlierExitsSpan);
        }
    }
}
