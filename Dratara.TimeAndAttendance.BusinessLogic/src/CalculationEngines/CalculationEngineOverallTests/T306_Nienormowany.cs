/*
 * Checks the calculation engine's results for one workday with flexible hours, 2015-01-16.
 * SetupEmployee fills the private fields: the date range, an employee whose calendar holds that
 * single day, 33 attendance types from setupAttendanceTypes, three badge events and empty absence,
 * holiday and pair lists. SetupTest then copies those fields into a new TaWorkPeriod, so
 * SetupEmployee must run first. Each test repeats that pair, calls CalculateWorkResults and then
 * WorkHistory, and compares one TimeSpan from the resulting TaWorkHistory with a fixed expected
 * value.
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
    /// All tests use the same input day and differ only in the TaWorkHistory figure they assert.
    /// Changing any setup value here can therefore move several expectations at once, such as work,
    /// total, PR and night time, which all come from the same two events.
    /// </summary>
    [TestFixture]
    public class T306_Nienormowany
    {

        /// <summary>
        /// Created by SetupEmployee. The same instance is also set as AnEmployee on every event and
        /// as WorkPeriod.Employee, so all of them share one calendar.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Both this field and _toDateTime are set to midnight of 2015-01-16. SetupTest widens them
        /// by one day on each side when it builds the period.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Same value as _fromDateTime, so the assessed range covers one calendar date.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Left empty, so no holiday falls in the period for the Sunday and holiday check.
        /// </summary>
        List<TaHoliday> _holidays;
        /// <summary>
        /// Three badge events for the assessed day; the second one is marked deleted.
        /// </summary>
        List<TaEvent> _events;
        /// <summary>
        /// Stays empty, so no absence record refers to any of the Day-type entries in
        /// _attendancetypes.
        /// </summary>
        List<TAAbsence> _absences;
        /// <summary>
        /// Filled by setupAttendanceTypes. It includes PR and N1 to N5, the codes that the tests
        /// pass to GetAttendanceSumCalcTimePeriod.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// An empty list, passed to WorkPeriod as AttendanceTypesPairs.
        /// </summary>
        List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Declared as the interface. The tests use only CalculateWorkResults and WorkHistory from
        /// it.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// The input handed to the engine. SetupTest rebuilds it before every calculation, so a
        /// test never reuses another test's period.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// The fixture instance holds one engine. With NUnit's default fixture lifetime that
        /// instance serves every test, so each test rebuilds its own inputs instead of relying on
        /// earlier tests.
        /// </summary>
        public T306_Nienormowany()
        {
            // The concrete engine under test. Every assertion below depends on this
            // implementation.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Builds a new TaWorkPeriod from the current field values. If it runs before
        /// SetupEmployee, Employee and the lists are null or left over from an earlier setup.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // Example: _fromDateTime 2015-01-16 00:00 becomes FromDateTime 2015-01-15 00:00, and
            // _toDateTime becomes ToDateTime 2015-01-17 00:00.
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
        /// Performs the two setup steps in the required order: SetupEmployee fills the fields, then
        /// SetupTest reads them into WorkPeriod.
        /// </summary>
        public void InitializaData()
        {
            // Must come first, because SetupTest reads every field this call assigns.
            SetupEmployee();
            SetupTest();
        }
        /// <summary>
        /// Fills the attendance-type catalogue with 33 entries, one for each id from 1 to 33, but
        /// not in id order: 31 and 32 come before 26 to 30, and 33 comes last. The catalogue holds
        /// fifteen Attendance, five Overtime and thirteen Absence entries. Period entries carry a
        /// BeginEventId and BeginEventCode that match an event type; Day entries use -1 for both.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on every call, so repeated setup replaces the catalogue instead of adding
            // duplicates.
            _attendancetypes = new List<TaAttendancePeriod>();

            // PR has BeginEventId 1 and BeginEventCode 0, which match the entry events' TaType
            // (EventTypeId 1, EventCode 0). It counts toward work time. The attendance test
            // expects the whole 17 h 22 min of the day under this code.
            _attendancetypes.Add (new TaAttendancePeriod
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
                                        }
                                );
            // PP matches the exit events' TaType (EventTypeId 2, EventCode 16) and has ToWorkTime
            // false.
            _attendancetypes.Add (new TaAttendancePeriod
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
            // No event in this fixture uses the BeginEventCode of this or any later Period entry.
            // Those codes are 17 to 26, 36, 37, 101 to 105 and 150.
            _attendancetypes.Add (new TaAttendancePeriod()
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
            // SN is a break that still counts toward work time (IsBreak true, ToWorkTime true).
            // US2 uses the same combination.
            _attendancetypes.Add (new TaAttendancePeriod()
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
                                        }
                                );
            // PO is the only break with ToWorkTime false. It contrasts with SN and US2.
            _attendancetypes.Add (new TaAttendancePeriod()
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
            // BeginEventId jumps to 11 here because ids 6 to 10 belong to the overtime entries N1
            // to N5 further down.
            _attendancetypes.Add (new TaAttendancePeriod()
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
            // DYZ has BeginEventId 12 and BeginEventCode 26. BeginEventCode 26 is the highest in
            // the 17 to 26 run that WS begins.
            _attendancetypes.Add (new TaAttendancePeriod()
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
            // WSZ uses BeginEventId 18 and BeginEventCode 150, outside the run that US1 to US5 use
            // (ids 13 to 17, codes 101 to 105).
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
            // US1 to US5 take consecutive BeginEventIds 13 to 17 and BeginEventCodes 101 to 105.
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
                                        }
                                );
            // US2 is the third and last entry with IsBreak true.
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
                                        }
                                );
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
                                        }
                                );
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
                                        }
                                );
            // Ids 31 and 32 are added ahead of 26 to 30, so list position does not follow
            // AttendanceTypeId.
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
            // P15 uses BeginEventCode 37, next to PNP's 36.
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
            // N1 to N5 are the only entries with AttendanceType Overtime, and their BeginEventIds
            // 6 to 10 fill the gap before ZP's 11. The fixture expects each of their sums, and the
            // overall overtime sum, to be zero.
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
            // The Absence entries start here. Each one uses PeriodType Day with BeginEventId and
            // BeginEventCode -1. NN and UB are the only ones with ToWorkTime false.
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
            // NU differs from NN in ToWorkTime, which is true here.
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
            // ONC is the first entry with Holiday true. The others with Holiday true are UW, UWZ,
            // UM, UT, UWY, UB and UO, eight in all.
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
            // KR has the same Color value as NN.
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
            // UB is the only entry with both Holiday true and ToWorkTime false.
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
            // Id 33 is added last, after the Day run 14 to 25, and has Holiday false.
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
        /// Sets the assessed dates, builds the employee and the one-day calendar, loads the
        /// attendance types and the badge events, and creates empty absence, holiday and pair
        /// lists. Every call creates new objects, so it fully resets what SetupTest reads.
        /// </summary>
        private void SetupEmployee()
        {
            // Both bounds are the same midnight, so only 2015-01-16 is assessed.
            _fromDateTime = new DateTime(2015, 1, 16, 0, 0, 0);
            _toDateTime = new DateTime (2015, 1, 16, 0, 0, 0);
            // EmploymentDate and DismissDate are left at DateTime.MinValue. CalendarId = -0 is
            // simply 0 for an int, and CalendarDays starts empty and receives one definition
            // below.
            _employee = new TaEmployee
                            {
                                EmployeeId = 10,
                                EmployeeTaid = "001",
                                LastName = "Nowak",
                                FirstName = "Jan",

                                Calendar = new TaCalendar
                                               {
                                                   CalendarId = -0,
                                                   CalendarName = "Kalendarz XXX",
                                                   CalendarYear = 2015,
                                                   CalendarDays = new List<TaCalendarWorkDayDef>()
                                               },
                                Groupid = 7,
                                EmploymentDate = DateTime.MinValue,
                                DismissDate = DateTime.MinValue
                            };

            // The only calendar day: a WorkDay with Flexible working time, an 8 h WorkHoursNorm
            // and empty Breaks, Overtimes and Shifts. Clock fields are built on 2000-01-01, with
            // 2000-01-02 where a time falls on the next day. DayDefBegin 05:00 to DayDefEnd 05:00
            // spans 24 h, and StartWork to EndWork also spans 24 h. NightTimeEnd 06:00 has the
            // same date as NightTimeBegin 22:00 but is earlier in the day. Both precision flags
            // are off, although precision and margin values are filled in. SunAndHolidayCountBegin
            // alone uses the real date.
            var calweekdef = new TaCalendarWorkDayDef
                                        {
                                            WorkDayDate = new DateTime(2015, 1, 16, 0, 0, 0),
                                            DayDefinitionId = 2857,
                                            Code = "NI2",
                                            Name = "Nienormowany2",
                                            ColorCode = -16727872,
                                            WorkDayType = TaWorkDayType.WorkDay,
                                            WorkingTimeType = TaWorkingTimeType.Flexible,
                                            DayDefBegin = new DateTime(2000, 1, 1, 5, 0, 0),
                                            DayDefEnd = new DateTime(2000, 1, 2, 5, 0, 0),
                                            StartWork = new DateTime(2000, 1, 1, 00, 0, 0),
                                            EndWork = new DateTime(2000, 1, 2, 00, 0, 0),
                                            TimeForExit = 10,
                                            LaterExitTime = DateTime.MinValue,
                                            EarlierEntryTime = DateTime.MinValue,
                                            OvertimeCalcType = 0,
                                            WorkHoursNorm = new TimeSpan(08, 0, 0),
                                            NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                                            NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                                            NumberOfShifts = 0,
                                            BegFirstShiftDate = new DateTime(2015, 1, 16, 0, 0, 0),
                                            BegEndWorkHour = new DateTime(2000, 1, 1, 05, 0, 0),
                                            BeginWorkPrecisionEnabled = false,
                                            EndWorkPrecisionEnabled = false,
                                            BeginWorkPresision = 30,
                                            EndWorkPrecision = 30,
                                            BeginWorkMargin = 5,
                                            EndWorkMargin = 5,
                                            DelayAfterTime = DateTime.MinValue,
                                            EarlierExitBeforeTime = DateTime.MinValue,
                                            SunAndHolidayCountBegin = new DateTime(2015, 1, 16, 06, 0, 0),
                                            Breaks = new List<TaAttendanceInterval>(),
                                            Overtimes = new List<TaAttendanceInterval>(),
                                            Shifts = new List<TaAttendanceInterval>(),
                                            ListNormativeMinConstraints = new List<TaConstraint>(),
                                            ListNormativeMaxConstraints = new List<TaConstraint>()
                                        };
            // After this call the calendar has exactly one day, dated to match the assessed range.
            _employee.Calendar.CalendarDays.Add(calweekdef);

            // Called after the calendar is built, so SetupEmployee alone fills every list that
            // SetupTest needs.
            setupAttendanceTypes();
            
            // Events on 2015-01-16: an entry at 05:50:30, an exit at 12:00:40 marked deleted, and
            // an exit at 23:12:00. All three belong to _employee.
            _events = new List<TaEvent>();
            // The entry goes through control point 1, with TaType EventTypeId 1 and EventCode 0,
            // the values PR is defined on. At 05:50:30 it falls after DayDefBegin 05:00 and 9 min
            // 30 s before the 06:00 night end.
            _events.Add(new TaEvent
                {
                    EventID = 293,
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
                    EventDate = new DateTime(2015, 01, 16, 05, 50, 30),
                    IsDeleted = false, 
                    TaType = new TaEventType()
                                          {
                                              EventTypeId = 1,
                                              EventCode = 0,
                                              EventName = "Wejście",
                                              Predefined = true    
                                          }
                }       
            );
            // This exit is marked deleted. The expected totals match one unbroken span from
            // 05:50:30 to 23:12:00, so they rely on this record not closing the morning. Counted
            // as an exit, it would end a first period after 6 h 10 min 10 s.
            _events.Add(new TaEvent
                {
                    EventID = 305,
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
                    EventDate = new DateTime (2015, 01, 16, 12, 00, 40),
                    IsDeleted = true,
                    TaType = new TaEventType()
                                {
                                    EventTypeId = 2,
                                    EventCode = 16,
                                    EventName = "Wyjście",
                                    Predefined = true
                                }
                }       
            );
            // The closing exit at 23:12:00 falls 72 min after the 22:00 night start and before the
            // next 05:00 day-definition boundary.
            _events.Add(new TaEvent
                {
                    EventID = 689,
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
                    EventDate = new DateTime (2015, 01, 16, 23, 12, 00),
                    IsDeleted = false,
                    TaType = new TaEventType()
                                {
                                    EventTypeId = 2,
                                    EventCode = 16,
                                    EventName = "Wyjście",
                                    Predefined = true
                                }
                }       
            );

            // No absence records, so the Absence types are not used by any record in this fixture.
            _absences = new List<TAAbsence>();

            // No holidays, which the zero Sunday and holiday expectation relies on.
            _holidays = new List<TaHoliday>();

            // No type pairs, so only the events and the calendar day feed the period.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Calculated work time is expected to be 17 h 22 min for the single span from entry to
        /// closing exit.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsWorkTimeOK()
        {
            // Each test rebuilds the inputs with the same two calls before it uses the shared
            // engine.
            SetupEmployee();
            SetupTest();

            // The history is read only after the calculation over the rebuilt period has run.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();

            TimeSpan timeCalcPeriod = WorkHistory.GetCalcTimePeriod();

            // 05:50:30 to 23:12:00 is 17 h 21 min 30 s. Expecting 17 h 22 min therefore also fixes
            // how the engine treats the extra 30 seconds.
            TimeSpan timeCalcRequired = new TimeSpan(17, 22, 00);

            Assert.AreEqual(timeCalcRequired, timeCalcPeriod);
        }
        
        /// <summary>
        /// Total time is expected to equal the calculated time, 17 h 22 min, so the two figures
        /// must not differ for this day.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();

            // GetTimePeriod is read here; the previous test uses GetCalcTimePeriod on the same
            // history.
            TimeSpan timeTotalPeriod = WorkHistory.GetTimePeriod();

            TimeSpan timeTotalRequired = new TimeSpan(17, 22, 00);
            
            Assert.AreEqual(timeTotalRequired, timeTotalPeriod);
        }
        
        /// <summary>
        /// The whole 17 h 22 min is expected under the PR code, the type whose begin-event values
        /// match the entry event.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();

            // The lookup is by the Code string, so renaming PR in setupAttendanceTypes would
            // change what this returns.
            TimeSpan timeWorkAttendance = WorkHistory.GetAttendanceSumCalcTimePeriod("PR");

            TimeSpan timeWorkAttendanceRequired = new TimeSpan(17, 22, 00);
            
            Assert.AreEqual(timeWorkAttendanceRequired, timeWorkAttendance);
        }

        /// <summary>
        /// Night time covers both ends of the day, before 06:00 and after 22:00.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();

            TimeSpan timeWorkNight = WorkHistory.GetNightTime();

            // 1 h 22 min is 9 min 30 s from 05:50:30 to 06:00 plus 72 min from 22:00 to 23:12, 81
            // min 30 s in all. As with work time, the expected value fixes how the engine treats
            // the 30 seconds.
            TimeSpan timeWorkNightRequired = new TimeSpan(1, 22, 00);

            Assert.AreEqual(timeWorkNightRequired, timeWorkNight);
        }
        
        /// <summary>
        /// Overtime is expected to be zero although 17 h 22 min far exceeds the 8 h WorkHoursNorm.
        /// The day is Flexible and defines no Overtimes intervals, and this assertion fixes that
        /// outcome.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();

            // The sum over all overtime, as opposed to the per-code checks that follow.
            TimeSpan overtimeees = WorkHistory.GetOvertimesSum();

            TimeSpan overtimeeesRequired = new TimeSpan(00, 00, 00);

            Assert.AreEqual(overtimeeesRequired, overtimeees);
        }
        
        /// <summary>
        /// N1 to N5 are checked one by one, each expected at zero, which matches the zero total
        /// above.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();

            // Looked up by the Code of the type with AttendanceTypeId 26.
            TimeSpan n1 = WorkHistory.GetAttendanceSumCalcTimePeriod("N1");

            TimeSpan n1Required = new TimeSpan(0, 0, 00);

            Assert.AreEqual(n1Required, n1);
        }

        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();

            // N2 is the Overtime entry with AttendanceTypeId 27.
            TimeSpan n2 = WorkHistory.GetAttendanceSumCalcTimePeriod("N2");

            TimeSpan n2Required = new TimeSpan(0, 0, 00);

            Assert.AreEqual(n2Required, n2);
        }
        
        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();

            // N3 is the Overtime entry with AttendanceTypeId 28.
            TimeSpan n3 = WorkHistory.GetAttendanceSumCalcTimePeriod("N3");

            TimeSpan n3Required = new TimeSpan(0, 0, 00);

            Assert.AreEqual(n3Required, n3);
        }
        
        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();

            // N4 is the Overtime entry with AttendanceTypeId 29.
            TimeSpan n4 = WorkHistory.GetAttendanceSumCalcTimePeriod("N4");

            TimeSpan n4Required = new TimeSpan(0, 0, 00);

            Assert.AreEqual(n4Required, n4);
        }
        
        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();

            // N5 is the last Overtime entry, AttendanceTypeId 30.
            TimeSpan n5 = WorkHistory.GetAttendanceSumCalcTimePeriod("N5");

            TimeSpan n5Required = new TimeSpan(0, 0, 00);

            Assert.AreEqual(n5Required, n5);
        }


        /// <summary>
        /// No Sunday or holiday time is expected: 2015-01-16 is a Friday and _holidays is empty,
        /// even though SunAndHolidayCountBegin is set to 06:00 that day.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();

            TimeSpan sunAndholiday = WorkHistory.GetSunAndHolidays();
            TimeSpan sunAndholidayRequired = new TimeSpan(0, 0, 00);

            Assert.AreEqual(sunAndholidayRequired, sunAndholiday);
        }
        
        /// <summary>
        /// No delay is expected. The day is Flexible, DelayAfterTime is DateTime.MinValue, and the
        /// entry at 05:50:30 comes after StartWork 00:00.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();

            TimeSpan delays = WorkHistory.GetDelays();

            TimeSpan delaysRequired = new TimeSpan(0, 0, 00);

            Assert.AreEqual(delaysRequired, delays);
        }

        /// <summary>
        /// No early exit is expected. EarlierExitBeforeTime is DateTime.MinValue, and the last exit
        /// is at 23:12:00.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_16_2015_01_16IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();

            TimeSpan earlierExits = WorkHistory.GetEarlierExits();

            // A zero TimeSpan, the same expected value as the delay check.
            TimeSpan earlierExitsRequired = new TimeSpan(0, 0, 00);

            Assert.AreEqual(earlierExitsRequired, earlierExits);
        }
    }
}
