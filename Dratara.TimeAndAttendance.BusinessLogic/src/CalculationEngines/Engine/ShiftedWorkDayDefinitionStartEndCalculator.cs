/*
 * Picks the day-definition window of the shift in which the worker first entered. The constructor
 * finds the earliest entry event within a window covering every shift of the day; both getters
 * then map that entry to a shift number and return that shift's bounds widened by an offset on
 * each side. Without an entry, shift 1 is used.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Engine
{
    public class ShiftedWorkDayDefinitionStartEndCalculator : BaseWorkDayDefinitionStartEndCalculator
    {
        private readonly TaEvent _firstEntry;
        private readonly int _numberOfShift;

        public ShiftedWorkDayDefinitionStartEndCalculator(TaCalendarWorkDayDef workDayDefinition,
            IList<TaEvent> events) : base(workDayDefinition)
        {
            // Must be set before the search below, since the window bounds use the shift length
            // and offset derived from it.
            _numberOfShift = workDayDefinition.NumberOfShifts;

            // For 3 shifts starting at 06:00 (8-hour shifts, offset 4) the search runs from 02:00
            // to 10:00 the next day, both ends inclusive.
            _firstEntry = events.FindFirstEntry(GetStartDefinitionShift(1), GetEndDefinitionLastShift());
        }

        public override DateTime GetStartDayDefinition()
        {
            if (_firstEntry == null)
            {
                return GetStartDefinitionShift(1);
            }

            return GetStartDefinitionShift(GetCurrentShift());
        }

        public override DateTime GetEndDayDefinition()
        {
            if (_firstEntry == null)
            {
                return GetEndDefinitionShift(1);
            }

            return GetEndDefinitionShift(GetCurrentShift());
        }

        // Vrací začátek směny posunutý zpět o GetOffsetHourForDefinition hodin
        private DateTime GetStartDefinitionShift(int whichShift)
        {
            return GetStartShift(whichShift).AddHours(-1 * GetOffsetHourForDefinition());
        }

        private DateTime GetEndDefinitionShift(int whichShift)
        {
            // Each window is the shift length plus twice the offset; in the example, shift 1 spans
            // 02:00 to 18:00.
            return GetStartShift(whichShift).AddHours(GetHoursForShift() + GetOffsetHourForDefinition());
        }

        private DateTime GetEndDefinitionLastShift()
        {
            return GetEndLastShift().AddHours(GetOffsetHourForDefinition());
        }

        private DateTime GetStartShift(int whichShift)
        {
            return _workDayDefinition.BegFirstShiftDate.AddHours((whichShift - 1) * GetHoursForShift());
        }

        private DateTime GetEndShift(int whichShift)
        {
            return GetStartShift(whichShift + 1);
        }

        private DateTime GetEndLastShift()
        {
            return GetStartShift(1).AddDays(1);
        }

        // Pro 2 směny posouvám o 6 hodin, pro 3 o 4 hodiny a pro 4 o 3 hodiny, jinak o 1 hodinu
        private int GetOffsetHourForDefinition()
        {
            switch (_numberOfShift)
            {
                case 2:
                    return 6;
                case 3:
                    return 4;
                case 4:
                    return 3;
                default:
                    return 1;
            }
        }

        private int GetHoursForShift()
        {
            // Integer division, so 5 shifts give 4 hours.
            return (24 / _numberOfShift);
        }

        private byte GetCurrentShift()
        {
            // Shifts 1 to 4 are tried with half-open windows between consecutive definition
            // starts; in the example an entry at 12:00 falls in [10:00, 18:00), giving shift 2
            // with bounds 10:00 to 02:00 next day. No match throws.
            for (byte i = 1; i <= 4; i++)
            {
                if (GetStartDefinitionShift(i) <= _firstEntry.EventDate && _firstEntry.EventDate < GetStartDefinitionShift(i + 1))
                {
                    return i;
                }
            }

            throw new Exception("Unknown shift");
        }
    }
}
