/*
 * Holds one calendar day with its earliest and latest entry and exit events as chosen by
 * SelectWorkdayBorders. Any of the four events may be null, and that method never sets
 * LongestIntervalBetweenExitAndEntry.
 */
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

using System;


namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RMCalculationEngine.DayDefinitionValidation.Selectioner
{
    /// <summary dateConverted="2011-09-30">
    /// class for border of workday
    /// </summary>
    public class WorkDayBorder:IWorkDayBorder
    {
        public DateTime WorkdayDate { get; set; }
        public TaEvent FirstEntry { get; set; }
        public TaEvent LastEntry { get; set; }
        public TaEvent FirstExit { get; set; }
        public TaEvent LastExit { get; set; }

        public TimeSpan LongestIntervalBetweenExitAndEntry { get; set; }
    }
}
