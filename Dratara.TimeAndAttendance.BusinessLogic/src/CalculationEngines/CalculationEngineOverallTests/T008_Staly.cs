/*
 * NUnit fixture that feeds one employee's single fixed-hours workday, a small event log and a
 * catalogue of attendance types into RmDrataraTaCalculationEngine, then checks the totals in the
 * resulting work history. SetupEmployee fills the fields with the employee, the calendar day, the
 * catalogue and the events. SetupTest then wraps those fields in a TaWorkPeriod that is widened by
 * a day on each side. Each test rebuilds both in that order, runs CalculateWorkResults on the
 * shared engine, reads one figure from WorkHistory and compares it with an expected TimeSpan. The
 * expected figures follow from an entry at 07:01 and an exit at 14:20, split by an overtime
 * interval that starts at 11:00.
 */
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;
using NUnit.Framework;
using System.Collections.Generic;
using System;



namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
	/// <summary>
	/// NUnit runs every test of the fixture against this one instance, so each test rebuilds all
	/// fields itself instead of relying on state left by another test.
	/// </summary>
	[TestFixture]
	public class T008_Staly
	{
		/// <summary>
		/// One employee object is shared by the work period, the calendar and every event's
		/// AnEmployee, so all inputs refer to the same person record.
		/// </summary>
		TaEmployee _employee;

		/// <summary>
		/// Start of the tested range; SetupTest moves it one day earlier before handing it to the
		/// engine.
		/// </summary>
		DateTime _fromDateTime;
		/// <summary>
		/// End of the tested range; SetupTest moves it one day later before handing it to the
		/// engine.
		/// </summary>
		DateTime _toDateTime;

		/// <summary>
		/// Holidays, events, absences, attendance types and type pairs are handed to the work
		/// period as list references. SetupEmployee replaces them with new lists, so SetupTest must
		/// run after it to pick up the fresh lists.
		/// </summary>
		List<TaHoliday>                _holidays;
		List<TaEvent>                  _events;
		List<TAAbsence>                _absences;
		List<TaAttendancePeriod>       _attendancetypes;
		List<TaAttendanceTypesPair>    _attendanceTypesPairs;

		/// <summary>
		/// The engine is created once in the constructor and reused by every test. Each test calls
		/// CalculateWorkResults before WorkHistory, so the history it reads comes from that test's
		/// own run.
		/// </summary>
		public ICalculationEngine CalculationEngine { get; set; }

		/// <summary>
		/// The input bundle for the engine, rebuilt from the fields by SetupTest before every
		/// calculation.
		/// </summary>
		public TaWorkPeriod WorkPeriod { get; set; }

		public T008_Staly()
		{
			// Tests go through the ICalculationEngine interface, but this concrete engine is the
			// only one the fixture ever sets.
			CalculationEngine         = new RmDrataraTaCalculationEngine();
		}

		/// <summary>
		/// Builds the engine input from the current fields, so SetupEmployee has to run first or
		/// the period would hold default dates and null lists.
		/// </summary>
		void SetupTest()
		{
			if (WorkPeriod != null)
				WorkPeriod = null;

			// The period runs from the day before the test day to the day after it. The day-before
			// entry and exit events therefore fall inside the range, although the expected totals
			// are computed from the test day's events alone.
			WorkPeriod = new TaWorkPeriod
			{
				Employee               = _employee,
				FromDateTime           = _fromDateTime.AddDays(-1),
				ToDateTime             = _toDateTime.AddDays(+1),
				Holidays               = _holidays,
				EventsList             = _events,
				Absences               = _absences,
				AttendanceTypes        = _attendancetypes,
				AttendanceTypesPairs   = _attendanceTypesPairs
			};
		}

		/// <summary>
		/// Runs the two setup steps in the order they depend on: first fill the fields, then wrap
		/// them in a work period.
		/// </summary>
		public void InitializaData()
		{
			SetupEmployee();
			SetupTest();
		}
	
		#region setup

		/// <summary>
		/// Fills the catalogue of attendance types the engine can assign. It is rebuilt on every
		/// SetupEmployee call, so no test sees a list changed by another.
		/// </summary>
		void setupAttendanceTypes()
		{
			_attendancetypes = new List<TaAttendancePeriod>();

			// PR's BeginEventCode of 0 equals the EventCode of the entry events below, and PP's 16
			// equals that of the exit events. These two are the only catalogue codes the event log
			// uses.
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
			// Among the period types, SN, PO and US2 are the only ones with IsBreak set, and of
			// those only PO has ToWorkTime false.
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, BeginEventCode = 19, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, BeginEventCode = 25, PredefinedCode = "ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, BeginEventCode = 26, PredefinedCode = "DYZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -2252579, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, BeginEventCode = 150, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, BeginEventCode = 101, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, BeginEventCode = 102, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, BeginEventCode = 103, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, BeginEventCode = 104, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "US5", Name = "Przerwa ", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, BeginEventCode = 105, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace });
			// N1 to N5 are the only catalogue entries typed AdditionalsType.Overtime. N1's id 26
			// and code match the overtime interval attached to the calendar day below.
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });
			// Day-type entries from here on carry -1 for BeginEventId and BeginEventCode, so no
			// event starts them. None of them appears in the empty absences list used by these
			// tests.
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = -1468806, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "DE", Name = "Delegacja", ShortName = "", Color = -12042869, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = -3308225, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = "KR", Name = "Krwiodastwo", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "KR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = -12799119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = -8355840, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = -14634326, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UM", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UT", Name = "Urlop tacierzyński", ShortName = "", Color = -10510688, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UT", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = -13676721, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWY", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = -16713062, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UB", ToWorkTime = false, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 25, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = -6632142, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UO", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });
		}

		/// <summary>
		/// Builds the whole scenario: the employee with a one-day calendar, the attendance
		/// catalogue, five events, and empty absence, holiday and pair lists.
		/// </summary>
		void SetupEmployee()
		{
			// From and to are the same day, so the engine input covers three days only after
			// SetupTest widens it.
			_fromDateTime = new DateTime(2013, 1, 8);
			_toDateTime   = new DateTime(2013, 1, 8);

			// The calendar starts with an empty day list; the single workday definition is added
			// to it further down.
			_employee = new TaEmployee
			{
				EmployeeId        = 1,
				EmployeeTaid      = "003",
				LastName          = "Doe",
				FirstName         = "John",
				Calendar          = new TaCalendar { CalendarId = 0, CalendarName = "Kalendarz_001", CalendarYear = 2013, CalendarDays = new List<TaCalendarWorkDayDef>() },
				Groupid           = 2,
				EmploymentDate    = DateTime.MinValue,
				DismissDate       = DateTime.MinValue
			};
			// A fixed-time workday with StartWork 07:00, EndWork 15:00 and an 8-hour norm, inside
			// a day window of 05:00 to 17:00. Night time runs from 22:00 to 06:00, BeginWorkMargin
			// is 5 and EndWorkMargin is 3. Breaks, shifts and constraints are empty, so the
			// overtime interval added next is the only interval on the day.
			var workday = new TaCalendarWorkDayDef { WorkDayDate = new DateTime(2013, 1, 8), DayDefinitionId = 2262, Code = "DR7", Name = "Dzień roboczy 7-15", ColorCode = -12490271, WorkDayType = TaWorkDayType.WorkDay, WorkingTimeType = TaWorkingTimeType.Fixed, DayDefBegin = new DateTime(2000, 1, 1, 5, 0, 0), DayDefEnd = new DateTime(2000, 1, 1, 17, 0, 0), StartWork = new DateTime(2000, 1, 1, 7, 0, 0), EndWork = new DateTime(2000, 1, 1, 15, 0, 0), TimeForExit = 0, LaterExitTime = DateTime.MinValue, EarlierEntryTime = DateTime.MinValue, OvertimeCalcType = 0, WorkHoursNorm = new TimeSpan(8, 0, 0), NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0), NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0), NumberOfShifts = 0, BegFirstShiftDate = new DateTime(2013, 1, 8, 0, 0, 0), BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0), BeginWorkPrecisionEnabled = false, EndWorkPrecisionEnabled = false, BeginWorkPresision = 30, EndWorkPrecision = 30, BeginWorkMargin = 5, EndWorkMargin = 3, DelayAfterTime = DateTime.MinValue, EarlierExitBeforeTime = DateTime.MinValue, SunAndHolidayCountBegin = new DateTime(2013, 1, 8, 5, 0, 0), Breaks = new List<TaAttendanceInterval>(), Overtimes = new List<TaAttendanceInterval>(), Shifts = new List<TaAttendanceInterval>(), ListNormativeMinConstraints = new List<TaConstraint>(), ListNormativeMaxConstraints = new List<TaConstraint>() };
			// The 11:00–15:00 overtime interval carries its own TaAttendancePeriod object with id
			// 26 and code N1. It matches the catalogue entry in id and code but differs in Name
			// and Color. This interval splits the test day's attendance into PR before 11:00 and
			// N1 after it.
			workday.Overtimes.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaOvertime, BeginInterval = new DateTime(2013, 1, 8, 11, 0, 0), EndInterval = new DateTime(2013, 1, 8, 15, 0, 0), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = -984833, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false }, Trim = false });
			// The workday only counts once it is in the employee's calendar. The days before and
			// after the test day have no calendar entry.
			_employee.Calendar.CalendarDays.Add(workday);
			// The catalogue is rebuilt here so that SetupEmployee alone prepares every list
			// SetupTest needs.
			setupAttendanceTypes();
			_events = new List<TaEvent>();
			// This entry and the next exit fall on the day before the test day, inside the widened
			// period but outside the only calendar day.
			_events.Add(new TaEvent { EventID = 1, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 7, 6, 52, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true } });
			_events.Add(new TaEvent { EventID = 2, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 7, 15, 7, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } });
			// This entry, at 06:52:10 on the test day, has IsDeleted set. The expected figures
			// start attendance at 07:01 from event 5, so it does not count.
			_events.Add(new TaEvent { EventID = 3, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 8, 6, 52, 10), IsDeleted = true, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true } });
			// The exit at 14:20:40 ends the test day's attendance. Against the 07:01:00 entry that
			// gives 7:19:40, and the expected totals drop the 40 seconds to 7:19.
			_events.Add(new TaEvent { EventID = 4, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 4, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 8, 14, 20, 40), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true } });
			// The entry that counts is added after the exit event 4 even though it is earlier in
			// time, so the list is not in chronological order.
			_events.Add(new TaEvent { EventID = 5, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 1, Name = "Terminal RCP Wejściowy", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 8, 7, 1, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true } });
			// No absences are recorded, so no Day-type catalogue entry is used in this scenario.
			_absences = new List<TAAbsence>();
			// An empty holiday list, which the zero expectation in the Sunday-and-holiday test
			// matches.
			_holidays = new List<TaHoliday>();
			_attendanceTypesPairs = new List<TaAttendanceTypesPair>();
		}
		#endregion setup

			/// <summary>
			/// The expected calculated time is 07:01 to 14:20, which is 7:19. It spans both the PR
			/// and the N1 parts and leaves out the deleted entry and the day-before events.
			/// </summary>
			[Test]
			public void BrandenMckay2013_01_08_2013_01_08IsWorkTimeOK()
			{
				SetupEmployee();
				SetupTest();
				CalculationEngine.CalculateWorkResults(WorkPeriod);
			
				var wh1014 = CalculationEngine.WorkHistory();
				var holidayWorks = wh1014.GetCalcTimePeriod();

				Assert.AreEqual(new TimeSpan(7, 19, 0), holidayWorks);
			}

			/// <summary>
			/// The total time equals the calculated time of 7:19 here, since nothing in this
			/// scenario is expected to set the two figures apart.
			/// </summary>
			[Test]
			public void BrandenMckay2013_01_08_2013_01_08IsTotalTimeOK()
			{
				SetupEmployee();
				SetupTest();
				CalculationEngine.CalculateWorkResults(WorkPeriod);
			
				var wh1014 = CalculationEngine.WorkHistory();
				var totalTime = wh1014.GetTimePeriod();

				Assert.AreEqual(new TimeSpan(7, 19, 0), totalTime);
			}

			/// <summary>
			/// PR runs from the 07:01 entry to 11:00, where the N1 overtime interval begins, which
			/// gives 3:59. Added to the 3:20 of N1, it makes the 7:19 total.
			/// </summary>
			[Test]
			public void BrandenMckay2013_01_08_2013_01_08IsWorkTimeAttendanceOK()
			{
				SetupEmployee();
				SetupTest();
				CalculationEngine.CalculateWorkResults(WorkPeriod);
			
				var wh1014 = CalculationEngine.WorkHistory();
				var workTime = wh1014.GetAttendanceSumCalcTimePeriod("PR");

				Assert.AreEqual(new TimeSpan(3, 59, 0), workTime);
			}

			/// <summary>
			/// Night time in the day definition runs from 22:00 to 06:00. Attendance from 07:01 to
			/// 14:20 lies wholly outside it, so zero is expected.
			/// </summary>
			[Test]
			public void BrandenMckay2013_01_08_2013_01_08IsNightTimeOK()
			{
				SetupEmployee();
				SetupTest();
				CalculationEngine.CalculateWorkResults(WorkPeriod);
			
				var wh1014 = CalculationEngine.WorkHistory();
				var nightTime = wh1014.GetNightTime();

				Assert.AreEqual(new TimeSpan(0, 0, 0), nightTime);
			}

			/// <summary>
			/// The only overtime is the N1 stretch from 11:00 to the 14:20 exit, so the overtime
			/// sum of 3:20 equals the N1 figure. The interval runs to 15:00, but attendance stops
			/// before that.
			/// </summary>
			[Test]
			public void BrandenMckay2013_01_08_2013_01_08IsOvertimeOK()
			{
				SetupEmployee();
				SetupTest();
				CalculationEngine.CalculateWorkResults(WorkPeriod);
			
				var wh1014 = CalculationEngine.WorkHistory();
				var overtime = wh1014.GetOvertimesSum();

				Assert.AreEqual(new TimeSpan(3, 20, 0), overtime);
			}

			/// <summary>
			/// N1 is fed by the calendar's 11:00–15:00 interval, cut short by the exit at 14:20,
			/// which gives 3:20.
			/// </summary>
			[Test]
			public void BrandenMckay2013_01_08_2013_01_08IsOvertimeN1OK()
			{
				SetupEmployee();
				SetupTest();
				CalculationEngine.CalculateWorkResults(WorkPeriod);
			
				var wh1014 = CalculationEngine.WorkHistory();
				var overtimeN1 = wh1014.GetAttendanceSumCalcTimePeriod("N1");

				Assert.AreEqual(new TimeSpan(3, 20, 0), overtimeN1);
			}

			/// <summary>
			/// The calendar day defines no N2 interval, so zero is expected. The same holds for the
			/// N3, N4 and N5 tests below.
			/// </summary>
			[Test]
			public void BrandenMckay2013_01_08_2013_01_08IsOvertimeN2OK()
			{
				SetupEmployee();
				SetupTest();
				CalculationEngine.CalculateWorkResults(WorkPeriod);
			
				var wh1014 = CalculationEngine.WorkHistory();
				var overtimeN2 = wh1014.GetAttendanceSumCalcTimePeriod("N2");

				Assert.AreEqual(new TimeSpan(0, 0, 0), overtimeN2);
			}

			[Test]
			public void BrandenMckay2013_01_08_2013_01_08IsOvertimeN3OK()
			{
				SetupEmployee();
				SetupTest();
				CalculationEngine.CalculateWorkResults(WorkPeriod);
			
				var wh1014 = CalculationEngine.WorkHistory();
				var overtimeN3 = wh1014.GetAttendanceSumCalcTimePeriod("N3");

				Assert.AreEqual(new TimeSpan(0, 0, 0), overtimeN3);
			}

			[Test]
			public void BrandenMckay2013_01_08_2013_01_08IsOvertimeN4OK()
			{
				SetupEmployee();
				SetupTest();
				CalculationEngine.CalculateWorkResults(WorkPeriod);
			
				var wh1014 = CalculationEngine.WorkHistory();
				var overtimeN4 = wh1014.GetAttendanceSumCalcTimePeriod("N4");

				Assert.AreEqual(new TimeSpan(0, 0, 0), overtimeN4);
			}

			[Test]
			public void BrandenMckay2013_01_08_2013_01_08IsOvertimeN5OK()
			{
				SetupEmployee();
				SetupTest();
				CalculationEngine.CalculateWorkResults(WorkPeriod);
			
				var wh1014 = CalculationEngine.WorkHistory();
				var overtimeN5 = wh1014.GetAttendanceSumCalcTimePeriod("N5");

				Assert.AreEqual(new TimeSpan(0, 0, 0), overtimeN5);
			}

			/// <summary>
			/// The holiday list is empty, so zero Sunday-and-holiday time is expected.
			/// </summary>
			[Test]
			public void BrandenMckay2013_01_08_2013_01_08IsSunAndholidayOK()
			{
				SetupEmployee();
				SetupTest();
				CalculationEngine.CalculateWorkResults(WorkPeriod);
			
				var wh1014 = CalculationEngine.WorkHistory();
				var sundayAndHoliday = wh1014.GetSunAndHolidays();

				Assert.AreEqual(new TimeSpan(0, 0, 0), sundayAndHoliday);
			}

			/// <summary>
			/// The entry at 07:01 is one minute after StartWork, with BeginWorkMargin set to 5 in
			/// the day definition. The expected delay is zero.
			/// </summary>
			[Test]
			public void BrandenMckay2013_01_08_2013_01_08IsDelaysOK()
			{
				SetupEmployee();
				SetupTest();
				CalculationEngine.CalculateWorkResults(WorkPeriod);
			
				var wh1014 = CalculationEngine.WorkHistory();
				var delay = wh1014.GetDelays();

				Assert.AreEqual(new TimeSpan(0, 0, 0), delay);
			}

			/// <summary>
			/// The exit at 14:20:40 comes before EndWork at 15:00 but inside the N1 overtime
			/// interval that ends at 15:00. The expected earlier-exit time is zero.
			/// </summary>
			[Test]
			public void BrandenMckay2013_01_08_2013_01_08IsEarlierExitsOK()
			{
				SetupEmployee();
				SetupTest();
				CalculationEngine.CalculateWorkResults(WorkPeriod);
			
				var wh1014 = CalculationEngine.WorkHistory();
				var earlierExit = wh1014.GetEarlierExits();

				Assert.AreEqual(new TimeSpan(0, 0, 0), earlierExit);
			}
	}
}
