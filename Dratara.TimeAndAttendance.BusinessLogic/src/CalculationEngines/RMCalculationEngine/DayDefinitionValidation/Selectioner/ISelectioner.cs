/*
 * Turns a list of events into per-day borders, each recording a workday date, its first and last
 * entry, its first and last exit, and the longest gap between an exit and an entry.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RMCalculationEngine.DayDefinitionValidation.Selectioner
{
    public interface ISelectioner
    {
        IList<TaEvent> EventList { get; set; }
        List<WorkDayBorder> SelectWorkdayBorders();
    }

  public interface IWorkDayBorder
    {
        DateTime WorkdayDate { get; set; }
        TaEvent FirstEntry { get; set; }
        TaEvent LastEntry { get; set; }
        TaEvent FirstExit { get; set; }
        TimeSpan LongestIntervalBetweenExitAndEntry { get; set; }
        TaEvent LastExit { get; set; }
   }
}
