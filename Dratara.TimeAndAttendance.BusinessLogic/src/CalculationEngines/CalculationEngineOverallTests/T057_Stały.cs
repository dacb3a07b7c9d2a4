/*
 * Checks the calculation engine against one fixed-hours workday: an entry at 6:49:50, an
 * early-leave event at 12:00 and an exit at 15:01 that is flagged deleted. SetupEmployee fills the
 * instance fields with the employee, the single 7:00–15:00 calendar day, the attendance kinds and
 * the events. SetupTest then wraps those fields in a TaWorkPeriod that reaches one day past each
 * end. Every test reruns both methods in that order, passes WorkPeriod to CalculateWorkResults,
 * reads the result through WorkHistory and compares one total with an expected TimeSpan.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;

using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Test class used to test Work calculation.
    /// </summary>
    [TestFixture]
    public class T057_Stały
    {
        /// <summary>
        /// Engine under test, created once in the constructor. Tests that run on the same fixture
        /// instance reuse this object, so each test depends on CalculateWorkResults replacing what
        /// WorkHistory returns on every call.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Employee built by SetupEmployee. The same object is referenced from the work period and
        /// from each event's AnEmployee, so all three point at one employee and one calendar.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the day under test, midnight of 2015-01-05. SetupTest moves it back one day
        /// before putting it in the work period.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the day under test. It equals _fromDateTime, so the tested range is the single
        /// day 2015-01-05 until SetupTest widens it.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holiday list, left empty by SetupEmployee, so no date in the period is treated as a
        /// holiday.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events for the employee, filled by SetupEmployee. The list is not in time order,
        /// and one of its entries is marked deleted.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absence list, left empty, so the day's results come only from the calendar and the
        /// events.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance kinds that the engine can assign. Their Code values are the keys that
        /// GetAttendanceSumCalcTimePeriod is queried with in the tests, such as "PR" and "N1" to
        /// "N5".
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance type pairs, left empty for this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;


        /// <summary>
        /// Gets or sets the work period.
        /// </summary>
        /// <value>The work period.</value>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="T057_Stały"/> class.
        /// </summary>
        public T057_Stały() {
            // The concrete engine is fixed here. Switching it to another ICalculationEngine
            // changes what every test in the fixture exercises.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Used instead of SetupFixture.
        /// </summary>
        private void SetupTest() {
			
            if (WorkPeriod != null)
                WorkPeriod = null;            

            // The period is widened by one day at each end, so for 2015-01-05 it runs from
            // 2015-01-04 00:00 to 2015-01-06 00:00. The day under test and its whole 5:00–17:00
            // definition window therefore sit inside the period. The lists are assigned by
            // reference, so the period reads the same objects that SetupEmployee built.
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
        /// Initializes the data.
        /// </summary>
        public void InitializaData() {
            // The order matters. SetupTest only copies the fields, so calling it first would give
            // a period with default dates and null lists.
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Rebuilds the attendance kind list from scratch on each call. Kinds with PeriodType
        /// Period carry a BeginEventId and BeginEventCode that correspond to an event type's
        /// EventTypeId and EventCode. Kinds with PeriodType Day carry -1 in both fields. Ids are
        /// not in ascending order in the list; for example, 31 and 32 come before 26.
        /// </summary>
        private void setupAttendanceTypes() {
            _attendancetypes = new List<TaAttendancePeriod>();

            // Its BeginEventId 1 and BeginEventCode 0 equal the EventTypeId and EventCode of the
            // 6:49:50 entry event. The "PR" total that one test reads is summed under this kind's
            // Code, and ToWorkTime is true here.
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	1	,
            Code	=	"PR"	,
            Name	=	"Praca"	,
            ShortName	=	""	,
            Color	=	-4207141	,
            PeriodType	=	TaAttendancePeriodType.Period	,
            BeginEventId =	1	,
            BeginEventCode	=	0	,
            PredefinedCode	=	"PR"	,
            ToWorkTime	=	true	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Attendace	});
            // Its BeginEventId 2 and BeginEventCode 16 equal the type of the 15:01 exit event.
            // That event is flagged IsDeleted, and ToWorkTime is false for this kind.
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	2	,
            Code	=	"PP"	,
            Name	=	"Poza pracą"	,
            ShortName	=	""	,
            Color	=	-1286	,
            PeriodType	=	TaAttendancePeriodType.Period	,
            BeginEventId =	2	,
            BeginEventCode	=	16	,
            PredefinedCode	=	"PP"	,
            ToWorkTime	=	false	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Attendace	});
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	3	,
            Code	=	"WS"	,
            Name	=	"Wyjście służbowe"	,
            ShortName	=	""	,
            Color	=	-4565549	,
            PeriodType	=	TaAttendancePeriodType.Period	,
            BeginEventId =	3	,
            BeginEventCode	=	17	,
            PredefinedCode	=	"WS"	,
            ToWorkTime	=	true	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Attendace	});
            // Unlike the preceding kinds, this one sets IsBreak true with ToWorkTime true. No
            // event in this scenario uses its event id 4 or code 18.
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	4	,
            Code	=	"SN"	,
            Name	=	"Śniadanie"	,
            ShortName	=	""	,
            Color	=	-10496	,
            PeriodType	=	TaAttendancePeriodType.Period	,
            BeginEventId =	4	,
            BeginEventCode	=	18	,
            PredefinedCode	=	"SN"	,
            ToWorkTime	=	true	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	true	,
            AttendanceType	=	AdditionalsType.Attendace	});
            // IsBreak is true but ToWorkTime is false, which sets this break apart from the
            // previous one. No event in this scenario uses its event id 5 or code 19.
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	5	,
            Code	=	"PO"	,
            Name	=	"Przerwa obiadowa"	,
            ShortName	=	""	,
            Color	=	-2448096	,
            PeriodType	=	TaAttendancePeriodType.Period	,
            BeginEventId =	5	,
            BeginEventCode	=	19	,
            PredefinedCode	=	"PO"	,
            ToWorkTime	=	false	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	true	,
            AttendanceType	=	AdditionalsType.Attendace	});
            // Its BeginEventId 11 and BeginEventCode 25 equal the type of the 12:00 event, and its
            // ToWorkTime is false. The expected values line up with this: work time is 5:00, which
            // is 7:00 to 12:00, and earlier exits are 3:00, which is 12:00 to 15:00.
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	6	,
            Code	=	"ZP"	,
            Name	=	"Zwolnienie się pracownika"	,
            ShortName	=	""	,
            Color	=	-38476	,
            PeriodType	=	TaAttendancePeriodType.Period	,
            BeginEventId =	11	,
            BeginEventCode	=	25	,
            PredefinedCode	=	"ZP"	,
            ToWorkTime	=	false	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Attendace	});
            // Counts toward work time. No event in this scenario has type 12 or code 26, so it
            // does not appear in the results.
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	7	,
            Code	=	"DYZ"	,
            Name	=	"Dyżur"	,
            ShortName	=	""	,
            Color	=	-6987	,
            PeriodType	=	TaAttendancePeriodType.Period	,
            BeginEventId =	12	,
            BeginEventCode	=	26	,
            PredefinedCode	=	"DYZ"	,
            ToWorkTime	=	true	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Attendace	});
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	8	,
            Code	=	"WSZ"	,
            Name	=	"Wyjście służbowe z automatycznym zamknięciem"	,
            ShortName	=	""	,
            Color	=	-2252579	,
            PeriodType	=	TaAttendancePeriodType.Period	,
            BeginEventId =	18	,
            BeginEventCode	=	150	,
            PredefinedCode	=	"WSZ"	,
            ToWorkTime	=	true	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Attendace	});
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	9	,
            Code	=	"US1"	,
            Name	=	"Użytkownika1"	,
            ShortName	=	""	,
            Color	=	-11861886	,
            PeriodType	=	TaAttendancePeriodType.Period	,
            BeginEventId =	13	,
            BeginEventCode	=	101	,
            PredefinedCode	=	"US1"	,
            ToWorkTime	=	true	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Attendace	});
            // Another break kind with ToWorkTime true. It is not linked to any event in this
            // scenario.
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	10	,
            Code	=	"US2"	,
            Name	=	"Przerwa na karmienie"	,
            ShortName	=	""	,
            Color	=	-989556	,
            PeriodType	=	TaAttendancePeriodType.Period	,
            BeginEventId =	14	,
            BeginEventCode	=	102	,
            PredefinedCode	=	"US2"	,
            ToWorkTime	=	true	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	true	,
            AttendanceType	=	AdditionalsType.Attendace	});
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	11	,
            Code	=	"US3"	,
            Name	=	"Użytkownika3"	,
            ShortName	=	""	,
            Color	=	-3851	,
            PeriodType	=	TaAttendancePeriodType.Period	,
            BeginEventId =	15	,
            BeginEventCode	=	103	,
            PredefinedCode	=	"US3"	,
            ToWorkTime	=	true	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Attendace	});
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	12	,
            Code	=	"US4"	,
            Name	=	"Użytkownika4"	,
            ShortName	=	""	,
            Color	=	-1015680	,
            PeriodType	=	TaAttendancePeriodType.Period	,
            BeginEventId =	16	,
            BeginEventCode	=	104	,
            PredefinedCode	=	"US4"	,
            ToWorkTime	=	true	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Attendace	});
            // IsBreak is false even though this is a break kind. No event here uses its code 105.
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	13	,
            Code	=	"US5"	,
            Name	=	"Przerwa "	,
            ShortName	=	""	,
            Color	=	-329006	,
            PeriodType	=	TaAttendancePeriodType.Period	,
            BeginEventId =	17	,
            BeginEventCode	=	105	,
            PredefinedCode	=	"US5"	,
            ToWorkTime	=	true	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Attendace	});
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	31	,
            Code	=	"PNP"	,
            Name	=	"Przerwa na papierosa"	,
            ShortName	=	""	,
            Color	=	-5658199	,
            PeriodType	=	TaAttendancePeriodType.Period	,
            BeginEventId =	22	,
            BeginEventCode	=	36	,
            PredefinedCode	=	"PNP"	,
            ToWorkTime	=	true	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Attendace	});
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	32	,
            Code	=	"P15"	,
            Name	=	"Przerwa do 15 min"	,
            ShortName	=	""	,
            Color	=	-4684277	,
            PeriodType	=	TaAttendancePeriodType.Period	,
            BeginEventId =	23	,
            BeginEventCode	=	37	,
            PredefinedCode	=	"P15"	,
            ToWorkTime	=	true	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Attendace	});
            // First of the five kinds with AttendanceType Overtime, N1 to N5. Each has its own
            // event id (6 to 10) and code (20 to 24). The tests query each Code and expect zero,
            // since no overtime arises on this day.
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	26	,
            Code	=	"N1"	,
            Name	=	"Nadgodziny 50%"	,
            ShortName	=	""	,
            Color	=	-657931	,
            PeriodType	=	TaAttendancePeriodType.Period	,
            BeginEventId =	6	,
            BeginEventCode	=	20	,
            PredefinedCode	=	"N1"	,
            ToWorkTime	=	true	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Overtime	});
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	27	,
            Code	=	"N2"	,
            Name	=	"Nadgodziny 100%"	,
            ShortName	=	""	,
            Color	=	-1842205	,
            PeriodType	=	TaAttendancePeriodType.Period	,
            BeginEventId =	7	,
            BeginEventCode	=	21	,
            PredefinedCode	=	"N2"	,
            ToWorkTime	=	true	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Overtime	});
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	28	,
            Code	=	"N3"	,
            Name	=	"Nadgodziny 3"	,
            ShortName	=	""	,
            Color	=	-3618616	,
            PeriodType	=	TaAttendancePeriodType.Period	,
            BeginEventId =	8	,
            BeginEventCode	=	22	,
            PredefinedCode	=	"N3"	,
            ToWorkTime	=	true	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Overtime	});
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	29	,
            Code	=	"N4"	,
            Name	=	"Nadgodziny 4"	,
            ShortName	=	""	,
            Color	=	-9605779	,
            PeriodType	=	TaAttendancePeriodType.Period	,
            BeginEventId =	9	,
            BeginEventCode	=	23	,
            PredefinedCode	=	"N4"	,
            ToWorkTime	=	true	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Overtime	});
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	30	,
            Code	=	"N5"	,
            Name	=	"Nadgodziny 5"	,
            ShortName	=	""	,
            Color	=	-5526613	,
            PeriodType	=	TaAttendancePeriodType.Period	,
            BeginEventId =	10	,
            BeginEventCode	=	24	,
            PredefinedCode	=	"N5"	,
            ToWorkTime	=	true	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Overtime	});
            // First of the day-long kinds with AttendanceType Absence. This one has ToWorkTime
            // false and Holiday false. The absence list is empty, so none of these kinds are used
            // in this scenario.
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	14	,
            Code	=	"NN"	,
            Name	=	"Nieobecność nieusprawiedliwiona"	,
            ShortName	=	""	,
            Color	=	-16777216	,
            PeriodType	=	TaAttendancePeriodType.Day	,
            BeginEventId =	-1	,
            BeginEventCode	=	-1	,
            PredefinedCode	=	"NN"	,
            ToWorkTime	=	false	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Absence	});
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	15	,
            Code	=	"NU"	,
            Name	=	"Nieobecność usprawiedliwiona"	,
            ShortName	=	""	,
            Color	=	-1468806	,
            PeriodType	=	TaAttendancePeriodType.Day	,
            BeginEventId =	-1	,
            BeginEventCode	=	-1	,
            PredefinedCode	=	"NU"	,
            ToWorkTime	=	true	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Absence	});
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	16	,
            Code	=	"DE"	,
            Name	=	"Delegacja"	,
            ShortName	=	""	,
            Color	=	-12042869	,
            PeriodType	=	TaAttendancePeriodType.Day	,
            BeginEventId =	-1	,
            BeginEventCode	=	-1	,
            PredefinedCode	=	"DE"	,
            ToWorkTime	=	true	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Absence	});
            // Among the absence kinds, Holiday is set true for this one and for the leave kinds
            // that follow. Krwiodastwo and Zwolnienie chorobowe keep it false.
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	17	,
            Code	=	"ONC"	,
            Name	=	"Opieka nad członkiem rodziny"	,
            ShortName	=	""	,
            Color	=	-3308225	,
            PeriodType	=	TaAttendancePeriodType.Day	,
            BeginEventId =	-1	,
            BeginEventCode	=	-1	,
            PredefinedCode	=	"ONC"	,
            ToWorkTime	=	true	,
            Holiday	=	true	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Absence	});
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	18	,
            Code	=	"KR"	,
            Name	=	"Krwiodastwo"	,
            ShortName	=	""	,
            Color	=	-16777216	,
            PeriodType	=	TaAttendancePeriodType.Day	,
            BeginEventId =	-1	,
            BeginEventCode	=	-1	,
            PredefinedCode	=	"KR"	,
            ToWorkTime	=	true	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Absence	});
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	19	,
            Code	=	"UW"	,
            Name	=	"Urlop wypoczynkowy"	,
            ShortName	=	""	,
            Color	=	-12799119	,
            PeriodType	=	TaAttendancePeriodType.Day	,
            BeginEventId =	-1	,
            BeginEventCode	=	-1	,
            PredefinedCode	=	"UW"	,
            ToWorkTime	=	true	,
            Holiday	=	true	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Absence	});
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	20	,
            Code	=	"UWZ"	,
            Name	=	"Urlop na żądanie"	,
            ShortName	=	""	,
            Color	=	-8355840	,
            PeriodType	=	TaAttendancePeriodType.Day	,
            BeginEventId =	-1	,
            BeginEventCode	=	-1	,
            PredefinedCode	=	"UWZ"	,
            ToWorkTime	=	true	,
            Holiday	=	true	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Absence	});
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	21	,
            Code	=	"UM"	,
            Name	=	"Urlop macierzyński"	,
            ShortName	=	""	,
            Color	=	-14634326	,
            PeriodType	=	TaAttendancePeriodType.Day	,
            BeginEventId =	-1	,
            BeginEventCode	=	-1	,
            PredefinedCode	=	"UM"	,
            ToWorkTime	=	true	,
            Holiday	=	true	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Absence	});
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	22	,
            Code	=	"UT"	,
            Name	=	"Urlop tacierzyński"	,
            ShortName	=	""	,
            Color	=	-10510688	,
            PeriodType	=	TaAttendancePeriodType.Day	,
            BeginEventId =	-1	,
            BeginEventCode	=	-1	,
            PredefinedCode	=	"UT"	,
            ToWorkTime	=	true	,
            Holiday	=	true	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Absence	});
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	23	,
            Code	=	"UWY"	,
            Name	=	"Urlop wychowawczy"	,
            ShortName	=	""	,
            Color	=	-13676721	,
            PeriodType	=	TaAttendancePeriodType.Day	,
            BeginEventId =	-1	,
            BeginEventCode	=	-1	,
            PredefinedCode	=	"UWY"	,
            ToWorkTime	=	true	,
            Holiday	=	true	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Absence	});
            // The only absence kind here with both Holiday true and ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	24	,
            Code	=	"UB"	,
            Name	=	"Urlop bezpłatny"	,
            ShortName	=	""	,
            Color	=	-16713062	,
            PeriodType	=	TaAttendancePeriodType.Day	,
            BeginEventId =	-1	,
            BeginEventCode	=	-1	,
            PredefinedCode	=	"UB"	,
            ToWorkTime	=	false	,
            Holiday	=	true	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Absence	});
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	25	,
            Code	=	"UO"	,
            Name	=	"Urlop okolicznościowy"	,
            ShortName	=	""	,
            Color	=	-6632142	,
            PeriodType	=	TaAttendancePeriodType.Day	,
            BeginEventId =	-1	,
            BeginEventCode	=	-1	,
            PredefinedCode	=	"UO"	,
            ToWorkTime	=	true	,
            Holiday	=	true	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Absence	});
            // Id 33 is appended last, after 25, so the list order does not follow the id order.
            _attendancetypes.Add(new TaAttendancePeriod(){
            AttendanceTypeId	=	33	,
            Code	=	"CH"	,
            Name	=	"Zwolnienie chorobowe"	,
            ShortName	=	""	,
            Color	=	-5103070	,
            PeriodType	=	TaAttendancePeriodType.Day	,
            BeginEventId =	-1	,
            BeginEventCode	=	-1	,
            PredefinedCode	=	"CH"	,
            ToWorkTime	=	true	,
            Holiday	=	false	,
            ToLeaveAllowance	=	false	,
            IsBreak	=	false	,
            AttendanceType	=	AdditionalsType.Absence	});

        }

        /// <summary>
        /// Builds all the input data for 2015-01-05 into fresh objects on each call. Tests that run
        /// on the same fixture instance therefore do not share event or employee objects that an
        /// earlier calculation may have touched. Call this before SetupTest.
        /// </summary>
        private void SetupEmployee()
        {
            // Both bounds are midnight of the same day. The one-day widening in SetupTest is what
            // gives the period a length greater than zero.
            _fromDateTime = new DateTime(2015, 1, 5, 0, 0, 0);
            _toDateTime = new DateTime(2015, 1, 5, 0, 0, 0);

            // The calendar starts with an empty CalendarDays list, and the day definition below is
            // its only entry. EmploymentDate and DismissDate are both DateTime.MinValue.
            _employee = new TaEmployee {
            EmployeeId	=	2	,
            EmployeeTaid	=	"003"	,
            LastName	=	"Kowalski"	,
            FirstName	=	"Jan"	,
            Calendar	=	new TaCalendar
				{
					CalendarId = 0,
					CalendarName = "Kalendarz_001",
					CalendarYear = 2015,
					CalendarDays = new List<TaCalendarWorkDayDef>()					
				},
            Groupid	=	2	,
            EmploymentDate	=	DateTime.MinValue	,
            DismissDate	=	DateTime.MinValue	};

			// Defines a fixed 7:00–15:00 workday with an 8-hour norm, which equals EndWork minus
			// StartWork. The day window runs 5:00–17:00 and contains every event in this scenario,
			// from 6:49:50 to 15:01. Rounding precision is disabled for both begin and end. The
			// night window is 22:00–6:00, and no event falls in it, which matches the expected
			// night time of 0. The entry at 6:49:50 is before StartWork, which matches the
			// expected delay of 0.
			var calendarWorkDayDef = new TaCalendarWorkDayDef {
            WorkDayDate	=	new DateTime(2015, 1, 5, 0, 0, 0)	, //calcules done for this day
            DayDefinitionId	=	2143	,
            Code	=	"DR7"	,
            Name	=	"Dzień roboczy 7-15"	,
            ColorCode	=	-12490271	,
            WorkDayType	=	TaWorkDayType.WorkDay	,
            WorkingTimeType	=	TaWorkingTimeType.Fixed	,
            DayDefBegin	=	new DateTime(2015, 1, 5, 5, 0, 0)	,
            DayDefEnd	=	new DateTime(2015, 1, 5, 17, 0, 0)	,
            StartWork	=	new DateTime(2015, 1, 5, 7, 0, 0)	,
            EndWork	=	new DateTime(2015, 1, 5, 15, 0, 0)	,
            TimeForExit	=	0	,
            LaterExitTime	=	DateTime.MinValue	,
            EarlierEntryTime	=	DateTime.MinValue	,
            OvertimeCalcType	=	1	,
            WorkHoursNorm	=	new TimeSpan(8, 0, 0)	,
            NightTimeBegin	=	new DateTime(2000, 1, 1, 22, 0, 0)	,
            NightTimeEnd	=	new DateTime(2000, 1, 1, 6, 0, 0)	,
            NumberOfShifts	=	0	,
            BegFirstShiftDate	=	new DateTime(2015, 1, 5, 0, 0, 0)	,
            BegEndWorkHour	=	new DateTime(2000, 1, 1, 5, 0, 0)	,
            BeginWorkPrecisionEnabled	=	false	,
            EndWorkPrecisionEnabled	=	false	,
            BeginWorkPresision	=	30	,
            EndWorkPrecision	=	30	,
            BeginWorkMargin	=	5	,
            EndWorkMargin	=	5	,
            DelayAfterTime	=	DateTime.MinValue	,
            EarlierExitBeforeTime 	=	new DateTime(2000, 1, 1, 15, 0, 0)	,
            SunAndHolidayCountBegin	=	new DateTime(2015, 1, 5, 5, 0, 0)	,
            Breaks	=	new List<TaAttendanceInterval>(),
            Overtimes	=	new List<TaAttendanceInterval>(),
            Shifts	=	new List<TaAttendanceInterval>(),
            ListNormativeMinConstraints	=	new List<TaConstraint>(),
            ListNormativeMaxConstraints	=	new List<TaConstraint>()	,
            };
			// Without this line the calendar would have no definition for 2015-01-05.
			_employee.Calendar.CalendarDays.Add(calendarWorkDayDef);

            // Called here so the attendance kinds are rebuilt together with the employee and
            // events on every SetupEmployee call.
            setupAttendanceTypes();
            _events = new List<TaEvent>();
            // Entry at 6:49:50, about ten minutes before StartWork. The expected total of 8:11
            // equals 15:00 minus 6:49, which is this entry with its seconds dropped. Using the
            // full 6:49:50 would give 8:10:10.
            _events.Add(new TaEvent{
            EventID	=	46	,
            AnEmployee	=	_employee	,
            EventController	=	new TaControlPoint
            {
                ControlPointId	=	0	,
                ControlPointTaid	=	"1"	,
                Address	=	1	,
                Name	=	"Wejście Biuro"	,
                IsActive	=	false	,
                AttypeId	=	0	,
                IpAddress	=	""	,
                IpPort	=	0	},
            EventDate	=	new DateTime(2015, 1, 5, 6, 49, 50)	,
            IsDeleted	=	false	,
            TaType	=	new TaEventType
            {
                EventTypeId	=	1	,
                EventCode	=	0	,
                EventName	=	"Wejście"	,
                Predefined	=	true	}}) ;
            // Exit at 15:01, flagged IsDeleted true. The expected overtime is 0 and no minute past
            // 15:00 appears in the expected totals, so this event shows in none of them.
            _events.Add(new TaEvent{
            EventID	=	63	,
            AnEmployee	=	_employee	,
            EventController	=	new TaControlPoint
            {
                ControlPointId	=	0	,
                ControlPointTaid	=	"2"	,
                Address	=	2	,
                Name	=	"Wyjście Biuro"	,
                IsActive	=	false	,
                AttypeId	=	0	,
                IpAddress	=	""	,
                IpPort	=	0	},
            EventDate	=	new DateTime(2015, 1, 5, 15, 1, 0)	,
            IsDeleted	=	true	,
            TaType	=	new TaEventType
            {
                EventTypeId	=	2	,
                EventCode	=	16	,
                EventName	=	"Wyjście"	,
                Predefined	=	true	}}) ;
            // Early-leave event at 12:00. It is added after the 15:01 event, so the events list is
            // not sorted by EventDate.
            _events.Add(new TaEvent{
            EventID	=	696	,
            AnEmployee	=	_employee	,
            EventController	=	new TaControlPoint
            {
                ControlPointId	=	0	,
                ControlPointTaid	=	"2"	,
                Address	=	2	,
                Name	=	"Wyjście Biuro"	,
                IsActive	=	false	,
                AttypeId	=	0	,
                IpAddress	=	""	,
                IpPort	=	0	},
            EventDate	=	new DateTime(2015, 1, 5, 12, 0, 0)	,
            IsDeleted	=	false	,
            TaType	=	new TaEventType
            {
                EventTypeId	=	11	,
                EventCode	=	25	,
                EventName	=	"Zwolnienie się pracownika"	,
                Predefined	=	true	}}) ;

            // The absence and holiday lists are empty rather than null. The work period receives
            // valid, empty collections.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();

            // Empty pair list, so no pairing of attendance types is configured for this day.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        #region Employee-1-5-daily

        [Test]        
        public void BrandenMckay2015_01_05_2015_01_05IsWorkTimeOK()
        {
            // Every test rebuilds the data and the period before calculating, so the outcome does
            // not depend on which tests ran earlier.
            SetupEmployee();
            SetupTest();			
            // Calculation runs on the period built just above. The next call reads its result back
            // through WorkHistory.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            var calmtime = history.GetCalcTimePeriod();
            // Expects 5:00 of counted work time. That is 7:00 to 12:00: work counted from
            // StartWork rather than from the 6:49:50 entry, and ending at the 12:00 event.
            Assert.AreEqual(new TimeSpan(5, 0, 0), calmtime);            
        }

        [Test]        
        public void BrandenMckay2015_01_05_2015_01_05IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();			
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            var calmtime = history.GetTimePeriod();
            // Expects 8:11 of total time, which is 6:49 to 15:00. This exceeds the 5:00 of work
            // time because the total is not cut at the 12:00 event.
            Assert.AreEqual(new TimeSpan(8, 11, 00), calmtime);            
        }

        [Test]        
        public void BrandenMckay2015_01_05_2015_01_05IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();			
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            // The "PR" sum matches the 5:00 work total, so all counted work in this scenario falls
            // under that kind.
            var calmtime = history.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(5, 0, 0), calmtime);            
        }

        [Test]        
        public void BrandenMckay2015_01_05_2015_01_05IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();			
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            var calmtime = history.GetNightTime();	
            // Expects zero night time, because every event lies between 6:49:50 and 15:01, outside
            // the 22:00–6:00 window.
            Assert.AreEqual(new TimeSpan(0, 0, 0), calmtime);            
        }

        [Test]        
        public void BrandenMckay2015_01_05_2015_01_05IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();			
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            var calmtime = history.GetOvertimesSum();	
            // Expects no overtime in total. The per-kind checks for N1 to N5 that follow expect
            // zero as well.
            Assert.AreEqual(new TimeSpan(0, 0, 0), calmtime);            
        }

		#region dratara-formula
		[Test]        
        public void BrandenMckay2015_01_05_2015_01_05IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();			
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            var calmtime = history.GetAttendanceSumCalcTimePeriod("N1");	
            // Expects zero under the N1 code.
            Assert.AreEqual(new TimeSpan(0, 0, 0), calmtime);            
        }

        [Test]        
        public void BrandenMckay2015_01_05_2015_01_05IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();			
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            var calmtime = history.GetAttendanceSumCalcTimePeriod("N2");	
            // Expects zero under the N2 code.
            Assert.AreEqual(new TimeSpan(0, 0, 0), calmtime);            
        }

        [Test]        
        public void BrandenMckay2015_01_05_2015_01_05IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();			
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            var calmtime = history.GetAttendanceSumCalcTimePeriod("N3");	
            // Expects zero under the N3 code.
            Assert.AreEqual(new TimeSpan(0, 0, 0), calmtime);            
        }

        [Test]        
        public void BrandenMckay2015_01_05_2015_01_05IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();			
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            var calmtime = history.GetAttendanceSumCalcTimePeriod("N4");	
            // Expects zero under the N4 code.
            Assert.AreEqual(new TimeSpan(0, 0, 0), calmtime);            
        }

        [Test]        
        public void BrandenMckay2015_01_05_2015_01_05IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();			
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            var calmtime = history.GetAttendanceSumCalcTimePeriod("N5");	
            // Expects zero under the N5 code.
            Assert.AreEqual(new TimeSpan(0, 0, 0), calmtime);            
        }
		#endregion dratara-formula

		#region actually sunclosed
		[Test]        
        public void BrandenMckay2015_01_05_2015_01_05IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();			
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            var calmtime = history.GetSunAndHolidays();	
            // Expects zero Sunday and holiday time. 2015-01-05 is a Monday, and the holiday list
            // is empty.
            Assert.AreEqual(new TimeSpan(0, 0, 0), calmtime);            
        }

		[Test]        
        public void BrandenMckay2015_01_05_2015_01_05IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();			
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            var calmtime = history.GetDelays();	
            // Expects no delay, since the entry at 6:49:50 comes before StartWork at 7:00.
            Assert.AreEqual(new TimeSpan(0, 0, 0), calmtime);            
        }

        [Test]        
        public void BrandenMckay2015_01_05_2015_01_05IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();			
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            var calmtime = history.GetEarlierExits();	
            // Expects 3:00 of earlier exits, which is 12:00 to the 15:00 EndWork. This matches the
            // 12:00 event closing the working day.
            Assert.AreEqual(new TimeSpan(3, 0, 0), calmtime);            
        }
		#endregion actually sunclosed
		#endregion Employee-1-5-daily
    }
}
