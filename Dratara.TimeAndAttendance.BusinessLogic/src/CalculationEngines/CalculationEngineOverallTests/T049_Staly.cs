/*
 * Builds one employee's overnight shift, with its clock events and attendance types, and checks
 * the totals that RmDrataraTaCalculationEngine produces for it. SetupEmployee fills the private
 * fields: the employee with a single calendar day, the attendance-type list (through
 * setupAttendanceTypes), four events, and empty absence, holiday and pair lists. SetupTest then
 * wraps those fields into a fresh TaWorkPeriod. Each test calls the two methods in that order,
 * passes WorkPeriod to CalculateWorkResults, and reads one total from the engine's WorkHistory.
 * The engine instance is shared, but the input data are rebuilt by every test.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit fixture with eleven tests, all on the same night-shift scenario. Each asserts one
    /// figure: work time, total time, PR time, night time, overtime overall and for N1 to N5,
    /// Sundays and holidays, delays, or earlier exits. The expected figures agree with each other.
    /// For example, PR 7:45 plus the 0:15 SN break plus the 0:33 of N1 overtime gives the 8:33 work
    /// time, so a change to the scenario data usually means revising several assertions together.
    /// </summary>
    [TestFixture]
    public class T049_Staly
    {
        /// <summary>
        /// Employee built by SetupEmployee. The same object is set as AnEmployee on every event and
        /// as Employee on the work period, so all the inputs refer to one person.
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// Midnight at the start of the shift's calendar day, set by SetupEmployee. SetupTest moves
        /// it one day earlier for the work period.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Midnight one day after _fromDateTime, set by SetupEmployee. SetupTest moves it one day
        /// later, so the work period runs from midnight on the 15th to midnight on the 18th.
        /// </summary>
        private DateTime _toDateTime;

        /// <summary>
        /// Left empty by SetupEmployee. The zero Sundays-and-holidays assertion is made with no
        /// holidays supplied.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events in the order they are added, including one marked IsDeleted. The list is
        /// passed to the engine through WorkPeriod.EventsList.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Left empty by SetupEmployee, so no day-type absence (NN, UW, CH and so on) is present in
        /// this scenario.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// All attendance types the engine can assign, filled by setupAttendanceTypes. Tests look
        /// up results by the Code values defined here, such as PR and N1 to N5.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left empty by SetupEmployee before being handed to the work period.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs; 

        /// <summary>
        /// Assigned once in the constructor. NUnit reuses a single fixture instance for the tests
        /// of a fixture by default, so this engine object serves every test. Each test therefore
        /// calls CalculateWorkResults itself before reading WorkHistory.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Input handed to CalculateWorkResults. SetupTest replaces it on every call, so it only
        /// reflects the field values present at that moment.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// The engine is fixed here, so every assertion below describes the behaviour of
        /// RmDrataraTaCalculationEngine.
        /// </summary>
        public T049_Staly()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Copies the current fields into a new TaWorkPeriod. It must run after SetupEmployee,
        /// because it reads _employee, the dates and the lists by reference. Calling it first would
        /// capture default dates and null lists, or the previous test's objects.
        /// </summary>
        private void SetupTest()
        {
            // Drops any period left by an earlier call before the replacement is assigned.
            if (WorkPeriod != null) WorkPeriod = null;
            // The window is widened by a day on each side: from 00:00 on the 15th to 00:00 on the
            // 18th. It therefore encloses the day definition's span from 19:00 on the 16th to
            // 10:00 on the 17th, and also the stray 06:04:40 exit on the 16th.
            WorkPeriod = new TaWorkPeriod
            {
                Employee = this._employee,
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
        /// Runs the same two setup steps that each test performs inline, in the order SetupTest
        /// requires.
        /// </summary>
        public void InitializaData()
        {
            // Populates every field that SetupTest reads.
            SetupEmployee();
            // Must follow SetupEmployee, so the period wraps the freshly built objects.
            SetupTest();
        }

        #region Inicjalizacja danych const

        /// <summary>
        /// Rebuilds _attendancetypes from scratch with 33 entries. The comment number above each
        /// entry is its list index, which matches AttendanceTypeId only for the first thirteen
        /// entries; later IDs run 31, 32, 26 to 30, 14 to 25, then 33. Period entries carry a
        /// BeginEventId and BeginEventCode that pair them with an event type. For instance, PR has
        /// 1 and 0, like the test's entry events, and PP has 2 and 16, like its exit events. Day
        /// entries use -1 for both, so no clock event corresponds to them. IsBreak is set for SN,
        /// PO and US2.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // dodanie okresow
            _attendancetypes = new List<TaAttendancePeriod>();
            // 0 ap_Obecnosc + pp_Praca + 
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Attendace
            });
            // 1 ap_Obecnosc + pp_Poza praca +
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
            // 2 ap_Obecnosc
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
            // 3 ap_Obecnosc + pp_Przerwa + 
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
                IsBreak=true,
                AttendanceType = AdditionalsType.Attendace
            });
            // 4 ap_Obecnosc + pp_Przerwa + 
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
                IsBreak=true,
                AttendanceType = AdditionalsType.Attendace
            });
            // 5 ap_Obecnosc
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Attendace
            });
            // 6 ap_Obecnosc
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Attendace
            });
            // 7 ap_Obecnosc + pp_Poza praca + 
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Attendace
            });
            // 8 ap_Obecnosc + pp_Poza praca + 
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Attendace
            });
            // 9 ap_Obecnosc + pp_Przerwa + 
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
                IsBreak=true,
                AttendanceType = AdditionalsType.Attendace
            });
            // 10 ap_Obecnosc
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Attendace
            });
            // 11 ap_Obecnosc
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Attendace
            });
            // 12 ap_Obecnosc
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Attendace
            });
            // 13 ap_Obecnosc + pp_Przerwa + 
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 31, // 13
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Attendace
            });
            // 14 ap_Obecnosc + pp_Przerwa + 
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 32, // 14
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Attendace
            });
            // 15 ap_Nadgodziny
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 26, // 15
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Overtime
            });
            // 16 ap_Nadgodziny
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 27, // 16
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Overtime
            });
            // 17 ap_Nadgodziny
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 28, // 17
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Overtime
            });
            // 18 ap_Nadgodziny
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 29, // 18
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Overtime
            });
            // 19 ap_Nadgodziny
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 30, // 19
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Overtime
            });
            // 20 ap_Nieobecnosc
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 14, // 20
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Absence
            });
            // 21 ap_Nieobecnosc
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 15, // 21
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Absence
            });
            // 22 ap_Nieobecnosc
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 16, // 22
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Absence
            });
            // 23 ap_Nieobecnosc
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 17, // 23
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Absence
            });
            // 24 ap_Nieobecnosc
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 18, // 24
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Absence
            });
            // 25 ap_Nieobecnosc
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 19, // 25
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Absence
            });
            // 26 ap_Nieobecnosc
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 20, // 26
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Absence
            });
            // 27 ap_Nieobecnosc
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 21, // 27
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Absence
            });
            // 28 ap_Nieobecnosc
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 22, // 28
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Absence
            });
            // 29 ap_Nieobecnosc
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 23, // 29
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Absence
            });
            // 30 ap_Nieobecnosc
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 24, // 30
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Absence
            });
            // 31 ap_Nieobecnosc
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 25, // 31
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Absence
            });
            // 32 ap_Nieobecnosc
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
                IsBreak=false,
                AttendanceType = AdditionalsType.Absence
            });

        }
        #endregion

        /// <summary>
        /// Builds all the scenario data. The calendar day Z3 is a fixed WorkDay from StartWork
        /// 22:00 on the 16th to EndWork 07:00 on the 17th, a 9-hour span equal to WorkHoursNorm.
        /// Its recognition window runs from DayDefBegin 19:00 to DayDefEnd 10:00. Night time spans
        /// 22:00 to 06:00, and both precision flags are off. Two breaks are attached: SN from 22:00
        /// to 22:15 with ToWorkTime true, and PO from 02:00 to 03:00 with ToWorkTime false. One N1
        /// overtime interval is added whose begin and end are the same instant. Every test's
        /// expected figures are derived from these values and the four events below.
        /// </summary>
        private void SetupEmployee()
        {
            // Start of the single day under test. It matches the calendar day's WorkDayDate and
            // BegFirstShiftDate.
            _fromDateTime = new DateTime(2015, 1, 16, 0, 0, 0);
            // Exactly one day after _fromDateTime. The shift's EndWork falls on this date, at
            // 07:00.
            _toDateTime = new DateTime(2015, 1, 17, 0, 0, 0);
            // kalendarz pracownika pracownika
            _employee = new TaEmployee
            {
                EmployeeId = 5,
                EmployeeTaid = "006",
                LastName = "Testowy",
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
                DismissDate = DateTime.MinValue,
            };
            // wyliczenie dnia agregatu
            var calendardaydef = new TaCalendarWorkDayDef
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
                LaterExitTime = new DateTime(2000, 1, 1, 10, 0, 0),
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 1,
                WorkHoursNorm = new TimeSpan(09, 00, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2015, 1, 16, 0, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 19, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 1, 16, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };

            // Nadgodziny  Typ N1
            calendardaydef.Overtimes.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2015, 1, 16, 8, 0, 0),
                EndInterval = new DateTime(2015, 1, 16, 8, 0, 0),
                AttendanceType =
                    new TaAttendancePeriod
                    {
                        AttendanceTypeId = 26, // 15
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
            // Przerwa na śniadanie Typ
            calendardaydef.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 16, 22, 0, 0),
                EndInterval = new DateTime(2015, 1, 16, 22, 15, 0),
                AttendanceType =
                    new TaAttendancePeriod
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
            // Przerwa na obiad Typ 1
            calendardaydef.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 16, 02, 0, 0),
                EndInterval = new DateTime(2015, 1, 16, 03, 0, 0),
                AttendanceType =
                    new TaAttendancePeriod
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
            // This is the only calendar day added, so the other days inside the widened work
            // period have no definition in the employee's calendar.
            _employee.Calendar.CalendarDays.Add(calendardaydef);
            // Called here so the types exist before SetupTest copies _attendancetypes. Each call
            // replaces the list rather than appending to it.
            setupAttendanceTypes();
            // A new list per call, so events never pile up across tests that share the fixture
            // instance.
            _events = new List<TaEvent>();
            // This exit at 06:04:40 on the 16th falls before DayDefBegin 19:00 of the only defined
            // day, although it lies inside the work period. The 9:43 total asserted later spans
            // only the night's entry to its final exit, so it includes no time tied to this event.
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
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 16, 06, 04, 40),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            // Entry at 21:50:30, about nine and a half minutes before StartWork 22:00. EventTypeId
            // 1 and EventCode 0 equal PR's BeginEventId and BeginEventCode. It is the only entry
            // event, and the zero-delay assertion relies on it coming before 22:00.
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
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 16, 21, 50, 30),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });
            // Exit at 06:00 on the 17th, flagged IsDeleted. If it ended the shift, work would stop
            // an hour before EndWork 07:00 and would also fail to match the 0:33 overtime. The
            // assertions (no earlier exits, 0:33 of N1) are consistent only with the shift ending
            // at the 07:33 exit instead.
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
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 17, 06, 00, 0),
                IsDeleted = true,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            // Final exit at 07:33, 33 minutes after EndWork 07:00 and before LaterExitTime 10:00.
            // Those 33 minutes are the overtime the N1 and overtime-sum tests expect.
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
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 17, 7, 33, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });
            // No absences, so only the clock events determine presence.
            _absences = new List<TAAbsence>();
            // No holidays are given. Together with the absence of any holiday in the data, this
            // underlies the zero Sundays-and-holidays expectation.
            _holidays = new List<TaHoliday>();
            // No attendance-type pairs are supplied, so the engine works from the calendar day,
            // the events and the attendance types alone.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Expects 8:33 of counted work time. The span from 22:00 to 07:33 is 9:33. Removing the
        /// one-hour PO break, whose ToWorkTime is false, leaves 8:33. The same total equals PR 7:45
        /// plus SN 0:15 plus N1 0:33. Time before StartWork (21:50 to 22:00) is not part of this
        /// figure.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsWorkTimeOK()
        {
            // Rebuilds the data so nothing from a previous test run on this shared fixture carries
            // over.
            SetupEmployee();
            // Must come after SetupEmployee; it captures the fields just built.
            SetupTest();
            //run the test
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // WorkHistory is read only after CalculateWorkResults has processed this WorkPeriod.
            var workhistory = CalculationEngine.WorkHistory();
            var result = workhistory.GetCalcTimePeriod();
            // 9:33 of attendance from start of work to final exit, minus the one-hour PO break,
            // gives 8:33.
            Assert.AreEqual(new TimeSpan(8, 33, 0), result);
        }

        
        /// <summary>
        /// Expects 9:43 of total presence. From 21:50:30 to 07:33 is 9:42:30. The asserted value
        /// equals the span counted from 21:50, so this test depends on how the engine treats the
        /// entry's seconds. The PO break is not subtracted here, unlike in the work-time figure.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsTotalTimeOK()
        {
            // Same fresh data as every other test.
            SetupEmployee();
            SetupTest();
            //run the test
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();
            var result = workhistory.GetTimePeriod();
            // 21:50 to 07:33 is 9 hours 43 minutes.
            Assert.AreEqual(new TimeSpan(9, 43, 0), result);
        }

        /// <summary>
        /// Expects 7:45 under code PR. From 22:00 to 07:33 is 9:33. Subtracting PO 1:00, SN 0:15
        /// and the 0:33 that goes to N1 gives 9:33 − 1:48 = 7:45, so the breaks and overtime are
        /// booked under their own codes rather than PR.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            //run the test
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();
            // The code passed here must match a Code value in _attendancetypes.
            var result = workhistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(7, 45, 0), result);
        }


        /// <summary>
        /// Expects 7:00 of night time. The night span 22:00 to 06:00 is 8 hours, and 8:00 minus the
        /// one-hour PO break inside it is 7:00. The 06:00 exit is deleted and so does not shorten
        /// this span.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            //run the test
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();
            var result = workhistory.GetNightTime();
            // The total equals the night span minus the excluded PO hour.
            Assert.AreEqual(new TimeSpan(7, 00, 0), result);
        }

        /// <summary>
        /// Expects 0:33 overall: 07:00 EndWork to the 07:33 exit. It equals the N1 figure, since N2
        /// to N5 are all zero.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            //run the test
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();
            var result = workhistory.GetOvertimesSum();
            // 07:33 − 07:00 = 0:33.
            Assert.AreEqual(new TimeSpan(0, 33, 0), result);
        }

        /// <summary>
        /// Expects all 0:33 of overtime under N1. N1 is the only overtime type attached to the
        /// calendar day's Overtimes list.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            //run the test
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();
            // Overtime results are looked up by the same Code string as in the attendance-type
            // list.
            var result = workhistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 33, 0), result);
        }
        /// <summary>
        /// Expects zero for N2. No N2 interval is attached to the calendar day, so none of the 0:33
        /// may land here.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            //run the test
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();
            // Zero is expected for a code that does exist in _attendancetypes but has no interval.
            var result = workhistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }
        /// <summary>
        /// Expects zero for N3, for the same reason as N2: only N1 appears in the day's Overtimes.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            //run the test
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();
            // The N3 lookup returns a zero TimeSpan rather than failing when nothing was booked.
            var result = workhistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }
        /// <summary>
        /// Expects zero for N4. Only N1 is attached to the day definition.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            //run the test
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();
            // Expects an empty N4 total.
            var result = workhistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }
        /// <summary>
        /// Expects zero for N5. Only N1 is attached to the day definition, so all overtime stays
        /// there.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            //run the test
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();
            // Expects an empty N5 total.
            var result = workhistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }

        /// <summary>
        /// Expects no Sunday or holiday time. The holiday list is empty and the day is a WorkDay,
        /// with SunAndHolidayCountBegin set to 05:00 on the 16th.
        /// </summary>
        [Test]

        public void RudiChambless2015_01_16_2015_01_17IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            //run the test
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();
            // Expects zero, consistent with no holidays being supplied.
            var result = workhistory.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }

        /// <summary>
        /// Expects no delay. The only entry, at 21:50:30, precedes StartWork 22:00, and
        /// BeginWorkPrecisionEnabled is false.
        /// </summary>
        [Test]

        public void RudiChambless2015_01_16_2015_01_17IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            //run the test
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();
            // Arrival is ten minutes early, so no lateness is expected.
            var result = workhistory.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }

        /// <summary>
        /// Expects no early exit. The last non-deleted exit, at 07:33, is after EndWork 07:00. This
        /// holds only if the deleted 06:00 exit is not used as the end of work.
        /// </summary>
        [Test]

        public void RudiChambless2015_01_16_2015_01_17IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            //run the test
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhistory = CalculationEngine.WorkHistory();
            // A zero result here also confirms that the deleted 06:00 exit did not end the shift.
            var result = workhistory.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }
    }
}
