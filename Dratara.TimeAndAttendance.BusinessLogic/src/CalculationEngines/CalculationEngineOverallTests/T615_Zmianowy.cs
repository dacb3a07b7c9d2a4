/*
 * Regression tests for one three-shift calendar day, run through RmDrataraTaCalculationEngine.
 * Each test first calls SetupEmployee, which fills the employee, a one-day shifted calendar, the
 * attendance types and six clock events into private fields. It then calls SetupTest, which wraps
 * those fields into a TaWorkPeriod widened by one day on each side, runs CalculateWorkResults on
 * it and reads a single total from WorkHistory. The private fields are the only state passed
 * between the two setup methods, so SetupEmployee has to run before SetupTest or the period is
 * built from null lists and a null employee. The expectations cover events around the 22:00–06:00
 * shift: 8 h work time all under PR, 8 h 33 min total time, 7 h 50 min night time, and zero
 * overtime, Sunday/holiday time, delays and earlier exits.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using NUnit.Framework;


namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    [TestFixture]
    public class T615_Zmianowy
    {
        /// <summary>
        /// NUnit runs every test of a fixture on one instance by default, so the engine created in
        /// the constructor is reused by all tests here. Each test therefore rebuilds its input
        /// before calling CalculateWorkResults, so that its result does not depend on test order.
        /// </summary>
        public BusinessLogicEngine.ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Rebuilt by every SetupTest call from the current field values; the tests pass it to
        /// CalculateWorkResults and read nothing from it afterwards.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }


        /// <summary>
        /// The same instance is also set as AnEmployee on every event built in SetupEmployee, so
        /// event ownership and the period's employee refer to one object.
        /// </summary>
        TaEmployee _employee;
        /// <summary>
        /// Both bounds are midnight values (27 and 28 January 2015), and SetupTest shifts each by a
        /// day before handing them to the period.
        /// </summary>
        DateTime _fromDateTime;
        DateTime _toDateTime;
        List<TaHoliday> _holidays;
        List<TaEvent> _events;
        /// <summary>
        /// Fully qualified because TAAbsence lives in Dratara.TimeAndAttendance.BusinessObjects
        /// rather than in the BusinessLogic.BusinessObjects namespace imported above; the list is
        /// left empty by SetupEmployee.
        /// </summary>
        List<Dratara.TimeAndAttendance.BusinessObjects.TAAbsence> _absences;
        /// <summary>
        /// Filled by setupAttendanceTypes, which SetupEmployee calls; the engine gets it through
        /// WorkPeriod.AttendanceTypes.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Always an empty list in this fixture, so no attendance-type pairing takes part in these
        /// results.
        /// </summary>
        List<TaAttendanceTypesPair> _attendanceTypesPairs;


        /// <summary>
        /// Every test in this fixture runs against RmDrataraTaCalculationEngine. Swapping the engine
        /// here changes what all the expected values are measured against.
        /// </summary>
        public T615_Zmianowy()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Builds a fresh TaWorkPeriod from the fields set by SetupEmployee; it reads but never
        /// changes those fields, so calling it twice after one SetupEmployee gives two periods with
        /// the same lists.
        /// </summary>
        void SetupTest()
        {
            if (WorkPeriod != null) 
            {
                WorkPeriod = null;
            }
            
            // With the dates set in SetupEmployee the period runs from 26 January 00:00 to 29
            // January 00:00. Without the extra day ToDateTime would be 28 January 00:00, which
            // lies before the 05:41:20, 06:23:00, 07:42:00 and 14:01:20 events of the 28th.
            WorkPeriod = new TaWorkPeriod
            {
                Employee = _employee,
                FromDateTime = _fromDateTime.AddDays(-1),
                ToDateTime = _toDateTime.AddDays(1),
                Holidays = _holidays,
                EventsList = _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs,
            };
        }

        /// <summary>
        /// Runs the same two setup steps, in the same order, that each test below performs inline.
        /// </summary>
        public void InitializaData()
        {
            SetupEmployee();
            SetupTest();
        }

        /// <summary>
        /// Replaces _attendancetypes with a new list on each call, so repeated setups never
        /// accumulate duplicate entries.
        /// </summary>
        void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR has BeginEventCode 0, the same EventCode as the entry events built in
            // SetupEmployee, and is the type the work-time test sums.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = @"PR", Name = @"Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = @"PR", ToWorkTime =  true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace  });
			// PP has BeginEventCode 16, matching the EventCode of every exit event below, and
			// ToWorkTime false, unlike PR.
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = @"PP", Name = @"Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = @"PP", ToWorkTime =  false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = @"WS", Name = @"Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = @"WS", ToWorkTime =  true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace  });
			// SN and PO are both marked IsBreak, but only SN keeps ToWorkTime true; US2 is the
			// other break type with ToWorkTime true.
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = @"SN", Name = @"Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18, PredefinedCode = @"SN", ToWorkTime =  true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = @"PO", Name = @"Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, BeginEventCode = 19, PredefinedCode = @"PO", ToWorkTime =  false, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = @"ZP", Name = @"Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, BeginEventCode = 25, PredefinedCode = @"ZP", ToWorkTime =  false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = @"DYZ", Name = @"Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, BeginEventCode = 26, PredefinedCode = @"DYZ", ToWorkTime =  true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = @"WSZ", Name = @"Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -2252579, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, BeginEventCode = 150, PredefinedCode = @"WSZ", ToWorkTime =  true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = @"US1", Name = @"Użytkownika1", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, BeginEventCode = 101, PredefinedCode = @"US1", ToWorkTime =  true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = @"US2", Name = @"Przerwa na karmienie", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, BeginEventCode = 102, PredefinedCode = @"US2", ToWorkTime =  true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = @"US3", Name = @"Użytkownika3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, BeginEventCode = 103, PredefinedCode = @"US3", ToWorkTime =  true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = @"US4", Name = @"Użytkownika4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, BeginEventCode = 104, PredefinedCode = @"US4", ToWorkTime =  true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = @"US5", Name = @"Przerwa ", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, BeginEventCode = 105, PredefinedCode = @"US5", ToWorkTime =  true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace  });
			// Ids 31 and 32 are added before 26–30 and id 33 comes last, so a type's position in
			// the list does not match its AttendanceTypeId.
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 31, Code = @"PNP", Name = @"Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = @"PNP", ToWorkTime =  true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = @"P15", Name = @"Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = @"P15", ToWorkTime =  true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace  });
			// N1 to N5 are the only entries with AttendanceType Overtime; they use
			// AttendanceTypeIds 26–30, BeginEventIds 6–10 and BeginEventCodes 20–24, and the
			// overtime tests sum them by Code.
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code = @"N1", Name = @"Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = @"N1", ToWorkTime =  true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code = @"N2", Name = @"Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = @"N2", ToWorkTime =  true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code = @"N3", Name = @"Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = @"N3", ToWorkTime =  true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code = @"N4", Name = @"Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = @"N4", ToWorkTime =  true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code = @"N5", Name = @"Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = @"N5", ToWorkTime =  true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime  });
			// From here on every type uses PeriodType Day with -1 for both BeginEventId and
			// BeginEventCode instead of a real event id or code. Among these, NN and UB are the
			// only ones with ToWorkTime false, and ONC, UW, UWZ, UM, UT, UWY, UB and UO are the
			// ones with Holiday true.
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = @"NN", Name = @"Nieobecność nieusprawiedliwiona", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"NN", ToWorkTime =  false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = @"NU", Name = @"Nieobecność usprawiedliwiona", ShortName = "", Color = -1468806, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"NU", ToWorkTime =  true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = @"DE", Name = @"Delegacja", ShortName = "", Color = -12042869, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"DE", ToWorkTime =  true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = @"ONC", Name = @"Opieka nad członkiem rodziny", ShortName = "", Color = -3308225, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"ONC", ToWorkTime =  true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = @"KR", Name = @"Krwiodastwo", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"KR", ToWorkTime =  true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = @"UW", Name = @"Urlop wypoczynkowy", ShortName = "", Color = -12799119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"UW", ToWorkTime =  true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = @"UWZ", Name = @"Urlop na żądanie", ShortName = "", Color = -8355840, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"UWZ", ToWorkTime =  true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = @"UM", Name = @"Urlop macierzyński", ShortName = "", Color = -14634326, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"UM", ToWorkTime =  true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = @"UT", Name = @"Urlop tacierzyński", ShortName = "", Color = -10510688, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"UT", ToWorkTime =  true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = @"UWY", Name = @"Urlop wychowawczy", ShortName = "", Color = -13676721, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"UWY", ToWorkTime =  true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = @"UB", Name = @"Urlop bezpłatny", ShortName = "", Color = -16713062, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"UB", ToWorkTime =  false, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 25, Code = @"UO", Name = @"Urlop okolicznościowy", ShortName = "", Color = -6632142, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"UO", ToWorkTime =  true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence  });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = @"CH", Name = @"Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = @"CH", ToWorkTime =  true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence  });
        }

        /// <summary>
        /// Builds the whole scenario: the date window, one employee whose calendar has a single
        /// shifted day, that day's overtime and shift intervals, the attendance types, six events
        /// and empty absence, holiday and pair lists. Every list is created anew, so each test
        /// starts from the same data.
        /// </summary>
        void SetupEmployee()
        {
            // Both values are midnight; SetupTest widens them, so the effective period ends at 29
            // January 00:00.
            _fromDateTime = new DateTime(2015, 1, 27);
            _toDateTime = new DateTime(2015, 1, 28);
            // CalendarDays holds only the 27 January entry; no day definition exists for the 28th,
            // although events fall on it.
            _employee = new TaEmployee
            {
                EmployeeId = 3,
                EmployeeTaid = "004",
                LastName = "Nowak",
                FirstName = "Jan",
                Calendar = new TaCalendar {CalendarId = 0,CalendarName = "Kalendarz_001",CalendarYear = 2015,CalendarDays = new List<TaCalendarWorkDayDef> {
                new TaCalendarWorkDayDef
                {
					// The day is shifted with three shifts and an 8-hour norm; StartWork to
					// EndWork covers 24 hours on a placeholder date. NightTimeEnd (06:00) is
					// earlier than NightTimeBegin (22:00) on the same date, so the night window
					// wraps midnight and is 8 hours long. BegFirstShiftDate at 06:00 with three
					// shifts matches the 06:00, 14:00 and 22:00 shift intervals added below. The
					// Breaks, Overtimes and Shifts lists start empty and are filled after the
					// initializer.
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
					LaterExitTime = DateTime.MinValue, //500 - Czas wyrabiania spóźnienia poranego
					EarlierEntryTime = DateTime.MinValue, //4002 - Wczesniejsze rozpoczęcie
					OvertimeCalcType = 1, //3002 - Praca w nadgodzinach
					WorkHoursNorm = new TimeSpan(8, 0, 0), //2001 - Najdłuższy dzień roboczy
					NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0), //5000 - Czas początku nocy
					NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0), //5001 - Czas końca nocy
					NumberOfShifts = 3, //2002 - Ilość zmian dziennych
					BegFirstShiftDate = new DateTime(2015, 1, 27, 6, 0, 0), //2003 - Data i czas początku pierwszej zmiany
					BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0), //2005 - Godzina (w przybliżeniu) kończenia pracy
                    BeginWorkPrecisionEnabled = false, //2101,
                    EndWorkPrecisionEnabled = false, //2102,
                    BeginWorkPresision = 30, //2103,
                    EndWorkPrecision = 30, //2104,
                    BeginWorkMargin = 5, //2105,
                    EndWorkMargin = 5, //2106,
					DelayAfterTime = DateTime.MinValue, //2107 - Natychmiast po tym czasie wyliczane jest usprawiedliwienie spóźnienia
					EarlierExitBeforeTime = DateTime.MinValue, //2108,
					SunAndHolidayCountBegin = new DateTime(2015, 1, 27, 6, 0, 0),
					Breaks = new List<TaAttendanceInterval>(),
					Overtimes = new List<TaAttendanceInterval>(),
					Shifts = new List<TaAttendanceInterval>(),
					ListNormativeMinConstraints = new List<TaConstraint>(),
					ListNormativeMaxConstraints = new List<TaConstraint>(),
                },
                },
                },
                Groupid = 3,
                EmploymentDate = new DateTime(2015, 1, 1, 11, 18, 17),
                DismissDate = DateTime.MinValue,
            };
            // Begin and end are both 08:00, so this N5 interval has zero length. Its
            // TaAttendancePeriod is a new object, not the N5 entry from _attendancetypes.
            _employee.Calendar.CalendarDays[0].Overtimes.Add(new TaAttendanceInterval
											{ 
											AttType = TaIntervalType.TaOvertime, 
											BeginInterval = new DateTime(2015, 1, 27, 8, 0, 0), 
											EndInterval = new DateTime(2015, 1, 27, 8, 0, 0), 
											AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "N5", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false }, 
											Trim = false});
			// One hour of N1 on the morning of the 27th, 08:00–09:00; it does not overlap the
			// stretch between the 21:50:10 entry and the 06:23:00 exit.
			_employee.Calendar.CalendarDays[0].Overtimes.Add(new TaAttendanceInterval
											{ 
											AttType = TaIntervalType.TaOvertime, 
											BeginInterval = new DateTime(2015, 1, 27, 8, 0, 0), 
											EndInterval = new DateTime(2015, 1, 27, 9, 0, 0), 
											AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false }, 
											Trim = false});
			// The three shifts are each 8 hours long and together cover 06:00 on the 27th to 06:00
			// on the 28th without gaps; AttendanceType is left null on all of them.
			_employee.Calendar.CalendarDays[0].Shifts.Add(new TaAttendanceInterval
											{ 
											AttType = TaIntervalType.TaShift, 
											BeginInterval = new DateTime(2015, 1, 27, 6, 0, 0), 
											EndInterval = new DateTime(2015, 1, 27, 14, 0, 0), 
											AttendanceType = null, 
											Trim = false});
			_employee.Calendar.CalendarDays[0].Shifts.Add(new TaAttendanceInterval
											{ 
											AttType = TaIntervalType.TaShift, 
											BeginInterval = new DateTime(2015, 1, 27, 14, 0, 0), 
											EndInterval = new DateTime(2015, 1, 27, 22, 0, 0), 
											AttendanceType = null, 
											Trim = false});
			// The only shift that crosses midnight, ending 06:00 on the 28th; the entry and exit
			// events that bracket it come at 21:50:10 and 06:23:00.
			_employee.Calendar.CalendarDays[0].Shifts.Add(new TaAttendanceInterval
											{ 
											AttType = TaIntervalType.TaShift, 
											BeginInterval = new DateTime(2015, 1, 27, 22, 0, 0), 
											EndInterval = new DateTime(2015, 1, 28, 6, 0, 0), 
											AttendanceType = null, 
											Trim = false});
			// Runs before the events are built; the events themselves only carry event types, not
			// attendance types.
			setupAttendanceTypes();
			// The list is not in date order: the 07:42:00 exit on the 28th is added after the
			// 14:01:20 one.
			_events = new List<TaEvent>();
            // An exit at 07:21:10 on the 27th with no entry before it in the list.
            _events.Add(new TaEvent { EventID = 546, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 00, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2015, 1, 27, 7, 21, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } });
			// Entry 9 min 50 s before the 22:00 shift start, the test for delays expects zero.
			_events.Add(new TaEvent { EventID = 562, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 00, ControlPointTaid = "3", Address = 3, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2015, 1, 27, 21, 50, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true } });
			// A second entry at 05:41:20 with no exit between it and the 21:50:10 entry.
			_events.Add(new TaEvent { EventID = 564, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 00, ControlPointTaid = "3", Address = 3, Name = "Wejście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2015, 1, 28, 5, 41, 20), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true } });
			// Exit 23 minutes after the 06:00 shift end; from the 21:50:10 entry this is 8 h 32
			// min 50 s.
			_events.Add(new TaEvent { EventID = 571, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 00, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2015, 1, 28, 6, 23, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } });
			// Exit at 14:01:20 on the 28th with no entry after the 06:23:00 exit.
			_events.Add(new TaEvent { EventID = 582, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 00, ControlPointTaid = "4", Address = 4, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2015, 1, 28, 14, 1, 20), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } });
			// The only event from control point address 2; it is another exit without a preceding
			// entry since 06:23:00.
			_events.Add(new TaEvent { EventID = 688, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 00, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2015, 1, 28, 7, 42, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } });
			// Absences and holidays stay empty, so no day in the period counts as an absence or a
			// public holiday.
			_absences = new List<Dratara.TimeAndAttendance.BusinessObjects.TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }
        
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            // WorkHistory is read only after CalculateWorkResults has run on the freshly built
            // period; every test below uses this same sequence.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan calcTimePeriodValue = workHistory.GetCalcTimePeriod();

            // 8 hours equals WorkHoursNorm and the length of the 22:00–06:00 shift, although the
            // entry-to-exit span is 8 h 32 min 50 s.
            Assert.AreEqual(new TimeSpan(8, 0, 0), calcTimePeriodValue);
        }
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan timePeriodValue = workHistory.GetTimePeriod();

            // The 21:50:10 entry and 06:23:00 exit are 8 h 32 min 50 s apart; the expected 8 h 33
            // min is that span rounded to the nearest minute.
            Assert.AreEqual(new TimeSpan(8, 33, 0), timePeriodValue);
        }
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan value = workHistory.GetAttendanceSumCalcTimePeriod("PR");

            // Matches the whole work time of the first test, so all 8 hours fall under PR and none
            // under another type.
            Assert.AreEqual(new TimeSpan(8, 0, 0), value);
        }
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan value = workHistory.GetNightTime();

            // The 22:00–06:00 night window is 8 hours long; the expected night time is 10 minutes
            // less.
            Assert.AreEqual(new TimeSpan(7, 50, 0), value);
        }
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan value = workHistory.GetOvertimesSum();

            // Zero although the entry-to-exit span exceeds the 8-hour norm by about 33 minutes.
            Assert.AreEqual(new TimeSpan(0,0,0), value);
        }
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan value = workHistory.GetAttendanceSumCalcTimePeriod("N1");

            // Zero although the calendar defines N1 from 08:00 to 09:00 on the 27th, an hour
            // outside the 21:50:10–06:23:00 span.
            Assert.AreEqual(new TimeSpan(0, 0, 0), value);
        }
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan value = workHistory.GetAttendanceSumCalcTimePeriod("N2");
      
        // The calendar day defines no N2 interval.
        Assert.AreEqual(new TimeSpan(0, 0, 0), value);
        }
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan valueN3 = workHistory.GetAttendanceSumCalcTimePeriod("N3");

            // The calendar day defines no N3 interval.
            Assert.AreEqual(new TimeSpan(0, 0, 0), valueN3);
        }
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan valueN4 = workHistory.GetAttendanceSumCalcTimePeriod("N4");        
            // The calendar day defines no N4 interval.
            Assert.AreEqual(new TimeSpan(0, 0, 0), valueN4);
        }
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan valueN5 = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            // The only N5 interval in the calendar is the zero-length 08:00–08:00 one.
            Assert.AreEqual(new TimeSpan(0, 0, 0), valueN5);
        }
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan sunAndholiday = workHistory.GetSunAndHolidays();
            // The holiday list is empty and 27 and 28 January 2015 are a Tuesday and a Wednesday,
            // so there is no Sunday or holiday time.
            Assert.AreEqual(new TimeSpan(0, 0, 0), sunAndholiday);
        }
        [Test]   
        public void AnastatioArispe2015_01_27_2015_01_28IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan value = workHistory.GetDelays();

            // The entry at 21:50:10 comes before the 22:00 start of the night shift.
            Assert.AreEqual(new TimeSpan(0, 0, 0), value);
        }
        [Test]
        public void AnastatioArispe2015_01_27_2015_01_28IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();

            TimeSpan earlierExits = workHistory.GetEarlierExits();
            // The exit at 06:23:00 comes after the 06:00 end of the night shift.
            Assert.AreEqual(new TimeSpan(0, 0, 0), earlierExits);
        }
    }
}
