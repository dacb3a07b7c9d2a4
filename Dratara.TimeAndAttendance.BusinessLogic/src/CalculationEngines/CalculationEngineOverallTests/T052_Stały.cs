/*
 * Runs one NUnit scenario through the time-and-attendance calculation engine. The scenario is a
 * single employee on 2015-01-02 with a fixed 7:00–15:00 working day, a 20-minute maximum on
 * breakfast (SN) time, and six reader events that include two breakfast exits. SetupEmployee fills
 * the private fields with the employee, calendar day, attendance types and events. SetupTest then
 * packs those fields into WorkPeriod, so it must run second. Each test rebuilds both, passes
 * WorkPeriod to CalculateWorkResults, reads one figure from WorkHistory and compares it with a
 * fixed TimeSpan, while the engine object made in the constructor is shared by the tests run on
 * one fixture instance.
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
  /// Every test in this fixture uses the same scenario and differs only in which WorkHistory figure
  /// it reads and the TimeSpan it expects.
  /// </summary>
  [TestFixture]
  public class T052_Stały
  {
    /// <summary>
    /// Built by SetupEmployee. The same object is referenced by each event's AnEmployee and by
    /// WorkPeriod.Employee, so all of them describe one employee.
    /// </summary>
    private TaEmployee _employee;
    /// <summary>
    /// Set to midnight of 2015-01-02 by SetupEmployee. SetupTest moves it back one day when
    /// building WorkPeriod.
    /// </summary>
    private DateTime _fromDateTime;
    /// <summary>
    /// Also midnight of 2015-01-02, the same instant as _fromDateTime. SetupTest moves it forward
    /// one day when building WorkPeriod.
    /// </summary>
    private DateTime _toDateTime;
    /// <summary>
    /// Left as an empty list by SetupEmployee, so the scenario has no holidays. The list is not
    /// null.
    /// </summary>
    private List<TaHoliday> _holidays;
    /// <summary>
    /// The six reader events of the day, filled by SetupEmployee in EventID order rather than time
    /// order.
    /// </summary>
    private List<TaEvent> _events;
    /// <summary>
    /// Empty in this scenario, so no absence applies to the day.
    /// </summary>
    private List<TAAbsence> _absences;
    /// <summary>
    /// Filled by setupAttendanceTypes. The event types used below line up with the PR, PP and SN
    /// entries through their begin event id and code.
    /// </summary>
    private List<TaAttendancePeriod> _attendancetypes;
    /// <summary>
    /// Empty in this scenario. Like the other lists, it is handed to WorkPeriod by reference.
    /// </summary>
    private List<TaAttendanceTypesPair> _attendanceTypesPairs;

    /// <summary>
    /// Typed as the interface. The constructor puts a concrete engine here, and the public setter
    /// lets another ICalculationEngine be swapped in before a test runs.
    /// </summary>
    public ICalculationEngine CalculationEngine { get; set; }

    /// <summary>
    /// Null until SetupTest first runs. After that it holds a period built from whatever the fields
    /// held at that moment.
    /// </summary>
    public TaWorkPeriod WorkPeriod { get; set; }

    /// <summary>
    /// Creates the engine once per fixture instance rather than per test. Each test therefore hands
    /// the same engine a freshly built WorkPeriod before reading WorkHistory.
    /// </summary>
    public T052_Stały()
    {
      CalculationEngine = new RmDrataraTaCalculationEngine();
    }

    /// <summary>
    /// Wraps the current field values into a new TaWorkPeriod. It reads what SetupEmployee last
    /// stored, so it gives the intended scenario only after SetupEmployee has run.
    /// </summary>
    private void SetupTest()
    {
      if (WorkPeriod != null)
      {
        WorkPeriod = null;
      }

      // The period runs from 2015-01-01 00:00 to 2015-01-03 00:00, one day on each side of the
      // single calendar day. The lists are assigned by reference, so WorkPeriod sees the very list
      // objects the fields hold.
      WorkPeriod = new TaWorkPeriod
      {
        Employee = _employee,
        FromDateTime = _fromDateTime.AddDays(-1),
        ToDateTime = _toDateTime.AddDays(1),
        Holidays = _holidays, // holdidays
        EventsList = _events, // events
        Absences = _absences, // absences
        AttendanceTypes = _attendancetypes, // attendtypes
        AttendanceTypesPairs = _attendanceTypesPairs //atypespairs
      };
    }

    /// <summary>
    /// Runs the two setup steps in the same order each test uses. SetupEmployee goes first because
    /// SetupTest reads the fields it fills.
    /// </summary>
    public void InitializaData()
    {
      SetupEmployee();

      SetupTest();
    }

    /// <summary>
    /// Replaces _attendancetypes with a fresh list whose AttendanceTypeId values run from 1 to 33,
    /// each appearing once. Period-type entries carry the id and code of an event type; Day-type
    /// entries carry -1 for both.
    /// </summary>
    private void setupAttendanceTypes()
    {
      // these are all Atypes copied from the base - should be the same for all tests
      // order or the atypes is not important

      _attendancetypes = new List<TaAttendancePeriod>();

      // PR's BeginEventId 1 and BeginEventCode 0 equal the EventTypeId and EventCode of the
      // 'Wejście' event type used by ev1, ev4 and ev6.
      var pr = new TaAttendancePeriod
      {
        AttendanceTypeId = 1,
        Code = "PR",
        Name = "Praca",
        ShortName = "",
        Color = -4207141,
        PeriodType = TaAttendancePeriodType.Period,
        BeginEventId = 1,
        BeginEventCode = 000,
        PredefinedCode = "PR",
        ToWorkTime = true,
        Holiday = false,
        ToLeaveAllowance = false,
        IsBreak = false,
        AttendanceType = AdditionalsType.Attendace
      };

      _attendancetypes.Add(pr);

      // PP's BeginEventId 2 and BeginEventCode 16 equal the EventTypeId and EventCode of the exit
      // event type used by ev2.
      TaAttendancePeriod pp = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(pp);

      TaAttendancePeriod ws = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(ws);

      // SN is the type this scenario exercises. Its BeginEventId 4 and BeginEventCode 18 match ev3
      // and ev5, and it is both counted toward work time and flagged as a break. The calendar
      // day's constraints refer to the same AttendanceTypeId 4 and code SN.
      var sn = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(sn);

      // PO is also flagged as a break but, unlike SN, has ToWorkTime false. No event in this
      // scenario uses its event code 19.
      TaAttendancePeriod po = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(po);

      TaAttendancePeriod zp = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(zp);

      TaAttendancePeriod dyz = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(dyz);

      TaAttendancePeriod wsz = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(wsz);

      TaAttendancePeriod US1 = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(US1);

      // US2 is the only user-defined US entry with IsBreak set. US1, US3, US4 and US5 all leave it
      // false.
      TaAttendancePeriod US2 = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(US2);

      TaAttendancePeriod US3 = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(US3);

      TaAttendancePeriod US4 = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(US4);

      TaAttendancePeriod US5 = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(US5);

      TaAttendancePeriod pnp = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(pnp);

      TaAttendancePeriod p15 = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(p15);

      // N1 to N5 are the only entries with AttendanceType Overtime. The overtime tests below look
      // each of them up by Code.
      TaAttendancePeriod N1 = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(N1);

      TaAttendancePeriod N2 = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(N2);

      TaAttendancePeriod N3 = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(N3);

      TaAttendancePeriod N4 = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(N4);

      TaAttendancePeriod N5 = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(N5);

      // From NN onward every entry uses PeriodType Day and AttendanceType Absence, with -1 as both
      // begin event id and code. No reader event maps to them.
      TaAttendancePeriod nn = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(nn);

      // NU differs from NN in ToWorkTime, which is true here and false for NN. Their other flags
      // are the same.
      TaAttendancePeriod nu = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(nu);

      TaAttendancePeriod DE = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(DE);

      // ONC is the first entry with Holiday true. The leave types from UW to UO below share that
      // flag.
      TaAttendancePeriod onc = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(onc);
      TaAttendancePeriod KR = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(KR);

      TaAttendancePeriod uw = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(uw);

      TaAttendancePeriod uwz = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(uwz);

      TaAttendancePeriod um = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(um);

      TaAttendancePeriod ut = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(ut);

      TaAttendancePeriod uwy = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(uwy);

      // UB is the only entry with Holiday true and ToWorkTime false.
      TaAttendancePeriod ub = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(ub);

      TaAttendancePeriod uo = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(uo);

      TaAttendancePeriod zch = new TaAttendancePeriod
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
      };

      _attendancetypes.Add(zch);
    }

    /// <summary>
    /// Builds all scenario data except WorkPeriod: the dates, the employee with one calendar day,
    /// the attendance types, six events, and empty absence, holiday and pair lists. Every field is
    /// assigned a new object, so a second call discards the earlier data instead of adding to it.
    /// </summary>
    private void SetupEmployee()
    {
      // Start and end are the same instant. The day actually covered comes from SetupTest's
      // one-day widening on each side.
      _fromDateTime = new DateTime(2015, 1, 2, 0, 0, 0);
      _toDateTime = new DateTime(2015, 1, 2, 0, 0, 0);

      // The calendar starts with an empty day list, and the single day is appended after it is
      // built. Employment and dismissal dates are left at DateTime.MinValue.
      _employee = new TaEmployee
        {
          EmployeeId = 1,
          EmployeeTaid = "002",
          LastName = "Przykładowy",
          FirstName = "Jan",
          Calendar = new TaCalendar
            {
              CalendarId = 0,
              CalendarName = "Kalendarz_001",
              CalendarYear = 2015,
              CalendarDays = new List<TaCalendarWorkDayDef>()
            },
          Groupid = 2,
          EmploymentDate = DateTime.MinValue,
          DismissDate = DateTime.MinValue
        };

      // Fixed working time is 7:00–15:00 with an 8-hour norm, inside a day-definition window of
      // 5:00–17:00. Time-of-day fields sit on 2000-01-01, while WorkDayDate, BegFirstShiftDate and
      // SunAndHolidayCountBegin carry 2015-01-02. Both precision Enabled flags are false alongside
      // the 30-minute precision values. The night window 22:00–06:00 wraps past midnight.
      var cap = new TaCalendarWorkDayDef // analog to base calendar - exaptcious the sniadanie range
        {
          WorkDayDate = new DateTime(2015, 1, 2, 0, 0, 0),
          DayDefinitionId = 2140,
          Code = "DR7",
          Name = "Dzień roboczy 7-15",
          ColorCode = -12490271,
          WorkDayType = TaWorkDayType.WorkDay,
          WorkingTimeType = TaWorkingTimeType.Fixed,
          DayDefBegin = new DateTime(2000, 1, 1, 5, 0, 0),
          DayDefEnd = new DateTime(2000, 1, 1, 17, 0, 0),
          StartWork = new DateTime(2000, 1, 1, 7, 0, 0),
          EndWork = new DateTime(2000, 1, 1, 15, 0, 0),
          TimeForExit = 0,
          LaterExitTime = DateTime.MinValue,
          EarlierEntryTime = DateTime.MinValue,
          OvertimeCalcType = 0,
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
          DelayAfterTime = DateTime.MinValue,
          EarlierExitBeforeTime = DateTime.MinValue,
          SunAndHolidayCountBegin = new DateTime(2015, 1, 2, 5, 0, 0),
          Breaks = new List<TaAttendanceInterval>(),
          Overtimes = new List<TaAttendanceInterval>(),
          Shifts = new List<TaAttendanceInterval>(),
          ListNormativeMinConstraints = new List<TaConstraint>(),
          ListNormativeMaxConstraints = new List<TaConstraint>()
        };


      // This sets a maximum of 20 minutes for SN. The events hold two breakfast spans, 9:04–9:13
      // of 9 minutes and 13:15–13:31 of 16 minutes, 25 minutes in all, which exceeds the maximum
      // by 5. The nested period repeats SN's id and code but is a separate object and leaves
      // BeginEventCode, IsBreak and AttendanceType unset.
      cap.ListNormativeMaxConstraints.Add(new TaConstraint
        {
          AttendancePeriod = new TaAttendancePeriod
            {
              AttendanceTypeId = 4,
              Code = "SN",
              Name = "Śniadanie",
              ShortName = "",
              Color = -10496,
              PeriodType = TaAttendancePeriodType.Period,
              BeginEventId = 4,
              PredefinedCode = "SN",
              ToWorkTime = true,
              Holiday = false,
              ToLeaveAllowance = false
            },
          TimeValue = new TimeSpan(0, 20, 0),
          ActualValue = null,
          Trim = true
        });

      // Minimum of zero for SN, paired with the 20-minute maximum above. Both have Trim set.
      cap.ListNormativeMinConstraints.Add(new TaConstraint
        {
          AttendancePeriod = new TaAttendancePeriod
            {
              AttendanceTypeId = 4,
              Code = "SN",
              Name = "Śniadanie",
              ShortName = "",
              Color = -10496,
              PeriodType = TaAttendancePeriodType.Period,
              BeginEventId = 4,
              PredefinedCode = "SN",
              ToWorkTime = true,
              Holiday = false,
              ToLeaveAllowance = false
            },
          TimeValue = new TimeSpan(0, 0, 0),
          ActualValue = null,
          Trim = true
        });

      // This is the calendar's only day, so the other dates inside the widened period have no day
      // definition in this scenario.
      _employee.Calendar.CalendarDays.Add(cap);


      // Fills _attendancetypes here so that the later SetupTest call can hand that list to
      // WorkPeriod.
      setupAttendanceTypes();

      _events = new List<TaEvent>();


      // In time order the events are: entry 6:51:30, breakfast 9:04, entry 9:13, breakfast 13:15,
      // entry 13:31, exit 15:20:40. Each entry has EventTypeId 1 and EventCode 0, the pair PR
      // begins with.
      var ev1 = new TaEvent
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
        };

      // The final exit at 15:20:40 is 20 minutes 40 seconds after EndWork 15:00. Its EventTypeId 2
      // and EventCode 16 are the pair PP begins with.
      var ev2 = new TaEvent
        {
          EventID = 29,
          AnEmployee = _employee,
          EventController = new TaControlPoint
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
        };

      // First breakfast exit at 9:04:00, recorded on controller 1. ev4's entry at 9:13:00 follows
      // it, giving 9 minutes.
      var ev3 = new TaEvent
        {
          EventID = 688,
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
          EventDate = new DateTime(2015, 1, 2, 9, 4, 0),
          IsDeleted = false,
          TaType = new TaEventType
            {
              EventTypeId = 4,
              EventCode = 18,
              EventName = "Przerwa śniadaniowa",
              Predefined = true
            }
        };

      // Entry that ends the first breakfast span.
      var ev4 = new TaEvent
        {
          EventID = 689,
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
          EventDate = new DateTime(2015, 1, 2, 9, 13, 0),
          IsDeleted = false,
          TaType = new TaEventType
            {
              EventTypeId = 1,
              EventCode = 0,
              EventName = "Wejście",
              Predefined = true
            }
        };

      // Second breakfast exit at 13:15:00, here on controller 2. It carries the same EventTypeId 4
      // and EventCode 18 as ev3. ev6 at 13:31:00 follows it, giving 16 minutes and bringing
      // breakfast to 25 minutes.
      var ev5 = new TaEvent
        {
          EventID = 690,
          AnEmployee = _employee,
          EventController = new TaControlPoint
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
          EventDate = new DateTime(2015, 1, 2, 13, 15, 0),
          IsDeleted = false,
          TaType = new TaEventType
            {
              EventTypeId = 4,
              EventCode = 18,
              EventName = "Przerwa śniadaniowa",
              Predefined = true
            }
        };

      // Last entry of the day, ending the second breakfast span. Only the 15:20:40 exit comes
      // after it.
      var ev6 = new TaEvent
        {
          EventID = 691,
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
          EventDate = new DateTime(2015, 1, 2, 13, 31, 0),
          IsDeleted = false,
          TaType = new TaEventType
            {
              EventTypeId = 1,
              EventCode = 0,
              EventName = "Wejście",
              Predefined = true
            }
        };

      // Events are added by EventID, not by time. The 15:20:40 exit goes in second, before the
      // morning and midday breakfast events.
      _events.Add(ev1);
      _events.Add(ev2);
      _events.Add(ev3);
      _events.Add(ev4);
      _events.Add(ev5);
      _events.Add(ev6);


      // No absences, holidays or attendance-type pairs in this scenario. The lists are empty
      // rather than null.
      _absences = new List<TAAbsence>();
      _holidays = new List<TaHoliday>();
      _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
    }

    // Measured time expected

    [Test]
    public void HerbertGerstner2015_01_02_2015_01_02IsWorkTimeOK()
    {
      //1. Dane logowania
      // employee
      SetupEmployee();
      // Must follow SetupEmployee, which has just rebuilt the fields SetupTest packs into
      // WorkPeriod. Each test repeats both steps, so its data does not come from another test.
      SetupTest();

      //2. Uruchomienie testu
      CalculationEngine.CalculateWorkResults(WorkPeriod);

      //3.Odwołanie się do wyników dla pracownika

      var workHistory = CalculationEngine.WorkHistory();
      // The expected 7:55 equals PR's 7:35 asserted in a later test plus the 20 minutes of
      // breakfast the SN maximum allows, out of the 25 recorded.
      var result = workHistory.GetCalcTimePeriod(); // 7,55

      //4.Weryfikacja
      var expected = new TimeSpan(7, 55, 0); // 7,55

      // Compares whole TimeSpan values, so a result that differs by even a second fails.
      Assert.AreEqual(expected, result);
    }

    /// <summary>
    /// Total time: the span from the first entry at 6:51:30 to the final exit at 15:20:40 is
    /// 8:29:10.
    /// </summary>
    [Test]
    public void HerbertGerstner2015_01_02_2015_01_02IsTotalTimeOK()
    {
      //1. Dane logowania
      // employee
      SetupEmployee();
      SetupTest();

      //2. Uruchomienie testu
      CalculationEngine.CalculateWorkResults(WorkPeriod);

      //3.Odwołanie się do wyników dla pracownika

      var workHistory = CalculationEngine.WorkHistory();
      // Read after CalculateWorkResults on the same engine, so it reflects the WorkPeriod built in
      // this test.
      var result = workHistory.GetTimePeriod();

      //4.Weryfikacja
      var expected = new TimeSpan(8, 29, 0);

      // The expected 8:29 has no seconds part, so a result carrying the 10 seconds of the raw span
      // would not be equal.
      Assert.AreEqual(expected, result);
    }

    /// <summary>
    /// The expected PR time of 7:35 matches the 8-hour 7:00–15:00 window less the 25 minutes of
    /// breakfast. Minutes before 7:00 or after 15:00 would push the figure higher if they were
    /// counted.
    /// </summary>
    [Test]
    //Measured time attendance expected + gets work time in a period
    public void HerbertGerstner2015_01_02_2015_01_02IsWorkTimeAttendanceOK()
    {
      //1. Dane logowania
      // employee
      SetupEmployee();
      SetupTest();

      //2. Uruchomienie testu
      CalculationEngine.CalculateWorkResults(WorkPeriod);

      //3.Odwołanie się do wyników dla pracownika

      var workHistory = CalculationEngine.WorkHistory();
      // Sums by the Code string, so it depends on PR being present in _attendancetypes with
      // exactly that code.
      var result = workHistory.GetAttendanceSumCalcTimePeriod("PR");

      //4.Weryfikacja
      var expected = new TimeSpan(7, 35, 0); // 7,35

      Assert.AreEqual(expected, result);
    }

    /// <summary>
    /// Night time: the night window 22:00–06:00 contains none of the events, which all fall between
    /// 6:51:30 and 15:20:40.
    /// </summary>
    [Test]
    //Night time in a period
    public void HerbertGerstner2015_01_02_2015_01_02IsNightTimeOK()
    {
      //1. Dane logowania
      // employee
      SetupEmployee();
      SetupTest();

      //2. Uruchomienie testu
      CalculationEngine.CalculateWorkResults(WorkPeriod);

      //3.Odwołanie się do wyników dla pracownika

      var workHistory = CalculationEngine.WorkHistory();
      var result = workHistory.GetNightTime(); // 0,0

      //4.Weryfikacja
      var expected = new TimeSpan(0, 0, 0); // 0 as above 22 is from 0 to 0 

      Assert.AreEqual(expected, result);
    }

    /// <summary>
    /// Total overtime is expected to be zero even though the final exit is past 15:00 and the raw
    /// span of 8:29 exceeds the 8-hour norm.
    /// </summary>
    [Test]
    //Overtime in a period
    public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeOK()
    {
      //1. Dane logowania
      // employee
      SetupEmployee();
      SetupTest();

      //2. Uruchomienie testu
      CalculationEngine.CalculateWorkResults(WorkPeriod);

      //3.Odwołanie się do wyników dla pracownika

      var workHistory = CalculationEngine.WorkHistory();
      var result = workHistory.GetOvertimesSum(); // 0,0

      //4.Weryfikacja
      var expected = new TimeSpan(0, 0, 0);

      Assert.AreEqual(expected, result);
    }

    /// <summary>
    /// N1 to N5 are each checked in a separate test by code, and every one expects zero, in line
    /// with the zero overtime total.
    /// </summary>
    [Test]
    //Overtime in a period on for N1
    public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN1OK()
    {
      //1. Dane logowania
      // employee
      SetupEmployee();
      SetupTest();

      //2. Uruchomienie testu
      CalculationEngine.CalculateWorkResults(WorkPeriod);

      //3.Odwołanie się do wyników dla pracownika
      var workHistory = CalculationEngine.WorkHistory();
      // The code N1 is also N1's PredefinedCode in the attendance-type list.
      var result = workHistory.GetAttendanceSumCalcTimePeriod("N1"); // 0,0

      //4.Weryfikacja
      var expected = new TimeSpan(0, 0, 0);

      Assert.AreEqual(expected, result);
    }

    [Test]
    //Overtime in a period on for N2
    public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN2OK()
    {
      //1. Dane logowania
      // employee
      SetupEmployee();
      SetupTest();

      //2. Uruchomienie testu
      CalculationEngine.CalculateWorkResults(WorkPeriod);

      //3.Odwołanie się do wyników dla pracownika

      var workHistory = CalculationEngine.WorkHistory();
      var result = workHistory.GetAttendanceSumCalcTimePeriod("N2"); // 0,0

      //4.Weryfikacja
      var expected = new TimeSpan(0, 0, 0);

      Assert.AreEqual(expected, result);
    }


    [Test]
    //Overtime in a period on for N3
    public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN3OK()
    {
      //1. Dane logowania
      // employee
      SetupEmployee();
      SetupTest();

      //2. Uruchomienie testu
      CalculationEngine.CalculateWorkResults(WorkPeriod);

      //3.Odwołanie się do wyników dla pracownika

      var workHistory = CalculationEngine.WorkHistory();
      var result = workHistory.GetAttendanceSumCalcTimePeriod("N3"); // 0,0

      //4.Weryfikacja
      var expected = new TimeSpan(0, 0, 0);

      Assert.AreEqual(expected, result);
    }

    [Test]
    //Overtime in a period on for N4
    public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN4OK()
    {
      //1. Dane logowania
      // employee
      SetupEmployee();
      SetupTest();

      //2. Uruchomienie testu
      CalculationEngine.CalculateWorkResults(WorkPeriod);

      //3.Odwołanie się do wyników dla pracownika

      var workHistory = CalculationEngine.WorkHistory();
      var result = workHistory.GetAttendanceSumCalcTimePeriod("N4"); // 0,0

      //4.Weryfikacja
      var expected = new TimeSpan(0, 0, 0);

      Assert.AreEqual(expected, result);
    }

    [Test]
    //Overtime in a period on for N5
    public void HerbertGerstner2015_01_02_2015_01_02IsOvertimeN5OK()
    {
      //1. Dane logowania
      // employee
      SetupEmployee();
      SetupTest();

      //2. Uruchomienie testu
      CalculationEngine.CalculateWorkResults(WorkPeriod);

      //3.Odwołanie się do wyników dla pracownika

      var workHistory = CalculationEngine.WorkHistory();
      var result = workHistory.GetAttendanceSumCalcTimePeriod("N5"); // 0,0

      //4.Weryfikacja
      var expected = new TimeSpan(0, 0, 0);

      Assert.AreEqual(expected, result);
    }

    /// <summary>
    /// Sunday and holiday time: _holidays is empty and SunAndHolidayCountBegin is 5:00 on
    /// 2015-01-02.
    /// </summary>
    [Test]
    //Sun. And holiday in a period 
    public void HerbertGerstner2015_01_02_2015_01_02IsSunAndholidayOK()
    {
      //1. Dane logowania
      // employee
      SetupEmployee();
      SetupTest();

      //2. Uruchomienie testu
      CalculationEngine.CalculateWorkResults(WorkPeriod);

      //3.Odwołanie się do wyników dla pracownika
      var workHistory = CalculationEngine.WorkHistory();
      var result = workHistory.GetSunAndHolidays(); // 0,0

      //4.Weryfikacja
      var expected = new TimeSpan(0, 0, 0);

      Assert.AreEqual(expected, result);
    }

    /// <summary>
    /// Delay: the first entry at 6:51:30 comes before StartWork at 7:00, and zero delay is
    /// expected.
    /// </summary>
    [Test]
    //Delay in a period 
    public void HerbertGerstner2015_01_02_2015_01_02IsDelaysOK()
    {
      //1. Dane logowania
      // employee
      SetupEmployee();
      SetupTest();

      //2. Uruchomienie testu
      CalculationEngine.CalculateWorkResults(WorkPeriod);

      //3.Odwołanie się do wyników dla pracownika

      var workHistory = CalculationEngine.WorkHistory();
      var result = workHistory.GetDelays(); // 0,0

      //4.Weryfikacja
      var expected = new TimeSpan(0, 0, 0);

      Assert.AreEqual(expected, result);
    }

    /// <summary>
    /// Earlier exit: the final exit at 15:20:40 comes after EndWork at 15:00, and zero earlier exit
    /// is expected.
    /// </summary>
    [Test]
    //Earlier exit in a period 
    public void HerbertGerstner2015_01_02_2015_01_02IsEarlierExitsOK()
    {
      //1. Dane logowania
      // employee
      SetupEmployee();
      SetupTest();

      //2. Uruchomienie testu
      CalculationEngine.CalculateWorkResults(WorkPeriod);

      //3.Odwołanie się do wyników dla pracownika

      var workHistory = CalculationEngine.WorkHistory();
      var result = workHistory.GetEarlierExits(); // 0,0

      //4.Weryfikacja
      var expected = new TimeSpan(0, 0, 0);

      Assert.AreEqual(expected, result);
    }
  }
}
