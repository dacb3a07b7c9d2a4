/*
 * Runs the RmDrataraTaCalculationEngine over one fixed working day and checks the sums it reports:
 * calculated work time, total presence, time under the PR type, night time, total overtime and
 * overtime per N1 to N5 type, Sunday-and-holiday time, delays and earlier exits. SetupEmployee
 * fills the fixture fields with the employee, a single calendar day with a 6:00 to 14:00 shift and
 * an 8 hour norm, the attendance type catalogue and four reader events. SetupTest then wraps those
 * fields into a TaWorkPeriod that starts one day before and ends one day after the tested day.
 * Each test calls that pair in that order, runs CalculateWorkResults on the period and reads the
 * outcome through WorkHistory().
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
    /// Every test rebuilds its data and asserts a single figure, so a failure points at the one sum
    /// that moved. The scenario has presence from 5:54:20 to 17:02, a business exit at 12:23 and
    /// one event flagged deleted.
    /// </summary>
    [TestFixture]
    public class T038_Staly
    {
        //No overtime
        
        private TaEmployee _employee;
        /// <summary>
        /// Both date fields hold midnight of the tested day once SetupEmployee has run; SetupTest
        /// reads them, so they must be set before it is called.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        /// <summary>
        /// Left empty by SetupEmployee, so the zero Sunday-and-holiday expectation is traced with
        /// no holiday entries at all.
        /// </summary>
        private List<TaHoliday> _holidays;

        /// <summary>
        /// The EventCode values of the four events here are 0, 150, 17 and 16, which match the
        /// BeginEventCode of the PR, WSZ, WS and PP attendance types.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Stays an empty list, so none of the Day-type absence codes in the catalogue is used by
        /// any record of this scenario.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// The full attendance type catalogue filled by setupAttendanceTypes; the codes the tests
        /// query, PR and N1 to N5, are all defined in it.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Created empty in SetupEmployee; no attendance type pair takes part in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Created once in the constructor and shared by all tests run on this fixture instance;
        /// each test reads WorkHistory() only after its own CalculateWorkResults call.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Replaced with a new instance on every SetupTest call and handed as the only argument to
        /// CalculateWorkResults.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        public T038_Staly()
        {
            // Every expectation in this fixture is checked against this implementation; assigning
            // another ICalculationEngine reruns the same figures against it.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Copies the fixture fields into a fresh TaWorkPeriod. It has to run after SetupEmployee:
        /// called first, _fromDateTime is still DateTime.MinValue and AddDays(-1) on it throws
        /// ArgumentOutOfRangeException, and the lists would still be null.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }

            // With both fields at midnight of the tested day, FromDateTime becomes midnight of the
            // previous day and ToDateTime midnight of the next day, a 48 hour window that contains
            // the whole 5:54:20 to 17:02 presence. The period holds references to the fixture's
            // lists, and since SetupEmployee creates new lists on each call, no two tests share
            // them.
            WorkPeriod = new TaWorkPeriod()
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
        /// Runs the two setup steps in the order SetupTest needs; the tests below call
        /// SetupEmployee and SetupTest themselves rather than this method.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }
    

        /// <summary>
        /// Builds the catalogue of attendance types. Period-type entries carry the BeginEventId and
        /// BeginEventCode of the event type that opens them, while the Day-type entries from NN to
        /// CH use -1 for both and are marked AdditionalsType.Absence. ToLeaveAllowance is false for
        /// every entry. AttendanceTypeId values do not follow list order: 31 and 32 come before 26
        /// to 30, and 33 comes last.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on each call, so running the setup again replaces the catalogue instead
            // of adding duplicate codes.
            _attendancetypes = new List<TaAttendancePeriod>();

            // PR opens on event code 0, the code of the 5:54:20 entry event, and counts toward
            // work time; the PR test expects 6:23 under this code, which is 6:00 to 12:23.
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

            // PP opens on event code 16, the code of the 17:02 exit event, and unlike PR and WS
            // has ToWorkTime false.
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

            // WS opens on code 17, carried by the 12:23 event, and has ToWorkTime true; PR from
            // 6:00 to 12:23 (6:23) plus WS from 12:23 to the 14:00 EndWork (1:37) gives the 8:00
            // of work time the first test expects.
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

            // One of three entries with IsBreak true, the others being PO and US2; SN and US2
            // still have ToWorkTime true, PO does not.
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

            // A break entry that is also outside work time: IsBreak true and ToWorkTime false.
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

            // BeginEventId 11 departs from the pattern of PR to PO, where AttendanceTypeId and
            // BeginEventId are equal; ToWorkTime is false here.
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

            // WSZ opens on code 150, the code of event 246, which is the one event flagged
            // IsDeleted in this scenario.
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

            // US1 to US5 use BeginEventCode 101 to 105 and all count toward work time; of the
            // five, only US2 is marked as a break.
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

            // PNP and P15 both count toward work time and neither is marked as a break.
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

            // N1 to N5 are the only entries with AdditionalsType.Overtime, opening on codes 20 to
            // 24; each is queried by its own test and expected to sum to zero.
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

            // From here on every entry is Day-type with -1 begin ids; NN and UB are the only two
            // of them with ToWorkTime false.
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

            // Holiday is true for ONC and for the leave types UW through UO, and false for NN, NU,
            // DE, KR and CH.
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

            // UB is the only entry with Holiday true and ToWorkTime false; every other Holiday
            // entry counts toward work time.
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

            // Added last, with AttendanceTypeId 33 following ids 14 to 25 of the other Day-type
            // entries.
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
        /// Resets every input of the scenario: the two dates, the employee and its one-day
        /// calendar, the attendance catalogue, the four events and empty absence, holiday and pair
        /// lists. Each test calls it, so no test sees data left behind by another.
        /// </summary>
        private void SetupEmployee()
        {
            // Both bounds are midnight of the same day; SetupTest widens them by one day on each
            // side.
            _fromDateTime = new DateTime(2015, 1, 14, 0, 0, 0);
            _toDateTime = new DateTime(2015, 1, 14, 0, 0, 0);
            // The calendar starts with an empty day list; the single scheduled day is defined
            // below and added to it afterwards.
            _employee = new TaEmployee()
            {
                EmployeeId = 15,
                EmployeeTaid = "100",
                LastName = "Nowak",
                FirstName = "Adam",
                Calendar = new TaCalendar()
                {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 8,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // The one scheduled day: a fixed working time shift from 6:00 to 14:00 with an 8 hour
            // norm, inside a 4:00 to 18:00 day window that holds both the 5:54:20 entry and the
            // 17:02 exit. Time-of-day fields carry a common base date, while WorkDayDate,
            // BegFirstShiftDate and SunAndHolidayCountBegin use the tested day. The night window
            // runs from 22:00 past midnight to 6:00, and both precision flags are false.
            var calendarDay = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2015, 1, 14, 0, 0, 0),
                DayDefinitionId = 10,
                Code = "RZ1",
                Name = "Zmiana pierwsza",
                ColorCode = -14513374,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 4, 0, 0),
                DayDefEnd = new DateTime(2000, 1, 1, 18, 0, 0),
                StartWork = new DateTime(2000, 1, 1, 6, 0, 0),
                EndWork = new DateTime(2000, 1, 1, 14, 0, 0),
                TimeForExit = 0,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 1,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2015, 1, 14, 0, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 4, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 1, 14, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // This is the calendar's only day, so the previous and next days covered by the wider
            // work period have no schedule.
            _employee.Calendar.CalendarDays.Add(calendarDay);

            // Called from inside SetupEmployee, so each test starts from a freshly built
            // catalogue.
            setupAttendanceTypes();

            // Four events that are not in time order: the 14:21:20 event is listed between the
            // 5:54:20 entry and the 12:23 one.
            _events = new List<TaEvent>();
            // Entry at 5:54:20, 5 min 40 s before the 6:00 StartWork; its EventCode 0 matches PR.
            _events.Add(new TaEvent()
            {
                EventID = 225,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2015, 1, 14, 5, 54, 20),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });

            // Event 246 at 14:21:20 is flagged IsDeleted; the expected figures are traced from the
            // other three events, for example the 11:08 total runs from 5:54 to 17:02 with no WSZ
            // span starting at 14:21:20.
            _events.Add(new TaEvent()
            {
                EventID = 246,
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
                EventDate = new DateTime(2015, 1, 14, 14, 21, 20),
                IsDeleted = true,
                TaType = new TaEventType()
                {
                    EventTypeId = 18,
                    EventCode = 150,
                    EventName = "Wyjście służbowe z automatycznym zamknięciem",
                    Predefined = true
                }
            });

            // Business exit at 12:23 with code 17 (WS); 6:00 to 12:23 is the 6:23 the PR test
            // expects.
            _events.Add(new TaEvent()
            {
                EventID = 689,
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
                EventDate = new DateTime(2015, 1, 14, 12, 23, 0),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 3,
                    EventCode = 17,
                    EventName = "Wyjście służbowe",
                    Predefined = true
                }
            });

            // Final exit at 17:02 with code 16 (PP), 3 h 2 min after the 14:00 EndWork; the
            // overtime tests still expect zero for this day.
            _events.Add(new TaEvent()
            {
                EventID = 690,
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
                EventDate = new DateTime(2015, 1, 14, 17, 2, 0),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });

            // Absences, holidays and type pairs are created as empty lists, so SetupTest hands the
            // engine empty lists rather than null.
            _absences = new List<TAAbsence>();

            _holidays = new List<TaHoliday>();

            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Expects 8:00 of calculated work time, equal to both the WorkHoursNorm and the length of
        /// the 6:00 to 14:00 shift, even though presence lasts until 17:02.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsWorkTimeOK()
        {
            // SetupEmployee must come before SetupTest, which copies the fields it fills.
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // WorkHistory() is read only after CalculateWorkResults has run on this period, the
            // order every test in this fixture follows.
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan workTime = workHistory.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 0, 0), workTime);
        }

        /// <summary>
        /// Expects 11:08, which is 17:02 minus 5:54; measured to the second from 5:54:20 the gap
        /// would be 11:07:40.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan totalTime = workHistory.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(11, 08, 00), totalTime);
        }

        /// <summary>
        /// Expects 6:23 under PR, the span from the 6:00 StartWork to the 12:23 business exit.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan totalTime = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(06, 23, 00), totalTime);
        }

        /// <summary>
        /// Zero night time is expected although the 5:54:20 entry falls 5 min 40 s inside the 22:00
        /// to 6:00 night window.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan totalTime = workHistory.GetNightTime();
            Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
        }

        /// <summary>
        /// Expects zero total overtime despite presence reaching 17:02, past the 14:00 EndWork.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan totalTime = workHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
        }

        /// <summary>
        /// N1 opens on code 20, which none of the four events carries; expected zero, in line with
        /// the zero total checked above.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan totalTime = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
        }

        /// <summary>
        /// N2 opens on code 21, which none of the four events carries; expected zero.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan totalTime = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
        }

        /// <summary>
        /// N3 opens on code 22, which none of the four events carries; expected zero.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan totalTime = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
        }

        /// <summary>
        /// N4 opens on code 23, which none of the four events carries; expected zero.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan totalTime = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
        }

        /// <summary>
        /// Last of the per-type overtime checks; N5 opens on code 24, which none of the four events
        /// carries.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan totalTime = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
        }

        /// <summary>
        /// Zero is expected: the calendar day is TaWorkDayType.WorkDay and no holiday is listed,
        /// although presence passes the 5:00 SunAndHolidayCountBegin.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan totalTime = workHistory.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
        }

        /// <summary>
        /// Zero is expected: the 5:54:20 entry is before the 6:00 StartWork, and DelayAfterTime is
        /// DateTime.MinValue.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan totalTime = workHistory.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
        }

        /// <summary>
        /// Zero is expected: the 12:23 exit is a WS business exit counted as work time, and the
        /// final 17:02 exit comes after the 14:00 EndWork.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan totalTime = workHistory.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
        }
    }
}
