/*
 * Runs an end-to-end check of the calculation engine for one employee over a single scheduled
 * workday with a 07:00–15:00 schedule, an 8 h norm and two overtime intervals. SetupEmployee
 * builds the employee, the calendar day, the attendance-type catalogue and two entry/exit pairs
 * into private fields. SetupTest then wraps those fields in a TaWorkPeriod that reaches one day
 * before and one day after the requested range. Each test calls these two methods in that order,
 * passes the period to CalculateWorkResults, reads the TaWorkHistory back and asserts one total.
 * On the calculated day the entry at 06:21:20 and the exit at 15:11:20 are 8 h 50 min apart, which
 * the tests expect to split into 8 h of PR work and 50 min of overtime, with no night, holiday,
 * delay or early-exit time.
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
    /// Each test rebuilds all input data before calculating. NUnit by default runs every test of a
    /// fixture on one instance, so the engine created in the constructor is the object that carries
    /// over between tests. SetupEmployee and SetupTest overwrite the fields each time.
    /// </summary>
    [TestFixture]
    public class T017_Staly
    {
        #region Private Fields

        /// <summary>
        /// Employee whose calendar holds the only workday definition; every event and the work
        /// period reference this same instance.
        /// </summary>
        private TaEmployee _employee = null;

        /// <summary>
        /// Start of the requested range. SetupEmployee sets it equal to the end, giving a one-day
        /// range that SetupTest widens by a day on each side.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the requested range; SetupTest shifts it one day later without checking it
        /// against the start.
        /// </summary>
        private DateTime _toDateTime;

        /// <summary>
        /// Holidays handed to the period; left empty in this scenario, which fits the
        /// sun-and-holiday assertion expecting zero.
        /// </summary>
        private List<TaHoliday> _holidays = null;
        /// <summary>
        /// Clock events for the employee: one entry/exit pair on the day before the calculated day
        /// and one pair on it.
        /// </summary>
        private List<TaEvent> _events = null;
        /// <summary>
        /// Absences handed to the period; empty in this scenario.
        /// </summary>
        private List<TAAbsence> _absences = null;
        /// <summary>
        /// Attendance-type catalogue filled by setupAttendanceTypes and handed to the period by
        /// reference.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes = null;
        /// <summary>
        /// Attendance-type pairs handed to the period; empty in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs = null;
        

        #endregion


        #region Public Properties

        /// <summary>
        /// Engine under test, assigned once in the constructor; each test calls
        /// CalculateWorkResults on it and then reads WorkHistory from it.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Period built by SetupTest from the private fields and passed to the engine; each
        /// SetupTest call replaces it.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        #endregion


        #region Constructors

        /// <summary>
        /// Creates the engine once per fixture instance; the test data is built inside each test,
        /// not here.
        /// </summary>
        public T017_Staly()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Builds the work period from whatever the fields hold, so SetupEmployee must run first.
        /// Otherwise the employee and the lists are still null, and _fromDateTime is still
        /// DateTime.MinValue, on which AddDays(-1) throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }

            // Widening by one day each way turns the single-day range into three days, which
            // brings the previous day's events into the period. The lists are assigned by
            // reference, so later changes to them through the fields would also show in the
            // period.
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

        #endregion
        
        
        #region Public Methods


        /// <summary>
        /// Runs the same two setup steps, in the same required order, that each test runs at its
        /// start.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }


        //Setup AttendanceTypes
        private void setupAttendanceTypes()
        {
            // A new list on each call, so running setup again does not pile up duplicate types.
            _attendancetypes = new List<TaAttendancePeriod>();

            // Regular work type. BeginEventId 1 and BeginEventCode 0 equal the EventTypeId and
            // EventCode of the entry events built in SetupEmployee. The PR assertion expects 8 h
            // under this code.
            _attendancetypes.Add(new TaAttendancePeriod
            {
			AttendanceTypeId = 1, 
			Code = "PR", 
			Name = "Praca", 
			ShortName = "", 
			Color = -4207141,
			PeriodType = TaAttendancePeriodType.Period, 
			BeginEventId =  1, 
			BeginEventCode = 0, 
			PredefinedCode = "PR", 
			ToWorkTime =  true, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Attendace });
		// Counterpart for the exit events: BeginEventId 2 and BeginEventCode 16 equal the exit
		// events' type id and code. ToWorkTime is false here, unlike PR.
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 2, 
			Code = "PP", 
			Name = "Poza pracą", 
			ShortName = "", 
			Color = -1286, 
			PeriodType = TaAttendancePeriodType.Period, 
			BeginEventId =  2, 
			BeginEventCode = 16, 
			PredefinedCode = "PP", 
			ToWorkTime =  false, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Attendace });
		// The remaining Period types follow the same shape with their own event ids and codes. No
		// event in this scenario carries any of these codes, since the events use only codes 0 and
		// 16.
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 3, 
			Code = "WS", 
			Name = "Wyjście służbowe", 
			ShortName = "", 
			Color = -4565549,
			PeriodType = TaAttendancePeriodType.Period, 
			BeginEventId =  3, 
			BeginEventCode = 17, 
			PredefinedCode = "WS", 
			ToWorkTime =  true, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Attendace });
		// One of the three IsBreak types in this catalogue, with PO and US2. SN and US2 still
		// count toward work time; PO does not.
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 4, 
			Code = "SN", 
			Name = "Śniadanie", 
			ShortName = "", 
			Color = -10496, 
			PeriodType = TaAttendancePeriodType.Period, 
			BeginEventId =  4, 
			BeginEventCode = 18, 
			PredefinedCode = "SN", 
			ToWorkTime =  true, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = true,
			AttendanceType = AdditionalsType.Attendace });
		// Break type that is excluded from work time because ToWorkTime is false.
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 5, 
			Code = "PO", 
			Name = "Przerwa obiadowa", 
			ShortName = "", 
			Color = -2448096, 
			PeriodType = TaAttendancePeriodType.Period, 
			BeginEventId =  5, 
			BeginEventCode = 19, 
			PredefinedCode = "PO", 
			ToWorkTime =  false, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = true,
			AttendanceType = AdditionalsType.Attendace });
		// Like PP, a Period type with ToWorkTime false. Its BeginEventId 11 shows that event ids
		// do not follow AttendanceTypeId.
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 6, 
			Code = "ZP", 
			Name = "Zwolnienie się pracownika", 
			ShortName = "", 
			Color = -38476,
			PeriodType = TaAttendancePeriodType.Period, 
			BeginEventId =  11, 
			BeginEventCode = 25, 
			PredefinedCode =  "ZP" , 
			ToWorkTime =  false, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Attendace });
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 7, 
			Code = "DYZ", 
			Name = "Dyżur", 
			ShortName = "", 
			Color = -6987, 
			PeriodType = TaAttendancePeriodType.Period, 
			BeginEventId =  12, 
			BeginEventCode = 26, 
			PredefinedCode = "DYZ", 
			ToWorkTime =  true, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Attendace });
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 8, 
			Code = "WSZ", 
			Name = "Wyjście służbowe z automatycznym zamknięciem", 
			ShortName = "", 
			Color = -2252579,
			PeriodType = TaAttendancePeriodType.Period, 
			BeginEventId =  18, 
			BeginEventCode = 150, 
			PredefinedCode = "WSZ", 
			ToWorkTime =  true, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Attendace });
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 9, 
			Code = "US1", 
			Name = "Użytkownika1", 
			ShortName = "", 
			Color = -11861886,
			PeriodType = TaAttendancePeriodType.Period, 
			BeginEventId =  13, 
			BeginEventCode = 101, 
			PredefinedCode =  "US1" , 
			ToWorkTime =  true, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Attendace });
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 10, 
			Code = "US2", 
			Name = "Przerwa na karmienie", 
			ShortName = "", 
			Color = -989556,
			PeriodType = TaAttendancePeriodType.Period, 
			BeginEventId =  14, 
			BeginEventCode = 102, 
			PredefinedCode =  "US2" , 
			ToWorkTime =  true, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = true,
			AttendanceType = AdditionalsType.Attendace });
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 11, 
			Code = "US3", 
			Name = "Użytkownika3", 
			ShortName = "", 
			Color = -3851, 
			PeriodType = TaAttendancePeriodType.Period, 
			BeginEventId =  15, 
			BeginEventCode = 103, 
			PredefinedCode = "US3", 
			ToWorkTime =  true, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Attendace });
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 12, 
			Code = "US4", 
			Name = "Użytkownika4", 
			ShortName = "", 
			Color = -1015680,
			PeriodType = TaAttendancePeriodType.Period, 
			BeginEventId =  16, 
			BeginEventCode = 104, 
			PredefinedCode = "US4", 
			ToWorkTime =  true, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Attendace });
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 13, 
			Code = "US5", 
			Name = "Przerwa ", 
			ShortName = "", 
			Color = -329006, 
			PeriodType = TaAttendancePeriodType.Period, 
			BeginEventId =  17, 
			BeginEventCode = 105, 
			PredefinedCode = "US5", 
			ToWorkTime =  true, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Attendace });
		// Ids 31 and 32 are added before 26–30, so the list follows insertion order rather than id
		// order.
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 31, 
			Code = "PNP", 
			Name = "Przerwa na papierosa", 
			ShortName = "", 
			Color = -5658199,
			PeriodType = TaAttendancePeriodType.Period, 
			BeginEventId =  22, 
			BeginEventCode = 36, 
			PredefinedCode = "PNP" , 
			ToWorkTime =  true, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Attendace });
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 32, 
			Code = "P15", 
			Name = "Przerwa do 15 min", 
			ShortName = "", 
			Color = -4684277, 
			PeriodType = TaAttendancePeriodType.Period, 
			BeginEventId =  23, 
			BeginEventCode = 37, 
			PredefinedCode = "P15", 
			ToWorkTime =  true, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Attendace });
		// First of the five Overtime types, N1 to N5, all counted to work time. The calendar day's
		// overtime intervals use ids 26 and 30 from this group.
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 26, 
			Code = "N1", 
			Name = "Nadgodziny 50%", 
			ShortName = "", 
			Color = -657931, 
			PeriodType = TaAttendancePeriodType.Period, 
			BeginEventId =  6, 
			BeginEventCode = 20, 
			PredefinedCode = "N1", 
			ToWorkTime =  true, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Overtime });
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 27, 
			Code = "N2", 
			Name = "Nadgodziny 100%", 
			ShortName = "", 
			Color = -1842205, 
			PeriodType = TaAttendancePeriodType.Period, 
			BeginEventId =  7, 
			BeginEventCode = 21, 
			PredefinedCode = "N2", 
			ToWorkTime =  true, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Overtime });
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 28, 
			Code = "N3", 
			Name = "Nadgodziny 3", 
			ShortName = "", 
			Color = -3618616, 
			PeriodType = TaAttendancePeriodType.Period, 
			BeginEventId =  8, 
			BeginEventCode = 22, 
			PredefinedCode = "N3", 
			ToWorkTime =  true, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Overtime });
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 29, 
			Code = "N4", 
			Name = "Nadgodziny 4", 
			ShortName = "", 
			Color = -9605779, 
			PeriodType = TaAttendancePeriodType.Period, 
			BeginEventId =  9, 
			BeginEventCode = 23, 
			PredefinedCode = "N4", 
			ToWorkTime =  true, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Overtime });
		// N5 is the code under which the N5 assertion expects the whole 50 min of overtime.
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 30, 
			Code = "N5", 
			Name = "Nadgodziny 5", 
			ShortName = "", 
			Color = -5526613, 
			PeriodType = TaAttendancePeriodType.Period, 
			BeginEventId =  10, 
			BeginEventCode = 24, 
			PredefinedCode = "N5", 
			ToWorkTime =  true, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Overtime });
		// First of the Day-type absence entries. They use -1 for BeginEventId and BeginEventCode,
		// so no event's ids match them. NN and UB are the only Day types with ToWorkTime false.
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 14, 
			Code = "NN", 
			Name = "Nieobecność nieusprawiedliwiona", 
			ShortName = "", 
			Color = -16777216,
			PeriodType = TaAttendancePeriodType.Day, 
			BeginEventId =  -1, 
			BeginEventCode = -1, 
			PredefinedCode = "NN", 
			ToWorkTime =  false, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Absence });
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 15, 
			Code = "NU", 
			Name = "Nieobecność usprawiedliwiona", 
			ShortName = "", 
			Color = -1468806, 
			PeriodType = TaAttendancePeriodType.Day, 
			BeginEventId =  -1, 
			BeginEventCode = -1, 
			PredefinedCode = "NU", 
			ToWorkTime =  true, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Absence });
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 16, 
			Code = "DE", 
			Name = "Delegacja", 
			ShortName = "", 
			Color = -12042869,
			PeriodType = TaAttendancePeriodType.Day, 
			BeginEventId =  -1, 
			BeginEventCode = -1, 
			PredefinedCode =  "DE" , 
			ToWorkTime =  true, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Absence });
		// Holiday is set on ONC and on the leave types UW through UO, but not on NN, NU, DE, KR or
		// CH.
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 17, 
			Code = "ONC", 
			Name = "Opieka nad członkiem rodziny", 
			ShortName = "", 
			Color = -3308225,
			PeriodType = TaAttendancePeriodType.Day, 
			BeginEventId =  -1, 
			BeginEventCode = -1, 
			PredefinedCode =  "ONC" , 
			ToWorkTime =  true, 
			Holiday = true, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Absence }); 
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 18, 
			Code = "KR", 
			Name = "Krwiodastwo", 
			ShortName = "", 
			Color = -16777216, 
			PeriodType = TaAttendancePeriodType.Day, 
			BeginEventId =  -1, 
			BeginEventCode = -1, 
			PredefinedCode = "KR", 
			ToWorkTime =  true, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Absence });
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 19, 
			Code = "UW", 
			Name = "Urlop wypoczynkowy", 
			ShortName = "", 
			Color = -12799119, 
			PeriodType = TaAttendancePeriodType.Day, 
			BeginEventId =  -1, 
			BeginEventCode = -1, 
			PredefinedCode = "UW", 
			ToWorkTime =  true, 
			Holiday = true, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Absence });
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 20, 
			Code = "UWZ", 
			Name = "Urlop na żądanie", 
			ShortName = "", 
			Color = -8355840, 
			PeriodType = TaAttendancePeriodType.Day, 
			BeginEventId =  -1, 
			BeginEventCode = -1, 
			PredefinedCode = "UWZ", 
			ToWorkTime =  true, 
			Holiday = true, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Absence });
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 21, 
			Code = "UM", 
			Name = "Urlop macierzyński", 
			ShortName = "", 
			Color = -14634326,
			PeriodType = TaAttendancePeriodType.Day, 
			BeginEventId =  -1, 
			BeginEventCode = -1, 
			PredefinedCode =  "UM" , 
			ToWorkTime =  true, 
			Holiday = true, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Absence });
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 22, 
			Code = "UT", 
			Name = "Urlop tacierzyński", 
			ShortName = "", 
			Color = -10510688, 
			PeriodType = TaAttendancePeriodType.Day, 
			BeginEventId =  -1, 
			BeginEventCode = -1, 
			PredefinedCode = "UT", 
			ToWorkTime =  true, 
			Holiday = true, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Absence });
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 23, 
			Code = "UWY", 
			Name = "Urlop wychowawczy", 
			ShortName = "", 
			Color = -13676721, 
			PeriodType = TaAttendancePeriodType.Day, 
			BeginEventId =  -1, 
			BeginEventCode = -1, 
			PredefinedCode = "UWY", 
			ToWorkTime =  true, 
			Holiday = true, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Absence });
		// The only Day type that has Holiday set and is also excluded from work time.
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 24, 
			Code = "UB", 
			Name = "Urlop bezpłatny", 
			ShortName = "", 
			Color = -16713062,
			PeriodType = TaAttendancePeriodType.Day, 
			BeginEventId =  -1, 
			BeginEventCode = -1, 
			PredefinedCode =  "UB" , 
			ToWorkTime =  false, 
			Holiday = true, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Absence });
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 25, 
			Code = "UO", 
			Name = "Urlop okolicznościowy", 
			ShortName = "", 
			Color = -6632142, 
			PeriodType = TaAttendancePeriodType.Day, 
			BeginEventId =  -1, 
			BeginEventCode = -1, 
			PredefinedCode = "UO", 
			ToWorkTime =  true, 
			Holiday = true, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Absence });
		// Added last with id 33, after 25, again out of id order. _absences is empty, so no Day
		// type is used by an absence in this scenario.
		_attendancetypes.Add(new TaAttendancePeriod {
			AttendanceTypeId = 33, 
			Code = "CH", 
			Name = "Zwolnienie chorobowe", 
			ShortName = "", 
			Color = -5103070,
			PeriodType = TaAttendancePeriodType.Day, 
			BeginEventId =  -1, 
			BeginEventCode = -1, 
			PredefinedCode =  "CH" , 
			ToWorkTime =  true, 
			Holiday = false, 
			ToLeaveAllowance = false,
			IsBreak = false,
			AttendanceType = AdditionalsType.Absence });
        }

        /// <summary>
        /// Builds all scenario data in dependency order: the range, the employee with an empty
        /// calendar, the single workday with its overtime intervals, the attendance catalogue, then
        /// the events and the empty lists. Every field gets new objects, so running it before each
        /// test leaves nothing over from earlier tests.
        /// </summary>
        private void SetupEmployee()
        {
            // Start and end are the same midnight, which gives a one-day range.
            _fromDateTime = new DateTime(2013, 1, 28, 00, 00, 00);
            _toDateTime = new DateTime(2013, 1, 28, 00, 00, 00);

            // CalendarDays starts empty and receives the single day built below. EmploymentDate
            // and DismissDate are both DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Kowal",
                FirstName = "Jan",
                Calendar = new TaCalendar {CalendarId = 0,CalendarName = "Kalendarz_001",CalendarYear = 2013,CalendarDays = new List<TaCalendarWorkDayDef>()},
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue,
            };

        	// Schedule for the calculated day: work runs 07:00–15:00 with an 8 h WorkHoursNorm
        	// inside a 05:00–17:00 day window. The night window starts at 22:00 and wraps past
        	// midnight to 06:00. Both precision flags are false, so the precision values of 30 sit
        	// beside them unused by the flags. The margins are 5 for the start and 3 for the end.
        	var calendarDay1 = new TaCalendarWorkDayDef
            {
				WorkDayDate = new DateTime(2013, 1, 28, 00, 00, 00),
                DayDefinitionId = 2282,
                Code = "DR7",
                Name = "Dzień roboczy 7-15",
                ColorCode = -12490271,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 05, 00, 00),
                DayDefEnd = new DateTime(2000, 1, 1, 17, 00, 00),
                StartWork = new DateTime(2000, 1, 1, 07, 00, 00),
                EndWork = new DateTime(2000, 1, 1, 15, 00, 00),
                TimeForExit = 0,
                LaterExitTime = new DateTime(2000, 1, 1, 17, 00, 00),
                EarlierEntryTime = new DateTime(2000, 1, 1, 05, 00, 00),
                OvertimeCalcType = 1,
                WorkHoursNorm = TimeSpan.Parse("08:00:00"),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 00, 00),
                NightTimeEnd = new DateTime(2000, 1, 1, 06, 00, 00),
            	NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2013, 1, 28, 00, 00, 00),
                BegEndWorkHour = new DateTime(2000, 1, 1, 00, 00, 00),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime =  DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2013,1,28,5,00,00),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint> { },
                ListNormativeMaxConstraints = new List<TaConstraint> { }
            };
        	// N5 overtime interval whose begin and end are equal, so it has zero length. Its
        	// TaAttendancePeriod is a separate object from the catalogue entry with id 30; it
        	// shares the id and the code but not the Color. The N5 and N1 assertions still expect
        	// all 50 min under N5 and none under N1.
        	calendarDay1.Overtimes.Add(new TaAttendanceInterval{AttType = TaIntervalType.TaOvertime,BeginInterval = new DateTime(2013, 1, 28, 08, 00, 00),EndInterval = new DateTime(2013, 1, 28, 08, 00, 00),AttendanceType = new TaAttendancePeriod{AttendanceTypeId=30,BeginEventId = 10,Code = "N5",Color = -5952982,Holiday = false,Name = "Nadgodziny 5",PeriodType = TaAttendancePeriodType.Period,ShortName = "",PredefinedCode = "N5",ToLeaveAllowance = false,ToWorkTime = true},Trim=false });
            // N1 interval spanning one hour, 08:00–09:00, inside the scheduled work time. Its
            // attendance object likewise repeats id 26 and code N1 with its own Name and Color.
            calendarDay1.Overtimes.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaOvertime, BeginInterval = new DateTime(2013, 1, 28, 08, 00, 00), EndInterval = new DateTime(2013, 1, 28, 09, 00, 00), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 26, BeginEventId = 6, Code = "N1", Color = -984833, Holiday = false, Name = "Nadgodziny 1", PeriodType = TaAttendancePeriodType.Period, ShortName = "", PredefinedCode = "N1", ToLeaveAllowance = false, ToWorkTime = true }, Trim = false });
            
            // This is the only day on the calendar, so the previous day's events have no day
            // definition of their own.
            _employee.Calendar.CalendarDays.Add(calendarDay1);
			
            // Fills the catalogue. It reads no other field, so its place within this method does
            // not affect the result.
            setupAttendanceTypes();

            // All events reference the same employee object. Controller address 3 goes with event
            // type 1 and code 0, and address 4 goes with type 2 and code 16.
            _events = new List<TaEvent>();
            // Previous-day entry at 06:50:10. With its exit at 16:04:10 this pair spans 9 h 14
            // min, a figure that appears in no expected total, so the assertions match the
            // calculated day's pair alone.
            _events.Add(
                new TaEvent
                {
                    EventID = 1,
                    AnEmployee = _employee,
                    EventController = new TaControlPoint
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "3",
                        Address = 3,
                        Name = "Wejście Biuro",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "",
                        IpPort = 0
                    },
                    EventDate = new DateTime(2013, 1, 27, 6, 50, 10),
                    IsDeleted = false,
                    TaType = new TaEventType
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true
                    }
                });
            // Exit that closes the previous-day pair, inside the widened period.
            _events.Add(
                new TaEvent
                {
                    EventID = 2,
                    AnEmployee = _employee,
                    EventController = new TaControlPoint
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "4",
                        Address = 4,
                        Name = "Wyjście Biuro",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "",
                        IpPort = 0
                    },
                    EventDate = new DateTime(2013, 1, 27, 16, 4, 10),
                    IsDeleted = false,
                    TaType = new TaEventType
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true
                    }
                });
            // Entry on the calculated day at 06:21:20. This is after the night window ends at
            // 06:00 and before work starts at 07:00, which fits the zero night time and zero delay
            // expected below.
            _events.Add(
                new TaEvent
                {
                    EventID = 3,
                    AnEmployee = _employee,
                    EventController = new TaControlPoint
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "3",
                        Address = 3,
                        Name = "Wejście Biuro",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "",
                        IpPort = 0
                    },
                    EventDate = new DateTime(2013, 1, 28, 6, 21, 20),
                    IsDeleted = false,
                    TaType = new TaEventType
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true
                    }
                });
            // Exit at 15:11:20, after the 15:00 end and before the 17:00 LaterExitTime. 15:11:20
            // minus 06:21:20 gives the 8 h 50 min the time assertions expect.
            _events.Add(
                new TaEvent
                {
                    EventID = 4,
                    AnEmployee = _employee,
                    EventController = new TaControlPoint
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "4",
                        Address = 4,
                        Name = "Wyjście Biuro",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "",
                        IpPort = 0
                    },
                    EventDate = new DateTime(2013, 1, 28, 15, 11, 20),
                    IsDeleted = false,
                    TaType = new TaEventType
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true
                    }
                });


            // Empty lists rather than null, handed to the period as they are.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        #region Testy
        /// <summary>
        /// Calculated work time, expected at 8 h 50 min: the full span of the day's pair, including
        /// overtime.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_28_2013_01_28IsWorkTimeOK()
        {
            // Builds fresh data, then the period. This order matters because SetupTest reads the
            // fields that SetupEmployee fills.
            SetupEmployee();

            SetupTest();
            // Fire Calculation

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Get results
            TaWorkHistory result = CalculationEngine.WorkHistory();

            // Check results
            TimeSpan CalcTimePeriod = result.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 50, 0), CalcTimePeriod);
        }

        /// <summary>
        /// Uses GetTimePeriod instead of GetCalcTimePeriod; in this scenario both are expected to
        /// return 8 h 50 min.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_28_2013_01_28IsTotalTimeOK()
        {
            SetupEmployee();

            SetupTest();
            // Fire Calculation

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Get results
            TaWorkHistory result = CalculationEngine.WorkHistory();

            // Check results
            TimeSpan CalcTimePeriod = result.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 50, 0), CalcTimePeriod);
        }

        /// <summary>
        /// Only time attributed to PR counts here. The expected 8 h equals WorkHoursNorm, and the
        /// remaining 50 min is expected under overtime.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_28_2013_01_28IsWorkTimeAttendanceOK()
        {
            SetupEmployee();

            SetupTest();
            // Fire Calculation

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Get results
            TaWorkHistory result = CalculationEngine.WorkHistory();

            // Check results
            TimeSpan CalcTimePeriod = result.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(8, 00, 0), CalcTimePeriod);
        }

        /// <summary>
        /// Zero night time expected, because both of the day's events fall between the 06:00 night
        /// end and the 22:00 night start.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_28_2013_01_28IsNightTimeOK()
        {
            SetupEmployee();

            SetupTest();
            // Fire Calculation

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Get results
            TaWorkHistory result = CalculationEngine.WorkHistory();

            // Check results
            TimeSpan NightPeriod = result.GetNightTime();
            Assert.AreEqual(new TimeSpan(0, 0, 0), NightPeriod);
        }

        /// <summary>
        /// All overtime codes together are expected to total 50 min. That is the 38 min 40 s
        /// between the 06:21:20 entry and the 07:00 start, plus the 11 min 20 s between the 15:00
        /// end and the 15:11:20 exit.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_28_2013_01_28IsOvertimeOK()
        {
            SetupEmployee();

            SetupTest();
            // Fire Calculation

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Get results
            TaWorkHistory result = CalculationEngine.WorkHistory();

            // Check results
            TimeSpan OvertimePeriod = result.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 50, 0), OvertimePeriod);
        }

        /// <summary>
        /// N1 is expected to be zero even though the calendar day has an N1 interval from 08:00 to
        /// 09:00.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_28_2013_01_28IsOvertimeN1OK()
        {
            SetupEmployee();

            SetupTest();
            // Fire Calculation

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Get results
            TaWorkHistory result = CalculationEngine.WorkHistory();

            // Check results
            TimeSpan OvertimePeriod = result.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), OvertimePeriod);
        }

        /// <summary>
        /// No interval on the day uses N2, and zero is expected. The same holds for N3 and N4
        /// below.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_28_2013_01_28IsOvertimeN2OK()
        {
            SetupEmployee();

            SetupTest();
            // Fire Calculation

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Get results
            TaWorkHistory result = CalculationEngine.WorkHistory();

            // Check results
            TimeSpan OvertimePeriod = result.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), OvertimePeriod);
        }

        [Test]
        public void HerbertGerstner2013_01_28_2013_01_28IsOvertimeN3OK()
        {
            SetupEmployee();

            SetupTest();
            // Fire Calculation

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Get results
            TaWorkHistory result = CalculationEngine.WorkHistory();

            // Check results
            TimeSpan OvertimePeriod = result.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), OvertimePeriod);
        }

        [Test]
        public void HerbertGerstner2013_01_28_2013_01_28IsOvertimeN4OK()
        {
            SetupEmployee();

            SetupTest();
            // Fire Calculation

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Get results
            TaWorkHistory result = CalculationEngine.WorkHistory();

            // Check results
            TimeSpan OvertimePeriod = result.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), OvertimePeriod);
        }

        /// <summary>
        /// N5 is expected to carry the whole 50 min, the same value as the GetOvertimesSum total.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_28_2013_01_28IsOvertimeN5OK()
        {
            SetupEmployee();

            SetupTest();
            // Fire Calculation

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Get results
            TaWorkHistory result = CalculationEngine.WorkHistory();

            // Check results
            TimeSpan OvertimePeriod = result.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 50, 0), OvertimePeriod);
        }

        /// <summary>
        /// Zero expected: the holidays list is empty, the day is a WorkDay, and
        /// SunAndHolidayCountBegin is set to 05:00 of that day.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_28_2013_01_28IsSunAndholidayOK()
        {
            SetupEmployee();

            SetupTest();
            // Fire Calculation

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Get results
            TaWorkHistory result = CalculationEngine.WorkHistory();

            // Check results
            TimeSpan SunAndHolidayear = result.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), SunAndHolidayear);
        }

        /// <summary>
        /// The 06:21:20 entry comes before the 07:00 start, so no delay is expected; DelayAfterTime
        /// is DateTime.MinValue.
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_28_2013_01_28IsDelaysOK()
        {
            SetupEmployee();

            SetupTest();
            // Fire Calculation

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Get results
            TaWorkHistory result = CalculationEngine.WorkHistory();

            // Check results
            TimeSpan Delays = result.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), Delays);
        }
    /// <summary>
    /// The 15:11:20 exit comes after the 15:00 end, so no early exit is expected;
    /// EarlierExitBeforeTime is DateTime.MinValue.
    /// </summary>
    [Test]
    public void HerbertGerstner2013_01_28_2013_01_28IsEarlierExitsOK()
    {
        SetupEmployee();

        SetupTest();
        // Fire Calculation

        CalculationEngine.CalculateWorkResults(WorkPeriod);
        // Get results
        TaWorkHistory result = CalculationEngine.WorkHistory();

        // Check results
        TimeSpan EarlierExits = result.GetEarlierExits();
        Assert.AreEqual(new TimeSpan(0, 0, 0), EarlierExits);
    }
    
    #endregion
        #endregion 

    }
}
