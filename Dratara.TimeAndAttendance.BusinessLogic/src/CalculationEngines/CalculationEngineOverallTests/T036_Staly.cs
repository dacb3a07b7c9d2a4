/*
 * Builds one employee's single fixed-shift work day on 2015-01-14 and checks the calculation
 * engine's daily totals against hand-computed values. SetupEmployee fills the private fields with
 * a calendar day definition (work 06:00–14:00, norm 8 h), the attendance-type catalogue and two
 * punches: an entry at 05:54:20 and an exit at 14:21:20. SetupTest then wraps those fields in a
 * TaWorkPeriod that reaches one day past each side of the test date. Every test rebuilds that data
 * in the same order, calls CalculateWorkResults, reads WorkHistory and asserts one figure, so the
 * tests do not depend on each other's data.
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
	/// Scenario fixture: one day, no absences or holidays, with a short early arrival and a late
	/// exit. The expected figures all come from the 8 h 27 min span between the two punches.
	/// </summary>
	[TestFixture]
	public class T036_Staly
	{
		#region Test Data
		/// <summary>
		/// Employee whose calendar and events feed the work period; SetupEmployee replaces it on
		/// each call.
		/// </summary>
		private TaEmployee _employee;
		/// <summary>
		/// First day under test; SetupTest moves it back one day when it builds the period window.
		/// </summary>
		private DateTime _fromDateTime;
		/// <summary>
		/// Last day under test; here it is the same day as _fromDateTime, so the scenario covers
		/// exactly one calendar day.
		/// </summary>
		private DateTime _toDateTime;
		/// <summary>
		/// Holiday list passed to the engine; empty in this scenario, so no date counts as a
		/// holiday.
		/// </summary>
		private List<TaHoliday> _holidays;
		/// <summary>
		/// Raw clock events (entry and exit punches) that the engine pairs into presence intervals.
		/// </summary>
		private List<TaEvent> _events;
		/// <summary>
		/// Absence records; empty here, so nothing reduces or replaces the day's worked time.
		/// </summary>
		private List<TAAbsence> _absences;
		/// <summary>
		/// Catalogue of attendance, overtime and absence types that the assertions look up by code.
		/// </summary>
		private List<TaAttendancePeriod> _attendancetypes;
		/// <summary>
		/// Attendance type pairs handed to the engine; always an empty list in this fixture.
		/// </summary>
		private List<TaAttendanceTypesPair> _attendanceTypesPairs;
		#endregion
		#region Constructors
		/// <summary>
		/// NUnit makes one instance per fixture by default, so this one engine instance is shared
		/// by every test below, and each test recalculates on it.
		/// </summary>
		public T036_Staly()
		{
			CalculationEngine = new RmDrataraTaCalculationEngine();
		}
		#endregion
		#region Properties
		/// <summary>
		/// Engine under test, typed as the interface so a different implementation can be assigned
		/// before a test runs.
		/// </summary>
		public ICalculationEngine CalculationEngine { get ; set;}
		/// <summary>
		/// Input bundle built by SetupTest and passed to CalculateWorkResults.
		/// </summary>
		public TaWorkPeriod WorkPeriod { get; set; }
		#endregion
		#region Methods
		/// <summary>
		/// Must run after SetupEmployee because it reads every private field. On a fresh instance
		/// _fromDateTime is DateTime.MinValue, and AddDays(-1) on it throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private void SetupTest()
		{
			if (WorkPeriod != null)
			{
				WorkPeriod = null;
			}
			
			// The window spans 2015-01-13 to 2015-01-15. This leaves a day of margin on each side
			// of the single calendar day, so the day's intervals sit fully inside the period. The
			// lists are passed by reference, not rebuilt here.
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
		/// Runs the two setup steps in the order they depend on: the data fields first, then the
		/// work period built from them.
		/// </summary>
		public void InitializaData()
		{
			SetupEmployee();
			SetupTest();
		}
		/// <summary>
		/// Fills _attendancetypes with 33 entries. Attendance and overtime kinds use
		/// PeriodType.Period with a begin event, absences use PeriodType.Day with -1 event ids. The
		/// ids are not in list order, so lookups must go by id or code, not by position.
		/// </summary>
		private void setupAttendanceTypes()
		{
		    // A fresh list on each call, so repeated setup never duplicates entries.
		    _attendancetypes = new List<TaAttendancePeriod>();
		    // PR is the type whose sum the work-time test reads by code. Its BeginEventCode 0
		    // equals the EventCode of the entry punch's event type.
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
		    // PP is one of the entries with ToWorkTime false, alongside PO, ZP, NN and UB.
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
		    // SN, PO and US2 are the only entries with IsBreak true. SN and US2 still have
		    // ToWorkTime true, while PO does not.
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
		    // WSZ has BeginEventId 18 and BeginEventCode 150. These match the EventTypeId and
		    // EventCode of this scenario's exit punch.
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
		    // Ids 31 and 32 sit between ids 13 and 26 in list order, so id order does not match
		    // insertion order.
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
		    // N1–N5 are the only entries of kind AdditionalsType.Overtime. The overtime tests
		    // query them by these codes, and N2–N5 are expected to stay at zero.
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
		    // From here on the absence kinds use PeriodType.Day with BeginEventId and
		    // BeginEventCode of -1, so no clock event opens them.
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
		    // Id 33 is added last although lower ids come before it, which is the final case of
		    // out-of-order ids.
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
		/// Rebuilds every data field from scratch: dates, employee with calendar, one day
		/// definition, attendance types, two events and the empty lists. SetupTest must follow it
		/// for the changes to reach WorkPeriod.
		/// </summary>
		private void SetupEmployee()
		{
			// From and to are the same midnight, so the tested range is the single day 2015-01-14.
			_fromDateTime = new DateTime(2015,01,14,0,0,0);
			_toDateTime = new DateTime(2015, 01, 14, 0, 0, 0);

			// MinValue employment and dismissal dates are given explicitly rather than any real
			// dates. The calendar starts with an empty day list, and the one day definition is
			// added below.
			_employee = new TaEmployee
			{
				EmployeeId = 15,
				EmployeeTaid ="100",
				LastName="Testowy",
				FirstName = "Jan",
				Calendar = new TaCalendar
				{
					CalendarId = 0,
					CalendarName = "Kalendarz_001",
					CalendarYear = 2015,
					CalendarDays = new List<TaCalendarWorkDayDef>(),	
				},
				Groupid = 8,
				EmploymentDate = DateTime.MinValue,
				DismissDate = DateTime.MinValue
			};
			// The time-of-day fields carry the date 2000-01-01, while WorkDayDate,
			// BegFirstShiftDate and SunAndHolidayCountBegin carry 2015-01-14. StartWork 06:00 to
			// EndWork 14:00 is 8 h, equal to WorkHoursNorm, which is the 8 h the PR assertion
			// expects. The night window of 22:00–06:00 crosses midnight.
			var dayDef00 = new TaCalendarWorkDayDef
			{
				WorkDayDate = new DateTime(2015, 01, 14, 0, 0, 0),
				DayDefinitionId = 10,
				Code = "RZ1",
				Name = "Zmiana pierwsza",
				ColorCode = -14513374,
				WorkDayType = TaWorkDayType.WorkDay,
				WorkingTimeType = TaWorkingTimeType.Fixed,
				DayDefBegin = new DateTime(2000, 01, 01, 4, 00, 00),
				DayDefEnd = new DateTime(2000, 01, 01, 18, 00, 00), 
				StartWork = new DateTime(2000, 01, 01, 6, 00, 00),
				EndWork = new DateTime(2000, 01, 01, 14, 00, 00),
				TimeForExit = 0, 
				LaterExitTime = new DateTime(2000, 01, 01, 18, 00, 00),
				EarlierEntryTime = new DateTime(2000, 01, 01, 5, 00, 00),
				OvertimeCalcType = 1,
				WorkHoursNorm = new TimeSpan(8, 0, 0),
				NightTimeBegin = new DateTime(2000, 01, 01, 22, 00, 00), 
				NightTimeEnd = new DateTime(2000, 01, 01, 6, 00, 00),
				NumberOfShifts = 0,
				BegFirstShiftDate = new DateTime(2015, 01, 14, 0, 0, 0),
				BegEndWorkHour = new DateTime(2000, 01, 01, 4, 00, 00),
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
			// The only overtime interval starts and ends at 08:00, so it has zero length. It names
			// type N1, the type the tests expect to hold all of the 27 min overtime.
			dayDef00.Overtimes.Add(new TaAttendanceInterval
			{AttType = TaIntervalType.TaOvertime,
				BeginInterval = new DateTime(2015, 01, 14, 8, 0, 0),
				EndInterval = new DateTime(2015, 01, 14, 8, 0, 0),
				AttendanceType = new TaAttendancePeriod
				{
					AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931,
					PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6,
					PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
				},
				Trim = false
			});
			// Adding the definition makes 2015-01-14 a WorkDay in the employee's calendar; no
			// other date has a definition.
			_employee.Calendar.CalendarDays.Add(dayDef00);

			// Must run before the events are built, and it resets _attendancetypes on every setup.
			setupAttendanceTypes();
			// Events are kept in time order: entry at 05:54:20, then exit at 14:21:20. The span
			// between them is 8 h 27 min, the total every time assertion is based on.
			_events = new List<TaEvent>();
			// Entry punch with event type code 0, the same value as PR's BeginEventCode. It lands
			// 5 min 40 s before the 06:00 end of the night window and before StartWork, which is
			// why the test expects no delay.
			_events.Add(new TaEvent { EventID = 225, AnEmployee = _employee, EventController = 
				new TaControlPoint
				{
					ControlPointId = 0,ControlPointTaid = "1",Address = 1,Name="Wejście Biuro",
					IsActive = false,AttypeId = 0,IpAddress = "",IpPort = 0
				},
				EventDate = new DateTime(2015, 01, 14, 5, 54, 20), 
				IsDeleted = false,
				TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName= "Wejście", Predefined = true}
			});
			// Exit punch with event type id 18 and code 150, the begin event of WSZ. It comes 21
			// min 20 s after EndWork 14:00, which is why the test expects no earlier exit.
			_events.Add(new TaEvent { EventID = 246, AnEmployee = _employee, 
				EventController = new TaControlPoint{ControlPointId = 0,ControlPointTaid = "2",Address = 2,Name="Wyjście Biuro",
					IsActive = false,AttypeId = 0,IpAddress = "",IpPort = 0},
				EventDate = new DateTime(2015, 01, 14, 14, 21, 20),
				IsDeleted = false,
				TaType = new TaEventType { EventTypeId = 18, EventCode = 150, EventName= "Wyjście służbowe z automatycznym zamknięciem", Predefined = true}
			});
			// These three lists stay empty, so the engine gets no absences, holidays or type pairs
			// in this scenario.
			_absences = new List<TAAbsence>();
			_holidays = new List<TaHoliday>();
			_attendanceTypesPairs = new List<TaAttendanceTypesPair>();
		}
		#endregion

		
		#region Tests
		//2015-01-14 2015-01-14
		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsWorkTimeOK()
		{
			// Each test repeats SetupEmployee then SetupTest before calculating, because
			// WorkHistory is only read after CalculateWorkResults has run on the freshly built
			// period.
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var workHistory = CalculationEngine.WorkHistory();
			// The result is nullable; a null would box differently from the expected TimeSpan and
			// fail the assertion.
			TimeSpan? calcWorkTime = workHistory.GetCalcTimePeriod();
			// 14:21:20 minus 05:54:20 gives 8 h 27 min: 8 h inside the shift plus 27 min beyond
			// the norm.
			Assert.AreEqual(new TimeSpan(8, 27, 0), calcWorkTime);
		}

		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsTotalTimeOK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var workHistory = CalculationEngine.WorkHistory();
			TimeSpan? totalTime = workHistory.GetTimePeriod();
			// Total time is expected to equal calculated work time, since no part of the 8 h 27
			// min falls under a type with ToWorkTime false.
			Assert.AreEqual(new TimeSpan(8, 27, 0), totalTime);
		}


		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsWorkTimeAttendanceOK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var workHistory = CalculationEngine.WorkHistory();
			// Only the PR share is summed here. The 8 h equals StartWork 06:00 to EndWork 14:00,
			// while the 27 min over the norm is counted under N1 instead.
			TimeSpan calcAttendanceWorkTime = workHistory.GetAttendanceSumCalcTimePeriod("PR");
			Assert.AreEqual(new TimeSpan(8, 00, 0), calcAttendanceWorkTime);
		}

		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsNightTimeOK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var workHistory = CalculationEngine.WorkHistory();
			TimeSpan nightTime = workHistory.GetNightTime();
			// The only night-window overlap is 05:54:20–06:00:00, which is 5 min 40 s, and the
			// test expects 6 min.
			Assert.AreEqual(new TimeSpan(0, 6, 0), nightTime);
		}

		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsOvertimeOK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var workHistory = CalculationEngine.WorkHistory();
			TimeSpan overtimeTimeSum = workHistory.GetOvertimesSum();
			// 8 h 27 min worked minus the 8 h WorkHoursNorm leaves 27 min of overtime.
			Assert.AreEqual(new TimeSpan(0, 27, 0), overtimeTimeSum);
		}

		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN1OK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var workHistory = CalculationEngine.WorkHistory();
			TimeSpan overTimeN1 = workHistory.GetAttendanceSumCalcTimePeriod("N1");
			// All 27 min are expected under N1, the type named by the day definition's only
			// overtime interval.
			Assert.AreEqual(new TimeSpan(0, 27, 0), overTimeN1);
		}

		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN2OK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var workHistory = CalculationEngine.WorkHistory();
			TimeSpan overTimeN2 = workHistory.GetAttendanceSumCalcTimePeriod("N2");
			// N2 through N5 are expected to stay at zero, since the day definition names only N1.
			Assert.AreEqual(new TimeSpan(0, 0, 0), overTimeN2);
		}

		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN3OK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var workHistory = CalculationEngine.WorkHistory();
			TimeSpan overTimeN3 = workHistory.GetAttendanceSumCalcTimePeriod("N3");
			Assert.AreEqual(new TimeSpan(0, 0, 0), overTimeN3);
		}

		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN4OK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var workHistory = CalculationEngine.WorkHistory();
			TimeSpan overTimeN4 = workHistory.GetAttendanceSumCalcTimePeriod("N4");
			Assert.AreEqual(new TimeSpan(0, 0, 0), overTimeN4);
		}

		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN5OK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var workHistory = CalculationEngine.WorkHistory();
			TimeSpan overTimeN5 = workHistory.GetAttendanceSumCalcTimePeriod("N5");
			Assert.AreEqual(new TimeSpan(0, 0, 0), overTimeN5);
		}

		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsSunAndholidayOK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var workHistory = CalculationEngine.WorkHistory();
			// No holidays are supplied and 2015-01-14 is a Wednesday marked WorkDay, so no Sunday
			// or holiday time is expected.
			var sunAndholidayTime = workHistory.GetSunAndHolidays();
			Assert.AreEqual(new TimeSpan(0, 0, 0), sunAndholidayTime);
		}

		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsDelaysOK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var workHistory = CalculationEngine.WorkHistory();
			// Despite the variable name, this holds the GetDelays result. The entry at 05:54:20
			// comes before StartWork 06:00, so zero delay is expected.
			var sunAndholidayTime = workHistory.GetDelays();
			Assert.AreEqual(new TimeSpan(0, 0, 0), sunAndholidayTime);
		}

		[Test]
		public void ClarkWinland2015_01_14_2015_01_14IsEarlierExitsOK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var workHistory = CalculationEngine.WorkHistory();
			// The exit at 14:21:20 comes after EndWork 14:00, so zero earlier-exit time is
			// expected.
			var earlierExitsTime = workHistory.GetEarlierExits();
			Assert.AreEqual(new TimeSpan(0, 0, 0), earlierExitsTime);
		}
		#endregion
	}
}
