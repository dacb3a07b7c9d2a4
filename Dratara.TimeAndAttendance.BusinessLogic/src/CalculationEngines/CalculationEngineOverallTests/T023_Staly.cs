/*
 * Runs one calculation engine over a single workday and checks each total it reports, as an NUnit
 * fixture. The day has fixed 7:00–15:00 hours and is also a holiday, with one entry event, one
 * exit event and no absences. SetupEmployee fills the private fields with the employee, the
 * calendar day, the attendance types, the events and the holidays. SetupTest then wraps those
 * fields in a TaWorkPeriod, so it has to run second. Each test runs both setup steps, calls
 * CalculateWorkResults with the period, takes WorkHistory() from the same engine and asserts one
 * figure.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit finds the class through this attribute and runs each [Test] method on it. Values in
    /// the private fields last from one test to the next, so each test calls SetupEmployee and
    /// SetupTest itself rather than using what an earlier test left.
    /// </summary>
    [TestFixture]
    public class T023_Staly
    {
        /// <summary>
        /// The engine both calculates and holds its results. Each test calls CalculateWorkResults
        /// and then WorkHistory on this same object, so any figure read from the history comes from
        /// the latest calculation on it.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Holds the period that SetupTest builds, and is null until that method has run. Tests
        /// pass it straight to the engine.
        /// </summary>
        public TaWorkPeriod WorkPeriod {get; set;}

        /// <summary>
        /// Creates the one engine instance that every test on this fixture object uses. Assigning a
        /// different ICalculationEngine implementation here runs the same expectations against that
        /// implementation.
        /// </summary>
        public T023_Staly()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }


        /// <summary>
        /// Runs the two setup steps in the order they depend on: SetupEmployee fills the fields
        /// that SetupTest then copies into the period. It has no NUnit attribute, so it runs only
        /// when something calls it.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();

        }

        /// <summary>
        /// Builds the period passed to the engine from the fields that SetupEmployee fills.
        /// SetupEmployee must run first, or every list here is null.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }
            // A new period is built on every call, so no engine result carries over from an
            // earlier test.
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
        /// Attendance types are matched to events by BeginEventId and BeginEventCode. Period types
        /// carry real event ids, while day-level absences use −1 for both. Only "PR" and "PP" are
        /// matched by this test's events.
        /// </summary>
        private void setupAttendanceTypes()
        {

            // A new list is assigned on every call, so calling SetupEmployee again replaces the
            // types instead of adding a second copy of each one.
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR's BeginEventId 1 and BeginEventCode 0 equal the entry event's EventTypeId and
            // EventCode. ToWorkTime is true, which fits the 8 hours the attendance test expects
            // under PR.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 1,Code = "PR",Name = "Praca",ShortName = "",Color = -4207141,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 1,BeginEventCode = 0,PredefinedCode = "PR",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
              // PP's begin id 2 and code 16 equal those of the exit event. Unlike PR, it has
              // ToWorkTime false.
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 2,Code = "PP",Name = "Poza pracą",ShortName = "",Color = -1286,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 2,BeginEventCode = 16,PredefinedCode = "PP",ToWorkTime = false,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
              // From WS down to P15, no begin id or code equals either event's type (1 with code
              // 0, or 2 with code 16). These types are in the list, but no event in this test
              // matches them.
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 3,Code = "WS",Name = "Wyjście służbowe",ShortName = "",Color = -4565549,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 3,BeginEventCode = 17,PredefinedCode = "WS",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
              // SN, PO and US2 are the only entries with IsBreak true. The calendar day defines no
              // Breaks, and no event here carries their begin codes.
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 4,Code = "SN",Name = "Śniadanie",ShortName = "",Color = -10496,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 4,BeginEventCode = 18,PredefinedCode = "SN",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = true,AttendanceType = AdditionalsType.Attendace});
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 5,Code = "PO",Name = "Przerwa obiadowa",ShortName = "",Color = -2448096,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 5,BeginEventCode = 19,PredefinedCode = "PO",ToWorkTime = false,Holiday = false,ToLeaveAllowance = false,IsBreak = true,AttendanceType = AdditionalsType.Attendace});
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 6,Code = "ZP",Name = "Zwolnienie się pracownika",ShortName = "",Color = -38476,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 11,BeginEventCode = 25,PredefinedCode = "ZP",ToWorkTime = false,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 7,Code = "DYZ",Name = "Dyżur",ShortName = "",Color = -6987,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 12,BeginEventCode = 26,PredefinedCode = "DYZ",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 8,Code = "WSZ",Name = "Wyjście służbowe z automatycznym zamknięciem",ShortName = "",Color = -2252579,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 18,BeginEventCode = 150,PredefinedCode = "WSZ",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 9,Code = "US1",Name = "Użytkownika1",ShortName = "",Color = -11861886,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 13,BeginEventCode = 101,PredefinedCode = "US1",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 10,Code = "US2",Name = "Przerwa na karmienie",ShortName = "",Color = -989556,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 14,BeginEventCode = 102,PredefinedCode = "US2",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = true,AttendanceType = AdditionalsType.Attendace});
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 11,Code = "US3",Name = "Użytkownika3",ShortName = "",Color = -3851,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 15,BeginEventCode = 103,PredefinedCode = "US3",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 12,Code = "US4",Name = "Użytkownika4",ShortName = "",Color = -1015680,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 16,BeginEventCode = 104,PredefinedCode = "US4",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 13,Code = "US5",Name = "Przerwa ",ShortName = "",Color = -329006,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 17,BeginEventCode = 105,PredefinedCode = "US5",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
              // Ids are unique but not in list order: 31 and 32 come before 26–30, and 14–25 and
              // 33 follow. Any lookup has to go by id or code, not by position in the list.
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 31,Code = "PNP",Name = "Przerwa na papierosa",ShortName = "",Color = -5658199,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 22,BeginEventCode = 36,PredefinedCode = "PNP",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 32,Code = "P15",Name = "Przerwa do 15 min",ShortName = "",Color = -4684277,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 23,BeginEventCode = 37,PredefinedCode = "P15",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Attendace});
              // N1–N5 have type Overtime. The tests read their sums by code, so those codes must
              // stay unique within this list.
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 26,Code = "N1",Name = "Nadgodziny 50%",ShortName = "",Color = -657931,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 6,BeginEventCode = 20,PredefinedCode = "N1",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Overtime});
              // The begin ids of N1 to N5 run from 6 to 10 and their codes from 20 to 24. None of
              // these values appears on the two events of this test.
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 27,Code = "N2",Name = "Nadgodziny 100%",ShortName = "",Color = -1842205,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 7,BeginEventCode = 21,PredefinedCode = "N2",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Overtime});
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 28,Code = "N3",Name = "Nadgodziny 3",ShortName = "",Color = -3618616,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 8,BeginEventCode = 22,PredefinedCode = "N3",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Overtime});
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 29,Code = "N4",Name = "Nadgodziny 4",ShortName = "",Color = -9605779,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 9,BeginEventCode = 23,PredefinedCode = "N4",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Overtime});
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 30,Code = "N5",Name = "Nadgodziny 5",ShortName = "",Color = -5526613,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 10,BeginEventCode = 24,PredefinedCode = "N5",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Overtime});
              // From here on the entries are whole-day absences with PeriodType Day. None of them
              // is used on 14 January, because the absence list is empty.
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 14,Code = "NN",Name = "Nieobecność nieusprawiedliwiona",ShortName = "",Color = -16777216,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "NN",ToWorkTime = false,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
              // In its flags, NU differs from NN only in ToWorkTime. Both have Holiday set to
              // false.
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 15,Code = "NU",Name = "Nieobecność usprawiedliwiona",ShortName = "",Color = -1468806,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "NU",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 16,Code = "DE",Name = "Delegacja",ShortName = "",Color = -12042869,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "DE",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
              // ONC is the first Day type with Holiday set. Every entry from UW through UO also
              // has Holiday true, while KR and CH keep it false.
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 17,Code = "ONC",Name = "Opieka nad członkiem rodziny",ShortName = "",Color = -3308225,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "ONC",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 18,Code = "KR",Name = "Krwiodastwo",ShortName = "",Color = -16777216,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "KR",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 19,Code = "UW",Name = "Urlop wypoczynkowy",ShortName = "",Color = -12799119,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "UW",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 20,Code = "UWZ",Name = "Urlop na żądanie",ShortName = "",Color = -8355840,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "UWZ",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 21,Code = "UM",Name = "Urlop macierzyński",ShortName = "",Color = -14634326,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "UM",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 22,Code = "UT",Name = "Urlop tacierzyński",ShortName = "",Color = -10510688,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "UT",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 23,Code = "UWY",Name = "Urlop wychowawczy",ShortName = "",Color = -13676721,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "UWY",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
              // UB is the only Day type with ToWorkTime false and Holiday true.
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 24,Code = "UB",Name = "Urlop bezpłatny",ShortName = "",Color = -16713062,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "UB",ToWorkTime = false,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 25,Code = "UO",Name = "Urlop okolicznościowy",ShortName = "",Color = -6632142,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "UO",ToWorkTime = true,Holiday = true,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});
              // CH has the highest id in the list, 33. Its flags are ToWorkTime true and Holiday
              // false, the same set as NU, DE and KR.
              _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 33,Code = "CH",Name = "Zwolnienie chorobowe",ShortName = "",Color = -5103070,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,BeginEventCode = -1,PredefinedCode = "CH",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false,IsBreak = false,AttendanceType = AdditionalsType.Absence});


        }



        /// <summary>
        /// Rebuilds every private field from constants: the tested day, the employee with a one-day
        /// calendar, the attendance types, the two events, the empty absence list, the holiday list
        /// and the empty pairs list. Each list is created new, so nothing from an earlier test can
        /// remain in them.
        /// </summary>
        private void SetupEmployee()
        {
            // Both bounds are midnight of 14 January. SetupTest turns them into a period from 13
            // January 00:00 to 15 January 00:00, which is 48 hours in all.
            _fromDateTime = new DateTime(2013, 01, 14);
            _toDateTime = new DateTime(2013, 01, 14);

            // The calendar starts with an empty CalendarDays list, and the day definition below is
            // added to it later. EmploymentDate and DismissDate are both DateTime.MinValue.
            _employee = new TaEmployee()
                {
                    EmployeeId = 1,
                    EmployeeTaid = "002",
                    LastName = "Nowak",
                    FirstName = "Adam",
                    Calendar = new TaCalendar()
                        {
                            CalendarId = 0,
                            CalendarName = "Kalendarz001",
                            CalendarYear = 2013,
                            CalendarDays = new List<TaCalendarWorkDayDef>()

                        },

                    Groupid = 1,
                    EmploymentDate = DateTime.MinValue,
                    DismissDate = DateTime.MinValue
                };

            // This is the only calendar day defined, and its date must match the event dates and
            // the holiday date for the expectations above to hold. Time-of-day fields use
            // 2000-01-01 as their date part; the hours are what the expected results depend on.
            var ddef = new TaCalendarWorkDayDef
                {
                    WorkDayDate = new DateTime(2013, 01, 14),
                    DayDefinitionId = 2975,
                    Code = "DR7",
                    Name = "Dzień roboczy 7-15",
                    ColorCode = -12490271,
                    WorkDayType = TaWorkDayType.WorkDay,
                    WorkingTimeType = TaWorkingTimeType.Fixed,
                    DayDefBegin = new DateTime(2000, 01, 01, 5, 00, 0),
                    DayDefEnd = new DateTime(2000, 01, 01, 17, 00, 0),

                    StartWork = new DateTime(2000, 01, 01, 7, 00, 0),
                    EndWork = new DateTime(2000, 01, 01, 15, 00, 0),
                    TimeForExit = 0,
                    LaterExitTime = new DateTime(2000, 01, 01, 17, 00, 0),
                    EarlierEntryTime = new DateTime(2000, 01, 01, 5, 00, 0),
                    OvertimeCalcType = 0,

                    WorkHoursNorm = new TimeSpan(+8, 0, 0),
                    NightTimeBegin = new DateTime(2000, 01, 01, 5, 0, 0),
                    NightTimeEnd = new DateTime(2000, 01, 01, 12, 0, 0),
                    NumberOfShifts = +0,
                    BegFirstShiftDate = new DateTime(2013, 01, 14, 0, 0, 0),
                    BegEndWorkHour = new DateTime(2000, 1, 1, 5, 0, 0),

                    BeginWorkPrecisionEnabled = true,
                    EndWorkPrecisionEnabled = true,
                    BeginWorkPresision = 60,
                    EndWorkPrecision = 60,
                    BeginWorkMargin = +1,
                    EndWorkMargin = +1,
                    DelayAfterTime = DateTime.MinValue,
                    EarlierExitBeforeTime = DateTime.MinValue,
                    SunAndHolidayCountBegin = new DateTime(2013, 01, 14, 5, 0, 0),

                    Breaks = new List<TaAttendanceInterval>(),
                    Overtimes = new List<TaAttendanceInterval>(),
                    Shifts = new List<TaAttendanceInterval>(),

                    ListNormativeMinConstraints = new List<TaConstraint>(),
                    ListNormativeMaxConstraints = new List<TaConstraint>()
                };



            // The day definition's outer window runs 5:00–17:00 and its shift runs 7:00–15:00.
            // Both events, at 6:58:20 and 15:21:20, fall inside the outer window and just outside
            // the shift, one on each side.
            _employee.Calendar.CalendarDays.Add(ddef);

            // The attendance types are filled here, before SetupTest reads _attendancetypes.
            setupAttendanceTypes();


            // Both events point to the same _employee object that goes into the period, and both
            // have IsDeleted false.
            _events = new List<TaEvent>();

            // The entry at 6:58:20 is about 1.7 minutes before the shift start. Its event type id
            // 1 and code 0 match the begin of attendance type "PR".
            _events.Add(new TaEvent
            {
                EventID = 1,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Biuro", IsActive = false, AttypeId = +0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 14, 6, 58, 20),
                IsDeleted = false,
                TaType = new TaEventType{EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true},
            });
            // The exit at 15:21:20 is 21 minutes 20 seconds after the shift end. Its event code 16
            // matches the begin code of attendance type "PP".
            _events.Add(new TaEvent
            {
                EventID = 2,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Biuro", IsActive = false, AttypeId = +0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 14, 15, 21, 20),
                IsDeleted = false,
                TaType = new TaEventType{EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true}
            });


            // There are no absences, so only the two events and the holiday shape the result.
            _absences = new List<TAAbsence>();


            // The holiday list is also rebuilt on each call, so it holds exactly one entry.
            _holidays = new List<TaHoliday>();

            // This holiday date equals the calendar day and both event dates, which is what the
            // holiday-time expectation depends on.
            _holidays.Add(new TaHoliday { HolidayName = "", HolidayDate = new DateTime(2013, 01, 14) });


            // There are no type pairs; the list is empty rather than null.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();




        }

        /// <summary>
        /// Checks the counted work time, which the engine reports apart from the raw total checked
        /// in the next test.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsWorkTimeOK()
        {
            // Every test rebuilds the employee, events and period before it calculates, so the
            // tests do not depend on run order or on shared state.
            SetupEmployee();
            // SetupTest must come after SetupEmployee here, because it copies the fields that
            // SetupEmployee has just replaced.
            SetupTest();
            // The reporting window spans 13 to 15 January (one day on each side of the tested
            // day), so both events of 14 January fall well inside it.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // The history is fetched after the calculation, as in every test in this fixture.
            var hist = CalculationEngine.WorkHistory();
            // GetCalcTimePeriod gives the counted time. The total-time test reads GetTimePeriod
            // instead, and the two expected values differ by 23 minutes.
            var time = hist.GetCalcTimePeriod();
            // Work time is expected to equal the 8-hour norm and the 7:00–15:00 shift. The 1
            // minute 40 seconds before 7:00 and the 21 minutes 20 seconds after 15:00 are not
            // counted.
            Assert.AreEqual(new TimeSpan(+8, 0, 0), time);
        }

        /// <summary>
        /// Checks the raw total. Unlike the counted time, it includes the minutes outside the
        /// 7:00–15:00 shift.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var hist = CalculationEngine.WorkHistory();
            // The 23 minutes above the 8 hours of work time are the 1 minute 40 seconds before
            // 7:00 plus the 21 minutes 20 seconds after 15:00: 1:40 + 21:20 = 23:00.
            var time = hist.GetTimePeriod();
            // Total time is the raw span between the two events: 15:21:20 − 6:58:20 = 8:23:00.
            Assert.AreEqual(new TimeSpan(+8, 23, 0), time);
        }


        /// <summary>
        /// Checks how the counted time is split by attendance code, rather than its overall total.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var hist = CalculationEngine.WorkHistory();
            // The entry event has type id 1 and code 0, which matches the begin event of type
            // "PR", so the whole calculated 8 hours is booked under that code.
            var time = hist.GetAttendanceSumCalcTimePeriod("PR");
            // The 8 hours expected here equal the total in the work-time test, so no counted time
            // is left for any other code.
            Assert.AreEqual(new TimeSpan(+8, 0, 0), time);
        }

        /// <summary>
        /// Checks the night total, which uses the night window set on the day definition rather
        /// than a fixed clock range.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var hist = CalculationEngine.WorkHistory();
            // The overlap of the 5:00–12:00 window with the counted 7:00–15:00 span runs from
            // max(5:00, 7:00) = 7:00 to min(12:00, 15:00) = 12:00.
            var time = hist.GetNightTime();
            // The night window is set to 5:00–12:00. Only 7:00–12:00 of it lies inside the counted
            // shift, which gives 5 hours, not the full 7-hour window.
            Assert.AreEqual(new TimeSpan(+5, 0, 0), time);
        }


        /// <summary>
        /// Checks the sum over all overtime before the tests that check each overtime code.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var hist = CalculationEngine.WorkHistory();
            // Nothing past the 15:00 shift end becomes overtime, even though the employee left 21
            // minutes 20 seconds later. The N1–N5 tests below check each category separately.
            var time = hist.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(+0, 0, 0), time);
        }

        /// <summary>
        /// Each N test reads the counted sum for one overtime code. All five expect zero, which
        /// matches the zero total in the test above.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var hist = CalculationEngine.WorkHistory();
            var time = hist.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(+0, 0, 0), time);
        }

        /// <summary>
        /// Same check for N2. These tests differ only in the code passed to
        /// GetAttendanceSumCalcTimePeriod.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var hist = CalculationEngine.WorkHistory();
            var time = hist.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(+0, 0, 0), time);
        }


        /// <summary>
        /// Same zero check for N3.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var hist = CalculationEngine.WorkHistory();
            var time = hist.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(+0, 0, 0), time);
        }

        /// <summary>
        /// Same zero check for N4.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var hist = CalculationEngine.WorkHistory();
            var time = hist.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(+0, 0, 0), time);
        }

        /// <summary>
        /// Same zero check for N5. Together the five tests cover every entry of type Overtime in
        /// the list.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var hist = CalculationEngine.WorkHistory();
            var time = hist.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(+0, 0, 0), time);
        }


        /// <summary>
        /// Checks the Sunday and holiday total. 14 January 2013 is a Monday, so only the holiday
        /// entry can make this day count.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var hist = CalculationEngine.WorkHistory();
            var time = hist.GetSunAndHolidays();
            // 14 January is the only holiday in the list, and the holiday count starts at 5:00
            // that day, so all 8 calculated hours count as holiday time.
            Assert.AreEqual(new TimeSpan(+8, 0, 0), time);
        }


        /// <summary>
        /// Checks the delay total for the single entry event. DelayAfterTime is left at
        /// DateTime.MinValue on the day definition.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var hist = CalculationEngine.WorkHistory();
            // No delay is expected because the entry at 6:58:20 is before the 7:00 shift start.
            var time = hist.GetDelays();
            Assert.AreEqual(new TimeSpan(+0, 0, 0), time);
        }

        /// <summary>
        /// Checks the early-exit total for the single exit event. EarlierExitBeforeTime is left at
        /// DateTime.MinValue on the day definition.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var hist = CalculationEngine.WorkHistory();
            // No early exit is expected because the exit at 15:21:20 is after the 15:00 shift end.
            var time = hist.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(+0, 0, 0), time);
        }
        #region Setup

        /// <summary>
        /// The employee shared by the period and both events. SetupEmployee sets it.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// First date of the tested day. Only SetupTest reads it, and it moves the date back one
        /// day.
        /// </summary>
        DateTime _fromDateTime;
        /// <summary>
        /// Last date of the tested day, also 14 January. SetupTest moves it forward one day.
        /// </summary>
        DateTime _toDateTime;

        /// <summary>
        /// Holiday list handed to the period. After SetupEmployee it holds the single 14 January
        /// entry.
        /// </summary>
        private List<TaHoliday> _holidays;


        /// <summary>
        /// The entry and exit events, added in time order.
        /// </summary>
        private List<TaEvent> _events;

        /// <summary>
        /// Empty after SetupEmployee runs, and null before it.
        /// </summary>
        private List<TAAbsence> _absences;

        /// <summary>
        /// Attendance types, filled by setupAttendanceTypes during SetupEmployee.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;

        /// <summary>
        /// Type-pair list handed to the period. It is empty after SetupEmployee runs.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        #endregion
    }
}
