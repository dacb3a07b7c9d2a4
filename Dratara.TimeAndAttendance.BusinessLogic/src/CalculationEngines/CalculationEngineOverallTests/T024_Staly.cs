/*
 * Builds the input for one employee's single calculated day, runs the calculation engine on it and
 * checks one figure from the engine's work history in each test. SetupEmployee fills the private
 * fields: dates, employee and calendar day, attendance types, events, absences, holidays and type
 * pairs. SetupTest then packs those fields into a new WorkPeriod, and the test passes it to
 * CalculateWorkResults before reading WorkHistory. The fields, WorkPeriod and the engine are
 * shared state on the fixture, so every test repeats the order setup, calculate, read. Each
 * expected value is traced from the two swipe times, the 07:00–15:00 schedule, the 15-minute break
 * and the holiday on the same date.
 */
using NUnit.Framework;
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;


namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// One 07:00–15:00 holiday workday, with a breakfast break and entry and exit swipes, checked
    /// through every total the work history exposes.
    /// </summary>
    [TestFixture]
    public class T024_Staly
    {
        /// <summary>
        /// The single employee instance. The work period and both events' AnEmployee refer to it,
        /// so the calendar attached to it is the one the calculation sees through every path.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Midnight at the start of the test day. SetupTest subtracts a day, so the window starts
        /// at 00:00 on the 13th.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Holds the same midnight as _fromDateTime. With the day SetupTest adds, the window ends
        /// at 00:00 on the 15th, giving a 48-hour span with the worked day in the middle.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Reassigned to a new list on each SetupEmployee call and handed to the work period as
        /// Holidays.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// The swipes in time order, entry first and exit second, each carrying its own event type
        /// object.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Set to an empty list rather than left null, so the work period gets a list with nothing
        /// in it.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// The catalogue of attendance types. The tests read totals from it by Code string, and the
        /// swipes are matched to it through the numeric event codes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Stays an empty list in this test, like the absences.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Typed as the interface, so the tests reach the engine only through CalculateWorkResults
        /// and WorkHistory. The public setter lets a caller swap in another engine before the tests
        /// run.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Replaced with a new instance by every SetupTest call. The engine is given whatever
        /// instance is here when CalculateWorkResults runs.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }



        /// <summary>
        /// NUnit reuses one fixture instance for all its tests, so this single engine serves every
        /// test. Each test rebuilds its input and recalculates before it reads results.
        /// </summary>
        public T024_Staly()
        {
            // The one concrete engine every test in this fixture goes through. All the expected
            // TimeSpans below are the figures this engine is expected to produce from the same
            // input.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Runs the same two steps each test performs. The employee must come first, because
        /// SetupTest copies the fields it sets.
        /// </summary>
        public void InitializaData()
        {          
            // Besides the employee, this call builds the attendance types, events, absences,
            // holidays and type pairs, so it alone fills every field that SetupTest reads.
            SetupEmployee();                  
            // Leaves a fresh WorkPeriod in place. A caller still has to pass it to
            // CalculateWorkResults before any result reflects it.
            SetupTest();
        }




        /// <summary>
        /// Metoda podstawowa, ustawia parametry testu
        /// </summary>
        private void SetupTest()
        {
            // On the first call WorkPeriod is still null and this block is skipped. On later calls
            // the old instance is dropped before the new one is assigned below.
            if (WorkPeriod != null)
            {
                WorkPeriod = null; //zmieniono by wymusić PropertyChanged

            }
            // The period is widened by one day on each side of the single test day, so the 14th is
            // covered in full along with any spill into neighbouring days. It reads the fields
            // filled by SetupEmployee, so that must run first.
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
        /// Called from SetupEmployee after the calendar day is attached and before the events are
        /// built. The list ends with 33 entries whose AttendanceTypeId values cover 1 to 33, each
        /// used once, though they are not added in id order. Period types carry a BeginEventCode
        /// that an event's EventCode can match, and the Day absence types carry none.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // The list is rebuilt from scratch on every call, so repeated setup never leaves
            // duplicate types behind. The tests look up totals by the Code strings "PR" and
            // "N1"–"N5", so those codes must stay as they are.
            _attendancetypes = new List<TaAttendancePeriod>();

            // BeginEventCode 0 equals the EventCode of the entry swipe. ToWorkTime is true,
            // IsBreak is false and the kind is Attendace, and the PR total test reads this type's
            // sum by its Code.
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

            // Differs from PR only in its ids, its BeginEventCode of 16 and ToWorkTime = false.
            // The exit swipe carries code 16.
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

            // ToWorkTime is true like PR, but no event in this test carries code 17, so the swipes
            // here do not enter this type.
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

            // SN is marked IsBreak = true and links to BeginEventCode 18. The breakfast interval
            // on the calendar day refers to the same AttendanceTypeId 4.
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

            // The second IsBreak type. Unlike SN its ToWorkTime is false, and the only scheduled
            // break on the calendar day uses id 4, not this id 5.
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


            // From this entry on, BeginEventId no longer equals AttendanceTypeId (11 against 6).
            // The two ids have to be kept apart when types are added or matched.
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

            // A working-time type with begin code 26. No swipe in this test uses that code.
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

            // Its begin code 150 stands apart from the small codes of the other Period types. No
            // swipe here uses it, so it plays no part in the expected totals.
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

            // US1 to US5 take begin codes 101–105 and event ids 13–17, one step each. None of
            // those codes appears among the swipes.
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

            // The only user type marked IsBreak, alongside SN and PO. Like SN, its ToWorkTime is
            // true.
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

            // Plain working-time type with begin code 103, not used by any event here.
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

            // Plain working-time type with begin code 104, not used by any event here.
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

            // Its Name keeps a trailing space as written. It is flagged IsBreak = false and
            // ToWorkTime = true.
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

            // Ids 31 and 32 are added before 26–30, so list position does not follow
            // AttendanceTypeId. The tests look types up by Code, not by index.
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

            // Working-time type with begin code 37. No swipe in this test carries it.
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

            // N1–N5 are the Overtime-kind types whose sums the per-type overtime tests read. All
            // five are expected to stay at zero for this day.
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

            // Overtime kind with ToWorkTime true and begin code 21. Its expected sum is zero, like
            // that of each other N type.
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

            // Overtime kind with begin code 22. The N3 test expects a zero sum.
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

            // Overtime kind with begin code 23. The N4 test expects a zero sum.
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

            // Last of the overtime types, with begin code 24. Codes 20–24 cover N1–N5 in order,
            // and no event uses any of them.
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

            // The Day-period absence types have no begin event (both ids set to -1). They take
            // part only through absence records, and the absence list is empty here.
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

            // Same shape as NN, but ToWorkTime is true. The two entries differ in that flag and in
            // their ids and codes.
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

            // Day-period absence counted to work time. It has no Holiday flag, and no absence
            // record uses it here.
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

            // The first Day type with Holiday = true. That flag is set on this type and on UW,
            // UWZ, UM, UT, UWY, UB and UO.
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

            // Day-period absence with ToWorkTime true and Holiday false. It is unused while
            // _absences stays empty.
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

            // Holiday = true and ToWorkTime = true, the same flag pair as the leave types after it
            // except UB.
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

            // Same flags as UW, told apart only by id 20 and its codes.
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

            // Same flags as UW, with id 21.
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

            // Same flags as UW, with id 22.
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

            // Same flags as UW, with id 23.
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

            // The only Day type with Holiday = true and ToWorkTime = false.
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

            // Same flags as UW, with id 25.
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

            // Added last with id 33, after id 25, which closes the range 1–33. ToWorkTime is true
            // and Holiday is false.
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
        /// Assigns every input field a new object on each call, so no test sees lists left over
        /// from another. The order inside matters: the employee exists before its calendar day is
        /// attached, and the events are built after it because each refers to _employee.
        /// </summary>
        private void SetupEmployee()
        {
            // The start and end are the same midnight. SetupTest widens them by a day on each side
            // to form the calculation window.
            _fromDateTime = new DateTime(2013, 1, 14, 0, 0, 0);
            _toDateTime = new DateTime(2013, 1, 14, 0, 0, 0);

            // DismissDate and EmploymentDate are DateTime.MinValue. The tests expect the 14th to
            // be calculated normally with these values.
            _employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Nowak",
                FirstName = "Adam",
                Calendar = new TaCalendar
                {
                    CalendarId = 9,
                    CalendarName = "Tygodniowy 7:00 - 15:00",
                    CalendarYear = 2013,
                    CalendarDays =
                        new List<TaCalendarWorkDayDef>()
                },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // This is the only calendar day. It is a fixed 07:00–15:00 workday with an 8-hour
            // norm. Its time-of-day fields use a 2000-01-01 placeholder date, so only their hour
            // and minute are meant to matter. The accepted swipe window is 05:00–17:00, through
            // DayDefBegin/DayDefEnd and EarlierEntryTime/LaterExitTime. Both swipes fall inside
            // it.
            TaCalendarWorkDayDef dywork7xx15DefCalendarEntry = new TaCalendarWorkDayDef
                                                                   {
                                                                       WorkDayDate = new DateTime(2013, 1, 14, 0, 0, 0),
                                                                       DayDefinitionId = 2975,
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
                                                                       LaterExitTime =
                                                                           new DateTime(2000, 1, 1, 17, 0, 0),
                                                                       EarlierEntryTime =
                                                                           new DateTime(2000, 1, 1, 5, 0, 0),
                                                                       OvertimeCalcType = 0,
                                                                       WorkHoursNorm = new TimeSpan(8, 0, 0),
                                                                       NightTimeBegin = new DateTime(2000, 1, 1, 5, 0, 0)
                                                                           ,
                                                                       NightTimeEnd = new DateTime(2000, 1, 1, 12, 0, 0)
                                                                           ,
                                                                       NumberOfShifts = 0,
                                                                       BegFirstShiftDate =
                                                                           new DateTime(2000, 1, 1, 14, 0, 0),
                                                                       BegEndWorkHour =
                                                                           new DateTime(2000, 1, 1, 5, 0, 0),
                                                                       BeginWorkPrecisionEnabled = true,
                                                                       EndWorkPrecisionEnabled = true,
                                                                       BeginWorkPresision = 60,
                                                                       EndWorkPrecision = 60,
                                                                       BeginWorkMargin = 1,
                                                                       EndWorkMargin = 1,
                                                                       DelayAfterTime = DateTime.MinValue,
                                                                       EarlierExitBeforeTime = DateTime.MinValue,
                                                                       SunAndHolidayCountBegin =
                                                                           new DateTime(2013, 1, 1, 5, 0, 0),
                                                                       Breaks = new List<TaAttendanceInterval>(),
                                                                       Overtimes = new List<TaAttendanceInterval>(),
                                                                       Shifts = new List<TaAttendanceInterval>(),
                                                                       ListNormativeMinConstraints =
                                                                           new List<TaConstraint>(),
                                                                       ListNormativeMaxConstraints =
                                                                           new List<TaConstraint>()
                                                                   };


            // Unlike the day definition, the breakfast break carries the full date of the worked
            // day, 10:00–10:15 on 2013-01-14. The PR total of 7:45 depends on this 15-minute
            // length.
            dywork7xx15DefCalendarEntry.Breaks.Add(new TaAttendanceInterval
                {
                    AttType = TaIntervalType.TaBreak,
                    BeginInterval = new DateTime(2013, 1, 14, 10, 0, 0),
                    EndInterval = new DateTime(2013, 1, 14, 10, 15, 0),
                    AttendanceType = new TaAttendancePeriod
                        {
                            AttendanceTypeId = 4,
                            Code = "SN",
                            Name = "Śniadanie",
                            ShortName = "",
                            Color = -8388652,
                            PeriodType = TaAttendancePeriodType.Period,
                            BeginEventId = 4,
                            PredefinedCode = "SN",
                            ToWorkTime = true,
                            Holiday = false,
                            ToLeaveAllowance = false
                        },
                    Trim = false
                });

            // The day must be added before SetupTest runs, because the work period captures this
            // employee and its calendar.
            _employee.Calendar.CalendarDays.Add(dywork7xx15DefCalendarEntry);

            // The types are built before the events, but the events do not refer to these objects.
            // Each event carries its own TaEventType, and only the numeric code ties a swipe to a
            // type.
            setupAttendanceTypes();
            // A new list on every call. The entry is added before the exit, which keeps the list
            // in time order.
            _events = new List<TaEvent>();
            // Entry swipe. EventCode 0 matches the BeginEventCode of the PR type (id 1), so
            // presence is tracked as work from this point.
            _events.Add(new TaEvent
                {
                    EventID = 1,
                    AnEmployee = _employee,
                    EventController = new TaControlPoint
                        {
                            ControlPointId = 0,
                            ControlPointTaid = "3",
                            Address = 3,
                            Name = "Wejście Biuro",
                            IsActive = false,
                            AttypeId = 0,
                            IpAddress = "",
                            IpPort = 0
                        },
                    EventDate = new DateTime(2013, 1, 14, 6, 58, 20),
                    IsDeleted = false,
                    TaType = new TaEventType
                        {
                            EventTypeId = 1,
                            EventCode = 0,
                            EventName = "Wejście",
                            Predefined = true
                        }
                });
            // Exit swipe. EventCode 16 matches the BeginEventCode of the PP type (id 2), which has
            // ToWorkTime = false, so presence stops counting here.
            _events.Add(new TaEvent
                {
                    EventID = 2,
                    AnEmployee = _employee,
                    EventController = new TaControlPoint
                        {
                            ControlPointId = 0,
                            ControlPointTaid = "4",
                            Address = 4,
                            Name = "Wyjście Biuro",
                            IsActive = false,
                            AttypeId = 0,
                            IpAddress = "",
                            IpPort = 0
                        },
                    EventDate = new DateTime(2013, 1, 14, 15, 21, 20),
                    IsDeleted = false,
                    TaType = new TaEventType
                        {
                            EventTypeId = 2,
                            EventCode = 16,
                            EventName = "Wyjście",
                            Predefined = true
                        }
                });

            // There are no absences and no type pairs, so only the two swipes and the scheduled
            // break drive the results.
            _absences = new List<TAAbsence>();
            // A new list each call, so repeated setup leaves exactly one holiday in it.
            _holidays = new List<TaHoliday>();
            // The holiday is dated on the same day as the calendar entry and both swipes. Moving
            // any of these dates apart changes what the holiday and other tests check.
            _holidays.Add(new TaHoliday
            {
                HolidayName = "New Years Day",
                HolidayDate = new DateTime(2013, 1, 14, 0, 0, 0)
            });

            // Empty rather than null, matching how _absences is set.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

        }

        /// <summary>
        /// Checks counted work time. The following tests each read a different figure from the same
        /// setup.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsWorkTimeOK()
        {
            // Input is rebuilt before every calculation so that no earlier test's lists or work
            // period carry over. The other tests follow the same order.
            SetupEmployee();
            SetupTest();
            // Calculates over the whole window, from the 13th to the 15th, although only the 14th
            // has a calendar day, swipes and a holiday.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Results are read from the engine's work history after CalculateWorkResults. Reading
            // it before the calculation would not reflect this period.
            var workhist = CalculationEngine.WorkHistory();
            // Counted work time. Judged by the expected values, it differs from GetTimePeriod in
            // the next test, which returns raw presence (8:00 here against 8:23 there).
            var wh = workhist.GetCalcTimePeriod();

            // The counted work time equals the 8-hour WorkHoursNorm. The 1:40 before 07:00 and the
            // 21:20 after 15:00 are present but not counted, which leaves the scheduled
            // 07:00–15:00.
            Assert.AreEqual(new TimeSpan(08, 00, 00), wh);
        }

        /// <summary>
        /// Raw presence, compared with the counted time of the previous test: 8:23 − 8:00 = 0:23,
        /// which is the 1:40 before 07:00 plus the 21:20 after 15:00.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhist = CalculationEngine.WorkHistory();
            // Unlike GetCalcTimePeriod, this figure keeps the minutes outside the scheduled hours.
            var wh = workhist.GetTimePeriod();

            // Total presence is the exit swipe minus the entry swipe: 15:21:20 − 06:58:20 =
            // 8:23:00. The seconds match, so no rounding is involved.
            Assert.AreEqual(new TimeSpan(08, 23, 00), wh);
        }

        /// <summary>
        /// Work time booked to the PR type alone. The 7:45 expected here plus the 0:15 break gives
        /// back the 8:00 of the first test.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhist = CalculationEngine.WorkHistory();
            // Looked up by the Code string of the first type in setupAttendanceTypes.
            var wh = workhist.GetAttendanceSumCalcTimePeriod("PR");

            // PR time is the 8:00 worked minus the 15-minute breakfast break from 10:00 to 10:15
            // (8:00 − 0:15 = 7:45). So the SN break is reported apart from PR even though SN has
            // ToWorkTime = true.
            Assert.AreEqual(new TimeSpan(07, 45, 00), wh);
        }

        /// <summary>
        /// Night time within counted work. Had presence from the 06:58:20 entry been used, the
        /// overlap with 05:00–12:00 would be 5:01:40. The expected 5:00 therefore also shows that
        /// the early minutes are left out.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhist = CalculationEngine.WorkHistory();
            // Read after the same calculation as the other tests, with the night window taken from
            // the calendar day's NightTimeBegin and NightTimeEnd.
            var wh = workhist.GetNightTime();

            // Night time is where counted work (07:00–15:00) overlaps the
            // NightTimeBegin–NightTimeEnd window (05:00–12:00), that is 07:00–12:00 = 5:00. The
            // breakfast break inside that window is not taken off this figure.
            Assert.AreEqual(new TimeSpan(05, 00, 00), wh);
        }

        /// <summary>
        /// The overall overtime sum. Had the 21:20 after EndWork been treated as overtime, this
        /// would be 0:21:20 instead of zero.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhist = CalculationEngine.WorkHistory();
            var wh = workhist.GetOvertimesSum();

            // The 21:20 after EndWork and the 1:40 before StartWork must yield no overtime at all.
            // Precision (60) and margin (1) are enabled on both ends and OvertimeCalcType is 0.
            Assert.AreEqual(new TimeSpan(00, 00, 00), wh);
        }

        /// <summary>
        /// First of five per-type overtime checks, one for each of N1–N5.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhist = CalculationEngine.WorkHistory();
            // Each overtime type is checked on its own, so time landing in the wrong bucket shows
            // up even when the overall sum is right.
            var wh = workhist.GetAttendanceSumCalcTimePeriod("N1");

            Assert.AreEqual(new TimeSpan(00, 00, 00), wh);
        }

        /// <summary>
        /// Same check for N2. With all five types expected at zero, they agree with the zero
        /// overall sum.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhist = CalculationEngine.WorkHistory();
            // Looked up by Code "N2", the 100% overtime type in the catalogue.
            var wh = workhist.GetAttendanceSumCalcTimePeriod("N2");

            Assert.AreEqual(new TimeSpan(00, 00, 00), wh);
        }

        /// <summary>
        /// Same check for N3.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhist = CalculationEngine.WorkHistory();
            var wh = workhist.GetAttendanceSumCalcTimePeriod("N3");

            Assert.AreEqual(new TimeSpan(00, 00, 00), wh);
        }

        /// <summary>
        /// Same check for N4.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhist = CalculationEngine.WorkHistory();
            var wh = workhist.GetAttendanceSumCalcTimePeriod("N4");

            Assert.AreEqual(new TimeSpan(00, 00, 00), wh);
        }

        /// <summary>
        /// Same check for N5, the last of the overtime types in the catalogue.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhist = CalculationEngine.WorkHistory();
            var wh = workhist.GetAttendanceSumCalcTimePeriod("N5");

            Assert.AreEqual(new TimeSpan(00, 00, 00), wh);
        }

        /// <summary>
        /// Expects holiday time to equal the counted 8:00, not the 8:23 of presence, so holiday
        /// time follows counted work.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhist = CalculationEngine.WorkHistory();
            // Read after the calculation, which was given the single holiday through
            // WorkPeriod.Holidays.
            var wh = workhist.GetSunAndHolidays();

            // The whole 8:00 of counted work is expected as Sunday-and-holiday time, because the
            // only TaHoliday falls on the worked day, 2013-01-14.
            Assert.AreEqual(new TimeSpan(08, 00, 00), wh);
        }

        /// <summary>
        /// Only the on-time side is covered. The entry comes 1:40 before StartWork.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhist = CalculationEngine.WorkHistory();
            // Expected to be zero because the entry swipe precedes the scheduled start.
            var wh = workhist.GetDelays();

            // Entry at 06:58:20 is before StartWork 07:00, so no lateness is expected.
            Assert.AreEqual(new TimeSpan(00, 00, 00), wh);
        }

        /// <summary>
        /// Only the late-leaving side is covered. The exit comes 21:20 after EndWork.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workhist = CalculationEngine.WorkHistory();
            // Expected to be zero because the exit swipe follows the scheduled end.
            var wh = workhist.GetEarlierExits();

            // Exit at 15:21:20 is after EndWork 15:00, so no early leave is expected.
            Assert.AreEqual(new TimeSpan(00, 00, 00), wh);
        }
    }
}
