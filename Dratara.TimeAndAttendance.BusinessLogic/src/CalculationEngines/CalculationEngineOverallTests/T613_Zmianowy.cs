/*
 * Runs the time-and-attendance calculation engine for one employee whose calendar defines a single
 * day, 27 Jan 2015, with three 8-hour shifts (06:00–14:00, 14:00–22:00 and 22:00–06:00). The
 * employee's punch events run from the morning of 27 Jan to the afternoon of 28 Jan. SetupEmployee
 * fills the private fields with the date range, the employee and calendar, the attendance-type
 * catalog, the events and the empty side lists. SetupTest then packs those fields into a
 * TaWorkPeriod whose range is one day wider at each end. Each test repeats that two-step setup,
 * runs CalculateWorkResults on the shared engine, reads the TaWorkHistory through WorkHistory and
 * asserts one figure: calculated time, total time, PR time, night time, overtime sums, Sunday and
 * holiday time, delays or earlier exits. The order matters because SetupTest reads fields that
 * only SetupEmployee fills, and WorkHistory is read only after CalculateWorkResults.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Every test rebuilds its input from scratch with SetupEmployee then SetupTest, so no test
    /// sees lists or objects another test's calculation handled; the engine created in the
    /// constructor is the one object not rebuilt per test.
    /// </summary>
    [TestFixture]
    public class T613_Zmianowy
    {
        /// <summary>
        /// The single employee object used throughout: the calendar hangs off it, each event's
        /// AnEmployee points back to it, and SetupTest places it in the work period.
        /// </summary>
        TaEmployee _employee;
        /// <summary>
        /// Start of the tested range, midnight of 27 Jan 2015; SetupTest moves it one day earlier
        /// before handing it to the engine.
        /// </summary>
        DateTime _fromDateTime;
        /// <summary>
        /// End of the tested range, midnight of 28 Jan 2015, so the 28 Jan punches at 05:41:20,
        /// 06:23:00 and 14:01:20 lie after it; SetupTest adds one day, putting the work period's
        /// end at midnight of 29 Jan.
        /// </summary>
        DateTime _toDateTime;
        /// <summary>
        /// Set to an empty list by SetupEmployee, so the work period carries no public holidays.
        /// </summary>
        List<TaHoliday> _holidays;
        /// <summary>
        /// Punch events in time order; SetupTest assigns this same list instance to EventsList.
        /// </summary>
        List<TaEvent> _events;
        /// <summary>
        /// Absence records, typed from the other BusinessObjects namespace and so written fully
        /// qualified; always empty in this class.
        /// </summary>
        List<Dratara.TimeAndAttendance.BusinessObjects.TAAbsence> _absences;
        /// <summary>
        /// Catalog of attendance, overtime and absence types built by setupAttendanceTypes; the
        /// assertions query it by code (PR, N1 to N5).
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance-type pairings handed to the engine; always empty here.
        /// </summary>
        List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Holds the RmDrataraTaCalculationEngine created in the constructor; public and settable,
        /// typed as ICalculationEngine.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input for CalculateWorkResults, replaced by SetupTest in every test.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// By default NUnit creates one instance of a fixture, so this single engine serves every
        /// test in the class; each test calls CalculateWorkResults itself before reading
        /// WorkHistory.
        /// </summary>
        public T613_Zmianowy()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Builds the TaWorkPeriod from fields that SetupEmployee filled. If called first,
        /// _fromDateTime would still be DateTime.MinValue, and AddDays(-1) on it would throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (this.WorkPeriod != null)
            {
                this.WorkPeriod = null;
            }

            // The range is padded one day on each side: 27 Jan 00:00 minus one day is 26 Jan
            // 00:00, and 28 Jan 00:00 plus one is 29 Jan 00:00, so all five events, including the
            // 14:01:20 one on 28 Jan, lie inside the work period. The lists are assigned by
            // reference, so the work period and the fields share them.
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
        /// Przygotowanie tesu 
        /// </summary>
        public void InitializaData()
        {
            // SetupEmployee has to come first because it fills the dates and lists SetupTest
            // reads; the tests make this same pair of calls inline.
            SetupEmployee();          
            SetupTest();
        }

        /// <summary>
        /// Fills _attendancetypes with 33 entries, using ids 1 through 33 once each but not in id
        /// order. The Period-type attendance entries (ids 1–13, 31, 32) and the overtime entries
        /// N1–N5 (ids 26–30) each carry a BeginEventId and a BeginEventCode, while the Day-type
        /// absence entries (ids 14–25, 33) use -1 for both. IsBreak is true only for SN, PO and
        /// US2. ToWorkTime is false only for PP, PO, ZP, NN and UB. Holiday is true only for ONC,
        /// UW, UWZ, UM, UT, UWY, UB and UO.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on each call, so running SetupEmployee again replaces the catalog instead
            // of appending a second copy of every entry.
            _attendancetypes = new List<TaAttendancePeriod>();
                       //Przepracowany czas
            _attendancetypes.Add(new TaAttendancePeriod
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

            //Przepracowany czas - "Poza pracą"
            _attendancetypes.Add(new TaAttendancePeriod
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
            //Przepracowany czas - "Wyjście służbowe"
            _attendancetypes.Add(new TaAttendancePeriod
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

            //Przepracowany czas - "Śniadanie"
            _attendancetypes.Add(new TaAttendancePeriod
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

            //Przepracowany czas - "Przerwa obiadowa"
            _attendancetypes.Add(new TaAttendancePeriod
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

            //Przepracowany czas - "Zwolnienie się pracownika"
            _attendancetypes.Add(new TaAttendancePeriod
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

            //Przepracowany czas - "Dyżur"
            _attendancetypes.Add(new TaAttendancePeriod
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

            //Przepracowany czas - "Wyjście służbowe z automatycznym zamknięciem" (kod użytkowika 001)
            _attendancetypes.Add(new TaAttendancePeriod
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

            //Przepracowany czas - "Użytkownika1" (kod użytkowika 005)
            _attendancetypes.Add(new TaAttendancePeriod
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

            //Przepracowany czas - "Przerwa na karmienie" (kod użytkowika 006)
            _attendancetypes.Add(new TaAttendancePeriod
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

            //Przepracowany czas - "Użytkownika3" (kod użytkowika 007)
            _attendancetypes.Add(new TaAttendancePeriod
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
            //Przepracowany czas - "Użytkownika4" (kod użytkowika 008)
            _attendancetypes.Add(new TaAttendancePeriod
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
            //Przepracowany czas - "Przerwa " (kod użytkowika 009)
            _attendancetypes.Add(new TaAttendancePeriod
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

            //Przepracowany czas - "Przerwa na papierosa" (kod użytkowika 014)
            _attendancetypes.Add(new TaAttendancePeriod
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

            //Przepracowany czas - "Przerwa do 15 min" (kod użytkowika 015)
            _attendancetypes.Add(new TaAttendancePeriod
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

            //Przepracowany czas - "Nadgodziny 50%" (kod użytkowika 003)
            _attendancetypes.Add(new TaAttendancePeriod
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
            
            //Przepracowany czas - "Nadgodziny 100%" (kod użytkowika 004)
            _attendancetypes.Add(new TaAttendancePeriod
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
            //Przepracowany czas - "Nadgodziny 3" (kod użytkowika 010)
            _attendancetypes.Add(new TaAttendancePeriod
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
            //Przepracowany czas - "Nadgodziny 4" (kod użytkowika 011)
            _attendancetypes.Add(new TaAttendancePeriod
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
            //Przepracowany czas - "Nadgodziny 5" (kod użytkowika 012)
            _attendancetypes.Add(new TaAttendancePeriod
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
            #region Nieobecności
            //Nieobecność - Nieobecność nieusprawiedliwiona
            _attendancetypes.Add(new TaAttendancePeriod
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

            //Nieobecność - Nieobecność usprawiedliwiona
            _attendancetypes.Add(new TaAttendancePeriod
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

            //Nieobecność - Delegacja
            _attendancetypes.Add(new TaAttendancePeriod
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

            //Nieobecność - Opieka nad członkiem rodziny
            _attendancetypes.Add(new TaAttendancePeriod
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

            //Nieobecność - Krwiodastwo
            _attendancetypes.Add(new TaAttendancePeriod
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
            //Nieobecność - Urlop wypoczynkowy
            _attendancetypes.Add(new TaAttendancePeriod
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
            //Nieobecność - Urlop na żądanie
            _attendancetypes.Add(new TaAttendancePeriod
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

            //Nieobecność - Urlop macierzyński
            _attendancetypes.Add(new TaAttendancePeriod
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

            //Nieobecność - Urlop tacierzyński
            _attendancetypes.Add(new TaAttendancePeriod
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
            //Nieobecność - Urlop wychowawczy
            _attendancetypes.Add(new TaAttendancePeriod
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
            //Nieobecność - Urlop bezpłatny
            _attendancetypes.Add(new TaAttendancePeriod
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

            //Nieobecność - Urlop okolicznościowy
            _attendancetypes.Add(new TaAttendancePeriod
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
            //Nieobecność - Zwolnienie chorobowe
            _attendancetypes.Add(new TaAttendancePeriod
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
            #endregion Nieobecności
        }

        /// <summary>
        /// Fills every field that SetupTest reads: the 27–28 Jan 2015 range, the employee with a
        /// one-day calendar, the attendance-type catalog, five punch events and empty absence,
        /// holiday and pair lists. Each call creates new objects, so a test never reuses data that
        /// another test passed to the engine.
        /// </summary>
        private void SetupEmployee()
        {
            // Both dates are built at midnight already, so .Date leaves them as they are; the
            // range spans one day boundary, from 27 to 28 Jan.
            _fromDateTime = new DateTime(2015, 1, 27).Date;
            _toDateTime = new DateTime(2015, 1, 28).Date;

            // The calendar starts with an empty CalendarDays list, and the 27 Jan definition is
            // added to it further down. EmploymentDate, 1 Jan 2015, lies before the tested range,
            // and DismissDate stays at DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 3,
                EmployeeTaid = "004",
                LastName = "Nowak",
                FirstName = "Jan",
                Calendar =
                new TaCalendar
                {
                    CalendarId = 0,
                    CalendarName = "Kalendarz_001",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                }
                ,
                Groupid = 3,
                EmploymentDate = new DateTime(2015, 1, 1, 11, 18, 17),
                DismissDate = DateTime.MinValue
            };

            // Day definition for 27 Jan 2015 with Shifted working time, three shifts and an 8-hour
            // norm. StartWork 00:00 to EndWork 00:00 the next day is 24 hours, the length of the
            // three shifts added together. End-of-work precision is enabled at 30 with a margin of
            // 5, while begin precision is disabled. BegFirstShiftDate and SunAndHolidayCountBegin
            // both equal the first shift's 06:00 start on 27 Jan. The night window runs from 22:00
            // to 06:00, 8 hours.
            TaCalendarWorkDayDef taWorkDayDef = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 1, 27).Date,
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
                WorkHoursNorm = TimeSpan.Parse("08:00:00"),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 3,
                BegFirstShiftDate = new DateTime(2015, 1, 27, 6, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
                BeginWorkPrecisionEnabled = false,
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
                ListNormativeMaxConstraints= new List<TaConstraint>()
            };

            // Overtime interval whose type copies the catalog's N1 entry (same id 26, code and
            // BeginEventId, but with no BeginEventCode, IsBreak or AttendanceType set); N1 is the
            // only overtime code the tests expect to be non-zero.
            TaAttendanceInterval ai_1 = new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2015, 1, 27, 08, 0, 0),
                EndInterval =  new DateTime(2015, 1, 27, 08, 0, 0),
                AttendanceType = new TaAttendancePeriod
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
                    ToLeaveAllowance = false
                },
                Trim = false
            };
            taWorkDayDef.Overtimes.Add(ai_1);

            // First of three back-to-back 8-hour shifts, 06:00–14:00 on 27 Jan, starting at
            // BegFirstShiftDate; the shift intervals carry no attendance type.
            TaAttendanceInterval as_1 = new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 27, 06, 0, 0),
                EndInterval = new DateTime(2015, 1, 27, 14, 0, 0),
                AttendanceType = null,
                Trim = false
            };

            taWorkDayDef.Shifts.Add(as_1);


            // Second shift, 14:00–22:00, beginning exactly where the first one ends.
            TaAttendanceInterval as_2 = new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 27, 14, 0, 0),
                EndInterval = new DateTime(2015, 1, 27, 22, 0, 0),
                AttendanceType = null,
                Trim = false
            };

            taWorkDayDef.Shifts.Add(as_2);

            // Third shift, from 22:00 on 27 Jan to 06:00 on 28 Jan, crossing midnight. It
            // coincides with the 22:00–06:00 night window, and the 21:50:10 entry and the 06:23:00
            // exit fall just outside its two ends.
            TaAttendanceInterval as_3 = new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2015, 1, 27, 22, 0, 0),
                EndInterval = new DateTime(2015, 1, 28, 06, 0, 0),
                AttendanceType = null,
                Trim = false
            };

            // The shifts are added in time order, so the list runs from 06:00 on 27 Jan to 06:00
            // on 28 Jan without gaps.
            taWorkDayDef.Shifts.Add(as_3);

            // Only 27 Jan gets a day definition; the calendar has no entry for 28 Jan, even though
            // the night shift and the later events extend into it.
            _employee.Calendar.CalendarDays.Add(taWorkDayDef);

            // Run here instead of in SetupTest, so SetupEmployee alone prepares every list the
            // work period needs.
            setupAttendanceTypes();


            // Five punches in time order: an exit at 07:21:10 and an entry at 21:50:10 on 27 Jan,
            // then an entry at 05:41:20, an exit at 06:23:00 and a deleted exit at 14:01:20 on 28
            // Jan. Entries use EventCode 0 and exits EventCode 16, the same values as the
            // BeginEventCode of the PR and PP catalog types.
            _events = new List<TaEvent>();
            // Exit during the first shift, with no entry before it in the list.
            _events.Add(new TaEvent
            {
                EventID = 546,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "4",
                    Address = 4,
                    Name = "Wyjście Produkcja",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 27, 07, 21, 10),
                IsDeleted = false,
                TaType = new Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaEventType
                {
                     EventTypeId = 2,
                     EventCode = 16,
                     EventName = "Wyjście",
                     Predefined = true
                }
            });

            // Entry 9 min 50 s before the third shift's 22:00 start.
            _events.Add(new TaEvent
            {
                EventID = 562,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "3",
                    Address = 3,
                    Name = "Wejście Produkcja",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 27, 21, 50, 10),
                IsDeleted = false,
                TaType = new Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaEventType
                {
                     EventTypeId = 1,
                     EventCode = 0,
                     EventName = "Wejście",
                     Predefined = true
                }
            });

            // A second entry with no exit between it and the 21:50:10 entry, 18 min 40 s before
            // the third shift ends at 06:00.
            _events.Add(new TaEvent
            {
                EventID = 564,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "3",
                    Address = 3,
                    Name = "Wejście Produkcja",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 28, 05, 41, 20),
                IsDeleted = false,
                TaType = new Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true
                }
            });

            // Exit 23 minutes after the third shift ends at 06:00; from the 21:50:10 entry to this
            // point is 8:32:50.
            _events.Add(new TaEvent
            {
                EventID = 571,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "4",
                    Address = 4,
                    Name = "Wyjście Produkcja",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 28, 06, 23, 0),
                IsDeleted = false,
                TaType = new Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaEventType
                {
                     EventTypeId = 2,
                     EventCode = 16,
                     EventName = "Wyjście",
                     Predefined = true
                }
            });

            // The only event flagged IsDeleted, eight hours after the 06:23:00 exit; the total
            // time expected later stops at that earlier exit and does not reach this one.
            _events.Add(new TaEvent
            {
                EventID = 582,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "4",
                    Address = 4,
                    Name = "Wyjście Produkcja",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 28, 14, 1, 20),
                IsDeleted = true,
                TaType = new Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaEventType
                {
                     EventTypeId = 2,
                     EventCode = 16,
                     EventName = "Wyjście",
                     Predefined = true
                }
            });
                                 
            
            // Empty lists, not null ones: the work period gets no absences, no holidays and no
            // type pairs.
            _absences = new List<Dratara.TimeAndAttendance.BusinessObjects.TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Przepracowany czas
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeOK()
        {
            // Fresh data for this test. The remaining tests repeat the same setup, calculate and
            // read steps and differ only in the TaWorkHistory getter and the expected value.
            SetupEmployee();
            SetupTest();

            // WorkHistory is read only after this call, which works on the WorkPeriod that
            // SetupTest has just built.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan pd = wh.GetCalcTimePeriod();
            // 8:10 is the 8:00 of PR time plus the 0:10 of N1 overtime that later tests expect,
            // compared with 8:32:50 between the first entry and the 06:23:00 exit.
            Assert.AreEqual(new TimeSpan(8,10,00), pd);
        }
  
        /// <summary>
        /// Czas całkowity
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan pd = wh.GetTimePeriod();
            // Expected 8:33, which is 10 seconds more than the 8:32:50 between the 21:50:10 entry
            // and the 06:23:00 exit.
            Assert.AreEqual(new TimeSpan(8, 33, 00), pd);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            // Same calculation as the other tests; this one reads only the time booked under the
            // PR code.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan pd = wh.GetAttendanceSumCalcTimePeriod("PR");
            // PR time is expected to equal the 8-hour WorkHoursNorm, which is also the length of
            // the third shift.
            Assert.AreEqual(new TimeSpan(8, 00, 00), pd);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan pd = wh.GetNightTime();
            // Expected 8:00, the width of the 22:00–06:00 night window, which the third shift
            // fills exactly; the extra minutes before 22:00 and after 06:00 are not part of the
            // expected value.
            Assert.AreEqual(new TimeSpan(8, 00, 00), pd);
        }

        /// <summary>
        /// Nadgodziny dwa dni
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeOK()
        {
            // Each check runs the full calculation again rather than sharing one result, so a
            // wrong getter fails only its own test.
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan pd = wh.GetOvertimesSum();
            // The whole overtime total of 0:10 is expected under N1; the tests that follow expect
            // N2 to N5 each to be zero.
            Assert.AreEqual(new TimeSpan(0, 10, 00), pd);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan pd = wh.GetAttendanceSumCalcTimePeriod("N1");
            // Matches GetOvertimesSum: N1, the type attached to the day's overtime interval, is
            // expected to hold all 10 minutes.
            Assert.AreEqual(new TimeSpan(0, 10, 00), pd);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan pd = wh.GetAttendanceSumCalcTimePeriod("N2");
            // N2 is in the catalog but does not appear on the day definition's overtime list, and
            // zero is expected.
            Assert.AreEqual(new TimeSpan(0, 0, 00), pd);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan pd = wh.GetAttendanceSumCalcTimePeriod("N3");
            // As with N2, zero is expected for N3.
            Assert.AreEqual(new TimeSpan(0, 0, 00), pd);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan pd = wh.GetAttendanceSumCalcTimePeriod("N4");
            // Zero is expected for N4 as well.
            Assert.AreEqual(new TimeSpan(0, 0, 00), pd);
        }

        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan pd = wh.GetAttendanceSumCalcTimePeriod("N5");
            // Zero is expected for N5, the last overtime code in the catalog.
            Assert.AreEqual(new TimeSpan(0, 0, 00), pd);
        }

        /// <summary>
        /// Niedziela i święta dwa dni
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan pd = wh.GetSunAndHolidays();
            // 27 and 28 Jan 2015 are a Tuesday and a Wednesday, _holidays is empty and
            // SunAndHolidayCountBegin is 06:00 on 27 Jan; the test expects no Sunday or holiday
            // time.
            Assert.AreEqual(new TimeSpan(0, 0, 00), pd);
        }

        /// <summary>
        /// Spóźnienia dwa dni
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan pd = wh.GetDelays();
            // The 21:50:10 entry comes before the third shift's 22:00 start, and no delay is
            // expected.
            Assert.AreEqual(new TimeSpan(0, 0, 00), pd);
        }

        /// <summary>
        /// Wczesnieja wyjscia dwa dni
        /// </summary>
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan pd = wh.GetEarlierExits();
            // The 06:23:00 exit comes after the third shift's 06:00 end, and no earlier exit is
            // expected.
            Assert.AreEqual(new TimeSpan(0, 0, 00), pd);
        }


    }
}
