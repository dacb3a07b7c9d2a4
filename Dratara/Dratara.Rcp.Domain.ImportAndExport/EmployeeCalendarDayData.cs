using System;

namespace Dratara.Rcp.Domain.ImportAndExport
{
    /// <summary>
    /// A day definition set for one employee on one date, overriding the calendar.
    /// </summary>
    public class EmployeeCalendarDayData
    {
        public string RCPId { get; set; }

        public DateTime CorrectionDate { get; set; }

        public string DayDefName { get; set; }

        public DateTime DayDefBegin { get; set; }

        public DateTime DayDefEnd { get; set; }
    }
}
