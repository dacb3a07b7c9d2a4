/*
 * Builds one overnight-shift scenario for the calculation engine and checks the figures it
 * produces. SetupEmployee fills the fixture fields: an employee whose calendar holds a single
 * fixed 22:00–06:00 working day with two overtime windows, the attendance type catalogue, four
 * punch events, and empty absence, holiday and pair lists. SetupTest then packs those fields into
 * WorkPeriod, so SetupEmployee has to run first. Each test rebuilds the inputs, passes WorkPeriod
 * to CalculateWorkResults, reads the result through WorkHistory and compares one TimeSpan. The
 * expected values follow from an entry at 21:50 and an exit at 09:57 the next morning, measured
 * against an eight-hour norm.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Keeps all scenario data in instance fields. Each test overwrites those fields before it uses
    /// them, so no test depends on values left behind by another.
    /// </summary>
    [TestFixture]
    public class T054_Stały
    {
        /// <summary>
        /// The engine under test is created once in the constructor. Every test calls
        /// CalculateWorkResults on it and then reads WorkHistory from the same object. The public
        /// setter lets another ICalculationEngine implementation be swapped in.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        #region Setup data
        /// <summary>
        /// WorkPeriod references this employee, and so does the AnEmployee of every event, so all
        /// four punches belong to the one employee whose calendar is checked.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Both bounds are set to midnight, one day apart, around the scheduled day. SetupTest
        /// widens them by a day at each end.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// This end bound is midnight at the start of the following day. The shift's closing exit
        /// at 09:57 that morning falls after it, which is one reason SetupTest adds a day.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// This is the input handed to CalculateWorkResults. SetupTest rebuilds it from the fields
        /// below, so it reflects whatever SetupEmployee assigned most recently.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        /// <summary>
        /// The list stays empty, so no day of the shift comes from a configured holiday. The zero
        /// expected by the Sunday-and-holiday test matches this.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Punch events are listed in time order and reach the engine as EventsList.
        /// </summary>
        private List<TaEvent> _events;

        /// <summary>
        /// No absence is recorded, so only presence and the calendar shape the expected values.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// setupAttendanceTypes fills this catalogue. The codes the tests query, PR and N1 to N5,
        /// all appear in it.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left empty: no attendance type pairs are configured for this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// NUnit creates one fixture instance per fixture by default, so this single engine object
        /// is reused by every test below.
        /// </summary>
        public T054_Stały()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        /// <summary>
        /// Wraps the current fields into a new WorkPeriod. It needs SetupEmployee to have run
        /// first: on the default DateTime.MinValue, AddDays(-1) throws ArgumentOutOfRangeException.
        /// The range is widened to run from midnight one day before the scheduled day to midnight
        /// two days after it, 72 hours in all. The bounds alone cover only the scheduled day, and
        /// the final exit at 09:57 the next morning would fall outside them.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }

            // With the widened bounds, the period fully contains the day window of the calendar
            // entry, which runs from 17:00 on the scheduled day to 10:00 the next morning, and it
            // contains all four events.
            WorkPeriod = new TaWorkPeriod()
            {
                Employee = _employee,
                FromDateTime = _fromDateTime.AddDays(-1),
                ToDateTime = _toDateTime.AddDays(+1),
                Holidays = _holidays,
                EventsList = _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs
            };
        }


        /// <summary>
        /// Runs the two setup steps in the order they require: SetupEmployee assigns the fields,
        /// then SetupTest reads them into WorkPeriod. Each test below makes the same two calls
        /// directly.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Replaces the catalogue with 33 attendance types. The 20 period types carry a
        /// BeginEventId and a BeginEventCode: PR through P15 for attendance and N1 to N5 for
        /// overtime. The punch events reuse two of these codes, 0 (PR) for the entry and 16 (PP)
        /// for the exits. The 13 day-level absence types from NN onward have no opening event and
        /// use -1 for both fields. Ids are not in list order; for example, 26 to 30 come before 14.
        /// So the position of an entry in the list says nothing about its id.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list is created on every call, so rebuilding inputs for each test does not
            // append a second copy of every type.
            _attendancetypes = new List<TaAttendancePeriod>();


            // PR counts toward work time and is not a break. Its BeginEventCode 0 equals the
            // EventCode of the entry punch. The tests expect PR to hold exactly the 8:00 shift
            // from 22:00 to 06:00.
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            // PP has BeginEventCode 16, the same code all three exit punches carry, and ToWorkTime
            // is false.
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            // SN and PO are both breaks (IsBreak true), but only SN has ToWorkTime set. The day
            // definition configures an empty Breaks list, so no scheduled break appears in this
            // scenario.
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            // From ZP onward, BeginEventId no longer equals AttendanceTypeId (6 pairs with 11), so
            // the two ids are separate keys and must not be interchanged.
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            // US2 is a period type with IsBreak true that still counts toward work time, like SN.
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            // PNP and P15 take ids 31 and 32, so the ids of the period types jump after 13.
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            // N1 to N5 are the only entries typed AdditionalsType.Overtime. The tests expect all
            // 4:07 of overtime under N1 and zero under N2 to N5, consistent with both overtime
            // windows of the day naming N1.
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            // Day-level absence kinds start here. NN and UB are the only absence entries with
            // ToWorkTime false.
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            // ONC is the first entry with Holiday set. It shares that flag with UW, UWZ, UM, UT,
            // UWY, UB and UO, while NN, NU, DE, KR and CH leave it false.
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
            // CH comes last in the list although its id, 33, is the highest in the catalogue.
            _attendancetypes.Add(
                new TaAttendancePeriod()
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
        /// Resets every input field for the scenario: the date bounds, the employee with a one-day
        /// calendar and two overtime windows, the catalogue, the events, and the three empty lists.
        /// It calls setupAttendanceTypes itself, so one call fully prepares the data SetupTest
        /// needs.
        /// </summary>
        private void SetupEmployee()
        {
            // Only the date part is set, so both bounds sit at 00:00.
            _fromDateTime = new DateTime(2015, 1, 16);
            _toDateTime = new DateTime(2015, 1, 17);
            // The calendar starts with a new, empty CalendarDays list on every call, so repeated
            // setup does not pile up days. The single day added later is the only one the engine
            // can find.
            _employee = new TaEmployee()
            {
                EmployeeId = 5,
                EmployeeTaid = "006",
                LastName = "Kowalczyk",
                FirstName = "Jan",
                Calendar = new TaCalendar()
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


            //Definicja dnia
            var tacalendarWorkDay = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2015, 1, 16),

                DayDefinitionId = 1630,
                Code = "Z3",
                Name = "Zmiana 22:00 - 06:00",
                ColorCode = -2448096,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 17, 0, 0),
                DayDefEnd = new DateTime(2000, 1, 2, 10, 0, 0),

                StartWork = new DateTime(2000, 1, 1, 22, 0, 0),
                EndWork = new DateTime(2000, 1, 2, 6, 0, 0),
                TimeForExit = 0,

                LaterExitTime = new DateTime(2000, 1, 1, 10, 0, 0),
                EarlierEntryTime = new DateTime(2000, 1, 1, 17, 0, 0),

                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2015, 1, 16, 0, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 17, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 1, 16, 5, 0, 0),

                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),

                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };



            // The day definition built above is a fixed working day. StartWork at 22:00 and
            // EndWork at 06:00 on the next calendar day give an 8-hour shift, which equals
            // WorkHoursNorm. That shift sits inside a wider day window from 17:00 to 10:00
            // (DayDefBegin and DayDefEnd, matching EarlierEntryTime and LaterExitTime). This first
            // overtime window covers 06:00 to 10:00, and the exit at 09:57 leaves 3:57 after
            // EndWork in it.
            tacalendarWorkDay.Overtimes.Add(
                new TaAttendanceInterval()
                {
                    AttType = TaIntervalType.TaOvertime,
                    BeginInterval = new DateTime(2015, 1, 16, 6, 0, 0),
                    EndInterval = new DateTime(2015, 1, 16, 10, 0, 0),
                    AttendanceType = new TaAttendancePeriod()
                    {
                        AttendanceTypeId = 26,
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

            // The second window covers 17:00 to 22:00, from the opening of the day window to
            // StartWork. The entry at 21:50:30 lands in it, and the expected 4:07 counts that
            // stretch as 10 minutes. Like the first window, this one builds its own
            // TaAttendancePeriod with id 26 and code N1 instead of reusing the catalogue entry.
            // BeginEventCode, IsBreak and AttendanceType are left at their defaults.
            tacalendarWorkDay.Overtimes.Add(
                new TaAttendanceInterval()
                {
                    AttType = TaIntervalType.TaOvertime,
                    BeginInterval = new DateTime(2015, 1, 16, 17, 0, 0),
                    EndInterval = new DateTime(2015, 1, 16, 22, 0, 0),
                    AttendanceType = new TaAttendancePeriod()
                    {
                        AttendanceTypeId = 26,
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


            // This is the calendar's only day. It carries no breaks, no shifts and no normative
            // min or max constraints, only the shift times and the two N1 overtime windows.
            _employee.Calendar.CalendarDays.Add(tacalendarWorkDay);


            // The catalogue is rebuilt here, so every call to SetupEmployee also leaves a fresh
            // _attendancetypes for SetupTest.
            setupAttendanceTypes();


            // A new list is created per call, so the four events are not duplicated when a later
            // test sets up again.
            _events = new List<TaEvent>();

            // This exit at 06:04:40 falls on the morning of the scheduled day, well before the day
            // window opens at 17:00. None of the expected values contains time from it; the
            // counted stay runs only from 21:50 to 09:57.
            _events.Add(new TaEvent()
            {
                EventID = 299,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    Name = "Wyjście Biuro",
                    Address = 2,
                    ControlPointTaid = "2",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 16, 6, 4, 40),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventName = "Wyjście",
                    EventTypeId = 2,
                    EventCode = 16,
                    Predefined = true
                }



            });

            // The entry at 21:50:30 comes ten minutes before StartWork, and its EventCode 0
            // matches PR's BeginEventCode. The early arrival is why the delays test expects zero.
            _events.Add(new TaEvent()
            {
                EventID = 320,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    Name = "Wejście Biuro",
                    Address = 1,
                    ControlPointTaid = "1",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 16, 21, 50, 30),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventName = "Wejście",
                    EventTypeId = 1,
                    EventCode = 0,
                    Predefined = true
                }



            });

            // This exit at 06:00 the next morning is marked IsDeleted. The expected values only
            // hold if it is ignored. Closing the stay here would give 8:10 instead of 12:07, and
            // no time after 06:00 would remain for the morning part of N1.
            _events.Add(new TaEvent()
            {
                EventID = 322,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    Name = "Wyjście Biuro",
                    Address = 2,
                    ControlPointTaid = "2",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 17, 6, 0, 0),
                IsDeleted = true,
                TaType = new TaEventType()
                {
                    EventName = "Wyjście",
                    EventTypeId = 2,
                    EventCode = 16,
                    Predefined = true
                }



            });              

            // The closing exit at 09:57 is three minutes before the day window ends at 10:00 and
            // after EndWork, so the early-exit test expects zero. From 21:50 to 09:57 is 2:10
            // before midnight plus 9:57 after it, which gives 12:07.
            _events.Add(new TaEvent()
            {
                EventID = 692,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    Name = "Wyjście Biuro",
                    Address = 2,
                    ControlPointTaid = "2",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 17, 9, 57, 0),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventName = "Wyjście",
                    EventTypeId = 2,
                    EventCode = 16,
                    Predefined = true
                }



            });

            // The absence, holiday and pair lists are created empty rather than left null, so
            // SetupTest hands the engine empty lists for all three.
            _absences = new List<TAAbsence>();

            _holidays = new List<TaHoliday>();


            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();


        }
        #endregion

        #region Is...

        /// <summary>
        /// Every test follows four steps: rebuild the inputs, run CalculateWorkResults on
        /// WorkPeriod, fetch WorkHistory, and compare one value. The rebuild matters because NUnit
        /// shares a single fixture instance among its tests by default. Here the calculated time is
        /// expected to be 12:07, the whole stay from 21:50 to 09:57.
        /// </summary>
        [Test]
            public void RudiChambless2015_01_16_2015_01_17IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            // The calculation has to run before WorkHistory is read; every test keeps this order.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workday = CalculationEngine.WorkHistory();

            var result = workday.GetCalcTimePeriod();

            // 12:07 is 2:10 before midnight plus 9:57 after it. The 30 seconds on the entry punch
            // do not appear in the expected value.
            Assert.AreEqual(new TimeSpan(12,7,0), result);
        }

        /// <summary>
        /// The total time is expected to equal the calculated time of 12:07, so in this scenario no
        /// part of the stay is expected to drop out of the calculated figure.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workday = CalculationEngine.WorkHistory();

            var result = workday.GetTimePeriod();

            Assert.AreEqual(new TimeSpan(12, 7, 0), result);
        }

        /// <summary>
        /// PR is expected to hold exactly the scheduled 8:00 from 22:00 to 06:00. The 10 minutes
        /// before the shift and the 3:57 after it are expected under N1 instead.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workday = CalculationEngine.WorkHistory();

            // The code passed in is PR, which matches the Code and PredefinedCode of catalogue
            // entry 1.
            var result = workday.GetAttendanceSumCalcTimePeriod("PR");

            Assert.AreEqual(new TimeSpan(8, 0, 0), result);
        }

        
        /// <summary>
        /// Night time is expected to be 8:00, because the 22:00 to 06:00 night hours coincide with
        /// the shift. It includes neither the 10 minutes before 22:00 nor the 3:57 after 06:00.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workday = CalculationEngine.WorkHistory();

            var result = workday.GetNightTime();

            Assert.AreEqual(new TimeSpan(8, 0, 0), result);
        }

        /// <summary>
        /// The overtime sum of 4:07 equals 12:07 of presence minus the 8:00 WorkHoursNorm. It also
        /// equals 0:10 before StartWork plus 3:57 after EndWork.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workday = CalculationEngine.WorkHistory();

            var result = workday.GetOvertimesSum();

            Assert.AreEqual(new TimeSpan(4, 7, 0), result);
        }


        /// <summary>
        /// All 4:07 of overtime is expected under N1, the type named by both overtime windows of
        /// the day definition.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workday = CalculationEngine.WorkHistory();

            var result = workday.GetAttendanceSumCalcTimePeriod("N1");

            Assert.AreEqual(new TimeSpan(4, 7, 0), result);
        }

        /// <summary>
        /// N2 is a configured overtime type, but no window of the day names it, so its expected sum
        /// is zero. The same holds for N3, N4 and N5 below.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workday = CalculationEngine.WorkHistory();

            var result = workday.GetAttendanceSumCalcTimePeriod("N2");

            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }

        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workday = CalculationEngine.WorkHistory();

            var result = workday.GetAttendanceSumCalcTimePeriod("N3");

            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }

        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workday = CalculationEngine.WorkHistory();

            var result = workday.GetAttendanceSumCalcTimePeriod("N4");

            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }


        /// <summary>
        /// Together with the N1 test, the checks on N2 to N5 assert that the whole 4:07 overtime
        /// total sits in N1.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workday = CalculationEngine.WorkHistory();

            var result = workday.GetAttendanceSumCalcTimePeriod("N5");

            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }

        /// <summary>
        /// Expected zero: _holidays is empty, and the shift runs from a Friday evening into
        /// Saturday morning, so neither day is a Sunday.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workday = CalculationEngine.WorkHistory();

            var result = workday.GetSunAndHolidays();

            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }

     
        /// <summary>
        /// Expected zero: the entry at 21:50 comes before StartWork at 22:00, so there is no late
        /// start.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workday = CalculationEngine.WorkHistory();

            var result = workday.GetDelays();

            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }

        /// <summary>
        /// Expected zero: the final counted exit at 09:57 comes after EndWork at 06:00, so the
        /// shift does not end early.
        /// </summary>
        [Test]
        public void RudiChambless2015_01_16_2015_01_17IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workday = CalculationEngine.WorkHistory();

            var result = workday.GetEarlierExits();

            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }






        #endregion
    }
}
