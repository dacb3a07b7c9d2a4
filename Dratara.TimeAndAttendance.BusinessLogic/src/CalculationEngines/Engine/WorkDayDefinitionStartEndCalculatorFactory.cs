/*
 * Creates the start/end calculator that matches the calendar day's working time type; events are
 * only needed for Shifted, where the first entry chooses the shift, and other types ignore them.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Engine
{
    public class WorkDayDefinitionStartEndCalculatorFactory
    {
        public static IWorkDayDefinitionStartEndCalculator Create(TaCalendarWorkDayDef calendarWorkDay,
            IList<TaEvent> events)
        {
            switch (calendarWorkDay.WorkingTimeType)
            {
                case TaWorkingTimeType.Fixed:
                    return new FixedWorkDayDefinitionStartEndCalculator(calendarWorkDay);
                case TaWorkingTimeType.Flexible:
                    return new FlexibleWorkDayDefinitionStartEndCalculator(calendarWorkDay);
                case TaWorkingTimeType.Shifted:
                    return new ShiftedWorkDayDefinitionStartEndCalculator(calendarWorkDay, events);
                default:
                    // Unmatched enum values throw a plain Exception instead of falling back to a
                    // default calculator.
                    throw new Exception("Unknown work time type");
            }
        }
    }
}
