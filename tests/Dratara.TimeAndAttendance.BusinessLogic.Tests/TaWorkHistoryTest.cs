/*
 * Builds one employee's work period by hand, with a single fixed calendar day, two attendance
 * types and two clock events, and runs it through
 * RmDrataraTaCalculationEngine.CalculateWorkResults. The test checks that an exception raised
 * inside the calculation reaches the caller instead of a result being returned.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    /// <summary>
    /// The README's fixed 07:00-15:00 day, entry 07:10 and exit 16:40, run through the engine.
    /// </summary>
    [TestFixture]
    public class TaWorkHistoryTest
    {
        [Test]
        public void CalculateWorkResults_PassesOnAFailedStepInsteadOfLeavingPartialSums()
        {
            // Attendance type 1 begins on event code 0, the code the clock helper gives the 07:10
            // entry, and is marked ToWorkTime.
            var work = new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", PredefinedCode = "PR", BeginEventId = 1, BeginEventCode = 0, ToWorkTime = true };
            // Attendance type 2 begins on event code 16, the code of the 16:40 exit.
            var away = new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", PredefinedCode = "PP", BeginEventId = 2, BeginEventCode = 16 };
            var employee = new TaEmployee { EmployeeId = 1, Calendar = new TaCalendar { CalendarDays = new List<TaCalendarWorkDayDef>() } };
            // A day definition with no list of shifts.
            employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 9), WorkDayType = TaWorkDayType.WorkDay, WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 5, 0, 0), DayDefEnd = new DateTime(2000, 1, 1, 20, 0, 0),
                StartWork = new DateTime(2000, 1, 1, 7, 0, 0), EndWork = new DateTime(2000, 1, 1, 15, 0, 0),
                LaterExitTime = new DateTime(2000, 1, 1, 20, 0, 0), WorkHoursNorm = new TimeSpan(8, 0, 0),
                Overtimes = new List<TaAttendanceInterval>(), Breaks = new List<TaAttendanceInterval>(), Shifts = null,
                ListNormativeMinConstraints = new List<TaConstraint>(), ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // Builds an event for this employee on 9 January 2013 at h:m; code 0 gets event type 1
            // and any other code type 2, so clock(2, 16, 16, 40) is type 2 with code 16.
            Func<int, int, int, int, TaEvent> clock = (id, code, h, m) => new TaEvent
            {
                EventID = id, AnEmployee = employee, EventDate = new DateTime(2013, 1, 9, h, m, 0),
                EventController = new TaControlPoint { ControlPointTaid = "3" },
                TaType = new TaEventType { EventTypeId = code == 0 ? 1 : 2, EventCode = code }
            };
            // From 8 to 10 January, so the calendar day of 9 January and both events fall inside
            // it.
            var period = new TaWorkPeriod
            {
                Employee = employee, FromDateTime = new DateTime(2013, 1, 8), ToDateTime = new DateTime(2013, 1, 10),
                EventsList = new List<TaEvent> { clock(1, 0, 7, 10), clock(2, 16, 16, 40) },
                AttendanceTypes = new List<TaAttendancePeriod> { work, away },
                Absences = new List<TAAbsence>(), Holidays = new List<TaHoliday>(), AttendanceTypesPairs = new List<TaAttendanceTypesPair>()
            };

            // Any other exception type, or none at all, fails the test.
            Assert.Throws<NullReferenceException>(() => new RmDrataraTaCalculationEngine().CalculateWorkResults(period));
        }
    }
}
