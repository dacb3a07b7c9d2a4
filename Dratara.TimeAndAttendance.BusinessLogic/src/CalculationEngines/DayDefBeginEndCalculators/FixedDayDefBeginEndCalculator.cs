/*
 * Computes the begin and end of a work day's definition window for a fixed schedule. Set
 * ProbableEvents and WorkDayDefinition before calling CalculatorSetup. CalculatorSetup builds a
 * RawEventAnalyzer over those events and stores the first event and the first entry near the
 * shift. DayDefBegin and DayDefEnd read only the day definition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.DayDefBeginEndSetter;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RawEventsAnalyzer;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.DayDefBeginEndCalculators
{
    public class FixedDayDefBeginEndCalculator : IDayDefBeginEndCalculator
    {
        public List<TaEvent> ProbableEvents { get; set; }

        public TaEvent FirstEvent { get; set; }

        public TaEvent FirstEntry { get; set; }

        public TaWorkDay WorkDayDefinition { get; set; }

        public IRawEventAnalyzer EventAnalyzer { get; set; }

        public void CalculatorSetup()
        {
            EventAnalyzer = new RawEventAnalyzer();
            EventAnalyzer.EventsList = ProbableEvents;
            FirstEvent = EventAnalyzer.FindFirstEventForAdate(WorkDayDefinition.StartDateTime);
            FirstEntry = EventAnalyzer.FindFirstEntryEventForDateNearShift(WorkDayDefinition.WorkDayDef.WorkDayDate.Date,
                WorkDayDefinition.WorkDayDef.NumberOfShifts, WorkDayDefinition.WorkDayDef.Shifts,
                WorkDayDefinition.WorkDayDef.BegFirstShiftDate);
        }

        public DateTime DayDefBegin()
        {
            // The Any check keeps Min from throwing on an empty overtime list; with any other
            // OvertimeCalcType the overtimes are ignored.
            if (WorkDayDefinition.WorkDayDef.OvertimeCalcType == 0 && WorkDayDefinition.WorkDayDef.Overtimes.Any())
            {
                var firstOvertimeBeginning = WorkDayDefinition.WorkDayDef.Overtimes.Min(p => p.BeginInterval);
                // For example, if StartDateTime is 06:00 and the earliest overtime begins at
                // 05:00, the begin becomes 04:30.
                if (firstOvertimeBeginning<WorkDayDefinition.StartDateTime) //overtime that starts after midnight
                    return firstOvertimeBeginning.AddMinutes(-30);
            }
            return WorkDayDefinition.WorkDayDef.DayDefBegin;
        }

        public DateTime DayDefEnd()
        {
            // Overtimes never move the end, only the begin.
            return WorkDayDefinition.WorkDayDef.DayDefEnd;
        }
    }
}
