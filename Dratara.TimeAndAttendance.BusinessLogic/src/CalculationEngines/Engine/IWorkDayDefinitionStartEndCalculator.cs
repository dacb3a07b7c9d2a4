/*
 * Declares a contract that gives the start and end date-times of a work day definition.
 */
using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Engine
{
    public interface IWorkDayDefinitionStartEndCalculator
    {
        DateTime GetStartDayDefinition();
        DateTime GetEndDayDefinition();
    }
}
