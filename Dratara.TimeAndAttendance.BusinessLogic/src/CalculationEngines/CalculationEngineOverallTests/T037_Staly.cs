/*
 * Runs the time-and-attendance calculation engine on one scheduled workday and checks the totals
 * it produces. SetupEmployee builds all the input: an employee whose calendar holds a single fixed
 * 6:00–14:00 day with an 8-hour norm, a catalog of attendance types, and three badge events. It
 * also creates empty absence, holiday and pair lists. SetupTest then wraps that input in a
 * TaWorkPeriod that spans one day either side of the scheduled day. Each test rebuilds the input
 * in that order, passes the period to CalculateWorkResults, and reads one figure from WorkHistory:
 * work time, total time, night time, overtime, Sunday/holiday time, delays or earlier exits.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
	/// <summary>
	/// NUnit by default reuses one instance of this fixture for all of its tests, so the engine
	/// built in the constructor is shared between them, while every test rebuilds its own input
	/// data before calculating.
	/// </summary>
	[TestFixture]
	public class T037_Staly
	{
		/// <summary>
		/// Created once in the constructor and never replaced; each test calls CalculateWorkResults
		/// and then WorkHistory on this same object.
		/// </summary>
		public ICalculationEngine CalculationEngine { get; set; }
		/// <summary>
		/// Rebuilt by SetupTest on every call, so a test never sees a period that an earlier test
		/// built.
		/// </summary>
		public TaWorkPeriod WorkPeriod { get; set; }

		/// <summary>
		/// Filled in by SetupEmployee and placed both in the work period and on every event as
		/// AnEmployee, so the events and the period refer to the same employee object.
		/// </summary>
		private TaEmployee _employee;

		/// <summary>
		/// Start and end of the scheduled range. Both are set to midnight of the same day, and
		/// SetupTest widens them by a day on each side before handing them to the engine.
		/// </summary>
		private DateTime _fromDateTime;
		private DateTime _toDateTime;

		/// <summary>
		/// Holidays, absences and attendance-type pairs are all left as empty lists, so the result
		/// depends only on the calendar day, the attendance types and the events.
		/// </summary>
		private List<TaHoliday> _holidays;

		/// <summary>
		/// Badge events for the day. They are added out of time order: the entry, then a deleted
		/// exit at 14:21:20, then the exit at 12:23.
		/// </summary>
		private List<TaEvent> _events;

		private List<TAAbsence> _absences;

		/// <summary>
		/// Catalog of attendance types. The engine receives it through WorkPeriod.AttendanceTypes,
		/// and period types are linked to events through their BeginEventId and BeginEventCode.
		/// </summary>
		private List<TaAttendancePeriod> _attendancetypes;

		/// <summary>
		/// Passed to the engine as AttendanceTypesPairs. It is always empty in this fixture.
		/// </summary>
		private List<TaAttendanceTypesPair> _attendanceTypesPairs;

		/// <summary>
		/// Only the engine is created here. All input data is built later by SetupEmployee, which
		/// must run before SetupTest.
		/// </summary>
		public T037_Staly()
		{
			CalculationEngine = new RmDrataraTaCalculationEngine();
		}


		/// <summary>
		/// Reads the fields that SetupEmployee fills. If it runs first, the lists are null and
		/// _fromDateTime is DateTime.MinValue, whose AddDays(-1) throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private void SetupTest()
		{
			if (WorkPeriod != null)
			{
				WorkPeriod = null;
			}

			// The window runs from the day before to the day after the scheduled date, so the
			// calculated period covers the whole scheduled day plus a margin on each side. For
			// example, a range from midnight on day D to midnight on day D becomes D−1 to D+1.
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
		/// Runs the same two setup steps in the same order as each test's arrange section: the
		/// employee and lists first, then the work period built from them.
		/// </summary>
		public void InitializaData()
		{
			SetupEmployee();
			SetupTest();
		}

		/// <summary>
		/// Replaces _attendancetypes with a new list on each call, so repeated setups do not
		/// accumulate duplicate entries. Period-type entries carry the event type id and code that
		/// begin them. Day-type entries use -1 for both, since no badge event starts them.
		/// </summary>
		private void setupAttendanceTypes()
		{
            #region AttendanceTypes

            // Ids are not added in ascending order: 31 and 32 come after 13, then 26–30, then
            // 14–25, then 33. Nothing in this setup sorts the list.
            _attendancetypes = new List<TaAttendancePeriod>();

            // Ordinary work. BeginEventId 1 and BeginEventCode 0 match the event type of the
            // 5:54:20 entry, and its "PR" code is the one the work-time-per-attendance test sums.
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
                AttendanceType = AdditionalsType.Attendace,
            });

            // Time outside work, begun by event code 16. ToWorkTime is false, so it is marked as
            // not counting toward work time, unlike PR.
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
                AttendanceType = AdditionalsType.Attendace,
            });

            // Business exit. It is begun by event type 3 with code 17, the same type as the 12:23
            // event, and is marked ToWorkTime true.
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
                AttendanceType = AdditionalsType.Attendace,
            });

            // Break with ToWorkTime true: it is flagged IsBreak yet still marked as counting
            // toward work time.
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
                AttendanceType = AdditionalsType.Attendace,
            });

            // Break with ToWorkTime false, the opposite setting to the break above. No event in
            // this test uses code 19.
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
                AttendanceType = AdditionalsType.Attendace,
            });

            // Begun by event id 11 and code 25, so here the event id and the attendance id differ
            // (6 versus 11).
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
                AttendanceType = AdditionalsType.Attendace,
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
                AttendanceType = AdditionalsType.Attendace,
            });

            // Begun by event type 18 with code 150, which matches the exit event at 14:21:20. That
            // event is marked deleted.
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
                AttendanceType = AdditionalsType.Attendace,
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
                AttendanceType = AdditionalsType.Attendace,
            });

            // Another break type (IsBreak true) that still counts toward work time. It is begun by
            // event type 14 with code 102.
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
                AttendanceType = AdditionalsType.Attendace,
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
                AttendanceType = AdditionalsType.Attendace,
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
                PredefinedCode	= "US4",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType = AdditionalsType.Attendace,
            });

            // The name ends with a trailing space and IsBreak is false, unlike the other
            // break-flagged user types.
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
                AttendanceType = AdditionalsType.Attendace,

            });

            // Ids 31 and 32 sit between 13 and 26 in list order. The event ids 22 and 23 and codes
            // 36 and 37 do not follow the 101–105 user-type sequence.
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
                AttendanceType = AdditionalsType.Attendace,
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
                AttendanceType = AdditionalsType.Attendace,
            });

            // First of the overtime types (AttendanceType Overtime). The N1–N5 tests each sum one
            // of these codes, and all of them are expected to total zero for this day.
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
                AttendanceType = AdditionalsType.Overtime,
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
                AttendanceType = AdditionalsType.Overtime,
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
                AttendanceType = AdditionalsType.Overtime,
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
                AttendanceType = AdditionalsType.Overtime,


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
                AttendanceType = AdditionalsType.Overtime,
            });

            // Day-type absence marked ToWorkTime false. BeginEventId and BeginEventCode of -1 mean
            // no badge event is linked to it.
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
                AttendanceType = AdditionalsType.Absence,
            });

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
                AttendanceType = AdditionalsType.Absence,
            });

            // Day-type absence that counts toward work time (ToWorkTime true) but has Holiday
            // false.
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
                AttendanceType = AdditionalsType.Absence,
            });

            // The first absence with Holiday true. All the leave types that follow also set it,
            // and of those only UB sets ToWorkTime false.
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
                AttendanceType = AdditionalsType.Absence,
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
                AttendanceType = AdditionalsType.Absence,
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
                AttendanceType = AdditionalsType.Absence,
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
                AttendanceType = AdditionalsType.Absence,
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
                AttendanceType = AdditionalsType.Absence,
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
                AttendanceType = AdditionalsType.Absence,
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
                AttendanceType = AdditionalsType.Absence,
            });

            // Unpaid leave: Holiday true but ToWorkTime false. It is the only absence besides NN
            // that does not count toward work time.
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
                AttendanceType = AdditionalsType.Absence,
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
                AttendanceType = AdditionalsType.Absence,
            });

            // Id 33 is added last, after the run of leave types 19–25. It counts toward work time
            // and has Holiday false.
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
                AttendanceType = AdditionalsType.Absence,
            });
            #endregion
        }

		/// <summary>
		/// Builds every input except the work period: the date range, the employee and calendar,
		/// the attendance types, the events and the empty lists. Each test calls it before
		/// SetupTest, so every field is rebuilt from scratch.
		/// </summary>
		private void SetupEmployee()
		{
			// From and to are the same midnight. SetupTest's ±1 day widening is what gives the
			// work period a non-zero length.
			_fromDateTime = new DateTime(2015,1,14,0,0,0);
			_toDateTime = new DateTime(2015,1,14,0,0,0);

			// The calendar starts with an empty CalendarDays list. The single workday is added
			// below, after the day definition is built.
			_employee = new TaEmployee
			{
				EmployeeId = 15,
				EmployeeTaid = "100",
				LastName = "Przykładowy",
				FirstName = "Adam",
				Calendar = new TaCalendar() 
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
            #region
            // Time-of-day fields such as StartWork, EndWork and the night range sit on a fixed
            // placeholder date, so only their hour and minute vary. WorkDayDate, BegFirstShiftDate
            // and SunAndHolidayCountBegin carry the real test date. The night range 22:00–6:00
            // wraps past midnight, and the 8-hour norm equals the 6:00–14:00 StartWork–EndWork
            // span. The precision flags are off while precision and margin values are still set.
            var wd = new TaCalendarWorkDayDef()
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
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };
            #endregion
            // Puts the day definition into the calendar. The calendar then holds exactly one day,
            // the scheduled one.
            _employee.Calendar.CalendarDays.Add(wd);
            
			// The attendance types are built after the employee, and the event list below is
			// created after them.
			setupAttendanceTypes();


            // A new list on each call, so events from an earlier test do not pile up across the
            // shared fixture instance.
            _events = new List<TaEvent>();
            // Entry at 5:54:20, before the 6:00 StartWork. Its event type 1 with code 0 matches
            // the PR attendance type.
            _events.Add(new TaEvent
            {
                EventID = 225,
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
                    IpPort = 0,
                },
                EventDate = new DateTime(2015, 1, 14, 5, 54, 20),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                }
             });

            // Exit of type 18 with code 150 at 14:21:20, flagged IsDeleted. None of the expected
            // sums reach past 12:23, so this event adds no time to them.
            _events.Add(new TaEvent
            {
                EventID = 246,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 2,
                    Name = "Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2015, 1, 14, 14, 21, 20),
                IsDeleted = true,
                TaType = new TaEventType
                {
                    EventTypeId = 18,
                    EventCode = 150,
                    EventName = "Wyjście służbowe z automatycznym zamknięciem",
                    Predefined = true,
                }
            });

            // Business exit at 12:23, type 3 with code 17, matching the WS attendance type. Work
            // time measured from 6:00 to this point is 6:23, the value the work-time tests expect.
            _events.Add(new TaEvent
            {
                EventID = 689,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 2,
                    Name = "Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0,
                },
                EventDate = new DateTime(2015, 1, 14, 12, 23, 00),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 3,
                    EventCode = 17,
                    EventName = "Wyjście służbowe",
                    Predefined = true,
                }
            });

            // Absences, holidays and pairs are left empty but not null, so the engine gets empty
            // collections for them.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
		}

		#region Tests

		/// <summary>
		/// The expected 6:23 equals 12:23 minus the 6:00 StartWork. Work time therefore starts at
		/// the scheduled start, not at the 5:54:20 entry.
		/// </summary>
		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsWorkTimeOK()
		{
			// arrange
			SetupEmployee();
			SetupTest();

			// act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Reads the calculated work time from the history produced by the CalculateWorkResults
            // call just above on the freshly built period.
            TimeSpan calcTimeSum = workHistory.GetCalcTimePeriod();

			// assert
			Assert.AreEqual(new TimeSpan(6, 23, 0), calcTimeSum);
		}

		/// <summary>
		/// The expected 6:29 is six minutes more than the work time. The raw span from 5:54:20 to
		/// 12:23 is 6:28:40, 20 seconds short of the asserted value.
		/// </summary>
		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsTotalTimeOK()
		{
			// arrange
			SetupEmployee();
			SetupTest();

			// act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // GetTimePeriod is the total counterpart of GetCalcTimePeriod used in the work-time
            // test. The two differ here by the early-entry minutes.
            TimeSpan totalSum = workHistory.GetTimePeriod();

			// assert
			Assert.AreEqual(new TimeSpan(6, 29, 0), totalSum);
		}

		/// <summary>
		/// All calculated work time on this day is expected under the PR code. The asserted 6:23
		/// equals the overall calculated work time.
		/// </summary>
		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsWorkTimeAttendanceOK()
		{
			// arrange
			SetupEmployee();
			SetupTest();

			// act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			// Sums calculated time for one attendance code. The same call with N1–N5 gives the
			// overtime figures below.
			TimeSpan sum = workHistory.GetAttendanceSumCalcTimePeriod("PR");

			// assert
			Assert.AreEqual(new TimeSpan(6, 23, 0), sum);
		}

		/// <summary>
		/// Zero is expected even though the 5:54:20 entry falls before the 6:00 end of the
		/// 22:00–6:00 night range. This agrees with work time being counted from 6:00.
		/// </summary>
		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsNightTimeOK()
		{
			// arrange
			SetupEmployee();
			SetupTest();

			// act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			TimeSpan sum = workHistory.GetNightTime();

			// assert
			Assert.AreEqual(new TimeSpan(0, 0, 0), sum);
		}

		/// <summary>
		/// Zero overtime is expected: the 6:23 of work is below the 8-hour WorkHoursNorm, so there
		/// is no time beyond the norm.
		/// </summary>
		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsOvertimeOK()
		{
			// arrange
			SetupEmployee();
			SetupTest();

			// act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			// Combined overtime across types. Each of the per-code tests below checks one overtime
			// code separately.
			TimeSpan sum = workHistory.GetOvertimesSum();

			// assert
			Assert.AreEqual(new TimeSpan(0, 0, 0), sum);
		}

		/// <summary>
		/// Checks the N1 overtime code on its own. It must be zero, consistent with the zero
		/// combined overtime.
		/// </summary>
		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN1OK()
		{
			// arrange
			SetupEmployee();
			SetupTest();

			// act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			TimeSpan sum = workHistory.GetAttendanceSumCalcTimePeriod("N1");

			// assert
			Assert.AreEqual(new TimeSpan(0, 0, 0), sum);
		}

		/// <summary>
		/// Same check for the N2 overtime code.
		/// </summary>
		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN2OK()
		{
			// arrange
			SetupEmployee();
			SetupTest();

			// act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			TimeSpan sum = workHistory.GetAttendanceSumCalcTimePeriod("N2");

			// assert
			Assert.AreEqual(new TimeSpan(0, 0, 0), sum);
		}

		/// <summary>
		/// Same check for the N3 overtime code.
		/// </summary>
		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN3OK()
		{
			// arrange
			SetupEmployee();
			SetupTest();

			// act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			TimeSpan sum = workHistory.GetAttendanceSumCalcTimePeriod("N3");

			// assert
			Assert.AreEqual(new TimeSpan(0, 0, 0), sum);
		}

		/// <summary>
		/// Same check for the N4 overtime code.
		/// </summary>
		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN4OK()
		{
			// arrange
			SetupEmployee();
			SetupTest();

			// act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			TimeSpan sum = workHistory.GetAttendanceSumCalcTimePeriod("N4");

			// assert
			Assert.AreEqual(new TimeSpan(0, 0, 0), sum);
		}

		/// <summary>
		/// Same check for the N5 overtime code, the last of the five overtime types.
		/// </summary>
		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN5OK()
		{
			// arrange
			SetupEmployee();
			SetupTest();

			// act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			TimeSpan sum = workHistory.GetAttendanceSumCalcTimePeriod("N5");

			// assert
			Assert.AreEqual(new TimeSpan(0, 0, 0), sum);
		}

		/// <summary>
		/// The holiday list is empty and the day is a WorkDay in the calendar, so zero
		/// Sunday/holiday time is expected despite SunAndHolidayCountBegin being set.
		/// </summary>
		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsSunAndholidayOK()
		{
			// arrange
			SetupEmployee();
			SetupTest();

			// act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			// Reads the Sunday/holiday figure from the history produced by this test's run of the
			// engine.
			TimeSpan sum = workHistory.GetSunAndHolidays();

			// assert
			Assert.AreEqual(new TimeSpan(0, 0, 0), sum);
		}

		/// <summary>
		/// No delay is expected because the 5:54:20 entry comes before the 6:00 StartWork.
		/// </summary>
		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsDelaysOK()
		{
			// arrange
			SetupEmployee();
			SetupTest();

			// act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			// Reads the delay total. A later entry than the scheduled start would be the case that
			// makes it non-zero.
			TimeSpan sum = workHistory.GetDelays();

			// assert
			Assert.AreEqual(new TimeSpan(0, 0, 0), sum);
		}

		/// <summary>
		/// Zero earlier exits are expected even though the last counted exit, at 12:23, is before
		/// the 14:00 EndWork. That exit is a business exit whose attendance type is marked
		/// ToWorkTime.
		/// </summary>
		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsEarlierExitsOK()
		{
			// arrange
			SetupEmployee();
			SetupTest();

			// act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			// Reads the earlier-exit total from the history produced by this test's run of the
			// engine.
			TimeSpan sum = workHistory.GetEarlierExits();

			// assert
			Assert.AreEqual(new TimeSpan(0, 0, 0), sum);
		}

		#endregion

	}
}
