/*
 * Builds one fixed scenario for the time and attendance calculation engine and checks the totals
 * it produces for a three-shift working day. SetupEmployee fills the private fields with an
 * employee, a one-day shifted calendar with three 8-hour shifts and their breaks, a catalogue of
 * attendance types, and a set of entry and exit events. SetupTest then wraps those fields in a
 * TaWorkPeriod widened by one day on each side. Each test repeats that pair of calls, passes the
 * period to CalculateWorkResults, reads the outcome through WorkHistory and compares one TimeSpan
 * total with a fixed expectation. The engine object is created once and reused, while all input
 * data is rebuilt before every calculation.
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
    /// NUnit runs every [Test] method below against one fixture instance by default, so all
    /// thirteen tests share the engine made in the constructor. For that reason each test rebuilds
    /// its input before calculating and reads the history straight after its own call.
    /// </summary>
    [TestFixture]
    public class T622_Zmianowy

    {
        /// <summary>
        /// Employee under calculation. Its Calendar carries the only day definition, so the shift,
        /// break, night and precision settings all come from there. SetupEmployee sets it, and the
        /// same object is also assigned to every event's AnEmployee and to the work period.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Midnight at the start of the shift day. SetupTest moves the period start one day
        /// earlier, so this value is never used directly as the period bound.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Midnight 24 hours after _fromDateTime. SetupTest moves it one day later, giving a
        /// three-day window that holds the night shift and all events on the following morning and
        /// afternoon.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holiday list for the period. SetupEmployee leaves it empty, and the tests expect zero
        /// Sunday and holiday time.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Entry and exit events for the employee. They are passed to the period as EventsList in
        /// the order they were added, which is not time order.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absence records, always empty in this scenario. The Day-type absence codes in the
        /// catalogue therefore have no absence entry to refer to.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance types built by setupAttendanceTypes. The tests query results by
        /// a code from this catalogue, such as PR or N1 to N5.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance type pairs passed to the period, left as an empty list rather than null.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Engine under test, typed as the interface and settable, so another ICalculationEngine
        /// can replace the default before a test runs. Each test calls CalculateWorkResults and
        /// then WorkHistory on it, in that order.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Input handed to the engine. SetupTest replaces it with a new object on every call, so no
        /// test calculates on a period built for an earlier one.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }


        /// <summary>
        /// Creates the single engine instance for this fixture. Because NUnit by default makes one
        /// fixture instance for all its tests, any state the engine keeps between calls carries
        /// over from test to test.
        /// </summary>
        public T622_Zmianowy()
        {
            // Concrete engine chosen for these tests; the rest of the fixture uses it only through
            // ICalculationEngine.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Copies the current field values into a new TaWorkPeriod without checking them, so
        /// SetupEmployee must run first. On a fresh fixture _fromDateTime is still
        /// default(DateTime), and AddDays(-1) on that value throws ArgumentOutOfRangeException. The
        /// employee and lists would also be null at that point.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }

            // The range is widened by one day at each end. The start-day midnight to next-day
            // midnight range becomes a three-day window, so the 21:50:10 entry and the
            // next-morning exits fall well inside it. The lists are assigned as references, so
            // changing a field's list later would change what this period holds. SetupEmployee
            // avoids that by always creating new lists.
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
        /// Runs the two setup steps in the order they depend on: SetupEmployee fills the fields,
        /// then SetupTest copies them into WorkPeriod. It is public, unlike the steps, so a caller
        /// outside the fixture can prepare WorkPeriod the same way each test does.
        /// </summary>
        public void InitializaData()
        {
            // Must come first, because it also creates the lists that SetupTest reads.
            SetupEmployee();
            // Reads every field set by the previous call.
            SetupTest();
        }
        /// <summary>
        /// Replaces _attendancetypes with a fresh catalogue of 33 types whose ids run from 1 to 33,
        /// each exactly once, though not in id order: 31, 32 and 26 to 30 are added before 14.
        /// Period types carry the BeginEventId and BeginEventCode of the event type that starts
        /// them. Day types are all marked Absence and use -1 for both, since no event starts them.
        /// The five N codes are the only Overtime entries.
        /// </summary>
        private void setupAttendanceTypes()
        {
            #region  _attendancetypes
            // A new list on each call, so running setup again before every test never appends
            // duplicates to an earlier catalogue.
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR's BeginEventId 1 and BeginEventCode 0 equal the EventTypeId and EventCode of the
            // entry events built in SetupEmployee. The time summed for PR is what
            // IsWorkTimeAttendanceOK checks.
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
                AttendanceType = AdditionalsType.Attendace,
            });
            // PP's BeginEventId 2 and BeginEventCode 16 equal those of the exit events. Unlike PR,
            // it has ToWorkTime set to false.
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
                AttendanceType = AdditionalsType.Attendace,
            });
            // WS has the same flags as PR, ToWorkTime true and IsBreak false. It starts from event
            // code 17, which no event in this scenario carries.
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
                AttendanceType = AdditionalsType.Attendace,
            });
            // SN is one of three entries with IsBreak true, alongside PO and US2. Unlike PO it
            // keeps ToWorkTime true. The 30-minute breaks in the day definition use copies with
            // SN's id and code.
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
                AttendanceType = AdditionalsType.Attendace,
            });
            // PO is a break with ToWorkTime false, the only break type with that combination. Each
            // shift's 10-minute break in the day definition points to a copy with PO's id and
            // code.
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
                AttendanceType = AdditionalsType.Attendace,
            });
            // ZP, like PP, has ToWorkTime false without being a break. It starts from event code
            // 25, which no event here uses.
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
                AttendanceType = AdditionalsType.Attendace,
            });
            // DYZ is the first of several period types with ToWorkTime true whose begin event
            // codes (26, 150 and 101 to 105) match no event in this scenario.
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
                AttendanceType = AdditionalsType.Attendace,
            });
            // BeginEventId values do not follow list position: WSZ uses 18, while US1 to US5 after
            // it use 13 to 17. A type's event id therefore cannot be inferred from where it sits
            // in the list.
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
                AttendanceType = AdditionalsType.Attendace,
            });
            // US1, US3 and US4 share identical flags and differ only in id, codes and colour.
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
                AttendanceType = AdditionalsType.Attendace,
            });
            // US2 is the only user-defined entry with IsBreak true; it keeps ToWorkTime true, like
            // SN.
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
                AttendanceType = AdditionalsType.Attendace,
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
                AttendanceType = AdditionalsType.Attendace,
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
                AttendanceType = AdditionalsType.Attendace,
            });
            // US5 keeps IsBreak false even though it sits next to the break-flagged US2 in the
            // sequence.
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
                AttendanceType = AdditionalsType.Attendace,
            });
            // PNP and P15 have ids 31 and 32 but are added before the overtime ids 26 to 30, so
            // list order and id order differ from here on.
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
                AttendanceType = AdditionalsType.Attendace,
            });
            // P15 starts from event code 37; neither it nor PNP, with 36, is matched by an event
            // here.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 32,
                Code = "P15",
                Name = "Przerwa do 15 min",
                ShortName = "",
                Color =  -4684277,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 23,
                BeginEventCode = 37,
                PredefinedCode = "P15",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace,
            });
            // N1 to N5 are the only entries with AttendanceType Overtime. Their begin event codes
            // 20 to 24 appear on no event here, and each has its own test expecting zero.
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
                AttendanceType = AdditionalsType.Overtime,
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
                AttendanceType = AdditionalsType.Overtime,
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
                AttendanceType = AdditionalsType.Overtime,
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
                AttendanceType = AdditionalsType.Overtime,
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
                AttendanceType = AdditionalsType.Overtime,
            });

            // From here to the end, every type is a Day type marked Absence, with -1 as
            // BeginEventId and BeginEventCode. NN and UB are the only two of these with ToWorkTime
            // false.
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
                AttendanceType = AdditionalsType.Absence,
            });
            // NU differs from NN only in id, code, colour and ToWorkTime, which is true here.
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
                AttendanceType = AdditionalsType.Absence,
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
                AttendanceType = AdditionalsType.Absence,
            });
            // ONC is the first entry with Holiday true. UW, UWZ, UM, UT, UWY, UB and UO follow
            // with the same flag, while KR and CH keep it false.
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
                AttendanceType = AdditionalsType.Absence,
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
                AttendanceType = AdditionalsType.Absence,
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
                AttendanceType = AdditionalsType.Absence,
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
                AttendanceType = AdditionalsType.Absence,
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
                AttendanceType = AdditionalsType.Absence,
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
                BeginEventCode =  -1,
                PredefinedCode = "UT",
                ToWorkTime = true,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence,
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
                AttendanceType = AdditionalsType.Absence,
            });
            // UB is the only entry that combines Holiday true with ToWorkTime false.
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
                AttendanceType = AdditionalsType.Absence,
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
                AttendanceType = AdditionalsType.Absence,
            });
            // CH breaks the id sequence again: id 33 is added last, after the Day types 14 to 25.
            // It has Holiday false, unlike most of the codes just before it.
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
                AttendanceType = AdditionalsType.Absence,
            });
         #endregion
    }

        /// <summary>
        /// Builds the whole scenario into fields: the checked range, the employee with a one-day
        /// calendar, the attendance catalogue and six events, plus empty absence, holiday and pair
        /// lists. Every collection is created anew, so each call gives an independent copy of the
        /// input. It must run before SetupTest, which only reads these fields.
        /// </summary>
        private void SetupEmployee()
        {

            // The range starts at midnight of the day whose definition is added below.
            _fromDateTime = new DateTime(2015,01,27,0,0,0);
            // The range ends at the next midnight. The night shift and the later events run past
            // it, and SetupTest's extra day covers them.
            _toDateTime = new DateTime(2015,01,28,0,0,0);
            // The calendar starts with an empty CalendarDays list that receives exactly one day
            // definition below, so no other day in the period has a definition. EmploymentDate
            // lies before the checked range.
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
                EmploymentDate = new DateTime(2015, 1, 1,11,18,17),
                DismissDate = DateTime.MinValue
            };

            #region _employee.Calendar.CalendarDays
            // Day definition for the start day: WorkingTimeType Shifted, NumberOfShifts 3 and an
            // 8-hour WorkHoursNorm, matching the three 8-hour shifts added below from the 06:00
            // BegFirstShiftDate. NightTimeBegin is 22:00 and NightTimeEnd is 06:00 on the same
            // base day. Read as a window crossing midnight, it lasts 8 hours and lines up with the
            // third shift. Only end-of-work precision is enabled (EndWorkPrecision 60). Overtimes
            // and both constraint lists start empty, and DelayAfterTime and EarlierExitBeforeTime
            // stay at DateTime.MinValue.
            var dayDef = new TaCalendarWorkDayDef
                        {
                            WorkDayDate = new DateTime(2015,01,27,0,0,0),
                            DayDefinitionId = 2868,
                            Code = "DR1",
                            Name = "Dzień roboczy 3 zmiany",
                            ColorCode =  -7876870,
                            WorkDayType = TaWorkDayType.WorkDay,
                            WorkingTimeType = TaWorkingTimeType.Shifted,
                            DayDefBegin = DateTime.MinValue,
                            DayDefEnd = DateTime.MinValue,
                            StartWork = new DateTime(2000,1,1,0,0,0),
                            EndWork = new DateTime(2000,1,2,0,0,0),
                            TimeForExit = 0,
                            LaterExitTime = DateTime.MinValue,
                            EarlierEntryTime = DateTime.MinValue,
                            OvertimeCalcType = 0,
                            WorkHoursNorm = new TimeSpan(8,0,0),
                            NightTimeBegin = new DateTime(2000,1,1,22,0,0),
                            NightTimeEnd = new DateTime(2000,1,1,6,0,0),
                            NumberOfShifts = 3,
                            BegFirstShiftDate = new DateTime(2015,1,27,6,0,0),
                            BegEndWorkHour = new DateTime(2000,1,1,0,0,0),
                            BeginWorkPrecisionEnabled = false,
                            EndWorkPrecisionEnabled = true,
                            BeginWorkPresision = 30,
                            EndWorkPrecision = 60,
                            BeginWorkMargin = 5,
                            EndWorkMargin = 1,
                            DelayAfterTime = DateTime.MinValue,
                            EarlierExitBeforeTime = DateTime.MinValue,
                            SunAndHolidayCountBegin = new DateTime(2015,1,27,6,0,0),
                            Breaks = new List<TaAttendanceInterval>(),
                            Overtimes = new List<TaAttendanceInterval>(),
                            Shifts = new List<TaAttendanceInterval>(),
                            ListNormativeMinConstraints = new List<TaConstraint>(),
                            ListNormativeMaxConstraints = new List<TaConstraint>()
                        };

            // First shift, 06:00 to 14:00 on the start day, beginning exactly at
            // BegFirstShiftDate. The three shifts follow one another with no gap.
            dayDef.Shifts.Add(new TaAttendanceInterval
                                {
                                    AttType = TaIntervalType.TaShift,
                                    BeginInterval = new DateTime(2015, 1, 27, 6, 0, 0),
                                    EndInterval = new DateTime(2015, 1, 27, 14, 0, 0),
                                    AttendanceType = null,
                                    Trim = false
                                });
            // Second shift, 14:00 to 22:00; its end is the start of the third shift.
            dayDef.Shifts.Add(new TaAttendanceInterval
                                {
                                    AttType = TaIntervalType.TaShift,
                                    BeginInterval = new DateTime(2015, 1, 27, 14, 0, 0),
                                    EndInterval = new DateTime(2015, 1, 27, 22, 0, 0),
                                    AttendanceType = null,
                                    Trim = false
                                    
                                });
            // Third shift, 22:00 on the start day to 06:00 on the following day, crossing
            // midnight. The 21:50:10 entry and the next-morning exits fall around this shift, so
            // it is the one the scenario exercises.
            dayDef.Shifts.Add(new TaAttendanceInterval
                                {
                                    AttType = TaIntervalType.TaShift,
                                    BeginInterval = new DateTime(2015, 1, 27, 22, 0, 0),
                                    EndInterval = new DateTime(2015, 1, 28, 6, 0, 0),
                                    AttendanceType = null,
                                    Trim = false
                                    
                                });
            // Each shift gets a 30-minute SN break followed immediately by a 10-minute PO break;
            // this one is 10:00 to 10:30 in the first shift. Every break gets a new
            // TaAttendancePeriod rather than the object from _attendancetypes. That copy sets only
            // some fields, so BeginEventCode, IsBreak and AttendanceType keep whatever the
            // constructor gives them.
            dayDef.Breaks.Add(new TaAttendanceInterval
                                {
                                    AttType = TaIntervalType.TaBreak,
                                    BeginInterval = new DateTime(2015, 1, 27, 10, 0, 0),
                                    EndInterval = new DateTime(2015, 1, 27, 10, 30, 0),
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
            // SN break, 16:00 to 16:30, inside the second shift.
            dayDef.Breaks.Add(new TaAttendanceInterval
                                {
                                    AttType = TaIntervalType.TaBreak,
                                    BeginInterval = new DateTime(2015, 1, 27, 16, 0, 0),
                                    EndInterval = new DateTime(2015, 1, 27, 16, 30, 0),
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
            // SN break, 01:00 to 01:30, dated on the start day like the other breaks.
            dayDef.Breaks.Add(new TaAttendanceInterval
                                {
                                    AttType = TaIntervalType.TaBreak,
                                    BeginInterval = new DateTime(2015, 1, 27, 1, 0, 0),
                                    EndInterval = new DateTime(2015, 1, 27, 1, 30, 0),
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
            // PO break, 10:30 to 10:40, directly after the first SN break. PO has ToWorkTime
            // false, while SN has it true.
            dayDef.Breaks.Add(new TaAttendanceInterval
                                {
                                    AttType = TaIntervalType.TaBreak,
                                    BeginInterval = new DateTime(2015, 1, 27, 10, 30, 0),
                                    EndInterval = new DateTime(2015, 1, 27, 10, 40, 0),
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
            // PO break, 16:30 to 16:40, directly after the second SN break.
            dayDef.Breaks.Add(new TaAttendanceInterval
                                {
                                    AttType = TaIntervalType.TaBreak,
                                    BeginInterval = new DateTime(2015, 1, 27, 16, 30, 0),
                                    EndInterval = new DateTime(2015, 1, 27, 16, 40, 0),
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
            // PO break, 01:30 to 01:40, directly after the third SN break. At ten minutes, it
            // equals the gap between the expected 7:50 night time and the full 8-hour night
            // window.
            dayDef.Breaks.Add(new TaAttendanceInterval
                                {
                                    AttType = TaIntervalType.TaBreak,
                                    BeginInterval = new DateTime(2015, 1, 27, 1, 30, 0),
                                    EndInterval = new DateTime(2015, 1, 27, 1, 40, 0),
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
            // The definition is attached only after all shifts and breaks are added, so
            // CalendarDays ends up with one complete entry.
            _employee.Calendar.CalendarDays.Add(dayDef);
            #endregion
            // The catalogue is rebuilt here, between the calendar and the events, so every
            // SetupEmployee call also yields a fresh _attendancetypes.
            setupAttendanceTypes();
            // Six events, not in time order: the last one added, at 07:42:00 on the following day,
            // is earlier than the 14:01:20 exit added before it. Entries carry EventTypeId 1 and
            // EventCode 0, and exits carry EventTypeId 2 and EventCode 16, matching PR and PP in
            // the catalogue.
            _events = new List<TaEvent>();

            #region _events
            // Exit at 07:21:10 on the start day, with no entry before it anywhere in the range.
            _events.Add(new TaEvent
                            {
                                EventID = 546,
                                AnEmployee = _employee,
                                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                                EventDate = new DateTime(2015, 1, 27, 7, 21, 10),
                                IsDeleted = false,
                                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
                            });
            // Entry at 21:50:10 on the start day, ten minutes before both the 22:00 third-shift
            // start and NightTimeBegin.
            _events.Add(new TaEvent
                            {
                                EventID = 562,
                                AnEmployee = _employee,
                                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                                EventDate = new DateTime(2015, 1, 27, 21, 50, 10),
                                IsDeleted = false,
                                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true }
                            });
            // A second entry at 05:41:20 on the following day, with no exit recorded between it
            // and the 21:50:10 entry.
            _events.Add(new TaEvent
                            {
                                EventID = 564,
                                AnEmployee = _employee,
                                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                                EventDate = new DateTime(2015, 1, 28, 5, 41, 20),
                                IsDeleted = false,
                                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true }
                            });
            // Exit at 06:23:00 on the following day with IsDeleted set to true. It still stays in
            // the list passed to the engine.
            _events.Add(new TaEvent
                            {
                                EventID = 571,
                                AnEmployee = _employee,
                                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                                EventDate = new DateTime(2015, 1, 28, 6, 23, 0),
                                IsDeleted = true,
                                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
                            });
            // Exit at 14:01:20 on the following day, added before the earlier 07:42:00 exit.
            _events.Add(new TaEvent
                            {
                                EventID = 582,
                                AnEmployee = _employee,
                                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                                EventDate = new DateTime(2015, 1, 28, 14, 1, 20),
                                IsDeleted = false,
                                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
                            });
            // Exit at 07:42:00 on the following day through control point Address 2, while the
            // other exits use Address 4. From the 21:50:10 entry to this exit is 9:51:50, which
            // rounds to the 9:52 total asserted in IsTotalTimeOK.
            _events.Add(new TaEvent
                            {
                                EventID = 688,
                                AnEmployee = _employee,
                                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                                EventDate = new DateTime(2015, 1, 28, 7, 42, 00),
                                IsDeleted = false,
                                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
                            });
            #endregion

            // Absences, holidays and type pairs are passed as empty lists, not null.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Checks the calculated work time. The expected 9:00 is below the 9:52 total of the next
        /// test and one hour above the 8-hour WorkHoursNorm. Like every test here, it first
        /// rebuilds the input, so the shared engine never sees data left from another test.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeOK()
        {
            // Must precede SetupTest, which only copies the fields this call fills.
            SetupEmployee();
            SetupTest();
            // The call returns nothing that is used; results are read afterwards through
            // WorkHistory, so these two calls must stay in this order.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            // Calculated time for the whole history, as opposed to the raw span read by
            // GetTimePeriod in the next test.
            var calcTimePeriod = history.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(9, 0, 0), calcTimePeriod);

        }
        /// <summary>
        /// Checks the total time. 9:52 matches the span from the 21:50:10 entry to the 07:42:00
        /// exit, 9:51:50, to the nearest minute.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            // Raw time span from the history, without the calculation applied by
            // GetCalcTimePeriod.
            var timePeriod = history.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(9, 52, 0), timePeriod);

        }
        /// <summary>
        /// Checks the calculated time summed for code PR, whose begin event ids match the entry
        /// events. The expected 8:30 is 30 minutes less than the 9:00 total, the length of one SN
        /// break.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            // The code string must equal a Code in _attendancetypes for the sum to refer to a
            // catalogue type.
            var calcTimePeriod = history.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(8, 30, 0), calcTimePeriod);

        }
        /// <summary>
        /// Checks night time. The expected 7:50 is ten minutes under the 8 hours of the 22:00 to
        /// 06:00 window, which lies entirely within the 21:50 to 07:42 span.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            var calcTimePeriod = history.GetNightTime();
            Assert.AreEqual(new TimeSpan(7, 50, 0), calcTimePeriod);

        }

        /// <summary>
        /// Checks the overtime sum. The day definition has an empty Overtimes list and
        /// OvertimeCalcType 0, and zero is expected even though the calculated 9:00 exceeds the
        /// 8-hour norm.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            var calcTimePeriod = history.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTimePeriod);

        }

        /// <summary>
        /// The N1 to N5 tests each sum one overtime code and expect zero; none of those codes'
        /// begin event codes, 20 to 24, occurs among the events.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            var calcTimePeriod = history.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTimePeriod);

        }

        /// <summary>
        /// Same check for N2, begin event code 21.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            var calcTimePeriod = history.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTimePeriod);

        }

        /// <summary>
        /// Same check for N3, begin event code 22.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            var calcTimePeriod = history.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTimePeriod);

        }

        /// <summary>
        /// Same check for N4, begin event code 23.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            var calcTimePeriod = history.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTimePeriod);

        }

        /// <summary>
        /// Same check for N5, begin event code 24, the last overtime entry in the catalogue.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            var calcTimePeriod = history.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTimePeriod);

        }

        /// <summary>
        /// Checks Sunday and holiday time. _holidays is empty and SunAndHolidayCountBegin is 06:00
        /// on the start day; the expected value is zero.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            var calcTimePeriod = history.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTimePeriod);

        }

        /// <summary>
        /// Checks delays. DelayAfterTime stays at DateTime.MinValue, begin-of-work precision is
        /// disabled, and the 21:50:10 entry comes before the 22:00 shift start; the expected value
        /// is zero.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            var calcTimePeriod = history.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTimePeriod);

        }

        /// <summary>
        /// Checks earlier exits. EarlierExitBeforeTime stays at DateTime.MinValue, and the 07:42:00
        /// exit comes after the 06:00 end of the night shift; the expected value is zero.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            var calcTimePeriod = history.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTimePeriod);

        }




    }

}
