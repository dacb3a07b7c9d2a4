/*
 * Builds one employee's day of clock events, a fixed-hours calendar day and a catalogue of
 * attendance types, runs the time-and-attendance calculation engine over that day, and checks each
 * total it reports against a hand-worked figure. SetupEmployee fills the private fields: the date
 * range, the employee with its calendar, the attendance types, the events, and empty absence,
 * holiday and pair lists. SetupTest then packs those fields into WorkPeriod, so the two must run
 * in that order. Every test rebuilds this data, passes WorkPeriod to CalculateWorkResults, reads
 * the outcome through WorkHistory and asserts one figure. The engine object is created once, in
 * the constructor.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// The checked day has an entry at 6:05, a business exit at 12:23, an entry at 13:24 and an
    /// exit at 17:02, against a 6:00–14:00 shift with an overtime window from 14:00 to 18:00. The
    /// asserted figures fit this split: PR from 6:05 to 12:23 plus 13:24 to 14:00 (6:18 + 0:36 =
    /// 6:54), WS from 12:23 to 13:24 (1:01) and N5 from 14:00 to 17:00 (3:00). Together these add
    /// up to the 10:55 work time.
    /// </summary>
    [TestFixture]
    public class T043_Staly
    {
        /// <summary>
        /// Creates the engine instance used by every test. NUnit by default runs all tests of a
        /// fixture on one instance, so any state the engine keeps between calls carries from test
        /// to test. Each test does feed it freshly built data.
        /// </summary>
        public T043_Staly()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Reads the fields filled by SetupEmployee, so it must run after it. If called first,
        /// _fromDateTime is still DateTime.MinValue and AddDays(-1) throws
        /// ArgumentOutOfRangeException. The period is widened by one day on each side of the
        /// checked range: for 2015-01-14 00:00 it runs from 2015-01-13 00:00 to 2015-01-15 00:00.
        /// The lists are assigned by reference.
        /// </summary>
        private void SetupTest()
        {
            // Any period left from an earlier call is discarded; the new one below is built from
            // the current field values.
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }

            //Tworzymy obiekt typu TaWorkPeriod z zadanym zakresem dat
            WorkPeriod = new TaWorkPeriod
            {
                Employee = _employee,
                FromDateTime = (_fromDateTime).AddDays(-1),
                ToDateTime = (_toDateTime).AddDays(1),
                Holidays = _holidays,
                EventsList = _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs
            };
        }

        /// <summary>
        /// Runs the same two setup steps, in the same order, that each test performs at its start.
        /// It carries no NUnit setup attribute, so it runs only when called.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();

            SetupTest();
        }

        /// <summary>
        /// Engine under test, assigned in the constructor. Tests call CalculateWorkResults on it
        /// first and WorkHistory after to read the results.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input handed to the engine. Each SetupTest call rebuilds it, so each test works on a new
        /// object.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        #region Zmienne klasowe
        //employee

        private TaEmployee _employee;

        //calculation interval dates
        private DateTime _fromDateTime;
        private DateTime _toDateTime;

        /// <summary>
        /// Left empty by SetupEmployee, so no date in the range is marked as a holiday.
        /// </summary>
        private List<TaHoliday> _holidays;

        //list of events
        private List<TaEvent> _events;

        /// <summary>
        /// Also left empty, so only clock events and the calendar day shape the results.
        /// </summary>
        private List<TAAbsence> _absences;

        //Typy obecności
        private List<TaAttendancePeriod> _attendancetypes;

        //Pary typów obecności do liczenia czasu w pracy
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        #endregion

        /// <summary>
        /// Fills a catalogue of 33 attendance types; their ids are not in ascending order. Every
        /// clock-driven type has PeriodType Period and carries the BeginEventId and BeginEventCode
        /// of an event type. Every day-long absence type has PeriodType Day with -1 in both fields.
        /// ToWorkTime marks types counted toward work time, and IsBreak marks break types.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();

            // PR's begin event id 1 and code 0 equal those of the entry events below. The asserted
            // PR total of 6:54 is 6:05 to 12:23 plus 13:24 to 14:00.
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
            // PP's id 2 and code 16 equal those of the 17:02 exit event. Only three period types
            // have ToWorkTime false: PP, PO and ZP.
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
            // WS's id 3 and code 17 equal those of the 12:23 business exit. WS counts toward work
            // time, so its 1:01 up to the 13:24 re-entry falls inside the asserted 10:55.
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
            // SN, PO and US2 are the only types flagged IsBreak. SN and US2 still count toward
            // work time; PO does not.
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
            // WSZ's id 18 and code 150 equal those of the deleted 14:21:20 event.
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
            // N1 to N5 are the only types with AttendanceType Overtime. The calendar day's
            // overtime window names N5, and the tests expect 3:00 on N5 and zero on N1 to N4.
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
            // From here on the types are day-long absences. NN and UB are the only ones with
            // ToWorkTime false. The absence list is empty, so none of them is applied to the
            // checked day.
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
        /// Fills every private field except WorkPeriod: the one-day range, an employee whose
        /// calendar holds one day definition with an overtime window, the attendance types, six
        /// clock events (two flagged deleted) and empty absence, holiday and pair lists. Must run
        /// before SetupTest, which reads these fields.
        /// </summary>
        private void SetupEmployee()
        {
            // Both bounds are the same midnight, so the checked range is the single day
            // 2015-01-14. SetupTest adds a one-day margin on each side.
            _fromDateTime = new DateTime(2015, 1, 14, 0, 0, 0);
            _toDateTime = new DateTime(2015, 1, 14, 0, 0, 0);

            //Employee:
            _employee = new TaEmployee
            {
                EmployeeId = 15,
                EmployeeTaid = "100",
                LastName = "Testowy",
                FirstName = "Adam",
                Calendar = new TaCalendar
                {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },

                Groupid = 8,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // Fixed-hours day: a shift from 6:00 to 14:00 with an 8-hour norm, inside a day window
            // from 4:00 to 18:00, with night time from 22:00 to 6:00. Begin rounding is off; end
            // rounding is on, with precision 15 and margin 3. Delays count after 6:00, so the 6:05
            // entry matches the asserted 5-minute delay. No kept event falls between 22:00 and
            // 6:00, which matches the zero night time.
            TaCalendarWorkDayDef tacwdd0 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 1, 14, 0, 0, 0),
                DayDefinitionId = 10,
                Code = "RZ1",
                Name = "Zmiana pierwsza",
                ColorCode = -14513374,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 4, 0, 0),
                DayDefEnd = new DateTime(2000, 1, 1, 18, 0, 0),
                StartWork = new DateTime(2000, 1, 1, 6, 0, 0),
                EndWork = new DateTime(2000, 1, 1, 14, 0, 0),
                TimeForExit = 0,
                LaterExitTime = new DateTime(2000, 1, 1, 18, 0, 0),
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(2015, 1, 14, 0, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 4, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(2000, 1, 1, 6, 0, 0),
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2015, 1, 14, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // The single overtime window runs from 14:00 to 18:00 and is typed N5. The 17:02 exit
            // falls inside it, and the asserted N5 total of 3:00 is 14:00 to 17:00. This
            // TaAttendancePeriod is a separate object from the catalogue's N5 entry, with the same
            // id and code.
            tacwdd0.Overtimes.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2015, 1, 14, 14, 0, 0),
                EndInterval = new DateTime(2015, 1, 14, 18, 0, 0),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId = 30,
                    Code = "N5",
                    Name = "Nadgodziny 5",
                    ShortName = "",
                    Color = -5526613,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 10,
                    PredefinedCode = "N5",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });

            // Attaches the day definition to the employee's calendar; its WorkDayDate is the
            // checked day.
            _employee.Calendar.CalendarDays.Add(tacwdd0);


            //Setup attendance types
            setupAttendanceTypes();

            //Setup events
            _events = new List<TaEvent>();

            // Entry at 5:54:20, flagged IsDeleted. The asserted 5-minute delay is measured from
            // the 6:05 entry, not from this one, which lies before the 6:00 shift start.
            _events.Add(new TaEvent
            {
                EventID = 225,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 1, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 14, 5, 54, 20),
                IsDeleted = true,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true }
            });
            // Deleted WSZ exit at 14:21:20. The asserted figures run unbroken from 13:24 to 17:02,
            // so they fit this event being left out.
            _events.Add(new TaEvent
            {
                EventID = 246,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 14, 14, 21, 20),
                IsDeleted = true,
                TaType = new TaEventType { EventTypeId = 18, EventCode = 150, EventName = "Wyjście służbowe z automatycznym zamknięciem", Predefined = true }
            });
            // The kept events are listed out of time order (12:23, 17:02, 13:24, 6:05). The
            // asserted figures follow their time order: entry at 6:05, business exit at 12:23,
            // entry at 13:24, exit at 17:02.
            _events.Add(new TaEvent
            {
                EventID = 689,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 14, 12, 23, 0),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 3, EventCode = 17, EventName = "Wyjście służbowe", Predefined = true }
            });
            // Final exit, type PP. The span from 6:05 to 17:02 is the asserted total time of
            // 10:57.
            _events.Add(new TaEvent
            {
                EventID = 690,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 14, 17, 2, 0),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true }
            });
            // Return from the business exit. PR runs from here to the 14:00 shift end, and N5
            // overtime follows.
            _events.Add(new TaEvent
            {
                EventID = 692,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 1, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 14, 13, 24, 0),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true }
            });
            // First kept entry, five minutes after StartWork.
            _events.Add(new TaEvent
            {
                EventID = 693,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 1, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2015, 1, 14, 6, 5, 0),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true }
            });

            // No absences, holidays or attendance-type pairs take part in this day.
            _absences = new List<TAAbsence>();

            //Setup holidays
            _holidays = new List<TaHoliday>();

            //Setup pairs
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Each test repeats the same build and calculate steps. Tests differ only in which total
        /// they read and the figure they expect.
        /// </summary>
        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsWorkTimeOK()
        {
            // Both calls are needed, in this order, because SetupTest reads the fields
            // SetupEmployee fills.
            SetupEmployee();
            SetupTest();

            //Wykonujemy testowaną operację
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Read only after CalculateWorkResults has run on the new WorkPeriod.
            TaWorkHistory resultObject = CalculationEngine.WorkHistory();

            //Porównujemy wynik testowanej operacji z oczekiwanym
            TimeSpan query = resultObject.GetCalcTimePeriod();
            // Work time is PR 6:54 + WS 1:01 + N5 3:00 = 10:55. That is two minutes below the raw
            // 10:57 span, as if the 17:02 exit were counted at 17:00.
            Assert.AreEqual(new TimeSpan(10, 55, 0), query);
        }

        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            //Wykonujemy testowaną operację
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory resultObject = CalculationEngine.WorkHistory();

            //Porównujemy wynik testowanej operacji z oczekiwanym
            TimeSpan query = resultObject.GetTimePeriod();
            // Total time is the plain span from 6:05 to 17:02, 10:57, with the business exit
            // included.
            Assert.AreEqual(new TimeSpan(10, 57, 0), query);
        }

        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            //Wykonujemy testowaną operację
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory resultObject = CalculationEngine.WorkHistory();

            //Porównujemy wynik testowanej operacji z oczekiwanym
            TimeSpan query = resultObject.GetAttendanceSumCalcTimePeriod("PR");
            // PR alone: 6:05–12:23 (6:18) plus 13:24–14:00 (0:36) = 6:54. The rest of the day
            // falls to WS and overtime.
            Assert.AreEqual(new TimeSpan(6, 54, 0), query);
        }

        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();

            //Wykonujemy testowaną operację
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory resultObject = CalculationEngine.WorkHistory();

            //Porównujemy wynik testowanej operacji z oczekiwanym
            TimeSpan query = resultObject.GetNightTime();
            // Zero, since the kept events lie between 6:05 and 17:02, outside the 22:00–6:00 night
            // window.
            Assert.AreEqual(new TimeSpan(0, 0, 0), query);
        }

        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            //Wykonujemy testowaną operację
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory resultObject = CalculationEngine.WorkHistory();

            //Porównujemy wynik testowanej operacji z oczekiwanym
            TimeSpan query = resultObject.GetOvertimesSum();
            // All overtime together is 14:00 to 17:00, 3:00, all of it under N5.
            Assert.AreEqual(new TimeSpan(3, 0, 0), query);
        }

        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();

            //Wykonujemy testowaną operację
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory resultObject = CalculationEngine.WorkHistory();

            //Porównujemy wynik testowanej operacji z oczekiwanym
            TimeSpan query = resultObject.GetAttendanceSumCalcTimePeriod("N1");
            // N1 gets nothing because the day's only overtime window names N5. The N2 to N4 tests
            // below rest on the same fact.
            Assert.AreEqual(new TimeSpan(0, 0, 0), query);
        }

        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();

            //Wykonujemy testowaną operację
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory resultObject = CalculationEngine.WorkHistory();

            //Porównujemy wynik testowanej operacji z oczekiwanym
            TimeSpan query = resultObject.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), query);
        }

        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();

            //Wykonujemy testowaną operację
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory resultObject = CalculationEngine.WorkHistory();

            //Porównujemy wynik testowanej operacji z oczekiwanym
            TimeSpan query = resultObject.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), query);
        }

        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();

            //Wykonujemy testowaną operację
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory resultObject = CalculationEngine.WorkHistory();

            //Porównujemy wynik testowanej operacji z oczekiwanym
            TimeSpan query = resultObject.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), query);
        }

        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();

            //Wykonujemy testowaną operację
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory resultObject = CalculationEngine.WorkHistory();

            //Porównujemy wynik testowanej operacji z oczekiwanym
            TimeSpan query = resultObject.GetAttendanceSumCalcTimePeriod("N5");
            // N5 alone carries the 3:00, equal to the whole overtime sum.
            Assert.AreEqual(new TimeSpan(3, 0, 0), query);
        }

        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();

            //Wykonujemy testowaną operację
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory resultObject = CalculationEngine.WorkHistory();

            //Porównujemy wynik testowanej operacji z oczekiwanym
            TimeSpan query = resultObject.GetSunAndHolidays();
            // Zero, since 2015-01-14 is a Wednesday and the holiday list is empty.
            Assert.AreEqual(new TimeSpan(0, 0, 0), query);
        }

        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();

            //Wykonujemy testowaną operację
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory resultObject = CalculationEngine.WorkHistory();

            //Porównujemy wynik testowanej operacji z oczekiwanym
            TimeSpan query = resultObject.GetDelays();
            // The 6:05 entry against StartWork and DelayAfterTime of 6:00 gives 5 minutes.
            Assert.AreEqual(new TimeSpan(0, 5, 0), query);
        }

        [Test]
        public void ClarkWinland2015_01_14_2015_01_14IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();

            //Wykonujemy testowaną operację
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory resultObject = CalculationEngine.WorkHistory();

            //Porównujemy wynik testowanej operacji z oczekiwanym
            TimeSpan query = resultObject.GetEarlierExits();
            // Zero, since the last exit at 17:02 comes after the 14:00 shift end.
            Assert.AreEqual(new TimeSpan(0, 0, 0), query);
        }
    }
}
