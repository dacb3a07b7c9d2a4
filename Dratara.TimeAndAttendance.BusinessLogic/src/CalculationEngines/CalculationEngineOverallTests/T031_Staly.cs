/*
 * Runs one fixed-schedule workday through the calculation engine and checks, one figure per test,
 * the totals it reports. SetupEmployee fills the shared fields with the test input: a one-day
 * calendar (07:00 to 15:00, 8h norm, a 14:00 to 15:00 break of type US2), the attendance-type
 * catalogue built by setupAttendanceTypes, and two events, an entry at 06:54:30 and an exit at
 * 14:00:40. SetupTest then packs those fields into WorkPeriod and widens the window by a day on
 * each side. Every test runs SetupEmployee, then SetupTest, then CalculateWorkResults, then reads
 * WorkHistory and asserts one value.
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
    /// NUnit fixture whose tests share the private fields below. Each test rebuilds those fields by
    /// rerunning both setup methods before calculating, so every test starts from freshly built
    /// input. The engine created in the constructor is a single instance, and under NUnit's default
    /// one-instance-per-fixture lifecycle every test reuses it.
    /// </summary>
    [TestFixture]
    public class T031_Staly
    {
        /// <summary>
        /// Zmienna przechowująca pracownika
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// Zmienna przechowująca datę początkową danych do obliczenia
        /// </summary>
        private DateTime _fromDateTime;

        /// <summary>
        /// Zmienna przechowująca datę końcową danych do obliczenia
        /// </summary>
        private DateTime _toDateTime;

        /// <summary>
        /// Zmienna przechowująca listę świąt z danego okresu
        /// </summary>
        private List<TaHoliday> _holidays;

        /// <summary>
        /// Zmienna przechowująca listę zdarzeń wejścia lub wyjścia pracownika
        /// w danym okresie
        /// </summary>
        private List<TaEvent> _events;

        /// <summary>
        /// Zmienna przechowująca listę uŻytych nieobecności
        /// </summary>
        private List<TAAbsence> _absences;

        /// <summary>
        /// Zmienna przechowująca listę użytych zdarzeń wewnątrz doby
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;

        /// <summary>
        /// Zmienna przechowująca użyte powiązania miedzy zdarzeniami
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Interface silnika obliczeniowego
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Obiekt zawierający wszystkie informacje do obliczeń pracownika
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public T031_Staly()
        {
            // Created once here rather than per test. CalculateWorkResults and WorkHistory are
            // both called on this same instance, so a test must calculate before it reads the
            // history.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        /// <summary>
        /// Builds WorkPeriod from the current field values, so SetupEmployee must run first. If it
        /// has not, the employee and lists are null and both dates are DateTime.MinValue, and
        /// AddDays(-1) on MinValue throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }

            // The window runs one day past the tested day on each side. With both fields at
            // 2015-01-02 00:00, FromDateTime becomes 2015-01-01 00:00 and ToDateTime becomes
            // 2015-01-03 00:00. The lists are assigned by reference, so WorkPeriod and the fields
            // share the same list objects.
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
        /// Funkcja inicjalizująca dane Testu
        /// </summary>
        public void InitializaData()
        {
            // Same order every test uses: SetupEmployee fills the fields, then SetupTest packages
            // them into WorkPeriod.
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Builds a new list on every call, so repeated setup never duplicates entries. It holds 33
        /// entries. Twenty have PeriodType Period and each is tied to an event through BeginEventId
        /// and BeginEventCode. Thirteen have PeriodType Day and carry -1 in both. Ids are not in
        /// ascending order (1 to 13, 31, 32, 26 to 30, 14 to 25, 33), so a position in the list
        /// does not equal an id.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();

            // Corresponds to the entry event built in SetupEmployee: BeginEventId 1 and
            // BeginEventCode 0 equal that event's EventTypeId and EventCode. ToWorkTime is true,
            // and one test asserts 7h under this code.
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

            // Corresponds to the exit event: BeginEventId 2 and BeginEventCode 16 equal its
            // EventTypeId and EventCode. It is one of five types with ToWorkTime false, together
            // with PO, ZP, NN and UB.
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

            // ToWorkTime is true and IsBreak is false, as for PR. No event in this test carries
            // its BeginEventCode 17.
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

            // One of three entries with IsBreak true (SN, PO and US2). SN and US2 keep ToWorkTime
            // true, while PO does not.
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

            // The only break type in the catalogue with ToWorkTime false.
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

            // AttendanceTypeId and BeginEventId follow separate numberings. Here id 6 pairs with
            // BeginEventId 11, and BeginEventCode 25 follows its own sequence again.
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

            // The type named by the 14:00 to 15:00 break in the day definition. SetupEmployee
            // builds a separate TaAttendancePeriod with the same id 10 and code US2 for that
            // break, so edits made here do not reach it. Both IsBreak and ToWorkTime are true.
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

            // IsBreak is false here, unlike SN, PO and US2.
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

            // First of five Overtime entries (ids 26 to 30, codes N1 to N5). Each overtime test
            // asserts zero for one of these codes, and the day definition has an empty Overtimes
            // list.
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

            // First of the 13 Day-type Absence entries. These carry -1 for BeginEventId and
            // BeginEventCode, a value no event in this test has, and _absences stays empty.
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

            // Holiday is true on eight entries: ONC, UW, UWZ, UM, UT, UWY, UB and UO. KR, NN, NU,
            // DE and CH keep it false.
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

            // Besides NN, the only absence type with ToWorkTime false; it still has Holiday true.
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
            
            // Added last, with id 33, after the 14 to 25 run. Holiday is false and ToWorkTime is
            // true.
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
        /// Despite its name, it sets the whole test input: the date range, the employee with a
        /// one-day calendar, the attendance catalogue, the two events and three empty lists. Every
        /// field is given a new object, so rerunning it discards what the previous test built.
        /// </summary>
        private void SetupEmployee()
        {
            // From and to are both 2015-01-02 00:00, so the range is a single day. SetupTest
            // widens it by one day on each side.
            _fromDateTime = new DateTime(2015, 01, 02, 00, 00, 00);
            _toDateTime = new DateTime(2015, 01, 02, 00, 00, 00);

            // CalendarDays starts empty and receives the single day definition further down.
            // EmploymentDate and DismissDate are both DateTime.MinValue.
            _employee = new TaEmployee()
                {
                    EmployeeId = 16,
                    EmployeeTaid = "456",
                    LastName = "Testowa",
                    FirstName = "Anna",
                    Calendar = new TaCalendar()
                        {
                            CalendarId = 0,
                            CalendarName = "Kalendarz_001",
                            CalendarYear = 2015,
                            CalendarDays = new List<TaCalendarWorkDayDef>()
                        },
                    Groupid = 9,
                    EmploymentDate = DateTime.MinValue,
                    DismissDate = DateTime.MinValue
                };

            // Fixed working-time day from StartWork 07:00 to EndWork 15:00, which is 8h and equals
            // WorkHoursNorm. DayDefBegin 05:00 and DayDefEnd 16:00 enclose it. Times of day sit on
            // 2000-01-01, while WorkDayDate, BegFirstShiftDate, SunAndHolidayCountBegin and the
            // break use 2015-01-02. Night time runs from 22:00 to 06:00 and crosses midnight, so
            // its end is earlier than its begin. Both precision flags are false, although
            // precision and margin values are set.
            var workDayDef = new TaCalendarWorkDayDef()
                        {
                            WorkDayDate = new DateTime(2015, 01, 02, 00, 00, 00),
                            DayDefinitionId = 305,
                            Code = "MK",
                            Name = "Matka karmiąca",
                            ColorCode = -18751,
                            WorkDayType = TaWorkDayType.WorkDay,
                            WorkingTimeType = TaWorkingTimeType.Fixed,
                            DayDefBegin = new DateTime(2000,01,01, 05, 00, 00),
                            DayDefEnd = new DateTime(2000, 01, 01,16, 00, 00),
                            StartWork = new DateTime(2000, 01,01, 07, 00, 00),
                            EndWork = new DateTime(2000, 01,01, 15, 00, 00),
                            TimeForExit = 0,
                            LaterExitTime = DateTime.MinValue,
                            EarlierEntryTime = DateTime.MinValue,
                            OvertimeCalcType = 0,
                            WorkHoursNorm = new TimeSpan(8, 00, 00),
                            NightTimeBegin = new DateTime(2000, 01, 01, 22, 00, 00),
                            NightTimeEnd = new DateTime(2000, 01, 01,06, 00, 00),
                            NumberOfShifts = 0,
                            BegFirstShiftDate = new DateTime(2015, 01, 02, 00, 00, 00),
                            BegEndWorkHour = new DateTime(2000, 01, 01, 00, 00, 00),
                            BeginWorkPrecisionEnabled = false,
                            EndWorkPrecisionEnabled = false,
                            BeginWorkPresision = 30,
                            EndWorkPrecision = 15,
                            BeginWorkMargin = 5,
                            EndWorkMargin = 3,
                            DelayAfterTime = DateTime.MinValue,
                            EarlierExitBeforeTime = DateTime.MinValue,                     
                            SunAndHolidayCountBegin = new DateTime(2015, 01, 02, 05, 00, 00),
                            Breaks = new List<TaAttendanceInterval>(),
                            Overtimes = new List<TaAttendanceInterval>(),
                            Shifts = new List<TaAttendanceInterval>(),
                            ListNormativeMinConstraints = new List<TaConstraint>(),
                            ListNormativeMaxConstraints = new List<TaConstraint>()
                        };

            // Break from 14:00 to 15:00 on 2015-01-02, one hour inside the 07:00 to 15:00 shift.
            // Its AttendanceType copies the id 10 and US2 values but leaves BeginEventCode,
            // IsBreak and AttendanceType at their defaults, unlike the catalogue entry. The exit
            // at 14:00:40 lands 40 seconds after this break starts.
            var ti1 = new TaAttendanceInterval
                      {
                          AttType = TaIntervalType.TaBreak,
                          BeginInterval = new DateTime(2015, 01, 02, 14, 00,
                                                                   00),
                          EndInterval = new DateTime(2015, 01, 02, 15, 00, 00),
                          AttendanceType = new TaAttendancePeriod
                                           {
                                               AttendanceTypeId = 10,
                                               Code = "US2",
                                               Name = "Przerwa na karmienie",
                                               ShortName = "",
                                               Color = -989556,
                                               PeriodType = TaAttendancePeriodType.Period,
                                               BeginEventId = 14,
                                               PredefinedCode = "US2",
                                               ToWorkTime = true,
                                               Holiday = false,
                                               ToLeaveAllowance = false
                                           },
                          Trim = false
                      };

            // Breaks was created empty in the initializer, so this is the day's only break.
            workDayDef.Breaks.Add(ti1);

            // Adds the same object, not a copy, so any later change to workDayDef would also show
            // through the calendar. The calendar then holds exactly one day.
            _employee.Calendar.CalendarDays.Add(workDayDef);

            // The catalogue reads no other field, so it only has to be built before SetupTest
            // copies _attendancetypes into WorkPeriod.
            setupAttendanceTypes();

            _events = new List<TaEvent>();

            // Entry at 06:54:30, which is 5 minutes 30 seconds before StartWork 07:00. EventTypeId
            // 1 and EventCode 0 match the PR catalogue entry.
            _events.Add(new TaEvent()
                {
                    EventID = 13,
                    AnEmployee = _employee,
                    EventController = new TaControlPoint()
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
                    EventDate = new DateTime(2015, 01, 02, 06, 54, 30),
                    IsDeleted = false,
                    TaType = new TaEventType()
                        {
                            EventTypeId = 1,
                            EventCode = 0,
                            EventName = "Wejście",
                            Predefined = true
                        }
                }
                      );

            // Exit at 14:00:40, which is 59 minutes 20 seconds before EndWork 15:00 but 40 seconds
            // into the 14:00 to 15:00 break. EventTypeId 2 and EventCode 16 match PP. The raw span
            // from entry to exit is 7h 6m 10s.
            _events.Add(new TaEvent()
                {
                    EventID = 19,
                    AnEmployee = _employee,
                    EventController = new TaControlPoint()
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
                    EventDate = new DateTime(2015, 01, 02, 14, 00, 40),
                    IsDeleted = false,
                    TaType = new TaEventType()
                        {
                            EventTypeId = 2,
                            EventCode = 16,
                            EventName = "Wyjście",
                            Predefined = true
                        }
                }
                      );

            // These are empty rather than null, so WorkPeriod receives empty collections: no
            // absences, no holidays and no attendance-type pairs.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }


        /// <summary>
        /// Expects 8h of calculated work time. That equals both the StartWork to EndWork span and
        /// WorkHoursNorm, although the raw span from entry to exit is 7h 6m 10s.
        /// </summary>
        [Test]
        public void CathrynMiddle2015_01_02_2015_01_02IsWorkTimeOK()
        {
            // Rebuilding the input here gives this test fresh fields, whatever earlier tests did
            // with them.
            SetupEmployee();
            SetupTest();

            // The calculation has to come before WorkHistory, because the asserts inspect the
            // history produced by this call.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var results = CalculationEngine.WorkHistory();
            var calcTime = results.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(08, 00, 00), calcTime);
        }
        /// <summary>
        /// Expects 8h 6m of total time, six minutes more than the 8h work time asserted by the
        /// previous test.
        /// </summary>
        [Test]
        public void CathrynMiddle2015_01_02_2015_01_02IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var results = CalculationEngine.WorkHistory();
            var calcTime = results.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(08, 06, 00), calcTime);
        }
        /// <summary>
        /// Expects 7h under PR. Adding the one-hour US2 break (14:00 to 15:00) gives the 8h
        /// asserted as work time: 7h + 1h = 8h.
        /// </summary>
        [Test]
        public void CathrynMiddle2015_01_02_2015_01_02IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var results = CalculationEngine.WorkHistory();
            var calcTime = results.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(07, 00, 00), calcTime);
        }
        /// <summary>
        /// Expects zero night time. Neither event (06:54:30 or 14:00:40) falls inside the 22:00 to
        /// 06:00 window.
        /// </summary>
        [Test]
        public void CathrynMiddle2015_01_02_2015_01_02IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var results = CalculationEngine.WorkHistory();
            var calcTime = results.GetNightTime();
            Assert.AreEqual(new TimeSpan(00, 00, 00), calcTime);
        }
        /// <summary>
        /// Expects zero overtime overall. This matches the empty Overtimes list on the day
        /// definition and the zero per-code sums asserted for N1 to N5.
        /// </summary>
        [Test]
        public void CathrynMiddle2015_01_02_2015_01_02IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var results = CalculationEngine.WorkHistory();
            var calcTime = results.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(00, 00, 00), calcTime);
        }
        /// <summary>
        /// Overtime code N1 (id 26) is expected to total zero.
        /// </summary>
        [Test]
        public void CathrynMiddle2015_01_02_2015_01_02IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var results = CalculationEngine.WorkHistory();
            var calcTime = results.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(00, 00, 00), calcTime);
        }
        /// <summary>
        /// Overtime code N2 (id 27) is expected to total zero.
        /// </summary>
        [Test]
        public void CathrynMiddle2015_01_02_2015_01_02IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var results = CalculationEngine.WorkHistory();
            var calcTime = results.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(00, 00, 00), calcTime);
        }
        /// <summary>
        /// Overtime code N3 (id 28) is expected to total zero.
        /// </summary>
        [Test]
        public void CathrynMiddle2015_01_02_2015_01_02IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var results = CalculationEngine.WorkHistory();
            var calcTime = results.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(00, 00, 00), calcTime);
        }
        /// <summary>
        /// Overtime code N4 (id 29) is expected to total zero.
        /// </summary>
        [Test]
        public void CathrynMiddle2015_01_02_2015_01_02IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var results = CalculationEngine.WorkHistory();
            var calcTime = results.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(00, 00, 00), calcTime);
        }
        /// <summary>
        /// Overtime code N5 (id 30) is expected to total zero.
        /// </summary>
        [Test]
        public void CathrynMiddle2015_01_02_2015_01_02IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var results = CalculationEngine.WorkHistory();
            var calcTime = results.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(00, 00, 00), calcTime);
        }
        /// <summary>
        /// Expects zero Sunday and holiday time. The day's WorkDayType is WorkDay, _holidays is
        /// empty, and SunAndHolidayCountBegin is 05:00 on 2015-01-02.
        /// </summary>
        [Test]
        public void CathrynMiddle2015_01_02_2015_01_02IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var results = CalculationEngine.WorkHistory();
            var calcTime = results.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(00, 00, 00), calcTime);
        }
        /// <summary>
        /// Expects zero delays. The entry at 06:54:30 comes 5m 30s before StartWork 07:00, so it is
        /// early rather than late.
        /// </summary>
        [Test]
        public void CathrynMiddle2015_01_02_2015_01_02IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var results = CalculationEngine.WorkHistory();
            var calcTime = results.GetDelays();
            Assert.AreEqual(new TimeSpan(00, 00, 00), calcTime);
        }
        /// <summary>
        /// Expects zero earlier exits, although the exit at 14:00:40 is 59m 20s before EndWork
        /// 15:00. The remaining time until EndWork falls inside the 14:00 to 15:00 break defined
        /// for the day.
        /// </summary>
        [Test]
        public void CathrynMiddle2015_01_02_2015_01_02IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var results = CalculationEngine.WorkHistory();
            var calcTime = results.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(00, 00, 00), calcTime);
        }
    }
}
