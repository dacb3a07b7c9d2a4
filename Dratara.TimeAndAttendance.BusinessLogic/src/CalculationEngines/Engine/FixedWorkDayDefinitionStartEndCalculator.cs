/*
 * Adds no behavior: a fixed work-day definition uses the base calculator's DayDefBegin and
 * DayDefEnd unchanged.
 */
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Engine
{
    public class FixedWorkDayDefinitionStartEndCalculator : BaseWorkDayDefinitionStartEndCalculator
    {
        public FixedWorkDayDefinitionStartEndCalculator(TaCalendarWorkDayDef workDayDefinition) : base(workDayDefinition)
        {
        }
    }
}
