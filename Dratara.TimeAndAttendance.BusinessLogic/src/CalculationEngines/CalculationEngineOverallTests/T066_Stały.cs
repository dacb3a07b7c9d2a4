/*
 * Drives the calculation engine over one fixed-schedule day and checks its totals against
 * hand-worked values. SetupEmployee builds the employee, a single calendar day (2015-01-04, a
 * Sunday) with a 06:00–18:00 shift, the attendance type table and three reader events, and stores
 * them in private fields. SetupTest then wraps those fields into a TaWorkPeriod. Each test repeats
 * that pair of calls in that order, runs CalculateWorkResults on the period, fetches WorkHistory
 * and compares one aggregate. All tests share the same input, so changing any event, time or
 * attendance type can move several expected values at once.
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
	/// NUnit by default builds one instance of a fixture and runs every test on it, so the engine
	/// created in the constructor is shared between tests. The data each test needs is rebuilt at
	/// the start of that test instead.
	/// </summary>
	[TestFixture]
	public class T066_Stały
	{
		#region Public methods

		/// <summary>
		/// Engine under test. Each test calls CalculateWorkResults on it first and only then reads
		/// WorkHistory for the aggregate it checks.
		/// </summary>
		public ICalculationEngine CalculationEngine { get; set; }

		/// <summary>
		/// Input handed to the engine. SetupTest replaces it each time, so no test sees a period
		/// built by another.
		/// </summary>
		public TaWorkPeriod WorkPeriod { get; set; }

		public T066_Stały()
		{
			// Created once per fixture instance and never rebuilt by the tests, so each test must
			// run its own calculation before reading the history.
			CalculationEngine = new RmDrataraTaCalculationEngine();
		}

		/// <summary>
		/// Reads every private field filled by SetupEmployee, so it must run after it. Called
		/// first, the period would carry a null employee and null lists.
		/// </summary>
		private void SetupTest()
		{
			if (WorkPeriod != null)
				WorkPeriod = null;

			// The period runs from one day before to one day after the checked day. With both
			// bounds at 2015-01-04 00:00 it covers 2015-01-03 00:00 to 2015-01-05 00:00, while the
			// calendar defines only 2015-01-04.
			WorkPeriod = new TaWorkPeriod()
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
		/// Performs the same two set-up steps, in the same order, that every test performs inline.
		/// </summary>
		public void InitializaData()
		{
			SetupEmployee();
			SetupTest();
		}

		/// <summary>
		/// Rebuilds the whole attendance type table on each call. Ids are not in list order (the
		/// overtime types take 26–30 and the PNP and P15 breaks 31–32), so an entry's position and
		/// its id differ.
		/// </summary>
		private void setupAttendanceTypes()
		{
			// Interval types (PeriodType.Period) carry the event type id and event code that begin
			// them, and these pair with the events in SetupEmployee. PR begins on id 1/code 0 (the
			// 05:44 entry), PP on id 2/code 16 (the deleted 18:21 exit) and WSZ on id 18/code 150
			// (the 13:32 event). Day-based absence types use -1 for both and so match no event
			// here. ToWorkTime is false for PP, PO, ZP, NN and UB, and IsBreak is true for SN, PO
			// and US2.
			_attendancetypes = new List<TaAttendancePeriod>();

			//Praca
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, BeginEventCode = 0, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});

			//Poza pracą
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, BeginEventCode = 16, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});

			//Wyjście służbowe
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, BeginEventCode = 17, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});

			//Śniadanie	
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, BeginEventCode = 18, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace});

			//Przerwa obiadowa
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, BeginEventCode = 19, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace});

			//Zwolnienie się pracownika
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, BeginEventCode = 25, PredefinedCode = "ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});

			//Dyżur
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, BeginEventCode = 26, PredefinedCode = "DYZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});

			//Wyjście służbowe z automatycznym zamknięciem
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -2252579, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, BeginEventCode = 150, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});

			//Użytkownika1
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, BeginEventCode = 101, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});

			//Przerwa na karmienie
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, BeginEventCode = 102, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = true, AttendanceType = AdditionalsType.Attendace});

			//Użytkownika3
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, BeginEventCode = 103, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});

			//Użytkownika4
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, BeginEventCode = 104, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});

			//Przerwa
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "US5", Name = "Przerwa ", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, BeginEventCode = 105, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});

			//Przerwa na papierosa
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, BeginEventCode = 36, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});

			//Przerwa do 15 min
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, BeginEventCode = 37, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Attendace});

			//Nadgodziny 50%
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, BeginEventCode = 20, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });

			//Nadgodziny 100%
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, BeginEventCode = 21, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });

			//Nadgodziny 3
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, BeginEventCode = 22, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });

			//Nadgodziny 4
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, BeginEventCode = 23, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });

			//Nadgodziny 5
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, BeginEventCode = 24, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Overtime });

			//Nieobecność nieusprawiedliwiona
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence});

			//Nieobecność usprawiedliwiona
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = -1468806, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence});

			//Delegacja
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "DE", Name = "Delegacja", ShortName = "", Color = -12042869, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence});

			//Opieka nad członkiem rodziny
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = -3308225, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence});

			//Krwiodastwo
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = "KR", Name = "Krwiodastwo", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "KR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence});

			//Urlop wypoczynkowy
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = -12799119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence});

			//Urlop na żądanie
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = -8355840, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence});

			//Urlop macierzyński
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = -14634326, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UM", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });

			//Urlop tacierzyński 
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UT", Name = "Urlop tacierzyński", ShortName = "", Color = -10510688, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UT", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });

			//Urlop wychowawczy
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = -13676721, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UWY", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });

			//Urlop bezpłatny
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = -16713062, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UB", ToWorkTime = false, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });

			//Urlop okolicznościowy
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 25, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = -6632142, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "UO", ToWorkTime = true, Holiday = true, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });

			//Zwolnienie chorobowe
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, BeginEventCode = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, IsBreak = false, AttendanceType = AdditionalsType.Absence });

		}

		/// <summary>
		/// Fills every private field that SetupTest reads, so it must run first. It also calls
		/// setupAttendanceTypes, so the type table is rebuilt together with the events.
		/// </summary>
		private void SetupEmployee()
		{
			// Both bounds sit at midnight of the same day, so the checked range is that single
			// day. SetupTest widens it by a day on each side.
			_fromDateTime = new System.DateTime(2015, 1, 4, 0, 0, 0);
			_toDateTime = new System.DateTime(2015, 1, 4, 0, 0, 0);
			// The calendar starts with an empty day list, and below it receives the one day
			// definition this test uses.
			_employee = new TaEmployee()
			{
				EmployeeId = 9,
				EmployeeTaid = "754",
				LastName = "Testowy",
				FirstName = "Jan",
				Calendar = new TaCalendar()
				{
					CalendarId = 8,
					CalendarName = "[8] Produkcja IV",
					CalendarYear = 2015,
					CalendarDays = new List<TaCalendarWorkDayDef>()
				},
				Groupid = 6,
				EmploymentDate = System.DateTime.MinValue,
				DismissDate = System.DateTime.MinValue
			};

			// Fixed-time day: DayDefBegin 05:00 to DayDefEnd 19:00 bounds the day. Scheduled work
			// from 06:00 to 18:00 matches the 12-hour WorkHoursNorm (18 − 6 = 12). The precision
			// values 30 and 15 come with both precision flags set false. The night window is given
			// as 22:00 to 06:00 on 2000-01-01 dates, and SunAndHolidayCountBegin starts at 05:00,
			// the same as DayDefBegin.
			var o = new TaCalendarWorkDayDef()
			{
				WorkDayDate = new DateTime(2015, 1, 4, 0, 0, 0),
				DayDefinitionId = 2130,
				Code = "ZI",
				Name = "Zmiana 06:00 - 18:00",
				ColorCode = -5374161,
				WorkDayType = TaWorkDayType.WorkDay,
				WorkingTimeType = TaWorkingTimeType.Fixed,
				DayDefBegin = System.DateTime.Parse("2015-01-04 05:00:00"),
				DayDefEnd = System.DateTime.Parse("2015-01-04 19:00:00"),
				StartWork = System.DateTime.Parse("2015-01-04 06:00:00"),
				EndWork = System.DateTime.Parse("2015-01-04 18:00:00"),
				TimeForExit = 0,
				LaterExitTime = System.DateTime.MinValue,
				EarlierEntryTime = System.DateTime.MinValue,
				OvertimeCalcType = 0,
				WorkHoursNorm = new TimeSpan(12, 0, 0),
				NightTimeBegin = System.DateTime.Parse("2000-01-01 22:00:00"),
				NightTimeEnd = System.DateTime.Parse("2000-01-01 06:00:00"),
				NumberOfShifts = 0,
				BegFirstShiftDate = System.DateTime.Parse("2015-01-04"),
				BegEndWorkHour = System.DateTime.Parse("2000-01-01"),
				BeginWorkPrecisionEnabled = false,
				EndWorkPrecisionEnabled = false,
				BeginWorkPresision = 30,
				EndWorkPrecision = 15,
				BeginWorkMargin = 5,
				EndWorkMargin = 3,
				DelayAfterTime = System.DateTime.MinValue,
				EarlierExitBeforeTime = System.DateTime.MinValue,
				SunAndHolidayCountBegin = DateTime.Parse("2015-01-04 05:00:00"),
				Breaks = new List<TaAttendanceInterval>(),
				Overtimes = new List<TaAttendanceInterval>(),
				Shifts = new List<TaAttendanceInterval>(),
				ListNormativeMinConstraints = new List<TaConstraint>(),
				ListNormativeMaxConstraints = new List<TaConstraint>()
			};

			//limity w harmonogramach dla przerw
			var cons = new TaConstraint()
			{
				AttendancePeriod = new TaAttendancePeriod() { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false },
				TimeValue = new System.TimeSpan(0, 15, 0),
				ActualValue = null,
				Trim = true
			};
			// Caps PNP (id 31) at 15 minutes for this day, with Trim set. No event in this test
			// carries event type id 22, the PNP begin event.
			o.ListNormativeMaxConstraints.Add(cons);


			// The variable is reused for a second, separate constraint with a zero TimeValue. Its
			// PNP period is a new object built without BeginEventCode or IsBreak, so it is
			// distinct from the PNP entry in the attendance table.
			cons = new TaConstraint()
			{
				AttendancePeriod = new TaAttendancePeriod() { AttendanceTypeId = 31, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false },
				TimeValue = new System.TimeSpan(0, 0, 0),
				ActualValue = null,
				Trim = true
			};
			o.ListNormativeMinConstraints.Add(cons);

			// The events below reference _employee through AnEmployee, so the employee and its day
			// are complete before they are built.
			_employee.Calendar.CalendarDays.Add(o);

			setupAttendanceTypes();

			// Three reader events whose EventTypeId and EventCode match the BeginEventId and
			// BeginEventCode of PR, PP and WSZ. They are listed out of time order (05:44, 18:21,
			// 13:32).
			_events = new List<TaEvent>();
			// Entry 16 minutes before StartWork. The expected total of 12:16 equals 05:44 to
			// 18:00, while the expected work time of 12:00 equals 06:00 to 18:00.
			_events.Add(new TaEvent()
			{
				EventID = 37,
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
				EventDate = System.DateTime.Parse("2015-01-04 05:44:00"),
				IsDeleted = false,
				TaType = new TaEventType()
				{
					EventTypeId = 1,
					EventCode = 0,
					EventName = "Wejście",
					Predefined = true
				}
			});
			// Exit at 18:21 marked IsDeleted. The expected totals leave it out: counting from
			// 05:44 to 18:21 would give 12:37 rather than the asserted 12:16.
			_events.Add(new TaEvent()
			{
				EventID = 38,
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
				EventDate = System.DateTime.Parse("2015-01-04 18:21:00"),
				IsDeleted = true,
				TaType = new TaEventType()
				{
					EventTypeId = 2,
					EventCode = 16,
					EventName = "Wyjście",
					Predefined = true
				}
			});
			// The WSZ event at 13:32 ends the PR span, since 06:00 to 13:32 is the 7:32 expected
			// for PR. The remaining 4:28 from 13:32 to 18:00 makes up the rest of the 12:00 work
			// time.
			_events.Add(new TaEvent()
			{
				EventID = 689,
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
				EventDate = System.DateTime.Parse("2015-01-04 13:32:00"),
				IsDeleted = false,
				TaType = new TaEventType()
				{
					EventTypeId = 18,
					EventCode = 150,
					EventName = "Wyjście służbowe z automatycznym zamknięciem",
					Predefined = true
				}
			});
			// Absences, holidays and type pairs are empty lists, not null, so the engine receives
			// empty collections. The Sunday test still expects 12 hours of Sunday-and-holiday time
			// with no holiday entry.
			_absences = new List<TAAbsence>()
			{
				
			};
			_holidays = new List<TaHoliday>()
			{
				
			};
			_attendanceTypesPairs = new List<TaAttendanceTypesPair>()
			{
				
			};
		}

		/// <summary>
		/// Expects 12:00, the full 06:00–18:00 schedule, even though the last 4:28 fall after the
		/// 13:32 WSZ event rather than under PR.
		/// </summary>
		[Test]
		public void TobyMorgan2015_01_04_2015_01_04IsWorkTimeOK()
		{
			// Data is rebuilt in each test because the fixture instance and its fields persist
			// between tests.
			SetupEmployee();
			SetupTest();

			// CalculateWorkResults must come before WorkHistory, so the history is read only after
			// a calculation on this test's period.
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var wh = CalculationEngine.WorkHistory();
			var workTime = wh.GetCalcTimePeriod();
			Assert.AreEqual(new TimeSpan(12, 0, 0), workTime);
		}

		/// <summary>
		/// Total time of 12:16 runs from the 05:44 entry to 18:00. The 16 minutes before StartWork
		/// count here but not in GetCalcTimePeriod.
		/// </summary>
		[Test]
		public void TobyMorgan2015_01_04_2015_01_04IsTotalTimeOK()
		{
			SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var wh = CalculationEngine.WorkHistory();
			var workTime = wh.GetTimePeriod();
			Assert.AreEqual(new TimeSpan(12, 16, 0), workTime);
		}

		/// <summary>
		/// PR alone: 06:00 to 13:32 gives 7:32. PR is expected from StartWork rather than from the
		/// 05:44 entry, and it stops at the WSZ event.
		/// </summary>
		[Test]
		public void TobyMorgan2015_01_04_2015_01_04IsWorkTimeAttendanceOK()
		{
			SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var wh = CalculationEngine.WorkHistory();
			var workTime = wh.GetAttendanceSumCalcTimePeriod("PR");
			Assert.AreEqual(new TimeSpan(7, 32, 0), workTime);
		}

		/// <summary>
		/// Zero night time is expected, although the 05:44 entry lies before the 06:00 end of the
		/// night window.
		/// </summary>
		[Test]
		public void TobyMorgan2015_01_04_2015_01_04IsNightTimeOK()
		{
			SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var wh = CalculationEngine.WorkHistory();
			var workTime = wh.GetNightTime();
			Assert.AreEqual(new TimeSpan(0, 0, 0), workTime);
		}

		/// <summary>
		/// No overtime is expected: the calculated work equals the 12-hour norm, and the only time
		/// past EndWork comes from the deleted 18:21 exit.
		/// </summary>
		[Test]
		public void TobyMorgan2015_01_04_2015_01_04IsOvertimeOK()
		{
			SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var wh = CalculationEngine.WorkHistory();
			var workTime = wh.GetOvertimesSum();
			Assert.AreEqual(new TimeSpan(0, 0, 0), workTime);
		}

		/// <summary>
		/// Each of the N1–N5 tests reads one overtime type by code. All expect zero, matching the
		/// zero total from GetOvertimesSum.
		/// </summary>
		[Test]
		public void TobyMorgan2015_01_04_2015_01_04IsOvertimeN1OK()
		{
			SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var wh = CalculationEngine.WorkHistory();
			var workTime = wh.GetAttendanceSumCalcTimePeriod("N1");
			Assert.AreEqual(new TimeSpan(0, 0, 0), workTime);
		}

		/// <summary>
		/// Same scenario read by code N2, and again zero is expected.
		/// </summary>
		[Test]
		public void TobyMorgan2015_01_04_2015_01_04IsOvertimeN2OK()
		{
			SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var wh = CalculationEngine.WorkHistory();
			var workTime = wh.GetAttendanceSumCalcTimePeriod("N2");
			Assert.AreEqual(new TimeSpan(0, 0, 0), workTime);
		}

		[Test]
		public void TobyMorgan2015_01_04_2015_01_04IsOvertimeN3OK()
		{
			SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var wh = CalculationEngine.WorkHistory();
			var workTime = wh.GetAttendanceSumCalcTimePeriod("N3");
			Assert.AreEqual(new TimeSpan(0, 0, 0), workTime);
		}

		[Test]
		public void TobyMorgan2015_01_04_2015_01_04IsOvertimeN4OK()
		{
			SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var wh = CalculationEngine.WorkHistory();
			var workTime = wh.GetAttendanceSumCalcTimePeriod("N4");
			Assert.AreEqual(new TimeSpan(0, 0, 0), workTime);
		}

		[Test]
		public void TobyMorgan2015_01_04_2015_01_04IsOvertimeN5OK()
		{
			SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var wh = CalculationEngine.WorkHistory();
			var workTime = wh.GetAttendanceSumCalcTimePeriod("N5");
			Assert.AreEqual(new TimeSpan(0, 0, 0), workTime);
		}

		/// <summary>
		/// 2015-01-04 is a Sunday, and the expected 12:00 equals the full calculated work time.
		/// SunAndHolidayCountBegin at 05:00 lies before the 06:00 start, so the whole shift falls
		/// after it.
		/// </summary>
		[Test]
		public void TobyMorgan2015_01_04_2015_01_04IsSunAndholidayOK()
		{
			SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var wh = CalculationEngine.WorkHistory();
			var workTime = wh.GetSunAndHolidays();
			Assert.AreEqual(new TimeSpan(12, 0, 0), workTime);
		}

		/// <summary>
		/// Zero delay: the entry at 05:44 precedes StartWork at 06:00, so the 5-minute
		/// BeginWorkMargin does not come into play.
		/// </summary>
		[Test]
		public void TobyMorgan2015_01_04_2015_01_04IsDelaysOK()
		{
			SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var wh = CalculationEngine.WorkHistory();
			var workTime = wh.GetDelays();
			Assert.AreEqual(new TimeSpan(0, 0, 0), workTime);
		}

		/// <summary>
		/// Zero earlier exit: the expected 12:00 of work runs to EndWork at 18:00, so leaving
		/// through the 13:32 WSZ event is not expected to count as an early exit.
		/// </summary>
		[Test]
		public void TobyMorgan2015_01_04_2015_01_04IsEarlierExitsOK()
		{
			SetupEmployee();
			SetupTest();

			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var wh = CalculationEngine.WorkHistory();
			var workTime = wh.GetEarlierExits();
			Assert.AreEqual(new TimeSpan(0, 0, 0), workTime);
		}

		#endregion


		#region Private properties

		/// <summary>
		/// State passed from SetupEmployee, which fills these fields, to SetupTest, which copies
		/// them into WorkPeriod. Every SetupEmployee call replaces all of them.
		/// </summary>
		private TaEmployee _employee;
		private System.DateTime _fromDateTime;
		private System.DateTime _toDateTime;
		private List<TaHoliday> _holidays;
		private List<TaEvent> _events;
		private List<TAAbsence> _absences;
		private List<TaAttendancePeriod> _attendancetypes;
		private List<TaAttendanceTypesPair> _attendanceTypesPairs;
		#endregion
	}
}
