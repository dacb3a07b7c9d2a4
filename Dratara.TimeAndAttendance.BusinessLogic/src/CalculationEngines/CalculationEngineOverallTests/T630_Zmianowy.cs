/*
 * Feeds the calculation engine one employee's single shifted working day and two reader events,
 * then checks the totals the engine reports for that day. SetupEmployee builds the employee, the
 * calendar day, the attendance-type table and the events into private fields. SetupTest then wraps
 * those fields in a TaWorkPeriod widened by a day on each side, so SetupEmployee has to run first.
 * Each test repeats that setup, passes the period to CalculateWorkResults, reads the result
 * through WorkHistory and compares one TimeSpan with its expected value. Calculated time, overall
 * time and N1 overtime are expected at 8 hours; PR, night time, N2 to N5, Sunday-and-holiday time,
 * delays and earlier exits are expected at zero.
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
    /// By default NUnit creates one instance per fixture, so all tests here share the engine built
    /// in the constructor and the WorkPeriod property. For that reason each test rebuilds its
    /// inputs and reruns the calculation instead of relying on what an earlier test left.
    /// </summary>
    [TestFixture]
    public class T630_Zmianowy
    {
        #region Properties
        /// <summary>
        /// The engine under test. Each test calls CalculateWorkResults first and only then
        /// WorkHistory, to read the figures it asserts on.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// The input passed to the engine. SetupTest replaces it from the private fields, so it
        /// reflects whatever SetupEmployee last stored.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }



        /// <summary>
        /// The employee whose calendar holds the single shifted day. Both events store this same
        /// object in AnEmployee, so it must be assigned before the event list is built.
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// Both ends of the test range are the same midnight. SetupTest widens them by one day on
        /// each side when it builds the period.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        /// <summary>
        /// SetupEmployee sets holidays and absences to empty lists, so no holiday or absence data
        /// enters the calculation.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Reader events built in SetupEmployee: an entry at 06:01 and an event of type 18 at
        /// 13:02.
        /// </summary>
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;

        /// <summary>
        /// Table of attendance, overtime and absence types filled by setupAttendanceTypes. The
        /// tests query results by the Code values it defines, such as PR and N1 to N5.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance-type pairs. SetupEmployee leaves this list empty for this case.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        #endregion

        /// <summary>
        /// Creates the concrete engine once per fixture instance. Nothing in this fixture recreates
        /// it between tests.
        /// </summary>
        public T630_Zmianowy()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        #region Setup state context
        /// <summary>
        /// Wraps the fields set by SetupEmployee in a new TaWorkPeriod. Calling it before
        /// SetupEmployee would copy null or stale fields into the period. Worked example: both
        /// fields are midnight of the test day, so the period runs from midnight of the day before
        /// to midnight of the day after, 48 hours. That span also contains the third shift, which
        /// ends at 06:00 on the following day.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }
            // Apart from the AddDays(-1) and AddDays(1) widening, every value comes straight from
            // the fields, so the day under test sits in the middle of the period.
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
        /// Makes the same two setup calls that every test makes inline, in the order they need:
        /// SetupEmployee fills the fields that SetupTest then reads.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        } 


        /// <summary>
        /// Builds a fresh table of 33 attendance types on each call. Period entries each pair a
        /// BeginEventId with a BeginEventCode, the same kind of numbering the reader events carry
        /// as EventTypeId and EventCode. Day entries carry -1 in both fields. AttendanceType splits
        /// the table into Attendace, Overtime and Absence groups. The ids are not in list order: 1
        /// to 13, then 31 and 32, then 26 to 30, then 14 to 25, and last 33.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list is created on every call, so repeating the setup does not append
            // duplicates to an earlier table.
            _attendancetypes = new List<TaAttendancePeriod>();

            // PR uses BeginEventId 1 and BeginEventCode 0, the same values as the EventTypeId and
            // EventCode of the 06:01 entry event. Even so, the tests expect zero PR calculated
            // time.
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
            // PP is the first Period entry with ToWorkTime false. Neither shown event carries its
            // event id 2 or its code 17's neighbour 16.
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
            // WS counts toward work time and differs from WSZ further down by its event id 3 and
            // code 17.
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
            // SN and PO both have IsBreak set, but only SN has ToWorkTime true, so by these flags
            // the two breaks differ in whether they count toward work time.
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
            // ZP does not count toward work time. Its event id 11 and code 25 lie outside the
            // range the overtime entries use, which is event ids 6 to 10 and codes 20 to 24.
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
            // WSZ uses BeginEventId 18 and BeginEventCode 150, which match the EventTypeId and
            // EventCode of the 13:02 event. That makes it the only table entry whose numbers agree
            // with that event. ToWorkTime is true for it.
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
            // US1 to US5 take event ids 13 to 17 and codes 101 to 105 in step. Among them only US2
            // has IsBreak set.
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
            // PNP and P15 have ids 31 and 32 yet come before ids 26 to 30 in the list, so a
            // position in this list does not follow AttendanceTypeId.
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
            // N1 to N5 form the Overtime group, with ids 26 to 30, event ids 6 to 10 and codes 20
            // to 24. The tests expect all 8 hours in N1 and none in N2 to N5. The calendar day's
            // overtime interval carries its own TaAttendancePeriod with the same id 26 and code
            // N1.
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

            // From here on the entries are the Absence group: PeriodType Day, with -1 in both
            // event fields. The absence list is left empty and no test queries any of these codes.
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
            // NN and UB are the only Day entries with ToWorkTime false.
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
            // Holiday is true for ONC, UW, UWZ, UM, UT, UWY, UB and UO, and false for NN, NU, DE,
            // KR and CH.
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
            // UB is the only Day entry that has Holiday set and also does not count toward work
            // time.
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
            // CH closes the table with id 33, out of sequence after 25. ToLeaveAllowance is false
            // on every entry in this table.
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
        /// Builds all per-test input into the private fields: the test range, the employee with a
        /// one-day shifted calendar, the attendance-type table, two reader events, and empty
        /// holiday, absence and pair lists. The events are added after _employee is assigned
        /// because each of them stores that object in AnEmployee. SetupTest must run after this
        /// method to turn the fields into a WorkPeriod.
        /// </summary>
        private void SetupEmployee()
        {
            // From and to are the same midnight, so the range names a single day. SetupTest turns
            // it into the surrounding 48-hour period.
            _fromDateTime	= new DateTime(2015,5,9,0,0,0);
            _toDateTime		= new DateTime(2015,5,9,0,0,0);

            // The calendar holds one day definition, for the test day only. It is an
            // AdditionalWorkDay with Shifted working time, a WorkHoursNorm of zero, and StartWork
            // and EndWork exactly one day apart. Its night window runs from 22:00 to 06:00; the
            // end is earlier in the day than the begin, so as a window it crosses midnight. The
            // tests pair the zero norm with 8 hours of N1 overtime and no PR time. Other days of
            // the widened period have no definition here.
            _employee = (new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "1234",
                LastName = "Kowalski",
                FirstName = "Jan ",
                Calendar = (new TaCalendar
                {
                    CalendarId = 1,
                    CalendarName = "[1] zmianowy",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>
                    {
                        ( new TaCalendarWorkDayDef
                        {
                            WorkDayDate = new DateTime(2015,5,9,0,0,0),
                            DayDefinitionId = 470,
                            Code = "DD8",
                            Name = "zmianowy dodatkowy",
                            ColorCode = -5192482,
                            WorkDayType = TaWorkDayType.AdditionalWorkDay,
                            WorkingTimeType = TaWorkingTimeType.Shifted,
                            DayDefBegin = DateTime.MinValue,
                            DayDefEnd = DateTime.MinValue,
                            StartWork = new DateTime(2000,1,1,0,0,0),
                            EndWork = new DateTime(2000,1,2,0,0,0),
                            TimeForExit = 0,
                            LaterExitTime = DateTime.MinValue,
                            EarlierEntryTime = DateTime.MinValue,
                            OvertimeCalcType = 1,
                            WorkHoursNorm = new TimeSpan(0),
                            NightTimeBegin = new DateTime(2000,1,1,22,0,0),
                            NightTimeEnd = new DateTime(2000,1,1,6,0,0),
                            NumberOfShifts = 3,
                            BegFirstShiftDate = new DateTime(2015,5,9,6,0,0),
                            BegEndWorkHour = new DateTime(2000,1,1,0,0,0),
                            BeginWorkPrecisionEnabled = true,
                            EndWorkPrecisionEnabled = true,
                            BeginWorkPresision = 30,
                            EndWorkPrecision = 30,
                            BeginWorkMargin = 5,
                            EndWorkMargin = 3,
                            DelayAfterTime = DateTime.MinValue,
                            EarlierExitBeforeTime = DateTime.MinValue,
                            SunAndHolidayCountBegin = new DateTime(2015,5,9,0,0,0),
                            Breaks = new List<TaAttendanceInterval>(),
                            Overtimes = new List<TaAttendanceInterval>
                            {
                                new TaAttendanceInterval
                                {
                                    // The day's only overtime interval begins and ends at the same
                                    // midnight, so it has zero length. Its AttendanceType has id
                                    // 26 and code N1, like the N1 entry in the attendance-type
                                    // table, but it sets fewer fields. The tests expect N1 to
                                    // receive all 8 hours of overtime.
                                    AttType = TaIntervalType.TaOvertime,
                                    BeginInterval = new DateTime(2015,5,9,0,0,0),
                                    EndInterval = new DateTime(2015,5,9,0,0,0),
                                    AttendanceType = new TaAttendancePeriod()
                                    {
                                        AttendanceTypeId = 26,
                                        Code = "N1",
                                        Name = "Nadgodziny 1",
                                        ShortName = "",
                                        Color = -657931,
                                        PeriodType = TaAttendancePeriodType.Period,
                                        BeginEventId = 6,
                                        PredefinedCode = "N1",
                                        ToWorkTime = true,
                                        Holiday = false,
                                        ToLeaveAllowance = false
                                    },
                                    Trim = false
                                }
                            },
                            Shifts = new List<TaAttendanceInterval>
                            {
                                new TaAttendanceInterval
                                {
                                    // Three back-to-back 8-hour shifts, 06:00-14:00, 14:00-22:00
                                    // and 22:00-06:00 on the next day, agree with NumberOfShifts 3
                                    // and BegFirstShiftDate at 06:00. Against the events: the
                                    // 06:01 entry lies 1 minute after the first shift starts, and
                                    // the 13:02 event lies 58 minutes before that shift ends at
                                    // 14:00. Both lie outside the 22:00-06:00 night window. With
                                    // BeginWorkMargin 5, EndWorkMargin 3 and precision 30 on the
                                    // day, the tests expect zero delays, earlier exits and night
                                    // time.
                                    AttType = TaIntervalType.TaShift,
                                    BeginInterval = new DateTime(2015,5,9,6,0,0),
                                    EndInterval = new DateTime(2015,5,9,14,0,0),
                                    AttendanceType = null,
                                    Trim = false
                                },
                                new TaAttendanceInterval
                                {
                                    AttType = TaIntervalType.TaShift,
                                    BeginInterval = new DateTime(2015,5,9,14,0,0),
                                    EndInterval = new DateTime(2015,5,9,22,0,0),
                                    AttendanceType = null,
                                    Trim = false
                                },
                                new TaAttendanceInterval
                                {
                                    AttType = TaIntervalType.TaShift,
                                    BeginInterval = new DateTime(2015,5,9,22,0,0),
                                    EndInterval = new DateTime(2015,5,10,6,0,0),
                                    AttendanceType = null,
                                    Trim = false
                                }
                            },
                            ListNormativeMinConstraints = new List<TaConstraint>(),
                            ListNormativeMaxConstraints = new List<TaConstraint>()
                        })
                    }
                }),
                Groupid = 2,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            });

            // The attendance-type table is rebuilt here on every setup. The events below use the
            // same event id and code numbering as its Period entries.
            setupAttendanceTypes();

            // Two events fall on the test day: an entry at 06:01 and the type-18 event at 13:02.
            // Taken raw they span 7 h 1 min, while the tests expect 8 h of calculated and overall
            // time, so the checked figures are not the plain difference of the two timestamps.
            _events = new List<TaEvent>();

            // EventTypeId 1 with EventCode 0 matches the BeginEventId and BeginEventCode of PR.
            _events.Add(new TaEvent()
            {
                EventID = 3,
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
                EventDate = new DateTime(2015, 5, 9, 06, 01, 00),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });



            // EventTypeId 18 with EventCode 150 matches WSZ only. It is read at the same control
            // point as the entry, and no further event of the entry type follows it on the day.
            _events.Add(new TaEvent()
            {
                EventID = 4,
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
                EventDate = new DateTime(2015, 5, 9, 13, 02, 00),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 18,
                    EventCode = 150,
                    EventName = "Wyjście służbowe z automatycznym zamknięciem",
                    Predefined = true
                }
            });



            // Absences and holidays stay empty, so the day has no absence or holiday entry. The
            // tests expect zero Sunday-and-holiday time.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();

            // No attendance-type pairs are defined for this case.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        #endregion

        #region Zmianowy

        #region Zmianowy 9.05.2015-09.05.2015

        /// <summary>
        /// Every test below runs the same sequence: SetupEmployee, SetupTest, CalculateWorkResults,
        /// then WorkHistory. Each therefore does not depend on the run order of the others, and the
        /// tests differ only in the getter they read. This one expects GetCalcTimePeriod to return
        /// 8 hours, the length of one shift, although only 7 h 1 min pass between the two events.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_09_2015_05_09IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory overallWH = CalculationEngine.WorkHistory();
            TimeSpan CalcTimePeriod = overallWH.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 0, 0), CalcTimePeriod); //Calculation time:
        }

        /// <summary>
        /// GetTimePeriod is expected to equal GetCalcTimePeriod at 8 hours, so for this case the
        /// overall and calculated times agree.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_09_2015_05_09IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory overallWH = CalculationEngine.WorkHistory();
            TimeSpan TimePeriod = overallWH.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 0, 0), TimePeriod); //Overall time:	
        }
        
        /// <summary>
        /// PR is queried by its Code. The expected zero, set against 8 hours of N1, means none of
        /// this additional day's time should be booked as PR.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_09_2015_05_09IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory overallWH = CalculationEngine.WorkHistory();
            TimeSpan AttendanceCalcTimePeriod = overallWH.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(0, 0, 0), AttendanceCalcTimePeriod);  //Attendance 'worktimeid' calc. time:
        }

        /// <summary>
        /// Both events, at 06:01 and 13:02, lie outside the day definition's 22:00-06:00 night
        /// window, and the expected night time is zero.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_09_2015_05_09IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory overallWH = CalculationEngine.WorkHistory();
            TimeSpan NightTime = overallWH.GetNightTime();
            Assert.AreEqual(new TimeSpan(0, 0, 0), NightTime);  //Night time:
        }
        /// <summary>
        /// All 8 hours are expected as overtime, equal to the calculated time, on a day whose
        /// WorkHoursNorm is zero.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_09_2015_05_09IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory overallWH = CalculationEngine.WorkHistory();
            TimeSpan OvertimesSum = overallWH.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(8, 0, 0), OvertimesSum);  //Overtimes:
        }
        /// <summary>
        /// The whole overtime sum is expected in N1, the type named by the day definition's
        /// overtime interval.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_09_2015_05_09IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory overallWH = CalculationEngine.WorkHistory();
            TimeSpan AttendanceCalcTimePeriod = overallWH.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(8, 0, 0), AttendanceCalcTimePeriod);  //Attendance 'overtimeid' calc. time:
        }
        
        /// <summary>
        /// N2 is expected to be zero because all 8 hours of overtime are expected in N1. N2 has
        /// event id 7 and code 21, which neither shown event carries.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_09_2015_05_09IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory overallWH = CalculationEngine.WorkHistory();
            TimeSpan AttendanceCalcTimePeriod = overallWH.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), AttendanceCalcTimePeriod);  //Attendance 'overtimeid' calc. time:
        }
        /// <summary>
        /// N3 has id 28 and event code 22 in the table. Neither shown event carries that code, and
        /// zero is expected.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_09_2015_05_09IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory overallWH = CalculationEngine.WorkHistory();
            TimeSpan AttendanceCalcTimePeriod = overallWH.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), AttendanceCalcTimePeriod);  //Attendance 'overtimeid' calc. time:
        }
        /// <summary>
        /// N4 has id 29 and event code 23. As with N2 and N3, nothing is expected to reach it while
        /// N1 takes the full 8 hours.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_09_2015_05_09IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory overallWH = CalculationEngine.WorkHistory();
            TimeSpan AttendanceCalcTimePeriod = overallWH.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), AttendanceCalcTimePeriod);  //Attendance 'overtimeid' calc. time:
        }
        /// <summary>
        /// N5 has id 30 and event code 24, the last of the Overtime group. Zero is expected,
        /// completing the check that overtime goes only to N1.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_09_2015_05_09IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory overallWH = CalculationEngine.WorkHistory();
            TimeSpan AttendanceCalcTimePeriod = overallWH.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), AttendanceCalcTimePeriod);  //Attendance 'overtimeid' calc. time:
        }
        /// <summary>
        /// The holiday list is empty, and the expected Sunday-and-holiday total is zero even though
        /// SunAndHolidayCountBegin is set to the test day's midnight.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_09_2015_05_09IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory overallWH = CalculationEngine.WorkHistory();
            TimeSpan SunAndHolidays = overallWH.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), SunAndHolidays);  //Sunand holidays:
        }
        /// <summary>
        /// The entry at 06:01 is 1 minute after the first shift starts at 06:00, yet zero delay is
        /// expected. The day definition leaves DelayAfterTime at DateTime.MinValue.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_09_2015_05_09IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory overallWH = CalculationEngine.WorkHistory();
            TimeSpan Delays = overallWH.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), Delays);  //Delays
        }
        /// <summary>
        /// The 13:02 event is 58 minutes before the first shift ends at 14:00, yet zero earlier
        /// exits are expected. The day definition has EarlierExitBeforeTime at DateTime.MinValue
        /// and TimeForExit at 0.
        /// </summary>
        [Test]
        public void Jan_Kowalski2015_05_09_2015_05_09IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory overallWH = CalculationEngine.WorkHistory();
            TimeSpan EarlierExits = overallWH.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), EarlierExits);  //Earlier exits:
        }

        #endregion


        #endregion
    }
}
