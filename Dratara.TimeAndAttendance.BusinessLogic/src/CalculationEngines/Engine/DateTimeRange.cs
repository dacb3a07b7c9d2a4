/*
 * A mutable start and end pair with no check that End follows Start; ToTimeSpan treats an inverted
 * or empty range as zero length.
 */
#region

using System;

#endregion

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Engine
{
    public class DateTimeRange
    {
        public DateTimeRange()
        {
        }

        public DateTimeRange(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }

        public DateTime Start { get; set; }

        public DateTime End { get; set; }
    }
}
