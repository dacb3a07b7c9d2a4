using System.Collections.Generic;

namespace Dratara.Rcp.Domain.ImportAndExport
{
    /// <summary>
    /// A calendar of one year with its days.
    /// </summary>
    public class CalendarData
    {
        public int Year { get; set; }

        public string Name { get; set; }

        public string Custom1 { get; set; }

        public string Custom2 { get; set; }

        public List<CalendarDayData> CalendarDays { get; set; }
    }
}
