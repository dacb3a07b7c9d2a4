/*
 * Runs a whole-day calculation through the calculation engine for one employee with a fixed 07:00
 * to 15:00 schedule, then checks each summary that the engine's work history exposes.
 * SetupEmployee fills the fixture's fields with the employee, a one-day calendar with two overtime
 * windows, the attendance type catalogue and four clock events. SetupTest then packs those fields
 * into a TaWorkPeriod that reaches one day further on each side. Each test repeats that pair of
 * calls, hands the period to CalculateWorkResults, reads WorkHistory and asserts one total. The
 * expected values follow from an entry at 06:31:00 and an exit at 15:51:10 on the calculated day.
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
    /// NUnit fixture whose tests all share one scenario. The fields hold the inputs built by
    /// SetupEmployee, and WorkPeriod holds the package that SetupTest makes from them. Because
    /// every test rebuilds both before calculating, no test reads inputs left behind by another.
    /// </summary>
    [TestFixture]
    public class T012_Staly
    {
        #region Fields

        /// <summary>
        /// Employee built by SetupEmployee. Its calendar holds the only day definition, and every
        /// event's AnEmployee points back to this same object.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the requested range. SetupEmployee sets it to the same midnight as _toDateTime,
        /// so the range covers one day until SetupTest widens it.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the requested range. SetupTest adds one day to it when it builds the period.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Left empty in this scenario and passed on as the period's Holidays. This matches the
        /// zero that the Sunday and holiday test expects.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Holds the four clock events: an entry and exit pair on the day before the calculated
        /// day, and another pair on the calculated day.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Left empty, so no absence enters the calculation.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance type catalogue filled by setupAttendanceTypes and passed as AttendanceTypes.
        /// It holds the PR and N1 to N5 codes that the tests query.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left empty and passed as AttendanceTypesPairs.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
       

        #endregion

        #region Properties
        /// <summary>
        /// Engine under test, created in the constructor. The tests call CalculateWorkResults on it
        /// first and only then read WorkHistory.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input handed to the engine. SetupTest replaces it with a newly built period before each
        /// calculation.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the engine once per fixture instance. Under NUnit's default of one fixture
        /// instance for the class, this single engine serves every test. Each test still supplies a
        /// newly built period before it reads results.
        /// </summary>
        public T012_Staly()
        {
            // Concrete engine behind the ICalculationEngine property. The tests only use the
            // interface's CalculateWorkResults and WorkHistory.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }


        #endregion

        #region Methods

      

        /// <summary>
        /// Packs the fields filled by SetupEmployee into a TaWorkPeriod. It has to run after
        /// SetupEmployee. Before that, _fromDateTime holds default(DateTime), which is
        /// DateTime.MinValue, and calling AddDays(-1) on it throws ArgumentOutOfRangeException. The
        /// period takes the field lists themselves, so changing a field list after this call also
        /// changes what the engine receives.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }

            // The window runs from midnight of the day before the calculated day to midnight of
            // the day after it, so the previous day's events at 06:59:50 and 15:11:00 fall inside
            // it. The asserted totals match the calculated day's pair of events alone.
            WorkPeriod = new TaWorkPeriod
            {

                Employee = _employee,
                FromDateTime =_fromDateTime.AddDays(-1),
                ToDateTime =_toDateTime.AddDays(+1),
                Holidays = _holidays,
                EventsList=_events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs
            
            };
        }


        /// <summary>
        /// Runs the same two setup steps, in the same order, that each test runs for itself.
        /// </summary>
        public void InitializaData() 
        {
            // Must come first: it fills the range, employee, catalogue, events and lists that the
            // next call reads.
            SetupEmployee();
            // Builds WorkPeriod from the fields filled just above.
            SetupTest();
        }

        /// <summary>
        /// Builds the attendance type catalogue. Period-typed entries carry a begin event id and
        /// code. Day-typed absence entries carry -1 for both. Five entries are typed as Overtime.
        /// The list order does not follow AttendanceTypeId: ids 31 and 32 sit before 26 to 30, ids
        /// 14 to 25 come after them, and 33 comes last.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on every call, so repeated setup replaces the catalogue instead of
            // appending a second copy of each entry.
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR has BeginEventId 1 and BeginEventCode 0, the same id and code as the TaType of
            // both entry events below. It counts toward work time and is not a break. The test on
            // this code expects the 8 hours from 07:00 to 15:00.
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
                                  }
                );

            // PP has BeginEventId 2 and BeginEventCode 16, the same id and code as the TaType of
            // both exit events below. ToWorkTime is false here, one of the few entries with that
            // setting.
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
                                  }
                );
            // WS has begin event id 3 and code 17 and counts toward work time. None of the events
            // in this scenario carries that code.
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
                                  }
                );
            // SN is one of three entries with IsBreak true. It also has ToWorkTime true, so it is
            // a break that still counts toward work time.
            _attendancetypes.Add(new TaAttendancePeriod()
                                   {
                                       AttendanceTypeId = 4,
                                       Code = "SN",
                                       Name = "Śniadanie",
                                       ShortName = "",
                                       Color = -10496,
                                       PeriodType =TaAttendancePeriodType.Period,
                                       BeginEventId = 4,
                                       BeginEventCode = 18,
                                       PredefinedCode = "SN",
                                       ToWorkTime = true,
                                       Holiday = false,
                                       ToLeaveAllowance = false,
                                       IsBreak = true,
                                       AttendanceType = AdditionalsType.Attendace
                                   }
                );
            // PO is the only entry that is a break (IsBreak true) and also has ToWorkTime false.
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
                                   }
                );
            // ZP has ToWorkTime false and begin event id 11 with code 25. Its ids break the run of
            // 1 to 5 used by the entries above.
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
                                   }
                );
            // DYZ counts toward work time and begins with event id 12 and code 26.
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
                                   }
                );
            // WSZ begins with event code 150, the only begin code above 105 in the catalogue. Its
            // begin event id is 18.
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
                                   }
                );
            // US1 is the first of five entries, US1 to US5, with begin event ids 13 to 17 and
            // begin codes 101 to 105. All five count toward work time.
            _attendancetypes.Add( new TaAttendancePeriod()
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
                                    }
                );
            // US2 is the second of the three break entries (IsBreak true) and still counts toward
            // work time.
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
                                    }
                );
            // US3 follows the US1 pattern: begin event id 15, code 103, counted toward work time,
            // not a break.
            _attendancetypes.Add( new TaAttendancePeriod()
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
                                    }
                );
            // US4 has begin event id 16 and code 104, with the same flags as US3.
            _attendancetypes.Add( new TaAttendancePeriod()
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
                                    }
                );
            // US5 has begin event id 17 and code 105. Its IsBreak is false.
            _attendancetypes.Add( new TaAttendancePeriod()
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
                                    }
                );
            // PNP, with id 31, is placed before ids 26 to 30. It counts toward work time with
            // IsBreak false and begins with event code 36.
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
                                   }
                );
            // P15, with id 32, begins with event code 37. Its flags are the same as PNP's.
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
                                   }
                );
            // N1 is the first of the five Overtime-typed entries, with ids 26 to 30 and begin
            // event codes 20 to 24. No calendar overtime interval uses N1, so its test expects
            // zero.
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
                                   }
                );
            // N2 has the same id, 27, and code as the type attached to the calendar's 15:00 to
            // 17:00 overtime interval. Its test expects 0:51.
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
                                   }
                );
            // N3 is typed as Overtime but is not attached to any calendar interval, so its test
            // expects zero.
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
                                   }
                );
            // N4 has the same id, 29, and code as the type on the calendar's 05:00 to 07:00
            // overtime interval. Its test expects 0:29.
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
                                   }
                );
            // N5 is the last Overtime-typed entry and has no calendar interval, so its test
            // expects zero.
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
                                   }
                );
            // NN is the first of the Day-typed absence entries. These use -1 for both BeginEventId
            // and BeginEventCode, while each Period-typed entry above carries a real event id and
            // code. NN has ToWorkTime false.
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
                                   }
                );
            // NU is a Day-typed absence that counts toward work time, with Holiday false.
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
                                   }
                );
            // DE is a Day-typed absence with ToWorkTime true and Holiday false, the same flags as
            // NU.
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
                                   }
                );
            // ONC is the first entry with Holiday true. It also counts toward work time.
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
                                   }
                );
            // KR is a Day-typed absence with ToWorkTime true and Holiday false. Its Color is the
            // same number as NN's.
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
                                   }
                );
            // UW has both Holiday and ToWorkTime set to true.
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
                                   }
                );
            // UWZ has the same flags as UW: Day-typed, Holiday true, ToWorkTime true.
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
                                   }
                );
            // UM is Day-typed with Holiday and ToWorkTime both true.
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
                                   }
                );
            // UT has the same flag combination as UM.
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
                                   }
                );
            // UWY is Day-typed with Holiday and ToWorkTime both true.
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
                                   }
                );
            // UB is the only entry with Holiday true and ToWorkTime false.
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
                                   }
                );
            // UO is Day-typed with Holiday and ToWorkTime both true.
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
                                   }
                );
            // CH, with id 33, is added last. It is a Day-typed absence with ToWorkTime true and
            // Holiday false.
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
                                   }
                );

           
        }

        /// <summary>
        /// Rebuilds every input field from scratch: the range, the employee with its single
        /// calendar day, the catalogue through setupAttendanceTypes, the four events and the empty
        /// absence, holiday and pair lists. Every object is new on each call, so running this
        /// before every test gives that test its own inputs.
        /// </summary>
        private void SetupEmployee()
        {
            // Midnight at the start of the calculated day. _toDateTime is set to the same instant,
            // so the requested range has zero length until SetupTest widens it.
            _fromDateTime = new DateTime(2013, 1, 4, 0, 0, 0);
            _toDateTime = new DateTime(2013, 1, 4, 0, 0, 0);

            #region employee

            // The employee's calendar starts with an empty CalendarDays list. The one day
            // definition is added to it further down, after the definition is built.
            _employee = new TaEmployee
                           {
                               EmployeeId = 1,
                               EmployeeTaid = "002",
                               LastName = "Nowak",
                               FirstName = "Adam",
                               Calendar = new TaCalendar
                                             {
                                                 CalendarId = 0,
                                                 CalendarName = "Kalendarz_001",
                                                 CalendarYear = 2013,
                                                 CalendarDays = new List<TaCalendarWorkDayDef>()
                                             },
                               Groupid = 1,
                               EmploymentDate = DateTime.MinValue,
                               DismissDate = DateTime.MinValue,
                           };
           


            // Collects the two overtime windows that surround the 07:00 to 15:00 schedule. The
            // list becomes the day definition's Overtimes.
            var overtimes = new List<TaAttendanceInterval>();

            // The N4 window runs from 05:00 to 07:00 on the calculated day, covering the two hours
            // between DayDefBegin and StartWork. An entry at 06:31 leaves the last 29 minutes of
            // it attended. Its AttendanceType is a separate object from the catalogue entry but
            // has the same id, code and BeginEventId.
            var v1 = new TaAttendanceInterval()
                         {
                             AttType = TaIntervalType.TaOvertime,
                             BeginInterval = new DateTime(2013, 1, 4, 5, 0, 0),
                             EndInterval = new DateTime(2013, 1, 4, 7, 0, 0),
                             AttendanceType = new TaAttendancePeriod
                                                  {
                                                      AttendanceTypeId = 29,
                                                      Code = "N4",
                                                      Name = "Nadgodziny 4",
                                                      ShortName = "",
                                                      Color = -7722014,
                                                      PeriodType = TaAttendancePeriodType.Period,
                                                      BeginEventId = 9,
                                                      PredefinedCode = "N4",
                                                      ToWorkTime = true,
                                                      Holiday = false,
                                                      ToLeaveAllowance = false
                                                  },
                             Trim = false
                         };
            // Added first, so the morning window comes before the afternoon one in Overtimes.
            overtimes.Add(v1);
            // The N2 window runs from 15:00 to 17:00, covering the two hours between EndWork and
            // DayDefEnd. The exit at 15:51:10 falls 51 minutes 10 seconds into it. Its
            // AttendanceType object has the same id, 27, and code as the catalogue's N2 entry.
            var v2 = new TaAttendanceInterval()
                         {
                             AttType = TaIntervalType.TaOvertime,
                             BeginInterval = new DateTime(2013, 1, 4, 15, 0, 0),
                             EndInterval = new DateTime(2013, 1, 4, 17, 0, 0),
                             AttendanceType = new TaAttendancePeriod()
                                                  {
                                                      AttendanceTypeId = 27,
                                                      Code = "N2",
                                                      Name = "Nadgodziny 2",
                                                      ShortName = "",
                                                      Color = -332841,
                                                      PeriodType = TaAttendancePeriodType.Period,
                                                      BeginEventId = 7,
                                                      PredefinedCode = "N2",
                                                      ToWorkTime = true,
                                                      Holiday = false,
                                                      ToLeaveAllowance = false
                                                  },
                             Trim = false
                         };
            // Overtimes now holds both windows. Together they cover 05:00 to 07:00 and 15:00 to
            // 17:00.
            overtimes.Add(v2);

            // The schedule times are built on a different fixed date from WorkDayDate and the
            // events. The expected results only line up with their time-of-day parts. For example,
            // 07:00 to 15:00 gives the 8:00 expected under PR.
            var start1 = new DateTime(2000, 1, 1, 7, 0, 0);
            // EndWork at 15:00. The expected N2 minutes are counted from this point up to the
            // 15:51:10 exit.
            var end1 = new DateTime(2000, 1, 1, 15, 0, 0);
            // DayDefBegin at 05:00 and DayDefEnd at 17:00 frame a 12 hour day. That is exactly the
            // 2 hours of N4, plus the 8 scheduled hours, plus the 2 hours of N2.
            var dayDefBegin = new DateTime(2000, 1, 1, 5, 0, 0);
            var dayDefEnd = new DateTime(2000, 1, 1, 17, 0, 0);


            // Fixed working-time definition for the calculated day. WorkHoursNorm is 8 hours,
            // matching 07:00 to 15:00. The night window runs from 22:00 to 06:00 and crosses
            // midnight. Both precision flags are off. EarlierEntryTime and LaterExitTime reuse the
            // 05:00 and 17:00 bounds. Breaks and Shifts are empty lists, so the only intervals on
            // the day are the two overtime windows.
            var cwd1 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 4, 0, 0, 0),
                DayDefinitionId = 2259,
                Code = "DR7",
                Name = "Dzień roboczy 7-15",
                ColorCode = -12490271,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = dayDefBegin,
                DayDefEnd = dayDefEnd,
                StartWork = start1,
                EndWork = end1,
                TimeForExit = 0,
                LaterExitTime = dayDefEnd,
                EarlierEntryTime = dayDefBegin,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22 , 00, 00),
                NightTimeEnd =   new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2013, 1, 4, 0, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),  /* DateTime*/
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30, /*int*/
                EndWorkPrecision = 30, /*int*/
                BeginWorkMargin = 5,  /*int*/
                EndWorkMargin = 3,   /*int*/
                DelayAfterTime = DateTime.MinValue, /*DateTime*/
                EarlierExitBeforeTime = DateTime.MinValue, /*DateTime*/
                SunAndHolidayCountBegin = new DateTime(2013, 1, 4, 5, 0, 0),   /*DateTime*/
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = overtimes,
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(), /*List<TaConstraint>*/
                ListNormativeMaxConstraints = new List<TaConstraint>() /*List<TaConstraint>*/
            };


            // Adds the only calendar day. The day before and the day after inside the widened
            // window have no definition here.
            _employee.Calendar.CalendarDays.Add(cwd1);

          
            #endregion
            
            // Fills _attendancetypes. SetupTest reads this field, so the catalogue has to exist
            // before SetupTest runs.
            setupAttendanceTypes();

            // A new list on every call. The four events below are added in time order.
            _events = new List<TaEvent>();
            #region events
            // Entry at 06:59:50 on the day before the calculated day. It lies inside the widened
            // window, but there is no calendar day for that date, and the expected totals leave
            // this pair out.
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
                                EventDate = new DateTime(2013, 1, 3, 6, 59, 50),
                                IsDeleted = false,
                                TaType = new TaEventType
                                             {
                                                 EventTypeId = 1,
                                                 EventCode = 0,
                                                 EventName = "Wejście",
                                                 Predefined = true
                                             }
                            });
           
            // Exit at 15:11:00 on that earlier day. The pair spans 8:11:10, which the expected
            // 9:20 total does not include.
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
                                EventDate = new DateTime(2013, 1, 3, 15, 11, 0),
                                IsDeleted = false,
                                TaType = new TaEventType
                                             {
                                                 EventTypeId = 2,
                                                 EventCode = 16,
                                                 EventName = "Wyjście",
                                                 Predefined = true
                                             }
                            });


            // Entry at 06:31:00 on the calculated day. This is 29 minutes before StartWork, inside
            // the N4 window, and 31 minutes after the night window ends at 06:00.
            _events.Add(new TaEvent
                            {
                                EventID = 3,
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
                                EventDate = new DateTime(2013, 1, 4, 6, 31, 0),
                                IsDeleted = false,
                                TaType = new TaEventType
                                             {
                                                 EventTypeId = 1,
                                                 EventCode = 0,
                                                 EventName = "Wejście",
                                                 Predefined = true
                                             }
                            });
           
           
            // Exit at 15:51:10 on the calculated day. This is 51 minutes 10 seconds after EndWork
            // and inside the N2 window. Entry to exit is 9:20:10, which matches the expected 9:20
            // with the seconds dropped.
            _events.Add(new TaEvent
                            {
                                EventID = 4,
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
                                EventDate = new DateTime(2013, 1, 4, 15, 51, 10),
                                IsDeleted = false,
                                TaType = new TaEventType
                                             {
                                                 EventTypeId = 2,
                                                 EventCode = 16,
                                                 EventName = "Wyjście",
                                                 Predefined = true
                                             }
                            });

            #endregion

            // An empty absence list, so no Day-typed absence applies to the calculated day.
            _absences = new List<TAAbsence>();

            // An empty holiday list. Together with the WorkDay type of the calendar day, this
            // matches the zero the Sunday and holiday test expects.
            _holidays = new List<TaHoliday>();

            // An empty pair list, passed as AttendanceTypesPairs.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }
        #endregion

        /// <summary>
        /// GetCalcTimePeriod is expected to return 9:20. That is the 8:00 under PR plus the 1:20 of
        /// overtime, which also equals the 06:31:00 to 15:51:10 span without its 10 seconds.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_04_2013_01_04IsWorkTimeOK()
        {
            // Rebuilds every input before calculating. SetupEmployee must come first because
            // SetupTest reads the fields it fills.
            SetupEmployee();
            SetupTest();
            // Must run before WorkHistory is read. The history queried below is the one produced
            // by this call.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workHistory = CalculationEngine.WorkHistory();

            var workTime = workHistory.GetCalcTimePeriod();

            Assert.AreEqual(new TimeSpan(9, 20, 0), workTime);
        }

      
        /// <summary>
        /// GetTimePeriod is expected to return the same 9:20 as GetCalcTimePeriod. The inputs
        /// contain no absence, break interval or holiday, and here the two totals are expected to
        /// coincide.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_04_2013_01_04IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            // Calculates over the freshly built period before the history is read.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workHistory = CalculationEngine.WorkHistory();

            var workTime = workHistory.GetTimePeriod();

            Assert.AreEqual(new TimeSpan(9, 20, 0), workTime);
        }

     
        /// <summary>
        /// Only the scheduled stretch from 07:00 to 15:00 is expected under PR: 8 hours, equal to
        /// WorkHoursNorm. The 29 minutes before 07:00 and the 51 minutes after 15:00 are expected
        /// under N4 and N2 instead.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_04_2013_01_04IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workHistory = CalculationEngine.WorkHistory();

            var workTime = workHistory.GetAttendanceSumCalcTimePeriod("PR");

            Assert.AreEqual(new TimeSpan(8, 0, 0), workTime);
        }


        /// <summary>
        /// Night time is set from 22:00 to 06:00. The calculated day's events fall at 06:31:00 and
        /// 15:51:10, outside that window, so zero night time is expected.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_04_2013_01_04IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workHistory = CalculationEngine.WorkHistory();

            var workTime = workHistory.GetNightTime();

            Assert.AreEqual(new TimeSpan(0, 0, 0), workTime);
        }


        /// <summary>
        /// 1:20 is the 0:29 expected under N4 plus the 0:51 expected under N2.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_04_2013_01_04IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workHistory = CalculationEngine.WorkHistory();

            var workTime = workHistory.GetOvertimesSum();

            Assert.AreEqual(new TimeSpan(1, 20, 0), workTime);
        }

        /// <summary>
        /// N1 is in the catalogue, but neither calendar overtime interval carries it, so zero is
        /// expected.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_04_2013_01_04IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workHistory = CalculationEngine.WorkHistory();

            var workTime = workHistory.GetAttendanceSumCalcTimePeriod("N1");

            Assert.AreEqual(new TimeSpan(0, 0, 0), workTime);
        }


        /// <summary>
        /// The exit at 15:51:10 falls 51 minutes 10 seconds into the 15:00 to 17:00 N2 window. The
        /// assertion expects 0:51, so the 10 seconds are not expected to count.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_04_2013_01_04IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workHistory = CalculationEngine.WorkHistory();

            var workTime = workHistory.GetAttendanceSumCalcTimePeriod("N2");

            Assert.AreEqual(new TimeSpan(0, 51, 0), workTime);
        }

        /// <summary>
        /// No calendar interval carries N3, so zero is expected.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_04_2013_01_04IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workHistory = CalculationEngine.WorkHistory();

            var workTime = workHistory.GetAttendanceSumCalcTimePeriod("N3");

            Assert.AreEqual(new TimeSpan(0, 0, 0), workTime);
        }

        /// <summary>
        /// The N4 window runs from 05:00 to 07:00. The 06:31:00 entry leaves 07:00 minus 06:31 = 29
        /// minutes of it attended, so 0:29 is expected.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_04_2013_01_04IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workHistory = CalculationEngine.WorkHistory();

            var workTime = workHistory.GetAttendanceSumCalcTimePeriod("N4");

            Assert.AreEqual(new TimeSpan(0, 29, 0), workTime);
        }


        /// <summary>
        /// No calendar interval carries N5, so zero is expected.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_04_2013_01_04IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workHistory = CalculationEngine.WorkHistory();

            var workTime = workHistory.GetAttendanceSumCalcTimePeriod("N5");

            Assert.AreEqual(new TimeSpan(0, 0, 0), workTime);
        }


        /// <summary>
        /// The calendar day is typed WorkDay and _holidays is empty, so zero is expected.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_04_2013_01_04IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workHistory = CalculationEngine.WorkHistory();

            var workTime = workHistory.GetSunAndHolidays();

            Assert.AreEqual(new TimeSpan(0, 0, 0), workTime);
        }

       
        /// <summary>
        /// The 06:31:00 entry comes before the 07:00 StartWork, so no delay is expected.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_04_2013_01_04IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workHistory = CalculationEngine.WorkHistory();

            var workTime = workHistory.GetDelays();

            Assert.AreEqual(new TimeSpan(0, 0, 0), workTime);
        }
       
        /// <summary>
        /// The 15:51:10 exit comes after the 15:00 EndWork, so no earlier exit is expected.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_04_2013_01_04IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workHistory = CalculationEngine.WorkHistory();

            var workTime = workHistory.GetEarlierExits();

            Assert.AreEqual(new TimeSpan(0, 0, 0), workTime);
        }

    }
}
