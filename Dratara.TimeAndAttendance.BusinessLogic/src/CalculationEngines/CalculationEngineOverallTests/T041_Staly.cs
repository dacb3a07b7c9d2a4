/*
 * Builds one employee's attendance scenario for a single fixed-shift work day and checks the
 * calculation engine's totals against it. SetupEmployee fills the fixture's fields with the
 * employee, the calendar day, a catalogue of attendance types and the clock events. SetupTest then
 * wraps those fields into a TaWorkPeriod stretched by one day on each side. Each test runs
 * SetupEmployee, SetupTest, CalculateWorkResults and WorkHistory in that order, using the engine
 * made in the constructor. It then asserts one figure: work time, total time, overtime per code,
 * night time, delays or earlier exits.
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
    /// By default NUnit creates one instance of this fixture and runs every test on it, so
    /// CalculationEngine and WorkPeriod persist from one test to the next; each test therefore
    /// rebuilds all scenario data itself before calculating.
    /// </summary>
    [TestFixture]
    public class T041_Staly
    {
        /// <summary>
        /// Engine under test; the tests call CalculateWorkResults and then WorkHistory on it, in
        /// that order, so every history read follows a calculation on freshly rebuilt data.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Input handed to the engine, replaced by SetupTest in every test and built from the
        /// fields below, so it only holds this scenario after SetupEmployee has run.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// The single employee of the scenario; the same object is the WorkPeriod's Employee and
        /// the AnEmployee of every event, so it must exist before the events are created.
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// SetupEmployee sets both bounds to the same midnight; SetupTest widens them by a day each
        /// way, so the period given to the engine runs from midnight the day before to midnight the
        /// day after, 48 hours in total.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;

        /// <summary>
        /// SetupTest hands these lists to WorkPeriod; absences, holidays and type pairs are created
        /// empty in SetupEmployee, so this scenario has no leave, no holidays and no type pairs.
        /// </summary>
        private List<TaHoliday> _holidays; //lista dni wolnych
        private List<TaEvent> _events; //lista zdarzen
        private List<TAAbsence> _absences; //lista nieobecności
        private List<TaAttendancePeriod> _attendancetypes; //lista obecności
        private List<TaAttendanceTypesPair> _attendanceTypesPairs; //lista par obecnosci

        /// <summary>
        /// Creates the concrete engine once per fixture instance; nothing else in the fixture
        /// assigns CalculationEngine, so changing the engine under test means changing only this
        /// line.
        /// </summary>
        public T041_Staly()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Rebuilds WorkPeriod from the fields SetupEmployee filled, so it must run after
        /// SetupEmployee: called first, _fromDateTime would still be DateTime.MinValue and
        /// AddDays(-1) would throw ArgumentOutOfRangeException. The widened window keeps every
        /// event of the test day, from 05:54:20 to 17:02, well inside the period.
        /// </summary>
        private void SetupTest()
        {
            // Drops any period left by an earlier test on this shared fixture instance before the
            // new one is built.
            if (WorkPeriod != null)
                WorkPeriod = null;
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
        /// Performs the same two setup steps, in the same order, that each test runs inline,
        /// leaving WorkPeriod ready for CalculateWorkResults.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Fills a catalogue of 33 attendance types with ids 1 to 33, each used once but not in id
        /// order. Period types come first, then the overtime types N1 to N5, then the day-based
        /// absence types. Period and overtime entries carry a BeginEventId and BeginEventCode. In
        /// this scenario only PR, WS, PP and WSZ have values equal to the EventTypeId and EventCode
        /// of a clock event; the other entries complete the catalogue.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on each call, so running SetupEmployee again replaces the catalogue
            // instead of appending a second copy of every type.
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR counts toward work time and has event id 1 and code 0, the values of both entry
            // events at 05:54:20 and 13:24; the PR test expects 6:59, which equals 06:00 to 12:23
            // (6:23) plus 13:24 to 14:00 (0:36).
            _attendancetypes.Add(new TaAttendancePeriod//Praca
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
            // PP does not count toward work time; its event id 2 and code 16 equal those of the
            // final exit at 17:02, the last event of the day.
            _attendancetypes.Add(new TaAttendancePeriod//Poza praca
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
            // WS counts toward work time; its id 3 and code 17 equal those of the exit at 12:23.
            // The 12:23 to 13:24 gap is 1:01, and PR 6:59 plus WS 1:01 plus N5 3:02 gives the
            // 11:02 the work-time test expects.
            _attendancetypes.Add(new TaAttendancePeriod//Wyjscie sluzbowe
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
            // SN, PO and US2 are the only entries flagged IsBreak, and of these only PO has
            // ToWorkTime false; none of their event codes 18, 19 or 102 occur among this
            // scenario's events.
            _attendancetypes.Add(new TaAttendancePeriod//Sniadanie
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
            _attendancetypes.Add(new TaAttendancePeriod//Przerwa obiadowa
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
            // ZP is one of the three period types with ToWorkTime false, together with PP and PO;
            // no event in this scenario carries its code 25.
            _attendancetypes.Add(new TaAttendancePeriod//Zwolnienie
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
            _attendancetypes.Add(new TaAttendancePeriod//Dyzur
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
            // WSZ's BeginEventId 18 and BeginEventCode 150 equal those of the event at 14:21:20,
            // which is marked IsDeleted; the expected shares PR 6:59, WS 1:01 and N5 3:02 already
            // add up to the full 11:02 of work time.
            _attendancetypes.Add(new TaAttendancePeriod//WSZ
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
            _attendancetypes.Add(new TaAttendancePeriod//US1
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
            _attendancetypes.Add(new TaAttendancePeriod//US2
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
            _attendancetypes.Add(new TaAttendancePeriod//US3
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
            _attendancetypes.Add(new TaAttendancePeriod//US4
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
            _attendancetypes.Add(new TaAttendancePeriod//US5 Przerwa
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
            // Ids 31 and 32 sit before the overtime types 26 to 30, so an entry's position in the
            // list says nothing about its id.
            _attendancetypes.Add(new TaAttendancePeriod//Prznerwa papierosa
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
            _attendancetypes.Add(new TaAttendancePeriod//Krótka przerwa kawowa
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

            // The five entries with AttendanceType Overtime; the tests query each by code, and
            // because the day's only overtime interval is typed N5, N1 to N4 are expected to be
            // zero.
            _attendancetypes.Add(new TaAttendancePeriod//N1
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
            _attendancetypes.Add(new TaAttendancePeriod//N2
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
            _attendancetypes.Add(new TaAttendancePeriod//N3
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
            _attendancetypes.Add(new TaAttendancePeriod//N4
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
            // Id 30 and code N5 are the values given to the attendance type on the calendar day's
            // 14:00 to 18:00 overtime interval, the one overtime code the tests expect to be
            // non-zero (3:02).
            _attendancetypes.Add(new TaAttendancePeriod//N5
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

            // From here on the entries are day-based absences: PeriodType Day, AttendanceType
            // Absence and -1 for both event fields, a value no event in this scenario carries;
            // _absences is empty, so the scenario supplies no absence records for them.
            _attendancetypes.Add(new TaAttendancePeriod//dni
            {
                AttendanceTypeId = 14,
                Code = "NN",
                Name = "Nieobecność nieusprawiedliwiona",
                ShortName = "",
                Color = unchecked((int)0xFF000000),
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
            _attendancetypes.Add(new TaAttendancePeriod//NU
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
            _attendancetypes.Add(new TaAttendancePeriod//DE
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
            // Holiday is true for ONC, UW, UWZ, UM, UT, UWY, UB and UO and false for the other day
            // types; NN and UB are the only day types with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod//ONC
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
            _attendancetypes.Add(new TaAttendancePeriod//KR
            {
                AttendanceTypeId = 18,
                Code = "KR",
                Name = "Krwiodastwo",
                ShortName = "",
                Color = unchecked((int)0xFF000000),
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
            _attendancetypes.Add(new TaAttendancePeriod//UW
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
            _attendancetypes.Add(new TaAttendancePeriod//UWZ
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
            _attendancetypes.Add(new TaAttendancePeriod//UM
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
            _attendancetypes.Add(new TaAttendancePeriod//UT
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
            _attendancetypes.Add(new TaAttendancePeriod//UWY
            {
                AttendanceTypeId = 23,
                Code = "UWY",
                Name = "Urlop wychowawczy",
                ShortName = "",
                Color =  unchecked((int)0xFF2F4F4F),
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
            _attendancetypes.Add(new TaAttendancePeriod//UB
            {
                AttendanceTypeId = 24,
                Code = "UB",
                Name = "Urlop bezpłatny",
                ShortName = "",
                Color = unchecked((int)0xFF00FA9A),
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
            _attendancetypes.Add(new TaAttendancePeriod//UO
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
            // CH brings the catalogue to its 33rd type; it has ToWorkTime true and Holiday false,
            // the same flags as NU, DE and KR.
            _attendancetypes.Add(new TaAttendancePeriod
            {  //chorobowe
                AttendanceTypeId = 33,
                Code = "CH",
                Name = "Zwolnienie chorobowe",
                ShortName = "",
                Color = unchecked((int)0xFFB22222),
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
        /// Builds the whole scenario in a fixed order: dates and employee, then the single calendar
        /// day with its overtime interval, then the catalogue via setupAttendanceTypes, then the
        /// events that reference _employee, and last the empty absence, holiday and pair lists.
        /// Every field gets a new object, so repeated calls start from the same state instead of
        /// adding to the previous one.
        /// </summary>
        private void SetupEmployee()
        {
            // Same value for both bounds because the scenario covers one day; SetupTest adds the
            // margin on each side.
            _fromDateTime = new DateTime(2015, 1, 14);
            _toDateTime = new DateTime(2015, 1, 14);
            // The calendar starts with an empty CalendarDays list; the one day definition is added
            // to it after being built below.
            _employee = new TaEmployee
            {
                EmployeeId = 15,
                EmployeeTaid = "100",
                LastName = "Testowy",
                FirstName = "Jan",
                Calendar = new TaCalendar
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
            
            //Prepare calendar work days====================


            var tacwdf_data_00 = new TaCalendarWorkDayDef {
                WorkDayDate = new DateTime(2015, 1, 14),
                DayDefinitionId = 10,
                Code = "RZ1",
                Name = "Zmiana pierwsza",
                ColorCode = unchecked((int)0xFF228B22),
                WorkDayType =  TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 4, 0, 0),
                DayDefEnd =  new DateTime(2000, 1, 1, 18, 0, 0),
                StartWork = new DateTime(2000, 1, 1, 6, 0, 0),
                EndWork =  new DateTime(2000, 1, 1, 14, 0, 0),
                TimeForExit = 0,
                LaterExitTime = new DateTime(2000, 1, 1, 18, 0, 0),
                EarlierEntryTime = DateTime.MinValue ,
                OvertimeCalcType = TaOvertimeCalcType.CalculateAllOvertimesAsSet,
                WorkHoursNorm = new TimeSpan(8,0,0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd =  new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2015, 1, 14),
                BegEndWorkHour = new DateTime(2000, 1, 1, 4, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime( 2015, 1, 14, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // The only overtime interval runs from EndWork at 14:00 to 18:00, the same hour as
            // LaterExitTime and DayDefEnd; the exit at 17:02 falls inside it, and 14:00 to 17:02
            // is the 3:02 the overtime and N5 tests expect. Its AttendanceType is a separate
            // object from the N5 catalogue entry, with the same id, code and name but no
            // BeginEventCode, IsBreak or AttendanceType set.
            tacwdf_data_00.Overtimes.Add(new TaAttendanceInterval(){
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2015, 1, 14, 14, 0, 0),
                EndInterval =  new DateTime(2015, 1, 14, 18, 0, 0),
                AttendanceType = new TaAttendancePeriod{
                    AttendanceTypeId = 30,
                    Code = "N5",
                    Name = "Nadgodziny 5",
                    ShortName = "",
                    Color = -5526613,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 10,
                    PredefinedCode = "N5",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance =false
                },
                Trim = false
            });
            // StartWork 06:00 and EndWork 14:00 span exactly the 8-hour WorkHoursNorm, and
            // NightTimeBegin 22:00 lies after NightTimeEnd 06:00, so the night window wraps past
            // midnight. The time-of-day fields carry a date part other than the test day, while
            // WorkDayDate, the overtime interval and SunAndHolidayCountBegin use the test day
            // itself. Precision values 30 and 15 are set while both precision flags are false.
            _employee.Calendar.CalendarDays.Add(tacwdf_data_00);

            //Created all TypeOfAttendance====================
            setupAttendanceTypes();

            #region EventTest
            // Five events, listed out of time order (05:54:20, 14:21:20, 12:23, 17:02, 13:24);
            // each event's EventTypeId and EventCode equal the BeginEventId and BeginEventCode of
            // one catalogue type, pairing it with that type by value.
            _events = new List<TaEvent>();
            // Entry at 05:54:20, after DayDefBegin 04:00 and before StartWork 06:00; from here to
            // the final exit at 17:02 is 11:07:40, while the total-time test expects 11:08.
            _events.Add(new TaEvent
            {
                EventID = 225,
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
                EventDate = new DateTime(2015, 1, 14, 5, 54, 20),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });

            // The only event marked IsDeleted; it carries the WSZ type at 14:21:20, inside the
            // 14:00 to 18:00 overtime interval.
            _events.Add(new TaEvent
            {
                EventID = 246,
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
                EventDate = new DateTime(2015, 1, 14, 14, 21, 20),
                IsDeleted = true,
                TaType = new TaEventType
                {
                    EventTypeId = 18,
                    EventCode = 150,
                    EventName = "Wyjście służbowe z automatycznym zamknięciem",
                    Predefined = true
                }
            });
            // Business exit at 12:23; with the return at 13:24 it bounds the 1:01 WS interval and
            // splits PR time into 6:23 before it and 0:36 after it, up to 14:00.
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
                EventDate = new DateTime(2015, 1, 14, 12, 23, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 3,
                    EventCode = 17,
                    EventName = "Wyjście służbowe",
                    Predefined = true
                }
            });
            // Final exit at 17:02, 58 minutes before the 18:00 end of the overtime interval and
            // LaterExitTime, and well after EndWork 14:00.
            _events.Add(new TaEvent
            {
                EventID = 690,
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
                EventDate = new DateTime(2015, 1, 14, 17, 2, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            // Return entry at 13:24 through control point 1, with the same control point and event
            // type as the first entry of the day.
            _events.Add(new TaEvent
            {
                EventID = 692,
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
                EventDate = new DateTime(2015, 1, 14, 13, 24, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });
            #endregion

            // Absences, holidays and type pairs are all empty, so the day is a plain working day
            // with no leave and no holiday entries.
            _absences = new List<TAAbsence>();

            _holidays = new List<TaHoliday>();

            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Expects 11:02 of calculated work time: the span from StartWork 06:00 to the 17:02 exit,
        /// and also the sum PR 6:59 + WS 1:01 + N5 3:02; it is 6 minutes less than the 11:08
        /// expected by the total-time test.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsWorkTimeOK()
        {
            // Order matters: SetupEmployee rebuilds every field, SetupTest wraps them into
            // WorkPeriod, and only then is the calculation run and its history read.
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var whist = CalculationEngine.WorkHistory();
            var wtcp = whist.GetCalcTimePeriod();
            // TimeSpan equality is exact to the tick, so the engine's result must be whole minutes
            // here; 11:02:30 would fail.
            Assert.AreEqual(new TimeSpan(11, 02, 00), wtcp);

        }

        /// <summary>
        /// Expects 11:08 from GetTimePeriod; the raw span from 05:54:20 to 17:02 is 11:07:40, and
        /// set against the 11:02 of the work-time test it shows the two getters measure different
        /// spans.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var whist = CalculationEngine.WorkHistory();
            var wtp = whist.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(11, 8, 0), wtp);

        }

        /// <summary>
        /// Expects 6:59 for PR: 06:00 to 12:23 is 6:23 and 13:24 to 14:00 is 0:36, leaving out the
        /// 1:01 WS gap and the 3:02 after EndWork.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var whist = CalculationEngine.WorkHistory();
            var attw = whist.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(6, 59, 00), attw);
        }

        /// <summary>
        /// Expects zero night time against the day definition's 22:00 to 06:00 window.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var whist = CalculationEngine.WorkHistory();
            var nightt = whist.GetNightTime();
            Assert.AreEqual(new TimeSpan(00, 00, 00), nightt);
        }
        /// <summary>
        /// Expects 3:02 of overtime, 14:00 to 17:02, all inside the single N5 interval, so it
        /// equals the N5 figure checked below.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var whist = CalculationEngine.WorkHistory();
            var overtime = whist.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(3, 02, 00), overtime);
        }

        /// <summary>
        /// N1 to N4 each expect zero: the calendar day's only overtime interval is typed N5, so
        /// none of the overtime is entered under these codes.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var whist = CalculationEngine.WorkHistory();
            var overtime = whist.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(00, 00, 00), overtime);
        }

        /// <summary>
        /// Zero for N2, with no N2 interval in the day definition.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var whist = CalculationEngine.WorkHistory();
            var overtime = whist.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(00, 00, 00), overtime);
        }

        /// <summary>
        /// Zero for N3, for the same reason as N1 and N2.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var whist = CalculationEngine.WorkHistory();
            var overtime = whist.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(00,00, 00), overtime);
        }

        /// <summary>
        /// Zero for N4, completing the check that all overtime lands under N5.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var whist = CalculationEngine.WorkHistory();
            var overtime = whist.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(00, 00, 00), overtime);
        }

        /// <summary>
        /// Expects 3:02 for N5, the same value as the overall overtime sum, since this is the only
        /// overtime code on the day.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var whist = CalculationEngine.WorkHistory();
            var overtime = whist.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(3, 02, 00), overtime);
        }
        /// <summary>
        /// Expects zero: _holidays is empty and the day is a WorkDay, although
        /// SunAndHolidayCountBegin is set to 05:00 of the test day.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var whist = CalculationEngine.WorkHistory();
            var sunh = whist.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), sunh);
        }
        /// <summary>
        /// Expects zero delay: the first entry at 05:54:20 comes before StartWork 06:00, with both
        /// precision flags off.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var whist = CalculationEngine.WorkHistory();
            var delays = whist.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), delays);
        }
        /// <summary>
        /// Expects zero earlier exits: the last exit at 17:02 is after EndWork 14:00, and the 12:23
        /// business exit is followed by a return at 13:24.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var whist = CalculationEngine.WorkHistory();
            var earlexits = whist.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), earlexits);
        }
    }
}
