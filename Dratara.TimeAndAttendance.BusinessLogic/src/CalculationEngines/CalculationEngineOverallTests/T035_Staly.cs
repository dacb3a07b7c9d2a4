/*
 * An NUnit fixture that runs one employee's single fixed-shift day, 2015-01-14 with a 06:00–14:00
 * shift, through the calculation engine and checks the totals it produces. SetupEmployee fills the
 * private fields with the employee and its calendar day, the attendance-type catalogue and two
 * clock events. SetupTest then wraps those fields into WorkPeriod, so the two must run in that
 * order. Each test rebuilds all state the same way, calls CalculateWorkResults, then reads one
 * figure from WorkHistory(). The two events, an entry at 05:54:20 and an exit with event code 150
 * at 14:21:20, are exactly 8 h 27 min apart, which is the figure every time total expects.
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
	/// NUnit by default creates one instance of a fixture for all its tests, so the engine and the
	/// fields below are shared between tests. Each test therefore resets the fields itself by
	/// calling SetupEmployee and SetupTest before it calculates.
	/// </summary>
	[TestFixture]
	public class T035_Staly
	{
		/// <summary>
		/// The engine under test is held through its interface, so any ICalculationEngine can be
		/// assigned here. Its results are read back through WorkHistory() after
		/// CalculateWorkResults has run.
		/// </summary>
		public ICalculationEngine CalculationEngine { get; set; }

		/// <summary>
		/// This is the input handed to the engine, and SetupTest replaces it with a new object on
		/// every test.
		/// </summary>
		public TaWorkPeriod WorkPeriod { get; set; }
		/// <summary>
		/// SetupEmployee fills the fields from here down, and SetupTest only reads them. Until
		/// SetupEmployee runs they stay null or at their default values.
		/// </summary>
		private TaEmployee _employee;
		private DateTime _fromDateTime;
		private DateTime _toDateTime;
		private List<TaHoliday> _holidays;
		private List<TaEvent> _events;
		private List<TAAbsence> _absences;
		/// <summary>
		/// setupAttendanceTypes builds this catalogue, and SetupEmployee calls it.
		/// </summary>
		private List<TaAttendancePeriod> _attendancetypes;
		/// <summary>
		/// SetupEmployee leaves this list empty.
		/// </summary>
		private List<TaAttendanceTypesPair> _attendanceTypesPairs;
		public T035_Staly()
		{
			// The engine is made once per fixture instance and reused by every test, each of which
			// passes it a freshly built WorkPeriod.
			CalculationEngine = new RmDrataraTaCalculationEngine();
		}

		/// <summary>
		/// Copies the fields into a new TaWorkPeriod whose range is widened by one day on each
		/// side. Here both ends are midnight of the 14th, so the range becomes 2015-01-13 00:00 to
		/// 2015-01-15 00:00. If this runs before SetupEmployee, _fromDateTime is still
		/// DateTime.MinValue and AddDays(-1) throws ArgumentOutOfRangeException.
		/// </summary>
		private void SetupTest()
		{
			if (WorkPeriod != null)
				WorkPeriod = null;

			// The lists are reference types, so the period holds the same list objects as the
			// fields rather than copies of them.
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
		/// Runs the same SetupEmployee-then-SetupTest pair that each test calls inline.
		/// </summary>
		public void InitializaData()
		{
			SetupEmployee();
			SetupTest();
		}

		/// <summary>
		/// Fills _attendancetypes with 33 types, not in id order. Period types carry BeginEventId
		/// and BeginEventCode values that equal the EventTypeId and EventCode of an event type: the
		/// entry event (1, 0) matches PR and the code-150 event (18, 150) matches WSZ. Day types
		/// hold -1 in both fields. AttendanceType splits the catalogue into attendance, overtime
		/// and absence entries, and the tests query sums by the Code strings PR and N1 to N5.
		/// </summary>
		private void setupAttendanceTypes()
		{
			// A new list is created on each call, so running setup again does not stack duplicate
			// types.
			_attendancetypes = new List<TaAttendancePeriod>();
			// PR carries the same (1, 0) pair as the entry event, and the attendance-sum test
			// expects the whole 8:27 under this Code.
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
			// SN and PO are both breaks but differ in ToWorkTime: SN has it true and PO has it
			// false.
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
			// WSZ carries the same (18, 150) pair as the exit event and has ToWorkTime true, yet
			// the tests expect no counted time beyond the 8:27 that ends at that event.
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
			// US2 is the only user-defined type flagged IsBreak.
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
			// Ids 31 and 32 are added before ids 26 to 30, so the list order does not follow the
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
			// N1 to N5 (ids 26 to 30) are the only Overtime entries, and the test for each Code
			// expects zero.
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
			// From here to the end every entry is a Day-period absence with -1 in both begin-event
			// fields. Among them only NN and UB have ToWorkTime false.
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
			// ONC, UW, UWZ, UM, UT, UWY, UB and UO are the absences with Holiday set to true.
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
			// CH, id 33, is appended last, after the absences numbered 14 to 25.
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
		/// Builds the whole scenario: the range, an employee whose calendar holds one day, the
		/// attendance-type catalogue, two events, and empty absence, holiday and pair lists. Every
		/// collection is a new object, so each call discards whatever an earlier test left behind.
		/// </summary>
		private void SetupEmployee()
		{
			// Both ends are the same instant, midnight of 2015-01-14, which makes this a one-day
			// scenario; SetupTest adds the one-day margins.
			_fromDateTime = new DateTime(2015, 1, 14, 0, 0, 0);
			_toDateTime = new DateTime(2015, 1, 14, 0, 0, 0);
			// CalendarDays starts empty and receives the single day definition built below, and
			// CalendarYear 2015 matches that day's year.
			_employee = new TaEmployee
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
			// A fixed-time workday: an 06:00–14:00 shift with an 8-hour norm, inside a 04:00–18:00
			// day window that also allows entry from 05:00 and exit until 18:00. The time-of-day
			// fields carry the date 2000-01-01, while WorkDayDate, BegFirstShiftDate and
			// SunAndHolidayCountBegin use 2015-01-14. The break, overtime, shift and constraint
			// lists are all empty.
			var dayDef = new TaCalendarWorkDayDef()
			{
				WorkDayDate = new DateTime(2015, 01, 14, 0, 0, 0),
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
				LaterExitTime = new DateTime(2000, 1, 1, 18, 0, 0),
				EarlierEntryTime = new DateTime(2000, 1, 1, 5, 0, 0),
				OvertimeCalcType = 0,
				WorkHoursNorm = new TimeSpan(8, 0, 0),
				NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
				NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
				NumberOfShifts = 0,
				BegFirstShiftDate = new DateTime(2015, 01, 14, 0, 0, 0),
				BegEndWorkHour = new DateTime(2000, 1, 1, 4, 0, 0),
				BeginWorkPrecisionEnabled = false,
				EndWorkPrecisionEnabled = false,
				BeginWorkPresision = 30,
				EndWorkPrecision = 15,
				BeginWorkMargin = 5,
				EndWorkMargin = 3,
				DelayAfterTime = DateTime.MinValue,
				EarlierExitBeforeTime = DateTime.MinValue,
				SunAndHolidayCountBegin = new DateTime(2015, 01, 14, 5, 0, 0),
				Breaks = new List<TaAttendanceInterval>(),
				Overtimes = new List<TaAttendanceInterval>(),
				Shifts = new List<TaAttendanceInterval>(),
				ListNormativeMinConstraints = new List<TaConstraint>(),
				ListNormativeMaxConstraints = new List<TaConstraint>()
			};
			// Both precision flags are false. The expected 8:27 is the exact span between the two
			// events, not a multiple of the 30-minute BeginWorkPresision or the 15-minute
			// EndWorkPrecision.
			_employee.Calendar.CalendarDays.Add(dayDef);
			// Called here so the catalogue is rebuilt together with the employee, before SetupTest
			// reads _attendancetypes.
			setupAttendanceTypes();
			// Two events for the same employee, an entry followed by an exit, added in time order.
			_events = new List<TaEvent>();
			// The entry at 05:54:20 has event type (1, 0), the same pair PR carries. It is 5 min
			// 40 s before StartWork 06:00 and after EarlierEntryTime 05:00.
			_events.Add(new TaEvent
			{
				// W
				EventID = 225,
				AnEmployee = _employee,
				EventController =
					new TaControlPoint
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
				EventDate = new DateTime(2015, 1, 14, 5, 54, 20),
				IsDeleted = false,
				TaType =
					new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true }
			});
			// The exit at 14:21:20 has event type (18, 150), the same pair WSZ carries. It is 21
			// min 20 s after EndWork 14:00 and before LaterExitTime 18:00, and 8 h 27 min after
			// the entry.
			_events.Add(new TaEvent
			{
				// WSZ
				EventID = 246,
				AnEmployee = _employee,
				EventController =
					new TaControlPoint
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
				EventDate = new DateTime(2015, 1, 14, 14, 21, 20),
				IsDeleted = false,
				TaType =
					new TaEventType
					{
						EventTypeId = 18,
						EventCode = 150,
						EventName = "Wyjście służbowe z automatycznym zamknięciem",
						Predefined = true
					}
			});

			// There are no absences, holidays or type pairs, so the only inputs besides the
			// calendar day are the two events.
			_absences = new List<TAAbsence>();
			_holidays = new List<TaHoliday>();

			_attendanceTypesPairs = new List<TaAttendanceTypesPair>();
		}

		/// <summary>
		/// GetCalcTimePeriod is expected to be 8:27. Since 05:54:20 to 14:21:20 is 8 h 27 min 0 s,
		/// the expectation means no time is cut at the 06:00 StartWork or the 14:00 EndWork.
		/// </summary>
		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsWorkTimeOK()
		{
			SetupEmployee();
			// SetupTest must follow SetupEmployee because it reads the fields that SetupEmployee
			// fills.
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			// WorkHistory() is read only after CalculateWorkResults has run on the period, the
			// same order every test uses.
			var history = CalculationEngine.WorkHistory();
			var isWorkTime = history.GetCalcTimePeriod();
			Assert.AreEqual(new TimeSpan(8, 27, 0), isWorkTime);
		}

		/// <summary>
		/// GetTimePeriod expects the same 8:27 as the calculated time, so in this scenario the raw
		/// and calculated totals agree.
		/// </summary>
		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsTotalTimeOK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var history = CalculationEngine.WorkHistory();
			var isWorkTime = history.GetTimePeriod();
			Assert.AreEqual(new TimeSpan(8, 27, 0), isWorkTime);
		}

		/// <summary>
		/// The sum for Code "PR", the type matching the entry event, is expected to hold the full
		/// 8:27.
		/// </summary>
		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsWorkTimeAttendanceOK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var history = CalculationEngine.WorkHistory();
			var isWorkTime = history.GetAttendanceSumCalcTimePeriod("PR");
			Assert.AreEqual(new TimeSpan(8, 27, 0), isWorkTime);
		}

		/// <summary>
		/// NightTimeBegin 22:00 and NightTimeEnd 06:00 wrap past midnight. Of the span between the
		/// events, only 05:54:20 to 06:00, which is 5 min 40 s, falls in that window, while the
		/// test expects 0:06:00.
		/// </summary>
		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsNightTimeOK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var history = CalculationEngine.WorkHistory();
			var isNightTime = history.GetNightTime();
			Assert.AreEqual(new TimeSpan(0, 6, 0), isNightTime);
		}

		/// <summary>
		/// Zero overtime is expected even though 8:27 exceeds the 8-hour WorkHoursNorm by 27
		/// minutes. The day's Overtimes list is empty and OvertimeCalcType is 0.
		/// </summary>
		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsOvertimeOK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var history = CalculationEngine.WorkHistory();
			var overtime = history.GetOvertimesSum();
			Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);
		}

		/// <summary>
		/// This test and the next four check the overtime Codes N1 to N5 one by one, each expected
		/// at zero, in line with the zero total above.
		/// </summary>
		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN1OK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var history = CalculationEngine.WorkHistory();
			var overtime = history.GetAttendanceSumCalcTimePeriod("N1");
			Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);
		}

		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN2OK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var history = CalculationEngine.WorkHistory();
			var overtime = history.GetAttendanceSumCalcTimePeriod("N2");
			Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);
		}

		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN3OK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var history = CalculationEngine.WorkHistory();
			var overtime = history.GetAttendanceSumCalcTimePeriod("N3");
			Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);
		}

		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN4OK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var history = CalculationEngine.WorkHistory();
			var overtime = history.GetAttendanceSumCalcTimePeriod("N4");
			Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);
		}

		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN5OK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var history = CalculationEngine.WorkHistory();
			var overtime = history.GetAttendanceSumCalcTimePeriod("N5");
			Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);
		}

		/// <summary>
		/// Zero is expected here: the holiday list is empty, the day is a WorkDay, and
		/// SunAndHolidayCountBegin (05:00 on the 14th) comes before the entry.
		/// </summary>
		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsSunAndholidayOK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var history = CalculationEngine.WorkHistory();
			var sunAndholiday = history.GetSunAndHolidays();
			Assert.AreEqual(new TimeSpan(0, 0, 0), sunAndholiday);
		}

		/// <summary>
		/// Zero delay is expected because the entry at 05:54:20 comes before StartWork 06:00;
		/// DelayAfterTime is DateTime.MinValue.
		/// </summary>
		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsDelaysOK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var history = CalculationEngine.WorkHistory();
			var delays = history.GetDelays();
			Assert.AreEqual(new TimeSpan(0, 0, 0), delays);
		}

		/// <summary>
		/// Zero earlier exits are expected because the exit at 14:21:20 comes after EndWork 14:00;
		/// EarlierExitBeforeTime is DateTime.MinValue.
		/// </summary>
		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsEarlierExitsOK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var history = CalculationEngine.WorkHistory();
			var earlierExits = history.GetEarlierExits();
			Assert.AreEqual(new TimeSpan(0, 0, 0), earlierExits);
		}
	}
}
