/*
 * Builds one shift-work scenario for a single employee, runs the calculation engine on it, and
 * checks the totals the engine reports. SetupEmployee fills the private fields: the dates, the
 * employee with a one-day calendar, the attendance type catalogue and the punch list. SetupTest
 * wraps those fields into WorkPeriod. Each test then passes WorkPeriod to CalculateWorkResults and
 * reads one figure from the history returned by WorkHistory(). The fields, WorkPeriod and the
 * engine all live on the fixture instance, so each test must run SetupEmployee before SetupTest,
 * and both before the calculation.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Fixture for one employee on a three-shift work day running from 06:00 on 27 Jan 2015 to
    /// 06:00 on 28 Jan. The punches cover the night shift of 27 Jan, from 21:50 to about 07:42 next
    /// morning.
    /// </summary>
    [TestFixture]
    public class T624_Zmianowy
    {
        #region Constructor
        /// <summary>
        /// NUnit runs every test on the same fixture instance, so this one engine serves all tests.
        /// Each test therefore rebuilds the employee and the work period before it calculates.
        /// </summary>
        public T624_Zmianowy()
        {            

            // The engine sits behind the ICalculationEngine property, so the tests touch it only
            // through CalculateWorkResults and WorkHistory.
            CalculationEngine = new RmDrataraTaCalculationEngine();
            
        }
        #endregion

        #region Private Properties

        /// <summary>
        /// Filled by SetupEmployee. SetupTest reads these fields, so SetupEmployee must run first
        /// or the work period is built from nulls.
        /// </summary>
        TaEmployee _employee;
        /// <summary>
        /// Both dates are set at midnight by SetupEmployee. SetupTest shifts them, so 27 Jan 00:00
        /// becomes a FromDateTime of 26 Jan 00:00.
        /// </summary>
        DateTime _fromDateTime;
        /// <summary>
        /// SetupTest shifts this one the other way: 28 Jan 00:00 plus one day gives a ToDateTime of
        /// 29 Jan 00:00.
        /// </summary>
        DateTime _toDateTime;
        
        /// <summary>
        /// SetupEmployee leaves this list empty, so the work period carries no holiday dates.
        /// </summary>
        List<TaHoliday> _holidays;
        /// <summary>
        /// The punch list. It holds entries, exits and one deleted exit, in the order they were
        /// written rather than by time.
        /// </summary>
        List<TaEvent> _events;
        /// <summary>
        /// Left empty by SetupEmployee, so the engine receives no absences to place on any day.
        /// </summary>
        List<TAAbsence> _absences;

        /// <summary>
        /// The catalogue built by setupAttendanceTypes. The tests query "PR" and "N1" to "N5" by
        /// these same Code strings, so a code renamed here must be renamed in the assertions too.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// SetupEmployee sets this to an empty list. The period therefore carries no type pairs.
        /// </summary>
        List<TaAttendanceTypesPair> _attendanceTypesPairs;

        #endregion
        #region public Properties
        /// <summary>
        /// Assigned once in the constructor and never replaced by the tests, so every calculation
        /// in the fixture goes through the same engine object.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Rebuilt by SetupTest before each calculation from whatever SetupEmployee last put in the
        /// fields.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Builds the work period from the fields that SetupEmployee filled. The range is widened
        /// by one day each side, from 26 Jan to 29 Jan, so the night shift that crosses midnight
        /// into 28 Jan and its morning exit punches fall inside it.
        /// </summary>
        private void SetupTest()
        {
            // A period left by an earlier test on this fixture instance is dropped here. The
            // calculation that follows then sees only the data built by the latest SetupEmployee
            // call.
            if (WorkPeriod != null)
            { 
                // The object initializer below assigns a fresh TaWorkPeriod straight after this
                // line.
                WorkPeriod = null;
            }
            // Holidays, absences and attendance type pairs are passed as empty lists, not null, so
            // the engine always gets a collection.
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
        /// Same setup order as each test uses: employee data first, then the work period built from
        /// it.
        /// </summary>
        public void InitializaData()
        {
            // Must come first: it fills every field that SetupTest copies into the work period.
            SetupEmployee();
            // Reads the fields just filled and stores the result in WorkPeriod, ready for
            // CalculateWorkResults.
            SetupTest();
        }

        /// <summary>
        /// Attendance type catalogue. Period types are tied to an event code through
        /// BeginEventCode, and day types use -1 for both event fields. ToWorkTime decides whether
        /// time of that type counts toward worked time. IsBreak marks break types.
        /// </summary>
        void setupAttendanceTypes()
        {
            // A new list is made on every call. Repeated SetupEmployee runs on the same fixture
            // instance therefore replace the catalogue and do not add duplicate entries to it.
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR has BeginEventCode 0, the same EventCode carried by the two entry punches in
            // SetupEmployee. Its ToWorkTime is true, and the tests expect 7:30 recorded under this
            // code.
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
                        // PP has BeginEventCode 16, the same EventCode carried by every exit punch
                        // in SetupEmployee. Its ToWorkTime is false, so it is the only non-working
                        // type among PR, PP and WS.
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
                        // WS counts as work time, like PR. No punch in this fixture carries its
                        // event code 17.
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
                        // SN is a break that still counts toward work time (ToWorkTime true). The
                        // SN breaks in the day definition use this type.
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
                        // PO is a break that does not count toward work time (ToWorkTime false).
                        // This is why the PO breaks in the day definition reduce worked time and
                        // night time.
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
                        // ZP is one of two period types here with ToWorkTime false, together with
                        // PP. No punch in this fixture carries its event code 25.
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
                        // DYZ counts toward work time and is a plain attendance type. Its event
                        // code 26 does not appear in the punch list.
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
                        // WSZ uses BeginEventCode 150, the only code in this catalogue above 105.
                        // No punch in the fixture carries it.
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
                        // US1 to US5 take BeginEventCode 101 to 105 in order. None of these codes
                        // appears in the punch list.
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
                        // US2 is a second type with both IsBreak and ToWorkTime true, like SN. Its
                        // time would count as work while being marked as a break.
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
                        // US3 counts as work time and has IsBreak false. It differs from US1 only
                        // in its ids, codes and colour.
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
                        // US4 is set up the same way as US3, with BeginEventCode 104.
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
                        // US5 has IsBreak false despite its name. Only the IsBreak flag, not the
                        // name, marks a type as a break here, and SN, PO and US2 are the types
                        // that set it.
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
                        // AttendanceTypeId jumps from 13 to 31 here, and 26 to 30 follow after 32.
                        // Ids are neither contiguous nor in list order, so a type cannot be found
                        // by its position in the list.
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
                        // P15 counts as work time and carries event code 37. No punch here uses
                        // that code.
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
                        // N1 to N5 are the overtime buckets (AdditionalsType.Overtime). The tests
                        // expect only N1 to receive time.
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
                        // N2 is the second overtime type. The day definition attaches only N1, and
                        // the N2 test expects zero.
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
                        // N3 is built like N2, with its own ids and BeginEventCode 22. Its test
                        // also expects zero.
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
                        // N4 has BeginEventCode 23, the next in the run from 20 for N1. Its test
                        // expects zero.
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
                        // N5 ends the overtime run with BeginEventCode 24. The tests expect zero
                        // here as well.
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
                        // Day-based absence types have no begin event; -1 in BeginEventId and
                        // BeginEventCode marks that.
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
                        // Of the day types, only NN and UB have ToWorkTime false. NU and the rest
                        // count toward work time.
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
                        // DE is a day-based absence counted as work time. The absence list passed
                        // with the period is empty, so no day in this fixture is given this type.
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
                        // ONC is a day type with Holiday set to true, as are UW, UWZ, UM, UT, UWY,
                        // UB and UO.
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
                        // KR has Holiday false and ToWorkTime true, the same flags as NU and DE.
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
                        // UW has Holiday true and ToWorkTime true. No absence of this type is
                        // supplied.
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
                        // UWZ carries the same flags as UW and differs only in its ids, code and
                        // colour.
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
                        // UM carries the same flags as UW. It stays unused here because the
                        // absence list is empty.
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
                        // UT is built like UM, with its own ids and code.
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
                        // UWY carries the same flags as UW, with AttendanceTypeId 23.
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
                        // UB is the one day type with Holiday true and ToWorkTime false.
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
                        // UO ends the Holiday-true group and carries the same flags as UW.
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
                        // CH has AttendanceTypeId 33, the highest in the catalogue. It is a day
                        // type with Holiday false and ToWorkTime true.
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
        /// Builds the employee, the single calendar day, the attendance type catalogue and the
        /// punch list. The tests then assert against these exact values, so changing any time here
        /// changes the expected results.
        /// </summary>
        private void SetupEmployee()
        {
            // The calculation covers 27 Jan to 28 Jan. SetupTest widens this by a day on each
            // side.
            _fromDateTime = new DateTime(2015,1,27);
            // Both bounds are bare dates with no time part. The shift times come from the day
            // definition and the punches, not from these values.
            _toDateTime = new DateTime(2015, 1, 28);
            // EmploymentDate is before 27 Jan and DismissDate is MinValue, so the whole tested
            // range falls inside employment.
            _employee = new TaEmployee { EmployeeId = 3, EmployeeTaid = "004", LastName = "Testowski", FirstName = "Jan", Calendar = new TaCalendar { CalendarId = 0, CalendarName = "Kalendarz_001", CalendarYear = 2015, CalendarDays = new List<TaCalendarWorkDayDef>() }, Groupid = 3, EmploymentDate = new DateTime(2015, 1, 1, 11, 18, 17), DismissDate = DateTime.MinValue };

            // Shifted working time with three shifts. The first shift begins at 06:00 on 27 Jan,
            // and the shifts tile the 24 hours up to 06:00 on 28 Jan.
            var day1Def = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2015,1,27),
                DayDefinitionId = 2868,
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
                OvertimeCalcType = 1,
                WorkHoursNorm = new System.TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 3,
                BegFirstShiftDate = new DateTime(2015,1,27,6,0,0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 60,
                EndWorkPrecision = 60,
                BeginWorkMargin = 1,
                EndWorkMargin = 1,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015,1,27,6,0,0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };

            // N1 is the overtime type used for this day, which is why the tests expect all
            // overtime under N1 and none under N2 to N5.
            day1Def.Overtimes.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2015, 1, 27, 8, 0, 0),
                EndInterval = new DateTime(2015, 1, 27, 8, 0, 0),
                AttendanceType = new TaAttendancePeriod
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
            
            // Three consecutive eight-hour shifts: 06-14, 14-22 and 22-06. The last one ends on 28
            // Jan, and it is the shift matched by the punches.
            day1Def.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 27, 6, 0, 0),
                EndInterval = new DateTime(2015, 1, 27, 14, 0, 0),
                AttendanceType = null,
                Trim = false
            });
            
            // The middle shift, 14:00 to 22:00 on 27 Jan, ends exactly where the night shift
            // begins. No punch in this fixture falls between 14:00 and 21:50 on 27 Jan.
            day1Def.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 27, 14, 0, 0),
                EndInterval = new DateTime(2015, 1, 27, 22, 0, 0),
                AttendanceType = null,
                Trim = false
            });
            
            // The night shift runs for 8 hours, the same as the day's WorkHoursNorm. It matches
            // the day's NightTimeBegin of 22:00 and NightTimeEnd of 06:00, so the whole shift lies
            // in the night window. The 21:50:10 entry comes about ten minutes before its start,
            // and the second entry at 05:41:20 on 28 Jan falls inside it, with no exit in between.
            day1Def.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 27, 22, 0, 0),
                EndInterval = new DateTime(2015, 1, 28, 6, 0, 0),
                AttendanceType = null,
                Trim = false
            });

         
            // Each shift has a 30 minute SN break followed by a 10 minute PO break. SN counts as
            // work and PO does not.
            day1Def.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 27, 10, 0, 0),
                EndInterval = new DateTime(2015, 1, 27, 10, 30, 0),
                AttendanceType = new TaAttendancePeriod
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
            
            // The SN break of the middle shift, 16:00 to 16:30, is followed by its PO break at
            // 16:30. No punches fall in that stretch.
            day1Def.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 27, 16, 0, 0),
                EndInterval = new DateTime(2015, 1, 27, 16, 30, 0),
                AttendanceType = new TaAttendancePeriod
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
            
            // Breaks of the night shift, 01:00 SN and 01:30 PO. Only the 10 minute PO break lies
            // inside the night window and is not work. For example, 22:00 to 06:00 is 8:00, minus
            // 0:10 of PO, which gives the 7:50 night time expected below.
            day1Def.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 27, 1, 0, 0),
                EndInterval = new DateTime(2015, 1, 27, 1, 30, 0),
                AttendanceType = new TaAttendancePeriod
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
            
            // The PO breaks start exactly where the matching SN breaks end, at 10:30, 16:30 and
            // 01:30, so each shift has a 40-minute run of breaks. This one belongs to the 06:00 to
            // 14:00 shift.
            day1Def.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 27, 10, 30, 0),
                EndInterval = new DateTime(2015, 1, 27, 10, 40, 0),
                AttendanceType = new TaAttendancePeriod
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

            // The PO break of the middle shift. Like every PO entry here, it copies the
            // catalogue's ToWorkTime false, while the SN entries copy true.
            day1Def.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 27, 16, 30, 0),
                EndInterval = new DateTime(2015, 1, 27, 16, 40, 0),
                AttendanceType = new TaAttendancePeriod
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

            // Dated 27 Jan like the 01:00 SN break above it. Both therefore sit in the hours
            // before the 06:00 start of the day, not inside the 22:00 to 06:00 shift that ends on
            // 28 Jan.
            day1Def.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 1, 27, 1, 30, 0),
                EndInterval = new DateTime(2015, 1, 27, 1, 40, 0),
                AttendanceType = new TaAttendancePeriod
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

            // The calendar holds only this one day, 27 Jan. The widened period from 26 to 29 Jan
            // has no day definition for the other dates.
            _employee.Calendar.CalendarDays.Add(day1Def);


            // Fills _attendancetypes. It has to run before SetupTest copies the field into the
            // work period, but it does not depend on the calendar built above.
            setupAttendanceTypes();

            // The punches are listed out of chronological order: the 07:42 office exit on 28 Jan
            // comes after the 14:01 exit. The 06:23 exit is marked IsDeleted, and the tests assume
            // it is ignored. The first entry at 21:50 on 27 Jan and the office exit at 07:42 on 28
            // Jan give the 9:52 total presence expected below. The 07:21 exit on 27 Jan has no
            // earlier entry.
            _events = new List<TaEvent>(new TaEvent[] { new TaEvent{EventID=546, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0, ControlPointTaid="4", Address=4, Name="Wyjście Produkcja", IsActive=false, AttypeId=0, IpAddress="", IpPort=0}, EventDate=new DateTime(2015,1,27,7,21,10), IsDeleted=false, TaType=new TaEventType{EventTypeId=2, EventCode=16, EventName="Wyjście", Predefined=true}}, new TaEvent{EventID=562, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0, ControlPointTaid="3", Address=3, Name="Wejście Produkcja", IsActive=false, AttypeId=0, IpAddress="", IpPort=0}, EventDate=new DateTime(2015,1,27,21,50,10), IsDeleted=false, TaType=new TaEventType{EventTypeId=1, EventCode=0, EventName="Wejście", Predefined=true}}, new TaEvent{EventID=564, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0, ControlPointTaid="3", Address=3, Name="Wejście Produkcja", IsActive=false, AttypeId=0, IpAddress="", IpPort=0}, EventDate=new DateTime(2015,1,28,5,41,20), IsDeleted=false, TaType=new TaEventType{EventTypeId=1, EventCode=0, EventName="Wejście", Predefined=true}}, new TaEvent{EventID=571, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0, ControlPointTaid="4", Address=4, Name="Wyjście Produkcja", IsActive=false, AttypeId=0, IpAddress="", IpPort=0}, EventDate=new DateTime(2015,1,28,6,23,0), IsDeleted=true, TaType=new TaEventType{EventTypeId=2, EventCode=16, EventName="Wyjście", Predefined=true}}, new TaEvent{EventID=582, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0, ControlPointTaid="4", Address=4, Name="Wyjście Produkcja", IsActive=false, AttypeId=0, IpAddress="", IpPort=0}, EventDate=new DateTime(2015,1,28,14,1,20), IsDeleted=false, TaType=new TaEventType{EventTypeId=2, EventCode=16, EventName="Wyjście", Predefined=true}}, new TaEvent{EventID=688, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0, ControlPointTaid="2", Address=2, Name="Wyjście Biuro", IsActive=false, AttypeId=0, IpAddress="", IpPort=0}, EventDate=new DateTime(2015,1,28,7,42,0), IsDeleted=false, TaType=new TaEventType{EventTypeId=2, EventCode=16, EventName="Wyjście", Predefined=true}}});
            
            // An empty list, not null, so SetupTest hands the engine a collection with nothing in
            // it.
            _absences = new List<TAAbsence>();

            // No holidays are listed. Any Sunday or holiday time would have to come from the dates
            // themselves, and the asserted value is zero.
            _holidays = new List<TaHoliday>();

            
            // Empty like the absence and holiday lists. The calculation runs with no type pairs
            // configured.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Every test rebuilds the data and recalculates from scratch, so tests do not depend on
        /// run order or on each other's engine state.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeOK()
        {
            // Rebuilds every field first. A test that skipped this would use whatever an earlier
            // test on this instance left behind.
            SetupEmployee();
            // Turns the fresh fields into WorkPeriod, spanning 26 to 29 Jan.
            SetupTest();
            // Runs the full calculation on the period. Everything asserted below is read back from
            // the engine afterwards.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // The history is fetched straight after this test's own calculation, so the figure
            // read belongs to the data built above.
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Calculated work time. This is compared with the raw presence span in the next test.
            TimeSpan calctime = workHistory.GetCalcTimePeriod();
            // Worked time is 8:50, which is the 8 hour norm plus 0:50 of overtime.
            Assert.AreEqual(new TimeSpan(8,50,0), calctime);
        
        }

        /// <summary>
        /// The punch times carry seconds (21:50:10, 05:41:20, 14:01:20), but every expected value
        /// in the fixture is a whole number of minutes.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsTotalTimeOK()
        {
            // Same setup sequence as every test: employee data, then work period, then
            // calculation.
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // GetTimePeriod gives the raw span of presence, not the calculated work time. The two
            // are expected to differ by 1:02: 9:52 here against 8:50 in the work-time test.
            TimeSpan calctime = workHistory.GetTimePeriod();
            // Total presence runs from 21:50 on 27 Jan to 07:42 on 28 Jan, which is 9:52.
            Assert.AreEqual(new TimeSpan(9,52,0), calctime);
        }

        /// <summary>
        /// Narrows the work-time check to a single attendance code.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // "PR" has to match the Code of the first catalogue entry. A code that matches nothing
            // is expected to sum to zero, as the N2 to N5 tests show.
            TimeSpan calctime = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            // Only time recorded as the PR work type, 7:30, is summed here. This is less than the
            // 8:50 worked time.
            Assert.AreEqual(new TimeSpan(7,30,0), calctime);

        }

        /// <summary>
        /// Checks the time counted inside the day's night window of 22:00 to 06:00.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // The night window wraps midnight, because NightTimeEnd at 06:00 is earlier than
            // NightTimeBegin at 22:00 on the day definition.
            TimeSpan calctime = workHistory.GetNightTime();
            // Night time is the presence within 22:00 to 06:00, minus the 10 minute PO break: 8:00
            // - 0:10 = 7:50.
            Assert.AreEqual(new TimeSpan(7,50,0), calctime);
        }

        /// <summary>
        /// Total overtime across all overtime types. The next five tests split this figure by code.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Expected to equal the work time minus the 8-hour norm: 8:50 - 8:00 = 0:50.
            TimeSpan calctime = workHistory.GetOvertimesSum();
            // Total overtime equals the N1 amount, because N1 is the only overtime type attached
            // to the day.
            Assert.AreEqual(new TimeSpan(0,50,0), calctime);
        }

        /// <summary>
        /// Together with the total-overtime test, this pins all 0:50 of overtime to N1.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // "N1" matches the code of the overtime interval attached to the day definition as
            // well as the catalogue entry.
            TimeSpan calctime = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0,50,0), calctime);
        }

        /// <summary>
        /// With all overtime booked under N1, each of the remaining overtime codes must sum to
        /// zero.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // A code with nothing recorded is expected to return TimeSpan.Zero, not to fail.
            TimeSpan calctime = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0,0,0), calctime);
        }

        /// <summary>
        /// Same zero check as for N2, applied to N3.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Expects a zero sum for N3, which has no time recorded in this scenario.
            TimeSpan calctime = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0,0,0), calctime);
        }

        /// <summary>
        /// Same zero check, applied to N4.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Expects a zero sum for N4, which has no time recorded in this scenario.
            TimeSpan calctime = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0,0,0), calctime);
        }

        /// <summary>
        /// Same zero check, applied to N5, the last overtime code.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Together with N1 holding 0:50, this confirms that the N1 to N5 split adds up to the
            // 0:50 total.
            TimeSpan calctime = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0,0,0), calctime);
        }

        /// <summary>
        /// The day definition sets SunAndHolidayCountBegin to 06:00 on 27 Jan, the same moment the
        /// first shift starts.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Read from the same history as the other figures. Only the setup differs from test to
            // test, and here that setup is the same in every test.
            TimeSpan calctime = workHistory.GetSunAndHolidays();
            // No holidays are supplied and 27 Jan 2015 is a Tuesday, so Sunday and holiday time is
            // zero.
            Assert.AreEqual(new TimeSpan(0,0,0), calctime);
        }

        /// <summary>
        /// DelayAfterTime is DateTime.MinValue on the day definition. Lateness therefore rests on
        /// the shift start and the entry punch alone.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Compares the first entry with the 22:00 start of the matched shift. Because 21:50:10
            // is earlier, zero is expected.
            TimeSpan calctime = workHistory.GetDelays();
            // The entry at 21:50 comes before the 22:00 shift start, so no lateness is expected.
            Assert.AreEqual(new TimeSpan(0,0,0), calctime);
        }

        /// <summary>
        /// EarlierExitBeforeTime is DateTime.MinValue on the day definition, as DelayAfterTime is.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Every exit punch on 28 Jan, deleted or not, is at 06:23 or later, past the 06:00 end
            // of the night shift. The result does not depend on the deleted punch being skipped.
            TimeSpan calctime = workHistory.GetEarlierExits();
            // The last exit comes after the 06:00 shift end, so no early departure is expected.
            Assert.AreEqual(new TimeSpan(0,0,0), calctime);
        }
        #endregion

    }
}
