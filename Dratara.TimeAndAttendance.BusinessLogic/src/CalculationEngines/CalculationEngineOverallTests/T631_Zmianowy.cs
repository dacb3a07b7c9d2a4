/*
 * Sets up an NUnit scenario for one shift-based day. The setup builds an employee with a one-day
 * shift calendar, a catalogue of attendance types and two clock events, packs them into a
 * TaWorkPeriod, runs RmDrataraTaCalculationEngine on it and checks totals read from the resulting
 * TaWorkHistory. Every test repeats the same sequence: SetupEmployee fills the private fields,
 * SetupTest wraps those fields into a new WorkPeriod, CalculateWorkResults processes it, and then
 * WorkHistory is queried for one figure. SetupTest only passes on the fields' current references,
 * so it must follow SetupEmployee. The engine is created in the constructor, so tests that share a
 * fixture instance also share the engine.
 */
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;
using System;
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
	/// <summary>
	/// The scenario is one additional shift day, 2015-05-23, with a zero hour norm. It has an entry
	/// at 06:00:43 and a business exit at 11:13:06, with no later event. The assertions expect 5 h
	/// 13 min in total, all of it as N1 overtime, and zero for PR, night time, other overtime
	/// kinds, Sunday/holiday time, delays and early exits.
	/// </summary>
	[TestFixture]
	public class T631_Zmianowy
	{
		/// <summary>
		/// Rebuilt by every SetupEmployee call; the same instance becomes WorkPeriod.Employee and
		/// the AnEmployee of both events.
		/// </summary>
		private TaEmployee _employee;
		/// <summary>
		/// From and to are both 2015-05-23 00:00; SetupTest widens the range by one day on each
		/// side when it builds the WorkPeriod.
		/// </summary>
		private DateTime _fromDateTime;
		private DateTime _toDateTime;
		/// <summary>
		/// Holidays, absences and attendance-type pairs are given empty lists rather than null, so
		/// the period always carries collections.
		/// </summary>
		private List<TaHoliday> _holidays;
		/// <summary>
		/// Clock events in time order: an entry, then a business exit.
		/// </summary>
		private List<TaEvent> _events;
		private List<TAAbsence> _absences;
		/// <summary>
		/// Catalogue of 33 attendance types, replaced with a new list by each setupAttendanceTypes
		/// call rather than appended to.
		/// </summary>
		private List<TaAttendancePeriod> _attendancetypes;
		/// <summary>
		/// Stays empty in this scenario; no pairing between attendance types is defined.
		/// </summary>
		private List<TaAttendanceTypesPair> _attendanceTypesPairs;
   
        /// <summary>
        /// Has a public setter, so any ICalculationEngine can be put in its place; the tests use
        /// only CalculateWorkResults and WorkHistory from it.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Okres rozliczeniowy
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Creates the engine once per fixture instance; each test then runs a calculation on this
        /// same object with a freshly built WorkPeriod.
        /// </summary>
        public T631_Zmianowy()
		{
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Builds a new WorkPeriod from the fields as they are when called. It must run after
        /// SetupEmployee; otherwise Employee and the lists would be null on first use, or would be
        /// the objects from an earlier setup.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }

            // With the dates set by SetupEmployee, the period runs from 2015-05-22 00:00 to
            // 2015-05-24 00:00, one day on either side of the tested day.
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
        /// Runs the two setup steps in their required order, employee data first and period second;
        /// the tests in this fixture call the same two steps directly instead.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Fills the catalogue with three kinds of entry: Attendance types, Overtime types and
        /// whole-day Absence types. Attendance and Overtime types are Period types, each tied to a
        /// starting clock event through BeginEventId and BeginEventCode. Absence types are Day
        /// types and carry -1 in both event fields. The list is not sorted by AttendanceTypeId: 31
        /// and 32 come before 26 to 30, and 33 comes last.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            
           // PR is started by event type 1 with code 0, the same pair carried by the 06:00:43
           // entry event built in SetupEmployee.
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
                AttendanceType = AdditionalsType.Attendace});
            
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
                AttendanceType = AdditionalsType.Attendace});
            // WS is started by event type 3 with code 17, the same pair as the 11:13:06 event; it
            // counts to work time and is not a break.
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
                AttendanceType = AdditionalsType.Attendace});
            // SN is a break that still counts to work time, whereas PO below is a break that does
            // not; US2 is the only other type marked IsBreak.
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
                AttendanceType = AdditionalsType.Attendace});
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
                AttendanceType = AdditionalsType.Attendace});
            // From here on BeginEventId no longer equals AttendanceTypeId (type 6 uses event 11,
            // type 7 uses event 12), so the two ids cannot stand in for each other.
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
                AttendanceType = AdditionalsType.Attendace});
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
                AttendanceType = AdditionalsType.Attendace});
            // WSZ uses begin event code 150, outside the 16 to 26 range of the types above it.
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
                AttendanceType = AdditionalsType.Attendace});
            // US1 to US5 are started by event types 13 to 17 with codes 101 to 105.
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
                AttendanceType = AdditionalsType.Attendace});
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
                AttendanceType = AdditionalsType.Attendace});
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
                AttendanceType = AdditionalsType.Attendace});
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
                AttendanceType = AdditionalsType.Attendace});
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
                AttendanceType = AdditionalsType.Attendace});
            // PNP and P15 take ids 31 and 32 but are listed among the attendance types, ahead of
            // the overtime entries 26 to 30.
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
                AttendanceType = AdditionalsType.Attendace});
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
                AttendanceType = AdditionalsType.Attendace});
            // N1 to N5 are the Overtime types, started by event types 6 to 10 with codes 20 to 24;
            // N1 is the only code the assertions expect to be non-zero.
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
                AttendanceType = AdditionalsType.Overtime});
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
                AttendanceType = AdditionalsType.Overtime});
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
                AttendanceType = AdditionalsType.Overtime});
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
                AttendanceType = AdditionalsType.Overtime});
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
                AttendanceType = AdditionalsType.Overtime});
            // Absence types are whole-day entries with -1 as event id and code; NN and UB are the
            // only two of them that do not count to work time.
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
                AttendanceType = AdditionalsType.Absence});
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
                AttendanceType = AdditionalsType.Absence});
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
                AttendanceType = AdditionalsType.Absence});
            // Holiday is true for ONC and for every leave type from UW to UO, and false for NN,
            // NU, DE, KR and CH.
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
                AttendanceType = AdditionalsType.Absence});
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
                AttendanceType = AdditionalsType.Absence});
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
                AttendanceType = AdditionalsType.Absence});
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
                AttendanceType = AdditionalsType.Absence});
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
                AttendanceType = AdditionalsType.Absence});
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
                AttendanceType = AdditionalsType.Absence});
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
                AttendanceType = AdditionalsType.Absence});
            // UB is the only absence type with Holiday true but ToWorkTime false.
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
                AttendanceType = AdditionalsType.Absence});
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
                AttendanceType = AdditionalsType.Absence});
            // CH has id 33 and is appended last, after id 25; no TAAbsence uses any absence type
            // in this scenario, since _absences stays empty.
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
                AttendanceType = AdditionalsType.Absence});
        }

        /// <summary>
        /// Builds all inputs except the WorkPeriod: the date range, the employee, a calendar with
        /// one day definition, the attendance catalogue and the two events. It then resets the
        /// remaining lists to empty. Every call creates new objects, so each test starts from fresh
        /// input data.
        /// </summary>
        private void SetupEmployee()
        {
            // The tested range is the single day 2015-05-23; from and to are equal, and only
            // SetupTest adds the extra day on each side.
            _fromDateTime = new DateTime(2015, 5, 23, 0, 0, 0);
            _toDateTime = new DateTime(2015, 5, 23, 0, 0, 0);
            _employee = new TaEmployee();
            _employee.EmployeeId = 1;
            _employee.EmployeeTaid = "1234";
            _employee.LastName = "Kowalski";
            _employee.FirstName = "Jan ";
            // The calendar holds only the definition for 2015-05-23; the neighbouring days covered
            // by the widened WorkPeriod have no day entry.
            _employee.Calendar = new TaCalendar();
            _employee.Calendar.CalendarId = 1;
            _employee.Calendar.CalendarName = "[1] zmianowy";
            _employee.Calendar.CalendarYear = 2015;
            _employee.Calendar.CalendarDays = new List<TaCalendarWorkDayDef>();
            _employee.Groupid = 2;
            _employee.EmploymentDate = DateTime.MinValue;
            _employee.DismissDate = DateTime.MinValue;
           
            // Day definition DD8, an additional shifted work day; it is the only entry added to
            // CalendarDays.
            TaCalendarWorkDayDef dayDef = new TaCalendarWorkDayDef();
            dayDef.WorkDayDate = new DateTime(2015, 5, 23, 0, 0, 0);
            dayDef.DayDefinitionId = 474;
            dayDef.Code = "DD8";
            dayDef.Name = "zmianowy dodatkowy";
            dayDef.ColorCode = -5192482;
            // AdditionalWorkDay combined with the zero WorkHoursNorm set below is the setting
            // under which the assertions expect all worked time as N1 overtime and none as PR.
            dayDef.WorkDayType = TaWorkDayType.AdditionalWorkDay;
            dayDef.WorkingTimeType = TaWorkingTimeType.Shifted;
            dayDef.DayDefBegin = DateTime.MinValue;
            dayDef.DayDefEnd = DateTime.MinValue;
            // StartWork and EndWork are 00:00 on 2000-01-01 and 00:00 the next day, 24 hours
            // apart; these time fields use a year-2000 date while the tested day is in 2015.
            dayDef.StartWork = new DateTime(2000, 1, 1, 0, 0, 0);
            dayDef.EndWork = new DateTime(2000, 1, 2, 0, 0, 0);
            dayDef.TimeForExit = 0;
            dayDef.LaterExitTime = DateTime.MinValue;
            dayDef.EarlierEntryTime = DateTime.MinValue;
            dayDef.OvertimeCalcType = 1;
            // Zero norm: none of the day's time is expected to count as normal PR work.
            dayDef.WorkHoursNorm = new TimeSpan(0, 0, 0);
            // NightTimeEnd at 06:00 is earlier than NightTimeBegin at 22:00 on the same date, so
            // the 22:00 to 06:00 window crosses midnight. The recorded 06:00 to 11:13 lies outside
            // it, which matches the expected zero night time.
            dayDef.NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0);
            dayDef.NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0);
            // NumberOfShifts 3 equals the number of intervals added to Shifts below, and
            // BegFirstShiftDate at 06:00 equals the first shift's start.
            dayDef.NumberOfShifts = 3;
            dayDef.BegFirstShiftDate = new DateTime(2015, 5, 23, 6, 0, 0);
            dayDef.BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0);
            // Begin and end precision are enabled with 30, and the margins are 5 and 3. The raw
            // span between the two events is 5 h 12 min 23 s (06:00:43 to 11:13:06). The
            // assertions expect exactly 5 h 13 min, the span from 06:00 to 11:13.
            dayDef.BeginWorkPrecisionEnabled = true;
            dayDef.EndWorkPrecisionEnabled = true;
            dayDef.BeginWorkPresision = 30;
            dayDef.EndWorkPrecision = 30;
            dayDef.BeginWorkMargin = 5;
            dayDef.EndWorkMargin = 3;
            dayDef.DelayAfterTime = DateTime.MinValue;
            dayDef.EarlierExitBeforeTime = DateTime.MinValue;
            // Counting for Sundays and holidays begins at 00:00 on the tested day; with _holidays
            // empty, the Sunday/holiday assertion expects zero.
            dayDef.SunAndHolidayCountBegin = new DateTime(2015, 5, 23, 0, 0, 0);
            // All five lists start empty; only Overtimes and Shifts are filled below, while Breaks
            // and both constraint lists stay empty.
            dayDef.Breaks = new List<TaAttendanceInterval>();
            dayDef.Overtimes = new List<TaAttendanceInterval>();
            dayDef.Shifts = new List<TaAttendanceInterval>();
            dayDef.ListNormativeMinConstraints = new List<TaConstraint>();
            dayDef.ListNormativeMaxConstraints = new List<TaConstraint>();
            // The single overtime interval starts and ends at 2015-05-23 00:00, so it has zero
            // length; it is of type TaOvertime and is not trimmed.
            TaAttendanceInterval ot = new TaAttendanceInterval();    // Nadgodziny 
            ot.AttType = TaIntervalType.TaOvertime;
            ot.BeginInterval = new DateTime(2015, 5, 23, 0, 0, 0);
            ot.EndInterval = new DateTime(2015, 5, 23, 0, 0, 0);
            // A separate TaAttendancePeriod instance, not the catalogue entry. It shares
            // AttendanceTypeId 26, Code, PredefinedCode and Color with the catalogue's N1. Its
            // Name is "Nadgodziny 1", and its BeginEventCode, IsBreak and AttendanceType are not
            // set here.
            ot.AttendanceType = new TaAttendancePeriod();
            ot.AttendanceType.AttendanceTypeId = 26;
            ot.AttendanceType.Code = "N1";
            ot.AttendanceType.Name = "Nadgodziny 1";
            ot.AttendanceType.ShortName = "";
            ot.AttendanceType.Color = -657931;
            ot.AttendanceType.PeriodType = TaAttendancePeriodType.Period;
            ot.AttendanceType.BeginEventId = 6;
            ot.AttendanceType.PredefinedCode = "N1";
            ot.AttendanceType.ToWorkTime = true;
            ot.AttendanceType.Holiday = false;
            ot.AttendanceType.ToLeaveAllowance = false;
            
            ot.Trim = false;
            dayDef.Overtimes.Add(ot);
            // Three back-to-back 8-hour shifts follow: 06:00 to 14:00, 14:00 to 22:00, and 22:00
            // to 06:00 on 2015-05-24. Together they cover 24 hours from BegFirstShiftDate. Each
            // has a null AttendanceType and Trim false.
            TaAttendanceInterval s1 = new TaAttendanceInterval();      
            // I zmiana
            s1.AttType = TaIntervalType.TaShift;
            s1.BeginInterval = new DateTime(2015,5,23,6,0,0);
            s1.EndInterval = new DateTime(2015,5,23,14,0,0);
            s1.AttendanceType = null;
            s1.Trim = false;
            dayDef.Shifts.Add(s1);
            TaAttendanceInterval s2 = new TaAttendanceInterval();
            // II zmiana
            s2.AttType = TaIntervalType.TaShift;
            s2.BeginInterval = new DateTime(2015, 5, 23, 14, 0, 0);
            s2.EndInterval = new DateTime(2015, 5, 23, 22, 0, 0);
            s2.AttendanceType = null;
            s2.Trim = false;
            dayDef.Shifts.Add(s2);
            TaAttendanceInterval s3 = new TaAttendanceInterval();
            // III zmiana
            s3.AttType = TaIntervalType.TaShift;
            s3.BeginInterval = new DateTime(2015, 5, 23, 22, 0, 0);
            // The third shift ends on 2015-05-24 at 06:00, six hours past the WorkPeriod's end of
            // 2015-05-24 00:00.
            s3.EndInterval = new DateTime(2015, 5, 24, 6, 0, 0);
            s3.AttendanceType = null;
            s3.Trim = false;
            dayDef.Shifts.Add(s3);
            _employee.Calendar.CalendarDays.Add(dayDef);   
            // The catalogue is built inside SetupEmployee, which is one more reason SetupTest,
            // reading _attendancetypes, has to run afterwards.
            setupAttendanceTypes();
            // Only two events exist, an entry and then a business exit; no ordinary exit follows,
            // so the 11:13:06 business exit is the last event of the day.
            _events = new List<TaEvent>();
            // The entry carries event type 1 with code 0, PR's start pair, and comes 43 seconds
            // after the first shift's 06:00 start; the delay assertion still expects zero.
            _events.Add( new TaEvent(){
                EventID=5,
                AnEmployee = _employee,
                EventController= new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 1,
                    Name = "wejście",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015,5,23,6,0,43),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
             });
             
            // The business exit carries event type 3 with code 17, WS's start pair, at 11:13:06.
            // Its control point is a separate object holding the same values as the entry's.
            _events.Add(new TaEvent()
            {
                EventID = 6,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 1,
                    Name = "wejście",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 5, 23, 11, 13, 06),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 3,
                    EventCode = 17,
                    EventName = "Wyjście służbowe",
                    Predefined = true
                }
            });
            // Empty lists, not null, for absences, holidays and attendance-type pairs, so the
            // period has no absences, no holidays and no type pairs.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Every test repeats the full setup and calculation, then checks one figure; the
        /// recalculated work time is expected to be 5 h 13 min, the 06:00 to 11:13 span.
        /// </summary>
        [Test] // Czas pracy przeliczony
        public void Jan_Kowalski2015_05_23_2015_05_23IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            // WorkHistory is read only after CalculateWorkResults has run on the new WorkPeriod,
            // an order every test in this fixture keeps.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan calcTotalTime = history.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(5, 13, 0), calcTotalTime);
        }

        /// <summary>
        /// The plain time period is expected to equal the recalculated one here, both 5 h 13 min.
        /// </summary>
        [Test] // Czas pracy
        public void Jan_Kowalski2015_05_23_2015_05_23IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan totalTime = history.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(5, 13, 0), totalTime);
        }

        /// <summary>
        /// Although the entry event carries PR's start pair, PR's recalculated total is expected to
        /// be zero on this zero-norm additional day; the time is expected under N1 instead.
        /// </summary>
        [Test] // Czas pracy przeliczony typ PR
        public void Jan_Kowalski2015_05_23_2015_05_23IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan calcTotalTime = history.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTotalTime);
        }

        /// <summary>
        /// Night time is expected to be zero, since 06:00 to 11:13 lies outside the 22:00 to 06:00
        /// window set in the day definition.
        /// </summary>
        [Test] // Czas nocny
        public void Jan_Kowalski2015_05_23_2015_05_23IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan totalTime = history.GetNightTime();
            Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
        }

        /// <summary>
        /// The overtime sum is expected to equal the whole 5 h 13 min, so every recorded minute is
        /// expected to be overtime.
        /// </summary>
        [Test] // Nadgodziny
        public void Jan_Kowalski2015_05_23_2015_05_23IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan totalTime = history.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(5, 13, 0), totalTime);
        }

        /// <summary>
        /// All overtime is expected under N1, the same code as the single overtime interval in the
        /// day definition.
        /// </summary>
        [Test] // Nadgodziny typ 1
        public void Jan_Kowalski2015_05_23_2015_05_23IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan calcTotalTime = history.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(5, 13, 0), calcTotalTime);
        }

        /// <summary>
        /// N2 to N5 each expect zero, so the 5 h 13 min overtime sum has to come from N1 alone.
        /// </summary>
        [Test] // Nadgodziny typ 2
        public void Jan_Kowalski2015_05_23_2015_05_23IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan calcTotalTime = history.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTotalTime);
        }

        [Test] // Nadgodziny typ 3
        public void Jan_Kowalski2015_05_23_2015_05_23IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan calcTotalTime = history.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTotalTime);
        }

        [Test] // Nadgodziny typ 4
        public void Jan_Kowalski2015_05_23_2015_05_23IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan calcTotalTime = history.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTotalTime);
        }

        /// <summary>
        /// The last overtime-kind check; N5 is started by event code 24, which neither event in
        /// this scenario carries.
        /// </summary>
        [Test] // Nadgodziny typ 5
        public void Jan_Kowalski2015_05_23_2015_05_23IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan calcTotalTime = history.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), calcTotalTime);
        }

        /// <summary>
        /// Sunday and holiday time is expected to be zero, with an empty holiday list and counting
        /// beginning at 00:00 on the tested day.
        /// </summary>
        [Test] // Nadgodziny nadzielnicze
        public void Jan_Kowalski2015_05_23_2015_05_23IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan totalTime = history.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
        }

        /// <summary>
        /// Delays are expected to be zero even though the entry is recorded 43 seconds after the
        /// 06:00 shift start.
        /// </summary>
        [Test] // Spóźnienia
        public void Jan_Kowalski2015_05_23_2015_05_23IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan totalTime = history.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
        }

        /// <summary>
        /// Earlier exits are expected to be zero, even though no ordinary exit follows the 11:13:06
        /// business exit and the first shift runs until 14:00.
        /// </summary>
        [Test] // Wcześniejsze wyjścia
        public void Jan_Kowalski2015_05_23_2015_05_23IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan totalTime = history.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), totalTime);
        }
    }
}
