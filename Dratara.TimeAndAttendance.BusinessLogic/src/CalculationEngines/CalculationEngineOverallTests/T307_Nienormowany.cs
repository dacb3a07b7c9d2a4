/*
 * Builds one employee's data for a single calendar day: a flexible 8-hour work-day definition with
 * an overtime window and two limits on attendance type 34, a catalogue of attendance types, and 23
 * gate events between 13:38:00 and 22:07:00. It then runs the calculation engine over that data
 * and checks the work-history totals. SetupEmployee fills the private fields (employee, dates,
 * types, events, and empty absences, holidays and pairs). SetupTest then wraps those fields into
 * WorkPeriod, so the two must run in that order. Each test repeats that pair, calls
 * CalculateWorkResults on the shared engine, reads WorkHistory and compares one TimeSpan aggregate
 * with a fixed expectation.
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
    /// Summary description for 15-09-02 to 15-09-02
    /// </summary>
    [TestFixture]
    public class T307_Nienormowany
    {
        /// <summary>
        /// Built by SetupEmployee; every TaEvent stores this same instance as AnEmployee and
        /// SetupTest copies it into WorkPeriod, so it must exist before the events are created.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// _fromDateTime and _toDateTime both hold midnight of the single test day, so the range
        /// being checked is one day; SetupTest widens it by a day on each side.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;

        /// <summary>
        /// The holiday, absence and attendance-type-pair lists are always built empty by
        /// SetupEmployee; only the events and the attendance types carry data.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Holds 23 events added grouped by control point, not in EventDate order; in time order
        /// they run from an entry at 13:38:00 to an exit at 22:07:00.
        /// </summary>
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        /// <summary>
        /// Filled by setupAttendanceTypes with 34 TaAttendancePeriod definitions, replaced by a new
        /// list on each SetupEmployee call.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Engine under test. NUnit by default creates one fixture instance for all tests, so the
        /// object created in the constructor is used by every test here, and each test calls
        /// CalculateWorkResults on it before asking for WorkHistory. The public setter allows
        /// another ICalculationEngine to be assigned before a test runs.
        /// </summary>
        public ICalculationEngine CalculationEngine
        {
            get;
            set;
        }

        /// <summary>
        /// Input handed to CalculateWorkResults, rebuilt by SetupTest from the private fields on
        /// every test run.
        /// </summary>
        public TaWorkPeriod WorkPeriod
        {
            get;
            set;
        }

        /// <summary>
        /// This is the only place the engine is created; no test assigns a new one.
        /// </summary>
        public T307_Nienormowany()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Reads every private field set by SetupEmployee, so calling it first would build a
        /// WorkPeriod with a null employee and null lists.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null) WorkPeriod = null; 
            // The period runs from one day before _fromDateTime to one day after _toDateTime. With
            // both at midnight of the test day, that is midnight of the previous day to midnight
            // of the next, a 48-hour window around the single calendar day being checked.
            this.WorkPeriod
                   = new TaWorkPeriod
                             {
                                 Employee = _employee,
                                 FromDateTime = _fromDateTime.AddDays(-1.0),
                                 ToDateTime = _toDateTime.AddDays(+1.0),
                                 Holidays = this._holidays,
                                 EventsList = this._events,
                                 Absences = this._absences,
                                 AttendanceTypes = _attendancetypes,
                                 AttendanceTypesPairs = _attendanceTypesPairs
                             };
        }

        /// <summary>
        /// Runs the two setup steps in the order SetupTest depends on; the tests call the same pair
        /// directly instead.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }
        
        /// <summary>
        /// Replaces _attendancetypes with a new list rather than appending, so repeated calls never
        /// accumulate duplicates. Period entries carry the BeginEventId/BeginEventCode pair that an
        /// event type can match: event type 1 code 0 equals PR, 2/16 equals PP, 19/51 equals type
        /// 34. Day entries use -1 for both. Ids are not added in numeric order: 31, 34 and 32
        /// follow 13, and 33 comes last.
        /// </summary>
        private void setupAttendanceTypes()
        {
        	this._attendancetypes = new List<TaAttendancePeriod>();

			// PR begins on event id 1 with code 0, the pair carried by every "Wejście" entry event
			// in this fixture. It counts toward work time and is the code summed by the
			// IsWorkTimeAttendanceOK test.
			var item = new TaAttendancePeriod {AttendanceTypeId = 1,
														Code = @"PR",
														Name = @"Praca",
														ShortName = @"",
														Color = -4207141,
														PeriodType = TaAttendancePeriodType.Period,
														BeginEventId = 1,
														BeginEventCode = 0,
														PredefinedCode = @"PR",
														ToWorkTime = true,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Attendace
													};
			this._attendancetypes.Add(item);

			// PP does not count toward work time and begins on event id 2 code 16, a pair that
			// only the final 22:07:00 event at control point 4 carries.
			item = new TaAttendancePeriod {AttendanceTypeId = 2,
														Code = @"PP",
														Name = @"Poza pracą",
														ShortName = @"",
														Color = -1286,
														PeriodType = TaAttendancePeriodType.Period,
														BeginEventId = 2,
														BeginEventCode = 16,
														PredefinedCode = @"PP",
														ToWorkTime = false,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Attendace
													};
			this._attendancetypes.Add(item);

			// WS, DYZ, WSZ and the user entries US1, US3, US4 and US5 count toward work time
			// without being breaks; none of their begin pairs appears among the events.
			item = new TaAttendancePeriod {AttendanceTypeId = 3,
														Code = @"WS",
														Name = @"Wyjście służbowe",
														ShortName = @"",
														Color = -4565549,
														PeriodType = TaAttendancePeriodType.Period,
														BeginEventId = 3,
														BeginEventCode = 17,
														PredefinedCode = @"WS",
														ToWorkTime = true,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Attendace
													};
			this._attendancetypes.Add(item);

			// SN and PO are both flagged IsBreak, but SN counts toward work time while PO does
			// not; no event carries either begin pair (4/18 or 5/19).
			item = new TaAttendancePeriod {AttendanceTypeId = 4,
														Code = @"SN",
														Name = @"Śniadanie",
														ShortName = @"",
														Color = -10496,
														PeriodType = TaAttendancePeriodType.Period,
														BeginEventId = 4,
														BeginEventCode = 18,
														PredefinedCode = @"SN",
														ToWorkTime = true,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = true,
														AttendanceType = AdditionalsType.Attendace
													};
			this._attendancetypes.Add(item);

			item = new TaAttendancePeriod {AttendanceTypeId = 5,
														Code = @"PO",
														Name = @"Przerwa obiadowa",
														ShortName = @"",
														Color = -2448096,
														PeriodType = TaAttendancePeriodType.Period,
														BeginEventId = 5,
														BeginEventCode = 19,
														PredefinedCode = @"PO",
														ToWorkTime = false,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = true,
														AttendanceType = AdditionalsType.Attendace
													};
			this._attendancetypes.Add(item);

			// ZP is the first entry whose BeginEventId (11) differs from its AttendanceTypeId (6);
			// from here on the two ids never coincide, so a lookup by one cannot stand in for the
			// other.
			item = new TaAttendancePeriod {AttendanceTypeId = 6,
														Code = @"ZP",
														Name = @"Zwolnienie się pracownika",
														ShortName = @"",
														Color = -38476,
														PeriodType = TaAttendancePeriodType.Period,
														BeginEventId = 11,
														BeginEventCode = 25,
														PredefinedCode = @"ZP",
														ToWorkTime = false,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Attendace
													};
			this._attendancetypes.Add(item);

			item = new TaAttendancePeriod {AttendanceTypeId = 7,
														Code = @"DYZ",
														Name = @"Dyżur",
														ShortName = @"",
														Color = -6987,
														PeriodType = TaAttendancePeriodType.Period,
														BeginEventId = 12,
														BeginEventCode = 26,
														PredefinedCode = @"DYZ",
														ToWorkTime = true,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Attendace
													};
			this._attendancetypes.Add(item);

			item = new TaAttendancePeriod {AttendanceTypeId = 8,
														Code = @"WSZ",
														Name = @"Wyjście służbowe z automatycznym zamknięciem",
														ShortName = @"",
														Color = -2252579,
														PeriodType = TaAttendancePeriodType.Period,
														BeginEventId = 18,
														BeginEventCode = 150,
														PredefinedCode = @"WSZ",
														ToWorkTime = true,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Attendace
													};
			this._attendancetypes.Add(item);

			item = new TaAttendancePeriod {AttendanceTypeId = 9,
														Code = @"US1",
														Name = @"Użytkownika1",
														ShortName = @"",
														Color = -11861886,
														PeriodType = TaAttendancePeriodType.Period,
														BeginEventId = 13,
														BeginEventCode = 101,
														PredefinedCode = @"US1",
														ToWorkTime = true,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Attendace
													};
			this._attendancetypes.Add(item);

			// US2 is the only user entry flagged IsBreak, and like SN it still counts toward work
			// time.
			item = new TaAttendancePeriod {AttendanceTypeId = 10,
														Code = @"US2",
														Name = @"Przerwa na karmienie",
														ShortName = @"",
														Color = -989556,
														PeriodType = TaAttendancePeriodType.Period,
														BeginEventId = 14,
														BeginEventCode = 102,
														PredefinedCode = @"US2",
														ToWorkTime = true,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = true,
														AttendanceType = AdditionalsType.Attendace
													};
			this._attendancetypes.Add(item);

			item = new TaAttendancePeriod {AttendanceTypeId = 11,
														Code = @"US3",
														Name = @"Użytkownika3",
														ShortName = @"",
														Color = -3851,
														PeriodType = TaAttendancePeriodType.Period,
														BeginEventId = 15,
														BeginEventCode = 103,
														PredefinedCode = @"US3",
														ToWorkTime = true,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Attendace
													};
			this._attendancetypes.Add(item);

			item = new TaAttendancePeriod {AttendanceTypeId = 12,
														Code = @"US4",
														Name = @"Użytkownika4",
														ShortName = @"",
														Color = -1015680,
														PeriodType = TaAttendancePeriodType.Period,
														BeginEventId = 16,
														BeginEventCode = 104,
														PredefinedCode = @"US4",
														ToWorkTime = true,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Attendace
													};
			this._attendancetypes.Add(item);

			item = new TaAttendancePeriod {AttendanceTypeId = 13,
														Code = @"US5",
														Name = @"Przerwa ",
														ShortName = @"",
														Color = -329006,
														PeriodType = TaAttendancePeriodType.Period,
														BeginEventId = 17,
														BeginEventCode = 105,
														PredefinedCode = @"US5",
														ToWorkTime = true,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Attendace
													};
			this._attendancetypes.Add(item);

			// PNP and P15 count toward work time and are not breaks; no event carries their begin
			// pairs 22/36 and 23/37.
			item = new TaAttendancePeriod {AttendanceTypeId = 31,
														Code = @"PNP",
														Name = @"Przerwa na papierosa",
														ShortName = @"",
														Color = -5658199,
														PeriodType = TaAttendancePeriodType.Period,
														BeginEventId = 22,
														BeginEventCode = 36,
														PredefinedCode = @"PNP",
														ToWorkTime = true,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Attendace
													};
			this._attendancetypes.Add(item);

			// Type 34 begins on event id 19 with code 51, the pair of every "Wyjscie prywatne"
			// exit in the events list, and it counts toward work time. It is also the type both
			// normative constraints in SetupEmployee limit, though they use separate
			// TaAttendancePeriod instances.
			item = new TaAttendancePeriod {AttendanceTypeId = 34,
														Code = @"p",
														Name = @"Typ obecności [pl]_33",
														ShortName = @"",
														Color = -16760768,
														PeriodType = TaAttendancePeriodType.Period,
														BeginEventId = 19,
														BeginEventCode = 51,
														PredefinedCode = @"p",
														ToWorkTime = true,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Attendace
													};
			this._attendancetypes.Add(item);

			item = new TaAttendancePeriod {AttendanceTypeId = 32,
														Code = @"P15",
														Name = @"Przerwa do 15 min",
														ShortName = @"",
														Color = -4684277,
														PeriodType = TaAttendancePeriodType.Period,
														BeginEventId = 23,
														BeginEventCode = 37,
														PredefinedCode = @"P15",
														ToWorkTime = true,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Attendace
													};
			this._attendancetypes.Add(item);

			// N1 to N5 (ids 26 to 30) are the only entries with AttendanceType Overtime, and each
			// has its own test expecting a zero sum.
			item = new TaAttendancePeriod {AttendanceTypeId = 26,
														Code = @"N1",
														Name = @"Nadgodziny 50%",
														ShortName = @"",
														Color = -657931,
														PeriodType = TaAttendancePeriodType.Period,
														BeginEventId = 6,
														BeginEventCode = 20,
														PredefinedCode = @"N1",
														ToWorkTime = true,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Overtime
													};
			this._attendancetypes.Add(item);

			item = new TaAttendancePeriod {AttendanceTypeId = 27,
														Code = @"N2",
														Name = @"Nadgodziny 100%",
														ShortName = @"",
														Color = -1842205,
														PeriodType = TaAttendancePeriodType.Period,
														BeginEventId = 7,
														BeginEventCode = 21,
														PredefinedCode = @"N2",
														ToWorkTime = true,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Overtime
													};
			this._attendancetypes.Add(item);

			item = new TaAttendancePeriod {AttendanceTypeId = 28,
														Code = @"N3",
														Name = @"Nadgodziny 3",
														ShortName = @"",
														Color = -3618616,
														PeriodType = TaAttendancePeriodType.Period,
														BeginEventId = 8,
														BeginEventCode = 22,
														PredefinedCode = @"N3",
														ToWorkTime = true,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Overtime
													};
			this._attendancetypes.Add(item);

			item = new TaAttendancePeriod {AttendanceTypeId = 29,
														Code = @"N4",
														Name = @"Nadgodziny 4",
														ShortName = @"",
														Color = -9605779,
														PeriodType = TaAttendancePeriodType.Period,
														BeginEventId = 9,
														BeginEventCode = 23,
														PredefinedCode = @"N4",
														ToWorkTime = true,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Overtime
													};
			this._attendancetypes.Add(item);

			item = new TaAttendancePeriod {AttendanceTypeId = 30,
														Code = @"N5",
														Name = @"Nadgodziny 5",
														ShortName = @"",
														Color = -5526613,
														PeriodType = TaAttendancePeriodType.Period,
														BeginEventId = 10,
														BeginEventCode = 24,
														PredefinedCode = @"N5",
														ToWorkTime = true,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Overtime
													};
			this._attendancetypes.Add(item);

			// From here every entry is a Day-type absence with -1 event ids. Only NN and UB have
			// ToWorkTime false, and Holiday is set on ONC and on every entry from UW through UO.
			// The absence list handed to the engine is empty, so none is used by a recorded
			// absence.
			item = new TaAttendancePeriod {AttendanceTypeId = 14,
														Code = @"NN",
														Name = @"Nieobecność nieusprawiedliwiona",
														ShortName = @"",
														Color = -16777216,
														PeriodType = TaAttendancePeriodType.Day,
														BeginEventId = -1,
														BeginEventCode = -1,
														PredefinedCode = @"NN",
														ToWorkTime = false,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Absence
													};
			this._attendancetypes.Add(item);

			item = new TaAttendancePeriod {AttendanceTypeId = 15,
														Code = @"NU",
														Name = @"Nieobecność usprawiedliwiona",
														ShortName = @"",
														Color = -1468806,
														PeriodType = TaAttendancePeriodType.Day,
														BeginEventId = -1,
														BeginEventCode = -1,
														PredefinedCode = @"NU",
														ToWorkTime = true,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Absence
													};
			this._attendancetypes.Add(item);

			item = new TaAttendancePeriod {AttendanceTypeId = 16,
														Code = @"DE",
														Name = @"Delegacja",
														ShortName = @"",
														Color = -12042869,
														PeriodType = TaAttendancePeriodType.Day,
														BeginEventId = -1,
														BeginEventCode = -1,
														PredefinedCode = @"DE",
														ToWorkTime = true,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Absence
													};
			this._attendancetypes.Add(item);

			item = new TaAttendancePeriod {AttendanceTypeId = 17,
														Code = @"ONC",
														Name = @"Opieka nad członkiem rodziny",
														ShortName = @"",
														Color = -3308225,
														PeriodType = TaAttendancePeriodType.Day,
														BeginEventId = -1,
														BeginEventCode = -1,
														PredefinedCode = @"ONC",
														ToWorkTime = true,
														Holiday = true,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Absence
													};
			this._attendancetypes.Add(item);

			item = new TaAttendancePeriod {AttendanceTypeId = 18,
														Code = @"KR",
														Name = @"Krwiodastwo",
														ShortName = @"",
														Color = -16777216,
														PeriodType = TaAttendancePeriodType.Day,
														BeginEventId = -1,
														BeginEventCode = -1,
														PredefinedCode = @"KR",
														ToWorkTime = true,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Absence
													};
			this._attendancetypes.Add(item);

			item = new TaAttendancePeriod {AttendanceTypeId = 19,
														Code = @"UW",
														Name = @"Urlop wypoczynkowy",
														ShortName = @"",
														Color = -12799119,
														PeriodType = TaAttendancePeriodType.Day,
														BeginEventId = -1,
														BeginEventCode = -1,
														PredefinedCode = @"UW",
														ToWorkTime = true,
														Holiday = true,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Absence
													};
			this._attendancetypes.Add(item);

			item = new TaAttendancePeriod {AttendanceTypeId = 20,
														Code = @"UWZ",
														Name = @"Urlop na żądanie",
														ShortName = @"",
														Color = -8355840,
														PeriodType = TaAttendancePeriodType.Day,
														BeginEventId = -1,
														BeginEventCode = -1,
														PredefinedCode = @"UWZ",
														ToWorkTime = true,
														Holiday = true,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Absence
													};
			this._attendancetypes.Add(item);

			item = new TaAttendancePeriod {AttendanceTypeId = 21,
														Code = @"UM",
														Name = @"Urlop macierzyński",
														ShortName = @"",
														Color = -14634326,
														PeriodType = TaAttendancePeriodType.Day,
														BeginEventId = -1,
														BeginEventCode = -1,
														PredefinedCode = @"UM",
														ToWorkTime = true,
														Holiday = true,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Absence
													};
			this._attendancetypes.Add(item);

			item = new TaAttendancePeriod {AttendanceTypeId = 22,
														Code = @"UT",
														Name = @"Urlop tacierzyński",
														ShortName = @"",
														Color = -10510688,
														PeriodType = TaAttendancePeriodType.Day,
														BeginEventId = -1,
														BeginEventCode = -1,
														PredefinedCode = @"UT",
														ToWorkTime = true,
														Holiday = true,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Absence
													};
			this._attendancetypes.Add(item);

			item = new TaAttendancePeriod {AttendanceTypeId = 23,
														Code = @"UWY",
														Name = @"Urlop wychowawczy",
														ShortName = @"",
														Color = -13676721,
														PeriodType = TaAttendancePeriodType.Day,
														BeginEventId = -1,
														BeginEventCode = -1,
														PredefinedCode = @"UWY",
														ToWorkTime = true,
														Holiday = true,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Absence
													};
			this._attendancetypes.Add(item);

			item = new TaAttendancePeriod {AttendanceTypeId = 24,
														Code = @"UB",
														Name = @"Urlop bezpłatny",
														ShortName = @"",
														Color = -16713062,
														PeriodType = TaAttendancePeriodType.Day,
														BeginEventId = -1,
														BeginEventCode = -1,
														PredefinedCode = @"UB",
														ToWorkTime = false,
														Holiday = true,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Absence
													};
			this._attendancetypes.Add(item);

			item = new TaAttendancePeriod {AttendanceTypeId = 25,
														Code = @"UO",
														Name = @"Urlop okolicznościowy",
														ShortName = @"",
														Color = -6632142,
														PeriodType = TaAttendancePeriodType.Day,
														BeginEventId = -1,
														BeginEventCode = -1,
														PredefinedCode = @"UO",
														ToWorkTime = true,
														Holiday = true,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Absence
													};
			this._attendancetypes.Add(item);

			// CH, id 33, is added after id 25 as the last entry; it counts toward work time but,
			// unlike the entries before it, has Holiday false.
			item = new TaAttendancePeriod {AttendanceTypeId = 33,
														Code = @"CH",
														Name = @"Zwolnienie chorobowe",
														ShortName = @"",
														Color = -5103070,
														PeriodType = TaAttendancePeriodType.Day,
														BeginEventId = -1,
														BeginEventCode = -1,
														PredefinedCode = @"CH",
														ToWorkTime = true,
														Holiday = false,
														ToLeaveAllowance = false,
														IsBreak = false,
														AttendanceType = AdditionalsType.Absence
													};
			this._attendancetypes.Add(item);

		}

        /// <summary>
        /// create employee
        /// </summary>
        private void SetupEmployee()
        {
            // From and to are equal, so every figure the tests check belongs to this one day; the
            // only calendar day definition below has the same WorkDayDate.
            this._fromDateTime = new DateTime(2015,9,2,0,0,0);
            this._toDateTime = new DateTime(2015,9,2,0,0,0);

			// The calendar starts with an empty CalendarDays list; the one day definition is added
			// only after its overtime interval and constraint lists are filled.
			this._employee = new TaEmployee {EmployeeId = 7,
											EmployeeTaid = @"7110",
											LastName = @"Nowak",
											FirstName = @"Adam",
											Calendar = new TaCalendar {CalendarId = 1,
																					CalendarName = @"[1] produkcja",
																					CalendarYear = 2015,
																					CalendarDays = new List<TaCalendarWorkDayDef>()
																				},
											Groupid = 2,
											EmploymentDate = new DateTime(2012,1,1,11,59,39),
											DismissDate = DateTime.MinValue
										};

			// Day definition for the test day: a WorkDay with Flexible working time and an 8-hour
			// WorkHoursNorm. StartWork and EndWork are exactly 24 hours apart, midnight to the
			// next midnight, wider than the 05:30 to 22:15 DayDefBegin/DayDefEnd range.
			// NightTimeBegin 22:00 comes before the last events at 22:01:00 and 22:07:00.
			// DelayAfterTime and EarlierExitBeforeTime stay DateTime.MinValue, and Breaks and
			// Shifts stay empty.
			var calDays = new TaCalendarWorkDayDef {WorkDayDate = new DateTime(2015,9,2,0,0,0),
																	DayDefinitionId = 1,
																	Code = @"R6",
																	Name = @"Dzień roboczy 6-22",
																	ColorCode = -32944,
																	WorkDayType = TaWorkDayType.WorkDay,
																	WorkingTimeType = TaWorkingTimeType.Flexible,
																	DayDefBegin = new DateTime(2000,1,1,5,30,0),
																	DayDefEnd = new DateTime(2000,1,1,22,15,0),
																	StartWork = new DateTime(2000,1,1,0,0,0),
																	EndWork = new DateTime(2000,1,2,0,0,0),
																	TimeForExit = 0,
																	LaterExitTime = DateTime.MinValue,
																	EarlierEntryTime = DateTime.MinValue,
																	OvertimeCalcType = 1,
																	WorkHoursNorm = new TimeSpan(8,0,0),
																	NightTimeBegin = new DateTime(2000,1,1,22,0,0),
																	NightTimeEnd = new DateTime(2000,1,1,6,0,0),
																	NumberOfShifts = 0,
																	BegFirstShiftDate = new DateTime(2015,9,2,0,0,0),
																	BegEndWorkHour = new DateTime(2000,1,1,5,30,0),
																	BeginWorkPrecisionEnabled = true,
																	EndWorkPrecisionEnabled = true,
																	BeginWorkPresision = 60,
																	EndWorkPrecision = 30,
																	BeginWorkMargin = 5,
																	EndWorkMargin = 5,
																	DelayAfterTime = DateTime.MinValue,
																	EarlierExitBeforeTime = DateTime.MinValue,
																	SunAndHolidayCountBegin = new DateTime(2015,9,2,6,0,0),
																	Breaks = new List<TaAttendanceInterval>(),
																	Overtimes = new List<TaAttendanceInterval>(),
																	Shifts = new List<TaAttendanceInterval>(),
																	ListNormativeMinConstraints = new List<TaConstraint>(),
																	ListNormativeMaxConstraints = new List<TaConstraint>()
																};

			// Overtime window 08:00 to 08:45 of N1 on the test day. The first event is at
			// 13:38:00, so no recorded presence overlaps it. The N1 object here is a new instance
			// with PeriodType Day and -1 event ids, not the Period entry with id 26 in
			// _attendancetypes.
			var item = new TaAttendanceInterval {AttType = TaIntervalType.TaOvertime,
															BeginInterval = new DateTime(2015,9,2,8,0,0),
															EndInterval = new DateTime(2015,9,2,8,45,0),
															AttendanceType = new TaAttendancePeriod {AttendanceTypeId = 26,
																											Code = @"N1",
																											Name = @"Nadgodziny 50%",
																											ShortName = @"",
																											Color = -657931,
																											PeriodType = TaAttendancePeriodType.Day,
																											BeginEventId = -1,
																											BeginEventCode = -1,
																											PredefinedCode = @"N1",
																											ToWorkTime = true,
																											Holiday = false,
																											ToLeaveAllowance = false,
																											IsBreak = false,
																											AttendanceType = AdditionalsType.Overtime
																						},
															Trim = false
														};
			calDays.Overtimes.Add(item);

			// Maximum limit of 30 minutes on type 34, with Trim set. The raw gaps between each
			// "Wyjscie prywatne" exit and the next event add up to 62 min 40 s; for example,
			// 13:44:30 to 13:56:40 is 12 min 10 s. That is more than this limit. The expected work
			// time of 7 h 46 min exceeds the expected PR sum of 7 h 16 min by exactly these 30
			// minutes.
			TaConstraint itemConstr = new TaConstraint {AttendancePeriod = new TaAttendancePeriod {AttendanceTypeId = 34,
																									Code = @"p",
																									Name = @"Typ obecności [pl]_33",
																									ShortName = @"",
																									Color = -16760768,
																									PeriodType = TaAttendancePeriodType.Period,
																									BeginEventId = 19,
																									BeginEventCode = -1,
																									PredefinedCode = @"p",
																									ToWorkTime = true,
																									Holiday = false,
																									ToLeaveAllowance = false,
																									IsBreak = false,
																									AttendanceType = AdditionalsType.Attendace
																							  },
																TimeValue = new TimeSpan(0,30,0),
																ActualValue = null,
																Trim = true
															};
			calDays.ListNormativeMaxConstraints.Add(itemConstr);

			// Minimum limit of zero on the same type. Like the maximum, it uses a fresh
			// TaAttendancePeriod whose BeginEventCode is -1 rather than the 51 of the list entry.
			itemConstr = new TaConstraint {AttendancePeriod = new TaAttendancePeriod {AttendanceTypeId = 34,
																																Code = @"p",
																																Name = @"Typ obecności [pl]_33",
																																ShortName = @"",
																																Color = -16760768,
																																PeriodType = TaAttendancePeriodType.Period,
																																BeginEventId = 19,
																																BeginEventCode = -1,
																																PredefinedCode = @"p",
																																ToWorkTime = true,
																																Holiday = false,
																																ToLeaveAllowance = false,
																																IsBreak = false,
																																AttendanceType = AdditionalsType.Attendace
																											},
																TimeValue = new TimeSpan(0,0,0),
																ActualValue = null,
																Trim = true
															};
			calDays.ListNormativeMinConstraints.Add(itemConstr);

			// With this call, the employee's calendar holds exactly one day definition.
			this._employee.Calendar.CalendarDays.Add(calDays);

            // Events
			setupAttendanceTypes();
            // Events are built only after _employee exists, because each stores it as AnEmployee;
            // the list is recreated so each test starts from the same 23 events.
            this._events = new List<TaEvent>();

			// Entries (event type 1, code 0) and "Wyjscie prywatne" exits (type 19, code 51)
			// alternate in time across control points 1, 2, 9 and 10, even though they are added
			// point by point. For instance, this 15:59:40 entry at point 1 follows the 15:58:50
			// exit at point 2 by 50 seconds.
			this._events.Add(new TaEvent {EventID = 100242,
													AnEmployee = _employee,
													EventController = new TaControlPoint {ControlPointId = 0,
																								ControlPointTaid = @"1",
																								Address = 1,
																								Name = @"Socjalny Wejście",
																								IsActive = false,
																								AttypeId = 0,
																								IpAddress = @"",
																								IpPort = 0
																					},
													EventDate = new DateTime(2015,9,2,15,59,40),
													IsDeleted = false,
													TaType = new TaEventType {EventTypeId = 1,
																					EventCode = 0,
																					EventName = @"Wejście",
																					Predefined = true
																			}
												}
							);

			this._events.Add(new TaEvent {EventID = 100309,
													AnEmployee = _employee,
													EventController = new TaControlPoint {ControlPointId = 0,
																								ControlPointTaid = @"1",
																								Address = 1,
																								Name = @"Socjalny Wejście",
																								IsActive = false,
																								AttypeId = 0,
																								IpAddress = @"",
																								IpPort = 0
																					},
													EventDate = new DateTime(2015,9,2,18,13,30),
													IsDeleted = false,
													TaType = new TaEventType {EventTypeId = 1,
																					EventCode = 0,
																					EventName = @"Wejście",
																					Predefined = true
																			}
												}
							);

			this._events.Add(new TaEvent {EventID = 100329,
													AnEmployee = _employee,
													EventController = new TaControlPoint {ControlPointId = 0,
																								ControlPointTaid = @"1",
																								Address = 1,
																								Name = @"Socjalny Wejście",
																								IsActive = false,
																								AttypeId = 0,
																								IpAddress = @"",
																								IpPort = 0
																					},
													EventDate = new DateTime(2015,9,2,19,25,20),
													IsDeleted = false,
													TaType = new TaEventType {EventTypeId = 1,
																					EventCode = 0,
																					EventName = @"Wejście",
																					Predefined = true
																			}
												}
							);

			// Point 2 exits fall at 15:58:50, 18:03:10, 19:23:10 and 22:01:00. Each except the
			// last is followed by an entry at point 1 (15:59:40, 18:13:30, 19:25:20), giving gaps
			// of 50 s, 10 min 20 s and 2 min 10 s.
			this._events.Add(new TaEvent {EventID = 100241,
													AnEmployee = _employee,
													EventController = new TaControlPoint {ControlPointId = 0,
																								ControlPointTaid = @"2",
																								Address = 2,
																								Name = @"Socjalny Wyjście",
																								IsActive = false,
																								AttypeId = 0,
																								IpAddress = @"",
																								IpPort = 0
																					},
													EventDate = new DateTime(2015,9,2,15,58,50),
													IsDeleted = false,
													TaType = new TaEventType {EventTypeId = 19,
																					EventCode = 51,
																					EventName = @"Wyjscie prywatne",
																					Predefined = true
																			}
												}
							);

			this._events.Add(new TaEvent {EventID = 100305,
													AnEmployee = _employee,
													EventController = new TaControlPoint {ControlPointId = 0,
																								ControlPointTaid = @"2",
																								Address = 2,
																								Name = @"Socjalny Wyjście",
																								IsActive = false,
																								AttypeId = 0,
																								IpAddress = @"",
																								IpPort = 0
																					},
													EventDate = new DateTime(2015,9,2,18,3,10),
													IsDeleted = false,
													TaType = new TaEventType {EventTypeId = 19,
																					EventCode = 51,
																					EventName = @"Wyjscie prywatne",
																					Predefined = true
																			}
												}
							);

			this._events.Add(new TaEvent {EventID = 100328,
													AnEmployee = _employee,
													EventController = new TaControlPoint {ControlPointId = 0,
																								ControlPointTaid = @"2",
																								Address = 2,
																								Name = @"Socjalny Wyjście",
																								IsActive = false,
																								AttypeId = 0,
																								IpAddress = @"",
																								IpPort = 0
																					},
													EventDate = new DateTime(2015,9,2,19,23,10),
													IsDeleted = false,
													TaType = new TaEventType {EventTypeId = 19,
																					EventCode = 51,
																					EventName = @"Wyjscie prywatne",
																					Predefined = true
																			}
												}
							);

			// Last private exit of the day; the next and final event is the plain exit at
			// 22:07:00, so this gap lasts 6 minutes.
			this._events.Add(new TaEvent {EventID = 100367,
													AnEmployee = _employee,
													EventController = new TaControlPoint {ControlPointId = 0,
																								ControlPointTaid = @"2",
																								Address = 2,
																								Name = @"Socjalny Wyjście",
																								IsActive = false,
																								AttypeId = 0,
																								IpAddress = @"",
																								IpPort = 0
																					},
													EventDate = new DateTime(2015,9,2,22,1,0),
													IsDeleted = false,
													TaType = new TaEventType {EventTypeId = 19,
																					EventCode = 51,
																					EventName = @"Wyjscie prywatne",
																					Predefined = true
																			}
												}
							);

			// Earliest event of the day at 13:38:00; with the final event at 22:07:00 it bounds
			// the 8 h 29 min span that the total-time test expects.
			this._events.Add(new TaEvent {EventID = 100108,
													AnEmployee = _employee,
													EventController = new TaControlPoint {ControlPointId = 0,
																								ControlPointTaid = @"3",
																								Address = 3,
																								Name = @"Pracownicze Wejście",
																								IsActive = false,
																								AttypeId = 0,
																								IpAddress = @"",
																								IpPort = 0
																					},
													EventDate = new DateTime(2015,9,2,13,38,0),
													IsDeleted = false,
													TaType = new TaEventType {EventTypeId = 1,
																					EventCode = 0,
																					EventName = @"Wejście",
																					Predefined = true
																			}
												}
							);

			// The only event of type 2 (code 16), matching PP's begin pair, and the latest event
			// of the day.
			this._events.Add(new TaEvent {EventID = 100378,
													AnEmployee = _employee,
													EventController = new TaControlPoint {ControlPointId = 0,
																								ControlPointTaid = @"4",
																								Address = 4,
																								Name = @"Pracownicze Wyjście",
																								IsActive = false,
																								AttypeId = 0,
																								IpAddress = @"",
																								IpPort = 0
																					},
													EventDate = new DateTime(2015,9,2,22,7,0),
													IsDeleted = false,
													TaType = new TaEventType {EventTypeId = 2,
																					EventCode = 16,
																					EventName = @"Wyjście",
																					Predefined = true
																			}
												}
							);

			// Point 9 entries at 13:56:40, 15:23:20, 16:53:50, 18:21:10, 19:49:10, 21:00:30 and
			// 21:51:50 each follow a point 10 exit (13:44:30, 15:18:30, 16:50:10, 18:14:00,
			// 19:43:30, 20:55:40, 21:46:50). The gaps range from 3 min 40 s to 12 min 10 s.
			this._events.Add(new TaEvent {EventID = 100141,
													AnEmployee = _employee,
													EventController = new TaControlPoint {ControlPointId = 0,
																								ControlPointTaid = @"9",
																								Address = 9,
																								Name = @"Produkcja Brama Wejście",
																								IsActive = false,
																								AttypeId = 0,
																								IpAddress = @"",
																								IpPort = 0
																					},
													EventDate = new DateTime(2015,9,2,13,56,40),
													IsDeleted = false,
													TaType = new TaEventType {EventTypeId = 1,
																					EventCode = 0,
																					EventName = @"Wejście",
																					Predefined = true
																			}
												}
							);

			this._events.Add(new TaEvent {EventID = 100224,
													AnEmployee = _employee,
													EventController = new TaControlPoint {ControlPointId = 0,
																								ControlPointTaid = @"9",
																								Address = 9,
																								Name = @"Produkcja Brama Wejście",
																								IsActive = false,
																								AttypeId = 0,
																								IpAddress = @"",
																								IpPort = 0
																					},
													EventDate = new DateTime(2015,9,2,15,23,20),
													IsDeleted = false,
													TaType = new TaEventType {EventTypeId = 1,
																					EventCode = 0,
																					EventName = @"Wejście",
																					Predefined = true
																			}
												}
							);

			this._events.Add(new TaEvent {EventID = 100278,
													AnEmployee = _employee,
													EventController = new TaControlPoint {ControlPointId = 0,
																								ControlPointTaid = @"9",
																								Address = 9,
																								Name = @"Produkcja Brama Wejście",
																								IsActive = false,
																								AttypeId = 0,
																								IpAddress = @"",
																								IpPort = 0
																					},
													EventDate = new DateTime(2015,9,2,16,53,50),
													IsDeleted = false,
													TaType = new TaEventType {EventTypeId = 1,
																					EventCode = 0,
																					EventName = @"Wejście",
																					Predefined = true
																			}
												}
							);

			this._events.Add(new TaEvent {EventID = 100316,
													AnEmployee = _employee,
													EventController = new TaControlPoint {ControlPointId = 0,
																								ControlPointTaid = @"9",
																								Address = 9,
																								Name = @"Produkcja Brama Wejście",
																								IsActive = false,
																								AttypeId = 0,
																								IpAddress = @"",
																								IpPort = 0
																					},
													EventDate = new DateTime(2015,9,2,18,21,10),
													IsDeleted = false,
													TaType = new TaEventType {EventTypeId = 1,
																					EventCode = 0,
																					EventName = @"Wejście",
																					Predefined = true
																			}
												}
							);

			this._events.Add(new TaEvent {EventID = 100332,
													AnEmployee = _employee,
													EventController = new TaControlPoint {ControlPointId = 0,
																								ControlPointTaid = @"9",
																								Address = 9,
																								Name = @"Produkcja Brama Wejście",
																								IsActive = false,
																								AttypeId = 0,
																								IpAddress = @"",
																								IpPort = 0
																					},
													EventDate = new DateTime(2015,9,2,19,49,10),
													IsDeleted = false,
													TaType = new TaEventType {EventTypeId = 1,
																					EventCode = 0,
																					EventName = @"Wejście",
																					Predefined = true
																			}
												}
							);

			this._events.Add(new TaEvent {EventID = 100344,
													AnEmployee = _employee,
													EventController = new TaControlPoint {ControlPointId = 0,
																								ControlPointTaid = @"9",
																								Address = 9,
																								Name = @"Produkcja Brama Wejście",
																								IsActive = false,
																								AttypeId = 0,
																								IpAddress = @"",
																								IpPort = 0
																					},
													EventDate = new DateTime(2015,9,2,21,0,30),
													IsDeleted = false,
													TaType = new TaEventType {EventTypeId = 1,
																					EventCode = 0,
																					EventName = @"Wejście",
																					Predefined = true
																			}
												}
							);

			this._events.Add(new TaEvent {EventID = 100353,
													AnEmployee = _employee,
													EventController = new TaControlPoint {ControlPointId = 0,
																								ControlPointTaid = @"9",
																								Address = 9,
																								Name = @"Produkcja Brama Wejście",
																								IsActive = false,
																								AttypeId = 0,
																								IpAddress = @"",
																								IpPort = 0
																					},
													EventDate = new DateTime(2015,9,2,21,51,50),
													IsDeleted = false,
													TaType = new TaEventType {EventTypeId = 1,
																					EventCode = 0,
																					EventName = @"Wejście",
																					Predefined = true
																			}
												}
							);

			// First private exit, 6 min 30 s after the 13:38:00 entry at point 3; the 12 min 10 s
			// until the 13:56:40 entry is the largest single gap of the day.
			this._events.Add(new TaEvent {EventID = 100115,
													AnEmployee = _employee,
													EventController = new TaControlPoint {ControlPointId = 0,
																								ControlPointTaid = @"10",
																								Address = 10,
																								Name = @"Produkcja Brama Wyjście",
																								IsActive = false,
																								AttypeId = 0,
																								IpAddress = @"",
																								IpPort = 0
																					},
													EventDate = new DateTime(2015,9,2,13,44,30),
													IsDeleted = false,
													TaType = new TaEventType {EventTypeId = 19,
																					EventCode = 51,
																					EventName = @"Wyjscie prywatne",
																					Predefined = true
																			}
												}
							);

			this._events.Add(new TaEvent {EventID = 100221,
													AnEmployee = _employee,
													EventController = new TaControlPoint {ControlPointId = 0,
																								ControlPointTaid = @"10",
																								Address = 10,
																								Name = @"Produkcja Brama Wyjście",
																								IsActive = false,
																								AttypeId = 0,
																								IpAddress = @"",
																								IpPort = 0
																					},
													EventDate = new DateTime(2015,9,2,15,18,30),
													IsDeleted = false,
													TaType = new TaEventType {EventTypeId = 19,
																					EventCode = 51,
																					EventName = @"Wyjscie prywatne",
																					Predefined = true
																			}
												}
							);

			this._events.Add(new TaEvent {EventID = 100276,
													AnEmployee = _employee,
													EventController = new TaControlPoint {ControlPointId = 0,
																								ControlPointTaid = @"10",
																								Address = 10,
																								Name = @"Produkcja Brama Wyjście",
																								IsActive = false,
																								AttypeId = 0,
																								IpAddress = @"",
																								IpPort = 0
																					},
													EventDate = new DateTime(2015,9,2,16,50,10),
													IsDeleted = false,
													TaType = new TaEventType {EventTypeId = 19,
																					EventCode = 51,
																					EventName = @"Wyjscie prywatne",
																					Predefined = true
																			}
												}
							);

			// This exit comes 30 seconds after the 18:13:30 entry at point 1 and leaves a 7 min 10
			// s gap until the 18:21:10 entry at point 9.
			this._events.Add(new TaEvent {EventID = 100310,
													AnEmployee = _employee,
													EventController = new TaControlPoint {ControlPointId = 0,
																								ControlPointTaid = @"10",
																								Address = 10,
																								Name = @"Produkcja Brama Wyjście",
																								IsActive = false,
																								AttypeId = 0,
																								IpAddress = @"",
																								IpPort = 0
																					},
													EventDate = new DateTime(2015,9,2,18,14,0),
													IsDeleted = false,
													TaType = new TaEventType {EventTypeId = 19,
																					EventCode = 51,
																					EventName = @"Wyjscie prywatne",
																					Predefined = true
																			}
												}
							);

			this._events.Add(new TaEvent {EventID = 100330,
													AnEmployee = _employee,
													EventController = new TaControlPoint {ControlPointId = 0,
																								ControlPointTaid = @"10",
																								Address = 10,
																								Name = @"Produkcja Brama Wyjście",
																								IsActive = false,
																								AttypeId = 0,
																								IpAddress = @"",
																								IpPort = 0
																					},
													EventDate = new DateTime(2015,9,2,19,43,30),
													IsDeleted = false,
													TaType = new TaEventType {EventTypeId = 19,
																					EventCode = 51,
																					EventName = @"Wyjscie prywatne",
																					Predefined = true
																			}
												}
							);

			this._events.Add(new TaEvent {EventID = 100343,
													AnEmployee = _employee,
													EventController = new TaControlPoint {ControlPointId = 0,
																								ControlPointTaid = @"10",
																								Address = 10,
																								Name = @"Produkcja Brama Wyjście",
																								IsActive = false,
																								AttypeId = 0,
																								IpAddress = @"",
																								IpPort = 0
																					},
													EventDate = new DateTime(2015,9,2,20,55,40),
													IsDeleted = false,
													TaType = new TaEventType {EventTypeId = 19,
																					EventCode = 51,
																					EventName = @"Wyjscie prywatne",
																					Predefined = true
																			}
												}
							);

			// Exit at 21:46:50, five minutes before the 21:51:50 entry; after that entry only the
			// 22:01:00 and 22:07:00 exits remain.
			this._events.Add(new TaEvent {EventID = 100351,
													AnEmployee = _employee,
													EventController = new TaControlPoint {ControlPointId = 0,
																								ControlPointTaid = @"10",
																								Address = 10,
																								Name = @"Produkcja Brama Wyjście",
																								IsActive = false,
																								AttypeId = 0,
																								IpAddress = @"",
																								IpPort = 0
																					},
													EventDate = new DateTime(2015,9,2,21,46,50),
													IsDeleted = false,
													TaType = new TaEventType {EventTypeId = 19,
																					EventCode = 51,
																					EventName = @"Wyjscie prywatne",
																					Predefined = true
																			}
												}
							);

            // Absences
            // no absences
            this._absences = new List<TAAbsence>();

            // Holidays
            // none
            this._holidays = new List<TaHoliday>();

            // Attendance type pairs
            // none
            this._attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// testing calcWorkHours method
        /// </summary>
        [Test]
        public void SylwesterKamianowski2015_09_02_2015_09_02IsWorkTimeOK()
        {
            // Every test rebuilds all inputs through SetupEmployee and SetupTest before
            // calculating, so none relies on objects left by another test or on the order tests
            // run in.
            this.SetupEmployee();
            this.SetupTest();
            // Runs the engine over the 48-hour WorkPeriod; WorkHistory is read only after this
            // call.
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
        
            TaWorkHistory aWorkHistory = this.CalculationEngine.WorkHistory();
            TimeSpan output = aWorkHistory.GetCalcTimePeriod();
            // Expected calculated work time is 7 h 46 min. That is 43 min less than the 8 h 29 min
            // span between the first and last events, 14 min under the 8-hour WorkHoursNorm, and
            // 30 min more than the expected PR sum.
            TimeSpan expected = new TimeSpan(7, 46, 00);
            // AreEqual on TimeSpan compares exact values, so a result off by even one second fails
            // the test.
            NUnit.Framework.Assert.AreEqual(expected, output);

		}

        /// <summary>
        /// testing calcWorkHours method
        /// </summary>
        [Test]
        public void SylwesterKamianowski2015_09_02_2015_09_02IsTotalTimeOK()
        {
            this.SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            
            TaWorkHistory aWorkHistory = this.CalculationEngine.WorkHistory();

            // GetTimePeriod is expected to return 8 h 29 min, exactly the span from the earliest
            // event at 13:38:00 to the latest at 22:07:00.
            TimeSpan output = aWorkHistory.GetTimePeriod();
            TimeSpan expected = new TimeSpan(8, 29, 0);

            NUnit.Framework.Assert.AreEqual(expected, output);

        }
       
        /// <summary>
        /// testing calcWorkHours method
        /// </summary>
        [Test]
        public void SylwesterKamianowski2015_09_02_2015_09_02IsWorkTimeAttendanceOK()
        {
            this.SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

            TaWorkHistory aWorkHistory = this.CalculationEngine.WorkHistory();

            // Sums only periods coded PR. Measured against the 8 h 29 min span, the expected 7 h
            // 16 min leaves 1 h 13 min outside PR.
            TimeSpan output = aWorkHistory.GetAttendanceSumCalcTimePeriod("PR");
            TimeSpan expected = new TimeSpan(7, 16, 00);

            NUnit.Framework.Assert.AreEqual(expected, output);
        }

		/// <summary>
		/// testing calcWorkHours method
		/// </summary>
		[Test]
		public void SylwesterKamianowski2015_09_02_2015_09_02IsNightTimeOK()
		{
			this.SetupEmployee();
			this.SetupTest();
			this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

			TaWorkHistory aWorkHistory = this.CalculationEngine.WorkHistory();

			TimeSpan output = aWorkHistory.GetNightTime();
			// Expected zero even though the last two events, at 22:01:00 and 22:07:00, fall after
			// the day definition's 22:00 NightTimeBegin.
			TimeSpan expected = new TimeSpan(0, 0, 0);

			NUnit.Framework.Assert.AreEqual(expected, output);
		}

		/// <summary>
		/// testing calcWorkHours method
		/// </summary>
		[Test]
		public void SylwesterKamianowski2015_09_02_2015_09_02IsOvertimeOK()
		{
			this.SetupEmployee();
			this.SetupTest();
			this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

			TaWorkHistory aWorkHistory = this.CalculationEngine.WorkHistory();

			// Expected zero; the only overtime window, 08:00 to 08:45, lies before the first
			// event, and the expected 7 h 46 min of work stays below the 8-hour norm.
			TimeSpan output = aWorkHistory.GetOvertimesSum();
			TimeSpan expected = new TimeSpan(0, 0, 0);

			NUnit.Framework.Assert.AreEqual(expected, output);
		}

		/// <summary>
		/// testing calcWorkHours method
		/// </summary>
		[Test]
		public void SylwesterKamianowski2015_09_02_2015_09_02IsOvertimeN1OK()
		{
			this.SetupEmployee();
			this.SetupTest();
			this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

			TaWorkHistory aWorkHistory = this.CalculationEngine.WorkHistory();

			// N1 is the type attached to the calendar's overtime interval, yet no event falls
			// within 08:00 to 08:45.
			TimeSpan output = aWorkHistory.GetAttendanceSumCalcTimePeriod("N1");
			TimeSpan expected = new TimeSpan(0, 0, 0);

			NUnit.Framework.Assert.AreEqual(expected, output);
		}

		/// <summary>
		/// testing calcWorkHours method
		/// </summary>
		[Test]
		public void SylwesterKamianowski2015_09_02_2015_09_02IsOvertimeN2OK()
		{
			this.SetupEmployee();
			this.SetupTest();
			this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

			TaWorkHistory aWorkHistory = this.CalculationEngine.WorkHistory();

			// N2 through N5 appear only in the type list, with no calendar interval of their own,
			// and each is expected to sum to zero.
			TimeSpan output = aWorkHistory.GetAttendanceSumCalcTimePeriod("N2");
			TimeSpan expected = new TimeSpan(0, 0, 0);

			NUnit.Framework.Assert.AreEqual(expected, output);
		}

		/// <summary>
		/// testing calcWorkHours method
		/// </summary>
		[Test]
		public void SylwesterKamianowski2015_09_02_2015_09_02IsOvertimeN3OK()
		{
			this.SetupEmployee();
			this.SetupTest();
			this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

			TaWorkHistory aWorkHistory = this.CalculationEngine.WorkHistory();

			TimeSpan output = aWorkHistory.GetAttendanceSumCalcTimePeriod("N3");
			TimeSpan expected = new TimeSpan(0, 0, 0);

			NUnit.Framework.Assert.AreEqual(expected, output);
		}

		/// <summary>
		/// testing calcWorkHours method
		/// </summary>
		[Test]
		public void SylwesterKamianowski2015_09_02_2015_09_02IsOvertimeN4OK()
		{
			this.SetupEmployee();
			this.SetupTest();
			this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

			TaWorkHistory aWorkHistory = this.CalculationEngine.WorkHistory();

			TimeSpan output = aWorkHistory.GetAttendanceSumCalcTimePeriod("N4");
			TimeSpan expected = new TimeSpan(0, 0, 0);

			NUnit.Framework.Assert.AreEqual(expected, output);
		}

		/// <summary>
		/// testing calcWorkHours method
		/// </summary>
		[Test]
		public void SylwesterKamianowski2015_09_02_2015_09_02IsOvertimeN5OK()
		{
			this.SetupEmployee();
			this.SetupTest();
			this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

			TaWorkHistory aWorkHistory = this.CalculationEngine.WorkHistory();
		
			// Last of the five overtime codes; with N1 to N4 also zero, these agree with the zero
			// GetOvertimesSum expectation.
			TimeSpan output = aWorkHistory.GetAttendanceSumCalcTimePeriod("N5");
			TimeSpan expected = new TimeSpan(0, 0, 0);

			NUnit.Framework.Assert.AreEqual(expected, output);
		}

		/// <summary>
		/// testing calcWorkHours method
		/// </summary>
		[Test]
		public void SylwesterKamianowski2015_09_02_2015_09_02IsSunAndholidayOK()
		{
			this.SetupEmployee();
			this.SetupTest();
			this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

			TaWorkHistory aWorkHistory = this.CalculationEngine.WorkHistory();

			// Expected zero for a day of type TaWorkDayType.WorkDay with an empty holiday list;
			// SunAndHolidayCountBegin is set to 06:00 of the test day.
			TimeSpan output = aWorkHistory.GetSunAndHolidays();
			TimeSpan expected = new TimeSpan(0, 0, 0);

			NUnit.Framework.Assert.AreEqual(expected, output);
		}

		/// <summary>
		/// testing calcWorkHours method
		/// </summary>
		[Test]
		public void SylwesterKamianowski2015_09_02_2015_09_02IsDelaysOK()
		{
			this.SetupEmployee();
			this.SetupTest();
			this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

			TaWorkHistory aWorkHistory = this.CalculationEngine.WorkHistory();

			// Expected zero for a Flexible day whose DelayAfterTime is left at DateTime.MinValue.
			TimeSpan output = aWorkHistory.GetDelays();
			TimeSpan expected = new TimeSpan(0, 0, 0);

			NUnit.Framework.Assert.AreEqual(expected, output);
		}

		/// <summary>
		/// testing calcWorkHours method
		/// </summary>
		[Test]
		public void SylwesterKamianowski2015_09_02_2015_09_02IsEarlierExitsOK()
		{
			this.SetupEmployee();
			this.SetupTest();
			this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);

			TaWorkHistory aWorkHistory = this.CalculationEngine.WorkHistory();

			// Expected zero for a Flexible day whose EarlierExitBeforeTime is left at
			// DateTime.MinValue; TimeForExit is 0.
			TimeSpan output = aWorkHistory.GetEarlierExits();
			TimeSpan expected = new TimeSpan(0, 0, 0);

			NUnit.Framework.Assert.AreEqual(expected, output);
		}

    }
}
