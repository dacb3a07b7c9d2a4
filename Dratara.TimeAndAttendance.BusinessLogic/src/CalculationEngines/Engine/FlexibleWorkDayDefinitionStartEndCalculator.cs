/*
 * Adds no behavior: a flexible work-day definition uses the base calculator's DayDefBegin and
 * DayDefEnd unchanged.
 */
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Engine
{
    public class FlexibleWorkDayDefinitionStartEndCalculator : BaseWorkDayDefinitionStartEndCalculator
    {
        public FlexibleWorkDayDefinitionStartEndCalculator(TaCalendarWorkDayDef workDayDefinition) : base(workDayDefinition)
        {
        }
    }
}
