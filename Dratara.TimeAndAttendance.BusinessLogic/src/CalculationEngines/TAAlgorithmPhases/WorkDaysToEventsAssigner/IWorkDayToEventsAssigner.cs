/*
 * Takes a list of work days and a list of events and, through AssignWorkDaysToEvents, sorts events
 * into assigned and not-assigned lists, which are exposed as settable properties.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.TAAlgorithmPhases.WorkDaysToEventsAssigner
{
    using System.Collections.Generic;
    using BusinessObjects;
    /// <summary>
    /// Assigns events to work days
    /// </summary>
    public interface IWorkDayToEventsAssigner
    {
        List<TaWorkDay> WorkDaysList { get; set; }
        List<TaEvent> EventList { get; set; }
        List<TaEvent> AssignedEvents { get; set; }
        List<TaEvent> NotAssignedEvents { get; set; }
        void AssignWorkDaysToEvents();
    }
}
