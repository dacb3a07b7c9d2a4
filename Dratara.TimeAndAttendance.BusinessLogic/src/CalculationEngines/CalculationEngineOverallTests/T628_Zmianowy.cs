/*
 * Builds a one-day scenario on a three-shift calendar and checks the totals that the calculation
 * engine reports for it. SetupEmployee fills the shared fields with the following inputs: an
 * employee whose January calendar holds 22 identical day definitions of three 8-hour shifts, a
 * 33-entry attendance type catalog, an empty event list, an empty holiday list and one DE absence
 * on 7 January. SetupTest then wraps those fields into a TaWorkPeriod. Each test calls the two
 * methods in that order, passes the period to CalculateWorkResults, reads WorkHistory and compares
 * one TimeSpan with an expected value. The input fields are rebuilt by every test, while the
 * engine created in the constructor is the one instance every test reuses.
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
    /// Test dotyczy rejestracji czasu pracy trzyzmianowego zgodnego z jego definicją
    /// </summary>

    [TestFixture]
    public class T628_Zmianowy
    {
        /// <summary>
        /// Holds the employee built by SetupEmployee, including the whole January calendar.
        /// SetupTest places it into WorkPeriod.Employee, so the engine reads its calendar through
        /// this field's value. It is replaced on every SetupEmployee call, so a test that changes
        /// it affects only its own run.
        /// </summary>
        private TaEmployee   _employee;
        /// <summary>
        /// Start of the requested day, 7 January 2015 at midnight. SetupTest does not use it
        /// directly as the period start; it subtracts one day before handing it on.
        /// </summary>
        private DateTime     _fromDateTime;
        /// <summary>
        /// End of the requested day, set to the same midnight as _fromDateTime, so the requested
        /// range is a single day. SetupTest adds one day before using it as the period end.
        /// </summary>
        private DateTime     _toDateTime;

        /// <summary>
        /// Public holidays given to the engine. SetupEmployee sets it to an empty list, so no date
        /// in the window is marked as a holiday.
        /// </summary>
        private List<TaHoliday>            _holidays;
        /// <summary>
        /// Recorded clock events for the period. SetupEmployee leaves it empty, so the run has no
        /// entry or exit punches at all.
        /// </summary>
        private List<TaEvent>              _events;
        /// <summary>
        /// Absences passed to the engine. SetupEmployee puts exactly one entry here: a DE absence
        /// dated 7 January.
        /// </summary>
        private List<TAAbsence>            _absences;
        /// <summary>
        /// Catalog of attendance type definitions built by setupAttendanceTypes. SetupEmployee must
        /// call that method before SetupTest reads this field, or WorkPeriod.AttendanceTypes would
        /// be null or stale.
        /// </summary>
        private List<TaAttendancePeriod>   _attendancetypes;
        /// <summary>
        /// Pairs of attendance types for the engine. SetupEmployee sets it to an empty list.
        /// </summary>
        private List<TaAttendanceTypesPair>   _attendanceTypesPairs;


        /// <summary>
        /// Engine under test, typed by its interface. The constructor assigns a concrete engine,
        /// and because the setter is public, a caller could swap in another ICalculationEngine
        /// before the tests use it.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input bundle handed to CalculateWorkResults. It stays null until SetupTest first runs,
        /// and each SetupTest call builds a new instance from the current field values.
        /// </summary>
        public TaWorkPeriod WorkPeriod{ get; set; }
        
        /// <summary>
        /// Runs once per fixture instance. With NUnit's default of one instance per fixture, every
        /// test in the class calls CalculateWorkResults and WorkHistory on this single engine
        /// object.
        /// </summary>
        public T628_Zmianowy()
        {
            // Creates the concrete engine. This is the only place an engine is created, so all
            // result queries in the tests go to this instance.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Wraps the fields filled by SetupEmployee into a fresh TaWorkPeriod. It must run after
        /// SetupEmployee: with the fields at their defaults, _fromDateTime would be
        /// DateTime.MinValue, and AddDays(-1) on it throws ArgumentOutOfRangeException.
        /// </summary>
        void SetupTest()
        {
            // Drops any period left from an earlier call before the new one is built, so no
            // earlier scenario remains attached to the property.
            if (WorkPeriod != null)
                WorkPeriod = null;

            // Widens the requested day by one day on each side. From 7 January 00:00 the window
            // becomes 6 January 00:00 to 8 January 00:00. The third shift of 6 January, 22:00 to 7
            // January 06:00, therefore lies wholly inside it, while the third shift of 7 January
            // ends at 06:00 on 8 January, six hours past the window end. The holiday, event,
            // absence, type and pair lists are passed as they are.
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
        /// Runs the same two-step preparation the tests perform inline, first SetupEmployee and
        /// then SetupTest. This leaves WorkPeriod ready for CalculateWorkResults without touching
        /// the engine.
        /// </summary>
        public void InitializaData()
        {
            // Fills every input field, including the attendance type catalog and the absence list.
            // This must come first, since SetupTest only reads these fields.
            SetupEmployee();
            // Builds WorkPeriod from the fields just filled. Called alone, without the line above,
            // it would read unset fields.
            SetupTest();
        }


        /// <summary>
        /// Replaces _attendancetypes with a catalog of 33 definitions, added in an order that does
        /// not follow their ids. There are 15 attendance entries (ids 1 to 13, 31, 32) with
        /// PeriodType Period and begin event ids. There are 5 overtime entries (ids 26 to 30).
        /// There are 13 absence entries (ids 14 to 25 and 33) with PeriodType Day and begin event
        /// id and code both -1.
        /// </summary>
        void setupAttendanceTypes()
        {
            // Starts a new list each call, so repeated calls do not pile up duplicate definitions.
            _attendancetypes =  new List<TaAttendancePeriod>();

            // PR entry, id 1. It is the only catalog entry with BeginEventCode 0, and it counts
            // toward work time. The PR test later sums time by the same "PR" string, so changing
            // Code or PredefinedCode here would change what that test looks up.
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

            // PP entry, id 2, begun by event code 16. It is one of the attendance entries with
            // ToWorkTime false, so time recorded under it is marked as outside work time.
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
            // WS entry, id 3, begun by event code 17. It counts toward work time and is not a
            // break.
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
            // SN entry, id 4, begun by event code 18. It carries IsBreak true yet ToWorkTime true,
            // so it is a break that still counts toward work time. Only SN and US2 combine these
            // two flags.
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
            // PO entry, id 5, begun by event code 19. Unlike SN, it has IsBreak true and
            // ToWorkTime false, so it is a break excluded from work time.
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
            // ZP entry, id 6. Its begin event id is 11 rather than following the type id, and its
            // code is 25. Like PP, it is flagged ToWorkTime false.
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
            // DYZ entry, id 7, begun by event id 12 and code 26. It is an attendance type that
            // counts toward work time.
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
            // WSZ entry, id 8, begun by event id 18 with code 150. That is the highest begin event
            // code in the catalog, and the type counts toward work time.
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
            // US1 entry, id 9, begun by event id 13 and code 101. It is the first of the five
            // user-defined slots, US1 to US5, which use codes 101 to 105.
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
            // US2 entry, id 10, code 102. Its name describes a break and it has IsBreak true,
            // while it still counts toward work time.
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
            // US3 entry, id 11, code 103. It counts toward work time and is not flagged as a
            // break.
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
            // US4 entry, id 12, code 104. Its flags are the same as US3.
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
            // US5 entry, id 13, code 105. Its name reads as a break, but IsBreak is false here, so
            // the flag and not the name decides how the engine sees it. The Name value ends with a
            // trailing space.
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
            // PNP entry, id 31, begun by event id 22 and code 36. Its name describes a break, but
            // IsBreak is false and ToWorkTime is true.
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
            // P15 entry, id 32, begun by event id 23 and code 37. Its flags are the same as PNP:
            // not a break, and counted toward work time.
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

            // N1 entry, id 26, the first of five overtime types (AttendanceType Overtime), begun
            // by event id 6 and code 20. The N1 test queries the attendance sum by this same "N1"
            // string.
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
            // N2 entry, id 27, overtime type with event id 7 and code 21. The N2 test sums time
            // under this code.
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
            // N3 entry, id 28, overtime type with event id 8 and code 22. The overtime entries
            // differ from each other only in their ids, codes, names, colours and begin events.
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
            // N4 entry, id 29, overtime type with event id 9 and code 23. The N4 test sums time
            // under this code.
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
            // N5 entry, id 30, the last overtime type, with event id 10 and code 24. The N1 to N5
            // begin event ids are consecutive, from 6 to 10.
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

            // NN entry, id 14, the first absence type. Like every absence entry, it has PeriodType
            // Day and -1 for both begin event id and code. With ToWorkTime and Holiday both false,
            // it contributes to neither work time nor holiday time.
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
            // NU entry, id 15, a day absence with ToWorkTime true and Holiday false.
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
            // DE entry, id 16, a day absence that counts toward work time and is not a holiday
            // type. The single absence built in SetupEmployee uses this same id and code, but it
            // is a separate TaAttendancePeriod object with its own field values.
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
            // ONC entry, id 17. It is the first absence with Holiday true, combined with
            // ToWorkTime true.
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
            // KR entry, id 18, a day absence counting toward work time with Holiday false.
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
            // UW entry, id 19, a day absence with both ToWorkTime and Holiday true.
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
            // UWZ entry, id 20, with the same flags as UW.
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
            // UM entry, id 21, with ToWorkTime and Holiday both true.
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
            // UT entry, id 22, flagged like UM.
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
            // UWY entry, id 23, with ToWorkTime and Holiday both true.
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
            // UB entry, id 24. It is the only absence with Holiday true and ToWorkTime false, so
            // it is a holiday-type absence kept out of work time.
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
            // UO entry, id 25, a day absence with ToWorkTime and Holiday both true.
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
            // CH entry, id 33, added last. It is a day absence counting toward work time with
            // Holiday false. None of the 33 entries sets ToLeaveAllowance to true.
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
        /// Builds every input except WorkPeriod itself: the date range, the employee and calendar,
        /// the attendance type catalog, and the event, absence, holiday and pair lists. Each call
        /// overwrites all of these fields, so a test that calls it starts from the same data
        /// regardless of what ran before.
        /// </summary>
        void SetupEmployee()
        {            
            // Both range ends are midnight of 7 January 2015. Changing them moves the window
            // SetupTest derives, since it keeps one extra day on each side.
            _fromDateTime = new DateTime( 2015, 1, 7, 0,0,0);
            // Equal to the start, so the requested range covers one calendar day and not an empty
            // interval. The window sent to the engine still spans 48 hours once SetupTest widens
            // it.
            _toDateTime = new DateTime( 2015, 1, 7, 0,0,0);

                // Employee with id 4, TA id "005" and group 3. EmploymentDate and DismissDate are
                // both DateTime.MinValue. Its calendar, named for 2015, lists 22 dated day
                // definitions. Dates 3, 4, 10, 11, 17, 18, 24, 25 and 31 January have no entry.
                _employee = 
                    new TaEmployee
                        {
                            EmployeeId = 4,
                            EmployeeTaid ="005",
                            LastName ="Buckner",
                            FirstName = "Thorvald",
                            Calendar = new TaCalendar
                                {
                                    CalendarId = 0,
                                    CalendarName = "Kalendarz_001",
                                    CalendarYear = 2015,

                                    CalendarDays = new List<TaCalendarWorkDayDef>  
                                   {
                                    
new TaCalendarWorkDayDef
{
 // All 22 day definitions share the same settings and differ only in date, DayDefinitionId (1 to
 // 22) and the date-bound fields. Each has three 8-hour shifts, 06:00 to 14:00, 14:00 to 22:00 and
 // 22:00 to 06:00 the next day, each carrying that day's real date. StartWork and EndWork sit on 1
 // and 2 January 2000, 06:00 to 06:00, a 24-hour span matching the three shifts. NightTimeBegin
 // and NightTimeEnd are the same instant, so the configured night window has zero length. Breaks,
 // overtimes and both constraint lists are empty, and WorkHoursNorm is 8 hours.
 WorkDayDate =new DateTime(2015, 1, 1, 0, 0, 0),
 DayDefinitionId = 1,
 Code = "D6",
 Name = "Dzień 3-zmianowy dodatkowy",
 ColorCode = -16751616,
 WorkDayType = TaWorkDayType.AdditionalWorkDay,
 WorkingTimeType = TaWorkingTimeType.Shifted,
 DayDefBegin = DateTime.MinValue,
 DayDefEnd = DateTime.MinValue,
 StartWork = new DateTime(2000, 1, 1, 6, 00, 00),
 EndWork = new DateTime(2000, 1, 2, 6, 00, 00),
 TimeForExit = 10,
 LaterExitTime = DateTime.MinValue,
 EarlierEntryTime = DateTime.MinValue,
 OvertimeCalcType = 0,
 WorkHoursNorm = new TimeSpan(8, 00, 00),
 NightTimeBegin = new DateTime(2000, 1, 1, 00, 00, 00),
 NightTimeEnd = new DateTime(2000, 1, 1, 00, 00, 00),
 NumberOfShifts = 3,
 BegFirstShiftDate = new DateTime(2015, 1, 1, 6, 00, 00),
 BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
 BeginWorkPrecisionEnabled = false,
 EndWorkPrecisionEnabled = false,
 BeginWorkPresision = 30,
 EndWorkPrecision = 30,
 BeginWorkMargin = 5,
 EndWorkMargin = 5,
 DelayAfterTime = DateTime.MinValue,
 EarlierExitBeforeTime = DateTime.MinValue,
 SunAndHolidayCountBegin =new DateTime(2015, 1, 1, 0, 0, 0),
 Breaks = new List<TaAttendanceInterval> {
 },
 Overtimes = new List<TaAttendanceInterval> {
 },
 Shifts =  new List<TaAttendanceInterval> { 
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 1, 6, 00, 00), EndInterval = new DateTime(2015, 1, 1, 14, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 1, 14, 00, 00), EndInterval = new DateTime(2015, 1, 1, 22, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 1, 22, 00, 00), EndInterval = new DateTime(2015, 1, 2, 6, 00, 00), AttendanceType = null, Trim = false }
                                       },
ListNormativeMinConstraints =  new List<TaConstraint> {
},

ListNormativeMaxConstraints =  new List<TaConstraint> {
}


},
new TaCalendarWorkDayDef
{
 WorkDayDate =new DateTime(2015, 1, 2, 0, 0, 0),
 DayDefinitionId = 2,
 Code = "D6",
 Name = "Dzień 3-zmianowy dodatkowy",
 ColorCode = -16751616,
 WorkDayType = TaWorkDayType.AdditionalWorkDay,
 WorkingTimeType = TaWorkingTimeType.Shifted,
 DayDefBegin = DateTime.MinValue,
 DayDefEnd = DateTime.MinValue,
 StartWork = new DateTime(2000, 1, 1, 6, 00, 00),
 EndWork = new DateTime(2000, 1, 2, 6, 00, 00),
 TimeForExit = 10,
 LaterExitTime = DateTime.MinValue,
 EarlierEntryTime = DateTime.MinValue,
 OvertimeCalcType = 0,
 WorkHoursNorm = new TimeSpan(8, 00, 00),
 NightTimeBegin = new DateTime(2000, 1, 1, 00, 00, 00),
 NightTimeEnd = new DateTime(2000, 1, 1, 00, 00, 00),
 NumberOfShifts = 3,
 BegFirstShiftDate = new DateTime(2015, 1, 2, 6, 00, 00),
 BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
 BeginWorkPrecisionEnabled = false,
 EndWorkPrecisionEnabled = false,
 BeginWorkPresision = 30,
 EndWorkPrecision = 30,
 BeginWorkMargin = 5,
 EndWorkMargin = 5,
 DelayAfterTime = DateTime.MinValue,
 EarlierExitBeforeTime = DateTime.MinValue,
 SunAndHolidayCountBegin =new DateTime(2015, 1, 2, 0, 0, 0),
 Breaks = new List<TaAttendanceInterval> {
 },
 Overtimes = new List<TaAttendanceInterval> {
 },
 Shifts =  new List<TaAttendanceInterval> { 
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 2, 6, 00, 00), EndInterval = new DateTime(2015, 1, 2, 14, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 2, 14, 00, 00), EndInterval = new DateTime(2015, 1, 2, 22, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 2, 22, 00, 00), EndInterval = new DateTime(2015, 1, 3, 6, 00, 00), AttendanceType = null, Trim = false }
                                       },
ListNormativeMinConstraints =  new List<TaConstraint> {
},

ListNormativeMaxConstraints =  new List<TaConstraint> {
}


},
new TaCalendarWorkDayDef
{
 WorkDayDate =new DateTime(2015, 1, 5, 0, 0, 0),
 DayDefinitionId = 3,
 Code = "D6",
 Name = "Dzień 3-zmianowy dodatkowy",
 ColorCode = -16751616,
 WorkDayType = TaWorkDayType.AdditionalWorkDay,
 WorkingTimeType = TaWorkingTimeType.Shifted,
 DayDefBegin = DateTime.MinValue,
 DayDefEnd = DateTime.MinValue,
 StartWork = new DateTime(2000, 1, 1, 6, 00, 00),
 EndWork = new DateTime(2000, 1, 2, 6, 00, 00),
 TimeForExit = 10,
 LaterExitTime = DateTime.MinValue,
 EarlierEntryTime = DateTime.MinValue,
 OvertimeCalcType = 0,
 WorkHoursNorm = new TimeSpan(8, 00, 00),
 NightTimeBegin = new DateTime(2000, 1, 1, 00, 00, 00),
 NightTimeEnd = new DateTime(2000, 1, 1, 00, 00, 00),
 NumberOfShifts = 3,
 BegFirstShiftDate = new DateTime(2015, 1, 5, 6, 00, 00),
 BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
 BeginWorkPrecisionEnabled = false,
 EndWorkPrecisionEnabled = false,
 BeginWorkPresision = 30,
 EndWorkPrecision = 30,
 BeginWorkMargin = 5,
 EndWorkMargin = 5,
 DelayAfterTime = DateTime.MinValue,
 EarlierExitBeforeTime = DateTime.MinValue,
 SunAndHolidayCountBegin =new DateTime(2015, 1, 5, 0, 0, 0),
 Breaks = new List<TaAttendanceInterval> {
 },
 Overtimes = new List<TaAttendanceInterval> {
 },
 Shifts =  new List<TaAttendanceInterval> { 
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 5, 6, 00, 00), EndInterval = new DateTime(2015, 1, 5, 14, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 5, 14, 00, 00), EndInterval = new DateTime(2015, 1, 5, 22, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 5, 22, 00, 00), EndInterval = new DateTime(2015, 1, 6, 6, 00, 00), AttendanceType = null, Trim = false }
                                       },
ListNormativeMinConstraints =  new List<TaConstraint> {
},

ListNormativeMaxConstraints =  new List<TaConstraint> {
}


},
new TaCalendarWorkDayDef
{
 WorkDayDate =new DateTime(2015, 1, 6, 0, 0, 0),
 DayDefinitionId = 4,
 Code = "D6",
 Name = "Dzień 3-zmianowy dodatkowy",
 ColorCode = -16751616,
 WorkDayType = TaWorkDayType.AdditionalWorkDay,
 WorkingTimeType = TaWorkingTimeType.Shifted,
 DayDefBegin = DateTime.MinValue,
 DayDefEnd = DateTime.MinValue,
 StartWork = new DateTime(2000, 1, 1, 6, 00, 00),
 EndWork = new DateTime(2000, 1, 2, 6, 00, 00),
 TimeForExit = 10,
 LaterExitTime = DateTime.MinValue,
 EarlierEntryTime = DateTime.MinValue,
 OvertimeCalcType = 0,
 WorkHoursNorm = new TimeSpan(8, 00, 00),
 NightTimeBegin = new DateTime(2000, 1, 1, 00, 00, 00),
 NightTimeEnd = new DateTime(2000, 1, 1, 00, 00, 00),
 NumberOfShifts = 3,
 BegFirstShiftDate = new DateTime(2015, 1, 6, 6, 00, 00),
 BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
 BeginWorkPrecisionEnabled = false,
 EndWorkPrecisionEnabled = false,
 BeginWorkPresision = 30,
 EndWorkPrecision = 30,
 BeginWorkMargin = 5,
 EndWorkMargin = 5,
 DelayAfterTime = DateTime.MinValue,
 EarlierExitBeforeTime = DateTime.MinValue,
 SunAndHolidayCountBegin =new DateTime(2015, 1, 6, 0, 0, 0),
 Breaks = new List<TaAttendanceInterval> {
 },
 Overtimes = new List<TaAttendanceInterval> {
 },
 Shifts =  new List<TaAttendanceInterval> { 
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 6, 6, 00, 00), EndInterval = new DateTime(2015, 1, 6, 14, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 6, 14, 00, 00), EndInterval = new DateTime(2015, 1, 6, 22, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 6, 22, 00, 00), EndInterval = new DateTime(2015, 1, 7, 6, 00, 00), AttendanceType = null, Trim = false }
                                       },
ListNormativeMinConstraints =  new List<TaConstraint> {
},

ListNormativeMaxConstraints =  new List<TaConstraint> {
}


},
new TaCalendarWorkDayDef
{
 WorkDayDate =new DateTime(2015, 1, 7, 0, 0, 0),
 DayDefinitionId = 5,
 Code = "D6",
 Name = "Dzień 3-zmianowy dodatkowy",
 ColorCode = -16751616,
 WorkDayType = TaWorkDayType.AdditionalWorkDay,
 WorkingTimeType = TaWorkingTimeType.Shifted,
 DayDefBegin = DateTime.MinValue,
 DayDefEnd = DateTime.MinValue,
 StartWork = new DateTime(2000, 1, 1, 6, 00, 00),
 EndWork = new DateTime(2000, 1, 2, 6, 00, 00),
 TimeForExit = 10,
 LaterExitTime = DateTime.MinValue,
 EarlierEntryTime = DateTime.MinValue,
 OvertimeCalcType = 0,
 WorkHoursNorm = new TimeSpan(8, 00, 00),
 NightTimeBegin = new DateTime(2000, 1, 1, 00, 00, 00),
 NightTimeEnd = new DateTime(2000, 1, 1, 00, 00, 00),
 NumberOfShifts = 3,
 BegFirstShiftDate = new DateTime(2015, 1, 7, 6, 00, 00),
 BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
 BeginWorkPrecisionEnabled = false,
 EndWorkPrecisionEnabled = false,
 BeginWorkPresision = 30,
 EndWorkPrecision = 30,
 BeginWorkMargin = 5,
 EndWorkMargin = 5,
 DelayAfterTime = DateTime.MinValue,
 EarlierExitBeforeTime = DateTime.MinValue,
 SunAndHolidayCountBegin =new DateTime(2015, 1, 7, 0, 0, 0),
 Breaks = new List<TaAttendanceInterval> {
 },
 Overtimes = new List<TaAttendanceInterval> {
 },
 Shifts =  new List<TaAttendanceInterval> { 
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 7, 6, 00, 00), EndInterval = new DateTime(2015, 1, 7, 14, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 7, 14, 00, 00), EndInterval = new DateTime(2015, 1, 7, 22, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 7, 22, 00, 00), EndInterval = new DateTime(2015, 1, 8, 6, 00, 00), AttendanceType = null, Trim = false }
                                       },
ListNormativeMinConstraints =  new List<TaConstraint> {
},

ListNormativeMaxConstraints =  new List<TaConstraint> {
}


},
new TaCalendarWorkDayDef
{
 WorkDayDate =new DateTime(2015, 1, 8, 0, 0, 0),
 DayDefinitionId = 6,
 Code = "D6",
 Name = "Dzień 3-zmianowy dodatkowy",
 ColorCode = -16751616,
 WorkDayType = TaWorkDayType.AdditionalWorkDay,
 WorkingTimeType = TaWorkingTimeType.Shifted,
 DayDefBegin = DateTime.MinValue,
 DayDefEnd = DateTime.MinValue,
 StartWork = new DateTime(2000, 1, 1, 6, 00, 00),
 EndWork = new DateTime(2000, 1, 2, 6, 00, 00),
 TimeForExit = 10,
 LaterExitTime = DateTime.MinValue,
 EarlierEntryTime = DateTime.MinValue,
 OvertimeCalcType = 0,
 WorkHoursNorm = new TimeSpan(8, 00, 00),
 NightTimeBegin = new DateTime(2000, 1, 1, 00, 00, 00),
 NightTimeEnd = new DateTime(2000, 1, 1, 00, 00, 00),
 NumberOfShifts = 3,
 BegFirstShiftDate = new DateTime(2015, 1, 8, 6, 00, 00),
 BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
 BeginWorkPrecisionEnabled = false,
 EndWorkPrecisionEnabled = false,
 BeginWorkPresision = 30,
 EndWorkPrecision = 30,
 BeginWorkMargin = 5,
 EndWorkMargin = 5,
 DelayAfterTime = DateTime.MinValue,
 EarlierExitBeforeTime = DateTime.MinValue,
 SunAndHolidayCountBegin =new DateTime(2015, 1, 8, 0, 0, 0),
 Breaks = new List<TaAttendanceInterval> {
 },
 Overtimes = new List<TaAttendanceInterval> {
 },
 Shifts =  new List<TaAttendanceInterval> { 
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 8, 6, 00, 00), EndInterval = new DateTime(2015, 1, 8, 14, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 8, 14, 00, 00), EndInterval = new DateTime(2015, 1, 8, 22, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 8, 22, 00, 00), EndInterval = new DateTime(2015, 1, 9, 6, 00, 00), AttendanceType = null, Trim = false }
                                       },
ListNormativeMinConstraints =  new List<TaConstraint> {
},

ListNormativeMaxConstraints =  new List<TaConstraint> {
}


},
new TaCalendarWorkDayDef
{
 WorkDayDate =new DateTime(2015, 1, 9, 0, 0, 0),
 DayDefinitionId = 7,
 Code = "D6",
 Name = "Dzień 3-zmianowy dodatkowy",
 ColorCode = -16751616,
 WorkDayType = TaWorkDayType.AdditionalWorkDay,
 WorkingTimeType = TaWorkingTimeType.Shifted,
 DayDefBegin = DateTime.MinValue,
 DayDefEnd = DateTime.MinValue,
 StartWork = new DateTime(2000, 1, 1, 6, 00, 00),
 EndWork = new DateTime(2000, 1, 2, 6, 00, 00),
 TimeForExit = 10,
 LaterExitTime = DateTime.MinValue,
 EarlierEntryTime = DateTime.MinValue,
 OvertimeCalcType = 0,
 WorkHoursNorm = new TimeSpan(8, 00, 00),
 NightTimeBegin = new DateTime(2000, 1, 1, 00, 00, 00),
 NightTimeEnd = new DateTime(2000, 1, 1, 00, 00, 00),
 NumberOfShifts = 3,
 BegFirstShiftDate = new DateTime(2015, 1, 9, 6, 00, 00),
 BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
 BeginWorkPrecisionEnabled = false,
 EndWorkPrecisionEnabled = false,
 BeginWorkPresision = 30,
 EndWorkPrecision = 30,
 BeginWorkMargin = 5,
 EndWorkMargin = 5,
 DelayAfterTime = DateTime.MinValue,
 EarlierExitBeforeTime = DateTime.MinValue,
 SunAndHolidayCountBegin =new DateTime(2015, 1, 9, 0, 0, 0),
 Breaks = new List<TaAttendanceInterval> {
 },
 Overtimes = new List<TaAttendanceInterval> {
 },
 Shifts =  new List<TaAttendanceInterval> { 
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 9, 6, 00, 00), EndInterval = new DateTime(2015, 1, 9, 14, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 9, 14, 00, 00), EndInterval = new DateTime(2015, 1, 9, 22, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 9, 22, 00, 00), EndInterval = new DateTime(2015, 1, 10, 6, 00, 00), AttendanceType = null, Trim = false }
                                       },
ListNormativeMinConstraints =  new List<TaConstraint> {
},

ListNormativeMaxConstraints =  new List<TaConstraint> {
}


},
new TaCalendarWorkDayDef
{
 WorkDayDate =new DateTime(2015, 1, 12, 0, 0, 0),
 DayDefinitionId = 8,
 Code = "D6",
 Name = "Dzień 3-zmianowy dodatkowy",
 ColorCode = -16751616,
 WorkDayType = TaWorkDayType.AdditionalWorkDay,
 WorkingTimeType = TaWorkingTimeType.Shifted,
 DayDefBegin = DateTime.MinValue,
 DayDefEnd = DateTime.MinValue,
 StartWork = new DateTime(2000, 1, 1, 6, 00, 00),
 EndWork = new DateTime(2000, 1, 2, 6, 00, 00),
 TimeForExit = 10,
 LaterExitTime = DateTime.MinValue,
 EarlierEntryTime = DateTime.MinValue,
 OvertimeCalcType = 0,
 WorkHoursNorm = new TimeSpan(8, 00, 00),
 NightTimeBegin = new DateTime(2000, 1, 1, 00, 00, 00),
 NightTimeEnd = new DateTime(2000, 1, 1, 00, 00, 00),
 NumberOfShifts = 3,
 BegFirstShiftDate = new DateTime(2015, 1, 12, 6, 00, 00),
 BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
 BeginWorkPrecisionEnabled = false,
 EndWorkPrecisionEnabled = false,
 BeginWorkPresision = 30,
 EndWorkPrecision = 30,
 BeginWorkMargin = 5,
 EndWorkMargin = 5,
 DelayAfterTime = DateTime.MinValue,
 EarlierExitBeforeTime = DateTime.MinValue,
 SunAndHolidayCountBegin =new DateTime(2015, 1, 12, 0, 0, 0),
 Breaks = new List<TaAttendanceInterval> {
 },
 Overtimes = new List<TaAttendanceInterval> {
 },
 Shifts =  new List<TaAttendanceInterval> { 
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 12, 6, 00, 00), EndInterval = new DateTime(2015, 1, 12, 14, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 12, 14, 00, 00), EndInterval = new DateTime(2015, 1, 12, 22, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 12, 22, 00, 00), EndInterval = new DateTime(2015, 1, 13, 6, 00, 00), AttendanceType = null, Trim = false }
                                       },
ListNormativeMinConstraints =  new List<TaConstraint> {
},

ListNormativeMaxConstraints =  new List<TaConstraint> {
}


},
new TaCalendarWorkDayDef
{
 WorkDayDate =new DateTime(2015, 1, 13, 0, 0, 0),
 DayDefinitionId = 9,
 Code = "D6",
 Name = "Dzień 3-zmianowy dodatkowy",
 ColorCode = -16751616,
 WorkDayType = TaWorkDayType.AdditionalWorkDay,
 WorkingTimeType = TaWorkingTimeType.Shifted,
 DayDefBegin = DateTime.MinValue,
 DayDefEnd = DateTime.MinValue,
 StartWork = new DateTime(2000, 1, 1, 6, 00, 00),
 EndWork = new DateTime(2000, 1, 2, 6, 00, 00),
 TimeForExit = 10,
 LaterExitTime = DateTime.MinValue,
 EarlierEntryTime = DateTime.MinValue,
 OvertimeCalcType = 0,
 WorkHoursNorm = new TimeSpan(8, 00, 00),
 NightTimeBegin = new DateTime(2000, 1, 1, 00, 00, 00),
 NightTimeEnd = new DateTime(2000, 1, 1, 00, 00, 00),
 NumberOfShifts = 3,
 BegFirstShiftDate = new DateTime(2015, 1, 13, 6, 00, 00),
 BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
 BeginWorkPrecisionEnabled = false,
 EndWorkPrecisionEnabled = false,
 BeginWorkPresision = 30,
 EndWorkPrecision = 30,
 BeginWorkMargin = 5,
 EndWorkMargin = 5,
 DelayAfterTime = DateTime.MinValue,
 EarlierExitBeforeTime = DateTime.MinValue,
 SunAndHolidayCountBegin =new DateTime(2015, 1, 13, 0, 0, 0),
 Breaks = new List<TaAttendanceInterval> {
 },
 Overtimes = new List<TaAttendanceInterval> {
 },
 Shifts =  new List<TaAttendanceInterval> { 
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 13, 6, 00, 00), EndInterval = new DateTime(2015, 1, 13, 14, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 13, 14, 00, 00), EndInterval = new DateTime(2015, 1, 13, 22, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 13, 22, 00, 00), EndInterval = new DateTime(2015, 1, 14, 6, 00, 00), AttendanceType = null, Trim = false }
                                       },
ListNormativeMinConstraints =  new List<TaConstraint> {
},

ListNormativeMaxConstraints =  new List<TaConstraint> {
}


},
new TaCalendarWorkDayDef
{
 WorkDayDate =new DateTime(2015, 1, 14, 0, 0, 0),
 DayDefinitionId = 10,
 Code = "D6",
 Name = "Dzień 3-zmianowy dodatkowy",
 ColorCode = -16751616,
 WorkDayType = TaWorkDayType.AdditionalWorkDay,
 WorkingTimeType = TaWorkingTimeType.Shifted,
 DayDefBegin = DateTime.MinValue,
 DayDefEnd = DateTime.MinValue,
 StartWork = new DateTime(2000, 1, 1, 6, 00, 00),
 EndWork = new DateTime(2000, 1, 2, 6, 00, 00),
 TimeForExit = 10,
 LaterExitTime = DateTime.MinValue,
 EarlierEntryTime = DateTime.MinValue,
 OvertimeCalcType = 0,
 WorkHoursNorm = new TimeSpan(8, 00, 00),
 NightTimeBegin = new DateTime(2000, 1, 1, 00, 00, 00),
 NightTimeEnd = new DateTime(2000, 1, 1, 00, 00, 00),
 NumberOfShifts = 3,
 BegFirstShiftDate = new DateTime(2015, 1, 14, 6, 00, 00),
 BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
 BeginWorkPrecisionEnabled = false,
 EndWorkPrecisionEnabled = false,
 BeginWorkPresision = 30,
 EndWorkPrecision = 30,
 BeginWorkMargin = 5,
 EndWorkMargin = 5,
 DelayAfterTime = DateTime.MinValue,
 EarlierExitBeforeTime = DateTime.MinValue,
 SunAndHolidayCountBegin =new DateTime(2015, 1, 14, 0, 0, 0),
 Breaks = new List<TaAttendanceInterval> {
 },
 Overtimes = new List<TaAttendanceInterval> {
 },
 Shifts =  new List<TaAttendanceInterval> { 
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 14, 6, 00, 00), EndInterval = new DateTime(2015, 1, 14, 14, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 14, 14, 00, 00), EndInterval = new DateTime(2015, 1, 14, 22, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 14, 22, 00, 00), EndInterval = new DateTime(2015, 1, 15, 6, 00, 00), AttendanceType = null, Trim = false }
                                       },
ListNormativeMinConstraints =  new List<TaConstraint> {
},

ListNormativeMaxConstraints =  new List<TaConstraint> {
}


},
new TaCalendarWorkDayDef
{
 WorkDayDate =new DateTime(2015, 1, 15, 0, 0, 0),
 DayDefinitionId = 11,
 Code = "D6",
 Name = "Dzień 3-zmianowy dodatkowy",
 ColorCode = -16751616,
 WorkDayType = TaWorkDayType.AdditionalWorkDay,
 WorkingTimeType = TaWorkingTimeType.Shifted,
 DayDefBegin = DateTime.MinValue,
 DayDefEnd = DateTime.MinValue,
 StartWork = new DateTime(2000, 1, 1, 6, 00, 00),
 EndWork = new DateTime(2000, 1, 2, 6, 00, 00),
 TimeForExit = 10,
 LaterExitTime = DateTime.MinValue,
 EarlierEntryTime = DateTime.MinValue,
 OvertimeCalcType = 0,
 WorkHoursNorm = new TimeSpan(8, 00, 00),
 NightTimeBegin = new DateTime(2000, 1, 1, 00, 00, 00),
 NightTimeEnd = new DateTime(2000, 1, 1, 00, 00, 00),
 NumberOfShifts = 3,
 BegFirstShiftDate = new DateTime(2015, 1, 15, 6, 00, 00),
 BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
 BeginWorkPrecisionEnabled = false,
 EndWorkPrecisionEnabled = false,
 BeginWorkPresision = 30,
 EndWorkPrecision = 30,
 BeginWorkMargin = 5,
 EndWorkMargin = 5,
 DelayAfterTime = DateTime.MinValue,
 EarlierExitBeforeTime = DateTime.MinValue,
 SunAndHolidayCountBegin =new DateTime(2015, 1, 15, 0, 0, 0),
 Breaks = new List<TaAttendanceInterval> {
 },
 Overtimes = new List<TaAttendanceInterval> {
 },
 Shifts =  new List<TaAttendanceInterval> { 
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 15, 6, 00, 00), EndInterval = new DateTime(2015, 1, 15, 14, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 15, 14, 00, 00), EndInterval = new DateTime(2015, 1, 15, 22, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 15, 22, 00, 00), EndInterval = new DateTime(2015, 1, 16, 6, 00, 00), AttendanceType = null, Trim = false }
                                       },
ListNormativeMinConstraints =  new List<TaConstraint> {
},

ListNormativeMaxConstraints =  new List<TaConstraint> {
}


},
new TaCalendarWorkDayDef
{
 WorkDayDate =new DateTime(2015, 1, 16, 0, 0, 0),
 DayDefinitionId = 12,
 Code = "D6",
 Name = "Dzień 3-zmianowy dodatkowy",
 ColorCode = -16751616,
 WorkDayType = TaWorkDayType.AdditionalWorkDay,
 WorkingTimeType = TaWorkingTimeType.Shifted,
 DayDefBegin = DateTime.MinValue,
 DayDefEnd = DateTime.MinValue,
 StartWork = new DateTime(2000, 1, 1, 6, 00, 00),
 EndWork = new DateTime(2000, 1, 2, 6, 00, 00),
 TimeForExit = 10,
 LaterExitTime = DateTime.MinValue,
 EarlierEntryTime = DateTime.MinValue,
 OvertimeCalcType = 0,
 WorkHoursNorm = new TimeSpan(8, 00, 00),
 NightTimeBegin = new DateTime(2000, 1, 1, 00, 00, 00),
 NightTimeEnd = new DateTime(2000, 1, 1, 00, 00, 00),
 NumberOfShifts = 3,
 BegFirstShiftDate = new DateTime(2015, 1, 16, 6, 00, 00),
 BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
 BeginWorkPrecisionEnabled = false,
 EndWorkPrecisionEnabled = false,
 BeginWorkPresision = 30,
 EndWorkPrecision = 30,
 BeginWorkMargin = 5,
 EndWorkMargin = 5,
 DelayAfterTime = DateTime.MinValue,
 EarlierExitBeforeTime = DateTime.MinValue,
 SunAndHolidayCountBegin =new DateTime(2015, 1, 16, 0, 0, 0),
 Breaks = new List<TaAttendanceInterval> {
 },
 Overtimes = new List<TaAttendanceInterval> {
 },
 Shifts =  new List<TaAttendanceInterval> { 
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 16, 6, 00, 00), EndInterval = new DateTime(2015, 1, 16, 14, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 16, 14, 00, 00), EndInterval = new DateTime(2015, 1, 16, 22, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 16, 22, 00, 00), EndInterval = new DateTime(2015, 1, 17, 6, 00, 00), AttendanceType = null, Trim = false }
                                       },
ListNormativeMinConstraints =  new List<TaConstraint> {
},

ListNormativeMaxConstraints =  new List<TaConstraint> {
}


},
new TaCalendarWorkDayDef
{
 WorkDayDate =new DateTime(2015, 1, 19, 0, 0, 0),
 DayDefinitionId = 13,
 Code = "D6",
 Name = "Dzień 3-zmianowy dodatkowy",
 ColorCode = -16751616,
 WorkDayType = TaWorkDayType.AdditionalWorkDay,
 WorkingTimeType = TaWorkingTimeType.Shifted,
 DayDefBegin = DateTime.MinValue,
 DayDefEnd = DateTime.MinValue,
 StartWork = new DateTime(2000, 1, 1, 6, 00, 00),
 EndWork = new DateTime(2000, 1, 2, 6, 00, 00),
 TimeForExit = 10,
 LaterExitTime = DateTime.MinValue,
 EarlierEntryTime = DateTime.MinValue,
 OvertimeCalcType = 0,
 WorkHoursNorm = new TimeSpan(8, 00, 00),
 NightTimeBegin = new DateTime(2000, 1, 1, 00, 00, 00),
 NightTimeEnd = new DateTime(2000, 1, 1, 00, 00, 00),
 NumberOfShifts = 3,
 BegFirstShiftDate = new DateTime(2015, 1, 19, 6, 00, 00),
 BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
 BeginWorkPrecisionEnabled = false,
 EndWorkPrecisionEnabled = false,
 BeginWorkPresision = 30,
 EndWorkPrecision = 30,
 BeginWorkMargin = 5,
 EndWorkMargin = 5,
 DelayAfterTime = DateTime.MinValue,
 EarlierExitBeforeTime = DateTime.MinValue,
 SunAndHolidayCountBegin =new DateTime(2015, 1, 19, 0, 0, 0),
 Breaks = new List<TaAttendanceInterval> {
 },
 Overtimes = new List<TaAttendanceInterval> {
 },
 Shifts =  new List<TaAttendanceInterval> { 
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 19, 6, 00, 00), EndInterval = new DateTime(2015, 1, 19, 14, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 19, 14, 00, 00), EndInterval = new DateTime(2015, 1, 19, 22, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 19, 22, 00, 00), EndInterval = new DateTime(2015, 1, 20, 6, 00, 00), AttendanceType = null, Trim = false }
                                       },
ListNormativeMinConstraints =  new List<TaConstraint> {
},

ListNormativeMaxConstraints =  new List<TaConstraint> {
}


},
new TaCalendarWorkDayDef
{
 WorkDayDate =new DateTime(2015, 1, 20, 0, 0, 0),
 DayDefinitionId = 14,
 Code = "D6",
 Name = "Dzień 3-zmianowy dodatkowy",
 ColorCode = -16751616,
 WorkDayType = TaWorkDayType.AdditionalWorkDay,
 WorkingTimeType = TaWorkingTimeType.Shifted,
 DayDefBegin = DateTime.MinValue,
 DayDefEnd = DateTime.MinValue,
 StartWork = new DateTime(2000, 1, 1, 6, 00, 00),
 EndWork = new DateTime(2000, 1, 2, 6, 00, 00),
 TimeForExit = 10,
 LaterExitTime = DateTime.MinValue,
 EarlierEntryTime = DateTime.MinValue,
 OvertimeCalcType = 0,
 WorkHoursNorm = new TimeSpan(8, 00, 00),
 NightTimeBegin = new DateTime(2000, 1, 1, 00, 00, 00),
 NightTimeEnd = new DateTime(2000, 1, 1, 00, 00, 00),
 NumberOfShifts = 3,
 BegFirstShiftDate = new DateTime(2015, 1, 20, 6, 00, 00),
 BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
 BeginWorkPrecisionEnabled = false,
 EndWorkPrecisionEnabled = false,
 BeginWorkPresision = 30,
 EndWorkPrecision = 30,
 BeginWorkMargin = 5,
 EndWorkMargin = 5,
 DelayAfterTime = DateTime.MinValue,
 EarlierExitBeforeTime = DateTime.MinValue,
 SunAndHolidayCountBegin =new DateTime(2015, 1, 20, 0, 0, 0),
 Breaks = new List<TaAttendanceInterval> {
 },
 Overtimes = new List<TaAttendanceInterval> {
 },
 Shifts =  new List<TaAttendanceInterval> { 
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 20, 6, 00, 00), EndInterval = new DateTime(2015, 1, 20, 14, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 20, 14, 00, 00), EndInterval = new DateTime(2015, 1, 20, 22, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 20, 22, 00, 00), EndInterval = new DateTime(2015, 1, 21, 6, 00, 00), AttendanceType = null, Trim = false }
                                       },
ListNormativeMinConstraints =  new List<TaConstraint> {
},

ListNormativeMaxConstraints =  new List<TaConstraint> {
}


},
new TaCalendarWorkDayDef
{
 WorkDayDate =new DateTime(2015, 1, 21, 0, 0, 0),
 DayDefinitionId = 15,
 Code = "D6",
 Name = "Dzień 3-zmianowy dodatkowy",
 ColorCode = -16751616,
 WorkDayType = TaWorkDayType.AdditionalWorkDay,
 WorkingTimeType = TaWorkingTimeType.Shifted,
 DayDefBegin = DateTime.MinValue,
 DayDefEnd = DateTime.MinValue,
 StartWork = new DateTime(2000, 1, 1, 6, 00, 00),
 EndWork = new DateTime(2000, 1, 2, 6, 00, 00),
 TimeForExit = 10,
 LaterExitTime = DateTime.MinValue,
 EarlierEntryTime = DateTime.MinValue,
 OvertimeCalcType = 0,
 WorkHoursNorm = new TimeSpan(8, 00, 00),
 NightTimeBegin = new DateTime(2000, 1, 1, 00, 00, 00),
 NightTimeEnd = new DateTime(2000, 1, 1, 00, 00, 00),
 NumberOfShifts = 3,
 BegFirstShiftDate = new DateTime(2015, 1, 21, 6, 00, 00),
 BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
 BeginWorkPrecisionEnabled = false,
 EndWorkPrecisionEnabled = false,
 BeginWorkPresision = 30,
 EndWorkPrecision = 30,
 BeginWorkMargin = 5,
 EndWorkMargin = 5,
 DelayAfterTime = DateTime.MinValue,
 EarlierExitBeforeTime = DateTime.MinValue,
 SunAndHolidayCountBegin =new DateTime(2015, 1, 21, 0, 0, 0),
 Breaks = new List<TaAttendanceInterval> {
 },
 Overtimes = new List<TaAttendanceInterval> {
 },
 Shifts =  new List<TaAttendanceInterval> { 
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 21, 6, 00, 00), EndInterval = new DateTime(2015, 1, 21, 14, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 21, 14, 00, 00), EndInterval = new DateTime(2015, 1, 21, 22, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 21, 22, 00, 00), EndInterval = new DateTime(2015, 1, 22, 6, 00, 00), AttendanceType = null, Trim = false }
                                       },
ListNormativeMinConstraints =  new List<TaConstraint> {
},

ListNormativeMaxConstraints =  new List<TaConstraint> {
}


},
new TaCalendarWorkDayDef
{
 WorkDayDate =new DateTime(2015, 1, 22, 0, 0, 0),
 DayDefinitionId = 16,
 Code = "D6",
 Name = "Dzień 3-zmianowy dodatkowy",
 ColorCode = -16751616,
 WorkDayType = TaWorkDayType.AdditionalWorkDay,
 WorkingTimeType = TaWorkingTimeType.Shifted,
 DayDefBegin = DateTime.MinValue,
 DayDefEnd = DateTime.MinValue,
 StartWork = new DateTime(2000, 1, 1, 6, 00, 00),
 EndWork = new DateTime(2000, 1, 2, 6, 00, 00),
 TimeForExit = 10,
 LaterExitTime = DateTime.MinValue,
 EarlierEntryTime = DateTime.MinValue,
 OvertimeCalcType = 0,
 WorkHoursNorm = new TimeSpan(8, 00, 00),
 NightTimeBegin = new DateTime(2000, 1, 1, 00, 00, 00),
 NightTimeEnd = new DateTime(2000, 1, 1, 00, 00, 00),
 NumberOfShifts = 3,
 BegFirstShiftDate = new DateTime(2015, 1, 22, 6, 00, 00),
 BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
 BeginWorkPrecisionEnabled = false,
 EndWorkPrecisionEnabled = false,
 BeginWorkPresision = 30,
 EndWorkPrecision = 30,
 BeginWorkMargin = 5,
 EndWorkMargin = 5,
 DelayAfterTime = DateTime.MinValue,
 EarlierExitBeforeTime = DateTime.MinValue,
 SunAndHolidayCountBegin =new DateTime(2015, 1, 22, 0, 0, 0),
 Breaks = new List<TaAttendanceInterval> {
 },
 Overtimes = new List<TaAttendanceInterval> {
 },
 Shifts =  new List<TaAttendanceInterval> { 
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 22, 6, 00, 00), EndInterval = new DateTime(2015, 1, 22, 14, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 22, 14, 00, 00), EndInterval = new DateTime(2015, 1, 22, 22, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 22, 22, 00, 00), EndInterval = new DateTime(2015, 1, 23, 6, 00, 00), AttendanceType = null, Trim = false }
                                       },
ListNormativeMinConstraints =  new List<TaConstraint> {
},

ListNormativeMaxConstraints =  new List<TaConstraint> {
}


},
new TaCalendarWorkDayDef
{
 WorkDayDate =new DateTime(2015, 1, 23, 0, 0, 0),
 DayDefinitionId = 17,
 Code = "D6",
 Name = "Dzień 3-zmianowy dodatkowy",
 ColorCode = -16751616,
 WorkDayType = TaWorkDayType.AdditionalWorkDay,
 WorkingTimeType = TaWorkingTimeType.Shifted,
 DayDefBegin = DateTime.MinValue,
 DayDefEnd = DateTime.MinValue,
 StartWork = new DateTime(2000, 1, 1, 6, 00, 00),
 EndWork = new DateTime(2000, 1, 2, 6, 00, 00),
 TimeForExit = 10,
 LaterExitTime = DateTime.MinValue,
 EarlierEntryTime = DateTime.MinValue,
 OvertimeCalcType = 0,
 WorkHoursNorm = new TimeSpan(8, 00, 00),
 NightTimeBegin = new DateTime(2000, 1, 1, 00, 00, 00),
 NightTimeEnd = new DateTime(2000, 1, 1, 00, 00, 00),
 NumberOfShifts = 3,
 BegFirstShiftDate = new DateTime(2015, 1, 23, 6, 00, 00),
 BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
 BeginWorkPrecisionEnabled = false,
 EndWorkPrecisionEnabled = false,
 BeginWorkPresision = 30,
 EndWorkPrecision = 30,
 BeginWorkMargin = 5,
 EndWorkMargin = 5,
 DelayAfterTime = DateTime.MinValue,
 EarlierExitBeforeTime = DateTime.MinValue,
 SunAndHolidayCountBegin =new DateTime(2015, 1, 23, 0, 0, 0),
 Breaks = new List<TaAttendanceInterval> {
 },
 Overtimes = new List<TaAttendanceInterval> {
 },
 Shifts =  new List<TaAttendanceInterval> { 
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 23, 6, 00, 00), EndInterval = new DateTime(2015, 1, 23, 14, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 23, 14, 00, 00), EndInterval = new DateTime(2015, 1, 23, 22, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 23, 22, 00, 00), EndInterval = new DateTime(2015, 1, 24, 6, 00, 00), AttendanceType = null, Trim = false }
                                       },
ListNormativeMinConstraints =  new List<TaConstraint> {
},

ListNormativeMaxConstraints =  new List<TaConstraint> {
}


},
new TaCalendarWorkDayDef
{
 WorkDayDate =new DateTime(2015, 1, 26, 0, 0, 0),
 DayDefinitionId = 18,
 Code = "D6",
 Name = "Dzień 3-zmianowy dodatkowy",
 ColorCode = -16751616,
 WorkDayType = TaWorkDayType.AdditionalWorkDay,
 WorkingTimeType = TaWorkingTimeType.Shifted,
 DayDefBegin = DateTime.MinValue,
 DayDefEnd = DateTime.MinValue,
 StartWork = new DateTime(2000, 1, 1, 6, 00, 00),
 EndWork = new DateTime(2000, 1, 2, 6, 00, 00),
 TimeForExit = 10,
 LaterExitTime = DateTime.MinValue,
 EarlierEntryTime = DateTime.MinValue,
 OvertimeCalcType = 0,
 WorkHoursNorm = new TimeSpan(8, 00, 00),
 NightTimeBegin = new DateTime(2000, 1, 1, 00, 00, 00),
 NightTimeEnd = new DateTime(2000, 1, 1, 00, 00, 00),
 NumberOfShifts = 3,
 BegFirstShiftDate = new DateTime(2015, 1, 26, 6, 00, 00),
 BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
 BeginWorkPrecisionEnabled = false,
 EndWorkPrecisionEnabled = false,
 BeginWorkPresision = 30,
 EndWorkPrecision = 30,
 BeginWorkMargin = 5,
 EndWorkMargin = 5,
 DelayAfterTime = DateTime.MinValue,
 EarlierExitBeforeTime = DateTime.MinValue,
 SunAndHolidayCountBegin =new DateTime(2015, 1, 26, 0, 0, 0),
 Breaks = new List<TaAttendanceInterval> {
 },
 Overtimes = new List<TaAttendanceInterval> {
 },
 Shifts =  new List<TaAttendanceInterval> { 
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 26, 6, 00, 00), EndInterval = new DateTime(2015, 1, 26, 14, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 26, 14, 00, 00), EndInterval = new DateTime(2015, 1, 26, 22, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 26, 22, 00, 00), EndInterval = new DateTime(2015, 1, 27, 6, 00, 00), AttendanceType = null, Trim = false }
                                       },
ListNormativeMinConstraints =  new List<TaConstraint> {
},

ListNormativeMaxConstraints =  new List<TaConstraint> {
}


},
new TaCalendarWorkDayDef
{
 WorkDayDate =new DateTime(2015, 1, 27, 0, 0, 0),
 DayDefinitionId = 19,
 Code = "D6",
 Name = "Dzień 3-zmianowy dodatkowy",
 ColorCode = -16751616,
 WorkDayType = TaWorkDayType.AdditionalWorkDay,
 WorkingTimeType = TaWorkingTimeType.Shifted,
 DayDefBegin = DateTime.MinValue,
 DayDefEnd = DateTime.MinValue,
 StartWork = new DateTime(2000, 1, 1, 6, 00, 00),
 EndWork = new DateTime(2000, 1, 2, 6, 00, 00),
 TimeForExit = 10,
 LaterExitTime = DateTime.MinValue,
 EarlierEntryTime = DateTime.MinValue,
 OvertimeCalcType = 0,
 WorkHoursNorm = new TimeSpan(8, 00, 00),
 NightTimeBegin = new DateTime(2000, 1, 1, 00, 00, 00),
 NightTimeEnd = new DateTime(2000, 1, 1, 00, 00, 00),
 NumberOfShifts = 3,
 BegFirstShiftDate = new DateTime(2015, 1, 27, 6, 00, 00),
 BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
 BeginWorkPrecisionEnabled = false,
 EndWorkPrecisionEnabled = false,
 BeginWorkPresision = 30,
 EndWorkPrecision = 30,
 BeginWorkMargin = 5,
 EndWorkMargin = 5,
 DelayAfterTime = DateTime.MinValue,
 EarlierExitBeforeTime = DateTime.MinValue,
 SunAndHolidayCountBegin =new DateTime(2015, 1, 27, 0, 0, 0),
 Breaks = new List<TaAttendanceInterval> {
 },
 Overtimes = new List<TaAttendanceInterval> {
 },
 Shifts =  new List<TaAttendanceInterval> { 
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 27, 6, 00, 00), EndInterval = new DateTime(2015, 1, 27, 14, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 27, 14, 00, 00), EndInterval = new DateTime(2015, 1, 27, 22, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 27, 22, 00, 00), EndInterval = new DateTime(2015, 1, 28, 6, 00, 00), AttendanceType = null, Trim = false }
                                       },
ListNormativeMinConstraints =  new List<TaConstraint> {
},

ListNormativeMaxConstraints =  new List<TaConstraint> {
}


},
new TaCalendarWorkDayDef
{
 WorkDayDate =new DateTime(2015, 1, 28, 0, 0, 0),
 DayDefinitionId = 20,
 Code = "D6",
 Name = "Dzień 3-zmianowy dodatkowy",
 ColorCode = -16751616,
 WorkDayType = TaWorkDayType.AdditionalWorkDay,
 WorkingTimeType = TaWorkingTimeType.Shifted,
 DayDefBegin = DateTime.MinValue,
 DayDefEnd = DateTime.MinValue,
 StartWork = new DateTime(2000, 1, 1, 6, 00, 00),
 EndWork = new DateTime(2000, 1, 2, 6, 00, 00),
 TimeForExit = 10,
 LaterExitTime = DateTime.MinValue,
 EarlierEntryTime = DateTime.MinValue,
 OvertimeCalcType = 0,
 WorkHoursNorm = new TimeSpan(8, 00, 00),
 NightTimeBegin = new DateTime(2000, 1, 1, 00, 00, 00),
 NightTimeEnd = new DateTime(2000, 1, 1, 00, 00, 00),
 NumberOfShifts = 3,
 BegFirstShiftDate = new DateTime(2015, 1, 28, 6, 00, 00),
 BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
 BeginWorkPrecisionEnabled = false,
 EndWorkPrecisionEnabled = false,
 BeginWorkPresision = 30,
 EndWorkPrecision = 30,
 BeginWorkMargin = 5,
 EndWorkMargin = 5,
 DelayAfterTime = DateTime.MinValue,
 EarlierExitBeforeTime = DateTime.MinValue,
 SunAndHolidayCountBegin =new DateTime(2015, 1, 28, 0, 0, 0),
 Breaks = new List<TaAttendanceInterval> {
 },
 Overtimes = new List<TaAttendanceInterval> {
 },
 Shifts =  new List<TaAttendanceInterval> { 
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 28, 6, 00, 00), EndInterval = new DateTime(2015, 1, 28, 14, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 28, 14, 00, 00), EndInterval = new DateTime(2015, 1, 28, 22, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 28, 22, 00, 00), EndInterval = new DateTime(2015, 1, 29, 6, 00, 00), AttendanceType = null, Trim = false }
                                       },
ListNormativeMinConstraints =  new List<TaConstraint> {
},

ListNormativeMaxConstraints =  new List<TaConstraint> {
}


},
new TaCalendarWorkDayDef
{
 WorkDayDate =new DateTime(2015, 1, 29, 0, 0, 0),
 DayDefinitionId = 21,
 Code = "D6",
 Name = "Dzień 3-zmianowy dodatkowy",
 ColorCode = -16751616,
 WorkDayType = TaWorkDayType.AdditionalWorkDay,
 WorkingTimeType = TaWorkingTimeType.Shifted,
 DayDefBegin = DateTime.MinValue,
 DayDefEnd = DateTime.MinValue,
 StartWork = new DateTime(2000, 1, 1, 6, 00, 00),
 EndWork = new DateTime(2000, 1, 2, 6, 00, 00),
 TimeForExit = 10,
 LaterExitTime = DateTime.MinValue,
 EarlierEntryTime = DateTime.MinValue,
 OvertimeCalcType = 0,
 WorkHoursNorm = new TimeSpan(8, 00, 00),
 NightTimeBegin = new DateTime(2000, 1, 1, 00, 00, 00),
 NightTimeEnd = new DateTime(2000, 1, 1, 00, 00, 00),
 NumberOfShifts = 3,
 BegFirstShiftDate = new DateTime(2015, 1, 29, 6, 00, 00),
 BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
 BeginWorkPrecisionEnabled = false,
 EndWorkPrecisionEnabled = false,
 BeginWorkPresision = 30,
 EndWorkPrecision = 30,
 BeginWorkMargin = 5,
 EndWorkMargin = 5,
 DelayAfterTime = DateTime.MinValue,
 EarlierExitBeforeTime = DateTime.MinValue,
 SunAndHolidayCountBegin =new DateTime(2015, 1, 29, 0, 0, 0),
 Breaks = new List<TaAttendanceInterval> {
 },
 Overtimes = new List<TaAttendanceInterval> {
 },
 Shifts =  new List<TaAttendanceInterval> { 
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 29, 6, 00, 00), EndInterval = new DateTime(2015, 1, 29, 14, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 29, 14, 00, 00), EndInterval = new DateTime(2015, 1, 29, 22, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 29, 22, 00, 00), EndInterval = new DateTime(2015, 1, 30, 6, 00, 00), AttendanceType = null, Trim = false }
                                       },
ListNormativeMinConstraints =  new List<TaConstraint> {
},

ListNormativeMaxConstraints =  new List<TaConstraint> {
}


},
new TaCalendarWorkDayDef
{
 WorkDayDate =new DateTime(2015, 1, 30, 0, 0, 0),
 DayDefinitionId = 22,
 Code = "D6",
 Name = "Dzień 3-zmianowy dodatkowy",
 ColorCode = -16751616,
 WorkDayType = TaWorkDayType.AdditionalWorkDay,
 WorkingTimeType = TaWorkingTimeType.Shifted,
 DayDefBegin = DateTime.MinValue,
 DayDefEnd = DateTime.MinValue,
 StartWork = new DateTime(2000, 1, 1, 6, 00, 00),
 EndWork = new DateTime(2000, 1, 2, 6, 00, 00),
 TimeForExit = 10,
 LaterExitTime = DateTime.MinValue,
 EarlierEntryTime = DateTime.MinValue,
 OvertimeCalcType = 0,
 WorkHoursNorm = new TimeSpan(8, 00, 00),
 NightTimeBegin = new DateTime(2000, 1, 1, 00, 00, 00),
 NightTimeEnd = new DateTime(2000, 1, 1, 00, 00, 00),
 NumberOfShifts = 3,
 BegFirstShiftDate = new DateTime(2015, 1, 30, 6, 00, 00),
 BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
 BeginWorkPrecisionEnabled = false,
 EndWorkPrecisionEnabled = false,
 BeginWorkPresision = 30,
 EndWorkPrecision = 30,
 BeginWorkMargin = 5,
 EndWorkMargin = 5,
 DelayAfterTime = DateTime.MinValue,
 EarlierExitBeforeTime = DateTime.MinValue,
 SunAndHolidayCountBegin =new DateTime(2015, 1, 30, 0, 0, 0),
 Breaks = new List<TaAttendanceInterval> {
 },
 Overtimes = new List<TaAttendanceInterval> {
 },
 Shifts =  new List<TaAttendanceInterval> { 
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 30, 6, 00, 00), EndInterval = new DateTime(2015, 1, 30, 14, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 30, 14, 00, 00), EndInterval = new DateTime(2015, 1, 30, 22, 00, 00), AttendanceType = null, Trim = false },
new TaAttendanceInterval{ AttType =  TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 30, 22, 00, 00), EndInterval = new DateTime(2015, 1, 31, 6, 00, 00), AttendanceType = null, Trim = false }
                                       },
ListNormativeMinConstraints =  new List<TaConstraint> {
},

ListNormativeMaxConstraints =  new List<TaConstraint> {
}


}
    
                                   }
                                },
                            Groupid = 3,
                            EmploymentDate = DateTime.MinValue,
                            DismissDate = DateTime.MinValue
                        };

            // Fills _attendancetypes after the employee is built and before SetupTest copies it
            // into the period. Leaving this call out would give WorkPeriod a null catalog on the
            // first run, or the previous run's catalog on later runs.
            setupAttendanceTypes();

            // An empty event list means no clock entry or exit is recorded. So no time in the
            // results can come from punches. This is why the delay and early-exit tests expect
            // zero.
            _events = new List<TaEvent>();

            // The only absence in the scenario, which drives the work time the tests expect. It is
            // dated inside the requested day, and the widened window from SetupTest covers it as
            // well.
            _absences = new List<TAAbsence>
                        {                                        
                            new TAAbsence 
                                {
                                                 // Dated 7 January at midnight, the same value as
                                                 // _fromDateTime, so it falls on the day whose
                                                 // definition (id 5) has an 8-hour WorkHoursNorm. Its
                                                 // type object repeats id 16 and code "DE" from the
                                                 // catalog. Properties it does not set, such as
                                                 // BeginEventCode, IsBreak and AttendanceType, are
                                                 // left at whatever the type gives them rather than
                                                 // the catalog values.
                                                 AbsenceDate = new DateTime(2015, 1, 7, 0,0,0),
                                                 AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 16, Code = "DE", Name = "Delegacja", ShortName = "", Color = -12042869, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false },
                                                 name  = ""
                                }
                            };

            // No holidays are defined, and 7 January 2015 is a Wednesday. The Sunday-and-holiday
            // test compares its result with zero under these inputs.
            _holidays = new List<TaHoliday>();

            // No attendance type pairs are supplied, so the engine receives an empty list rather
            // than null for this input.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// test z dnia  2015_01_07  2015_01_07
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_07_2015_01_07IsWorkTimeOK ()
        {
            // Rebuilds every input field so this test does not depend on data left by another
            // test. It must run before SetupTest.
            SetupEmployee();
            SetupTest();

            // Runs the calculation for the prepared window, 6 to 8 January. WorkHistory is read
            // only after this call, so the order of these two steps matters.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Fetches the results of the calculation just run on the shared engine instance.
            TaWorkHistory lWorkHistory = CalculationEngine.WorkHistory();

            // Reads the calculated working time for the run. The only input that could yield time
            // here is the DE absence, since the event list is empty.
            TimeSpan lResult = lWorkHistory.GetCalcTimePeriod();

            // Expects 8 hours, which equals the WorkHoursNorm of the 7 January definition and the
            // length of each of its shifts. A change to the norm, the absence's date or its type's
            // ToWorkTime flag in the setup would be expected to move this value.
            Assert.AreEqual(new TimeSpan(8,00,00), lResult);
        }

        /// <summary>
        /// test z dnia  2015_01_07  2015_01_07
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_07_2015_01_07IsTotalTimeOK ()
        {
            // Starts from freshly built fields, like every other test in the fixture, so the data
            // is identical to the work-time test.
            SetupEmployee();
            SetupTest();

            // Same calculation call on the same window as the other tests. Only the query after it
            // differs.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Results are read from the engine after calculation and reflect only this run's
            // WorkPeriod.
            TaWorkHistory lWorkHistory = CalculationEngine.WorkHistory();

            // Reads the total time of the run, through a different query from the calculated work
            // time checked in the previous test.
            TimeSpan lResult = lWorkHistory.GetTimePeriod();

            // The total is also expected to be 8 hours, the same figure as the calculated work
            // time, because the scenario contains nothing besides the 8-hour DE day.
            Assert.AreEqual(new TimeSpan(8,00,00), lResult);
        }

        /// <summary>
        /// test z dnia  2015_01_07  2015_01_07
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_07_2015_01_07IsWorkTimeAttendanceOK ()
        {
            // Rebuilds the scenario before calculating, so the same single absence and empty event
            // list apply.
            SetupEmployee();
            SetupTest();

            // Calculates on the widened two-day window around 7 January.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Obtains the history to query by attendance code.
            TaWorkHistory lWorkHistory = CalculationEngine.WorkHistory();

            // Sums time recorded under the "PR" code, the string used as Code and PredefinedCode
            // of catalog entry 1.
            TimeSpan lResult = lWorkHistory.GetAttendanceSumCalcTimePeriod("PR");

            // Expects zero PR time even though the overall work time is 8 hours. The 8 hours
            // therefore must not be booked as PR attendance: with no events, the DE absence is the
            // only other source.
            Assert.AreEqual(new TimeSpan(0,00,00), lResult);
        }

        /// <summary>
        /// test z dnia  2015_01_07  2015_01_07
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_07_2015_01_07IsNightTimeOK ()
        {
            // Fresh inputs for the night-time check.
            SetupEmployee();
            SetupTest();

            // Runs the calculation over 6 January 00:00 to 8 January 00:00.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Retrieves the results to inspect night time.
            TaWorkHistory lWorkHistory = CalculationEngine.WorkHistory();

            // Reads the night time found in the run.
            TimeSpan lResult = lWorkHistory.GetNightTime();

            // Expects zero. In every day definition, NightTimeBegin and NightTimeEnd are the same
            // instant, giving a zero-length night window, and no worked interval comes from
            // events.
            Assert.AreEqual(new TimeSpan(0,00,00), lResult);
        }

        /// <summary>
        /// test z dnia  2015_01_07  2015_01_07
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_07_2015_01_07IsOvertimeOK ()
        {
            // Rebuilds the data, so the overtime figures depend only on this scenario.
            SetupEmployee();
            SetupTest();

            // Calculation over the widened window. No day definition lists any overtime interval.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // History from which the overtime total is read.
            TaWorkHistory lWorkHistory = CalculationEngine.WorkHistory();

            // Reads the total of all overtime in the run.
            TimeSpan lResult = lWorkHistory.GetOvertimesSum();

            // Expects no overtime. The expected work time of 8 hours equals the 8-hour norm, and
            // every Overtimes list in the calendar is empty.
            Assert.AreEqual(new TimeSpan(0,00,00), lResult);
        }
        /// <summary>
        /// test z dnia  2015_01_07  2015_01_07
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_07_2015_01_07IsOvertimeN1OK ()
        {
            // Fresh inputs for the N1 check.
            SetupEmployee();
            SetupTest();

            // Runs the engine on the prepared period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Gets the results to sum by attendance code.
            TaWorkHistory lWorkHistory = CalculationEngine.WorkHistory();

            // Sums time under "N1", matching catalog entry 26, one of the five overtime types.
            TimeSpan lResult = lWorkHistory.GetAttendanceSumCalcTimePeriod("N1");

            // Zero is expected, consistent with the zero overall overtime asserted by the general
            // overtime test.
            Assert.AreEqual(new TimeSpan(0,00,00), lResult);
        }

        /// <summary>
        /// test z dnia  2015_01_07  2015_01_07
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_07_2015_01_07IsOvertimeN2OK ()
        {
            // Rebuilds the scenario for the N2 check.
            SetupEmployee();
            SetupTest();

            // Calculation for the same window as every other test.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Reads the results after calculating.
            TaWorkHistory lWorkHistory = CalculationEngine.WorkHistory();

            // Sums time under "N2", the code of catalog entry 27.
            TimeSpan lResult = lWorkHistory.GetAttendanceSumCalcTimePeriod("N2");

            // Expected to be zero, like every other overtime code in this scenario.
            Assert.AreEqual(new TimeSpan(0,00,00), lResult);
        }

        /// <summary>
        /// test z dnia  2015_01_07  2015_01_07
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_07_2015_01_07IsOvertimeN3OK ()
        {
            // Fresh inputs for the N3 check.
            SetupEmployee();
            SetupTest();

            // Runs the calculation before any result is read.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Retrieves the history for the code query.
            TaWorkHistory lWorkHistory = CalculationEngine.WorkHistory();

            // Sums time under "N3", catalog entry 28.
            TimeSpan lResult = lWorkHistory.GetAttendanceSumCalcTimePeriod("N3");

            // Zero is expected, as with the other overtime codes.
            Assert.AreEqual(new TimeSpan(0,00,00), lResult);
        }

        /// <summary>
        /// test z dnia  2015_01_07  2015_01_07
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_07_2015_01_07IsOvertimeN4OK ()
        {
            // Rebuilds the data for the N4 check.
            SetupEmployee();
            SetupTest();

            // Calculates over 6 to 8 January.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Fetches the results to query.
            TaWorkHistory lWorkHistory = CalculationEngine.WorkHistory();

            // Sums time under "N4", catalog entry 29.
            TimeSpan lResult = lWorkHistory.GetAttendanceSumCalcTimePeriod("N4");

            // Zero expected. The scenario has no overtime intervals and no events.
            Assert.AreEqual(new TimeSpan(0,00,00), lResult);
        }

        /// <summary>
        /// test z dnia  2015_01_07  2015_01_07
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_07_2015_01_07IsOvertimeN5OK ()
        {
            // Fresh inputs for the N5 check.
            SetupEmployee();
            SetupTest();

            // Runs the engine on the rebuilt period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Gets the calculated history.
            TaWorkHistory lWorkHistory = CalculationEngine.WorkHistory();

            // Sums time under "N5", catalog entry 30, the last overtime type.
            TimeSpan lResult = lWorkHistory.GetAttendanceSumCalcTimePeriod("N5");

            // Zero expected, which completes the check that none of N1 to N5 receives time.
            Assert.AreEqual(new TimeSpan(0,00,00), lResult);
        }

        /// <summary>
        /// test z dnia  2015_01_07  2015_01_07
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_07_2015_01_07IsSunAndholidayOK ()
        {
            // Rebuilds the inputs for the Sunday and holiday check.
            SetupEmployee();
            SetupTest();

            // Calculation over a window containing only 6, 7 and part of 8 January.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Reads the history for the Sunday and holiday figure.
            TaWorkHistory lWorkHistory = CalculationEngine.WorkHistory();

            // Reads the time counted on Sundays and holidays.
            TimeSpan lResult = lWorkHistory.GetSunAndHolidays();

            // Expects zero. The window covers 6 to 8 January 2015, a Tuesday to a Thursday, and
            // _holidays is empty.
            Assert.AreEqual(new TimeSpan(0,00,00), lResult);
        }

        /// <summary>
        /// test z dnia  2015_01_07  2015_01_07
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_07_2015_01_07IsDelaysOK ()
        {
            // Fresh inputs for the delay check.
            SetupEmployee();
            SetupTest();

            // Runs the calculation for the prepared window.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Gets the results to inspect delays.
            TaWorkHistory lWorkHistory = CalculationEngine.WorkHistory();

            // Reads total lateness for the run.
            TimeSpan lResult = lWorkHistory.GetDelays();

            // Expects zero. With an empty event list, there is no entry time that could fall after
            // a shift start.
            Assert.AreEqual(new TimeSpan(0,00,00), lResult);
        }

        /// <summary>
        /// test z dnia  2015_01_07  2015_01_07
        /// </summary>
        [Test]
        public void ThorvaldBuckner2015_01_07_2015_01_07IsEarlierExitsOK ()
        {
            // Rebuilds the scenario for the early-exit check.
            SetupEmployee();
            SetupTest();

            // Calculation on the same widened window.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Fetches the history containing exit figures.
            TaWorkHistory lWorkHistory = CalculationEngine.WorkHistory();

            // Reads the total of early exits.
            TimeSpan lResult = lWorkHistory.GetEarlierExits();

            // Expects zero, since no exit event exists that could precede a shift end.
            Assert.AreEqual(new TimeSpan(0,00,00), lResult);
        }

    }
}
