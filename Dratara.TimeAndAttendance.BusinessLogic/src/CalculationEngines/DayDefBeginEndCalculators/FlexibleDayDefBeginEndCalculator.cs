/*
 * Gives the begin and end of a flexible work day's definition window straight from the day
 * definition, with no overtime adjustment and no use of events.
 */
using System;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.DayDefBeginEndSetter;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RawEventsAnalyzer;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.DayDefBeginEndCalculators
{
    public class FlexibleDayDefBeginEndCalculator : IDayDefBeginEndCalculator
    {
        public TaWorkDay WorkDayDefinition { get; set; }

        public IRawEventAnalyzer EventAnalyzer { get; set; }

        /// <summary>
        /// Empty, so callers can run the same call order as for the fixed calculator.
        /// </summary>
        public void CalculatorSetup()
        {
        }

        public DateTime DayDefBegin()
        {
            return WorkDayDefinition.WorkDayDef.DayDefBegin;
        }

        public DateTime DayDefEnd()
        {
            return WorkDayDefinition.WorkDayDef.DayDefEnd;
        }
    }
}
