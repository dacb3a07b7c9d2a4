/*
 * Runs the RmDrataraTaCalculationEngine over one shift-pattern work day for one employee and
 * checks the totals it reports. SetupEmployee builds all the input: an employee with a single
 * three-shift calendar day on 2 January 2015, the attendance type catalogue, and two clock events,
 * an entry at 13:54:30 and an exit at 22:00:40. SetupTest then wraps those fields into a
 * TaWorkPeriod. Each test rebuilds that input, passes the period to CalculateWorkResults, reads
 * the result through WorkHistory and asserts a single TimeSpan. The asserted values are worked out
 * in the comments on each test.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;

using NLog;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit normally uses one instance of this fixture for all its tests, so the engine made in
    /// the constructor is shared between them. The input lists are rebuilt in every test, which
    /// keeps earlier runs from leaking data into later ones.
    /// </summary>
    [TestFixture]
    public class T610_Zmianowy
    {
        /// <summary>
        /// The engine under test. It is created once in the constructor and is then fed a new
        /// WorkPeriod in every test.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// The input passed to CalculateWorkResults. SetupTest rebuilds it from the private fields
        /// below, so it only reflects the data after SetupEmployee has filled those fields.
        /// </summary>
        public TaWorkPeriod WorkPeriod {
            get;
            set;
        }

        /// <summary>
        /// The employee whose calendar and events are calculated. The same object is also set as
        /// AnEmployee on each event in _events.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the tested range. SetupTest widens it by one day before the engine sees it.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the tested range. It equals _fromDateTime here, so the test covers a single day.
        /// </summary>
        private DateTime _toDateTime;

        /// <summary>
        /// Public holidays handed to the engine. The list is left empty, so no date in the period
        /// counts as a holiday.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events in time order: one entry and one exit.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absences for the period. The list is empty, so the day is judged only on the events.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance, overtime and absence types that the engine uses to classify
        /// time. The codes asserted by the tests ("PR", "N1" to "N5") come from this list.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance type pairs for the period. The list is left empty.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Only the engine is created here. The test data is built per test, because NUnit
        /// constructs the fixture before any test runs.
        /// </summary>
        public T610_Zmianowy()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Copies the current field values into a new TaWorkPeriod. It must run after
        /// SetupEmployee, otherwise the employee and lists are null and both dates are
        /// DateTime.MinValue.
        /// </summary>
        private void SetupTest()
        {

            // Only the reassignment below has an effect. The new object fully replaces any period
            // left over from an earlier test.
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }

            // For this data the range becomes 2015-01-01 00:00 to 2015-01-03 00:00. That covers
            // the whole tested day plus a day on each side. The lists are passed by reference, not
            // copied.
            WorkPeriod = new TaWorkPeriod
            {

                Employee = _employee,

                // slightly widen to one day before and one day after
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
        /// Runs both setup steps in the order they depend on. The tests call SetupEmployee and
        /// SetupTest directly rather than through this method.
        /// </summary>
        public void InitializaData()
        {
            // Fills the employee, dates, events and lists that SetupTest reads.
            SetupEmployee();
            // Must come second, because it copies the fields set just above.
            SetupTest();
        }

        /// <summary>
        /// Builds the attendance type catalogue. It has three groups. Period types that start on a
        /// clock event use AdditionalsType.Attendace. Overtime types N1 to N5 use
        /// AdditionalsType.Overtime. Day-long absence types use AdditionalsType.Absence. Nothing
        /// enforces order or unique ids; ids 26 to 33 are deliberately not in sequence.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list is created on each call, so repeated setup never adds duplicate types.
            _attendancetypes = new List<TaAttendancePeriod>();

            // PR has BeginEventCode 0, the same EventCode as the entry event built in
            // SetupEmployee. ToWorkTime is true, and the IsWorkTimeAttendanceOK test sums this
            // code.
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
            // PP has BeginEventCode 16, the same EventCode as the exit event in SetupEmployee.
            // ToWorkTime is false, so time in this type is not flagged as work time.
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
            // Business exit. It keeps ToWorkTime true, unlike PP, although it is also an exit-like
            // period.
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
            // A break type (IsBreak true) that still counts toward work time.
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
            // A break type that does not count toward work time, unlike SN above.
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
            // BeginEventId 11 is not the next value after 5. The event ids and codes are set per
            // type rather than derived from AttendanceTypeId.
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
            // An ordinary counted period type. Nothing in this test's events carries its
            // BeginEventCode 26.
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
            // Its BeginEventCode 150 lies outside the 16 to 37 and 101 to 105 ranges used by the
            // other period types.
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
            // The user-defined types US1 to US5 use BeginEventCode 101 to 105 and BeginEventId 13
            // to 17.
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
            // US2 is flagged IsBreak with ToWorkTime true, so it behaves like SN rather than PO.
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
            // A user-defined period type that counts as work time and is not a break.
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
            // A user-defined period type with the same flags as US3.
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
            // Although named as a break, IsBreak is false here, so only the flags, not the Name,
            // decide how it is treated.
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
            // AttendanceTypeId 31 is added before ids 26 to 30; the list order does not follow the
            // ids.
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
            // Its flags are the same as PNP; only the codes and ids differ.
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
            // First of the five overtime types. The IsOvertimeN1OK test expects its sum to be zero
            // for this data.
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
            // Overtime type N2. Its sum is asserted to be zero.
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
            // Overtime type N3. Its sum is asserted to be zero.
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
            // Overtime type N4. Its sum is asserted to be zero.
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
            // Last overtime type. Like N1 to N4, its sum is asserted to be zero.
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
            // The first day-long absence type. All Absence entries use PeriodType.Day and -1 as
            // BeginEventId and BeginEventCode, since no clock event opens them. Unlike most
            // absences, NN has ToWorkTime false.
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
            // An excused absence that counts toward work time, unlike NN above.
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
            // A day-long absence that counts as work time.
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
            // Holiday is true here, unlike NU, DE and KR, which set it false.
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
            // Shares NN's Color value but has the opposite ToWorkTime flag, so colour says nothing
            // about how the type is counted.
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
            // Marked both ToWorkTime and Holiday. The same flags are used by UWZ, UM, UT, UWY and
            // UO.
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
            // Same flags as UW; only the codes and display values differ.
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
            // A Holiday-flagged absence that counts as work time.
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
            // A Holiday-flagged absence that counts as work time.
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
            // A Holiday-flagged absence that counts as work time.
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
            // The only Holiday-flagged absence with ToWorkTime false.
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
            // A Holiday-flagged absence that counts as work time.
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
            // Added last with id 33. It counts as work time but is not marked Holiday.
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
        /// Builds all the input for the scenario. It sets the dates, the employee with one calendar
        /// day and three shifts, the type catalogue, the two events and the empty lists. Because
        /// every collection is replaced with a new one, calling it again starts from a clean state.
        /// </summary>
        private void SetupEmployee()
        {
            // From and to are the same midnight, so after SetupTest widens them the engine sees 1
            // to 3 January 2015.
            _fromDateTime = new DateTime(2015, 1, 2, 0, 0, 0);
            _toDateTime = new DateTime(2015, 1, 2, 0, 0, 0);

            // The calendar starts with an empty day list, which is filled below. DismissDate is
            // DateTime.MinValue while EmploymentDate falls on 1 January, a day before the tested
            // date.
            _employee = new TaEmployee
            {
                EmployeeId = 3,
                EmployeeTaid = "004",
                LastName = "Testowy",
                FirstName = "Pracownik",
                Calendar = new TaCalendar
                {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 3,
                EmploymentDate = new DateTime(2015, 1, 1, 11, 18, 17),
                DismissDate = DateTime.MinValue

            };

            // The only day definition: 2 January 2015 as a shifted work day with three 8-hour
            // shifts and an 8-hour norm. Times of day are carried on 1 January 2000. NightTimeEnd
            // (06:00) is earlier than NightTimeBegin (22:00), so the night range given here runs
            // over midnight. The begin and end precision are 30 and the margins 5. The
            // zero-argument new DateTime() values equal DateTime.MinValue.
            var cWorkDay = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2015, 1, 2, 0, 0, 0),
                DayDefinitionId = 2844,
                Code = "DR1",
                Name = "Dzień roboczy 3 zmiany",
                ColorCode = -7876870,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = new DateTime(),
                DayDefEnd = new DateTime(),
                StartWork = new DateTime(2000, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2000, 1, 2, 0, 0, 0),
                TimeForExit = 0,
                LaterExitTime = new DateTime(),
                EarlierEntryTime = new DateTime(),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 3,
                BegFirstShiftDate = new DateTime(2015, 1, 2, 6, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = new DateTime(),
                EarlierExitBeforeTime = new DateTime(),
                SunAndHolidayCountBegin = new DateTime(2015, 1, 2, 6, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // First shift, 06:00 to 14:00. It ends 5 minutes 30 seconds after the entry event at
            // 13:54:30.
            cWorkDay.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 2, 6, 0, 0), EndInterval = new DateTime(2015, 1, 2, 14, 0, 0), AttendanceType = null, Trim = false });
            // Second shift, 14:00 to 22:00, which both events fall around. Its 8 hours match
            // WorkHoursNorm and the expected work time.
            cWorkDay.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 2, 14, 0, 0), EndInterval = new DateTime(2015, 1, 2, 22, 0, 0), AttendanceType = null, Trim = false });
            // Third shift, running past midnight to 06:00 on 3 January. Together the three shifts
            // cover 24 hours without gaps or overlap.
            cWorkDay.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2015, 1, 2, 22, 0, 0), EndInterval = new DateTime(2015, 1, 3, 6, 0, 0), AttendanceType = null, Trim = false });

            // Adds the day to the calendar list already referenced by _employee, so the employee
            // object now holds the definition.
            _employee.Calendar.CalendarDays.Add(cWorkDay);


            // Must run here, before SetupTest, so that _attendancetypes is filled when the work
            // period is built.
            setupAttendanceTypes();

            // Both events point at the same _employee and are listed in time order.
            _events = new List<TaEvent>();
            // Entry with EventCode 0, the same code PR begins with. At 13:54:30 it is 5 minutes 30
            // seconds before the second shift starts.
            _events.Add(new TaEvent { EventID = 18, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 2, 13, 54, 30), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true } });
            // Exit with EventCode 16, the same code PP begins with. At 22:00:40 it is 40 seconds
            // after the second shift ends, and 8 hours 6 minutes 10 seconds after the entry.
            _events.Add(new TaEvent { EventID = 35, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 1, 2, 22, 0, 40), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } });

            // An empty list, not null, so the period is calculated with no absences.
            _absences = new List<TAAbsence>();

            // An empty list, not null, so no date in the period is a holiday.
            _holidays = new List<TaHoliday>();

            // An empty list, not null, so no pairs are supplied.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }


        /// <summary>
        /// Every test repeats the same four steps: rebuild data, rebuild period, calculate, then
        /// read WorkHistory. The history is only read after CalculateWorkResults has run on the new
        /// period.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();

            TimeSpan DateTimeResult = history.GetCalcTimePeriod();

            // The expected 8:00:00 equals the 14:00 to 22:00 shift and the norm. So the 5 minutes
            // 30 seconds before 14:00 and the 40 seconds after 22:00 must not be counted as
            // calculated work time.
            Assert.AreEqual(new TimeSpan(8, 0, 0), DateTimeResult);
        }

        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();

            TimeSpan DateTimeResult = history.GetTimePeriod();

            // The raw span from 13:54:30 to 22:00:40 is 8:06:10. The assertion expects 8:06:00,
            // ten seconds less, so the engine's total presence must be reported at whole-minute
            // resolution for this data.
            Assert.AreEqual(new TimeSpan(8, 6, 0), DateTimeResult);
        }

        [Test]
        public void AnastatioArispe2015_01_02_2015_01_02IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();

            TimeSpan DateTimeResult = history.GetAttendanceSumCalcTimePeriod("PR");

            // The entry event opens PR (code 0), and the exit opens PP, which does not count as
            // work. So the PR sum must equal the whole 8-hour work time.
            Assert.AreEqual(new TimeSpan(8, 0, 0), DateTimeResult);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();

            TimeSpan DateTimeResult = history.GetNightTime();

            // NightTimeBegin is 22:00 and the exit comes 40 seconds later. A zero result means
            // those 40 seconds must not produce any night time.
            Assert.AreEqual(new TimeSpan(0, 0, 0), DateTimeResult);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();

            TimeSpan DateTimeResult = history.GetOvertimesSum();

            // Presence exceeds the 8-hour norm by 6 minutes 10 seconds. The assertion requires
            // that excess to yield no overtime at all.
            Assert.AreEqual(new TimeSpan(0, 0, 0), DateTimeResult);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();

            TimeSpan DateTimeResult = history.GetAttendanceSumCalcTimePeriod("N1");

            // Checks the N1 sum alone, matching the zero total overtime asserted above.
            Assert.AreEqual(new TimeSpan(0, 0, 0), DateTimeResult);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();

            TimeSpan DateTimeResult = history.GetAttendanceSumCalcTimePeriod("N2");

            // Checks the N2 sum alone. It must also be zero.
            Assert.AreEqual(new TimeSpan(0, 0, 0), DateTimeResult);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();

            TimeSpan DateTimeResult = history.GetAttendanceSumCalcTimePeriod("N3");

            // Checks the N3 sum alone. It must also be zero.
            Assert.AreEqual(new TimeSpan(0, 0, 0), DateTimeResult);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();

            TimeSpan DateTimeResult = history.GetAttendanceSumCalcTimePeriod("N4");

            // Checks the N4 sum alone. It must also be zero.
            Assert.AreEqual(new TimeSpan(0, 0, 0), DateTimeResult);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();

            TimeSpan DateTimeResult = history.GetAttendanceSumCalcTimePeriod("N5");

            // Checks the N5 sum alone. With N1 to N4, this covers every Overtime type in the
            // catalogue.
            Assert.AreEqual(new TimeSpan(0, 0, 0), DateTimeResult);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();

            TimeSpan DateTimeResult = history.GetSunAndHolidays();

            // 2 January 2015 is a Friday and _holidays is empty, so no Sunday or holiday time is
            // expected.
            Assert.AreEqual(new TimeSpan(0, 0, 0), DateTimeResult);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();

            TimeSpan DateTimeResult = history.GetDelays();

            // The entry at 13:54:30 comes before the 14:00 shift start, so no delay is expected.
            Assert.AreEqual(new TimeSpan(0, 0, 0), DateTimeResult);
        }

        [Test]
        public void AnastatioArispe2015_01_14_2015_01_14IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();

            TimeSpan DateTimeResult = history.GetEarlierExits();

            // The exit at 22:00:40 comes after the 22:00 shift end, so no early exit is expected.
            Assert.AreEqual(new TimeSpan(0, 0, 0), DateTimeResult);
        }


    }
}
