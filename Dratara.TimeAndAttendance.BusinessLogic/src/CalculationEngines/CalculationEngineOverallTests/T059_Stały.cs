/*
 * Builds one fixed scenario for the attendance calculation engine and checks the totals it
 * reports. SetupEmployee fills the shared fields with one employee whose calendar holds a single
 * fixed-hours day on 2 January 2015 with two scheduled breaks. It also sets the full catalogue of
 * attendance, overtime and absence types, an entry punch at 06:54:30, an exit punch at 15:00:40,
 * and a leave absence on that day. SetupTest wraps those fields into a TaWorkPeriod, so it must
 * run second. Each test repeats both calls, runs CalculateWorkResults, reads WorkHistory and
 * asserts one total.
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
    /// NUnit by default reuses one instance of this fixture for all its tests, so the engine
    /// created in the constructor is shared. Each test therefore rebuilds every input list and the
    /// WorkPeriod itself instead of relying on state left by an earlier test.
    /// </summary>
    [TestFixture]
    public class T059_Stały
    {
        /// <summary>
        /// Employee under test. SetupEmployee replaces it on every call, and both punch events
        /// reference this same object.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the scenario, 2 Jan 2015 00:00. SetupTest moves it one day earlier, to 1 Jan
        /// 00:00, before handing it to the engine.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the scenario, set to the same instant as _fromDateTime. SetupTest moves it one
        /// day later, to 3 Jan 00:00, which leaves the whole 2 Jan work day inside the window.
        /// </summary>
        private DateTime _toDateTime;

        /// <summary>
        /// Public holidays passed to the engine. SetupEmployee sets it to an empty list, so this
        /// list marks no day as a holiday.
        /// </summary>
        private List<TaHoliday> _holidays;

        /// <summary>
        /// Data section
        /// </summary>
        private List<TaEvent> _events;

        /// <summary>
        /// Day-level absences. SetupEmployee puts one leave entry here, dated on the scenario's
        /// single work day.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance types. Punches link to entries through their numbers: the entry
        /// punch's EventTypeId 1 and EventCode 0 equal PR's BeginEventId and BeginEventCode, and
        /// the exit punch's 2 and 16 equal PP's.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Pairs of attendance types. SetupEmployee sets this to an empty list, so the period
        /// carries no pairs.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Engine under test. Every test calls CalculateWorkResults on it first and only then reads
        /// WorkHistory.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Input handed to the engine. SetupTest rebuilds it from the private fields each time a
        /// test runs.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Creates the concrete engine. The data fields stay unset until SetupEmployee runs.
        /// </summary>
        public T059_Stały()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Wraps the current fields into a fresh TaWorkPeriod. It reads _employee, both dates and
        /// every list, so SetupEmployee must run first. With unset fields the dates would be
        /// DateTime.MinValue, and AddDays(-1) would throw ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }
            // The window runs from one day before _fromDateTime to one day after _toDateTime. With
            // both set to 2 Jan 2015 00:00, that gives 1 Jan 00:00 to 3 Jan 00:00.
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
        /// Runs the two setup steps in the required order: scenario data first, then the work
        /// period built from it.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Fills _attendancetypes with the full type catalogue, replacing any earlier list. Period
        /// entries name the punch that opens them through BeginEventId and BeginEventCode. Day
        /// entries use -1 for both, so no punch opens them. AttendanceType separates plain
        /// attendance, the overtime entries N1 to N5, and absences. IDs are unique but are not
        /// added in order: 31 and 32 come before 26 to 30, and 33 comes last.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // Work attendance, opened by event type 1 with code 0, which is what the entry punch
            // below carries. It counts toward work time.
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
            // Out-of-work attendance, opened by event type 2 with code 16, which is what the exit
            // punch carries. Unlike PR, ToWorkTime is false.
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
            // Business exit type with BeginEventCode 17. Neither punch in this scenario carries
            // that code.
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
            // Breakfast type, flagged IsBreak and counted as work time. The first scheduled break
            // in the calendar day uses its ID 4.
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
            // Lunch type, flagged IsBreak with ToWorkTime false. It is the only IsBreak type in
            // the catalogue not counted as work time. The second scheduled break uses its ID 5.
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
            // Early departure type with BeginEventCode 25. Like PP, it is not counted as work
            // time.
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
            // On-duty type, opened by event id 12 with code 26 and counted as work time.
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
            // Business exit variant with its own event id 18 and code 150. It counts as work time.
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
            // User types US1 to US5 use event ids 13 to 17 and codes 101 to 105. All of them count
            // as work time.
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
            // The only user type flagged IsBreak; the other four user types keep it false.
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
            // Types 31 and 32 use event codes 36 and 37. Both count as work time and neither is
            // flagged IsBreak.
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
            // Overtime types N1 to N5 (IDs 26 to 30, event codes 20 to 24) are the entries marked
            // AdditionalsType.Overtime. The N tests below read their sums by Code.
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
            // Day-level absence types start here, with PeriodType Day and -1 for both event id and
            // code. NN and UB are the only absences with ToWorkTime false.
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
            // Among absences, Holiday is true for ONC, UW, UWZ, UM, UT, UWY, UB and UO. It stays
            // false for NN, NU, DE, KR and CH.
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
            // Leave type with ID 19 and Holiday true. The absence added in SetupEmployee points to
            // a separate object with the same ID and code but Holiday false.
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
            // Unpaid leave is the only entry with Holiday true and ToWorkTime false.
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
            // Sick leave carries the highest ID, 33, and is added last. Holiday stays false.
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
        /// Builds every input of the scenario and stores it in the fields, replacing whatever a
        /// previous test left there. It sets the dates, then the employee and calendar day with its
        /// breaks, then the type catalogue, then the punches, the absence, and the empty holiday
        /// and pair lists. SetupTest reads all of these afterwards.
        /// </summary>
        private void SetupEmployee()
        {
            // From and to are the same midnight, so the scenario covers one calendar day.
            // SetupTest adds the one-day margin on each side.
            _fromDateTime = new DateTime(2015, 1, 2, 0, 0, 0);
            _toDateTime = new DateTime(2015, 1, 2, 0, 0, 0);

            // The calendar starts with an empty CalendarDays list, and the single day is added
            // further down. Employment and dismissal dates are both DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 2,
                EmployeeTaid = "003",
                LastName = "Kowalski",
                FirstName = "Adam",
                Calendar =
                    new TaCalendar
                    {
                        CalendarId = 0,
                        CalendarName = "Kalendarz_001",
                        CalendarYear = 2015,
                        CalendarDays = new List<TaCalendarWorkDayDef>()
                    },
                Groupid = 2,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // Fixed-hours work day on 2 Jan 2015, scheduled 08:00–17:00. That span is 9 hours,
            // matching WorkHoursNorm, inside a day frame of 07:00–18:00. These clock times sit on
            // 1 Jan 2000, the zero-valued limits sit on 1 Jan 0001, and break intervals use the
            // real date 2 Jan 2015. Night time runs 22:00 to 06:00 across midnight. Both precision
            // flags are false, while the precision values are still set to 30 and 15.
            var atd = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2015, 1, 2, 0, 0, 0),
                DayDefinitionId = 2920,
                Code = "DR9",
                Name = "Dzień roboczy 8-17 ",
                ColorCode = -10185235,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000,1,1,7,0,0),
                DayDefEnd = new DateTime(2000, 1, 1, 18, 0, 0),
                StartWork = new DateTime(2000, 1, 1, 8, 0, 0),
                EndWork = new DateTime(2000, 1, 1, 17, 0, 0),
                TimeForExit = 0,
                LaterExitTime = new DateTime(1,1,1,0,0,0),
                EarlierEntryTime = new DateTime(1,1,1,0,0,0),
                OvertimeCalcType = TaOvertimeCalcType.OverTime,
                WorkHoursNorm = new TimeSpan(9,0,0),
                NightTimeBegin = new DateTime(2000,1,1,22,0,0),
                NightTimeEnd = new DateTime(2000,1,1,6,0,0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2015,1,2),
                BegEndWorkHour = new DateTime(2000,1,1,0,0,0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(1,1,1,0,0,0),
                EarlierExitBeforeTime = new DateTime(1,1,1,0,0,0),
                SunAndHolidayCountBegin = new DateTime(2015,1,2,5,0,0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // Breakfast break 10:00–10:30, 30 minutes on the work date. Its type copy has ID 4 and
            // ToWorkTime true, but unlike the catalogue entry it leaves BeginEventCode, IsBreak
            // and AttendanceType unset.
            atd.Breaks.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 2, 10, 0, 0),
                EndInterval = new DateTime(2015, 1, 2, 10, 30, 0),
                AttendanceType = new TaAttendancePeriod()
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

            // Lunch break 13:00–14:00, one hour, with a type copy whose ToWorkTime is false. Both
            // breaks fall between the 06:54:30 entry and the 15:00:40 exit punch.
            atd.Breaks.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 2, 13, 0, 0),
                EndInterval = new DateTime(2015, 1, 2, 14, 0, 0),
                AttendanceType = new TaAttendancePeriod()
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
            // The calendar ends up with exactly this one day, already carrying both breaks.
            _employee.Calendar.CalendarDays.Add(atd);
            // The catalogue does not depend on the employee. It only has to be filled before
            // SetupTest reads _attendancetypes.
            setupAttendanceTypes();

            // Two punches, both referencing _employee. The entry at 06:54:30 is 1 h 5 min 30 s
            // before StartWork 08:00. The exit at 15:00:40 is 1 h 59 min 20 s before EndWork
            // 17:00. Together they span 8 h 6 min 10 s.
            _events = new List<TaEvent>();
            // Entry punch: EventTypeId 1 and EventCode 0 match PR's BeginEventId and
            // BeginEventCode in the catalogue.
            _events.Add(new TaEvent()
            {
                EventID = 12,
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
                EventDate = new DateTime(2015, 1, 2, 6, 54, 30),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });
            // Exit punch: EventTypeId 2 and EventCode 16 match PP's BeginEventId and
            // BeginEventCode, the type not counted as work time.
            _events.Add(new TaEvent()
            {
                EventID = 28,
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
                EventDate = new DateTime(2015, 1, 2, 15, 0, 40),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true
                }
            });

            // One leave absence on 2 Jan, the same day as the punches and scheduled breaks, so the
            // engine receives work punches and a leave day together.
            _absences = new List<TAAbsence>();
            // The absence's type is a new object sharing ID 19 and code UW with the catalogue
            // entry. It leaves BeginEventCode unset and has Holiday false.
            _absences.Add(new TAAbsence()
            {
                AbsenceDate = new DateTime(2015, 1, 2),
                AttendanceType = new TaAttendancePeriod()
                {
                    AttendanceTypeId = 19,
                    Code = "UW",
                    Name = "Urlop wypoczynkowy",
                    ShortName = "",
                    Color = -12799119,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = "UW",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                name = ""
            });
            // Empty lists rather than null, so the work period carries no holidays and no type
            // pairs.
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();


        }

        /// <summary>
        /// Expects exactly 8 hours of calculated work time. For comparison, the punches span 8 h 6
        /// min 10 s, the schedule 9 h, and the lunch break not counted as work time 1 h.
        /// </summary>
        [Test()]
        public void BrandenMckay2015_01_02_2015_01_02IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();

            // WorkHistory is read only after CalculateWorkResults has processed this test's
            // WorkPeriod.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var new_history = CalculationEngine.WorkHistory();
            var calc = (TimeSpan)new_history.GetCalcTimePeriod();

            Assert.AreEqual(new TimeSpan(8, 0, 0), calc);
        }

        /// <summary>
        /// Total time is expected to be exactly 8 hours, the same figure as the calculated work
        /// time.
        /// </summary>
        [Test()]
        public void BrandenMckay2015_01_02_2015_01_02IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var new_history = CalculationEngine.WorkHistory();
            var total = (TimeSpan)new_history.GetTimePeriod();

            Assert.AreEqual(new TimeSpan(8, 0, 0), total);
        }

        /// <summary>
        /// Expects zero time summed under code PR while work time is 8 hours. The history therefore
        /// reports the PR attendance sum separately from calculated work time.
        /// </summary>
        [Test()]
        public void BrandenMckay2015_01_02_2015_01_02IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var new_history = CalculationEngine.WorkHistory();
            var attendace = (TimeSpan)new_history.GetAttendanceSumCalcTimePeriod("PR");

            Assert.AreEqual(new TimeSpan(0, 0, 0), attendace);
        }

        /// <summary>
        /// The night window 22:00–06:00 and the punches 06:54:30–15:00:40 do not overlap, and
        /// expected night time is zero.
        /// </summary>
        [Test()]
        public void BrandenMckay2015_01_02_2015_01_02IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var new_history = CalculationEngine.WorkHistory();
            var nightTime = (TimeSpan)new_history.GetNightTime();

            Assert.AreEqual(new TimeSpan(0, 0, 0), nightTime);
        }

        /// <summary>
        /// Expects zero total overtime. No punch falls after EndWork 17:00, since the last one is
        /// at 15:00:40.
        /// </summary>
        [Test()]
        public void BrandenMckay2015_01_02_2015_01_02IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var new_history = CalculationEngine.WorkHistory();
            var overtime = (TimeSpan)new_history.GetOvertimesSum();

            Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);
        }

       

        /// <summary>
        /// Reads the sum for the catalogue entry with Code N1 (ID 26). It is expected to be zero,
        /// like the total overtime.
        /// </summary>
        [Test()]
        public void BrandenMckay2015_01_05_2015_01_05IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var new_history = CalculationEngine.WorkHistory();
            var overtime = (TimeSpan)new_history.GetAttendanceSumCalcTimePeriod("N1");

            Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);
        }

        /// <summary>
        /// Sum for Code N2 (ID 27), expected to be zero.
        /// </summary>
        [Test()]
        public void BrandenMckay2015_01_05_2015_01_05IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var new_history = CalculationEngine.WorkHistory();
            var overtime = (TimeSpan)new_history.GetAttendanceSumCalcTimePeriod("N2");

            Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);
        }

        /// <summary>
        /// Sum for Code N3 (ID 28), expected to be zero.
        /// </summary>
        [Test()]
        public void BrandenMckay2015_01_05_2015_01_05IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var new_history = CalculationEngine.WorkHistory();
            var overtime = (TimeSpan)new_history.GetAttendanceSumCalcTimePeriod("N3");

            Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);
        }

        /// <summary>
        /// Sum for Code N4 (ID 29), expected to be zero.
        /// </summary>
        [Test()]
        public void BrandenMckay2015_01_05_2015_01_05IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var new_history = CalculationEngine.WorkHistory();
            var overtime = (TimeSpan)new_history.GetAttendanceSumCalcTimePeriod("N4");

            Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);
        }

        /// <summary>
        /// Sum for Code N5 (ID 30), expected to be zero.
        /// </summary>
        [Test()]
        public void BrandenMckay2015_01_05_2015_01_05IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var new_history = CalculationEngine.WorkHistory();
            var overtime = (TimeSpan)new_history.GetAttendanceSumCalcTimePeriod("N5");

            Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);
        }

        /// <summary>
        /// Expects zero Sunday and holiday time. 2 Jan 2015 is a Friday, the calendar marks it as a
        /// work day, and _holidays is empty. SunAndHolidayCountBegin is set to 05:00 on that date.
        /// </summary>
        [Test()]
        public void BrandenMckay2015_01_05_2015_01_05IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var new_history = CalculationEngine.WorkHistory();
            var sunAndholiday = (TimeSpan)new_history.GetSunAndHolidays();

            Assert.AreEqual(new TimeSpan(0, 0, 0), sunAndholiday);
        }

        /// <summary>
        /// Expects zero delays. The entry at 06:54:30 lies before StartWork 08:00.
        /// </summary>
        [Test()]
        public void BrandenMckay2015_01_05_2015_01_05IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var new_history = CalculationEngine.WorkHistory();
            var delays = (TimeSpan)new_history.GetDelays();

            Assert.AreEqual(new TimeSpan(0, 0, 0), delays);
        }

        /// <summary>
        /// The exit punch at 15:00:40 lies before EndWork 17:00, on a day that also carries a leave
        /// absence. The expected earlier-exit total is zero.
        /// </summary>
        [Test()]
        public void BrandenMckay2015_01_05_2015_01_05IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var new_history = CalculationEngine.WorkHistory();
            var earlier = (TimeSpan)new_history.GetEarlierExits();

            Assert.AreEqual(new TimeSpan(0, 0, 0), earlier);
        }

    }
}
