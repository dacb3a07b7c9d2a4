using System;

namespace Dratara.Rcp.Domain.ImportAndExport
{
    /// <summary>
    /// A shift of a day definition.
    /// </summary>
    public class CalendarDayTypeShiftData
    {
        public DateTime BeginPeriod { get; set; }

        public DateTime EndPeriod { get; set; }

        public string DayDefinitionName { get; set; }
    }
}
