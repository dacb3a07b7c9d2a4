/*
 * Gives the start and end of a work-day definition; the base version returns the definition's own
 * DayDefBegin and DayDefEnd, and subclasses can override either getter while reading the stored
 * definition through the protected field.
 */
using System;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Engine
{
    public class BaseWorkDayDefinitionStartEndCalculator : IWorkDayDefinitionStartEndCalculator
    {
        protected readonly TaCalendarWorkDayDef _workDayDefinition;

        public BaseWorkDayDefinitionStartEndCalculator(TaCalendarWorkDayDef workDayDefinition)
        {
            _workDayDefinition = workDayDefinition;
        }

        public virtual DateTime GetStartDayDefinition()
        {
            return _workDayDefinition.DayDefBegin;
        }

        public virtual DateTime GetEndDayDefinition()
        {
            return _workDayDefinition.DayDefEnd;
        }
    }
}
