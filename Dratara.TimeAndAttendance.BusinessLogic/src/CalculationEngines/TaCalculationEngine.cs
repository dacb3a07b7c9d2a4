/*
 * Builds a work history for one work period. Each calendar day of the employee becomes a work day
 * with an empty attendance list, and the day's begin and end are set from the period's events. The
 * history's calculation then runs on these days. WorkHistory returns the history from the latest
 * CalculateWorkResults call.
 */
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Engine;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    public class TaCalculationEngine : ICalculationEngine
    {
        /// <summary>
        /// Replaced on every CalculateWorkResults call, so an earlier period's history is no longer
        /// reachable here.
        /// </summary>
        private ITaWorkHistory _taWorkHistory;

        public void CalculateWorkResults(TaWorkPeriod workPeriod)
        {
            _taWorkHistory = new TaWorkHistoryEngine
            {
                WorkDaysEventsAssigneDictionary = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>(),
                AttendanceTypesList = new List<TaAttendancePeriod>(),
                WorkPeriod = workPeriod
            };

            var isCalendarDaysList = workPeriod.Employee.Calendar.CalendarDays;

            // With no calendar days the history keeps its empty dictionary and list, and
            // CalculateAll is not called.
            if (isCalendarDaysList.Any())
            {
                _taWorkHistory.WorkDaysEventsAssigneDictionary = CreateListOfWorkDays(isCalendarDaysList, workPeriod.EventsList);
                _taWorkHistory.AttendanceTypesList = workPeriod.AttendanceTypes;
                _taWorkHistory.CalculateAll();
            }
        }

        public ITaWorkHistory WorkHistory()
        {
            return _taWorkHistory;
        }

        private Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> CreateListOfWorkDays(IEnumerable<TaCalendarWorkDayDef> calendarDays, IList<TaEvent> events)
        {
            return calendarDays
                .Select(calendarWorkDay => new TaWorkDay
                {
                    WorkDayDef = ValidateDayDefinition(calendarWorkDay, events),
                    WorkDayDefOryginal = calendarWorkDay,
                    StartDateTime = calendarWorkDay.WorkDayDate
                })
                .ToDictionary(workDay => workDay, workDay => new List<TaAttendancePeriodItem>());
        }

        /// <summary>
        /// Changes the given definition in place and returns that same object, so WorkDayDef and
        /// WorkDayDefOryginal above point to one instance.
        /// </summary>
        private TaCalendarWorkDayDef ValidateDayDefinition(TaCalendarWorkDayDef calendarWorkDayDef, IList<TaEvent> events)
        {
            IWorkDayDefinitionStartEndCalculator calculator = WorkDayDefinitionStartEndCalculatorFactory.Create(calendarWorkDayDef, events);
            calendarWorkDayDef.DayDefBegin = calculator.GetStartDayDefinition();
            calendarWorkDayDef.DayDefEnd = calculator.GetEndDayDefinition();
            return calendarWorkDayDef;
        }
    }
}
