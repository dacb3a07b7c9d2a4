using System;

namespace Dratara.Rcp.Domain.Entities
{
    /// <summary>One date of a calendar's date list with the kind of day it is.</summary>
    public class CalendarDay
    {
        public DateTime Date { get; set; }
        public CalendarDayType DayType { get; set; }
    }

    public enum CalendarDayType
    {
        WorkDay,
        DayOff,
        Holiday
    }
}
