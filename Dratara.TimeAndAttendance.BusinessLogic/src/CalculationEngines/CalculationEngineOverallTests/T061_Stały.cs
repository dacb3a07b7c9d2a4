/*
 * Builds one employee's night shift from 18:00 to 06:00 the next morning, runs it through the
 * calculation engine and checks the totals that come back. SetupEmployee fills the private fields
 * with one calendar day, the attendance and absence definitions, four clock events, and empty
 * absence, holiday and pair lists. SetupTest then wraps those fields into a TaWorkPeriod whose
 * range is widened by one day on each side. Every test runs the same sequence: SetupEmployee,
 * SetupTest, CalculateWorkResults, WorkHistory, then one getter whose TimeSpan is compared to a
 * fixed value. SetupEmployee must run before SetupTest, because SetupTest only reads the fields
 * and never fills them.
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
    /// NUnit by default uses one instance of a fixture for all of its tests, so the engine created
    /// in the constructor is shared by every test. Each test rebuilds its own input data before
    /// calling the engine.
    /// </summary>
    [TestFixture]
    public class T061_Stały
    {
        #region Private Data

        /// <summary>
        /// The calendar on this object holds the only defined work day. Each event built in
        /// SetupEmployee also points back to this same object through AnEmployee.
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// Midnight at the start of the shift day. SetupTest moves it one day earlier when it
        /// builds the period.
        /// </summary>
        private DateTime _fromDateTime;

        /// <summary>
        /// Midnight at the end of the shift day. SetupTest moves it one day later, so the period
        /// runs for 72 hours and has the shift day in the middle.
        /// </summary>
        private DateTime _toDateTime;

        /// <summary>
        /// Left empty by SetupEmployee, so these inputs give no holiday inside the period.
        /// </summary>
        private List<TaHoliday> _holidays;

        /// <summary>
        /// Clock events in the order they were added, which is not time order: the 18:00 entry is
        /// added after the 02:00 event.
        /// </summary>
        private List<TaEvent> _events;

        private List<TAAbsence> _absences;

        /// <summary>
        /// Attendance and absence definitions. Each Period-type entry has a BeginEventId and
        /// BeginEventCode that equal the EventTypeId and EventCode of the event type it pairs with.
        /// For example, WSZ has 18 and 150, the same values as the 02:00 event.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Assigned a new empty list in SetupEmployee and passed unchanged into the period.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        #endregion Private Data

        #region Public Properties

        /// <summary>
        /// Public and settable, so a different ICalculationEngine can be assigned before the tests
        /// call it. The constructor supplies the default.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// The input for CalculateWorkResults. SetupTest replaces it with a new object each time it
        /// runs.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        #endregion Public Properties

        #region Constructors
        public T061_Stały()
        {
            // Created once per fixture instance. Each test then feeds it a freshly built period.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        #endregion Constructors

        #region Setup Test Methods
        /// <summary>
        /// Builds the period from the current field values. If SetupEmployee has not run,
        /// _fromDateTime still holds DateTime.MinValue, and AddDays(-1) on it throws
        /// ArgumentOutOfRangeException, so the call order matters.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }
            // The one-day margins matter because the shift ends at 06:00, and the 06:17:10 event
            // and the 07:00 end of the day definition all come after _toDateTime. Only the extra
            // day puts them inside the period.
            WorkPeriod = new TaWorkPeriod
                    {
                        Employee = _employee,
                        FromDateTime = _fromDateTime.AddDays(-1),
                        ToDateTime = _toDateTime.AddDays(1),
                        Holidays = _holidays,
                        EventsList = _events,
                        Absences = _absences,
                        AttendanceTypes = _attendancetypes,
                        AttendanceTypesPairs = _attendanceTypesPairs,
                    };
        }
        #endregion Setup Test Methods

        #region Public Methods

        /// <summary>
        /// Runs the same two setup steps that every test runs, in the required order, but does not
        /// call the engine.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        #endregion Public Methods
        /// <summary>
        /// Fills _attendancetypes with 33 definitions. The trailing index comments are list
        /// positions. AttendanceTypeId equals index + 1 only for indexes 0 to 12; after that the
        /// ids jump to 31 and 32, then run 26 to 30, then 14 onward. Find entries by Code or id,
        /// not by position.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on every call, so calling SetupEmployee again replaces the definitions
            // instead of adding duplicates.
            _attendancetypes = new List<TaAttendancePeriod>();
			// PR uses BeginEventCode 0, the same EventCode as both entry events, and has
			// ToWorkTime true. The tests expect 8 hours under this code.
			_attendancetypes.Add(	//0
			new TaAttendancePeriod
			{
				AttendanceTypeId = 1,
				Code = "PR",
				Name = "Praca",
				ShortName ="",
				Color = -4207141,
				PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 1,
				BeginEventCode = 0,
				PredefinedCode = "PR",
				ToWorkTime = true,
				Holiday = false,
                ToLeaveAllowance = false,
                IsBreak = false,
                AttendanceType =AdditionalsType.Attendace
			});
			// PP uses code 16, the EventCode of the exit event type. The only exit event in this
			// scenario is marked deleted.
			_attendancetypes.Add(	//1
			new TaAttendancePeriod
			{
				AttendanceTypeId = 2,
				Code = "PP",
				Name = "Poza pracą",
				ShortName ="",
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
			_attendancetypes.Add(	//2
			new TaAttendancePeriod
			{
				AttendanceTypeId = 3,
				Code = "WS",
				Name = "Wyjście służbowe",
				ShortName ="",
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
			// SN, PO and US2 (indexes 3, 4 and 9) are the only entries with IsBreak true. Of
			// these, PO alone also has ToWorkTime false.
			_attendancetypes.Add(	//3
			new TaAttendancePeriod
			{
				AttendanceTypeId = 4,
				Code = "SN",
				Name = "Śniadanie",
				ShortName ="",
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
			_attendancetypes.Add(	//4
			new TaAttendancePeriod
			{
				AttendanceTypeId = 5,
				Code = "PO",
				Name = "Przerwa obiadowa",
				ShortName ="",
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
			// ZP is the only Period-type entry besides PP with ToWorkTime false. Its code 25 is
			// not used by any event here.
			_attendancetypes.Add(	//5
			new TaAttendancePeriod
			{
				AttendanceTypeId = 6,
				Code = "ZP",
				Name = "Zwolnienie się pracownika",
				ShortName ="",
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
			_attendancetypes.Add(	//6
			new TaAttendancePeriod
			{
				AttendanceTypeId = 7,
				Code = "DYZ",
				Name = "Dyżur",
				ShortName ="",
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
			// WSZ's BeginEventId 18 and BeginEventCode 150 equal the EventTypeId and EventCode of
			// the 02:00 event. Its ToWorkTime is true.
			_attendancetypes.Add(	//7
			new TaAttendancePeriod
			{
				AttendanceTypeId = 8,
				Code = "WSZ",
				Name = "Wyjście służbowe z automatycznym zamknięciem",
				ShortName ="",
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
			_attendancetypes.Add(	//8
			new TaAttendancePeriod
			{
				AttendanceTypeId = 9,
				Code = "US1",
				Name = "Użytkownika1",
				ShortName ="",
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
			_attendancetypes.Add(	//9
			new TaAttendancePeriod
			{
				AttendanceTypeId = 10,
				Code = "US2",
				Name = "Przerwa na karmienie",
				ShortName ="",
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
			_attendancetypes.Add(	//10
			new TaAttendancePeriod
			{
				AttendanceTypeId = 11,
				Code = "US3",
				Name = "Użytkownika3",
				ShortName ="",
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
			_attendancetypes.Add(	//11
			new TaAttendancePeriod
			{
				AttendanceTypeId = 12,
				Code = "US4",
				Name = "Użytkownika4",
				ShortName ="",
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
			_attendancetypes.Add(	//12
			new TaAttendancePeriod
			{
				AttendanceTypeId = 13,
				Code = "US5",
				Name = "Przerwa ",
				ShortName ="",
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
			_attendancetypes.Add(	//13
			new TaAttendancePeriod
			{
				AttendanceTypeId = 31,
				Code = "PNP",
				Name = "Przerwa na papierosa",
				ShortName ="",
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
			_attendancetypes.Add(	//14
			new TaAttendancePeriod
			{
				AttendanceTypeId = 32,
				Code = "P15",
				Name = "Przerwa do 15 min",
				ShortName ="",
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
			// Indexes 15 to 19 are the five Overtime entries, N1 to N5, with event codes 20 to 24.
			// No event in this scenario uses any of those codes, and the tests expect zero for
			// each.
			_attendancetypes.Add(	//15
			new TaAttendancePeriod
			{
				AttendanceTypeId = 26,
				Code = "N1",
				Name = "Nadgodziny 50%",
				ShortName ="",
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
			_attendancetypes.Add(	//16
			new TaAttendancePeriod
			{
				AttendanceTypeId = 27,
				Code = "N2",
				Name = "Nadgodziny 100%",
				ShortName ="",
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
			_attendancetypes.Add(	//17
			new TaAttendancePeriod
			{
				AttendanceTypeId = 28,
				Code = "N3",
				Name = "Nadgodziny 3",
				ShortName ="",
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
			_attendancetypes.Add(	//18
			new TaAttendancePeriod
			{
				AttendanceTypeId = 29,
				Code = "N4",
				Name = "Nadgodziny 4",
				ShortName ="",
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
			_attendancetypes.Add(	//19
			new TaAttendancePeriod
			{
				AttendanceTypeId = 30,
				Code = "N5",
				Name = "Nadgodziny 5",
				ShortName ="",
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

			// The 13 entries from here to the end are Day-type absences. Their BeginEventId and
			// BeginEventCode are both -1, so no clock event code lines up with them. NN and UB are
			// the only ones with ToWorkTime false.
			_attendancetypes.Add(	//20
			new TaAttendancePeriod
			{
				AttendanceTypeId = 14,
				Code = "NN",
				Name = "Nieobecność nieusprawiedliwiona",
				ShortName ="",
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
			_attendancetypes.Add(	//21
			new TaAttendancePeriod
			{
				AttendanceTypeId = 15,
				Code = "NU",
				Name = "Nieobecność usprawiedliwiona",
				ShortName ="",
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
			_attendancetypes.Add(	//22
			new TaAttendancePeriod
			{
				AttendanceTypeId = 16,
				Code = "DE",
				Name = "Delegacja",
				ShortName ="",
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
			// ONC, UW, UWZ, UM, UT, UWY, UB and UO are the absences with Holiday true. NN, NU, DE,
			// KR and CH have it false.
			_attendancetypes.Add(	//23
			new TaAttendancePeriod
			{
				AttendanceTypeId = 17,
				Code = "ONC",
				Name = "Opieka nad członkiem rodziny",
				ShortName ="",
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
			_attendancetypes.Add(	//24
			new TaAttendancePeriod
			{
				AttendanceTypeId = 18,
				Code = "KR",
				Name = "Krwiodastwo",
				ShortName ="",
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
			_attendancetypes.Add(	//25
			new TaAttendancePeriod
			{
				AttendanceTypeId = 19,
				Code = "UW",
				Name = "Urlop wypoczynkowy",
				ShortName ="",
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
			_attendancetypes.Add(	//26
			new TaAttendancePeriod
			{
				AttendanceTypeId = 20,
				Code = "UWZ",
				Name = "Urlop na żądanie",
				ShortName ="",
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
			_attendancetypes.Add(	//27
			new TaAttendancePeriod
			{
				AttendanceTypeId = 21,
				Code = "UM",
				Name = "Urlop macierzyński",
				ShortName ="",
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
			_attendancetypes.Add(	//28
			new TaAttendancePeriod
			{
				AttendanceTypeId = 22,
				Code = "UT",
				Name = "Urlop tacierzyński",
				ShortName ="",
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
			_attendancetypes.Add(	//29
			new TaAttendancePeriod
			{
				AttendanceTypeId = 23,
				Code = "UWY",
				Name = "Urlop wychowawczy",
				ShortName ="",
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
			_attendancetypes.Add(	//30
			new TaAttendancePeriod
			{
				AttendanceTypeId = 24,
				Code = "UB",
				Name = "Urlop bezpłatny",
				ShortName ="",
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
			_attendancetypes.Add(	//31
			new TaAttendancePeriod
			{
				AttendanceTypeId = 25,
				Code = "UO",
				Name = "Urlop okolicznościowy",
				ShortName ="",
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
			// CH is the last entry, at index 32, which brings the list to 33 definitions.
			_attendancetypes.Add(	//32
			new TaAttendancePeriod
			{
				AttendanceTypeId = 33,
				Code = "CH",
				Name = "Zwolnienie chorobowe",
				ShortName ="",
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
        /// Sets the date range, the employee, the single calendar day, the attendance definitions,
        /// the events and the empty lists. Every list is a new object, so each test starts from the
        /// same inputs even when the fixture instance is reused.
        /// </summary>
        private void SetupEmployee()
        {
            // Midnight of the shift day. The first event, at 17:40:10, falls on this day.
            _fromDateTime = new DateTime(2013, 1, 10, 0, 0, 0);
            // The next midnight. The 02:00 event, the 06:00 shift end and the 06:17:10 event all
            // fall after it.
            _toDateTime = new DateTime(2013, 1, 11, 0, 0, 0);
            // The calendar starts with an empty CalendarDays list, which gets its one entry below.
            // EmploymentDate and DismissDate are both DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 9,
                EmployeeTaid = "754",
                LastName = "Morgan",
                FirstName = "Toby",
                Calendar = new TaCalendar { CalendarId = 9, CalendarName = "[9] Produkcja IV", CalendarYear = 2013, CalendarDays = new List<TaCalendarWorkDayDef>() },
                Groupid = 6,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };
			// A Fixed working-time day. StartWork 18:00 to EndWork 06:00 is 12 hours, equal to
			// WorkHoursNorm. The 17:00 to 07:00 day definition adds one hour on each side. The
			// 22:00 to 06:00 night window overlaps the shift for 8 hours, which is the value the
			// night-time test expects. Both precision flags are false, although precision values
			// of 30 and 15 are set.
			TaCalendarWorkDayDef l0 = new TaCalendarWorkDayDef{
				WorkDayDate = new DateTime(2013,1,10,0,0,0),
				DayDefinitionId = 2102,
				Code = "ZII",
				Name = "Zmiana 18:00 - 06:00",
				ColorCode = -7722014,
				WorkDayType = TaWorkDayType.WorkDay,
				WorkingTimeType = TaWorkingTimeType.Fixed,
				DayDefBegin = new DateTime(2013,1,10,17,0,0),
				DayDefEnd = new DateTime(2013,1,11,7,0,0),
				StartWork = new DateTime(2013,1,10,18,0,0),
				EndWork = new DateTime(2013,1,11,6,0,0),
				TimeForExit = 0,
				LaterExitTime = DateTime.MinValue,
				EarlierEntryTime = DateTime.MinValue,
				OvertimeCalcType = 0,
				WorkHoursNorm = new TimeSpan(12,0,0),
				NightTimeBegin = new DateTime(2000,1,1,22,0,0),
				NightTimeEnd = new DateTime(2000,1,1,6,0,0),
				NumberOfShifts = 0,
				BegFirstShiftDate = new DateTime(2013,1,10,0,0,0),
				BegEndWorkHour = new DateTime(2000,1,1,0,0,0),
				BeginWorkPrecisionEnabled = false,
				EndWorkPrecisionEnabled = false,
				BeginWorkPresision = 30,
				EndWorkPrecision = 15,
				BeginWorkMargin = 5,
				EndWorkMargin = 3,
				DelayAfterTime = DateTime.MinValue,
				EarlierExitBeforeTime = DateTime.MinValue,
				SunAndHolidayCountBegin = new DateTime(2013,1,10,5,0,0),
				Breaks = new List<TaAttendanceInterval>(),
				Overtimes = new List<TaAttendanceInterval>(),
				Shifts = new List<TaAttendanceInterval>(),
				ListNormativeMinConstraints = new List<TaConstraint>(), // (Count = 0)
				ListNormativeMaxConstraints = new List<TaConstraint>() // (Count = 0)
			};
			// The only calendar day. The days before and after it, which the widened period also
			// covers, have no definition here.
			_employee.Calendar.CalendarDays.Add(l0);
            // Called after the calendar day is added and before the events are built. It fills
            // _attendancetypes.
            setupAttendanceTypes();
			// Four events, of which the first two are marked IsDeleted.
			_events = new List<TaEvent>();
			// A deleted entry at 17:40:10, just under 20 minutes before StartWork and 40 minutes
			// after DayDefBegin.
			_events.Add(	//0
			new TaEvent{
				EventID = 228,
				AnEmployee = _employee,
				EventController = new TaControlPoint{
					ControlPointId = 0,
					ControlPointTaid = "1",
					Address = 1,
					Name = "Wejście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013,1,10,17,40,10),
				IsDeleted = true,
				TaType = new TaEventType{
					EventTypeId = 1,
					EventCode = 0,
					EventName = "Wejście",
					Predefined = true
				}
			});
			// A deleted exit at 06:17:10, after EndWork and before the 07:00 DayDefEnd.
			_events.Add(	//1
			new TaEvent{
				EventID = 244,
				AnEmployee = _employee,
				EventController = new TaControlPoint{
					ControlPointId = 0,
					ControlPointTaid = "2",
					Address = 2,
					Name = "Wyjście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013,1,11,6,17,10),
				IsDeleted = true,
				TaType = new TaEventType{
					EventTypeId = 2,
					EventCode = 16,
					EventName = "Wyjście",
					Predefined = true
				}
			});
			// The live WSZ event at 02:00 splits the shift: 18:00 to 02:00 is 8 hours, and 02:00
			// to 06:00 is 4 hours.
			_events.Add(	//2
			new TaEvent{
				EventID = 755,
				AnEmployee = _employee,
				EventController = new TaControlPoint{
					ControlPointId = 0,
					ControlPointTaid = "8",
					Address = 8,
					Name = "Terminal RCP Wyjściowy",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013,1,11,2,0,0),
				IsDeleted = false,
				TaType = new TaEventType{
					EventTypeId = 18,
					EventCode = 150,
					EventName = "Wyjście służbowe z automatycznym zamknięciem",
					Predefined = true
				}
			});
			// The live entry at exactly 18:00, equal to StartWork. It is added last, so the list
			// is not in time order.
			_events.Add(	//3
			new TaEvent{
				EventID = 756,
				AnEmployee = _employee,
				EventController = new TaControlPoint{
					ControlPointId = 0,
					ControlPointTaid = "7",
					Address = 7,
					Name = "Terminal RCP Wejściowy",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013,1,10,18,0,0),
				IsDeleted = false,
				TaType = new TaEventType{
					EventTypeId = 1,
					EventCode = 0,
					EventName = "Wejście",
					Predefined = true
				}
			});
			// No absences, so none of the Day-type definitions is used by this scenario's inputs.
			_absences = new List<TAAbsence>(); // (Count = 0)
			_holidays = new List<TaHoliday>(); // (Count = 0);
            // An empty pair list, passed to the period like the other empty lists.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

		#region TobyMorgan_2013_01_10_2013_01_11 Tests

		/// <summary>
		/// Each test calls both setup methods itself, so its inputs do not depend on which tests
		/// ran before it on the shared fixture.
		/// </summary>
		[Test]
		public void TobyMorgan2013_01_10_2013_01_11IsWorkTimeOK()
		{
            SetupEmployee();
			SetupTest();

			// WorkHistory is read only after CalculateWorkResults has run on the period just
			// built.
			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // The expected 12 hours equals the 18:00 to 06:00 shift and WorkHoursNorm. It is also
            // 8 hours of PR plus the 4 hours from the 02:00 WSZ event to 06:00.
            TimeSpan result = workHistory.GetCalcTimePeriod();
			Assert.AreEqual(new TimeSpan(12, 0, 0), result);
		}
		[Test]
		public void TobyMorgan2013_01_10_2013_01_11IsTotalTimeOK()
		{
            SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // The total time from GetTimePeriod is also expected to be 12 hours, the same as the
            // calculated work time above.
            TimeSpan result = workHistory.GetTimePeriod();
			Assert.AreEqual(new TimeSpan(12, 0, 0), result);
		}
		[Test]
		public void TobyMorgan2013_01_10_2013_01_11IsWorkTimeAttendanceOK()
		{
            SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // 8 hours is the span from the 18:00 entry to the 02:00 WSZ event. The 4 hours after
            // 02:00 are not counted under PR.
            TimeSpan result = workHistory.GetAttendanceSumCalcTimePeriod("PR");
			Assert.AreEqual(new TimeSpan(8, 0, 0), result);
		}
		[Test]
		public void TobyMorgan2013_01_10_2013_01_11IsNightTimeOK()
		{
            SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // The night window runs from 22:00 to 06:00 and lies entirely inside the 18:00 to
            // 06:00 shift, giving 8 hours.
            TimeSpan result = workHistory.GetNightTime();
			Assert.AreEqual(new TimeSpan(8, 0, 0), result);
		}
		[Test]
		public void TobyMorgan2013_01_10_2013_01_11IsOvertimeOK()
		{
            SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Zero overtime is expected. The day's Overtimes list is empty, no event uses an N1 to
            // N5 code, and the calculated time equals the 12-hour norm.
            TimeSpan result = workHistory.GetOvertimesSum();
			Assert.AreEqual(new TimeSpan(0, 0, 0), result);
		}
		[Test]
		public void TobyMorgan2013_01_10_2013_01_11IsOvertimeN1OK()
		{
            SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // N1 is expected to be zero, like each of N2 to N5 in the tests that follow.
            TimeSpan result = workHistory.GetAttendanceSumCalcTimePeriod("N1");
			Assert.AreEqual(new TimeSpan(0, 0, 0), result);
		}
		[Test]
		public void TobyMorgan2013_01_10_2013_01_11IsOvertimeN2OK()
		{
            SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan result = workHistory.GetAttendanceSumCalcTimePeriod("N2");
			Assert.AreEqual(new TimeSpan(0, 0, 0), result);
		}
		[Test]
		public void TobyMorgan2013_01_10_2013_01_11IsOvertimeN3OK()
		{
            SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // The N3, N4 and N5 checks mirror N1 and N2. Each one looks up a single overtime code
            // and expects zero.
            TimeSpan result = workHistory.GetAttendanceSumCalcTimePeriod("N3");
			Assert.AreEqual(new TimeSpan(0, 0, 0), result);
		}
		[Test]
		public void TobyMorgan2013_01_10_2013_01_11IsOvertimeN4OK()
		{
            SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan result = workHistory.GetAttendanceSumCalcTimePeriod("N4");
			Assert.AreEqual(new TimeSpan(0, 0, 0), result);
		}
		[Test]
		public void TobyMorgan2013_01_10_2013_01_11IsOvertimeN5OK()
		{
            SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            TimeSpan result = workHistory.GetAttendanceSumCalcTimePeriod("N5");
			Assert.AreEqual(new TimeSpan(0, 0, 0), result);
		}
		[Test]
		public void TobyMorgan2013_01_10_2013_01_11IsSunAndholidayOK()
		{
            SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Zero is expected. The holiday list is empty and the shift runs from a Thursday
            // evening into Friday morning. SunAndHolidayCountBegin is set to 05:00 on the shift
            // day.
            TimeSpan result = workHistory.GetSunAndHolidays();
			Assert.AreEqual(new TimeSpan(0, 0, 0), result);
		}
		[Test]
		public void TobyMorgan2013_01_10_2013_01_11IsDelaysOK()
		{
            SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Zero delay is expected because the live entry at 18:00 matches StartWork exactly.
            TimeSpan result = workHistory.GetDelays();
			Assert.AreEqual(new TimeSpan(0, 0, 0), result);
		}
		[Test]
		public void TobyMorgan2013_01_10_2013_01_11IsEarlierExitsOK()
		{
            SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);

			TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Zero is expected, even though the last live event is the 02:00 WSZ event and the
            // only exit event is marked deleted.
            TimeSpan result = workHistory.GetEarlierExits();
			Assert.AreEqual(new TimeSpan(0, 0, 0), result);
		}

		#endregion TobyMorgan_2013_01_10_2013_01_11 Tests
    }
}
