/*
 * Runs one night shift through the calculation engine and checks each total it reports: calculated
 * and raw time, PR time, night time, overtime, Sunday hours, delays and early exits. SetupEmployee
 * fills the fixture's fields with a one-day fixed calendar, the attendance type catalog and three
 * punches. SetupTest then wraps those fields in a TaWorkPeriod, so it must run second. Every test
 * rebuilds that data, calls CalculateWorkResults on the shared engine, reads the outcome through
 * WorkHistory and compares a single TimeSpan.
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
	/// All tests feed the same shift against a fixed 18:00–06:00 day with a 12 h norm. It has an
	/// entry at 17:58:20 on 10 January, a mid-shift exit marked deleted, and a closing punch at
	/// 07:01 on 11 January.
	/// </summary>
	[TestFixture]
	public class T067_Stały
	{
		/// <summary>
		/// Built in SetupEmployee. The work period and every event's AnEmployee point to this same
		/// object.
		/// </summary>
		private TaEmployee _employee;
		/// <summary>
		/// Holds midnight of 10 January, the shift's calendar day; SetupTest moves it one day
		/// earlier for the period start.
		/// </summary>
		private DateTime _fromDateTime;
		/// <summary>
		/// Holds midnight of 11 January, the day the shift ends; SetupTest moves it one day later
		/// for the period end.
		/// </summary>
		private DateTime _toDateTime;
		/// <summary>
		/// Set to an empty list in SetupEmployee, so no holiday is declared for either date.
		/// </summary>
		private List<TaHoliday> _holidays;
		/// <summary>
		/// Punches in time order. Each event's EventTypeId and EventCode equal the BeginEventId and
		/// BeginEventCode of one entry in _attendancetypes: 1/0 for PR, 2/16 for PP and 18/150 for
		/// WSZ.
		/// </summary>
		private List<TaEvent> _events;
		/// <summary>
		/// Set to an empty list in SetupEmployee, so no absence is booked for the period.
		/// </summary>
		private List<TAAbsence> _absences;
		/// <summary>
		/// The catalog the work period carries, filled by setupAttendanceTypes, which SetupEmployee
		/// calls.
		/// </summary>
		private List<TaAttendancePeriod> _attendancetypes;
		/// <summary>
		/// Set to an empty list in SetupEmployee, so no pairs are configured.
		/// </summary>
		private List<TaAttendanceTypesPair> _attendanceTypesPairs;

		/// <summary>
		/// Created once in the constructor, so all tests run by one fixture instance share this
		/// engine object. Each test recalculates before reading WorkHistory.
		/// </summary>
		public ICalculationEngine CalculationEngine { get; set; }

		/// <summary>
		/// Null until SetupTest runs, then replaced by a fresh period on each call.
		/// </summary>
		public TaWorkPeriod WorkPeriod { get; set; }

		/// <summary>
		/// Binds the fixture to one concrete engine; the tests reach it only through the
		/// ICalculationEngine members.
		/// </summary>
		public T067_Stały()
		{
			CalculationEngine = new RmDrataraTaCalculationEngine();
		}

		/// <summary>
		/// Builds the input for CalculateWorkResults from the fields SetupEmployee filled. If
		/// SetupEmployee has not run yet, the period carries null lists and a null employee.
		/// </summary>
		private void SetupTest()
		{
			if (WorkPeriod != null) WorkPeriod = null;
			// The period runs from 9 to 12 January, one day wider on each side than the shift's
			// two dates. Example: the 17:58:20 entry and the 07:01 closing punch both lie well
			// inside the period, not on its edges.
			WorkPeriod = new TaWorkPeriod()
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
		/// Runs the two setup steps in the order they depend on. The tests do not call it; they
		/// repeat the same two calls inline.
		/// </summary>
		public void InitializaData()
		{
			// Must come first because SetupTest reads every field this call assigns.
			SetupEmployee();
			SetupTest();
		}

		/// <summary>
		/// Builds the whole catalog: work-time periods, overtime bands and day-long absences. The
		/// tests query PR and N1 to N5 by code. Every entry holds the same string in Code and
		/// PredefinedCode, so renaming one without the other leaves the two out of step.
		/// </summary>
		private void setupAttendanceTypes()
		{
			// A new list on each call, so repeated setups replace the catalog instead of
			// duplicating entries.
			_attendancetypes = new List<TaAttendancePeriod>();
			// work hours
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
			// Starts on event code 16, the code of the 23:58:20 exit, which is marked deleted. If
			// that exit took effect, the time after it would fall under this type, and the 12 h
			// expected for PR could not be reached.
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
			// Event code 17; none of the three punches uses it.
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
					ToWorkTime = true, // So that it is not considered an absence
					Holiday = false,
					ToLeaveAllowance = false,
					IsBreak = false,
					AttendanceType = AdditionalsType.Attendace
				});
			// One of three entries flagged IsBreak, together with PO and US2. It keeps ToWorkTime
			// true.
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
					ToWorkTime = true, // So that it is not considered an absence
					Holiday = false,
					ToLeaveAllowance = false,
					IsBreak = true,
					AttendanceType = AdditionalsType.Attendace
				});
			// The only break entry whose ToWorkTime is false; SN and US2 keep it true. Event code
			// 19 does not occur in _events.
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
					ToWorkTime = false, // So that if > 30min an absence to be found
					Holiday = false,
					ToLeaveAllowance = false,
					IsBreak = true,
					AttendanceType = AdditionalsType.Attendace
				});
			// From this entry on, BeginEventId no longer equals AttendanceTypeId, as it did for
			// ids 1 to 5. Match events through BeginEventId and BeginEventCode, not through the
			// type id.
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
			// Event code 26; unused by the punches here.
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
					ToWorkTime = true, // So that it is not considered an absence
					Holiday = false,
					ToLeaveAllowance = false,
					IsBreak = false,
					AttendanceType = AdditionalsType.Attendace
				});
			// The 07:01 punch carries EventTypeId 18 and EventCode 150, matching this entry. So
			// the shift's closing punch maps to WSZ rather than to the PP exit code 16.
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
					ToWorkTime = true, // So that it is not considered an absence
					Holiday = false,
					ToLeaveAllowance = false,
					IsBreak = false,
					AttendanceType = AdditionalsType.Attendace
				});
			// US1 to US5 use BeginEventId 13 to 17 and event codes 101 to 105. No punch in this
			// scenario carries any of them.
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
					ToWorkTime = true, // So that it is not considered an absence
					Holiday = false,
					ToLeaveAllowance = false,
					IsBreak = false,
					AttendanceType = AdditionalsType.Attendace
				});
			// Among US1 to US5, only this entry has IsBreak true.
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
					ToWorkTime = true, // So that it is not considered an absence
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
					ToWorkTime = true, // So that it is not considered an absence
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
					ToWorkTime = true, // So that it is not considered an absence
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
					ToWorkTime = true, // So that it is not considered an absence
					Holiday = false,
					ToLeaveAllowance = false,
					IsBreak = false,
					AttendanceType = AdditionalsType.Attendace
				});
			// Ids 31 and 32 are listed before the overtime ids 26 to 30, so list order does not
			// follow id order.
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
					ToWorkTime = true, // So that it is not considered an absence
					Holiday = false,
					ToLeaveAllowance = false,
					IsBreak = false,
					AttendanceType = AdditionalsType.Attendace
				});
			// Event code 37; no punch uses it.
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
					ToWorkTime = true, // So that it is not considered an absence
					Holiday = false,
					ToLeaveAllowance = false,
					IsBreak = false,
					AttendanceType = AdditionalsType.Attendace
				});
			// overtimes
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
				ToWorkTime = true, // So that it is not considered an absence
				Holiday = false,
				ToLeaveAllowance = false,
				IsBreak = false,
				AttendanceType = AdditionalsType.Overtime
			});
			// N1 to N5 are the only entries whose AttendanceType is Overtime. The tests read each
			// one by code and expect zero.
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
					ToWorkTime = true, // So that it is not considered an absence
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
					ToWorkTime = true, // So that it is not considered an absence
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
					ToWorkTime = true, // So that it is not considered an absence
					Holiday = false,
					ToLeaveAllowance = false,
					IsBreak = false,
					AttendanceType = AdditionalsType.Overtime
				});
			// N1 to N5 use BeginEventId 6 to 10 and event codes 20 to 24, none of which appears in
			// _events.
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
					ToWorkTime = true, // So that it is not considered an absence
					Holiday = false,
					ToLeaveAllowance = false,
					IsBreak = false,
					AttendanceType = AdditionalsType.Overtime
				});
			// absences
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
			// Every Day-type absence has BeginEventId and BeginEventCode -1, a value that matches
			// no event code in _events.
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
			// ONC, UW, UWZ, UM, UT, UWY, UB and UO carry Holiday true; NN, NU, DE, KR and CH do
			// not.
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
			// Of the absence entries, only this one and NN have ToWorkTime false.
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
			// Id 33 is the highest and comes last; nothing else in the scenario refers to CH.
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
		/// Fills every field the scenario needs except WorkPeriod, and builds the catalog itself,
		/// so SetupTest only has to follow it.
		/// </summary>
		private void SetupEmployee()
		{
			// 10 January 2015 is a Saturday and 11 January a Sunday. The Sunday and holiday
			// assertion depends on that weekday change.
			_fromDateTime = new DateTime(2015, 1, 10, 0, 0, 0);
			_toDateTime = new DateTime(2015, 01, 11, 0, 0, 0);
			// The calendar holds a single day definition, dated 10 January. The hours after
			// midnight exist only because its EndWork falls on the 11th.
			_employee = new TaEmployee()
			{
				EmployeeId = 9,
				EmployeeTaid = "754",
				LastName = "Testowy",
				FirstName = "Adam",
				Calendar = new TaCalendar()
					{
						CalendarId = 8,
						CalendarName = "[8] Produkcja IV",
						CalendarYear = 2015,
						CalendarDays = new List<TaCalendarWorkDayDef>()
                        {
                            new TaCalendarWorkDayDef
                            {
                                // The day window runs from 17:00 on the 10th to 07:05 on the 11th
                                // and brackets both kept punches, 17:58:20 and 07:01. Moving a
                                // bound past either punch could change which events belong to this
                                // day. StartWork 18:00 to EndWork 06:00 is 12 h, equal to
                                // WorkHoursNorm. Both precision flags are false, so the precision
                                // and margin values beside them are set but switched off.
                                WorkDayDate = new DateTime(2015, 01, 10, 00, 00, 00),
                                DayDefinitionId = 10,
                                Code = "ZII",
                                Name = "Zmiana 18:00 - 06:00",
                                ColorCode = -7722014,
                                WorkDayType = TaWorkDayType.WorkDay,
                                WorkingTimeType = TaWorkingTimeType.Fixed,
                                DayDefBegin = new DateTime(2015, 01, 10, 17, 00, 00),
                                DayDefEnd = new DateTime(2015, 01, 11, 07, 05, 00),
                                StartWork = new DateTime(2015, 01, 10, 18, 00, 00),
                                EndWork = new DateTime(2015, 01, 11, 06, 00, 00),
                                TimeForExit = 0,
                                LaterExitTime = DateTime.MinValue,
                                EarlierEntryTime = DateTime.MinValue,
                                OvertimeCalcType = 0,
                                WorkHoursNorm = new TimeSpan(12, 0, 0),
                                NightTimeBegin = new DateTime(2000, 01, 01, 22, 00, 00),
                                NightTimeEnd = new DateTime(2000, 01, 01, 06, 00, 00),
                                NumberOfShifts = 0,
                                BegFirstShiftDate = new DateTime(2015, 01, 10),
                                BegEndWorkHour = new DateTime(2000, 01, 01, 00, 00, 00),
                                BeginWorkPrecisionEnabled = false,
                                EndWorkPrecisionEnabled = false,
                                BeginWorkPresision = 30,
                                EndWorkPrecision = 15,
                                BeginWorkMargin = 5,
                                EndWorkMargin = 3,
                                DelayAfterTime = DateTime.MinValue,
                                EarlierExitBeforeTime = DateTime.MinValue,
                                SunAndHolidayCountBegin = new DateTime(2015, 01, 10, 5, 00, 00),
                                Breaks = new List<TaAttendanceInterval>(),
                                Overtimes = new List<TaAttendanceInterval>(),
                                Shifts = new List<TaAttendanceInterval>(),
                                ListNormativeMinConstraints = new List<TaConstraint>(),
                                ListNormativeMaxConstraints = new List<TaConstraint>()
                            }
                        }
					},
				Groupid = 6,
				EmploymentDate = DateTime.MinValue,
				DismissDate = DateTime.MinValue
			};
			// Builds the catalog before the events, though neither step reads the other's data.
			setupAttendanceTypes();
			// A new list on each call, so punches never pile up across tests.
			_events = new List<TaEvent>();
			// Entry punch 1 min 40 s before StartWork 18:00; IsDelaysOK expects no delay from it.
			_events.Add(new TaEvent
            {
                EventID = 155,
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
                EventDate = new DateTime(2015, 1, 10, 17, 58, 20),
                IsDeleted = false,
                TaType = new TaEventType
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true
                    }
            });
			// Exit at 23:58:20 with IsDeleted true. Had it counted, PR would stop after 5 h 58 min
			// 20 s and could not reach the expected 12 h.
			_events.Add(new TaEvent
			{
				EventID = 156,
				AnEmployee = _employee,
				EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "4",
						Address = 4,
						Name = "Wyjście Produkcja",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0
					},
				EventDate = new DateTime(2015, 1, 10, 23, 58, 20),
				IsDeleted = true,
				TaType = new TaEventType
					{
						EventTypeId = 2,
						EventCode = 16,
						EventName = "Wyjście",
						Predefined = true
					}
			});
			// Closing punch 1 h 1 min after EndWork 06:00. Its span from the 17:58:20 entry is 13
			// h 2 min 40 s.
			_events.Add(new TaEvent
			{
				EventID = 690,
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
				EventDate = new DateTime(2015, 1, 11, 7, 1, 0),
				IsDeleted = false,
				TaType = new TaEventType
					{
						EventTypeId = 18,
						EventCode = 150,
						EventName = "Wyjście służbowe z automatycznym zamknięciem",
						Predefined = true
					}
			});
			// The last three inputs are empty lists rather than null, so the work period hands the
			// engine empty collections.
			_absences = new List<TAAbsence>();
			_holidays = new List<TaHoliday>();
			_attendanceTypesPairs = new List<TaAttendanceTypesPair>();
		}

		/// <summary>
		/// Each test repeats the full setup, then runs CalculateWorkResults before WorkHistory, the
		/// call that exposes the results.
		/// </summary>
		[Test]
		public void TobyMorgan2015_01_10_2015_01_11IsWorkTimeOK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			TaWorkHistory workHistory = CalculationEngine.WorkHistory();
			// Expected to equal WorkHoursNorm exactly, although the kept punches span 13 h 2 min
			// 40 s.
			TimeSpan totalTime = workHistory.GetCalcTimePeriod();
			Assert.AreEqual(new TimeSpan(12, 0, 0), totalTime); // norma - czyli nadgodziny 0, spoza 3 min to 0
		}

		/// <summary>
		/// Raw span of the kept punches: 1 min 40 s before StartWork, plus 12 h of shift, plus 1 h
		/// 1 min after EndWork, giving 13 h 2 min 40 s.
		/// </summary>
		[Test]
		public void TobyMorgan2015_01_10_2015_01_11IsTotalTimeOK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			TaWorkHistory workHistory = CalculationEngine.WorkHistory();
			TimeSpan totalTime = workHistory.GetTimePeriod();
			// The expected 13:03 is 20 s more than that raw span, so this assertion depends on how
			// the engine treats the seconds in the punch times.
			Assert.AreEqual(new TimeSpan(13, 3, 0), totalTime);
		}

		/// <summary>
		/// PR is read by code and equals the 12 h from StartWork to EndWork. None of the 1 h 2 min
		/// 40 s outside 18:00–06:00 is expected under PR.
		/// </summary>
		[Test]
		public void TobyMorgan2015_01_10_2015_01_11IsWorkTimeAttendanceOK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			TaWorkHistory workHistory = CalculationEngine.WorkHistory();
			TimeSpan totalTime = workHistory.GetAttendanceSumCalcTimePeriod("PR");
			Assert.AreEqual(new TimeSpan(12, 0, 0), totalTime);
		}

		/// <summary>
		/// NightTimeBegin 22:00 and NightTimeEnd 06:00 use only their time of day. Night time from
		/// 22:00 to 06:00 lies wholly inside the 18:00–06:00 shift and gives the expected 8 h.
		/// </summary>
		[Test]
		public void TobyMorgan2015_01_10_2015_01_11IsNightTimeOK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			TaWorkHistory workHistory = CalculationEngine.WorkHistory();
			TimeSpan totalTime = workHistory.GetNightTime();
			Assert.AreEqual(new TimeSpan(8, 0, 0), totalTime);
		}

		/// <summary>
		/// The 61 minutes past EndWork and the empty Overtimes list are expected to yield a zero
		/// overtime sum.
		/// </summary>
		[Test]
		public void TobyMorgan2015_01_10_2015_01_11IsOvertimeOK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			TaWorkHistory workHistory = CalculationEngine.WorkHistory();
			TimeSpan totalTime = workHistory.GetOvertimesSum();
			Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
		}

		/// <summary>
		/// Each of N1 to N5 is checked by code in its own test. All five expect zero, in line with
		/// the zero total above.
		/// </summary>
		[Test]
		public void TobyMorgan2015_01_10_2015_01_11IsOvertimeN1OK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			TaWorkHistory workHistory = CalculationEngine.WorkHistory();
			TimeSpan totalTime = workHistory.GetAttendanceSumCalcTimePeriod("N1");
			Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
		}
        
		[Test]
		public void TobyMorgan2015_01_10_2015_01_11IsOvertimeN2OK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			TaWorkHistory workHistory = CalculationEngine.WorkHistory();
			TimeSpan totalTime = workHistory.GetAttendanceSumCalcTimePeriod("N2");
			Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
		}

		[Test]
		public void TobyMorgan2015_01_10_2015_01_11IsOvertimeN3OK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			TaWorkHistory workHistory = CalculationEngine.WorkHistory();
			TimeSpan totalTime = workHistory.GetAttendanceSumCalcTimePeriod("N3");
			Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
		}

		[Test]
		public void TobyMorgan2015_01_10_2015_01_11IsOvertimeN4OK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			TaWorkHistory workHistory = CalculationEngine.WorkHistory();
			TimeSpan totalTime = workHistory.GetAttendanceSumCalcTimePeriod("N4");
			Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
		}

		[Test]
		public void TobyMorgan2015_01_10_2015_01_11IsOvertimeN5OK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			TaWorkHistory workHistory = CalculationEngine.WorkHistory();
			TimeSpan totalTime = workHistory.GetAttendanceSumCalcTimePeriod("N5");
			Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
		}

		/// <summary>
		/// 11 January 2015 is a Sunday. The expected 1 h equals the span from 05:00, the time of
		/// day in SunAndHolidayCountBegin, to EndWork 06:00 on that Sunday.
		/// </summary>
		[Test]
		public void TobyMorgan2015_01_10_2015_01_11IsSunAndholidayOK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			TaWorkHistory workHistory = CalculationEngine.WorkHistory();
			TimeSpan totalTime = workHistory.GetSunAndHolidays();
			Assert.AreEqual(new TimeSpan(1, 0, 0), totalTime);
		}

		/// <summary>
		/// The 17:58:20 entry is before StartWork 18:00, so zero delay is expected.
		/// </summary>
		[Test]
		public void TobyMorgan2015_01_10_2015_01_11IsDelaysOK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			TaWorkHistory workHistory = CalculationEngine.WorkHistory();
			TimeSpan totalTime = workHistory.GetDelays();
			Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
		}

		/// <summary>
		/// The last kept punch at 07:01 is after EndWork 06:00, so zero early exit is expected. The
		/// deleted 23:58:20 exit would otherwise fall 6 h 1 min 40 s before EndWork.
		/// </summary>
		[Test]
		public void TobyMorgan2015_01_10_2015_01_11IsEarlierExitsOK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			TaWorkHistory workHistory = CalculationEngine.WorkHistory();
			TimeSpan totalTime = workHistory.GetEarlierExits();
			Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
		}
	}
}
