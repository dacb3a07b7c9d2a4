/*
 * NUnit fixture that feeds one employee's single calendar day to the calculation engine and checks
 * the totals the engine reports. SetupEmployee builds every input into private fields: a fixed
 * 7–15 working-day definition, the attendance-type catalogue, seven clock events (one flagged
 * deleted), an empty absence list and a holiday on the same day. SetupTest then packs those fields
 * into a TaWorkPeriod widened by one day on each side. Each test rebuilds both in that order, runs
 * CalculateWorkResults on the period, reads one figure from the engine's WorkHistory and compares
 * it with a fixed TimeSpan.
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
    /// All expectations come from the same data built by SetupEmployee, so moving any event time or
    /// day-definition boundary can shift several assertions at once.
    /// </summary>
    [TestFixture]
    public class T027_Staly
    {
        // employee
        private TaEmployee _employee;

        // calculation parameters
        private DateTime _fromDateTime;
        /// <summary>
        /// From and to hold the same day here; SetupTest adds the one-day margin on each side, so
        /// these fields are the reported day and not the engine's window.
        /// </summary>
        private DateTime _toDateTime;

        // set of holidays
        private List<TaHoliday> _holidays;

        // tet events list
        private List<TaEvent> _events;

        // test absences
        private List<TAAbsence> _absences;

        //attendance types
        private List<TaAttendancePeriod> _attendancetypes;

        // equvalence of attype codes
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Engine under test. Every test calls CalculateWorkResults on it and then reads
        /// WorkHistory, so the history read reflects the period calculated just before.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Rebuilt as a new object by every SetupTest call, so a test never sees a period left by
        /// an earlier test.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        public T027_Staly()
        {
            // One concrete engine is created per fixture instance and reused by each test run on
            // that instance.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Must run after SetupEmployee, because it only copies the references held in the private
        /// fields; run first, it would build a period with null lists, a null employee and default
        /// dates. The window runs from one day before _fromDateTime to one day after _toDateTime,
        /// here the 13th to the 15th. The only calendar day, the events and the holiday all lie on
        /// the 14th.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }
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
        /// Same two steps as each test performs, in the order SetupTest needs: the fields first,
        /// then the period built from them.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Builds 33 attendance types. Period types are tied to clock events by BeginEventCode. PR
        /// opens on code 0, which the entry events below use, and PP on code 16, which the exit
        /// events use. SN opens on code 18, the two breakfast events, and is marked both IsBreak
        /// and ToWorkTime. Day-type absences carry -1 for BeginEventId and BeginEventCode, since no
        /// clock event opens them.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on every call, so calling SetupEmployee again replaces the catalogue
            // instead of appending duplicates.
            _attendancetypes = new List<TaAttendancePeriod>();

            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=1, Code="PR", Name="Praca", ShortName="", Color= -4207141 ,PeriodType=TaAttendancePeriodType.Period, BeginEventId=1, BeginEventCode=0, PredefinedCode="PR", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=2, Code="PP", Name="Poza pracą", ShortName="", Color= -1286 ,PeriodType=TaAttendancePeriodType.Period, BeginEventId=2, BeginEventCode=16, PredefinedCode="PP", ToWorkTime=false, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=3, Code="WS", Name="Wyjście służbowe", ShortName="", Color= -4565549 ,PeriodType=TaAttendancePeriodType.Period, BeginEventId=3, BeginEventCode=17, PredefinedCode="WS", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            // The breakfast events at 11:00 and 12:00 use event code 18, which selects this type.
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=4, Code="SN", Name="Śniadanie", ShortName="", Color= -10496 ,PeriodType=TaAttendancePeriodType.Period, BeginEventId=4, BeginEventCode=18, PredefinedCode="SN", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=true, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=5, Code="PO", Name="Przerwa obiadowa", ShortName="", Color= -2448096 ,PeriodType=TaAttendancePeriodType.Period, BeginEventId=5, BeginEventCode=19, PredefinedCode="PO", ToWorkTime=false, Holiday=false, ToLeaveAllowance=false, IsBreak=true, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=6, Code="ZP", Name="Zwolnienie się pracownika", ShortName="", Color= -38476 ,PeriodType=TaAttendancePeriodType.Period, BeginEventId=11, BeginEventCode=25, PredefinedCode="ZP", ToWorkTime=false, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=7, Code="DYZ", Name="Dyżur", ShortName="", Color= -6987 ,PeriodType=TaAttendancePeriodType.Period, BeginEventId=12, BeginEventCode=26, PredefinedCode="DYZ", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=8, Code="WSZ", Name="Wyjście służbowe z automatycznym zamknięciem", ShortName="", Color= -2252579 ,PeriodType=TaAttendancePeriodType.Period, BeginEventId=18, BeginEventCode=150, PredefinedCode="WSZ", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=9, Code="US1", Name="Użytkownika1", ShortName="", Color= -11861886 ,PeriodType=TaAttendancePeriodType.Period, BeginEventId=13, BeginEventCode=101, PredefinedCode="US1", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=10, Code="US2", Name="Przerwa na karmienie", ShortName="", Color= -989556 ,PeriodType=TaAttendancePeriodType.Period, BeginEventId=14, BeginEventCode=102, PredefinedCode="US2", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=true, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=11, Code="US3", Name="Użytkownika3", ShortName="", Color= -3851 ,PeriodType=TaAttendancePeriodType.Period, BeginEventId=15, BeginEventCode=103, PredefinedCode="US3", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=12, Code="US4", Name="Użytkownika4", ShortName="", Color= -1015680 ,PeriodType=TaAttendancePeriodType.Period, BeginEventId=16, BeginEventCode=104, PredefinedCode="US4", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=13, Code="US5", Name="Przerwa ", ShortName="", Color= -329006 ,PeriodType=TaAttendancePeriodType.Period, BeginEventId=17, BeginEventCode=105, PredefinedCode="US5", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=31, Code="PNP", Name="Przerwa na papierosa", ShortName="", Color= -5658199 ,PeriodType=TaAttendancePeriodType.Period, BeginEventId=22, BeginEventCode=36, PredefinedCode="PNP", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=32, Code="P15", Name="Przerwa do 15 min", ShortName="", Color= -4684277 ,PeriodType=TaAttendancePeriodType.Period, BeginEventId=23, BeginEventCode=37, PredefinedCode="P15", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Attendace});
            // The five overtime types, tagged AdditionalsType.Overtime; the N1–N5 tests read their
            // sums by Code.
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=26, Code="N1", Name="Nadgodziny 50%", ShortName="", Color= -657931 ,PeriodType=TaAttendancePeriodType.Period, BeginEventId=6, BeginEventCode=20, PredefinedCode="N1", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=27, Code="N2", Name="Nadgodziny 100%", ShortName="", Color= -1842205 ,PeriodType=TaAttendancePeriodType.Period, BeginEventId=7, BeginEventCode=21, PredefinedCode="N2", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=28, Code="N3", Name="Nadgodziny 3", ShortName="", Color= -3618616 ,PeriodType=TaAttendancePeriodType.Period, BeginEventId=8, BeginEventCode=22, PredefinedCode="N3", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=29, Code="N4", Name="Nadgodziny 4", ShortName="", Color= -9605779 ,PeriodType=TaAttendancePeriodType.Period, BeginEventId=9, BeginEventCode=23, PredefinedCode="N4", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Overtime});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=30, Code="N5", Name="Nadgodziny 5", ShortName="", Color= -5526613 ,PeriodType=TaAttendancePeriodType.Period, BeginEventId=10, BeginEventCode=24, PredefinedCode="N5", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Overtime});
            // Day-type absence entries; with _absences left empty none of them is applied to the
            // test day.
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=14, Code="NN", Name="Nieobecność nieusprawiedliwiona", ShortName="", Color= -16777216 ,PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="NN", ToWorkTime=false, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=15, Code="NU", Name="Nieobecność usprawiedliwiona", ShortName="", Color= -1468806 ,PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="NU", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=16, Code="DE", Name="Delegacja", ShortName="", Color= -12042869 ,PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="DE", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=17, Code="ONC", Name="Opieka nad członkiem rodziny", ShortName="", Color= -3308225 ,PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="ONC", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=18, Code="KR", Name="Krwiodastwo", ShortName="", Color= -16777216 ,PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="KR", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=19, Code="UW", Name="Urlop wypoczynkowy", ShortName="", Color= -12799119 ,PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UW", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=20, Code="UWZ", Name="Urlop na żądanie", ShortName="", Color= -8355840 ,PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UWZ", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=21, Code="UM", Name="Urlop macierzyński", ShortName="", Color= -14634326 ,PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UM", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=22, Code="UT", Name="Urlop tacierzyński", ShortName="", Color= -10510688 ,PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UT", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=23, Code="UWY", Name="Urlop wychowawczy", ShortName="", Color= -13676721 ,PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UWY", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=24, Code="UB", Name="Urlop bezpłatny", ShortName="", Color= -16713062 ,PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UB", ToWorkTime=false, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=25, Code="UO", Name="Urlop okolicznościowy", ShortName="", Color= -6632142 ,PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="UO", ToWorkTime=true, Holiday=true, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId=33, Code="CH", Name="Zwolnienie chorobowe", ShortName="", Color= -5103070 ,PeriodType=TaAttendancePeriodType.Day, BeginEventId=-1, BeginEventCode=-1, PredefinedCode="CH", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false, IsBreak=false, AttendanceType=AdditionalsType.Absence});
        }
        
        

/// <summary>
/// Fills every input field for the single test day and calls setupAttendanceTypes, so the catalogue
/// is rebuilt as well. Each list is newly allocated, so repeated calls from each test never
/// accumulate events, holidays or calendar days.
/// </summary>
private void SetupEmployee()
{
_fromDateTime = new DateTime(2013, 1, 14, 0, 0, 0);
_toDateTime = new DateTime(2013, 1, 14, 0, 0, 0);
// The calendar starts with an empty day list that receives the one day definition below;
// employment and dismissal dates are left at DateTime.MinValue.
_employee = new TaEmployee {EmployeeId=1, EmployeeTaid="002", LastName="Nowak", FirstName="Adam", Calendar=new TaCalendar {CalendarId=0, CalendarName="Kalendarz_001", CalendarYear=2013, CalendarDays=new List<TaCalendarWorkDayDef>()}, Groupid=1, EmploymentDate=DateTime.MinValue, DismissDate=DateTime.MinValue};
TaCalendarWorkDayDef dayDef;
// Time-of-day fields sit on a fixed base date while WorkDayDate carries the real day. Work runs
// 07:00–15:00 with an 8-hour norm inside a 05:00–17:00 day window, and the night window is
// 05:00–12:00. Precision is enabled for the end of work (30) but not for the start. No breaks,
// overtimes or shifts are predefined, and OvertimeCalcType is 0.
dayDef = new TaCalendarWorkDayDef {WorkDayDate= new DateTime(2013, 1, 14, 0, 0, 0), DayDefinitionId=2975, Code="DR7", Name="Dzień roboczy 7-15", ColorCode= -12490271, WorkDayType=TaWorkDayType.WorkDay, WorkingTimeType=TaWorkingTimeType.Fixed, DayDefBegin= new DateTime(2000, 1, 1, 5, 0, 0), DayDefEnd= new DateTime(2000, 1, 1, 17, 0, 0), StartWork= new DateTime(2000, 1, 1, 7, 0, 0), EndWork= new DateTime(2000, 1, 1, 15, 0, 0), TimeForExit=0, LaterExitTime= new DateTime(2000, 1, 1, 17, 0, 0), EarlierEntryTime= new DateTime(2000, 1, 1, 5, 0, 0), OvertimeCalcType=0, WorkHoursNorm=new TimeSpan(8, 0, 0), NightTimeBegin= new DateTime(2000, 1, 1, 5, 0, 0), NightTimeEnd= new DateTime(2000, 1, 1, 12, 0, 0), NumberOfShifts=0, BegFirstShiftDate= new DateTime(2013, 1, 14, 0, 0, 0), BegEndWorkHour= new DateTime(2000, 1, 1, 5, 0, 0), BeginWorkPrecisionEnabled=false, EndWorkPrecisionEnabled=true, BeginWorkPresision=60, EndWorkPrecision=30, BeginWorkMargin=1, EndWorkMargin=1, DelayAfterTime=DateTime.MinValue, EarlierExitBeforeTime=DateTime.MinValue, SunAndHolidayCountBegin= new DateTime(2013, 1, 14, 5, 0, 0), Breaks=new List<TaAttendanceInterval>(), Overtimes=new List<TaAttendanceInterval>(), Shifts=new List<TaAttendanceInterval>(), ListNormativeMinConstraints=new List<TaConstraint>(), ListNormativeMaxConstraints=new List<TaConstraint>()};
_employee.Calendar.CalendarDays.Add(dayDef);
setupAttendanceTypes();
// Seven events, not in time order. The sequence is: entry 06:58:20, breakfast 11:00, entry 11:12,
// breakfast 12:00, entry 12:21 and exit 16:03. An exit at 15:21:20 is added too but flagged
// IsDeleted.
_events = new List<TaEvent>();
_events.Add(new TaEvent {EventID=1, AnEmployee=_employee, EventController=new TaControlPoint {ControlPointId=0, ControlPointTaid="3", Address=3, Name="Wejście Biuro", IsActive=false, AttypeId=0, IpAddress="", IpPort=0}, EventDate= new DateTime(2013, 1, 14, 6, 58, 20), IsDeleted=false, TaType=new TaEventType {EventTypeId=1, EventCode=0, EventName="Wejście", Predefined=true}});
// Flagged IsDeleted, so among the undeleted events the day's last exit is the one at 16:03.
_events.Add(new TaEvent {EventID=2, AnEmployee=_employee, EventController=new TaControlPoint {ControlPointId=0, ControlPointTaid="4", Address=4, Name="Wyjście Biuro", IsActive=false, AttypeId=0, IpAddress="", IpPort=0}, EventDate= new DateTime(2013, 1, 14, 15, 21, 20), IsDeleted=true, TaType=new TaEventType {EventTypeId=2, EventCode=16, EventName="Wyjście", Predefined=true}});
// First break: 12 minutes pass between this breakfast event at 11:00 and the entry at 11:12.
_events.Add(new TaEvent {EventID=5, AnEmployee=_employee, EventController=new TaControlPoint {ControlPointId=0, ControlPointTaid="4", Address=4, Name="Wyjście Biuro", IsActive=false, AttypeId=0, IpAddress="", IpPort=0}, EventDate= new DateTime(2013, 1, 14, 11, 0, 0), IsDeleted=false, TaType=new TaEventType {EventTypeId=4, EventCode=18, EventName="Przerwa śniadaniowa", Predefined=true}});
_events.Add(new TaEvent {EventID=6, AnEmployee=_employee, EventController=new TaControlPoint {ControlPointId=0, ControlPointTaid="4", Address=4, Name="Wyjście Biuro", IsActive=false, AttypeId=0, IpAddress="", IpPort=0}, EventDate= new DateTime(2013, 1, 14, 11, 12, 0), IsDeleted=false, TaType=new TaEventType {EventTypeId=1, EventCode=0, EventName="Wejście", Predefined=true}});
// Second break, recorded at the terminal with address 1 rather than the exit reader at address 4;
// it lasts 21 minutes, until the entry at 12:21.
_events.Add(new TaEvent {EventID=7, AnEmployee=_employee, EventController=new TaControlPoint {ControlPointId=0, ControlPointTaid="1", Address=1, Name="Terminal RCP Wejściowy", IsActive=false, AttypeId=0, IpAddress="", IpPort=0}, EventDate= new DateTime(2013, 1, 14, 12, 0, 0), IsDeleted=false, TaType=new TaEventType {EventTypeId=4, EventCode=18, EventName="Przerwa śniadaniowa", Predefined=true}});
_events.Add(new TaEvent {EventID=8, AnEmployee=_employee, EventController=new TaControlPoint {ControlPointId=0, ControlPointTaid="4", Address=4, Name="Wyjście Biuro", IsActive=false, AttypeId=0, IpAddress="", IpPort=0}, EventDate= new DateTime(2013, 1, 14, 12, 21, 0), IsDeleted=false, TaType=new TaEventType {EventTypeId=1, EventCode=0, EventName="Wejście", Predefined=true}});
// Closing exit at 16:03, after both EndWork (15:00) and the deleted exit.
_events.Add(new TaEvent {EventID=9, AnEmployee=_employee, EventController=new TaControlPoint {ControlPointId=0, ControlPointTaid="3", Address=3, Name="Wejście Biuro", IsActive=false, AttypeId=0, IpAddress="", IpPort=0}, EventDate= new DateTime(2013, 1, 14, 16, 3, 0), IsDeleted=false, TaType=new TaEventType {EventTypeId=2, EventCode=16, EventName="Wyjście", Predefined=true}});
// No absences, so only clock events and the holiday shape the results.
_absences = new List<TAAbsence>();
_holidays = new List<TaHoliday>();
// The test day itself is listed as a holiday, which the SunAndHolidays expectation depends on.
_holidays.Add(new TaHoliday {HolidayName="", HolidayDate= new DateTime(2013, 1, 14, 0, 0, 0)});
// No attendance-type equivalences are defined.
_attendanceTypesPairs = new List<TaAttendanceTypesPair>();
}

/// <summary>
/// Expects 9h02m of calculated work time. For comparison, the raw span from the 06:58:20 entry to
/// the 16:03 exit is 9h04m40s.
/// </summary>
[Test]
public void HerbertGerstner2013_01_14_2013_01_14IsWorkTimeOK()
{
SetupEmployee();
SetupTest();
// Fills the engine's results from the period built just above; the WorkHistory read on the next
// line depends on this call.
CalculationEngine.CalculateWorkResults(WorkPeriod);
// Read after the calculation in every test, so each assertion sees this test's freshly computed
// history.
TaWorkHistory workHistory = CalculationEngine.WorkHistory();
var calculatedResult = workHistory.GetCalcTimePeriod();
Assert.AreEqual(new TimeSpan(9, 2, 0), calculatedResult);
}
/// <summary>
/// Expects 9h05m of total time, 3 minutes more than the calculated work time expected by the
/// previous test.
/// </summary>
[Test]
public void HerbertGerstner2013_01_14_2013_01_14IsTotalTimeOK()
{
SetupEmployee();
SetupTest();
CalculationEngine.CalculateWorkResults(WorkPeriod);
TaWorkHistory workHistory = CalculationEngine.WorkHistory();
var calculatedResult = workHistory.GetTimePeriod();
Assert.AreEqual(new TimeSpan(9, 5, 0), calculatedResult);
}
/// <summary>
/// Expects 8h29m for PR. That is the 9h02m calculated work time less the 12 and 21 minutes between
/// each breakfast event and the entry after it: 9:02 − 0:33 = 8:29.
/// </summary>
[Test]
public void HerbertGerstner2013_01_14_2013_01_14IsWorkTimeAttendanceOK()
{
SetupEmployee();
SetupTest();
CalculationEngine.CalculateWorkResults(WorkPeriod);
TaWorkHistory workHistory = CalculationEngine.WorkHistory();
var calculatedResult = workHistory.GetAttendanceSumCalcTimePeriod("PR");
Assert.AreEqual(new TimeSpan(8, 29, 0), calculatedResult);
}
/// <summary>
/// Expects 5h02m of night time. The night window in the day definition is 05:00–12:00, and from
/// 06:58 to 12:00 is 5h02m.
/// </summary>
[Test]
public void HerbertGerstner2013_01_14_2013_01_14IsNightTimeOK()
{
SetupEmployee();
SetupTest();
CalculationEngine.CalculateWorkResults(WorkPeriod);
TaWorkHistory workHistory = CalculationEngine.WorkHistory();
var calculatedResult = workHistory.GetNightTime();
Assert.AreEqual(new TimeSpan(5, 2, 0), calculatedResult);
}
/// <summary>
/// Expects no overtime, although the last exit at 16:03 comes after EndWork at 15:00; the day
/// definition has OvertimeCalcType 0 and an empty Overtimes list.
/// </summary>
[Test]
public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeOK()
{
SetupEmployee();
SetupTest();
CalculationEngine.CalculateWorkResults(WorkPeriod);
TaWorkHistory workHistory = CalculationEngine.WorkHistory();
var calculatedResult = workHistory.GetOvertimesSum();
Assert.AreEqual(new TimeSpan(0, 0, 0), calculatedResult);
}
/// <summary>
/// Each of N1 through N5 is expected to be zero, matching the zero overall overtime sum.
/// </summary>
[Test]
public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN1OK()
{
SetupEmployee();
SetupTest();
CalculationEngine.CalculateWorkResults(WorkPeriod);
TaWorkHistory workHistory = CalculationEngine.WorkHistory();
var calculatedResult = workHistory.GetAttendanceSumCalcTimePeriod("N1");
Assert.AreEqual(new TimeSpan(0, 0, 0), calculatedResult);
}
/// <summary>
/// Same check for N2, the second overtime type in the catalogue.
/// </summary>
[Test]
public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN2OK()
{
SetupEmployee();
SetupTest();
CalculationEngine.CalculateWorkResults(WorkPeriod);
TaWorkHistory workHistory = CalculationEngine.WorkHistory();
var calculatedResult = workHistory.GetAttendanceSumCalcTimePeriod("N2");
Assert.AreEqual(new TimeSpan(0, 0, 0), calculatedResult);
}
/// <summary>
/// Same check for N3.
/// </summary>
[Test]
public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN3OK()
{
SetupEmployee();
SetupTest();
CalculationEngine.CalculateWorkResults(WorkPeriod);
TaWorkHistory workHistory = CalculationEngine.WorkHistory();
var calculatedResult = workHistory.GetAttendanceSumCalcTimePeriod("N3");
Assert.AreEqual(new TimeSpan(0, 0, 0), calculatedResult);
}
/// <summary>
/// Same check for N4.
/// </summary>
[Test]
public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN4OK()
{
SetupEmployee();
SetupTest();
CalculationEngine.CalculateWorkResults(WorkPeriod);
TaWorkHistory workHistory = CalculationEngine.WorkHistory();
var calculatedResult = workHistory.GetAttendanceSumCalcTimePeriod("N4");
Assert.AreEqual(new TimeSpan(0, 0, 0), calculatedResult);
}
/// <summary>
/// Same check for N5, the last overtime type.
/// </summary>
[Test]
public void HerbertGerstner2013_01_14_2013_01_14IsOvertimeN5OK()
{
SetupEmployee();
SetupTest();
CalculationEngine.CalculateWorkResults(WorkPeriod);
TaWorkHistory workHistory = CalculationEngine.WorkHistory();
var calculatedResult = workHistory.GetAttendanceSumCalcTimePeriod("N5");
Assert.AreEqual(new TimeSpan(0, 0, 0), calculatedResult);
}
/// <summary>
/// Expects the holiday total to equal the 9h02m calculated work time. The holiday list contains the
/// test day, and SunAndHolidayCountBegin is 05:00 on that same day, before the first entry.
/// </summary>
[Test]
public void HerbertGerstner2013_01_14_2013_01_14IsSunAndholidayOK()
{
SetupEmployee();
SetupTest();
CalculationEngine.CalculateWorkResults(WorkPeriod);
TaWorkHistory workHistory = CalculationEngine.WorkHistory();
var calculatedResult = workHistory.GetSunAndHolidays();
Assert.AreEqual(new TimeSpan(9, 2, 0), calculatedResult);
}
/// <summary>
/// Expects no delay: the first entry at 06:58:20 comes before StartWork at 07:00.
/// </summary>
[Test]
public void HerbertGerstner2013_01_14_2013_01_14IsDelaysOK()
{
SetupEmployee();
SetupTest();
CalculationEngine.CalculateWorkResults(WorkPeriod);
TaWorkHistory workHistory = CalculationEngine.WorkHistory();
var calculatedResult = workHistory.GetDelays();
Assert.AreEqual(new TimeSpan(0, 0, 0), calculatedResult);
}
/// <summary>
/// Expects no earlier exit: the 16:03 exit and the deleted 15:21:20 exit both fall after EndWork at
/// 15:00.
/// </summary>
[Test]
public void HerbertGerstner2013_01_14_2013_01_14IsEarlierExitsOK()
{
SetupEmployee();
SetupTest();
CalculationEngine.CalculateWorkResults(WorkPeriod);
TaWorkHistory workHistory = CalculationEngine.WorkHistory();
var calculatedResult = workHistory.GetEarlierExits();
Assert.AreEqual(new TimeSpan(0, 0, 0), calculatedResult);
}
    }
}
