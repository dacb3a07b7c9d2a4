using System;

namespace Dratara.Rcp.Domain.ImportAndExport
{
    /// <summary>
    /// A minimum and maximum time at work of a day definition for one attendance type.
    /// </summary>
    public class CalendarDayTypeHoursAtWorkData
    {
        public string AttendanceTypeCode { get; set; }

        public string AttendanceTypeName { get; set; }

        public DateTime MinConstr { get; set; }

        public DateTime MaxConstr { get; set; }

        public bool Trim { get; set; }

        public string DayDefinitionName { get; set; }
    }
}
