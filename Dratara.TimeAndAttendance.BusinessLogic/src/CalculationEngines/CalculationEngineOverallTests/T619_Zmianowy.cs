/*
 * Builds one employee with a three-shift calendar day and six badge events, runs them through the
 * calculation engine, and checks the totals it reports for work, night time, overtime by code,
 * delays, early exits and Sunday/holiday time. SetupEmployee fills the private fields with the
 * calendar, the attendance type catalogue, the events and the empty auxiliary lists. SetupTest
 * then wraps those fields into a fresh TaWorkPeriod, so it has to run second. Each test rebuilds
 * both, calls CalculateWorkResults on the period and reads one sum from the engine's WorkHistory.
 * The expected figures all fit one night shift worked from a 21:50 entry to a 07:42 exit.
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
	/// By default NUnit creates one instance of this fixture for all its tests, so
	/// CalculationEngine and WorkPeriod persist from test to test, and each test rebuilds its own
	/// input before calculating.
	/// </summary>
	[TestFixture]
	public class T619_Zmianowy
	{
		#region Fields

		#region Test data

		/// <summary>
		/// Employee that owns the one-day calendar; every event built in SetupEmployee points back
		/// to this same object through AnEmployee.
		/// </summary>
		private TaEmployee _employee;
		/// <summary>
		/// Start of the checked range; SetupTest moves it back one day when it builds the period.
		/// </summary>
		private DateTime _fromDateTime;
		/// <summary>
		/// End of the checked range, set one day after the start so that the night shift crossing
		/// midnight lies inside it.
		/// </summary>
		private DateTime _toDateTime;
		/// <summary>
		/// Left as an empty list, so no public holiday takes part in the calculation.
		/// </summary>
		private List<TaHoliday> _holidays;
		/// <summary>
		/// Badge events in the order they were added, which is not chronological order.
		/// </summary>
		private List<TaEvent> _events;
		/// <summary>
		/// Left as an empty list; this scenario has no recorded absence.
		/// </summary>
		private List<TAAbsence> _absences;
		/// <summary>
		/// Catalogue of attendance, overtime and absence types, filled by setupAttendanceTypes.
		/// </summary>
		private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left as an empty list; no attendance type pairs are defined for this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

		#endregion

		#endregion

		#region Properties
		/// <summary>
		/// Calculation engine used by test class
		/// </summary>
        public ICalculationEngine CalculationEngine
		{
            get;
			set;
		}
		/// <summary>
		/// Input handed to the engine; SetupTest replaces it on every call, so it always reflects
		/// the data from the last SetupEmployee call.
		/// </summary>
		public TaWorkPeriod WorkPeriod
		{
			get; set;
		}
		#endregion

		#region Contructor
		public T619_Zmianowy()
		{
			// A single engine instance serves every test in the fixture; each test calls
			// CalculateWorkResults before it reads WorkHistory, so results come from that test's
			// own period.
			CalculationEngine = new RmDrataraTaCalculationEngine();
		}
		#endregion

		#region Methods

		#region Test setup

		/// <summary>
		/// Builds a new TaWorkPeriod from the prepared fields without checking them. If
		/// SetupEmployee has not run first, the period gets null lists and a null employee.
		/// </summary>
		private void SetupTest()
		{
			if (WorkPeriod != null)
			{
				WorkPeriod = null;
            }
			// The period runs from one day before _fromDateTime to one day after _toDateTime,
			// three days in all, so events recorded on the morning after the checked day fall well
			// inside it.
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

		#endregion

		#region Data Preparation

		/// <summary>
		/// Initializes test object.
		/// </summary>
		public void InitializaData()
		{
			// Same two steps as the Arrange part of each test, in the order SetupTest depends on.
			SetupEmployee();
			SetupTest();
		}

		/// <summary>
		/// Builds the catalogue of attendance types the engine can assign. Entries with PeriodType
		/// Period carry a BeginEventId and BeginEventCode that tie them to a badge event type. Day
		/// entries use -1 for both values. The AttendanceType kind sorts the entries into
		/// attendance, overtime and absence groups. The tests look up sums by the codes "PR" and
		/// "N1" to "N5", so those Code values must stay as they are.
		/// </summary>
		private void setupAttendanceTypes()
		{
			_attendancetypes = new List<TaAttendancePeriod>();
			// PR's BeginEventCode 0 equals the EventCode of the entry events built in
			// SetupEmployee. PR counts as work time, and the test expects an 8:00 PR sum.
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
				AttendanceType = AdditionalsType.Attendace,
			});
			// PP's BeginEventCode 16 equals the EventCode of every exit event in the list. PP does
			// not count as work time.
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
			// SN, PO and US2 are the only entries with IsBreak set. SN and US2 still count as work
			// time, while PO does not.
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
			// ZP is one of the attendance-kind entries that do not count as work time; the others
			// are PP and PO.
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
			// Ids 31 and 32 come before 26 to 30, so the catalogue is not ordered by
			// AttendanceTypeId, and nothing in this file relies on its order.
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
			// N1 to N5 are the only Overtime-kind entries, with BeginEventCode 20 to 24. The day
			// definition's overtime intervals refer to N1 and N3 by the same ids and codes.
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
			// From here on, every entry is a whole-day absence: PeriodType Day, no begin event
			// (-1) and kind Absence. NN is one of the two that do not count as work time; UB is
			// the other.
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
			// Holiday is set on ONC and on every leave type from UW to UO. It is clear on NN, NU,
			// DE, KR and CH.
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
			// UB is the only leave type whose ToWorkTime is false.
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
			// CH is added last and has the highest id, 33.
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
		/// Rebuilds the whole scenario: the checked range, the employee with a one-day shift
		/// calendar, that day's overtime and shift intervals, the attendance type catalogue, the
		/// events, and the empty absence, holiday and pair lists. Every call replaces all these
		/// fields with new objects, which is how each test avoids data left over from an earlier
		/// one.
		/// </summary>
		private void SetupEmployee()
		{
			// Covers the calendar day and stops at the midnight that begins the next day;
			// SetupTest pads this range further.
			_fromDateTime = new DateTime(2015, 1, 27, 0, 0, 0);
			_toDateTime = new DateTime(2015, 1, 28, 0, 0, 0);
			// The calendar starts with an empty day list; the day definition is added once its
			// intervals are built. EmploymentDate lies before the range, and DismissDate is
			// DateTime.MinValue.
			_employee = new TaEmployee()
			{
				EmployeeId = 3,
				EmployeeTaid = "004",
				LastName = "Testowy",
				FirstName = "Pracownik",
				Calendar = new TaCalendar()
				{
					CalendarId = 0,
					CalendarName = "Kalendarz_001",
					CalendarYear = 2015,
					CalendarDays = new List<TaCalendarWorkDayDef>()
				},
				Groupid = 3,
				EmploymentDate = new DateTime(2015, 1, 1, 11, 18, 17),
				DismissDate = DateTime.MinValue
			};
			// Shifted working day with three shifts, a first shift starting at 06:00 and an 8-hour
			// norm. StartWork, EndWork, NightTimeBegin, NightTimeEnd and BegEndWorkHour share a
			// fixed year-2000 date, so only their time of day differs. EndWork is a day after
			// StartWork, giving a 24-hour span, and NightTimeEnd is earlier than NightTimeBegin,
			// so the night window wraps past midnight. The Breaks, Overtimes and Shifts lists
			// start empty so the Add calls below have a list to add to.
			var _calendarWorkDayDef0 = new TaCalendarWorkDayDef()
			{
				WorkDayDate = new DateTime(2015, 1, 27, 0, 0, 0),
				DayDefinitionId = 2868,
				Code = "DR1",
				Name = "Dzień roboczy 3 zmiany",
				ColorCode = -7876870,
				WorkDayType = TaWorkDayType.WorkDay,
				WorkingTimeType = TaWorkingTimeType.Shifted,
				DayDefBegin = DateTime.MinValue,
				DayDefEnd = DateTime.MinValue,
				StartWork = new DateTime(2000, 1, 1, 0, 0, 0),
				EndWork = new DateTime(2000, 1, 2, 0, 0, 0),
				TimeForExit = 0,
				LaterExitTime = DateTime.MinValue,
				EarlierEntryTime = DateTime.MinValue,
				OvertimeCalcType = 0,
				WorkHoursNorm = new TimeSpan(8, 0, 0),
				NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
				NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
				NumberOfShifts = 3,
				BegFirstShiftDate = new DateTime(2015, 1, 27, 6, 0, 0),
				BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
				BeginWorkPrecisionEnabled = false,
				EndWorkPrecisionEnabled = false,
				BeginWorkPresision = 30,
				EndWorkPrecision = 30,
				BeginWorkMargin = 5,
				EndWorkMargin = 5,
				DelayAfterTime = DateTime.MinValue,
				EarlierExitBeforeTime = DateTime.MinValue,
				SunAndHolidayCountBegin = new DateTime(2015, 1, 27, 6, 0, 0),
				Breaks = new List<TaAttendanceInterval>(),
				Overtimes = new List<TaAttendanceInterval>(),
				Shifts = new List<TaAttendanceInterval>(),
				ListNormativeMinConstraints = new List<TaConstraint>(),
				ListNormativeMaxConstraints = new List<TaConstraint>()
			};
			// N1 interval from 21:00 to 22:00, just before the night shift. An entry at 21:50:10
			// overlaps its last ten minutes, which matches the expected 0:10 of N1. Its
			// AttendanceType is a new object with the same id and code as the catalogue's N1, but
			// it leaves BeginEventCode, IsBreak and the kind unset.
			_calendarWorkDayDef0.Overtimes.Add(new TaAttendanceInterval()
			{
				AttType = TaIntervalType.TaOvertime,
				BeginInterval = new DateTime(2015, 1, 27, 21, 0, 0),
				EndInterval = new DateTime(2015, 1, 27, 22, 0, 0),
				AttendanceType = new TaAttendancePeriod()
				{
					AttendanceTypeId = 26,
					Code = "N1",
					Name = "Nadgodziny 50%",
					ShortName = "",
					Color = -657931,
					PeriodType = TaAttendancePeriodType.Period,
					BeginEventId = 6,
					PredefinedCode = "N1",
					ToWorkTime = true,
					Holiday = false,
					ToLeaveAllowance = false
				},
				Trim = false,
			});
			// N3 interval from 06:00 to 10:00, dated the checked day. The expected 1:42 of N3
			// equals the time from 06:00, when the night shift ends, to the 07:42:00 exit on the
			// following morning.
			_calendarWorkDayDef0.Overtimes.Add(new TaAttendanceInterval()
			{
				AttType = TaIntervalType.TaOvertime,
				BeginInterval = new DateTime(2015, 1, 27, 6, 0, 0),
				EndInterval = new DateTime(2015, 1, 27, 10, 0, 0),
				AttendanceType = new TaAttendancePeriod()
				{
					AttendanceTypeId = 28,
					Code = "N3",
					Name = "Nadgodziny 3",
					ShortName = "",
					Color = -3618616,
					PeriodType = TaAttendancePeriodType.Period,
					BeginEventId = 8,
					PredefinedCode = "N3",
					ToWorkTime = true,
					Holiday = false,
					ToLeaveAllowance = false
				},
				Trim = false,
			});
			// The three shifts, 06–14, 14–22 and 22–06, last eight hours each, matching
			// WorkHoursNorm. Together they cover the 24 hours from BegFirstShiftDate, and none of
			// them sets an AttendanceType.
			_calendarWorkDayDef0.Shifts.Add(new TaAttendanceInterval()
			{
				AttType = TaIntervalType.TaShift,
				BeginInterval = new DateTime(2015, 1, 27, 6, 0, 0),
				EndInterval = new DateTime(2015, 1, 27, 14, 0, 0),
				AttendanceType = null,
				Trim = false
			});
			_calendarWorkDayDef0.Shifts.Add(new TaAttendanceInterval()
			{
				AttType = TaIntervalType.TaShift,
				BeginInterval = new DateTime(2015, 1, 27, 14, 0, 0),
				EndInterval = new DateTime(2015, 1, 27, 22, 0, 0),
				AttendanceType = null,
				Trim = false
			});
			// Night shift crossing midnight, lying wholly inside the 22:00–06:00 night window. Its
			// eight hours equal both the expected PR sum and the expected night time.
			_calendarWorkDayDef0.Shifts.Add(new TaAttendanceInterval()
			{
				AttType = TaIntervalType.TaShift,
				BeginInterval = new DateTime(2015, 1, 27, 22, 0, 0),
				EndInterval = new DateTime(2015, 1, 28, 6, 0, 0),
				AttendanceType = null,
				Trim = false
			});
			// This is the calendar's only day, so the following day has no definition of its own.
			_employee.Calendar.CalendarDays.Add(_calendarWorkDayDef0);
			// Called from here, so every SetupEmployee call also replaces the attendance type
			// catalogue.
			setupAttendanceTypes();

			// Six events, all for the same employee. Exits use event type 2 with code 16 and
			// entries use type 1 with code 0, matching the BeginEventCode of PP and PR. They are
			// not added in time order.
			_events = new List<TaEvent>();
			// Exit at 07:21:10 on the checked day with no earlier entry in the list. None of the
			// expected totals includes any time around it.
			_events.Add(new TaEvent()
			{
				EventID = 546,
				AnEmployee = _employee,
				EventController = new TaControlPoint()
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
				EventDate = new DateTime(2015, 1, 27, 7, 21, 10),
				IsDeleted = false,
				TaType = new TaEventType()
				{
					EventTypeId = 2,
					EventCode = 16,
					EventName = "Wyjście",
					Predefined = true
				}
			});
			// Entry at 21:50:10, ten minutes before the 22:00 shift start. Every expected total
			// measures time from this entry, and because it comes before the shift start the
			// expected delay is zero.
			_events.Add(new TaEvent()
			{
				EventID = 562,
				AnEmployee = _employee,
				EventController = new TaControlPoint()
				{
					ControlPointId = 0,
					ControlPointTaid = "3",
					Address = 3,
					Name = "Wejście Produkcja",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2015, 1, 27, 21, 50, 10),
				IsDeleted = false,
				TaType = new TaEventType()
				{
					EventTypeId = 1,
					EventCode = 0,
					EventName = "Wejście",
					Predefined = true
				}
			});
			// Second entry at 05:41:20 the next morning, while the employee has been in since
			// 21:50 with no exit recorded between.
			_events.Add(new TaEvent()
			{
				EventID = 564,
				AnEmployee = _employee,
				EventController = new TaControlPoint()
				{
					ControlPointId = 0,
					ControlPointTaid = "3",
					Address = 3,
					Name = "Wejście Produkcja",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2015, 1, 28, 5, 41, 20),
				IsDeleted = false,
				TaType = new TaEventType()
				{
					EventTypeId = 1,
					EventCode = 0,
					EventName = "Wejście",
					Predefined = true
				}
			});
			// Exit at 06:23:00 flagged IsDeleted. The expected totals run past it to the 07:42:00
			// exit.
			_events.Add(new TaEvent()
			{
				EventID = 571,
				AnEmployee = _employee,
				EventController = new TaControlPoint()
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
				EventDate = new DateTime(2015, 1, 28, 6, 23, 0),
				IsDeleted = true,
				TaType = new TaEventType()
				{
					EventTypeId = 2,
					EventCode = 16,
					EventName = "Wyjście",
					Predefined = true
				}
			});
			// Exit at 14:01:20 the next day, added before the 07:42:00 exit even though it comes
			// later in time.
			_events.Add(new TaEvent()
			{
				EventID = 582,
				AnEmployee = _employee,
				EventController = new TaControlPoint()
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
				EventDate = new DateTime(2015, 1, 28, 14, 1, 20),
				IsDeleted = false,
				TaType = new TaEventType()
				{
					EventTypeId = 2,
					EventCode = 16,
					EventName = "Wyjście",
					Predefined = true
				}
			});
			// Exit at 07:42:00 from a different control point (address 2 rather than 4). The
			// expected totals end here: 21:50 to 22:00 gives 0:10 of N1, 22:00 to 06:00 gives 8:00
			// of PR, and 06:00 to 07:42 gives 1:42 of N3, 9:52 in all. Because it comes after the
			// 06:00 shift end, it also fits the zero early-exit expectation.
			_events.Add(new TaEvent()
			{
				EventID = 688,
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
				EventDate = new DateTime(2015, 1, 28, 7, 42, 0),
				IsDeleted = false,
				TaType = new TaEventType()
				{
					EventTypeId = 2,
					EventCode = 16,
					EventName = "Wyjście",
					Predefined = true
				}
			});
			// Empty lists rather than nulls, so the period has every collection set.
			_absences = new List<TAAbsence>();
			_holidays = new List<TaHoliday>();
			_attendanceTypesPairs = new List<TaAttendanceTypesPair>();
		}


		#endregion

		#region Test methods

		/// <summary>
		/// Every test follows the same pattern: rebuild all the data, calculate, then read one
		/// value from WorkHistory.
		/// </summary>
		[Test]
		public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeOK()
		{
			//Arrange
			SetupEmployee();
			// Runs after SetupEmployee because it reads the fields that SetupEmployee fills.
			SetupTest();
			//Act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

			// Read after CalculateWorkResults, so the history reflects the period built in this
			// test.
			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			var calcTimePeriod = workHistory.GetCalcTimePeriod();

			// 9:52 is the 8:00 night shift plus the 1:52 of overtime checked in its own test.
			Assert.AreEqual(new TimeSpan(9, 52, 0), calcTimePeriod);
		}
		[Test]
		public void AnastatioArispe2015_01_27_2015_01_28IsTotalTimeOK()
		{
			//Arrange
			SetupEmployee();
			SetupTest();
			//Act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			var calcTimePeriod = workHistory.GetTimePeriod();

			// For this data the raw period is expected to equal the calculated one, 9:52.
			Assert.AreEqual(new TimeSpan(9, 52, 0), calcTimePeriod);
		}
		[Test]
		public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeAttendanceOK()
		{
			//Arrange
			SetupEmployee();
			SetupTest();
			//Act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			var calcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("PR");

			// PR covers only the 8:00 night shift; the 1:52 outside it is reported under N1 and N3
			// instead.
			Assert.AreEqual(new TimeSpan(8, 00, 0), calcTimePeriod);
		}
		[Test]
		public void AnastatioArispe2015_01_27_2015_01_28IsNightTimeOK()
		{
			//Arrange
			SetupEmployee();
			SetupTest();
			//Act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			var calcTimePeriod = workHistory.GetNightTime();

			// The entry at 21:50 and the exit at 07:42 enclose the whole 22:00–06:00 night window,
			// which is eight hours long.
			Assert.AreEqual(new TimeSpan(8, 00, 0), calcTimePeriod);
		}
		[Test]
		public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeOK()
		{
			//Arrange
			SetupEmployee();
			SetupTest();
			//Act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			var calcTimePeriod = workHistory.GetOvertimesSum();

			// 1:52 is the 0:10 of N1 plus the 1:42 of N3. N2, N4 and N5, which add nothing, are
			// checked one by one below.
			Assert.AreEqual(new TimeSpan(1, 52, 0), calcTimePeriod);
		}
		[Test]
		public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN1OK()
		{
			//Arrange
			SetupEmployee();
			SetupTest();
			//Act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			var calcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N1");

			// Ten minutes: from the 21:50 entry to the 22:00 end of the N1 interval.
			Assert.AreEqual(new TimeSpan(0, 10, 0), calcTimePeriod);
		}
		[Test]
		public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN2OK()
		{
			//Arrange
			SetupEmployee();
			SetupTest();
			//Act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			var calcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N2");

			// The day definition has no N2 interval, and the same holds for N4 and N5, so all
			// three are expected to be zero.
			Assert.AreEqual(new TimeSpan(0, 0, 0), calcTimePeriod);
		}
		[Test]
		public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN3OK()
		{
			//Arrange
			SetupEmployee();
			SetupTest();
			//Act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			var calcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N3");

			// 1:42 runs from the 06:00 end of the night shift to the 07:42:00 exit.
			Assert.AreEqual(new TimeSpan(1, 42, 0), calcTimePeriod);
		}
		[Test]
		public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN4OK()
		{
			//Arrange
			SetupEmployee();
			SetupTest();
			//Act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			var calcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N4");

			Assert.AreEqual(new TimeSpan(0, 0, 0), calcTimePeriod);
		}
		[Test]
		public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN5OK()
		{
			//Arrange
			SetupEmployee();
			SetupTest();
			//Act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			var calcTimePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N5");

			Assert.AreEqual(new TimeSpan(0, 0, 0), calcTimePeriod);
		}
		[Test]
		public void AnastatioArispe2015_01_27_2015_01_28IsSunAndholidayOK()
		{
			//Arrange
			SetupEmployee();
			SetupTest();
			//Act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			var calcTimePeriod = workHistory.GetSunAndHolidays();

			// The holiday list is empty, and the checked day and the day after are a Tuesday and a
			// Wednesday, so no Sunday or holiday time is expected.
			Assert.AreEqual(new TimeSpan(0, 0, 0), calcTimePeriod);
		}
		[Test]
		public void AnastatioArispe2015_01_27_2015_01_28IsDelaysOK()
		{
			//Arrange
			SetupEmployee();
			SetupTest();
			//Act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			var calcTimePeriod = workHistory.GetDelays();

			// The 21:50:10 entry comes before the 22:00 shift start, so the expected delay is
			// zero.
			Assert.AreEqual(new TimeSpan(0, 0, 0), calcTimePeriod);
		}
		[Test]
		public void AnastatioArispe2015_01_27_2015_01_28IsEarlierExitsOK()
		{
			//Arrange
			SetupEmployee();
			SetupTest();
			//Act
			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

			var calcTimePeriod = workHistory.GetEarlierExits();

			// The 07:42:00 exit comes after the 06:00 shift end, so no early exit is expected.
			Assert.AreEqual(new TimeSpan(0, 0, 0), calcTimePeriod);
		}
		#endregion
		#endregion
	}
}
