/*
 * Builds one working day of input data for the calculation engine and checks the figures it
 * reports for that day. SetupEmployee fills the private fields with an employee, a single-day
 * fixed 07:00–15:00 calendar with a 12:00–13:00 break, a catalog of attendance kinds and three
 * reader events. It leaves absences, holidays and attendance-type pairs empty. SetupTest then
 * wraps those fields in a TaWorkPeriod, so it must run after SetupEmployee. Each test rebuilds
 * both, calls CalculateWorkResults, reads WorkHistory and asserts one total: work time, total
 * time, per-code sums, night time, overtime, Sunday/holiday time, delays or earlier exits.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    using NUnit.Framework;

	[TestFixture]
    public class T062_Stały
    {
        #region Variables

        /// <summary>
        /// Filled by SetupEmployee and read by SetupTest; until SetupEmployee has run, all of these
        /// are null or default.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Set to the same midnight as _toDateTime, so the requested range is one day before
        /// SetupTest widens it.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalog built by setupAttendanceTypes, holding attendance, overtime and absence kinds;
        /// the engine receives it as WorkPeriod.AttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left as an empty list by SetupEmployee, so no attendance-type pairing is configured for
        /// this day.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        #endregion

        /// <summary>
        /// The engine under test; the public setter lets another ICalculationEngine implementation
        /// be plugged in before the tests run.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Replaced by a new instance on every SetupTest call, so results never read a period left
        /// over from an earlier test.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        /// <summary>
        /// NUnit by default runs all tests of a fixture on one instance, so they share this engine;
        /// each test recalculates before it reads WorkHistory.
        /// </summary>
        public T062_Stały()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        /// <summary>
        /// Copies the current field values into a fresh TaWorkPeriod, so SetupEmployee must run
        /// first or the period gets null lists and a default employee.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The period starts one day before _fromDateTime and ends one day after _toDateTime,
            // so here it runs from midnight the day before to midnight the day after the single
            // calendar day.
            this.WorkPeriod = new TaWorkPeriod
            {
				Employee = _employee,
				FromDateTime = this._fromDateTime.AddDays(-1),
				ToDateTime = this._toDateTime.AddDays(1),
				Holidays =  this._holidays,
				EventsList = this._events,
				Absences = this._absences,
				AttendanceTypes = this._attendancetypes,
				AttendanceTypesPairs = this._attendanceTypesPairs
			};
        }
        /// <summary>
        /// Runs the two setup steps in the order they need: SetupEmployee fills the fields and
        /// SetupTest reads them. The tests below call the same pair directly.
        /// </summary>
        public void InitializaData()
        {
            this.SetupEmployee();
            this.SetupTest();
        }


		#region Setups

		/// <summary>
		/// Replaces the catalog with a new list on each call, so repeated setups never accumulate
		/// duplicates. Period entries carry the event id and code that open them; Day entries use
		/// -1 for both.
		/// </summary>
		private void setupAttendanceTypes()
		{
			this._attendancetypes = new List<TaAttendancePeriod>();
			// BeginEventCode 0 here equals the EventCode of the "Wejście" event type used by the
			// entry events below.
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			// BeginEventCode 16 equals the EventCode of the "Wyjście" event type used by the exit
			// event below.
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			// Marked IsBreak yet ToWorkTime true, unlike the PO entry after it, which has IsBreak
			// true and ToWorkTime false.
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			// Same id and code as the lunch break attached to the calendar day; ToWorkTime false
			// here and in that copy.
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			// Ids jump from 13 to 31 here, and 26–30 follow below, so list order does not follow
			// AttendanceTypeId.
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			// The first of the five Overtime kinds N1–N5. Only N1 also appears among the calendar
			// day's overtime intervals.
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			// The first of the Absence kinds, all of Day type with -1 event id and code. Only NN
			// and UB among them have ToWorkTime false.
			this._attendancetypes.Add(
				new TaAttendancePeriod
				{
					AttendanceTypeId = 14,
					Code = "NN",
					Name = "Nieobecność nieusprawiedliwiona",
					ShortName = "",
					Color = unchecked((int)0xFF000000),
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			// Holiday is true for this entry and the leave kinds below, but false for NN, NU, DE,
			// KR and CH.
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
				{
					AttendanceTypeId = 18,
					Code = "KR",
					Name = "Krwiodastwo",
					ShortName = "",
					Color = unchecked((int)0xFF000000),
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
			this._attendancetypes.Add(
				new TaAttendancePeriod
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
		/// Builds all input data for the test day: the start and end dates, the employee and
		/// calendar, the attendance catalog, the events, and empty absences, holidays and pairs.
		/// Every list is newly created, so calling it again starts from a clean state.
		/// </summary>
		private void SetupEmployee()
		{
			// Start and end are the same day. SetupTest widens the range, but the calendar below
			// defines only this one day.
			this._fromDateTime = new DateTime(2015, 1, 2, 0, 0, 0);
			this._toDateTime = new DateTime(2015, 1, 2, 0, 0, 0);
			// Both EmploymentDate and DismissDate are DateTime.MinValue, and CalendarDays starts
			// empty until the single day is added below.
			_employee = new TaEmployee
			{
				EmployeeId = 1,
				EmployeeTaid = "002",
				LastName = "Nowacki",
				FirstName = "Adam",
				Calendar = new TaCalendar
				{
					CalendarId = 9,
					CalendarName = "[9] Tygodniowy 7:00 - 15:00",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
				},
				Groupid = 2,
				EmploymentDate = DateTime.MinValue,
				DismissDate = DateTime.MinValue
			};
			// A fixed-time workday with planned work from 07:00 to 15:00, a day window of
			// 05:00–21:00, an 8-hour norm and night time from 22:00 to 06:00. The precision flags
			// are false and the margins are set to 5 and 3.
			var calendarWorkDay_2015_01_02 = new TaCalendarWorkDayDef()
			{
				WorkDayDate = new DateTime(2015, 1, 2, 0, 0, 0),
				DayDefinitionId = 2140,
				Code = "DR7",
				Name = "Dzień roboczy 7-15",
				ColorCode = -12490271,
				WorkDayType = TaWorkDayType.WorkDay,
				WorkingTimeType = TaWorkingTimeType.Fixed,
				DayDefBegin = new DateTime(2000, 1, 1, 5, 0, 0),
				DayDefEnd = new DateTime(2000, 1, 1, 21, 0, 0),
				StartWork = new DateTime(2000, 1, 1, 7, 0, 0),
				EndWork = new DateTime(2000, 1, 1, 15, 0, 0),
				TimeForExit = 0,
				LaterExitTime = new DateTime(2000, 1, 1, 20, 0, 0),
				EarlierEntryTime = DateTime.MinValue,
				OvertimeCalcType = 1,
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
				DelayAfterTime = new DateTime(2000, 1, 1, 7, 0, 0),
				EarlierExitBeforeTime = new DateTime(2000, 1, 1, 15, 0, 0),
				SunAndHolidayCountBegin = new DateTime(2015, 1, 2, 5, 0, 0),
				Breaks = new List<TaAttendanceInterval>(),
				Overtimes = new List<TaAttendanceInterval>(),
				Shifts = new List<TaAttendanceInterval>(),
				ListNormativeMinConstraints = new List<TaConstraint>(),
				ListNormativeMaxConstraints = new List<TaConstraint>()
			};
			// Begin and end are both 07:00, so this overtime interval has zero length. Its nested
			// N1 type sets neither BeginEventCode, IsBreak nor AttendanceType.
			calendarWorkDay_2015_01_02.Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 2, 7, 0, 0),
					EndInterval = new DateTime(2015, 1, 2, 7, 0, 0),
					AttendanceType =
						new TaAttendancePeriod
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
							ToLeaveAllowance = false,
						},
					Trim = false
				}
			);
			// One-hour lunch break from 12:00 to 13:00 with ToWorkTime false. Its nested type is a
			// separate instance from the catalog's PO entry, with fewer properties set.
			calendarWorkDay_2015_01_02.Breaks.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaBreak,
					BeginInterval = new DateTime(2015, 1, 2, 12, 0, 0),
					EndInterval = new DateTime(2015, 1, 2, 13, 0, 0),
					AttendanceType = new TaAttendancePeriod
					{
						AttendanceTypeId = 5,
						Code = "PO",
						Name = "Przerwa obiadowa",
						ShortName = "",
						Color = -2448096,
						PeriodType = TaAttendancePeriodType.Period,
						BeginEventId = 5,
						PredefinedCode = "PO",
						ToWorkTime = false,
						Holiday = false,
						ToLeaveAllowance = false,
					},
					Trim = false
				}
			);

			// Adding to CalendarDays must happen after Overtimes and Breaks are filled only if the
			// calendar copies them. Here the same object is added, so later changes to it would
			// also be seen.
			_employee.Calendar.CalendarDays.Add(calendarWorkDay_2015_01_02);

			// Runs after the calendar is built and before the events. The events reference
			// _employee, which must already exist.
			this.setupAttendanceTypes();

			#region add events
			// Three events: an entry at 06:51:30, an exit at 15:20:40, and an entry at 12:51:00.
			// The last one is added after the exit, so the list is not in time order.
			this._events = new List<TaEvent>();
			this._events.Add(
				new TaEvent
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
				}
			);
			// The only exit of the day. Measured from the first entry at 06:51:30, it gives a span
			// of 8 h 29 min 10 s.
			this._events.Add(
				new TaEvent
				{
					EventID = 29,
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
					EventDate = new DateTime(2015, 1, 2, 15, 20, 40),
					IsDeleted = false,
					TaType = new TaEventType
					{
						EventTypeId = 2,
						EventCode = 16,
						EventName = "Wyjście",
						Predefined = true
					}
				}
			);
			// A second entry with no exit between it and the first entry. It falls inside the
			// 12:00–13:00 lunch break.
			this._events.Add(
				new TaEvent
				{
					EventID = 688,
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
					EventDate = new DateTime(2015, 1, 2, 12, 51, 0),
					IsDeleted = false,
					TaType = new TaEventType
					{
						EventTypeId = 1,
						EventCode = 0,
						EventName = "Wejście",
						Predefined = true
					}
				}
				);
			#endregion

			// Empty absences and holidays mean no Day-type absence and no public holiday touch
			// this day.
			this._absences = new List<TAAbsence>();
			this._holidays = new List<TaHoliday>();
			this._attendanceTypesPairs = new List<TaAttendanceTypesPair>();
		}
		#endregion

		#region Tests
		/// <summary>
		/// Expects 7:20, which equals 07:00 to 15:20 less the one-hour 12:00–13:00 break. That is
		/// counted time from the planned start to the exit with seconds dropped.
		/// </summary>
		[Test]
		public void HerbertGerstner2015_01_02_2015_01_02IsWorkTimeOK ()
		{
			// Every test rebuilds the data and recalculates, so the tests do not depend on run
			// order even though they share one engine.
			SetupEmployee();
			SetupTest();
			this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
			TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
			TimeSpan timePeriod = workHistory.GetCalcTimePeriod();
			Assert.AreEqual(new TimeSpan(7, 20, 0), timePeriod);
		}

		/// <summary>
		/// Expects 8:29, which equals the span from the first entry at 06:51:30 to the exit at
		/// 15:20:40 (8 h 29 min 10 s) with seconds dropped.
		/// </summary>
		[Test]
		public void HerbertGerstner2015_01_02_2015_01_02IsTotalTimeOK ()
		{
			SetupEmployee();
			SetupTest();
			this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
			TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
			TimeSpan timePeriod = workHistory.GetTimePeriod();
			Assert.AreEqual(new TimeSpan(8, 29, 0), timePeriod);
		}

		/// <summary>
		/// Expects 7:00 under code PR, which equals the planned 07:00–15:00 less the one-hour
		/// break. The 20 minutes after 15:00 are checked separately under N1.
		/// </summary>
		[Test]
		public void HerbertGerstner2015_01_02_2015_01_02IsWorkTimeAttendanceOK ()
		{
			SetupEmployee();
			SetupTest();
			this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
			TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
			TimeSpan timePeriod = workHistory.GetAttendanceSumCalcTimePeriod("PR");
			Assert.AreEqual(new TimeSpan(7, 00, 0), timePeriod);
		}

		/// <summary>
		/// Expects zero. The events lie between 06:51 and 15:21, outside the 22:00–06:00 night
		/// window of the day definition.
		/// </summary>
		[Test]
		public void HerbertGerstner2015_01_02_2015_01_02IsNightTimeOK ()
		{
			SetupEmployee();
			SetupTest();
			this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
			TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
			TimeSpan timePeriod = workHistory.GetNightTime();
			Assert.AreEqual(new TimeSpan(0, 00, 0), timePeriod);
		}

		/// <summary>
		/// Expects 0:20, which equals 15:00 to the exit at 15:20:40 with seconds dropped. This also
		/// matches the N1 sum checked next.
		/// </summary>
		[Test]
		public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeOK ()
		{
			SetupEmployee();
			SetupTest();
			this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
			TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
			TimeSpan timePeriod = workHistory.GetOvertimesSum();
			Assert.AreEqual(new TimeSpan(0, 20, 0), timePeriod);
		}

		/// <summary>
		/// Expects the whole 0:20 of overtime under N1, the only overtime kind attached to the
		/// calendar day.
		/// </summary>
		[Test]
		public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN1OK ()
		{
			SetupEmployee();
			SetupTest();
			this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
			TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
			TimeSpan timePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N1");
			Assert.AreEqual(new TimeSpan(0, 20, 0), timePeriod);
		}

		/// <summary>
		/// Expects zero for N2. No interval of the calendar day uses this code.
		/// </summary>
		[Test]
		public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN2OK ()
		{
			SetupEmployee();
			SetupTest();
			this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
			TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
			TimeSpan timePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N2");
			Assert.AreEqual(new TimeSpan(0, 0, 0), timePeriod);
		}

		/// <summary>
		/// Expects zero for N3. No interval of the calendar day uses this code.
		/// </summary>
		[Test]
		public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN3OK ()
		{
			SetupEmployee();
			SetupTest();
			this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
			TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
			TimeSpan timePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N3");
			Assert.AreEqual(new TimeSpan(0, 0, 0), timePeriod);
		}

		/// <summary>
		/// Expects zero for N4. No interval of the calendar day uses this code.
		/// </summary>
		[Test]
		public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN4OK ()
		{
			SetupEmployee();
			SetupTest();
			this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
			TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
			TimeSpan timePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N4");
			Assert.AreEqual(new TimeSpan(0, 0, 0), timePeriod);
		}

		/// <summary>
		/// Expects zero for N5. No interval of the calendar day uses this code.
		/// </summary>
		[Test]
		public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN5OK ()
		{
			SetupEmployee();
			SetupTest();
			this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
			TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
			TimeSpan timePeriod = workHistory.GetAttendanceSumCalcTimePeriod("N5");
			Assert.AreEqual(new TimeSpan(0, 0, 0), timePeriod);
		}

		/// <summary>
		/// Expects zero. The holiday list is empty and the only calendar day is of type WorkDay.
		/// </summary>
		[Test]
		public void HerbertGerstner2015_01_02_2015_01_02IsSunAndholidayOK ()
		{
			SetupEmployee();
			SetupTest();
			this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
			TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
			TimeSpan timePeriod = workHistory.GetSunAndHolidays();
			Assert.AreEqual(new TimeSpan(0, 0, 0), timePeriod);
		}

		/// <summary>
		/// Expects zero. The first entry at 06:51:30 is before DelayAfterTime at 07:00.
		/// </summary>
		[Test]
		public void HerbertGerstner2015_01_02_2015_01_02IsDelaysOK ()
		{
			SetupEmployee();
			SetupTest();
			this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
			TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
			TimeSpan timePeriod = workHistory.GetDelays();
			Assert.AreEqual(new TimeSpan(0, 0, 0), timePeriod);
		}

		/// <summary>
		/// Expects zero. The exit at 15:20:40 is after EarlierExitBeforeTime at 15:00.
		/// </summary>
		[Test]
		public void HerbertGerstner2015_01_02_2015_01_02IsEarlierExitsOK ()
		{
			SetupEmployee();
			SetupTest();
			this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
			TaWorkHistory workHistory = this.CalculationEngine.WorkHistory();
			TimeSpan timePeriod = workHistory.GetEarlierExits();
			Assert.AreEqual(new TimeSpan(0, 0, 0), timePeriod);
		}
		#endregion
	}
}
