/*
 * Sets up one fixed-schedule work day for one employee, runs it through
 * RmDrataraTaCalculationEngine and checks each computed figure as a separate NUnit test.
 * SetupEmployee fills the private fields with the calendar day, the attendance type table, one
 * entry event and one exit event. SetupTest then wraps those fields into a fresh TaWorkPeriod, so
 * the two must run in that order. Each test calls CalculateWorkResults, reads the result through
 * WorkHistory, stores a pass or fail flag in its matching property and then asserts. The
 * parameterless wrapper methods at the end run the same tests under short names.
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
    /// Every test rebuilds all of its input data, but the engine created in the constructor is kept
    /// and reused by each test run on the same fixture instance.
    /// </summary>
    [TestFixture]
    public class T001_Staly : ITest
    {
		/// <summary>
		/// Filled by SetupEmployee. The same object is referenced by the work period and by both
		/// events, so all inputs describe one person.
		/// </summary>
		TaEmployee _employee;

		/// <summary>
		/// Both bounds are set to the same midnight instant, so the scenario covers a single
		/// calendar day. SetupTest widens them by one day on each side.
		/// </summary>
		DateTime _fromDateTime;
		DateTime _toDateTime;

		/// <summary>
		/// Holidays and absences stay empty. The only inputs that drive the calculation are
		/// therefore the calendar day definition and the two events.
		/// </summary>
		List<TaHoliday> _holidays;
		List<TaEvent> _events;
		List<TAAbsence> _absences;
		/// <summary>
		/// Lookup table built by setupAttendanceTypes. Event types are linked to its entries
		/// through matching BeginEventId and BeginEventCode values.
		/// </summary>
		List<TaAttendancePeriod> _attendancetypes;
		/// <summary>
		/// Left as an empty list by SetupEmployee, so no pair definitions reach the engine.
		/// </summary>
		List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// The engine under test. The setter is public, so a caller can swap in another
        /// ICalculationEngine before running the wrappers. Every test calls CalculateWorkResults
        /// before WorkHistory and relies on WorkHistory reflecting that preceding call.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

		/// <summary>
		/// Input handed to CalculateWorkResults. SetupTest replaces it with a newly built object
		/// before every calculation.
		/// </summary>
		public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Only the engine is created here. All scenario data is built later, per test, by
        /// SetupEmployee and SetupTest.
        /// </summary>
        public T001_Staly()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Builds a new TaWorkPeriod from the current field values, so SetupEmployee must have run
        /// first; otherwise the employee and the lists are still null. Example: with both dates at
        /// midnight of the tested day, FromDateTime becomes midnight of the previous day and
        /// ToDateTime midnight of the following day. That is a 48-hour window, and both events
        /// (06:51:30 and 15:20:40) lie well inside it.
        /// </summary>
        void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            
			// Every list field is handed over as it stands, so the period holds whatever
			// SetupEmployee put in those fields at this moment.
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
		/// Performs the same two-step setup the tests perform, for callers that want WorkPeriod
		/// built without running a calculation. The order matters because SetupTest reads what
		/// SetupEmployee writes.
		/// </summary>
		public void InitializaData()
		{
			SetupEmployee();
			SetupTest();
		}


		/// <summary>
		/// Creates the whole scenario: an employee with a one-day calendar, the attendance type
		/// table, an entry event, an exit event, and empty holiday, absence and pair lists. Each
		/// call replaces all previous objects, so a test never sees data left over from an earlier
		/// run.
		/// </summary>
		void SetupEmployee()
		{
			// The time part is midnight. SetupTest's one-day shifts therefore land exactly on day
			// boundaries.
			_fromDateTime = new DateTime(2015, 1, 2, 0, 0, 0);
			_toDateTime = new DateTime(2015, 1, 2, 0, 0, 0);

			// The calendar starts with an empty day list; the single workday definition built
			// below is appended to it afterwards.
			_employee = new TaEmployee
			{
				EmployeeId = 1,
				EmployeeTaid = "002",
				LastName = "Nowak",
				FirstName = "Jan",
				Calendar = new TaCalendar
				{
					CalendarId = 0,
					CalendarName = "Kal001",
					CalendarYear = 2015,
					CalendarDays = new List<TaCalendarWorkDayDef>()
				},
				Groupid = 2,
				EmploymentDate = DateTime.MinValue,
				DismissDate = DateTime.MinValue,
			};

			// Fixed 07:00–15:00 schedule with an 8-hour norm, inside a day window from 05:00 to
			// 17:00. The night window runs from 22:00 to 06:00, across midnight. Breaks,
			// overtimes, shifts and both constraint lists are empty, and both precision flags are
			// off. The schedule times sit on a different day from WorkDayDate and the events. The
			// expected results match their time-of-day parts: 15:00 − 07:00 = 8:00, which equals
			// WorkHoursNorm and the work time the tests assert.
			TaCalendarWorkDayDef calendarWorkDayDef = new TaCalendarWorkDayDef
			{
				WorkDayDate = new DateTime(2015, 1, 2, 0, 0, 0),
				DayDefinitionId = 2140,
				Code="DR7",
				Name="Dzień roboczy 7-15",
				ColorCode = -12490271,
				WorkDayType = TaWorkDayType.WorkDay,
				WorkingTimeType = TaWorkingTimeType.Fixed,
				DayDefBegin = new DateTime(2000, 1, 1, 5, 0, 0),
				DayDefEnd = new DateTime(2000, 1, 1, 17, 0, 0),
				StartWork = new DateTime(2000, 1, 1, 7, 0, 0),
				EndWork = new DateTime(2000, 1, 1, 15, 0, 0),
				TimeForExit = 0,
				LaterExitTime = DateTime.MinValue,
				EarlierEntryTime = DateTime.MinValue,
				OvertimeCalcType = 0,
				WorkHoursNorm = new TimeSpan(8, 0, 0),
				NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
				NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
				NumberOfShifts = 0,
				BegFirstShiftDate = new DateTime(2015, 1, 2, 0, 0, 0),
				BegEndWorkHour = new DateTime(2000, 1, 1, 5, 0, 0),
				BeginWorkPrecisionEnabled = false,
				EndWorkPrecisionEnabled = false,
				BeginWorkPresision = 30,
				EndWorkPrecision = 30,
				BeginWorkMargin = 5,
				EndWorkMargin = 3,
				DelayAfterTime = DateTime.MinValue,
				EarlierExitBeforeTime = DateTime.MinValue,
				SunAndHolidayCountBegin = new DateTime(2015, 1, 2, 5, 0, 0),
				Breaks = new List<TaAttendanceInterval>(),
				Overtimes = new List<TaAttendanceInterval>(),
				Shifts = new List<TaAttendanceInterval>(),
				ListNormativeMinConstraints = new List<TaConstraint>(),
				ListNormativeMaxConstraints = new List<TaConstraint>()
			};

			// Without this entry the employee's calendar has no definition for the tested day.
			_employee.Calendar.CalendarDays.Add(calendarWorkDayDef);

			// Fills _attendancetypes. The event codes used below, 0 for entry and 16 for exit,
			// equal the BeginEventCode of PR and PP in that table.
			setupAttendanceTypes();

			// Only two events are created, both on the tested day, so every figure the tests check
			// comes from this single presence interval.
			_events = new List<TaEvent>();

			// Entry at 06:51:30, which is 8 minutes 30 seconds before StartWork. Its type has
			// EventTypeId 1 and EventCode 0, the same values as the BeginEventId and
			// BeginEventCode of PR.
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
				EventDate = new DateTime(2015, 1, 2, 6, 51, 30),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 1,
					EventCode = 0,
					EventName = "Wejście",
					Predefined = true
				}
			});

			// Exit at 15:20:40, which is 20 minutes 40 seconds after EndWork. EventTypeId 2 and
			// EventCode 16 match the BeginEventId and BeginEventCode of PP. The elapsed time
			// between the two events is 8:29:10. The total-time test expects 8:29, so it passes
			// only if the engine leaves out the remaining 10 seconds.
			_events.Add(new TaEvent
			{
				EventID = 29,
				AnEmployee = _employee,
				EventController =  new TaControlPoint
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
				EventDate = new DateTime(2015, 1, 2, 15, 20, 40),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 2,
					EventCode = 16,
					EventName = "Wyjście",
					Predefined = true
				}
			});

			// With absences and holidays both empty, no day-type entry from the table is tied to
			// the tested day.
			_absences = new List<TAAbsence>();
			_holidays = new List<TaHoliday>();
			
			// Created last. Every field that SetupTest reads is non-null once this method returns.
			_attendanceTypesPairs = new List<TaAttendanceTypesPair>();
		}

        /// <summary>
        /// Builds the attendance type table. Period entries carry the event type id and code that
        /// begin them. Day entries, the absence kinds, use -1 for both, and no event in this
        /// scenario carries -1. ToWorkTime, IsBreak and Holiday vary per entry, and AttendanceType
        /// separates ordinary attendance, overtime and absence kinds. The Code strings are what the
        /// tests pass to GetAttendanceSumCalcTimePeriod.
        /// </summary>
        void setupAttendanceTypes()
        {
            // Rebuilt from scratch on every call, so repeated setups never add duplicate entries.
            _attendancetypes = new List<TaAttendancePeriod>();

            // PR counts toward work time. It is the entry whose calculated sum the work-time
            // attendance test expects to be 8:00.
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

            // PP does not count toward work time. It begins with event code 16, the code carried
            // by the exit event.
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

            // WS counts toward work time but, unlike SN below, is not flagged as a break.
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

            // First entry with IsBreak set. SN still counts toward work time, while PO below does
            // not.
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

            // PO is both a break and excluded from work time; no event here carries its code 19.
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

            // ZP is the only ordinary attendance entry besides PP and PO with ToWorkTime off.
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

            // US2 is flagged as a break and counts toward work time, the same combination as SN.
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

            // US5 has IsBreak off, so only SN, PO and US2 carry the break flag in this table.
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

            // The ids in the list are not ascending (31 and 32 come before 26), so an entry's
            // position does not equal its id.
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

            // N1 to N5 are the overtime kinds. No event in this scenario carries their begin codes
            // 20 to 24, and each of their sums is expected to be zero.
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

            // From here on every entry is a day-long absence kind with PeriodType Day and no begin
            // event.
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

            // NU counts toward work time while NN above does not; neither is flagged as Holiday.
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

            // ONC and every leave kind after it, up to UO, have Holiday set; NN, NU, DE, KR and CH
            // do not.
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

            // UB is the only Day entry that has Holiday set and ToWorkTime off.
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

            // Added last, after ids up to 25, so this table has ids 1 to 33 in mixed order.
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
        /// Work time is expected to be 8:00. The presence from 06:51:30 to 15:20:40 covers the
        /// whole 07:00–15:00 schedule, and the asserted figure equals that schedule span, not the
        /// 8:29 of raw presence.
        /// </summary>
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsWorkTimeOK()
        {
            // Fresh data for each test, so the result does not depend on which tests ran earlier.
            SetupEmployee();
            SetupTest();

            // Runs the calculation for the period just built; the history is read only after this
            // call.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan w = workHistory.GetCalcTimePeriod();
            // The flag is set before the assertion. It therefore holds its value even when
            // Assert.AreEqual throws and ends the test.
            IsWorkTimeOK = (new TimeSpan(8, 0, 0).Equals(w));
            Assert.AreEqual(new TimeSpan(8, 0, 0), w);
        }

        /// <summary>
        /// Total time is expected to be 8:29: 15:20:40 − 06:51:30 = 8:29:10, with the 10 seconds
        /// not counted.
        /// </summary>
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // GetTimePeriod returns the raw presence total here, unlike GetCalcTimePeriod in the
            // work-time test, which is expected to give 8:00.
            TimeSpan w = workHistory.GetTimePeriod();
            IsTotalTimeOK = (new TimeSpan(8, 29, 0).Equals(w));
            Assert.AreEqual(new TimeSpan(8, 29, 0), w);
        }

        /// <summary>
        /// Checks the per-type sum for PR alone. It is expected to match the overall calculated
        /// work time because PR is the only type begun by an event here.
        /// </summary>
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // The argument has to equal a Code in the attendance table; PR is the type begun by
            // the entry event.
            TimeSpan w = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            IsWorkTimeAttendanceOK = (new TimeSpan(8, 0, 0).Equals(w));
            Assert.AreEqual(new TimeSpan(8, 0, 0), w);
        }

        /// <summary>
        /// The night window 22:00–06:00 does not overlap 06:51:30–15:20:40, so zero night time is
        /// expected.
        /// </summary>
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan w = workHistory.GetNightTime();
            IsNightTimeOK = (new TimeSpan(0, 0, 0).Equals(w));
            Assert.AreEqual(new TimeSpan(0, 0, 0), w);    
        }

        /// <summary>
        /// No overtime is expected even though the exit is 20 minutes 40 seconds after EndWork. The
        /// day definition has an empty Overtimes list and OvertimeCalcType 0.
        /// </summary>
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan w = workHistory.GetOvertimesSum();
            IsOvertimeOK = (new TimeSpan(0, 0, 0).Equals(w));
            Assert.AreEqual(new TimeSpan(0, 0, 0), w);    
        }

        /// <summary>
        /// Same scenario as the overall overtime test, looked at through the N1 code alone.
        /// </summary>
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // N1's begin code 20 matches no event, and zero is expected.
            TimeSpan w = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            IsOvertimeN1OK = (new TimeSpan(0, 0, 0).Equals(w));
            Assert.AreEqual(new TimeSpan(0, 0, 0), w);  
        }

        /// <summary>
        /// N2 uses begin code 21, which no event carries.
        /// </summary>
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan w = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            IsOvertimeN2OK = (new TimeSpan(0, 0, 0).Equals(w));
            Assert.AreEqual(new TimeSpan(0, 0, 0), w);  
        }

        /// <summary>
        /// N3 uses begin code 22, which no event carries.
        /// </summary>
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan w = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            IsOvertimeN3OK = (new TimeSpan(0, 0, 0).Equals(w));
            Assert.AreEqual(new TimeSpan(0, 0, 0), w);  
        }

        /// <summary>
        /// N4 uses begin code 23, which no event carries.
        /// </summary>
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan w = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            IsOvertimeN4OK = (new TimeSpan(0, 0, 0).Equals(w));
            Assert.AreEqual(new TimeSpan(0, 0, 0), w);  
        }

        /// <summary>
        /// N5 uses begin code 24, which no event carries; zero is expected as for the other four.
        /// </summary>
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan w = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            IsOvertimeN5OK = (new TimeSpan(0, 0, 0).Equals(w));
            Assert.AreEqual(new TimeSpan(0, 0, 0), w);  
        }

        /// <summary>
        /// Zero is expected: the holidays list is empty and the day is defined as
        /// TaWorkDayType.WorkDay.
        /// </summary>
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan w = workHistory.GetSunAndHolidays();
            IsSunAndholidayOK = (new TimeSpan(0, 0, 0).Equals(w));
            Assert.AreEqual(new TimeSpan(0, 0, 0), w);  
        }

        /// <summary>
        /// The entry at 06:51:30 comes before StartWork 07:00, so no delay is expected.
        /// </summary>
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
			// Uses the same history object the engine filled in the call above.
			TimeSpan w = workHistory.GetDelays();
            IsDelaysOK = (new TimeSpan(0, 0, 0).Equals(w));
            Assert.AreEqual(new TimeSpan(0, 0, 0), w);  
        }

        /// <summary>
        /// The exit at 15:20:40 comes after EndWork 15:00, so no earlier exit is expected.
        /// </summary>
        [Test]
        public void HerbertGerstner2015_01_02_2015_01_02IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan w = workHistory.GetEarlierExits();
            IsEarlierExitsOK = (new TimeSpan(0, 0, 0).Equals(w));
            Assert.AreEqual(new TimeSpan(0, 0, 0), w);  
        }


		/// <summary>
		/// Returns the class name as a fixed string, which stays the same if the class is renamed.
		/// </summary>
		public string TestName { get { return "T001_Staly"; } }

		/// <summary>
		/// Each of these flags is written by exactly one test, just before its assertion, and stays
		/// false until that test has run on this instance.
		/// </summary>
		public bool IsWorkTimeOK { get; set; }

		public bool IsTotalTimeOK { get; set; }

		public bool IsWorkTimeAttendanceOK { get; set; }

		public bool IsNightTimeOK { get; set; }

		public bool IsOvertimeOK { get; set; }

		public bool IsOvertimeN1OK { get; set; }

		public bool IsOvertimeN2OK { get; set; }

		public bool IsOvertimeN3OK { get; set; }

		public bool IsOvertimeN4OK { get; set; }

		public bool IsOvertimeN5OK { get; set; }

		public bool IsSunAndholidayOK { get; set; }

		public bool IsDelaysOK { get; set; }

		public bool IsEarlierExitsOK { get; set; }

		/// <summary>
		/// Each wrapper below runs one test under a shorter name. A failing check still ends with
		/// the NUnit assertion exception, and by then the matching flag already holds false.
		/// </summary>
		public void WorkTimeOK()
		{
			HerbertGerstner2015_01_02_2015_01_02IsWorkTimeOK();
		}

		/// <summary>
		/// Runs the total-time test and sets IsTotalTimeOK.
		/// </summary>
		public void TotalTimeOK()
		{
			HerbertGerstner2015_01_02_2015_01_02IsTotalTimeOK();
		}

		public void WorkTimeAttendanceOK()
		{
			HerbertGerstner2015_01_02_2015_01_02IsWorkTimeAttendanceOK();
		}

		public void NightTimeOK()
		{
			HerbertGerstner2015_01_02_2015_01_02IsNightTimeOK();
		}

		/// <summary>
		/// Runs the overall overtime test and sets IsOvertimeOK.
		/// </summary>
		public void OvertimeOK()
		{
			HerbertGerstner2015_01_02_2015_01_02IsOvertimeOK();
		}

		public void OvertimeN1OK()
		{
			HerbertGerstner2015_01_02_2015_01_02IsOvertimeN1OK();
		}

		public void OvertimeN2OK()
		{
			HerbertGerstner2015_01_02_2015_01_02IsOvertimeN2OK();
		}

		public void OvertimeN3OK()
		{
			HerbertGerstner2015_01_02_2015_01_02IsOvertimeN3OK();
		}

		public void OvertimeN4OK()
		{
			HerbertGerstner2015_01_02_2015_01_02IsOvertimeN4OK();
		}

		public void OvertimeN5OK()
		{
			HerbertGerstner2015_01_02_2015_01_02IsOvertimeN5OK();
		}

		/// <summary>
		/// Runs the Sunday and holiday test and sets IsSunAndholidayOK.
		/// </summary>
		public void SunAndholidayOK()
		{
			HerbertGerstner2015_01_02_2015_01_02IsSunAndholidayOK();
		}

		public void DelaysOK()
		{
			HerbertGerstner2015_01_02_2015_01_02IsDelaysOK();
		}

		/// <summary>
		/// Last wrapper. It pairs with IsEarlierExitsOK, like every other wrapper pairs with the
		/// flag of the same name.
		/// </summary>
		public void EarlierExitsOK()
		{
			HerbertGerstner2015_01_02_2015_01_02IsEarlierExitsOK();
		}
	}
}
