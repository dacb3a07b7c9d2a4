/*
 * Runs the attendance calculation engine over one fixed-shift work day and checks the totals it
 * reports. SetupEmployee fills the shared fields with an employee, a one-day calendar, the
 * attendance type catalogue and three reader events. SetupTest then wraps those fields into the
 * WorkPeriod passed to CalculateWorkResults, so SetupEmployee must run first. Each test rebuilds
 * that data, runs the engine, reads one TimeSpan from WorkHistory and compares it with a fixed
 * value. The scenario has an entry at 05:54:10, a type 18 exit event at 11:13 and a plain exit at
 * 14:02:40 that is flagged as deleted.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Every test repeats the same build, calculate and read sequence over the same data, so a
    /// change to the scenario below moves the expected values of all tests at once.
    /// </summary>
    [TestFixture]
    public class T033_Staly
    {
        /// <summary>
        /// Null until SetupEmployee runs; SetupTest copies this reference into WorkPeriod, and
        /// every event built below points its AnEmployee at this same object.
        /// </summary>
        private TaEmployee _employee = null;
        /// <summary>
        /// Set to midnight of the test day by SetupEmployee; SetupTest shifts it one day back when
        /// building the period.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Holds the same midnight as _fromDateTime, so the requested range is a single day before
        /// SetupTest widens it.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Left empty in this scenario, so no day in the period is marked as a public holiday by
        /// the input.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Reader events fed to the engine; they are listed out of time order, and one of them
        /// carries IsDeleted set to true.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Left empty, so no absence record reaches the engine for the test day.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance type catalogue; events line up with entries through matching begin values, so
        /// event type 1 with code 0 pairs with PR and type 18 with code 150 pairs with WSZ.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left empty in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Settable, so another ICalculationEngine implementation can be run against the same data;
        /// every test calls CalculateWorkResults on it before reading WorkHistory.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Replaced by each SetupTest call; results are read through CalculationEngine.WorkHistory,
        /// not from this object.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// NUnit by default builds one fixture instance, so the engine created here serves every
        /// test in the class.
        /// </summary>
        public T033_Staly()
        {
            // Created once; each test recalculates on it, relying on CalculateWorkResults being
            // called before WorkHistory.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Builds the WorkPeriod from the fields. It must follow SetupEmployee, because otherwise
        /// _fromDateTime is default(DateTime), which is DateTime.MinValue, and AddDays(-1) on it
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }
            // The range is widened by a day on each side: from 00:00 of the day before to 00:00 of
            // the day after, two days in total. The widened end also covers the calendar's
            // next-day values, NightTimeEnd at 06:00 and BegEndWorkHour at 04:00. The lists are
            // passed by reference, so they are shared with the fields.
            WorkPeriod = new TaWorkPeriod
                             {
                                 Employee=_employee,
                                 FromDateTime=_fromDateTime.AddDays(-1),
                                 ToDateTime=_toDateTime.AddDays(1),
                                 Holidays=_holidays,
                                 EventsList=_events,
                                 Absences=_absences,
                                 AttendanceTypes=_attendancetypes,
                                 AttendanceTypesPairs=_attendanceTypesPairs
                             };
        }
        /// <summary>
        /// Runs the two preparation steps in the order they depend on; the tests below call the
        /// same pair directly instead.
        /// </summary>
        public void InitializaData()
        {
            // Fills every field that SetupTest reads.
            SetupEmployee();
            // Builds the period from the fields just filled.
            SetupTest();
        }

        /// <summary>
        /// Builds the attendance type catalogue. Entries with PeriodType Period open on a reader
        /// event identified by BeginEventId and BeginEventCode. Entries with PeriodType Day carry
        /// -1 in both begin fields.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on every call, so repeated SetupEmployee runs replace the catalogue
            // rather than append duplicate entries.
            _attendancetypes = new List<TaAttendancePeriod>();

            // PR opens on event type 1 with code 0, the same type as the 05:54:10 entry; its
            // ToWorkTime is true, and its code is the one queried by the PR sum test.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 1,Code = "PR",Name = "Praca",ShortName = "",Color = -4207141,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 1,BeginEventCode = 0,PredefinedCode = "PR",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
            // PP opens on event type 2 with code 16, the type of the 14:02:40 exit that is marked
            // deleted in this scenario.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 2,Code = "PP",Name = "Poza pracą",ShortName = "",Color = -1286,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 2,BeginEventCode = 16,PredefinedCode = "PP",ToWorkTime = false,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 3,Code = "WS",Name = "Wyjście służbowe",ShortName = "",Color = -4565549,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 3,BeginEventCode = 17,PredefinedCode = "WS",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
            // SN is flagged IsBreak and also counts toward work time.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 4,Code = "SN",Name = "Śniadanie",ShortName = "",Color = -10496,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 4,BeginEventCode = 18,PredefinedCode = "SN",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = true,AttendanceType = AdditionalsType.Attendace});
            // PO is flagged IsBreak but does not count toward work time.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 5,Code = "PO",Name = "Przerwa obiadowa",ShortName = "",Color = -2448096,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 5,BeginEventCode = 19,PredefinedCode = "PO",ToWorkTime = false,Holiday = false,ToLeaveAllowance = false,IsBreak = true,AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 6,Code = "ZP",Name = "Zwolnienie się pracownika",ShortName = "",Color = -38476,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 11,BeginEventCode = 25,PredefinedCode = "ZP",ToWorkTime = false,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 7,Code = "DYZ",Name = "Dyżur",ShortName = "",Color = -6987,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 12,BeginEventCode = 26,PredefinedCode = "DYZ",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
            // WSZ opens on event type 18 with code 150, which matches the 11:13 event; it counts
            // toward work time.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 8,Code = "WSZ",Name = "Wyjście służbowe z automatycznym zamknięciem",ShortName = "",Color = -2252579,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 18,BeginEventCode = 150,PredefinedCode = "WSZ",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 9,Code = "US1",Name = "Użytkownika1",ShortName = "",Color = -11861886,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 13,BeginEventCode = 101,PredefinedCode = "US1",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 10,Code = "US2",Name = "Przerwa na karmienie",ShortName = "",Color = -989556,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 14,BeginEventCode = 102,PredefinedCode = "US2",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = true,AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 11,Code = "US3",Name = "Użytkownika3",ShortName = "",Color = -3851,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 15,BeginEventCode = 103,PredefinedCode = "US3",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 12,Code = "US4",Name = "Użytkownika4",ShortName = "",Color = -1015680,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 16,BeginEventCode = 104,PredefinedCode = "US4",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 13,Code = "US5",Name = "Przerwa ",ShortName = "",Color = -329006,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 17,BeginEventCode = 105,PredefinedCode = "US5",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
            // Ids 31 and 32 come before 26 to 30 in the list, so the catalogue is not sorted by
            // AttendanceTypeId.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 31,Code = "PNP",Name = "Przerwa na papierosa",ShortName = "",Color = -5658199,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 22,BeginEventCode = 36,PredefinedCode = "PNP",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 32,Code = "P15",Name = "Przerwa do 15 min",ShortName = "",Color = -4684277,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 23,BeginEventCode = 37,PredefinedCode = "P15",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
            // N1 to N5 are the entries marked AdditionalsType.Overtime; each has its own test
            // below that queries the code and expects zero.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 26,Code = "N1",Name = "Nadgodziny 50%",ShortName = "",Color = -657931,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 6,BeginEventCode = 20,PredefinedCode = "N1",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 27,Code = "N2",Name = "Nadgodziny 100%",ShortName = "",Color = -1842205,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 7,BeginEventCode = 21,PredefinedCode = "N2",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 28,Code = "N3",Name = "Nadgodziny 3",ShortName = "",Color = -3618616,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 8,BeginEventCode = 22,PredefinedCode = "N3",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 29,Code = "N4",Name = "Nadgodziny 4",ShortName = "",Color = -9605779,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 9,BeginEventCode = 23,PredefinedCode = "N4",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 30,Code = "N5",Name = "Nadgodziny 5",ShortName = "",Color = -5526613,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 10,BeginEventCode = 24,PredefinedCode = "N5",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Overtime});
            // Day-type entries start here. Their begin fields are -1, a value no event in _events
            // carries.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 14,Code = "NN",Name = "Nieobecność nieusprawiedliwiona",ShortName = "",Color = -16777216,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "NN",ToWorkTime = false,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 15,Code = "NU",Name = "Nieobecność usprawiedliwiona",ShortName = "",Color = -1468806,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "NU",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 16,Code = "DE",Name = "Delegacja",ShortName = "",Color = -12042869,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "DE",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 17,Code = "ONC",Name = "Opieka nad członkiem rodziny",ShortName = "",Color = -3308225,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "ONC",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 18,Code = "KR",Name = "Krwiodastwo",ShortName = "",Color = -16777216,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "KR",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 19,Code = "UW",Name = "Urlop wypoczynkowy",ShortName = "",Color = -12799119,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "UW",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 20,Code = "UWZ",Name = "Urlop na żądanie",ShortName = "",Color = -8355840,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "UWZ",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 21,Code = "UM",Name = "Urlop macierzyński",ShortName = "",Color = -14634326,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "UM",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 22,Code = "UT",Name = "Urlop tacierzyński",ShortName = "",Color = -10510688,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "UT",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 23,Code = "UWY",Name = "Urlop wychowawczy",ShortName = "",Color = -13676721,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "UWY",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            // UB is the only leave entry with Holiday true whose ToWorkTime is false.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 24,Code = "UB",Name = "Urlop bezpłatny",ShortName = "",Color = -16713062,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "UB",ToWorkTime = false,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 25,Code = "UO",Name = "Urlop okolicznościowy",ShortName = "",Color = -6632142,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "UO",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
            // CH is the last day-type entry; unlike the leave entries, its Holiday flag is false.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 33,Code = "CH",Name = "Zwolnienie chorobowe",ShortName = "",Color = -5103070,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "CH",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
        }

        /// <summary>
        /// Prepares the whole scenario: the range, the employee with a one-day calendar, the
        /// catalogue, the events and fresh empty lists for absences, holidays and pairs. Every list
        /// gets a new instance per call, so tests that rebuild the data do not see each other's
        /// changes.
        /// </summary>
        private void SetupEmployee()
        {
            // Midnight is used so the range starts at the same moment as BegFirstShiftDate.
            _fromDateTime = new DateTime(2015, 1, 22, 0, 0, 0);
            // Equal to _fromDateTime, which gives a one-day range.
            _toDateTime = new DateTime(2015, 1, 22, 0, 0, 0);

            // EmploymentDate and DismissDate below are DateTime.MinValue, and the calendar holds a
            // single day, the test day.
            _employee = new TaEmployee
            {
                EmployeeId = 15
                ,
                EmployeeTaid = "100"
                ,
                LastName = "Testowy"
                ,
                FirstName = "Adam"
                ,
                Calendar = new TaCalendar
                                     {
                                         CalendarId=0
                                         ,
                                         CalendarName="Kalendarz_001"
                                         ,
                                         CalendarYear = 2015
                                         ,
                                         CalendarDays = new List<TaCalendarWorkDayDef>
                                                        {
                                                            new TaCalendarWorkDayDef
                                                            {
                                                                // A WorkDay with fixed hours from 06:00 to 14:00,
                                                                // which is 8:00 and equal to WorkHoursNorm.
                                                                // DayDefBegin at 04:00 and DayDefEnd at 18:00 bound
                                                                // the day, and all three events fall inside them.
                                                                // Precision values of 30 and 15 are set while both
                                                                // enable flags are false. The break, overtime, shift
                                                                // and constraint lists are all empty.
                                                                WorkDayDate = new DateTime(2015, 1, 22, 0, 0, 0)
                                                                ,
                                                                DayDefinitionId = 17
                                                                ,
                                                                Code = "RZ1"
                                                                ,
                                                                Name = "Zmiana pierwsza"
                                                                ,
                                                                ColorCode = -14513374
                                                                ,
                                                                WorkDayType = TaWorkDayType.WorkDay
                                                                ,
                                                                WorkingTimeType = TaWorkingTimeType.Fixed
                                                                ,
                                                                DayDefBegin = new DateTime(2015, 1, 22, 4, 0, 0)
                                                                ,
                                                                DayDefEnd = new DateTime(2015, 1, 22, 18, 0, 0)
                                                                ,
                                                                StartWork = new DateTime(2015, 1, 22, 6, 0, 0)
                                                                ,
                                                                EndWork = new DateTime(2015, 1, 22, 14, 0, 0)
                                                                ,
                                                                TimeForExit = 0
                                                                ,
                                                                LaterExitTime = DateTime.MinValue
                                                                ,
                                                                EarlierEntryTime = DateTime.MinValue
                                                                ,
                                                                OvertimeCalcType = 0
                                                                ,
                                                                WorkHoursNorm = new TimeSpan(8, 0, 0)
                                                                ,
                                                                NightTimeBegin = new DateTime(2015, 1, 22, 22, 0, 0)
                                                                ,
                                                                NightTimeEnd = new DateTime(2015, 1, 23, 6, 0, 0)
                                                                ,
                                                                NumberOfShifts = 0
                                                                ,
                                                                BegFirstShiftDate = new DateTime(2015, 1, 22, 0, 0, 0)
                                                                ,
                                                                BegEndWorkHour = new DateTime(2015, 1, 23, 4, 0, 0)
                                                                ,
                                                                BeginWorkPrecisionEnabled = false
                                                                ,
                                                                EndWorkPrecisionEnabled = false
                                                                ,
                                                                BeginWorkPresision = 30
                                                                ,
                                                                EndWorkPrecision = 15                                                                ,
                                                                BeginWorkMargin = 5
                                                                ,
                                                                EndWorkMargin = 3
                                                                ,
                                                                DelayAfterTime = DateTime.MinValue
                                                                ,
                                                                EarlierExitBeforeTime = DateTime.MinValue
                                                                ,
                                                                SunAndHolidayCountBegin = new DateTime(2015, 1, 22, 5, 0, 0)
                                                                ,
                                                                Breaks = new List<TaAttendanceInterval>
                                                                         {

                                                                         }
                                                                ,
                                                                Overtimes = new List<TaAttendanceInterval>
                                                                            {

                                                                            }
                                                                ,
                                                                Shifts = new List<TaAttendanceInterval>
                                                                         {
                                                                             
                                                                         }
                                                                ,
                                                                ListNormativeMinConstraints = new List<TaConstraint>()
                                                                ,
                                                                ListNormativeMaxConstraints = new List<TaConstraint>()
                                                            }
                                                        }
                                     }
                ,
                Groupid = 8
                ,
                EmploymentDate = DateTime.MinValue
                ,
                DismissDate = DateTime.MinValue
            };
            // Called here so that one SetupEmployee call prepares every field SetupTest reads.
            setupAttendanceTypes();
            // The events are listed as 05:54:10, then 14:02:40, then 11:13, so they are not in
            // time order. The 14:02:40 exit of type 2 has IsDeleted true. The 11:13 event of type
            // 18 with code 150 is the last live event of the day.
            _events = new List<TaEvent>
            {
                new TaEvent
                {
                    // Entry of type 1 with code 0 at 05:54:10. That is 5 min 50 s before
                    // StartWork, after DayDefBegin at 04:00 and after SunAndHolidayCountBegin at
                    // 05:00.
                    EventID = 427,
                    
                    AnEmployee = _employee
                    ,
                    EventController = new TaControlPoint
                    {
                        ControlPointId = 0
                        ,
                        ControlPointTaid = "1"
                        ,
                        Address = 1
                        ,
                        Name = "Wejście Biuro"
                        ,
                        IsActive = false
                        ,
                        AttypeId = 0
                        ,
                        IpAddress = ""
                        ,
                        IpPort = 0
                    }
                    ,
                    EventDate = new DateTime(2015, 1, 22,05,54,10)
                    ,
                    IsDeleted = false
                    ,
                    TaType = new TaEventType
                    {
                        EventTypeId = 1
                        ,
                        EventCode = 0
                        ,
                        EventName = "Wejście"
                        ,
                        Predefined = true
                    }
                },
                new TaEvent
                {
                    EventID = 445,
                    
                    AnEmployee = _employee
                    ,
                    EventController = new TaControlPoint
                    {
                        ControlPointId = 0
                        ,
                        ControlPointTaid = "2"
                        ,
                        Address = 2
                        ,
                        Name = "Wyjście Biuro"
                        ,
                        IsActive = false
                        ,
                        AttypeId = 0
                        ,
                        IpAddress = ""
                        ,
                        IpPort = 0
                    }
                    ,
                    EventDate =new DateTime(2015, 1, 22,14,02,40)
                    ,
                    IsDeleted = true
                    ,
                    TaType = new TaEventType
                    {
                        EventTypeId = 2
                        ,
                        EventCode = 16
                        ,
                        EventName = "Wyjście"
                        ,
                        Predefined = true
                    }
                },
                new TaEvent
                {
                    EventID = 688,
                    
                    AnEmployee = _employee
                    ,
                    EventController = new TaControlPoint
                    {
                        ControlPointId = 0
                        ,
                        ControlPointTaid = "2"
                        ,
                        Address = 2
                        ,
                        Name = "Wyjście Biuro"
                        ,
                        IsActive = false
                        ,
                        AttypeId = 0
                        ,
                        IpAddress = ""
                        ,
                        IpPort = 0
                    }
                    ,
                    EventDate =new DateTime(2015, 1, 22,11,13,00)
                    ,
                    IsDeleted = false
                    ,
                    TaType = new TaEventType
                    {
                        EventTypeId = 18
                        ,
                        EventCode = 150
                        ,
                        EventName = "Wyjście służbowe z automatycznym zamknięciem"
                        ,
                        Predefined = true
                    }
                }
            };

            // No absences, so the day-type catalogue entries have no record to apply.
            _absences = new List<TAAbsence>();

            // No holidays; the test day stays a plain WorkDay in the calendar.
            _holidays = new List<TaHoliday>();

            // No attendance type pairs are defined for this scenario.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Expects 8:00, which equals both the scheduled 06:00 to 14:00 span and WorkHoursNorm.
        /// That is so even though the entry is at 05:54 and the only exit after 11:13 is deleted.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsWorkTimeOK()
        {
            // Rebuilds the fields first, because SetupTest reads them.
            SetupEmployee();
            SetupTest();
            // Must run before WorkHistory is read; the history returned is the one from this
            // calculation.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            // Reads the calculated work time, as opposed to GetTimePeriod used by the total time
            // test.
            var workTime = workHistory.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(08, 00, 00), workTime);
        }

        /// <summary>
        /// Expects 8:06, which is the span from 05:54 to 14:00. The 10 s of the 05:54:10 entry do
        /// not appear in the expected value.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            // Same sequence as the other tests: rebuild, calculate, then read.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            // Reads the total time, which here exceeds the calculated work time by 6 minutes.
            var totalTime = workHistory.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(08, 06, 00), totalTime);
        }

        /// <summary>
        /// Expects 5:13 under PR, which equals 06:00 to 11:13, the time of the WSZ event. The
        /// remaining 2:47 of the 8:00 work time equals 11:13 to 14:00.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            // Sums only periods whose attendance code is PR, the type opened by the 05:54:10
            // entry.
            var workAtt = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(05, 13, 00), workAtt);
        }
        /// <summary>
        /// The night window runs from 22:00 on the test day to 06:00 the next day. The events lie
        /// between 05:54 and 14:03 on the test day, outside it, so zero is expected.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            // The variable name is unrelated to night time; it simply holds the night time
            // returned by the history.
            var miageOut = workHistory.GetNightTime();
            Assert.AreEqual(new TimeSpan(00, 00, 00), miageOut);
        }

        /// <summary>
        /// Expects no overtime: the calendar day has an empty Overtimes list and the 8:00 work time
        /// equals the 8:00 norm.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            // Sum over all overtime kinds, checked again per code by the N1 to N5 tests below.
            var miageOut = workHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(00, 00, 00), miageOut);
        }

        /// <summary>
        /// Checks the N1 catalogue entry alone; zero agrees with the empty overall overtime sum.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            // Queries by the catalogue Code N1; a code absent from the history is expected to
            // yield zero as well.
            var overtimesSum = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(00, 00, 00), overtimesSum);
        }

        /// <summary>
        /// Same check for N2; no event in _events carries its begin values, type 7 with code 21.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var overtimesSum = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(00, 00, 00), overtimesSum);
        }

        /// <summary>
        /// Same check for N3, whose begin values are type 8 with code 22.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var overtimesSum = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(00, 00, 00), overtimesSum);
        }
        /// <summary>
        /// Same check for N4, whose begin values are type 9 with code 23.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var overtimesSum = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(00, 00, 00), overtimesSum);
        }
        /// <summary>
        /// Same check for N5, whose begin values are type 10 with code 24.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var overtimesSum = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(00, 00, 00), overtimesSum);
        }
        /// <summary>
        /// Expects zero: the holiday list is empty and the calendar marks the day as a WorkDay,
        /// even though work starts after SunAndHolidayCountBegin at 05:00.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            // Reads the Sunday and holiday time; the variable name does not describe it.
            var nadg = workHistory.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(00, 00, 00), nadg);
        }
        /// <summary>
        /// Expects no delay: the 05:54:10 entry is before StartWork at 06:00, and DelayAfterTime is
        /// DateTime.MinValue.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            // Reads the total delay time for the period.
            var nadg = workHistory.GetDelays();
            Assert.AreEqual(new TimeSpan(00, 00, 00), nadg);
        }
        /// <summary>
        /// Expects no early exit, although the only plain exit is deleted and the last live event
        /// is the 11:13 WSZ event, a type that counts toward work time.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_22_2015_01_22IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            // Reads the total early exit time for the period.
            var nadg = workHistory.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(00, 00, 00), nadg);
        }
    }
}
