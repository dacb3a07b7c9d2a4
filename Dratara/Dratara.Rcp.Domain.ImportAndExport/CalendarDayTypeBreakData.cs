/*
 * One break of a day definition: the attendance type it counts as, given by code and name, with
 * its begin and end times.
 */
using System;

namespace Dratara.Rcp.Domain.ImportAndExport
{
    /// <summary>
    /// A break of a day definition.
    /// </summary>
    public class CalendarDayTypeBreakData
    {
        public string AttendanceTypeCode { get; set; }

        public string AttendanceTypeName { get; set; }

        public DateTime BeginPeriod { get; set; }

        public DateTime EndPeriod { get; set; }

        public string DayDefinitionName { get; set; }
    }
}
