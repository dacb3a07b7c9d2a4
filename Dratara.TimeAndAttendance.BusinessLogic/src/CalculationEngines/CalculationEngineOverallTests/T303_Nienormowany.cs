/*
 * Runs the calculation engine over one flexible-schedule work day and checks the totals it
 * reports. SetupEmployee builds every input: an employee whose calendar holds a single day, 2
 * January 2015, the table of attendance, overtime and absence types, five clock events of which
 * three are flagged deleted, and one holiday on that same date. SetupTest then wraps those fields
 * into a TaWorkPeriod that is widened by a day on each side. Each test runs SetupEmployee and
 * SetupTest in that order, passes the period to CalculateWorkResults, and reads one figure from
 * WorkHistory: 8:50 for work, total, PR and Sunday-and-holiday time, and zero for the rest.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit creates one instance of this class for the fixture, so the fields and
    /// CalculationEngine below are shared by all its tests. Every test reassigns the input fields
    /// before it calculates, so the data one test sees is never left over from another test.
    /// </summary>
    [TestFixture]
    public class T303_Nienormowany
    {
        /// <summary>
        /// Built in SetupEmployee. The same object is set as AnEmployee on every event, and its
        /// Calendar carries the only day definition the engine gets.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Set to 2015-01-02 at midnight. SetupTest subtracts a day from it, so the period handed
        /// to the engine starts at 2015-01-01 00:00.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Also set to 2015-01-02 at midnight, the same value as _fromDateTime. SetupTest adds a
        /// day, so the period ends at 2015-01-03 00:00 and fully contains the tested day.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holds one entry, dated on the tested day. The Sunday-and-holiday test depends on it.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Five events in all. Only the entry at 6:54:30 and the event at 15:44:00 are not flagged
        /// IsDeleted.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Left empty in this scenario, so no absence feeds into the results.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Filled by setupAttendanceTypes. The tests look entries up by Code ("PR", "N1" to "N5"),
        /// not by position or id.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left empty; no attendance type pairs are defined for this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Public setter, so a different ICalculationEngine can be assigned before the tests run.
        /// Every test calls CalculateWorkResults and then WorkHistory on whatever instance is held
        /// here.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Replaced by SetupTest before each calculation and passed straight to
        /// CalculateWorkResults.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Runs once per fixture instance, so the same engine object serves every test in the
        /// class.
        /// </summary>
        public T303_Nienormowany()
        {
            // The concrete engine under test. Nothing else in the class creates another one.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Packs the current field values into a new TaWorkPeriod. SetupEmployee must run first:
        /// otherwise _employee and the lists are null and both dates sit at DateTime.MinValue,
        /// which would make AddDays(-1) throw.
        /// </summary>
        private void SetupTest()
        {
            // Drops any period left by an earlier call, so the assignment below always yields a
            // fresh object built from the current fields.
            if (WorkPeriod != null)
                WorkPeriod = null;
            
            // The lists are passed by reference, not copied, so the period shares them with the
            // fields. The one-day padding turns the 2015-01-02 bounds into a 2015-01-01 to
            // 2015-01-03 window.
            WorkPeriod =
                new TaWorkPeriod
                    {
                        Employee = _employee, FromDateTime = _fromDateTime.AddDays(-1),
                        ToDateTime = _toDateTime.AddDays(1), 
                        Holidays = _holidays,
                        EventsList = _events, Absences = _absences, AttendanceTypes = _attendancetypes,
                        AttendanceTypesPairs = _attendanceTypesPairs
                    };
        }

        /// <summary>
        /// Runs the same two setup steps, in the same order, that each test performs inline.
        /// Calling SetupTest alone would package stale or null fields.
        /// </summary>
        public void InitializaData()
        {
            // Fills the employee, calendar, type, event, holiday and absence fields that the next
            // call reads.
            SetupEmployee();
            // Must follow SetupEmployee, since it only copies what that method assigned.
            SetupTest();
        }

        /// <summary>
        /// Builds the type table the engine uses to classify time. Period entries with
        /// AttendanceType Attendace come first, then the Overtime entries N1 to N5, then the Day
        /// entries with AttendanceType Absence. A new list is made on every call, so repeated setup
        /// replaces the table rather than growing it.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // Reassigned rather than cleared, so a WorkPeriod built earlier still points at the
            // old list.
            _attendancetypes =
                new List<TaAttendancePeriod>();
            // PR counts toward work time (ToWorkTime true). Its BeginEventCode 0 equals the
            // EventCode of the entry events below. The attendance test sums time under this code
            // and expects 8:50.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 1, 
                                         Code = "PR", Name = "Praca", ShortName = "",
                                         Color = -4207141, PeriodType = TaAttendancePeriodType.Period,
                                         BeginEventId = 1, BeginEventCode = 0,
                                         PredefinedCode = "PR", ToWorkTime = true, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace
                                     }
                                 );
            // PP does not count toward work time. Its BeginEventCode 16 equals the EventCode of
            // the exit events, including event 688.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 2,
                                         Code = "PP", Name = "Poza pracą", ShortName = "",
                                         Color = -1286, PeriodType = TaAttendancePeriodType.Period,
                                         BeginEventId = 2, BeginEventCode = 16,
                                         PredefinedCode = "PP", ToWorkTime = false, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace
                                     }
                                 );
            // WS counts toward work time and is not a break. Its BeginEventId 3 and BeginEventCode
            // 17 match no event in this scenario.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 3,
                                         Code = "WS", Name = "Wyjście służbowe", ShortName = "",
                                         Color = -4565549, PeriodType = TaAttendancePeriodType.Period,
                                         BeginEventId = 3, BeginEventCode = 17,
                                         PredefinedCode = "WS", ToWorkTime = true, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace
                                     }
                                 );
            // SN is flagged IsBreak and still counts toward work time. It is one of exactly three
            // break types here, together with PO and US2.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 4,
                                         Code = "SN", Name = "Śniadanie", ShortName = "",
                                         Color = -10496, PeriodType = TaAttendancePeriodType.Period,
                                         BeginEventId = 4, BeginEventCode = 18,
                                         PredefinedCode = "SN", ToWorkTime = true, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace
                                     }
                                 );
            // PO is a break that, unlike SN, does not count toward work time (ToWorkTime false).
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 5,
                                         Code = "PO", Name = "Przerwa obiadowa", ShortName = "",
                                         Color = -2448096, PeriodType = TaAttendancePeriodType.Period,
                                         BeginEventId = 5, BeginEventCode = 19,
                                         PredefinedCode = "PO", ToWorkTime = false, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace
                                     }
                                 );
            // From ZP on, BeginEventId no longer equals AttendanceTypeId: id 6 pairs with event id
            // 11 and code 25.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 6,
                                         Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "",
                                         Color = -38476, PeriodType = TaAttendancePeriodType.Period,
                                         BeginEventId = 11, BeginEventCode = 25,
                                         PredefinedCode = "ZP", ToWorkTime = false, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace
                                     }
                                 );
            // DYZ counts toward work time. Its event codes 12 and 26 do not appear among the test
            // events.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 7,
                                         Code = "DYZ", Name = "Dyżur", ShortName = "",
                                         Color = -6987, PeriodType = TaAttendancePeriodType.Period,
                                         BeginEventId = 12, BeginEventCode = 26,
                                         PredefinedCode = "DYZ", ToWorkTime = true, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace
                                     }
                                 );
            // WSZ uses BeginEventCode 150, outside the sequential ranges used by the other Period
            // types.
            _attendancetypes.Add(new TaAttendancePeriod()
                                 {
                                     AttendanceTypeId = 8,
                                     Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "",
                                     Color = -2252579, PeriodType = TaAttendancePeriodType.Period,
                                     BeginEventId = 18, BeginEventCode = 150,
                                     PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false,
                                     ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace
                                 }
                );
            // US1 to US5 take consecutive BeginEventIds 13 to 17 and BeginEventCodes 101 to 105,
            // and all count toward work time.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 9,
                                         Code = "US1", Name = "Użytkownika1", ShortName = "",
                                         Color = -11861886, PeriodType = TaAttendancePeriodType.Period,
                                         BeginEventId = 13, BeginEventCode = 101,
                                         PredefinedCode = "US1", ToWorkTime = true, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace
                                     }
                                 );
            // US2 is the only one of US1 to US5 flagged IsBreak.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 10,
                                         Code = "US2", Name = "Przerwa na karmienie", ShortName = "",
                                         Color = -989556, PeriodType = TaAttendancePeriodType.Period,
                                         BeginEventId = 14, BeginEventCode = 102,
                                         PredefinedCode = "US2", ToWorkTime = true, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace
                                     }
                                 );
            // US3 counts toward work time and is not a break, like US1.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 11,
                                         Code = "US3", Name = "Użytkownika3", ShortName = "",
                                         Color = -3851, PeriodType = TaAttendancePeriodType.Period,
                                         BeginEventId = 15, BeginEventCode = 103,
                                         PredefinedCode = "US3", ToWorkTime = true, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace
                                     }
                                 );
            // US4 has the same flags as US3; it differs only in its code, name and event numbers.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 12,
                                         Code = "US4", Name = "Użytkownika4", ShortName = "",
                                         Color = -1015680, PeriodType = TaAttendancePeriodType.Period,
                                         BeginEventId = 16, BeginEventCode = 104,
                                         PredefinedCode = "US4", ToWorkTime = true, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace
                                     }
                                 );
            // US5 is not flagged IsBreak, so only US2 among the user types is a break.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 13,
                                         Code = "US5", Name = "Przerwa ", ShortName = "",
                                         Color = -329006, PeriodType = TaAttendancePeriodType.Period,
                                         BeginEventId = 17, BeginEventCode = 105,
                                         PredefinedCode = "US5", ToWorkTime = true, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace
                                     }
                                 );
            // Ids 31 and 32 are listed before ids 26 to 30, so the list order does not follow
            // AttendanceTypeId.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 31,
                                         Code = "PNP", Name = "Przerwa na papierosa", ShortName = "",
                                         Color = -5658199, PeriodType = TaAttendancePeriodType.Period,
                                         BeginEventId = 22, BeginEventCode = 36,
                                         PredefinedCode = "PNP", ToWorkTime = true, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace
                                     }
                                 );
            // P15 counts toward work time and is not flagged IsBreak. Its event codes 23 and 37
            // match no test event.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 32,
                                         Code = "P15", Name = "Przerwa do 15 min", ShortName = "",
                                         Color = -4684277, PeriodType = TaAttendancePeriodType.Period,
                                         BeginEventId = 23, BeginEventCode = 37,
                                         PredefinedCode = "P15", ToWorkTime = true, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace
                                     }
                                 );




            // N1 is the first of five entries with AttendanceType Overtime, ids 26 to 30 and
            // BeginEventCodes 20 to 24. The overtime tests query each of them by code and expect
            // zero.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 26, Code = "N1",
                                         Name = "Nadgodziny 50%", ShortName = "",
                                         Color = -657931, PeriodType = TaAttendancePeriodType.Period,
                                         BeginEventId = 6, BeginEventCode = 20,
                                         PredefinedCode = "N1", ToWorkTime = true, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime
                                     }
                                 );

            // N2 has the same flags as N1 and differs only in id, code, name and event numbers.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 27, Code = "N2",
                                         Name = "Nadgodziny 100%", ShortName = "",
                                         Color = -1842205, PeriodType = TaAttendancePeriodType.Period,
                                         BeginEventId = 7, BeginEventCode = 21,
                                         PredefinedCode = "N2", ToWorkTime = true, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime
                                     }
                                 );

            // N3 follows the same pattern, with id 28 and BeginEventCode 22.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 28, Code = "N3",
                                         Name = "Nadgodziny 3", ShortName = "",
                                         Color = -3618616, PeriodType = TaAttendancePeriodType.Period,
                                         BeginEventId = 8, BeginEventCode = 22,
                                         PredefinedCode = "N3", ToWorkTime = true, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime
                                     }
                                 );

            // N4 follows the same pattern, with id 29 and BeginEventCode 23.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 29, Code = "N4",
                                         Name = "Nadgodziny 4", ShortName = "",
                                         Color = -9605779, PeriodType = TaAttendancePeriodType.Period,
                                         BeginEventId = 9, BeginEventCode = 23,
                                         PredefinedCode = "N4", ToWorkTime = true, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime
                                     }
                                 );

            // N5 is the last Overtime entry, id 30 and BeginEventCode 24. After it come the Day
            // entries.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 30, Code = "N5",
                                         Name = "Nadgodziny 5", ShortName = "",
                                         Color = -5526613, PeriodType = TaAttendancePeriodType.Period,
                                         BeginEventId = 10, BeginEventCode = 24,
                                         PredefinedCode = "N5", ToWorkTime = true, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime
                                     }
                                 );

            //Dni

            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 14, Code = "NN",
                                         Name = "Nieobecność nieusprawiedliwiona", ShortName = "",
                                         Color = -16777216, PeriodType = TaAttendancePeriodType.Day,
                                         BeginEventId = -1, BeginEventCode = -1,
                                         PredefinedCode = "NN", ToWorkTime = false, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence
                                     }
                                 );

            // NU and every Day entry after it use PeriodType Day and put -1 in both BeginEventId
            // and BeginEventCode, where the Period entries hold real event numbers.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 15, Code = "NU",
                                         Name = "Nieobecność usprawiedliwiona", ShortName = "",
                                         Color = -1468806, PeriodType = TaAttendancePeriodType.Day,
                                         BeginEventId = -1, BeginEventCode = -1,
                                         PredefinedCode = "NU", ToWorkTime = true, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence
                                     }
                                 );

            // DE counts toward work time but is not flagged Holiday.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 16, Code = "DE",
                                         Name = "Delegacja", ShortName = "",
                                         Color = -12042869, PeriodType = TaAttendancePeriodType.Day,
                                         BeginEventId = -1, BeginEventCode = -1,
                                         PredefinedCode = "DE", ToWorkTime = true, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence
                                     }
                                 );

            // ONC is the first Day entry with Holiday true. It also counts toward work time.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 17, Code = "ONC",
                                         Name = "Opieka nad członkiem rodziny", ShortName = "",
                                         Color = -3308225, PeriodType = TaAttendancePeriodType.Day,
                                         BeginEventId = -1, BeginEventCode = -1,
                                         PredefinedCode = "ONC", ToWorkTime = true, Holiday = true,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence
                                     }
                                 );

            // KR counts toward work time and is not flagged Holiday.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 18, Code = "KR",
                                         Name = "Krwiodastwo", ShortName = "",
                                         Color = -16777216, PeriodType = TaAttendancePeriodType.Day,
                                         BeginEventId = -1, BeginEventCode = -1,
                                         PredefinedCode = "KR", ToWorkTime = true, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence
                                     }
                                 );

            // UW is flagged both ToWorkTime and Holiday, as are UWZ, UM, UT, UWY and UO.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 19, Code = "UW",
                                         Name = "Urlop wypoczynkowy", ShortName = "",
                                         Color = -12799119, PeriodType = TaAttendancePeriodType.Day,
                                         BeginEventId = -1, BeginEventCode = -1,
                                         PredefinedCode = "UW", ToWorkTime = true, Holiday = true,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence
                                     }
                                 );

            // UWZ has the same flags as UW.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 20, Code = "UWZ",
                                         Name = "Urlop na żądanie", ShortName = "",
                                         Color = -8355840, PeriodType = TaAttendancePeriodType.Day,
                                         BeginEventId = -1, BeginEventCode = -1,
                                         PredefinedCode = "UWZ", ToWorkTime = true, Holiday = true,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence
                                     }
                                 );

            // UM has the same flags as UW.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 21, Code = "UM",
                                         Name = "Urlop macierzyński", ShortName = "",
                                         Color = -14634326, PeriodType = TaAttendancePeriodType.Day,
                                         BeginEventId = -1, BeginEventCode = -1,
                                         PredefinedCode = "UM", ToWorkTime = true, Holiday = true,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence
                                     }
                                 );

            // UT has the same flags as UW.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 22, Code = "UT",
                                         Name = "Urlop tacierzyński", ShortName = "",
                                         Color = -10510688, PeriodType = TaAttendancePeriodType.Day,
                                         BeginEventId = -1, BeginEventCode = -1,
                                         PredefinedCode = "UT", ToWorkTime = true, Holiday = true,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence
                                     }
                                 );

            // UWY has the same flags as UW.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 23, Code = "UWY",
                                         Name = "Urlop wychowawczy", ShortName = "",
                                         Color = -13676721, PeriodType = TaAttendancePeriodType.Day,
                                         BeginEventId = -1, BeginEventCode = -1,
                                         PredefinedCode = "UWY", ToWorkTime = true, Holiday = true,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence
                                     }
                                 );

            // UB is the only Day entry with ToWorkTime false and Holiday true. NN is the only
            // other Day entry with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 24, Code = "UB",
                                         Name = "Urlop bezpłatny", ShortName = "",
                                         Color = -16713062, PeriodType = TaAttendancePeriodType.Day,
                                         BeginEventId = -1, BeginEventCode = -1,
                                         PredefinedCode = "UB", ToWorkTime = false, Holiday = true,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence
                                     }
                                 );

            // UO has the same flags as UW.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 25, Code = "UO",
                                         Name = "Urlop okolicznościowy", ShortName = "",
                                         Color = -6632142, PeriodType = TaAttendancePeriodType.Day,
                                         BeginEventId = -1, BeginEventCode = -1,
                                         PredefinedCode = "UO", ToWorkTime = true, Holiday = true,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence
                                     }
                                 );

            // CH, id 33, comes after ids 14 to 25, so Day ids are not contiguous either. It counts
            // toward work time and is not flagged Holiday.
            _attendancetypes.Add(new TaAttendancePeriod()
                                     {
                                         AttendanceTypeId = 33, Code = "CH",
                                         Name = "Zwolnienie chorobowe", ShortName = "",
                                         Color = -5103070, PeriodType = TaAttendancePeriodType.Day,
                                         BeginEventId = -1, BeginEventCode = -1,
                                         PredefinedCode = "CH", ToWorkTime = true, Holiday = false,
                                         ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence
                                     }
                                 );
        }

        /// <summary>
        /// Assigns every input except WorkPeriod: the date bounds, the employee with a one-day
        /// calendar, the type table, the events, the holidays, the absences and the pairs. It must
        /// run before SetupTest.
        /// </summary>
        private void SetupEmployee()
        {
            // Both bounds are the same midnight, so the tested range is the single day 2015-01-02
            // before SetupTest pads it.
            _fromDateTime = new DateTime(2015, 1, 2);
            // Equal to _fromDateTime; SetupTest turns this into 2015-01-03 00:00.
            _toDateTime = new DateTime(2015, 1, 2);

            // EmploymentDate and DismissDate are both DateTime.MinValue. The calendar list starts
            // empty and gets exactly one day below.
            _employee = new TaEmployee
                            {
                                EmployeeId = 10,
                                EmployeeTaid = "001",
                                LastName = "Nowak",
                                FirstName = "Jan",

                                Calendar =
                                    new TaCalendar
                                        {
                                            CalendarId = 0,
                                            CalendarName = "Kalendarz_001",
                                            CalendarYear = 2015,
                                            CalendarDays = new List<TaCalendarWorkDayDef>()
                                        },
                                Groupid = 7,
                                EmploymentDate = DateTime.MinValue,
                                DismissDate = DateTime.MinValue
                            };

            // Time-of-day fields are stored on 2000-01-01, with 2000-01-02 for ends past midnight.
            // DayDefBegin 5:00 to DayDefEnd 5:00 next day spans 24 hours, and StartWork to EndWork
            // spans midnight to midnight. NightTimeEnd 6:00 falls before NightTimeBegin 22:00 on
            // the same date. The day has WorkHoursNorm 8 hours, precision rounding disabled, and
            // empty Breaks, Overtimes and Shifts.
            TaCalendarWorkDayDef cal = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2015, 1, 2),
                DayDefinitionId = 3772, Code = "NI2", Name = "Nienormowany 2", ColorCode =
                    -16727872, WorkDayType = TaWorkDayType.WorkDay
                , WorkingTimeType = TaWorkingTimeType.Flexible, DayDefBegin = new DateTime(2000, 1, 1, 5, 0, 0),
                DayDefEnd = new DateTime(2000, 1, 2, 5, 0, 0), StartWork = new DateTime(2000, 1, 1, 0, 0, 0), EndWork = new DateTime(2000, 1, 2, 0, 0, 0)
                , TimeForExit = 10, LaterExitTime = DateTime.MinValue, EarlierEntryTime = DateTime.MinValue, OvertimeCalcType = 0, WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0), NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0, BegFirstShiftDate = new DateTime(2015, 1, 2), BegEndWorkHour = new DateTime(2000, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = false, EndWorkPrecisionEnabled = false, BeginWorkPresision = 30, EndWorkPrecision = 30, BeginWorkMargin = 5, EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue, EarlierExitBeforeTime = DateTime.MinValue, SunAndHolidayCountBegin = new DateTime(2015, 1, 2, 6, 0, 0)
                , Breaks = new List<TaAttendanceInterval>(), Overtimes = new List<TaAttendanceInterval>(), Shifts = new List<TaAttendanceInterval>()
                , ListNormativeMinConstraints = new List<TaConstraint>(), ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // The calendar now holds only this day, and it matches the 2015-01-02 bounds.
            _employee.Calendar.CalendarDays.Add(cal);

            // Builds the type table after the employee; the events below refer to event types, not
            // to this table.
            setupAttendanceTypes();

            // The events are not added in time order: event 32 at 19:00:40 comes before event 688
            // at 15:44:00.
            _events = new List<TaEvent>();

            // Entry at 6:54:30, not deleted. Its EventCode 0 matches the BeginEventCode of PR.
            _events.Add(new TaEvent()
            {
                EventID = 11, AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 1, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 2, 6, 54, 30), IsDeleted = false, TaType = new TaEventType() { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true }
            }
                           );
            // Exit at 12:00:40, flagged IsDeleted.
            _events.Add(new TaEvent()
            {
                EventID = 15, AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 2, 12, 0, 40), IsDeleted = true, TaType = new TaEventType() { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
            }
                           );
            // Re-entry at 14:54:30, also flagged IsDeleted.
            _events.Add(new TaEvent()
            {
                EventID = 26, AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 1, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 2, 14, 54, 30), IsDeleted = true, TaType = new TaEventType() { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true }
            }
                           );
            // Exit at 19:00:40, flagged IsDeleted. Counting it would push the day well past 8:50.
            _events.Add(new TaEvent()
            {
                EventID = 32, AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 2, 19, 0, 40), IsDeleted = true, TaType = new TaEventType() { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
            }
                           );
            // Not deleted, with the same event type (EventTypeId 2, EventCode 16) as the other
            // exits. Paired with the 6:54:30 entry it gives 15:44:00 - 6:54:30 = 8:49:30 of raw
            // presence.
            _events.Add(new TaEvent()
            {
                EventID = 688, AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 1, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 2, 15, 44, 0), IsDeleted = false, TaType = new TaEventType() { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
            }
                           );

            // No absences, so the Day absence types play no part in this scenario.
            _absences = new List<TAAbsence>();
            // A new holiday list each call, so repeated setup never stacks duplicates.
            _holidays = new List<TaHoliday>();
            // The holiday falls on the tested day. SunAndHolidayCountBegin is 06:00 on the same
            // date, before the 6:54:30 entry.
            _holidays.Add(new TaHoliday { HolidayName = "", HolidayDate = new DateTime(2015, 1, 2) });
            // Empty pairs list, passed to the period as is.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }


        /// <summary>
        /// Checks the computed work time. The raw span is 8:49:30, but the assertion expects
        /// 8:50:00, so the 30-second remainder has to come out as a full minute for the test to
        /// pass.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            // Must run before WorkHistory is read; the getters used by the tests query the result
            // of this call.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            TimeSpan actual = wh.GetCalcTimePeriod();
            // 8:50 is 50 minutes above the 8-hour WorkHoursNorm.
            Assert.AreEqual(new TimeSpan(8, 50, 0), actual);
        }

        /// <summary>
        /// Checks the total time against the same 8:50 as the work time, so nothing in the
        /// remaining span is expected to be excluded from the total.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            // GetTimePeriod is compared here, while the previous test compares GetCalcTimePeriod;
            // both expect 8:50.
            TimeSpan actual = wh.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 50, 0), actual);
        }

        /// <summary>
        /// Sums the time classified under code "PR" and expects all 8:50 to land there, leaving
        /// nothing for PP or the other Period codes.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            // The lookup is by the Code string, so renaming PR in setupAttendanceTypes would break
            // this test.
            TimeSpan actual = wh.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(8, 50, 0), actual);
        }

        /// <summary>
        /// Expects no night time. The kept span 6:54:30 to 15:44:00 lies wholly after NightTimeEnd
        /// 6:00 and before NightTimeBegin 22:00.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            TimeSpan actual = wh.GetNightTime();
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        /// <summary>
        /// Expects zero overtime in total, even though 8:50 exceeds the 8-hour norm by 50 minutes
        /// and the day's Overtimes list is empty.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            // GetOvertimesSum covers all overtime together; the tests below check N1 to N5 one by
            // one.
            TimeSpan actual = wh.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        /// <summary>
        /// Expects nothing booked under N1.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            TimeSpan actual = wh.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        /// <summary>
        /// Expects nothing booked under N2.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            TimeSpan actual = wh.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        /// <summary>
        /// Expects nothing booked under N3.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            TimeSpan actual = wh.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        /// <summary>
        /// Expects nothing booked under N4.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            TimeSpan actual = wh.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        /// <summary>
        /// Expects nothing booked under N5, the last of the five Overtime codes.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            TimeSpan actual = wh.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        /// <summary>
        /// Expects the whole 8:50 as Sunday-and-holiday time. 2015-01-02 is in _holidays, and the
        /// kept span starts at 6:54:30, after SunAndHolidayCountBegin 06:00 on that date.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            // Equal to the work time here because no part of the span falls before the 06:00 count
            // start.
            TimeSpan actual = wh.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(8, 50, 0), actual);
        }

        /// <summary>
        /// Expects no delay. DelayAfterTime is DateTime.MinValue, and the precision settings are
        /// disabled in the day definition.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            // A non-zero result would show the 6:54:30 entry being treated as late.
            TimeSpan actual = wh.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        /// <summary>
        /// Expects no earlier exit for the 15:44:00 departure. EarlierExitBeforeTime is
        /// DateTime.MinValue in the day definition.
        /// </summary>
        [Test]
        public void MuhannadArab2015_01_02_2015_01_02IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            // The last figure checked. Like every other test, it rebuilds the inputs and
            // recalculates first.
            TimeSpan actual = wh.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }
    }
}
