/*
 * Runs one fixed attendance scenario through the calculation engine and checks each result it
 * reports. The employee has one scheduled day from 7:00 to 15:00 with a 15-minute break, and that
 * day is also listed as a holiday. The employee clocks in at 6:58:20 and out at 15:21:20. Every
 * test rebuilds the same inputs with SetupEmployee and then SetupTest, runs CalculateWorkResults,
 * reads WorkHistory, and compares one total with a fixed TimeSpan. The fixture fields hold the
 * state that SetupEmployee fills and SetupTest reads, so the two must be called in that order.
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
    /// Tests case: T025
    /// </summary>
    [TestFixture]
    public class T025_Staly
    {
        /// <summary>
        /// Creates the concrete engine once per fixture instance. Every test then calls this same
        /// CalculationEngine object, which is why each test rebuilds its input before calculating.
        /// </summary>
        public T025_Staly()
        {
            // The engine is exposed through the ICalculationEngine property, so a test could swap
            // in another implementation without changing the test bodies.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// The employee, including its calendar, is built by SetupEmployee and then reused by
        /// reference in both events and in the work period.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the tested range. SetupTest widens it by one day before it reaches the engine.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the tested range. It equals _fromDateTime, so the scenario covers a single
        /// calendar day before the widening.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// The holiday list holds the test day itself, which drives the Sun-and-holiday
        /// expectation.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// These are the raw clock events, an entry and an exit, that the engine turns into
        /// attendance periods.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// The absence list is always empty here, so no day-type absence applies to the test day.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// This is the catalogue of attendance types the engine can assign, filled by
        /// setupAttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// The attendance type pairs list is left empty in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        #region Setup calculation

        /// <summary>
        /// The calculation engine instance
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// The test calc process input parameters
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        /// <summary>
        /// Performs the same two steps, in the same order, that each test performs at its start.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Packs the fields filled by SetupEmployee into the TaWorkPeriod that CalculateWorkResults
        /// consumes. If it were called first, Employee and the lists would still be null and both
        /// dates would be DateTime.MinValue.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The range passed to the engine runs from one day before to one day after the tested
            // day. For the test day of the 14th it spans the 13th to the 15th at midnight. The
            // lists are passed by reference, not copied.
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

        #region Init test methods




        /// <summary>
        /// Rebuilds the full list of attendance types on every call, so repeated setup never
        /// accumulates duplicates. Period-type entries are tied to clock events through
        /// BeginEventCode. Day-type entries have no begin event and use -1 for both event fields.
        /// </summary>
        private void setupAttendanceTypes()
        {
         // A new list is created on every call instead of being cleared, so any earlier WorkPeriod
         // keeps its own list.
         _attendancetypes = new List<TaAttendancePeriod>();
 
             // PR has BeginEventCode 0, which equals the EventCode of the entry event. It is
             // counted to work time and is the type whose sum the PR test checks.
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=1,Code="PR",Name="Praca",ShortName="",Color=-4207141,PeriodType=TaAttendancePeriodType.Period,BeginEventId=1,BeginEventCode=0,PredefinedCode="PR",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Attendace});
 
             // PP has BeginEventCode 16, which equals the EventCode of the exit event. Its
             // ToWorkTime is false, so time tagged PP after the exit does not add to work time.
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=2,Code="PP",Name="Poza pracą",ShortName="",Color=-1286,PeriodType=TaAttendancePeriodType.Period,BeginEventId=2,BeginEventCode=16,PredefinedCode="PP",ToWorkTime=false,Holiday=false,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Attendace});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=3,Code="WS",Name="Wyjście służbowe",ShortName="",Color=-4565549,PeriodType=TaAttendancePeriodType.Period,BeginEventId=3,BeginEventCode=17,PredefinedCode="WS",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Attendace});
 
             // SN is marked IsBreak yet still counts to work time, unlike PO below.
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=4,Code="SN",Name="Śniadanie",ShortName="",Color=-10496,PeriodType=TaAttendancePeriodType.Period,BeginEventId=4,BeginEventCode=18,PredefinedCode="SN",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false,IsBreak=true,AttendanceType=AdditionalsType.Attendace});
 
             // PO is the type used by the scheduled 10:00–10:15 break. ToWorkTime is false, which
             // accounts for the 15 minutes missing from the 7:45 work-time expectation.
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=5,Code="PO",Name="Przerwa obiadowa",ShortName="",Color=-2448096,PeriodType=TaAttendancePeriodType.Period,BeginEventId=5,BeginEventCode=19,PredefinedCode="PO",ToWorkTime=false,Holiday=false,ToLeaveAllowance=false,IsBreak=true,AttendanceType=AdditionalsType.Attendace});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=6,Code="ZP",Name="Zwolnienie się pracownika",ShortName="",Color=-38476,PeriodType=TaAttendancePeriodType.Period,BeginEventId=11,BeginEventCode=25,PredefinedCode="ZP",ToWorkTime=false,Holiday=false,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Attendace});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=7,Code="DYZ",Name="Dyżur",ShortName="",Color=-6987,PeriodType=TaAttendancePeriodType.Period,BeginEventId=12,BeginEventCode=26,PredefinedCode="DYZ",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Attendace});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=8,Code="WSZ",Name="Wyjście służbowe z automatycznym zamknięciem",ShortName="",Color=-2252579,PeriodType=TaAttendancePeriodType.Period,BeginEventId=18,BeginEventCode=150,PredefinedCode="WSZ",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Attendace});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=9,Code="US1",Name="Użytkownika1",ShortName="",Color=-11861886,PeriodType=TaAttendancePeriodType.Period,BeginEventId=13,BeginEventCode=101,PredefinedCode="US1",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Attendace});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=10,Code="US2",Name="Przerwa na karmienie",ShortName="",Color=-989556,PeriodType=TaAttendancePeriodType.Period,BeginEventId=14,BeginEventCode=102,PredefinedCode="US2",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false,IsBreak=true,AttendanceType=AdditionalsType.Attendace});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=11,Code="US3",Name="Użytkownika3",ShortName="",Color=-3851,PeriodType=TaAttendancePeriodType.Period,BeginEventId=15,BeginEventCode=103,PredefinedCode="US3",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Attendace});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=12,Code="US4",Name="Użytkownika4",ShortName="",Color=-1015680,PeriodType=TaAttendancePeriodType.Period,BeginEventId=16,BeginEventCode=104,PredefinedCode="US4",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Attendace});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=13,Code="US5",Name="Przerwa ",ShortName="",Color=-329006,PeriodType=TaAttendancePeriodType.Period,BeginEventId=17,BeginEventCode=105,PredefinedCode="US5",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Attendace});
 
             // Ids in this list are not in ascending order: 31 and 32 come before 26–30, and 33 is
             // last. Code must look types up by id or code, not by position.
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=31,Code="PNP",Name="Przerwa na papierosa",ShortName="",Color=-5658199,PeriodType=TaAttendancePeriodType.Period,BeginEventId=22,BeginEventCode=36,PredefinedCode="PNP",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Attendace});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=32,Code="P15",Name="Przerwa do 15 min",ShortName="",Color=-4684277,PeriodType=TaAttendancePeriodType.Period,BeginEventId=23,BeginEventCode=37,PredefinedCode="P15",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Attendace});
 
             // N1 through N5 are the only entries with AttendanceType Overtime. The five overtime
             // tests read their sums by these codes.
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=26,Code="N1",Name="Nadgodziny 50%",ShortName="",Color=-657931,PeriodType=TaAttendancePeriodType.Period,BeginEventId=6,BeginEventCode=20,PredefinedCode="N1",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Overtime});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=27,Code="N2",Name="Nadgodziny 100%",ShortName="",Color=-1842205,PeriodType=TaAttendancePeriodType.Period,BeginEventId=7,BeginEventCode=21,PredefinedCode="N2",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Overtime});
 
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=28,Code="N3",Name="Nadgodziny 3",ShortName="",Color=-3618616,PeriodType=TaAttendancePeriodType.Period,BeginEventId=8,BeginEventCode=22,PredefinedCode="N3",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Overtime});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=29,Code="N4",Name="Nadgodziny 4",ShortName="",Color=-9605779,PeriodType=TaAttendancePeriodType.Period,BeginEventId=9,BeginEventCode=23,PredefinedCode="N4",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Overtime});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=30,Code="N5",Name="Nadgodziny 5",ShortName="",Color=-5526613,PeriodType=TaAttendancePeriodType.Period,BeginEventId=10,BeginEventCode=24,PredefinedCode="N5",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Overtime});
 
             // Entries from here on are day-type absences. Some are marked Holiday and some are
             // not counted to work time. None is referenced by an event or absence in this
             // scenario.
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=14,Code="NN",Name="Nieobecność nieusprawiedliwiona",ShortName="",Color=-16777216,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,BeginEventCode=-1,PredefinedCode="NN",ToWorkTime=false,Holiday=false,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Absence});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=15,Code="NU",Name="Nieobecność usprawiedliwiona",ShortName="",Color=-1468806,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,BeginEventCode=-1,PredefinedCode="NU",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Absence});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=16,Code="DE",Name="Delegacja",ShortName="",Color=-12042869,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,BeginEventCode=-1,PredefinedCode="DE",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Absence});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=17,Code="ONC",Name="Opieka nad członkiem rodziny",ShortName="",Color=-3308225,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,BeginEventCode=-1,PredefinedCode="ONC",ToWorkTime=true,Holiday=true,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Absence});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=18,Code="KR",Name="Krwiodastwo",ShortName="",Color=-16777216,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,BeginEventCode=-1,PredefinedCode="KR",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Absence});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=19,Code="UW",Name="Urlop wypoczynkowy",ShortName="",Color=-12799119,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,BeginEventCode=-1,PredefinedCode="UW",ToWorkTime=true,Holiday=true,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Absence});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=20,Code="UWZ",Name="Urlop na żądanie",ShortName="",Color=-8355840,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,BeginEventCode=-1,PredefinedCode="UWZ",ToWorkTime=true,Holiday=true,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Absence});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=21,Code="UM",Name="Urlop macierzyński",ShortName="",Color=-14634326,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,BeginEventCode=-1,PredefinedCode="UM",ToWorkTime=true,Holiday=true,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Absence});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=22,Code="UT",Name="Urlop tacierzyński",ShortName="",Color=-10510688,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,BeginEventCode=-1,PredefinedCode="UT",ToWorkTime=true,Holiday=true,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Absence});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=23,Code="UWY",Name="Urlop wychowawczy",ShortName="",Color=-13676721,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,BeginEventCode=-1,PredefinedCode="UWY",ToWorkTime=true,Holiday=true,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Absence});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=24,Code="UB",Name="Urlop bezpłatny",ShortName="",Color=-16713062,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,BeginEventCode=-1,PredefinedCode="UB",ToWorkTime=false,Holiday=true,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Absence});
 
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=25,Code="UO",Name="Urlop okolicznościowy",ShortName="",Color=-6632142,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,BeginEventCode=-1,PredefinedCode="UO",ToWorkTime=true,Holiday=true,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Absence});
 
             // CH is the last catalogue entry and the only one with id 33.
             _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId=33,Code="CH",Name="Zwolnienie chorobowe",ShortName="",Color=-5103070,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,BeginEventCode=-1,PredefinedCode="CH",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false,IsBreak=false,AttendanceType=AdditionalsType.Absence});
        }
        #endregion Init test methods

        /// <summary>
        /// Builds the whole scenario: the date range, an employee with a one-day calendar, the
        /// attendance catalogue, two clock events, no absences, a holiday on the test day and no
        /// type pairs. It must run before SetupTest, which only reads these fields.
        /// </summary>
        private void SetupEmployee()
        {
            // Both ends of the range are midnight of the same day. The engine sees the wider range
            // only after SetupTest adds a day on each side.
            _fromDateTime = new DateTime(2013, 1, 14, 0, 0, 0);
            _toDateTime = new DateTime(2013, 1, 14, 0, 0, 0);

            // Employment and dismissal dates are left at DateTime.MinValue. The calendar holds
            // exactly one day definition, the test day.
            _employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Testowy",
                FirstName = "Jan",
                Calendar = new TaCalendar 
                {
                    CalendarId=0,
                    CalendarName="Kalendarz001",
                    CalendarYear=2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>
                    {
                        new TaCalendarWorkDayDef
                        {
                            // Time-of-day settings in this definition carry a placeholder date in
                            // 2000, and only their hour and minute are meaningful. The schedule is
                            // 7:00–15:00 with an 8-hour norm inside a 5:00–17:00 day window. The
                            // night window is 5:00–12:00. Both precision values are 60 and both
                            // margins are 1. Unlike the other time-of-day fields,
                            // SunAndHolidayCountBegin carries the real test date.
                            WorkDayDate=new DateTime(2013,1,14,0,0,0),
                            DayDefinitionId=2975,
                            Code="DR7",
                            Name="Dzień roboczy 7-15",
                            ColorCode=-12490271,
                            WorkDayType=TaWorkDayType.WorkDay,
                            WorkingTimeType=TaWorkingTimeType.Fixed,
                            DayDefBegin= new DateTime(2000, 1, 1, 5, 0, 0),
                            DayDefEnd=new DateTime(2000, 1, 1, 17, 0, 0),
                            StartWork=new DateTime(2000, 1, 1, 7, 0, 0),
                            EndWork=new DateTime(2000, 1, 1, 15, 0, 0),
                            TimeForExit=0,
                            LaterExitTime=new DateTime(2000, 1, 1, 17, 0, 0),
                            EarlierEntryTime=new DateTime(2000, 1, 1, 5, 0, 0),
                            OvertimeCalcType=0,
                            WorkHoursNorm=new TimeSpan(8,0, 0),
                            NightTimeBegin=new DateTime(2000, 1, 1, 5, 0, 0),
                            NightTimeEnd=new DateTime(2000, 1, 1, 12, 0, 0),
                            NumberOfShifts=0,
                            BegFirstShiftDate=new DateTime(2013, 1, 14, 0, 0, 0),
                            BegEndWorkHour=new DateTime(2000, 1, 1, 5, 0, 0),
                            BeginWorkPrecisionEnabled=true,
                            EndWorkPrecisionEnabled=true,
                            BeginWorkPresision=60,
                            EndWorkPrecision=60,
                            BeginWorkMargin=1,
                            EndWorkMargin=1,
                            DelayAfterTime=new DateTime(),
                            EarlierExitBeforeTime=new DateTime(),
                            SunAndHolidayCountBegin=new DateTime(2013, 1, 14, 5, 0, 0),
                            Breaks = new List<TaAttendanceInterval>
                            {
                                new TaAttendanceInterval
                                {
                                    // Defines one break from 10:00 to 10:15 on the test day
                                    // itself, not on the 2000 placeholder date. Its attendance
                                    // type is a separate PO instance with the same id and code as
                                    // the catalogue entry, not the catalogue object.
                                    AttType=TaIntervalType.TaBreak,
                                    BeginInterval=new DateTime(2013, 1, 14, 10, 0, 0),
                                    EndInterval=new DateTime(2013, 1, 14, 10, 15, 0),
                                    AttendanceType=new TaAttendancePeriod
                                    {
                                        AttendanceTypeId=5,
                                        Code="PO",
                                        Name="Przerwa obiadowa",
                                        ShortName="",
                                        Color=-983041,
                                        PeriodType=TaAttendancePeriodType.Period,
                                        BeginEventId=5,
                                        BeginEventCode=19,
                                        PredefinedCode="PO",
                                        ToWorkTime=false,
                                        Holiday=false,
                                        ToLeaveAllowance=false,
                                        AttendanceType=AdditionalsType.Attendace
                                    },
                                    Trim=false
                                }
                            },
                            Overtimes = new List<TaAttendanceInterval>(),
                            Shifts= new List<TaAttendanceInterval>(),
                            ListNormativeMinConstraints=new List<TaConstraint>(),
                            ListNormativeMaxConstraints = new List<TaConstraint>()
                        }
                    }
                }, 
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // The catalogue is filled here so that SetupTest, which reads _attendancetypes, always
            // finds it populated after SetupEmployee.
            setupAttendanceTypes();
            // A fresh list is created on each call, so events from an earlier test never carry
            // over.
            _events = new List<TaEvent>();
            // The entry event at 6:58:20 is one minute forty seconds before the 7:00 start, which
            // is why the delay test expects zero. Its EventCode 0 matches PR's BeginEventCode.
            _events.Add(new TaEvent
            {
                EventID = 1,
                AnEmployee =_employee,
                EventController=new TaControlPoint
                {
                    ControlPointId=0,
                    ControlPointTaid="3",
                    Address=3,
                    Name="Wejście Biuro",
                    IsActive=false,
                    AttypeId=0,
                    IpAddress="",
                    IpPort=0
                },
                EventDate=new DateTime(2013, 1, 14, 6, 58, 20),
                IsDeleted=false,
                TaType=new TaEventType
                {
                    EventTypeId=1,
                    EventCode=0,
                    EventName="Wejście",
                    Predefined=true
                }
            }); 
            // The exit event at 15:21:20 is after the 15:00 end, which is why the earlier-exit
            // test expects zero. Its EventCode 16 matches PP's BeginEventCode. From 6:58:20 to
            // 15:21:20 is exactly 8:23, the value the total-time test expects.
            _events.Add(new TaEvent
            {
                EventID = 2,
                AnEmployee =_employee,
                EventController=new TaControlPoint
                {
                    ControlPointId=0,
                    ControlPointTaid="4",
                    Address=4,
                    Name="Wyjście Biuro",
                    IsActive=false,
                    AttypeId=0,
                    IpAddress="",
                    IpPort=0
                },
                EventDate=new DateTime(2013, 1, 14, 15, 21, 20),
                IsDeleted=false,
                TaType=new TaEventType
                {
                    EventTypeId=2,
                    EventCode=16,
                    EventName="Wyjście",
                    Predefined=true
                }
            });  

            // An empty but non-null list is set so the engine receives a list rather than null.
            _absences = new List<TAAbsence>();
            // Marks the test day as a holiday. All work on it is therefore expected in the
            // Sun-and-holiday total, which equals the 7:45 work time.
            _holidays = new List<TaHoliday>{ new TaHoliday { HolidayName = "", HolidayDate = new DateTime(2013, 1, 14, 0, 0, 0) } };

            // This is an empty pairs list, again non-null.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        #endregion Setup calculation

        /// <summary>
        /// T025
        /// 2013-01-14 - 2013-01-14, is worktime
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsWorkTimeOK()
        {
            // Setup runs inside every test because NUnit reuses one fixture instance across its
            // tests. That keeps each test independent of what the others left in the fields and in
            // WorkPeriod.
            SetupEmployee();
            SetupTest();
            // CalculateWorkResults must run before WorkHistory is read, since the history reflects
            // this calculation.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            var time = workHistory.GetCalcTimePeriod();
            // 7:45 is the 7:00–15:00 window of 8 hours less the 15-minute PO break, which does not
            // count to work time. The 1:40 before 7:00 and the 21:20 after 15:00 are not counted.
            Assert.AreEqual(new TimeSpan(7, 45, 0), time);
        }

        /// <summary>
        /// T025
        /// 2013-01-14 - 2013-01-14, is total time
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsTotalTimeOK()
        {
            // Each test repeats the same setup and calculation, so the only difference between
            // tests is which total they read.
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // GetTimePeriod is read here, in contrast to GetCalcTimePeriod in the work-time test.
            var time = workHistory.GetTimePeriod();
            // 8:23 is the full span between the two clock events, from 6:58:20 to 15:21:20, with
            // no rounding and no break deduction.
            Assert.AreEqual(new TimeSpan(8, 23, 0), time);
        }
        /// <summary>
        /// T025
        /// 2013-01-14 - 2013-01-14,  is work attendance PR type
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Sums only the time tagged with code PR, the type opened by the entry event.
            var time = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            // This matches the overall work time of 7:45, because PR is the only work-counting
            // type present on the day.
            Assert.AreEqual(new TimeSpan(7, 45, 0), time);
        }

        /// <summary>
        /// T025
        /// 2013-01-14 - 2013-01-14 is night time
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Night time is measured against the 5:00–12:00 night window of the day definition.
            var time = workHistory.GetNightTime();
            // 4:45 is the 7:00–12:00 part of the counted work, 5 hours, less the 15-minute break
            // at 10:00 that falls inside it.
            Assert.AreEqual(new TimeSpan(4, 45, 0), time);
        }
        /// <summary>
        /// T025
        /// 2013-01-14 - 2013-01-14 is overtime
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Reads the sum across all overtime types.
            var time = workHistory.GetOvertimesSum();
            // This is zero, because the 21:20 after 15:00 is not expected as overtime and the
            // day's Overtimes list is empty.
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }
        /// <summary>
        /// T025
        /// 2013-01-14 - 2013-01-14 is overtime N1
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // N1 through N5 each appear once in the catalogue. This and the next four tests check
            // that each stays at zero separately.
            var time = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }
        /// <summary>
        /// T025
        /// 2013-01-14 - 2013-01-14 is overtime N2
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // The N2 sum is also expected to be zero.
            var time = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }
        /// <summary>
        /// T025
        /// 2013-01-14 - 2013-01-14 is overtime N3
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // The N3 sum is also expected to be zero.
            var time = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }
        /// <summary>
        /// T025
        /// 2013-01-14 - 2013-01-14 is overtime N4
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // The N4 sum is also expected to be zero.
            var time = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }
        /// <summary>
        /// T025
        /// 2013-01-14 - 2013-01-14 is overtime N5
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // The N5 sum is also expected to be zero.
            var time = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }
        /// <summary>
        /// T025
        /// 2013-01-14 - 2013-01-14 is holliday and sunday time
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Reads the time counted as Sunday or holiday work, which applies here because
            // _holidays contains the test day.
            var time = workHistory.GetSunAndHolidays();
            // This equals the 7:45 of counted work, so the whole counted working time is treated
            // as holiday time.
            Assert.AreEqual(new TimeSpan(7, 45, 0), time);
        }
        /// <summary>
        /// T025
        /// 2013-01-14 - 2013-01-14 is delay time
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Delay is checked against the 7:00 start.
            var time = workHistory.GetDelays();
            // This is zero, because the entry at 6:58:20 comes before 7:00.
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }
        /// <summary>
        /// T025
        /// 2013-01-14 - 2013-01-14 is earlier exit time
        /// </summary>
        [Test]
        public void HerbertGerstner2013_01_14_2013_01_14IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Earlier exit is checked against the 15:00 end.
            var time = workHistory.GetEarlierExits();
            // This is zero, because the exit at 15:21:20 comes after 15:00.
            Assert.AreEqual(new TimeSpan(0, 0, 0), time);
        }
    }
}
