/*
 * Builds the in-memory input for the fixture's calculation. It holds one employee whose calendar
 * has a single fixed-hours working day, a catalogue of attendance types, two clock events, and
 * empty absence, holiday and pair lists. SetupEmployee assigns all eight fields, calling
 * setupAttendanceTypes part-way through, and SetupTest then reads them into a TaWorkPeriod. Each
 * call replaces the lists with new instances rather than clearing old ones, so nothing added in an
 * earlier test carries over through these fields. Both events point back, through AnEmployee, at
 * the same employee object the work period carries.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    public partial class T003_Staly
    {
        #region Fields
        /// <summary>
        /// The employee whose calendar holds the one day definition. The events reference this same
        /// instance.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start and end of the range under test. Both hold the same midnight value, and SetupTest
        /// widens them by one day on each side when it builds the work period.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        /// <summary>
        /// Holidays, absences and type pairs are assigned empty lists rather than null, so the
        /// engine gets empty collections.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// The clock events in time order: one entry, then one exit.
        /// </summary>
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        /// <summary>
        /// The full catalogue of attendance types. The tests read totals back by their Code values,
        /// such as PR and N1 to N5.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        #endregion Fields
        #region Methods
        /// <summary>
        /// Builds a new list on every call, so repeated setups never duplicate entries. There are
        /// three kinds of entry. AdditionalsType.Attendace types use PeriodType.Period and are tied
        /// to a begin event by BeginEventId and BeginEventCode. The AdditionalsType.Overtime types
        /// N1 to N5 are also period-based. AdditionalsType.Absence types use PeriodType.Day and put
        /// -1 in both begin-event fields, a value no event in this data carries. AttendanceTypeId
        /// and Code are distinct across all entries, as are the begin-event fields across the
        /// period types. Ids are not added in numeric order.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR's BeginEventCode 0 equals the entry event's EventCode, and its ToWorkTime is
            // true. The tests expect all 8:20 of work time under this code.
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
            // PP's BeginEventCode 16 equals the exit event's EventCode. Unlike PR, it has
            // ToWorkTime false.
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
            // SN and PO are both marked IsBreak, but only SN has ToWorkTime true.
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
            // PO is the only entry with IsBreak true and ToWorkTime false.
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

            // ZP, PP and PO are the only period types with ToWorkTime false.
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
            // WSZ's BeginEventId 18 is out of step with its neighbours, 12 before and 13 after, so
            // begin-event ids are not kept in order. Its BeginEventCode 150 is the largest in the
            // list.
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
            // US1 to US5 run BeginEventId 13 to 17 in step with BeginEventCode 101 to 105.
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

            // US2 is the third entry marked IsBreak and, like SN, keeps ToWorkTime true.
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
            // PNP and P15 carry AttendanceTypeId 31 and 32 but are added before ids 26–30 and
            // 14–25. Nothing in the shown code looks types up by position.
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

            // N1 to N5 are the only entries of kind AdditionalsType.Overtime. They run
            // BeginEventId 6 to 10 in step with BeginEventCode 20 to 24. The tests query each code
            // and expect zero for this day.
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
            // The day-based absence types start here, each with PeriodType.Day and -1 in both
            // begin-event fields. NN and UB are the only absence types with ToWorkTime false.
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
            // Among absence types, Holiday is true for ONC, UW, UWZ, UM, UT, UWY, UB and UO, and
            // false for NN, NU, DE, KR and CH.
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
            // UB is the only entry that pairs Holiday true with ToWorkTime false.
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
            // CH has the highest AttendanceTypeId, 33, and is added last. _absences stays empty,
            // so no absence for this day refers to any of these day types.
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
        /// Fills every field the work period needs, and must run before SetupTest. It sets the
        /// range, builds the employee and the single calendar day, then fills the attendance types
        /// and events, and finally resets the remaining lists.
        /// </summary>
        private void SetupEmployee()
        {
            #region General
            // Both bounds are the same midnight value. The working hours come from the calendar
            // entry, and SetupTest widens this range to the day before and the day after.
            _fromDateTime = new DateTime(year: 2015, month: 01, day: 02);
            _toDateTime = new DateTime(year: 2015, month: 01, day: 02);
            // EmploymentDate and DismissDate stay at DateTime.MinValue. CalendarDays starts as an
            // empty list and receives the one day definition below.
            _employee = new TaEmployee
                            {
                                EmployeeId = 1,
                                EmployeeTaid = "002",
                                LastName = "Nowak",
                                FirstName = "Jan",
                                Calendar = new TaCalendar()
                                               {
                                                   CalendarId = 0,
                                                   CalendarName = "Kalendarz_001",
                                                   CalendarYear = 2015,
                                                   CalendarDays = new List<TaCalendarWorkDayDef>()
                                               },
                                Groupid = 2,
                                EmploymentDate = DateTime.MinValue,
                                DismissDate = DateTime.MinValue
                            };

            // Defines one fixed-hours working day. StartWork 07:00 to EndWork 15:00 spans exactly
            // the 8-hour WorkHoursNorm, within DayDefBegin 05:00 and DayDefEnd 17:00, with
            // LaterExitTime 16:00. NightTimeEnd 06:00 is earlier than NightTimeBegin 22:00, so the
            // night window crosses midnight, and the 06:51:30 entry falls just after it. The
            // clock-time fields share a base date different from WorkDayDate, so only their times
            // line up with the events. The precision values of 30 are set while both enabled flags
            // are false, and the breaks, overtimes, shifts and constraint lists are empty.
            var taCalendarWorkDayDef = new TaCalendarWorkDayDef
                                           {
                                               WorkDayDate =
                                                   new DateTime(year: 2015, month: 01, day: 02, hour: 00, minute: 00, second: 00),
                                               DayDefinitionId = 2140,
                                               Code = "DR7",
                                               Name = "Dzień roboczy 7-15",
                                               ColorCode = -12490271,
                                               WorkDayType = TaWorkDayType.WorkDay,
                                               WorkingTimeType = TaWorkingTimeType.Fixed,
                                               DayDefBegin =
                                                   new DateTime(year: 2000, month: 01, day: 01, hour: 05, minute: 00, second: 00),
                                               DayDefEnd =
                                                   new DateTime(year: 2000, month: 01, day: 01, hour: 17, minute: 00, second: 00),
                                               StartWork =
                                                   new DateTime(year:2000, month: 01, day: 01, hour: 07, minute: 00, second: 00),
                                               EndWork =
                                                   new DateTime(year: 2000, month: 01, day: 01, hour: 15, minute: 00, second: 00),
                                               TimeForExit = 0,
                                               LaterExitTime =
                                                   new DateTime(year: 2000, month: 01, day: 01, hour: 16, minute: 00, second: 00),
                                               EarlierEntryTime = DateTime.MinValue,
                                               OvertimeCalcType = 0,
                                               WorkHoursNorm = new TimeSpan(hours: 8, minutes: 0, seconds: 0),
                                               NightTimeBegin = new DateTime(year: 2000, month: 01, day: 01, hour: 22, minute: 00, second: 00),
                                               NightTimeEnd = new DateTime(year: 2000, month: 01, day: 01, hour: 6, minute: 00, second: 00),
                                               NumberOfShifts = 0,
                                               BegFirstShiftDate = new DateTime(year: 2015, month: 01, day: 02),
                                               BegEndWorkHour = new DateTime(year: 2000, month: 01, day: 01, hour: 5, minute: 00, second: 00),
                                               BeginWorkPrecisionEnabled = false,
                                               EndWorkPrecisionEnabled = false,
                                               BeginWorkPresision = 30,
                                               EndWorkPrecision = 30,
                                               BeginWorkMargin = 5,
                                               EndWorkMargin = 3,
                                               DelayAfterTime = DateTime.MinValue,
                                               EarlierExitBeforeTime = DateTime.MinValue,
                                               SunAndHolidayCountBegin =
                                                   new DateTime(year:2015, month: 01, day:02, hour: 5, minute: 0, second: 0),
                                               Breaks = new List<TaAttendanceInterval>(),
                                               Overtimes = new List<TaAttendanceInterval>(),
                                               Shifts = new List<TaAttendanceInterval>(),
                                               ListNormativeMinConstraints = new List<TaConstraint>(),
                                               ListNormativeMaxConstraints = new List<TaConstraint>()
                                           };
            // Must follow the employee initializer, because the day goes into the CalendarDays
            // list created there.
            _employee.Calendar.CalendarDays.Add(taCalendarWorkDayDef);
            // Runs on every SetupEmployee call, so _attendancetypes is rebuilt alongside the other
            // fields.
            setupAttendanceTypes();
            _events = new List<TaEvent>();
            // The entry event at 06:51:30 comes 8 minutes 30 seconds before StartWork 07:00. Its
            // EventCode 0 equals PR's BeginEventCode.
            _events.Add(new TaEvent
                            {
                                EventID = 7,
                                AnEmployee = _employee,
                                EventController = new TaControlPoint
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
                                EventDate = new DateTime(year: 2015, month: 01, day: 02, hour: 6, minute: 51, second: 30),
                                IsDeleted = false,
                                TaType = new TaEventType
                                             {
                                                 EventTypeId = 1,
                                                 EventCode = 0,
                                                 EventName = "Wejście",
                                                 Predefined = true
                                             }
                            });
            // The exit event at 15:20:40 comes 20 minutes 40 seconds after EndWork and before
            // LaterExitTime 16:00. Its EventCode 16 equals PP's BeginEventCode, and the span from
            // the entry is 8:29:10.
            _events.Add(new TaEvent()
                            {
                                EventID = 29,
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
                                EventDate =
                                    new DateTime(year: 2015, month: 01, day: 02, hour: 15, minute: 20, second: 40),
                                IsDeleted = false,
                                TaType = new TaEventType()
                                             {
                                                 EventTypeId = 2,
                                                 EventCode = 16,
                                                 EventName = "Wyjście",
                                                 Predefined = true
                                             }
                            });
            // New empty lists rather than null, so the work period carries no absences, no
            // holidays and no type pairs for this day.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
           #endregion General
        }
        #endregion Methods
    }

}
