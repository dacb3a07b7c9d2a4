/*
 * Builds one working day of clock data for a single employee and checks the totals the calculation
 * engine reports for it. SetupEmployee fills the date range, the employee with one fixed calendar
 * day, the attendance-type catalogue and five clock events. SetupTest then wraps those fields in a
 * TaWorkPeriod that extends one day past each end of the range. Each test repeats that pair of
 * calls, passes the period to CalculateWorkResults, reads the resulting TaWorkHistory and compares
 * one figure against a fixed TimeSpan. The engine sits in a property set by the constructor, so
 * the tests share it, and each one recalculates before it reads WorkHistory.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;


namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// The tests differ only in which TaWorkHistory figure they read. All of them feed the engine
    /// the same one-day scenario: entry 05:54:20, WS exit 12:23, entry 13:24 and exit 17:02, plus
    /// one deleted event at 14:21:20.
    /// </summary>
    [TestFixture()]
    public class T039_Staly
    {
        /// <summary>
        /// Employee under test. SetupEmployee rebuilds it and attaches the single calendar day the
        /// engine is given.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Set to midnight on 2015-01-14, the same value as _toDateTime, so the range covers one
        /// calendar day. SetupTest widens it by a day on each side.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Same midnight as _fromDateTime. The range is held as two equal dates and not as a start
        /// plus a length.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// SetupEmployee leaves this empty, so no date in the range is marked as a holiday.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events for the day, stored out of time order and including one deleted entry. The
        /// engine receives them as EventsList.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Recreated empty on each SetupEmployee call, so the period carries no absences.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance-type catalogue from setupAttendanceTypes. Events relate to it by their TaType
        /// EventTypeId and EventCode, which equal an entry's BeginEventId and BeginEventCode.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Recreated empty on each SetupEmployee call, so no attendance-type pairs reach the
        /// engine.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// The constructor assigns the engine, and the public setter lets a caller put in another
        /// ICalculationEngine before the tests run.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; } // ICalculationEngine
        /// <summary>
        /// Built anew by SetupTest and passed to CalculateWorkResults. Every test reassigns it
        /// before use.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Creates the engine once for this fixture instance, not once per test.
        /// </summary>
        public T039_Staly()
        {
            // Because the same engine object serves every test, each test calls
            // CalculateWorkResults with a freshly built period before it asks for WorkHistory.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Packs the current field values into a new TaWorkPeriod. SetupEmployee must run first,
        /// because before that the employee and every list are still null.
        /// </summary>
        private void SetupTest()
        {
            // Drops any period left by an earlier test before a new one is built.
            if (WorkPeriod != null)
                WorkPeriod = null;

            // With the 2015-01-14 range, FromDateTime becomes 2015-01-13 00:00 and ToDateTime
            // becomes 2015-01-15 00:00. The lists are assigned by reference, so the period points
            // at the same list objects the fields hold.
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
        /// Runs the same two setup steps that each test performs inline.
        /// </summary>
        public void InitializaData()
        {
            // Must run before SetupTest, which reads the fields filled here.
            SetupEmployee();
            // Builds WorkPeriod from the fields just filled.
            SetupTest();

        }

        /// <summary>
        /// Builds the full catalogue of 33 attendance types. Period types (ids 1–13 and 26–32) name
        /// their opening event type through BeginEventId and BeginEventCode. Day types (ids 14–25
        /// and 33) set both to -1. AttendanceType sorts the entries into Attendace, Overtime and
        /// Absence groups.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on every call keeps repeated setups from piling up duplicate entries.
            _attendancetypes = new List<TaAttendancePeriod>();
            // BeginEventId 1 and BeginEventCode 0 equal the EventTypeId and EventCode of the entry
            // events 225 and 692. PR is the code the attendance test sums, and it expects 10:01.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 1,
                Code = "PR",
                Name = "Praca",
                ShortName = "",
                Color = -4207141,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 1,
                BeginEventCode =0,
                PredefinedCode ="PR",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            // BeginEventId 2 and BeginEventCode 16 equal the type of event 690, the 17:02 exit.
            // ToWorkTime is false here, unlike PR.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 2,
                Code = "PP",
                Name = "Poza pracą",
                ShortName = "",
                Color = -1286,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 2,
                BeginEventCode =16,
                PredefinedCode ="PP",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            // BeginEventId 3 and BeginEventCode 17 equal the type of event 689 at 12:23. From
            // 12:23 to the 13:24 re-entry is 1:01, and that time plus PR's 10:01 gives the 11:02
            // expected as work time.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 3,
                Code = "WS",
                Name = "Wyjście służbowe",
                ShortName = "",
                Color = -4565549,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 3,
                BeginEventCode =17,
                PredefinedCode ="WS",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            // One of three Period types with IsBreak true. It keeps ToWorkTime true.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 4,
                Code = "SN",
                Name = "Śniadanie",
                ShortName = "",
                Color = -10496,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 4,
                BeginEventCode =18,
                PredefinedCode ="SN",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = true,
                AttendanceType = AdditionalsType.Attendace
            });
            // The only break type in the catalogue with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 5,
                Code = "PO",
                Name = "Przerwa obiadowa",
                ShortName = "",
                Color = -2448096,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 5,
                BeginEventCode =19,
                PredefinedCode ="PO",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = true,
                AttendanceType = AdditionalsType.Attendace
            });
            // Here BeginEventId 11 and BeginEventCode 25 differ from AttendanceTypeId, as they do
            // for every entry from here on. The ids are separate keys.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 6,
                Code = "ZP",
                Name = "Zwolnienie się pracownika",
                ShortName = "",
                Color = -38476,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 11,
                BeginEventCode =25,
                PredefinedCode ="ZP",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            // ToWorkTime true and IsBreak false, the same flags as PR.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 7,
                Code = "DYZ",
                Name = "Dyżur",
                ShortName = "",
                Color = -6987,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 12,
                BeginEventCode =26,
                PredefinedCode ="DYZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            // BeginEventId 18 and BeginEventCode 150 equal the type of event 246, which is flagged
            // IsDeleted.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 8,
                Code = "WSZ",
                Name = "Wyjście służbowe z automatycznym zamknięciem",
                ShortName = "",
                Color = -2252579,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 18,
                BeginEventCode =150,
                PredefinedCode ="WSZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            // From here the Period types are bound to event type ids 13 to 17 and codes 101 to
            // 105.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 9,
                Code = "US1",
                Name = "Użytkownika1",
                ShortName = "",
                Color = -11861886,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 13,
                BeginEventCode =101,
                PredefinedCode ="US1",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            // The third Period type with IsBreak true, and like SN it keeps ToWorkTime true.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 10,
                Code = "US2",
                Name = "Przerwa na karmienie",
                ShortName = "",
                Color = -989556,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 14,
                BeginEventCode =102,
                PredefinedCode ="US2",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = true,
                AttendanceType = AdditionalsType.Attendace
            });
            // Same flags as US1. Only the ids, codes and color differ.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 11,
                Code = "US3",
                Name = "Użytkownika3",
                ShortName = "",
                Color = -3851,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 15,
                BeginEventCode =103,
                PredefinedCode ="US3",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            // Same flags as US1 and US3.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 12,
                Code = "US4",
                Name = "Użytkownika4",
                ShortName = "",
                Color = -1015680,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 16,
                BeginEventCode =104,
                PredefinedCode ="US4",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            // IsBreak is false here, the same as US1, US3 and US4.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 13,
                Code = "US5",
                Name = "Przerwa ",
                ShortName = "",
                Color = -329006,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 17,
                BeginEventCode =105,
                PredefinedCode ="US5",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            // Ids 31 and 32 are added before ids 26 to 30, so the order of the list does not
            // follow AttendanceTypeId.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 31,
                Code = "PNP",
                Name = "Przerwa na papierosa",
                ShortName = "",
                Color = -5658199,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 22,
                BeginEventCode =36,
                PredefinedCode ="PNP",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            // Event ids 22 and 23 and codes 36 and 37 are the highest Period bindings apart from
            // WSZ's 150.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 32,
                Code = "P15",
                Name = "Przerwa do 15 min",
                ShortName = "",
                Color = -4684277,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 23,
                BeginEventCode =37,
                PredefinedCode ="P15",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace
            });
            // First of the five Overtime types, N1 to N5 (ids 26–30, event ids 6–10, codes 20–24).
            // Each has its own test, and every one of them expects 00:00 for this day.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 26,
                Code = "N1",
                Name = "Nadgodziny 50%",
                ShortName = "",
                Color = -657931,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 6,
                BeginEventCode =20,
                PredefinedCode ="N1",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Overtime
            });
            // Same flags as N1. Its test reads the GetAttendanceSumCalcTimePeriod("N2") total.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 27,
                Code = "N2",
                Name = "Nadgodziny 100%",
                ShortName = "",
                Color = -1842205,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 7,
                BeginEventCode =21,
                PredefinedCode ="N2",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Overtime
            });
            // Same flags as N1 and N2.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 28,
                Code = "N3",
                Name = "Nadgodziny 3",
                ShortName = "",
                Color = -3618616,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 8,
                BeginEventCode =22,
                PredefinedCode ="N3",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Overtime
            });
            // Same flags as the other Overtime types.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 29,
                Code = "N4",
                Name = "Nadgodziny 4",
                ShortName = "",
                Color = -9605779,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 9,
                BeginEventCode =23,
                PredefinedCode ="N4",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Overtime
            });
            // Last Overtime type. It is summed by its own test, which expects zero.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 30,
                Code = "N5",
                Name = "Nadgodziny 5",
                ShortName = "",
                Color = -5526613,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 10,
                BeginEventCode =24,
                PredefinedCode ="N5",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Overtime
            });
            // First Day type. PeriodType Day and -1 in both Begin fields mean no clock event type
            // matches it. Together with UB it is one of two Day types with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 14,
                Code = "NN",
                Name = "Nieobecność nieusprawiedliwiona",
                ShortName = "",
                Color = -16777216,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode =-1,
                PredefinedCode ="NN",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            // Same as NN except that ToWorkTime is true.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 15,
                Code = "NU",
                Name = "Nieobecność usprawiedliwiona",
                ShortName = "",
                Color = -1468806,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode =-1,
                PredefinedCode ="NU",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            // Day type with ToWorkTime true and Holiday false.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 16,
                Code = "DE",
                Name = "Delegacja",
                ShortName = "",
                Color = -12042869,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode =-1,
                PredefinedCode ="DE",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            // First of the Day types with Holiday true. The others with that flag are UW, UWZ, UM,
            // UT, UWY, UB and UO.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 17,
                Code = "ONC",
                Name = "Opieka nad członkiem rodziny",
                ShortName = "",
                Color = -3308225,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode =-1,
                PredefinedCode ="ONC",
                ToWorkTime = true,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            // Shares its Color value with NN. Otherwise it has the same flags as NU.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 18,
                Code = "KR",
                Name = "Krwiodastwo",
                ShortName = "",
                Color = -16777216,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode =-1,
                PredefinedCode ="KR",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            // Holiday true and ToWorkTime true.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 19,
                Code = "UW",
                Name = "Urlop wypoczynkowy",
                ShortName = "",
                Color = -12799119,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode =-1,
                PredefinedCode ="UW",
                ToWorkTime = true,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            // Same flags as UW.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 20,
                Code = "UWZ",
                Name = "Urlop na żądanie",
                ShortName = "",
                Color = -8355840,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode =-1,
                PredefinedCode ="UWZ",
                ToWorkTime = true,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            // Same flags as UW and UWZ.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 21,
                Code = "UM",
                Name = "Urlop macierzyński",
                ShortName = "",
                Color = -14634326,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode =-1,
                PredefinedCode ="UM",
                ToWorkTime = true,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            // Same flags as UM.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 22,
                Code = "UT",
                Name = "Urlop tacierzyński",
                ShortName = "",
                Color = -10510688,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode =-1,
                PredefinedCode ="UT",
                ToWorkTime = true,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            // Same flags as UT.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 23,
                Code = "UWY",
                Name = "Urlop wychowawczy",
                ShortName = "",
                Color = -13676721,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode =-1,
                PredefinedCode ="UWY",
                ToWorkTime = true,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            // The only Day type that combines Holiday true with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 24,
                Code = "UB",
                Name = "Urlop bezpłatny",
                ShortName = "",
                Color = -16713062,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode =-1,
                PredefinedCode ="UB",
                ToWorkTime = false,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            // Holiday true and ToWorkTime true, like UW.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 25,
                Code = "UO",
                Name = "Urlop okolicznościowy",
                ShortName = "",
                Color = -6632142,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode =-1,
                PredefinedCode ="UO",
                ToWorkTime = true,
                Holiday = true,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
            // Added last with id 33, after the id-25 entry. No Day type code appears in this
            // test's data, since _absences stays empty.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 33,
                Code = "CH",
                Name = "Zwolnienie chorobowe",
                ShortName = "",
                Color = -5103070,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                BeginEventCode =-1,
                PredefinedCode ="CH",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Absence
            });
        }

        /// <summary>
        /// Fills every input field for the 2015-01-14 scenario and recreates each list, so calling
        /// it again before each test starts from the same state. It also calls
        /// setupAttendanceTypes, so the catalogue is ready before SetupTest reads it.
        /// </summary>
        private void SetupEmployee()
        {
            // Midnight at the start of the tested day. The calendar day below has the same date.
            _fromDateTime = new DateTime(2015, 1, 14, 0,0, 0);
            // Equal to _fromDateTime, which makes a single-day range before SetupTest adds a day
            // to each side.
            _toDateTime = new DateTime(2015, 1, 14, 0, 0, 0);
            // CalendarDays starts empty and gets exactly one day added below. The calendar covers
            // 2015, the year of the tested date.
            _employee =
                 new TaEmployee
                                {
                                    EmployeeId = 15,
                                    EmployeeTaid = "100",
                                    LastName = "Testowy",
                                    FirstName = "Jan",
                                    Calendar = new TaCalendar
                                                   {
                                                       CalendarId = 0,
                                                       CalendarName = "Kalendarz_001",
                                                       CalendarYear = 2015,
                                                       CalendarDays = new List<TaCalendarWorkDayDef>()
                                                   },
                                    Groupid = 8,
                                    EmploymentDate = DateTime.MinValue,
                                    DismissDate = DateTime.MinValue
                                };

            #region Calendar Days List

            //TaCalendarWorkDayDef

            TaCalendarWorkDayDef xTaCalendarWorkDayDef0 = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2015, 1, 14, 0, 0, 0),
                DayDefinitionId = 10,
                Code = "RZ1",
                Name = "Zmiana pierwsza",
                ColorCode = -14513374,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 4, 0, 0),
                DayDefEnd = new DateTime(2000, 1, 1, 18, 0, 0),
                StartWork = new DateTime(2000, 1, 1, 6, 0, 0),
                EndWork = new DateTime(2000, 1, 1, 14, 0, 0),
                TimeForExit = 0,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 1,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2015, 1, 14, 0, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 4, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 1, 14, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // The only calendar day: a fixed work day with StartWork 06:00, EndWork 14:00 and an
            // 8:00 norm, inside a 04:00–18:00 window. Its Overtimes and Breaks lists are empty and
            // precision is switched off. All five event times fall inside that window.
            _employee.Calendar.CalendarDays.Add(xTaCalendarWorkDayDef0);
            #endregion

            // Builds _attendancetypes here so it is filled before SetupTest copies it into the
            // period.
            setupAttendanceTypes();

            // The events are added out of time order (05:54:20, 14:21:20, 12:23, 17:02, 13:24).
            // Leaving out the deleted one, they run in time order as entry, WS exit, entry, exit.
            _events = new List<TaEvent>();
	        // First entry at 05:54:20, six minutes before StartWork. From 05:54 to 17:02 is 11:08,
	        // the expected total time. With the seconds kept it would be 11:07:40.
	        _events.Add(new TaEvent {EventID = 225,
	                              AnEmployee = _employee,
	                              EventController = new TaControlPoint {ControlPointId = 0,ControlPointTaid = "1",Address = 1,Name = "Wejście Biuro",IsActive = false,AttypeId = 0,IpAddress = "",IpPort = 0},
	                              EventDate = new DateTime(2015, 1, 14, 5, 54, 20),
	                              IsDeleted = false,
	                              TaType = new TaEventType {EventTypeId = 1,EventCode = 0,EventName = "Wejście",Predefined = true}});
	        // IsDeleted is true. The expected totals add up exactly from the other four events,
	        // with no 14:21:20 boundary.
	        _events.Add(new TaEvent {EventID = 246,
	                              AnEmployee = _employee,
	                              EventController = new TaControlPoint {ControlPointId = 0,ControlPointTaid = "2",Address = 2,Name = "Wyjście Biuro",IsActive = false,AttypeId = 0,IpAddress = "",IpPort = 0},
	                              EventDate = new DateTime(2015, 1, 14, 14, 21, 20),
	                              IsDeleted = true,
	                              TaType = new TaEventType {EventTypeId = 18,EventCode = 150,EventName = "Wyjście służbowe z automatycznym zamknięciem",Predefined = true}});
	        // WS exit at 12:23. It closes the first stretch of PR and opens WS time.
	        _events.Add(new TaEvent {EventID = 689,
	                              AnEmployee = _employee,
	                              EventController = new TaControlPoint {ControlPointId = 0,ControlPointTaid = "2",Address = 2,Name = "Wyjście Biuro",IsActive = false,AttypeId = 0,IpAddress = "",IpPort = 0},
	                              EventDate = new DateTime(2015, 1, 14, 12, 23, 0),
	                              IsDeleted = false,
	                              TaType = new TaEventType {EventTypeId = 3,EventCode = 17,EventName = "Wyjście służbowe",Predefined = true}});
            // Final exit at 17:02, three hours and two minutes after EndWork. The overtime tests
            // still expect zero, with no Overtimes intervals defined on the day.
            _events.Add(new TaEvent
            {
                EventID = 690,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 14, 17, 2, 0),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
            });
	        // Re-entry at 13:24, 1:01 after the 12:23 WS exit. It starts the second stretch of PR,
	        // which runs to 17:02 and lasts 3:38.
	        _events.Add(new TaEvent {EventID = 692,
	                              AnEmployee = _employee,
	                              EventController = new TaControlPoint {ControlPointId = 0,ControlPointTaid = "1",Address = 1,Name = "Wejście Biuro",IsActive = false,AttypeId = 0,IpAddress = "",IpPort = 0},
	                              EventDate = new DateTime(2015, 1, 14, 13, 24, 0),
	                              IsDeleted = false,
	                              TaType = new TaEventType {EventTypeId = 1,EventCode = 0,EventName = "Wejście",Predefined = true}});

            // Set to empty lists rather than null, so the period holds valid but empty
            // collections.
            _absences = new List<TAAbsence>();
            // No holidays, which fits the zero expected by the Sunday and holiday test.
            _holidays = new List<TaHoliday>();
            // Empty, so no attendance-type pairing reaches the engine.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

        }

        /// <summary>
        /// Checks the calculated work time that GetCalcTimePeriod returns for the day.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsWorkTimeOK()
        {
            // Rebuilds all inputs so nothing left by a previous test affects this one.
            SetupEmployee();
            SetupTest();
            
            // Must run before WorkHistory, which reads the result of this calculation.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory xWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan xWorkTime = xWorkHistory.GetCalcTimePeriod();

            // 11:02 is PR's 10:01 plus WS's 1:01. That is six minutes less than the 11:08 total,
            // which fits counting from 06:00 instead of from 05:54.
            Assert.AreEqual(new TimeSpan(11, 02, 00), xWorkTime);
        }

        /// <summary>
        /// Checks the total time that GetTimePeriod returns, as opposed to the calculated time.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory xWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan xWorkTime = xWorkHistory.GetTimePeriod();

            // 11:08 equals 17:02 minus 05:54, the span from first entry to last exit, including
            // the WS stretch.
            Assert.AreEqual(new TimeSpan(11, 08, 00), xWorkTime);
        }

        /// <summary>
        /// Checks only the PR share of calculated time.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory xWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan xAttendanceTime = xWorkHistory.GetAttendanceSumCalcTimePeriod("PR");

            // From 06:00 to 12:23 is 6:23, and from 13:24 to 17:02 is 3:38, together 10:01.
            // Counting from the 05:54 entry would give 10:07.
            Assert.AreEqual(new TimeSpan(10, 01, 00), xAttendanceTime);
        }

        /// <summary>
        /// Checks night time against the day's 22:00–06:00 night window.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory xWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan xNightTime = xWorkHistory.GetNightTime();

            // Zero is expected even though the 05:54:20 entry falls before the 06:00 end of the
            // night window.
            Assert.AreEqual(new TimeSpan(00, 00, 00), xNightTime);
        }

        /// <summary>
        /// Checks the sum over all overtime types.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory xWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan xOvertime = xWorkHistory.GetOvertimesSum();

            // Zero is expected even though 11:02 of work exceeds the 8:00 norm.
            Assert.AreEqual(new TimeSpan(00, 00, 00), xOvertime);
        }

        /// <summary>
        /// Checks the N1 overtime type alone.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory xWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan xOvertimeN1 = xWorkHistory.GetAttendanceSumCalcTimePeriod("N1");

            // Zero, consistent with the overall overtime sum of zero.
            Assert.AreEqual(new TimeSpan(00, 00, 00), xOvertimeN1);
        }

        /// <summary>
        /// Checks the N2 overtime type alone.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory xWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan xOvertimeN2 = xWorkHistory.GetAttendanceSumCalcTimePeriod("N2");

            // Zero, like every other overtime figure for this day.
            Assert.AreEqual(new TimeSpan(00, 00, 00), xOvertimeN2);
        }
        
        /// <summary>
        /// Checks the N3 overtime type alone.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory xWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan xOvertimeN3 = xWorkHistory.GetAttendanceSumCalcTimePeriod("N3");

            // Zero, matching the zero overall overtime sum.
            Assert.AreEqual(new TimeSpan(00, 00, 00), xOvertimeN3);
        }

        /// <summary>
        /// Checks the N4 overtime type alone.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory xWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan xOvertimeN4 = xWorkHistory.GetAttendanceSumCalcTimePeriod("N4");

            // Zero, matching the zero overall overtime sum.
            Assert.AreEqual(new TimeSpan(00, 00, 00), xOvertimeN4);

        }

        /// <summary>
        /// Checks the N5 overtime type alone.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory xWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan xOvertimeN5 = xWorkHistory.GetAttendanceSumCalcTimePeriod("N5");

            // Zero, matching the zero overall overtime sum.
            Assert.AreEqual(new TimeSpan(00, 00, 00), xOvertimeN5);
        }

        /// <summary>
        /// Checks Sunday and holiday time.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory xWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan xSunAndHoliday = xWorkHistory.GetSunAndHolidays();

            // 2015-01-14 is a Wednesday and _holidays is empty, so zero is expected despite
            // SunAndHolidayCountBegin being set for that date.
            Assert.AreEqual(new TimeSpan(00, 00, 00), xSunAndHoliday);
        }
        
        /// <summary>
        /// Checks the total of late arrivals.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory xWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan xDelaySum = xWorkHistory.GetDelays();

            // The first entry at 05:54:20 comes before StartWork at 06:00, so zero delay is
            // expected.
            Assert.AreEqual(new TimeSpan(00, 00, 00), xDelaySum);
        }

        /// <summary>
        /// Checks the total of early departures.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory xWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan xEarlierExitSum = xWorkHistory.GetEarlierExits();

            // The last exit at 17:02 comes after EndWork at 14:00, so zero is expected. The 12:23
            // WS exit is not counted as an early exit here.
            Assert.AreEqual(new TimeSpan(00, 00, 00), xEarlierExitSum);
        }


    }
}
