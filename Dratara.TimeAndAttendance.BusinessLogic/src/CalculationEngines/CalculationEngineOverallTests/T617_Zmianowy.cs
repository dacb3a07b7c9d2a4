/*
 * Builds one fixed scenario and checks the totals an RmDrataraTaCalculationEngine reports for it.
 * The scenario is one employee whose calendar holds a single three-shift day definition, plus a
 * catalogue of 33 attendance types and six clock events spread over two calendar days. Every test
 * follows the same path. SetupEmployee fills the private fields, SetupTest copies them into a new
 * TaWorkPeriod, CalculateWorkResults processes that period, and WorkHistory is queried for one
 * figure that is compared with a fixed TimeSpan. SetupEmployee must run before SetupTest, because
 * SetupTest only reads the fields. The engine is created once and shared, while the period and all
 * its lists are rebuilt for each test.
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
    /// NUnit runs each [Test] method of this class. By default it creates a single instance of the
    /// fixture for all of them, so the fields and the engine object carry over from one test to the
    /// next. That is why every test rebuilds its data before calculating.
    /// </summary>
    [TestFixture]
    public class T617_Zmianowy
    {
        /// <summary>
        /// The engine under test, held through the interface. The constructor sets it to
        /// RmDrataraTaCalculationEngine. Each test calls CalculateWorkResults on this instance and
        /// then reads WorkHistory from the same instance.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// The input handed to the engine, replaced by SetupTest on every test. It holds references
        /// to the employee and lists built by SetupEmployee rather than copies of them.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        /// <summary>
        /// This employee owns the calendar with the single day definition. The same object is set
        /// as AnEmployee on every event, so the period and all events point at one employee
        /// instance.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Midnight at the start of the first calendar day of the scenario. SetupTest moves the
        /// period start one day earlier than this.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Midnight at the start of the second calendar day, exactly one day after _fromDateTime.
        /// The night shift from 22:00 crosses into this day, and five of the six events fall on it.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Left empty by SetupEmployee, so this list marks no day as a holiday. The
        /// Sunday-and-holiday test expects zero with it empty.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events for the employee, kept in insertion order rather than time order. The
        /// 07:42:00 exit on day two is added after the 14:01:20 exit on the same day.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Empty in this scenario: no absence is recorded, even though absence types such as UW and
        /// CH exist in the catalogue.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance, overtime and absence types filled by setupAttendanceTypes. The
        /// tests query GetAttendanceSumCalcTimePeriod by codes taken from it: PR and N1 to N5.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Created empty, so no attendance type pairs take part in the calculation.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Runs once per fixture instance, so under NUnit's default one-instance behaviour every
        /// test shares the engine created here.
        /// </summary>
        public T617_Zmianowy()
        {
            // Only the engine is created here. All scenario data is built later by SetupEmployee,
            // which the tests call themselves.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Builds the TaWorkPeriod purely from the current field values, so it must follow
        /// SetupEmployee. On an instance where SetupEmployee has not run, the employee and lists
        /// would still be null. The period runs from midnight one day before _fromDateTime to
        /// midnight one day after _toDateTime. Because those two fields are one day apart, the
        /// window is three days long and holds every event, from the 07:21:10 exit on day one to
        /// the 14:01:20 exit on day two.
        /// </summary>
        private void SetupTest()
        {
            // Drops a period left over from an earlier test. The assignment that follows replaces
            // it in any case.
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The lists are assigned by reference. Anything added to _events or the other lists
            // after this point would also be seen through WorkPeriod.
            WorkPeriod = new TaWorkPeriod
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
        /// Runs the two setup steps in the order they must go: the data first, then the period that
        /// reads it. The tests do not call this method; they repeat the same two calls directly.
        /// </summary>
        public void InitializaData()
        {
            // Must come first, because it creates every object that SetupTest copies into the
            // period.
            SetupEmployee();
            // Reads the fields that SetupEmployee just filled.
            SetupTest();
        }

        /// <summary>
        /// Fills _attendancetypes with 33 types. Their ids cover 1 to 33 with no gaps or repeats,
        /// though not in insertion order. The first twenty use TaAttendancePeriodType.Period and
        /// carry a BeginEventId and BeginEventCode that match them to clock event types. The last
        /// thirteen use TaAttendancePeriodType.Day, with both fields set to -1. AttendanceType
        /// sorts them into Attendace, Overtime and Absence groups, and every entry has an empty
        /// ShortName and ToLeaveAllowance false.
        /// </summary>
        private void setupAttendanceTypes()
        { 
            // A new list is created on each call, so running SetupEmployee again replaces the
            // catalogue instead of appending a second copy of all 33 types.
            _attendancetypes = new List<TaAttendancePeriod>();

            // PR has BeginEventId 1 and BeginEventCode 0, the same values as the EventTypeId and
            // EventCode of the entry events built in SetupEmployee. The PR test expects 8:00, the
            // length of the 22:00 to 06:00 shift the employee works.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 1,
                                                            Code = "PR",
                                                            Name = "Praca",
                                                            ShortName = "",
                                                            Color = -4207141,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Period,
                                                            BeginEventId = 1,
                                                            BeginEventCode = 0,
                                                            PredefinedCode = "PR",
                                                            ToWorkTime = true,
                                                            Holiday = false,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Attendace,
                                                        });

            // PP has BeginEventId 2 and BeginEventCode 16, equal to the EventTypeId and EventCode
            // of every exit event in SetupEmployee. Unlike PR, it has ToWorkTime false. PR and PP
            // are the only types whose event codes appear in _events.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 2,
                                                            Code = "PP",
                                                            Name = "Poza pracą",
                                                            ShortName = "",
                                                            Color = -1286,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Period,
                                                            BeginEventId = 2,
                                                            BeginEventCode = 16,
                                                            PredefinedCode = "PP",
                                                            ToWorkTime = false,
                                                            Holiday = false,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Attendace,
                                                        });

            // WS counts toward work time and is not a break. No event in _events carries its
            // EventCode 17.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 3,
                                                            Code = "WS",
                                                            Name = "Wyjście służbowe",
                                                            ShortName = "",
                                                            Color = -4565549,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Period,
                                                            BeginEventId = 3,
                                                            BeginEventCode = 17,
                                                            PredefinedCode = "WS",
                                                            ToWorkTime = true,
                                                            Holiday = false,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Attendace
                                                        });

            // SN is one of three types with IsBreak true, along with PO and US2. Unlike PO, it
            // keeps ToWorkTime true.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 4,
                                                            Code = "SN",
                                                            Name = "Śniadanie",
                                                            ShortName = "",
                                                            Color = -10496,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Period,
                                                            BeginEventId = 4,
                                                            BeginEventCode = 18,
                                                            PredefinedCode = "SN",
                                                            ToWorkTime = true,
                                                            Holiday = false,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = true,
                                                            AttendanceType = AdditionalsType.Attendace
                                                        });

            // PO is the only type that sets IsBreak true together with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 5,
                                                            Code = "PO",
                                                            Name = "Przerwa obiadowa",
                                                            ShortName = "",
                                                            Color = -2448096,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Period,
                                                            BeginEventId = 5,
                                                            BeginEventCode = 19,
                                                            PredefinedCode = "PO",
                                                            ToWorkTime = false,
                                                            Holiday = false,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = true,
                                                            AttendanceType = AdditionalsType.Attendace
                                                        });

            // For types 1 to 5 the BeginEventId equals the AttendanceTypeId. From ZP on the two
            // differ: here the type id is 6 but the event id is 11. ZP has ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 6,
                                                            Code = "ZP",
                                                            Name = "Zwolnienie się pracownika",
                                                            ShortName = "",
                                                            Color = -38476,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Period,
                                                            BeginEventId = 11,
                                                            BeginEventCode = 25,
                                                            PredefinedCode = "ZP",
                                                            ToWorkTime = false,
                                                            Holiday = false,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Attendace
                                                        });

            // DYZ uses type id 7 with event id 12 and event code 26, and counts toward work time.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                         {
                                                             AttendanceTypeId = 7,
                                                             Code = "DYZ",
                                                             Name = "Dyżur",
                                                             ShortName = "",
                                                             Color = -6987,
                                                             PeriodType =
                                                                 TaAttendancePeriodType.Period,
                                                             BeginEventId = 12,
                                                             BeginEventCode = 26,
                                                             PredefinedCode = "DYZ",
                                                             ToWorkTime = true,
                                                             Holiday = false,
                                                             ToLeaveAllowance = false,
                                                             IsBreak = false,
                                                             AttendanceType = AdditionalsType.Attendace
                                                         });

            // WSZ's BeginEventCode of 150 lies outside the other Period codes, which fall in 0 to
            // 37 and 101 to 105.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 8,
                                                            Code = "WSZ",
                                                            Name = "Wyjście służbowe z automatycznym zamknięciem",
                                                            ShortName = "",
                                                            Color = -2252579,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Period,
                                                            BeginEventId = 18,
                                                            BeginEventCode = 150,
                                                            PredefinedCode = "WSZ",
                                                            ToWorkTime = true,
                                                            Holiday = false,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Attendace
                                                        });

            // The first of five types, US1 to US5, with consecutive BeginEventId values 13 to 17
            // and BeginEventCode values 101 to 105.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 9,
                                                            Code = "US1",
                                                            Name = "Użytkownika1",
                                                            ShortName = "",
                                                            Color = -11861886,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Period,
                                                            BeginEventId = 13,
                                                            BeginEventCode = 101,
                                                            PredefinedCode = "US1",
                                                            ToWorkTime = true,
                                                            Holiday = false,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Attendace
                                                        });

            // US2 is the only type in the US1 to US5 run with IsBreak true. It still counts toward
            // work time.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 10,
                                                            Code = "US2",
                                                            Name = "Przerwa na karmienie",
                                                            ShortName = "",
                                                            Color = -989556,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Period,
                                                            BeginEventId = 14,
                                                            BeginEventCode = 102,
                                                            PredefinedCode = "US2",
                                                            ToWorkTime = true,
                                                            Holiday = false,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = true,
                                                            AttendanceType = AdditionalsType.Attendace
                                                        });

            // Like US1, this type counts toward work time and is not a break.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 11,
                                                            Code = "US3",
                                                            Name = "Użytkownika3",
                                                            ShortName = "",
                                                            Color = -3851,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Period,
                                                            BeginEventId = 15,
                                                            BeginEventCode = 103,
                                                            PredefinedCode = "US3",
                                                            ToWorkTime = true,
                                                            Holiday = false,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Attendace
                                                        });

            // Same flags as US3, with the next event id and code in the sequence.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 12,
                                                            Code = "US4",
                                                            Name = "Użytkownika4",
                                                            ShortName = "",
                                                            Color = -1015680,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Period,
                                                            BeginEventId = 16,
                                                            BeginEventCode = 104,
                                                            PredefinedCode = "US4",
                                                            ToWorkTime = true,
                                                            Holiday = false,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Attendace
                                                        });

            // The last of the run, with event id 17 and code 105. IsBreak is false here even
            // though the type sits alongside the break types.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 13,
                                                            Code = "US5",
                                                            Name = "Przerwa ",
                                                            ShortName = "",
                                                            Color = -329006,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Period,
                                                            BeginEventId = 17,
                                                            BeginEventCode = 105,
                                                            PredefinedCode = "US5",
                                                            ToWorkTime = true,
                                                            Holiday = false,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Attendace
                                                        });


            // Id 31 is added ahead of ids 26 to 30, which come later in the list. Its event code
            // 36 sits next to P15's 37.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 31,
                                                            Code = "PNP",
                                                            Name = "Przerwa na papierosa",
                                                            ShortName = "",
                                                            Color = -5658199,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Period,
                                                            BeginEventId = 22,
                                                            BeginEventCode = 36,
                                                            PredefinedCode = "PNP",
                                                            ToWorkTime = true,
                                                            Holiday = false,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Attendace
                                                        });

            // P15 has type id 32 and event code 37. Like PNP, it is a non-break type that counts
            // toward work time.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 32,
                                                            Code = "P15",
                                                            Name = "Przerwa do 15 min",
                                                            ShortName = "",
                                                            Color = -4684277,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Period,
                                                            BeginEventId = 23,
                                                            BeginEventCode = 37,
                                                            PredefinedCode = "P15",
                                                            ToWorkTime = true,
                                                            Holiday = false,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Attendace
                                                        });

            // Starts the five Overtime types N1 to N5, with type ids 26 to 30, BeginEventId 6 to
            // 10 and BeginEventCode 20 to 24. N1 is the only one the tests expect to be non-zero.
            // Its expected 1:30 equals 06:00 to 07:30, from the end of the night shift to the last
            // half-hour mark before the 07:42:00 exit.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 26,
                                                            Code = "N1",
                                                            Name = "Nadgodziny 50%",
                                                            ShortName = "",
                                                            Color = -657931,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Period,
                                                            BeginEventId = 6,
                                                            BeginEventCode = 20,
                                                            PredefinedCode = "N1",
                                                            ToWorkTime = true,
                                                            Holiday = false,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Overtime
                                                        });

            // The tests expect N2 to sum to zero in this scenario.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 27,
                                                            Code = "N2",
                                                            Name = "Nadgodziny 100%",
                                                            ShortName = "",
                                                            Color = -1842205,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Period,
                                                            BeginEventId = 7,
                                                            BeginEventCode = 21,
                                                            PredefinedCode = "N2",
                                                            ToWorkTime = true,
                                                            Holiday = false,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Overtime
                                                        });

            // Like N2, N3 is expected to sum to zero.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 28,
                                                            Code = "N3",
                                                            Name = "Nadgodziny 3",
                                                            ShortName = "",
                                                            Color = -3618616,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Period,
                                                            BeginEventId = 8,
                                                            BeginEventCode = 22,
                                                            PredefinedCode = "N3",
                                                            ToWorkTime = true,
                                                            Holiday = false,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Overtime
                                                        });

            // N4 is expected to sum to zero.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 29,
                                                            Code = "N4",
                                                            Name = "Nadgodziny 4",
                                                            ShortName = "",
                                                            Color = -9605779,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Period,
                                                            BeginEventId = 9,
                                                            BeginEventCode = 23,
                                                            PredefinedCode = "N4",
                                                            ToWorkTime = true,
                                                            Holiday = false,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Overtime
                                                        });

            // This catalogue entry for N5 is a separate object from the N5 type attached to the
            // calendar's zero-length overtime interval. The tests expect N5 to sum to zero.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 30,
                                                            Code = "N5",
                                                            Name = "Nadgodziny 5",
                                                            ShortName = "",
                                                            Color = -5526613,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Period,
                                                            BeginEventId = 10,
                                                            BeginEventCode = 24,
                                                            PredefinedCode = "N5",
                                                            ToWorkTime = true,
                                                            Holiday = false,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Overtime
                                                        });

            // The first Day type. Day types have BeginEventId and BeginEventCode of -1, so no
            // clock event code matches them. NN has ToWorkTime false and Holiday false.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                         {
                                                             AttendanceTypeId = 14,
                                                             Code = "NN",
                                                             Name = "Nieobecność nieusprawiedliwiona",
                                                             ShortName = "",
                                                             Color = -16777216,
                                                             PeriodType =
                                                                 TaAttendancePeriodType.Day,
                                                             BeginEventId = -1,
                                                             BeginEventCode = -1,
                                                             PredefinedCode = "NN",
                                                             ToWorkTime = false,
                                                             Holiday = false,
                                                             ToLeaveAllowance = false,
                                                             IsBreak = false,
                                                             AttendanceType = AdditionalsType.Absence
                                                         });

            // NU differs from NN in counting toward work time.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 15,
                                                            Code = "NU",
                                                            Name = "Nieobecność usprawiedliwiona",
                                                            ShortName = "",
                                                            Color = -1468806,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Day,
                                                            BeginEventId = -1,
                                                            BeginEventCode = -1,
                                                            PredefinedCode = "NU",
                                                            ToWorkTime = true,
                                                            Holiday = false,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Absence
                                                        });

            // DE has the same flags as NU: it counts toward work time and has Holiday false.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 16,
                                                            Code = "DE",
                                                            Name = "Delegacja",
                                                            ShortName = "",
                                                            Color = -12042869,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Day,
                                                            BeginEventId = -1,
                                                            BeginEventCode = -1,
                                                            PredefinedCode = "DE",
                                                            ToWorkTime = true,
                                                            Holiday = false,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Absence
                                                        });

            // ONC is the first of eight Day types with Holiday true. The others are UW, UWZ, UM,
            // UT, UWY, UB and UO.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 17,
                                                            Code = "ONC",
                                                            Name = "Opieka nad członkiem rodziny",
                                                            ShortName = "",
                                                            Color = -3308225,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Day,
                                                            BeginEventId = -1,
                                                            BeginEventCode = -1,
                                                            PredefinedCode = "ONC",
                                                            ToWorkTime = true,
                                                            Holiday = true,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Absence
                                                        });

            // KR has the same Color value as NN. Its flags match NU and DE.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 18,
                                                            Code = "KR",
                                                            Name = "Krwiodastwo",
                                                            ShortName = "",
                                                            Color = -16777216,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Day,
                                                            BeginEventId = -1,
                                                            BeginEventCode = -1,
                                                            PredefinedCode = "KR",
                                                            ToWorkTime = true,
                                                            Holiday = false,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Absence
                                                        });

            // UW has both ToWorkTime and Holiday true.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 19,
                                                            Code = "UW",
                                                            Name = "Urlop wypoczynkowy",
                                                            ShortName = "",
                                                            Color = -12799119,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Day,
                                                            BeginEventId = -1,
                                                            BeginEventCode = -1,
                                                            PredefinedCode = "UW",
                                                            ToWorkTime = true,
                                                            Holiday = true,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Absence
                                                        });

            // UWZ carries the same flags as UW.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 20,
                                                            Code = "UWZ",
                                                            Name = "Urlop na żądanie",
                                                            ShortName = "",
                                                            Color = -8355840,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Day,
                                                            BeginEventId = -1,
                                                            BeginEventCode = -1,
                                                            PredefinedCode = "UWZ",
                                                            ToWorkTime = true,
                                                            Holiday = true,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Absence
                                                        });

            // UM carries the same flags as UW.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 21,
                                                            Code = "UM",
                                                            Name = "Urlop macierzyński",
                                                            ShortName = "",
                                                            Color = -14634326,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Day,
                                                            BeginEventId = -1,
                                                            BeginEventCode = -1,
                                                            PredefinedCode = "UM",
                                                            ToWorkTime = true,
                                                            Holiday = true,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Absence
                                                        });

            // UT carries the same flags as UW.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 22,
                                                            Code = "UT",
                                                            Name = "Urlop tacierzyński",
                                                            ShortName = "",
                                                            Color = -10510688,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Day,
                                                            BeginEventId = -1,
                                                            BeginEventCode = -1,
                                                            PredefinedCode = "UT",
                                                            ToWorkTime = true,
                                                            Holiday = true,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Absence
                                                        });

            // UWY carries the same flags as UW.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 23,
                                                            Code = "UWY",
                                                            Name = "Urlop wychowawczy",
                                                            ShortName = "",
                                                            Color = -13676721,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Day,
                                                            BeginEventId = -1,
                                                            BeginEventCode = -1,
                                                            PredefinedCode = "UWY",
                                                            ToWorkTime = true,
                                                            Holiday = true,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Absence
                                                        });

            // UB is the only Day type that combines Holiday true with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 24,
                                                            Code = "UB",
                                                            Name = "Urlop bezpłatny",
                                                            ShortName = "",
                                                            Color = -16713062,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Day,
                                                            BeginEventId = -1,
                                                            BeginEventCode = -1,
                                                            PredefinedCode = "UB",
                                                            ToWorkTime = false,
                                                            Holiday = true,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Absence
                                                        });

            // UO carries the same flags as UW.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 25,
                                                            Code = "UO",
                                                            Name = "Urlop okolicznościowy",
                                                            ShortName = "",
                                                            Color = -6632142,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Day,
                                                            BeginEventId = -1,
                                                            BeginEventCode = -1,
                                                            PredefinedCode = "UO",
                                                            ToWorkTime = true,
                                                            Holiday = true,
                                                            ToLeaveAllowance = false,
                                                            IsBreak = false,
                                                            AttendanceType = AdditionalsType.Absence
                                                        });

            // CH has id 33, the highest in the catalogue, and is added last. Holiday is false.
            _attendancetypes.Add(new TaAttendancePeriod()
                                                        {
                                                            AttendanceTypeId = 33,
                                                            Code = "CH",
                                                            Name = "Zwolnienie chorobowe",
                                                            ShortName = "",
                                                            Color = -5103070,
                                                            PeriodType =
                                                                TaAttendancePeriodType.Day,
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
        /// Builds the whole scenario in one pass. It sets the two dates, creates the employee with
        /// a calendar holding one day definition, fills the attendance-type catalogue, adds six
        /// clock events and creates empty absence, holiday and pair lists. Every collection is
        /// created anew here, so each test starts from identical data even though the fixture
        /// instance and its engine are shared. Calling this method is the precondition for
        /// SetupTest.
        /// </summary>
        private void SetupEmployee()
        {
            // Day one at midnight. No time of day is set because the period bounds are derived
            // from it in whole days.
            _fromDateTime = new DateTime(2015, 1, 27, 0, 0, 0);
            // One day later than _fromDateTime. The night shift ends at 06:00 on this day, and the
            // overtime in the tests falls after that point.
            _toDateTime = new DateTime(2015, 1, 28, 0, 0, 0);
            // The calendar starts with an empty CalendarDays list. The single day definition built
            // next is added to it further down.
            _employee = new TaEmployee
                            {
                                EmployeeId = 3,
                                EmployeeTaid = "004",
                                LastName = "Nowak",
                                FirstName = "Piotr",
                                Calendar = new TaCalendar
                                               {
                                                   CalendarId = 0,
                                                   CalendarName = "Kalendarz_001",
                                                   CalendarYear = 2015,
                                                   CalendarDays = new List<TaCalendarWorkDayDef>()
                                               },
                                Groupid = 3,
                                EmploymentDate = new DateTime(2015, 1, 1, 11, 18, 17),
                                DismissDate = DateTime.MinValue,
                            };
            // Day definition for day one: a WorkDay with Shifted working time and three shifts.
            // StartWork to EndWork spans 24 hours on a fixed year-2000 date, while the shift
            // start, shift intervals and Sunday-and-holiday count start use real dates.
            // NightTimeEnd (06:00) is earlier in the day than NightTimeBegin (22:00), so the night
            // window wraps past midnight and lasts 8 hours. That is the figure the night-time test
            // expects. The 8-hour WorkHoursNorm equals each shift's length.
            var qqq = new TaCalendarWorkDayDef
                          {
                              WorkDayDate = new DateTime(2015, 1, 27, 0, 0, 0),
                              DayDefinitionId = 2868,
                              Code = "DR1",
                              Name = "Dzień roboczy 3 zmiany",
                              ColorCode = -7876870,
                              WorkDayType =
                                  TaWorkDayType.WorkDay,
                              WorkingTimeType =
                                  TaWorkingTimeType.Shifted,
                              DayDefBegin = DateTime.MinValue,
                              DayDefEnd = DateTime.MinValue,
                              StartWork = new DateTime(2000, 1, 1, 0, 0, 0),
                              EndWork = new DateTime(2000, 1, 2, 0, 0, 0),
                              TimeForExit = 0,
                              LaterExitTime = DateTime.MinValue,
                              EarlierEntryTime = DateTime.MinValue,
                              OvertimeCalcType = 1,
                              WorkHoursNorm = new TimeSpan(8, 0, 0),
                              NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                              NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                              NumberOfShifts = 3,
                              BegFirstShiftDate = new DateTime(2015, 1, 27, 6, 0, 0),
                              BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
                              BeginWorkPrecisionEnabled = true,
                              EndWorkPrecisionEnabled = true,
                              BeginWorkPresision = 30,
                              EndWorkPrecision = 30,
                              BeginWorkMargin = 5,
                              EndWorkMargin = 5,
                              DelayAfterTime = DateTime.MinValue,
                              EarlierExitBeforeTime = DateTime.MinValue,
                              SunAndHolidayCountBegin = new DateTime(2015, 1, 27, 6, 0, 0),
                              Breaks = new List<TaAttendanceInterval>(),
                              Overtimes = new List<TaAttendanceInterval>(),
                              Shifts = new List<TaAttendanceInterval>(),
                              ListNormativeMinConstraints = new List<TaConstraint>(),
                              ListNormativeMaxConstraints = new List<TaConstraint>(),
                          };

            // This overtime interval has BeginInterval equal to EndInterval (08:00 to 08:00 on day
            // one), so it covers no time. Its N5 type is built inline as its own object, not taken
            // from _attendancetypes, and BeginEventCode and IsBreak are not set on it.
            qqq.Overtimes.Add(new TaAttendanceInterval
                                  {
                                      AttType =
                                          TaIntervalType.TaOvertime,
                                      BeginInterval = new DateTime(2015, 1, 27, 8, 0, 0),
                                      EndInterval = new DateTime(2015, 1, 27, 8, 0, 0),
                                      AttendanceType =
                                          new TaAttendancePeriod
                                              {
                                                  AttendanceTypeId = 30,
                                                  Code = "N5",
                                                  Name = "Nadgodziny 5",
                                                  ShortName = "",
                                                  Color = -5526613,
                                                  PeriodType =
                                                      TaAttendancePeriodType.
                                                      Period, BeginEventId = 10,
                                                  PredefinedCode = "N5",
                                                  ToWorkTime = false,
                                                  Holiday = false,
                                                  ToLeaveAllowance = false
                                              },
                                      Trim = false
                                  });
            // A one-hour N1 overtime interval, 08:00 to 09:00 on day one. It lies inside the first
            // shift interval below, far from the night the employee works. The N1 type is again an
            // inline object separate from the catalogue entry.
            qqq.Overtimes.Add(new TaAttendanceInterval
                                  {
                                      AttType =
                                          TaIntervalType.TaOvertime,
                                      BeginInterval = new DateTime(2015, 1, 27, 8, 0, 0),
                                      EndInterval = new DateTime(2015, 1, 27, 9, 0, 0),
                                      AttendanceType =
                                          new TaAttendancePeriod
                                              {
                                                  AttendanceTypeId = 26,
                                                  Code = "N1",
                                                  Name = "Nadgodziny 50%",
                                                  ShortName = "",
                                                  Color = -657931,
                                                  PeriodType =
                                                      TaAttendancePeriodType.
                                                      Period, BeginEventId = 6,
                                                  PredefinedCode = "N1",
                                                  ToWorkTime = true,
                                                  Holiday = false,
                                                  ToLeaveAllowance = false
                                              },
                                      Trim = false
                                  });
            // The first of three back-to-back shift intervals covering 24 hours from
            // BegFirstShiftDate at 06:00: 06:00 to 14:00, 14:00 to 22:00, and 22:00 to 06:00 on
            // day two. None of them sets an AttendanceType.
            qqq.Shifts.Add(new TaAttendanceInterval
                               {
                                   AttType = TaIntervalType.TaShift,
                                   BeginInterval = new DateTime(2015, 1, 27, 6, 0, 0),
                                   EndInterval = new DateTime(2015, 1, 27, 14, 0, 0),
                                   AttendanceType = null,
                                   Trim = false
                               });

            // The afternoon shift ends at 22:00, the same moment the night shift begins, so the
            // intervals neither overlap nor leave a gap.
            qqq.Shifts.Add(new TaAttendanceInterval
                               {
                                   AttType = TaIntervalType.TaShift,
                                   BeginInterval = new DateTime(2015, 1, 27, 14, 0, 0),
                                   EndInterval = new DateTime(2015, 1, 27, 22, 0, 0),
                                   AttendanceType = null,
                                   Trim = false
                               });

            // The night shift crosses midnight into day two. Its 8 hours are the 8:00 expected by
            // both the PR test and the night-time test. The 21:50:10 entry falls just before it
            // and the 07:42:00 exit after it.
            qqq.Shifts.Add(new TaAttendanceInterval
                               {
                                   AttType = TaIntervalType.TaShift,
                                   BeginInterval = new DateTime(2015, 1, 27, 22, 0, 0),
                                   EndInterval = new DateTime(2015, 1, 28, 6, 0, 0),
                                   AttendanceType = null,
                                   Trim = false
                               });

            // The day is added after its overtime and shift lists are filled. The calendar holds a
            // reference to the same object either way.
            _employee.Calendar.CalendarDays.Add(qqq);

            // This call fills only _attendancetypes. It touches neither the calendar nor the
            // events, so it only has to run before SetupTest reads the field.
            setupAttendanceTypes();

            // Six events follow, five active and one flagged deleted. Entries use EventTypeId 1
            // and EventCode 0; exits use EventTypeId 2 and EventCode 16. In time order: an exit at
            // 07:21:10 on day one, an entry at 21:50:10, an entry at 05:41:20 on day two, the
            // deleted exit at 06:23:00, an exit at 07:42:00, and an exit at 14:01:20.
            _events = new List<TaEvent>();

            // The earliest event is an exit at 07:21:10 on day one, with no entry before it in the
            // list. It lies well outside the 22:00 to 06:00 shift that the expected totals
            // describe.
            _events.Add(new TaEvent
                            {
                                EventID = 546,
                                AnEmployee = _employee,
                                EventController =
                                    new TaControlPoint
                                        {
                                            ControlPointId = 0,
                                            ControlPointTaid = "4",
                                            Address = 4,
                                            Name = "Wyjście Produkcja",
                                            IsActive = false,
                                            AttypeId = 0,
                                            IpAddress = "",
                                            IpPort = 0
                                        },
                                EventDate =
                                    new DateTime(2015, 1, 27, 7, 21, 10),
                                IsDeleted = false,
                                TaType =
                                    new TaEventType
                                        {
                                            EventTypeId = 2,
                                            EventCode = 16,
                                            EventName = "Wyjście",
                                            Predefined = true
                                        }

                            });

            // Entry at 21:50:10, ten minutes before the 22:00 shift start. This matches the zero
            // delay the delays test expects.
            _events.Add(new TaEvent
                            {
                                EventID = 562,
                                AnEmployee = _employee,
                                EventController =
                                    new TaControlPoint
                                        {
                                            ControlPointId = 0,
                                            ControlPointTaid = "3",
                                            Address = 3,
                                            Name = "Wejście Produkcja",
                                            IsActive = false,
                                            AttypeId = 0,
                                            IpAddress = "",
                                            IpPort = 0
                                        },
                                EventDate =
                                    new DateTime(2015, 1, 27, 21, 50, 10),
                                IsDeleted = false,
                                TaType =
                                    new TaEventType
                                        {
                                            EventTypeId = 1,
                                            EventCode = 0,
                                            EventName = "Wejście",
                                            Predefined = true
                                        }
                            });

            // A second entry at 05:41:20 on day two, with no exit recorded between it and the
            // 21:50:10 entry. Two entries therefore follow one another.
            _events.Add(new TaEvent
                            {
                                EventID = 564,
                                AnEmployee = _employee,
                                EventController =
                                    new TaControlPoint
                                        {
                                            ControlPointId = 0,
                                            ControlPointTaid = "3",
                                            Address = 3,
                                            Name = "Wejście Produkcja",
                                            IsActive = false,
                                            AttypeId = 0,
                                            IpAddress = "",
                                            IpPort = 0
                                        },
                                EventDate =
                                    new DateTime(2015, 1, 28, 5, 41, 20),
                                IsDeleted = false,
                                TaType =
                                    new TaEventType
                                        {
                                            EventTypeId = 1,
                                            EventCode = 0,
                                            EventName = "Wejście",
                                            Predefined = true
                                        }
                            });

            // This 06:23:00 exit has IsDeleted true. The expected 9:52 total time matches a stay
            // ending at 07:42:00 instead.
            _events.Add(new TaEvent
                            {
                                EventID = 571,
                                AnEmployee = _employee,
                                EventController =
                                    new TaControlPoint
                                        {
                                            ControlPointId = 0,
                                            ControlPointTaid = "4",
                                            Address = 4,
                                            Name = "Wyjście Produkcja",
                                            IsActive = false,
                                            AttypeId = 0,
                                            IpAddress = "",
                                            IpPort = 0
                                        },
                                EventDate =
                                    new DateTime(2015, 1, 28, 6, 23, 0),
                                IsDeleted = true,
                                TaType =
                                    new TaEventType
                                        {
                                            EventTypeId = 2,
                                            EventCode = 16,
                                            EventName = "Wyjście",
                                            Predefined = true
                                        }

                            });


            // Exit at 14:01:20 on day two. The expected total time stays at 9:52, so the asserted
            // figures do not stretch to this exit.
            _events.Add(new TaEvent
                            {
                                EventID = 582,
                                AnEmployee = _employee,
                                EventController =
                                    new TaControlPoint
                                        {
                                            ControlPointId = 0,
                                            ControlPointTaid = "4",
                                            Address = 4,
                                            Name = "Wyjście Produkcja",
                                            IsActive = false,
                                            AttypeId = 0,
                                            IpAddress = "",
                                            IpPort = 0
                                        },
                                EventDate =
                                    new DateTime(2015, 1, 28, 14, 1, 20),
                                IsDeleted = false,
                                TaType =
                                    new TaEventType
                                        {
                                            EventTypeId = 2,
                                            EventCode = 16,
                                            EventName = "Wyjście",
                                            Predefined = true
                                        }

                            });

            // Exit at 07:42:00 through control point Address 2, while the other exits use Address
            // 4. It is added last even though it comes before the 14:01:20 exit. From the 21:50
            // entry to this exit is 9:52 in whole minutes, which is the total-time figure asserted
            // below.
            _events.Add(new TaEvent
                            {
                                EventID = 688,
                                AnEmployee = _employee,
                                EventController =
                                    new TaControlPoint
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
                                EventDate =
                                    new DateTime(2015, 1, 28, 7, 42, 00),
                                IsDeleted = false,
                                TaType =
                                    new TaEventType
                                        {
                                            EventTypeId = 2,
                                            EventCode = 16,
                                            EventName = "Wyjście",
                                            Predefined = true
                                        }

                            });


            // Empty, so the period holds no absences to combine with the events.
            _absences = new List<TAAbsence>();
            // Empty, so no holiday is supplied for either calendar day.
            _holidays = new List<TaHoliday>();
            // Empty, so no attendance type pairs are supplied.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        #region Unit Tests

        /// <summary>
        /// Expects 9:30 of calculated work time. That is 22:00 to 07:30: the half-hour marks just
        /// after the 21:50:10 entry and just before the 07:42:00 exit, matching the precision of 30
        /// on both ends. It also equals the 8:00 of PR plus the 1:30 of N1 asserted in other tests.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeOK()
        {
            // Like every test here, it rebuilds the data and the period itself, data first, before
            // calculating.
            SetupEmployee();
            SetupTest();
            // Results can only be read after this call, through WorkHistory on the same engine
            // instance.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            // GetCalcTimePeriod gives the calculated time. The next test reads GetTimePeriod, the
            // uncalculated span, for comparison.
            var wt = history.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(9, 30, 0), wt);
        }

        /// <summary>
        /// Expects 9:52 of total time. From 21:50 to 07:42 is 9 hours 52 minutes, while the exact
        /// span from 21:50:10 to 07:42:00 would be 9:51:50.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            // Unlike GetCalcTimePeriod, this figure is not a half-hour multiple, so it reflects
            // the event times more directly.
            var wt = history.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(9, 52, 0), wt);
        }

        /// <summary>
        /// Expects 8:00 under PR, the full 22:00 to 06:00 night shift. The 10 minutes before 22:00
        /// and the time after 06:00 fall outside it.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            // The result is looked up by the attendance code string, so it must match PR in the
            // catalogue exactly.
            var wt = history.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(8, 0, 0), wt);
        }

        /// <summary>
        /// Expects 8:00 of night time, the full 22:00 to 06:00 window set by NightTimeBegin and
        /// NightTimeEnd, which lies entirely inside the stay.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            var wt = history.GetNightTime();
            Assert.AreEqual(new TimeSpan(8, 0, 0), wt);
        }

        /// <summary>
        /// Expects 1:30 of overtime in total. It equals the N1 figure alone, since the tests expect
        /// N2 to N5 to be zero.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            var wt = history.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(1, 30, 0), wt);
        }

        /// <summary>
        /// Expects 1:30 under N1: 06:00 to 07:30, from the end of the night shift to the last
        /// half-hour mark before the 07:42:00 exit.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            var wt = history.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(1, 30, 0), wt);
        }

        /// <summary>
        /// Expects no N2 time. All overtime in this scenario is expected under N1.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            var wt = history.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), wt);
        }

        /// <summary>
        /// Expects no N3 time.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            var wt = history.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), wt);
        }

        /// <summary>
        /// Expects no N4 time.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            var wt = history.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), wt);
        }

        /// <summary>
        /// Expects no N5 time. The calendar's only N5 interval begins and ends at 08:00, so it
        /// covers no time.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            var wt = history.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), wt);
        }

        /// <summary>
        /// Expects no Sunday-and-holiday time. The holiday list is empty, and
        /// SunAndHolidayCountBegin is 06:00 on day one.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            var wt = history.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), wt);
        }

        /// <summary>
        /// Expects no delay. The 21:50:10 entry comes before the 22:00 shift start.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            var wt = history.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), wt);
        }

        /// <summary>
        /// Expects no earlier exit. The 07:42:00 exit comes after the 06:00 shift end.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var history = CalculationEngine.WorkHistory();
            var wt = history.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), wt);
        }


        #endregion
    }
}
