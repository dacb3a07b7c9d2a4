/*
 * Builds one fixed scenario for the time-and-attendance calculation engine and checks the totals
 * it computes. The scenario is a three-shift calendar day, a catalogue of attendance, overtime and
 * absence types, and a list of badge events around a night shift. SetupEmployee fills the private
 * fields and SetupTest packs them into WorkPeriod, so the two must run in that order. Each test
 * repeats that pair and calls CalculateWorkResults on the shared engine. It then reads one figure
 * from WorkHistory and compares it with an expected TimeSpan.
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
    /// NUnit builds one instance of a fixture by default, so the engine created in the constructor
    /// serves every test. The tests stay independent because each one rebuilds all input and
    /// recalculates before it reads results.
    /// </summary>
    [ TestFixture ]
    public class T614_Zmianowy
    {

        /// <summary>
        /// The engine is the only state set here. The scenario data is filled later by
        /// SetupEmployee, so WorkPeriod stays null until SetupTest runs.
        /// </summary>
        public T614_Zmianowy()
        {

            CalculationEngine = new RmDrataraTaCalculationEngine();

        }

        /// <summary>
        /// SetupEmployee fills these inputs and SetupTest hands them to WorkPeriod. Each setup call
        /// replaces them with new objects rather than clearing the old ones.
        /// </summary>
        TaEmployee mEmployee;
        DateTime mFromDateTime;
        DateTime mToDateTime;
        List<TaHoliday> mHolidays;
        List<TaEvent> mEvents;
        List<TAAbsence> mAbsences;
        /// <summary>
        /// Catalogue of the attendance, overtime and absence types, filled by setupAttendanceTypes.
        /// Its Code values are the strings the tests pass to GetAttendanceSumCalcTimePeriod.
        /// </summary>
        List<TaAttendancePeriod> mattendancetypes;
        List<TaAttendanceTypesPair> mAttendanceTypesPairs;


        /// <summary>
        /// Any ICalculationEngine can be assigned; the tests use only CalculateWorkResults followed
        /// by WorkHistory on it.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input handed to CalculateWorkResults; every SetupTest call replaces it with a new
        /// object.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Must follow SetupEmployee, because it only reads the current field values. Called first,
        /// it would wrap a null employee and default DateTime values.
        /// </summary>
        private void SetupTest()
        {

            if (WorkPeriod != null)
               WorkPeriod = null;


            // The window runs from one day before mFromDateTime to one day after mToDateTime,
            // three whole days from midnight to midnight. The events of both days therefore fall
            // inside it, including those after midnight that close the 22:00–06:00 shift and the
            // deleted 14:01 exit.
            WorkPeriod = new TaWorkPeriod
            {
                Employee = mEmployee,
                FromDateTime = mFromDateTime.AddDays(-1),
                ToDateTime = mToDateTime.AddDays(1),
                Holidays = mHolidays,
                EventsList = mEvents,
                Absences = mAbsences,
                AttendanceTypes = mattendancetypes,
                AttendanceTypesPairs = mAttendanceTypesPairs
            };

        }
        /// <summary>
        /// Performs the same preparation the tests do inline, SetupEmployee before SetupTest; no
        /// test in this fixture calls it.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// The list is recreated on each call, so repeated setups never pile up duplicate types.
        /// Period types carry a begin event id and code, while Day types use -1 for both. Ids are
        /// not in list order: the overtime types 26–30 follow 31 and 32, and 33 comes last.
        /// </summary>
        private void setupAttendanceTypes()
        {
            mattendancetypes = new List<TaAttendancePeriod>();

            // Attendances
            mattendancetypes.Add(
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
            // BeginEventCode 16 equals the EventCode of the exit events in SetupEmployee, just as
            // PR's BeginEventCode 0 equals that of the entry events.
            mattendancetypes.Add(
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
            mattendancetypes.Add(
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
            // IsBreak and ToWorkTime are both true here, unlike PO below, which is a break with
            // ToWorkTime false.
            mattendancetypes.Add(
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
            mattendancetypes.Add(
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
            mattendancetypes.Add(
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
            mattendancetypes.Add(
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
            mattendancetypes.Add(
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
            mattendancetypes.Add(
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
            // Another break that still counts toward work time (IsBreak and ToWorkTime both true).
            mattendancetypes.Add(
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
            mattendancetypes.Add(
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
            mattendancetypes.Add(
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
            mattendancetypes.Add(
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
            // Ids jump to 31 and 32 for these two Period types; the catalogue is looked up by its
            // fields, not by position.
            mattendancetypes.Add(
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
            mattendancetypes.Add(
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
            // Overtime types use ids 26–30 with AttendanceType Overtime. N1 is the one the
            // calendar day names in its Overtimes list and the only one a test expects to be
            // non-zero.
            mattendancetypes.Add(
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
            mattendancetypes.Add(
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
            mattendancetypes.Add(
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
            mattendancetypes.Add(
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
            mattendancetypes.Add(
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

            // Absences
            mattendancetypes.Add(
 new TaAttendancePeriod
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
            // Same Day type as NN above, but with ToWorkTime true.
            mattendancetypes.Add(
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
            mattendancetypes.Add(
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
            mattendancetypes.Add(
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
            mattendancetypes.Add(
 new TaAttendancePeriod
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
            mattendancetypes.Add(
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
            mattendancetypes.Add(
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
            mattendancetypes.Add(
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
            mattendancetypes.Add(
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
            mattendancetypes.Add(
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
            // The only absence type with Holiday true and ToWorkTime false.
            mattendancetypes.Add(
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
            mattendancetypes.Add(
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
            // mAbsences stays empty, so no absence record in this scenario refers to this or any
            // other Day type.
            mattendancetypes.Add(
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
        /// Rebuilds every input from scratch. That covers the employee with a one-day calendar, the
        /// catalogue via setupAttendanceTypes, the badge events, and empty absence, holiday and
        /// pair lists. Each call replaces the previous objects, so a test never sees data changed
        /// by an earlier one.
        /// </summary>
        private void SetupEmployee()
        {



            // Two midnights one day apart; SetupTest widens them by a day on each side.
            mFromDateTime = new DateTime(2015, 1, 27, 0, 0, 0);
            mToDateTime = new DateTime(2015, 1, 28, 0, 0, 0);

            // The calendar's day list starts empty and gets exactly one definition below, for the
            // first day only. EmploymentDate lies before that day and DismissDate is MinValue.
            mEmployee = new TaEmployee{
				EmployeeId=3,
				EmployeeTaid="004",
				LastName="Nowak",
				FirstName="Jan",
				Calendar = new TaCalendar {
					CalendarId=0,
					CalendarName="Kalendarz_001",
					CalendarYear=2015,
					CalendarDays=new List<TaCalendarWorkDayDef>(),
				},
				Groupid=3,
				EmploymentDate=new DateTime(2015,1,1,11,18,17),
				DismissDate=DateTime.MinValue,
				};
            // calWC keeps a reference to the day just added, so its Overtimes and Shifts lists can
            // be filled after the initializer.
            TaCalendarWorkDayDef calWC;
            // A shifted work day with three shifts from 06:00 and an 8-hour norm; StartWork and
            // EndWork are exactly 24 hours apart. NightTimeEnd's clock time, 06:00, is earlier
            // than NightTimeBegin's 22:00, a window across midnight that equals the third shift.
            // The 30-minute precisions with 5-minute margins fit the expected 9:30 work time as
            // 22:00–07:30. In that span the 21:50 entry is moved up to the shift start and 07:42
            // is cut to the 30-minute step below.
            mEmployee.Calendar.CalendarDays.Add(calWC = new TaCalendarWorkDayDef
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
                OvertimeCalcType = 1,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 3,
                BegFirstShiftDate = new DateTime(2015, 1, 27, 6, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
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
            }
                );
            // One N1 overtime interval whose begin and end are both 08:00. Its attendance type is
            // a separate object from the catalogue's N1, sharing id 26 and code N1.
            // BeginEventCode, IsBreak and AttendanceType are left unset, so they keep their
            // defaults.
            calWC.Overtimes.Add(((new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 27, 8, 0, 0),
					EndInterval = new DateTime(2015, 1, 27, 8, 0, 0),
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
				})));

            // Three consecutive 8-hour shifts, 06–14, 14–22 and 22–06 the next day, cover 24 hours
            // with no gap and match NumberOfShifts = 3 and BegFirstShiftDate.
            calWC.Shifts.Add(((new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaShift,
					BeginInterval = new DateTime(2015, 1, 27, 6, 0, 0),
					EndInterval = new DateTime(2015, 1, 27, 14, 0, 0),
					AttendanceType = null,
					Trim = false
				})));
            calWC.Shifts.Add(((new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 27, 14, 0, 0),
                EndInterval = new DateTime(2015, 1, 27, 22, 0, 0),
                AttendanceType = null,
                Trim = false
            })));
            // This shift crosses midnight. The non-deleted 21:50 entry and 07:42 exit lie around
            // it, and its 8 hours are the PR amount the tests expect.
            calWC.Shifts.Add(((new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 27, 22, 0, 0),
                EndInterval = new DateTime(2015, 1, 28, 6, 0, 0),
                AttendanceType = null,
                Trim = false
            })));

            // Called here so that mattendancetypes is filled before SetupTest reads it; the tests
            // never call it on their own.
            setupAttendanceTypes();

            // Events are not listed in time order, and two are marked IsDeleted. In time order
            // they are: exit 07:21:10 on the first day, entry 21:50:10, entry 05:41:20 the next
            // day, deleted exit 06:23:00, exit 07:42:00, deleted exit 14:01:20.
            mEvents = new List<TaEvent>();
            // An exit (EventCode 16) on the first morning, with no earlier entry anywhere in the
            // list.
            mEvents.Add(new TaEvent 
			{
				EventID=546,
				AnEmployee=mEmployee,
				EventController = new TaControlPoint{
					ControlPointId=0,
					ControlPointTaid="4",
					Address=4,
					Name="Wyjście Produkcja",
					IsActive=false,
					AttypeId=0,
					IpAddress="",
					IpPort=0
			},
				EventDate=new DateTime(2015,1,27,7,21,10),
				IsDeleted=false,
				TaType = new TaEventType
			{
				EventTypeId=2,
				EventCode=16,
				EventName="Wyjście",
				Predefined=true
			}
			});
            // An entry (EventCode 0) ten minutes before the 22:00 shift start. The expected total
            // of 9:52 equals the span from 21:50 to the 07:42 exit; the raw gap from 21:50:10 is
            // 9:51:50.
            mEvents.Add(new TaEvent
			{
				EventID=562,
				AnEmployee=mEmployee,
				EventController = new TaControlPoint{
					ControlPointId=0,
					ControlPointTaid="3",
					Address=3,
					Name="Wejście Produkcja",
					IsActive=false,
					AttypeId=0,
					IpAddress="",
					IpPort=0
			},
				EventDate=new DateTime(2015,1,27,21,50,10),
				IsDeleted=false,
				TaType = new TaEventType
			{
				EventTypeId=1,
				EventCode=0,
				EventName="Wejście",
				Predefined=true
			}
			});
            // A second entry at 05:41:20 while the night shift is still running, with no
            // non-deleted exit between it and the 21:50 entry.
            mEvents.Add(new TaEvent
			{
				EventID=564,
				AnEmployee=mEmployee,
				EventController = new TaControlPoint{
					ControlPointId=0,
					ControlPointTaid="3",
					Address=3,
					Name="Wejście Produkcja",
					IsActive=false,
					AttypeId=0,
					IpAddress="",
					IpPort=0
			},
				EventDate=new DateTime(2015,1,28,5,41,20),
				IsDeleted=false,
				TaType = new TaEventType
			{
				EventTypeId=1,
				EventCode=0,
				EventName="Wejście",
				Predefined=true
			}
			});
            // Flagged IsDeleted. The expected figures line up with the 07:42 exit as the end of
            // the stay, not with this 06:23 one.
            mEvents.Add(new TaEvent
			{
				EventID=571,
				AnEmployee=mEmployee,
				EventController = new TaControlPoint{
					ControlPointId=0,
					ControlPointTaid="4",
					Address=4,
					Name="Wyjście Produkcja",
					IsActive=false,
					AttypeId=0,
					IpAddress="",
					IpPort=0
			},
				EventDate=new DateTime(2015,1,28,6,23,0),
				IsDeleted=true,
				TaType = new TaEventType
			{
				EventTypeId=2,
				EventCode=16,
				EventName="Wyjście",
				Predefined=true
			}
			});
            // Also deleted. It is dated 14:01 on the second day, after the 07:42 exit, and still
            // lies inside the three-day WorkPeriod window.
            mEvents.Add(new TaEvent
			{
				EventID=582,
				AnEmployee=mEmployee,
				EventController = new TaControlPoint{
					ControlPointId=0,
					ControlPointTaid="4",
					Address=4,
					Name="Wyjście Produkcja",
					IsActive=false,
					AttypeId=0,
					IpAddress="",
					IpPort=0
			},
				EventDate=new DateTime(2015,1,28,14,1,20),
				IsDeleted=true,
				TaType = new TaEventType
			{
				EventTypeId=2,
				EventCode=16,
				EventName="Wyjście",
				Predefined=true
			}
			});
            // Added last though dated 07:42 on the second day, and read at a different control
            // point (address 2) than the other exits. It is the exit the expected totals end at.
            mEvents.Add(new TaEvent
			{
				EventID=688,
				AnEmployee=mEmployee,
				EventController = new TaControlPoint{
					ControlPointId=0,
					ControlPointTaid="2",
					Address=2,
					Name="Wyjście Biuro",
					IsActive=false,
					AttypeId=0,
					IpAddress="",
					IpPort=0
			},
				EventDate=new DateTime(2015,1,28,7,42,0),
				IsDeleted=false,
				TaType = new TaEventType
			{
				EventTypeId=2,
				EventCode=16,
				EventName="Wyjście",
				Predefined=true
			}
			});

            // With no absences, holidays or attendance-type pairs, the result depends only on the
            // events and the calendar day.
            mAbsences = new List<TAAbsence>();

            mHolidays = new List<TaHoliday>();

            mAttendanceTypesPairs = new List<TaAttendanceTypesPair>();



        }

        /// <summary>
        /// Expects 9:30 of counted work, which is 22:00 to 07:30: the 8-hour shift plus 1:30 of
        /// overtime.
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory work = CalculationEngine.WorkHistory();

            TimeSpan w = work.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(9,30,0),w);

        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory work = CalculationEngine.WorkHistory();


            // Raw presence from 21:50 to 07:42 is 9:52, which is 22 minutes more than the counted
            // 9:30.
            TimeSpan w = work.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(9, 52, 0), w);

        }


        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory work = CalculationEngine.WorkHistory();

            // PR is expected to hold exactly the 8-hour 22:00–06:00 shift, with the time past
            // 06:00 going to overtime instead.
            TimeSpan w = work.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(8, 0, 0), w);

        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory work = CalculationEngine.WorkHistory();

            // 8 h matches the 22:00–06:00 night window; the 21:50–22:00 and 06:00–07:30 parts lie
            // outside it.
            TimeSpan w = work.GetNightTime();
            Assert.AreEqual(new TimeSpan(8, 0, 0), w);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory work = CalculationEngine.WorkHistory();

            // 1:30 equals the 9:30 work time minus the 8-hour WorkHoursNorm.
            TimeSpan w = work.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(1, 30, 0), w);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory work = CalculationEngine.WorkHistory();

            // The whole overtime is expected under N1, the type named in the day's Overtimes list.
            TimeSpan w = work.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(1, 30, 0), w);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory work = CalculationEngine.WorkHistory();

            // N2 and, in the next tests, N3 to N5 are expected at zero because the full 1:30 is
            // already under N1.
            TimeSpan w = work.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), w);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory work = CalculationEngine.WorkHistory();

            TimeSpan w = work.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), w);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory work = CalculationEngine.WorkHistory();

            TimeSpan w = work.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), w);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory work = CalculationEngine.WorkHistory();

            TimeSpan w = work.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), w);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory work = CalculationEngine.WorkHistory();

            // Zero, with mHolidays empty and the only calendar day being a WorkDay.
            TimeSpan w = work.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), w);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory work = CalculationEngine.WorkHistory();

            // Zero, since the 21:50 entry comes before the 22:00 shift start.
            TimeSpan w = work.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), w);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory work = CalculationEngine.WorkHistory();

            // Zero, since the 07:42 exit comes after the 06:00 shift end.
            TimeSpan w = work.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), w);
        }



    }
}
