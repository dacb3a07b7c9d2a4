using System;

namespace Dratara.Rcp.Domain.ImportAndExport
{
    /// <summary>
    /// One day of absence of an employee.
    /// </summary>
    public class EmployeeAbsenceData
    {
        public DateTime AbsenceDate { get; set; }

        public string AttendanceName { get; set; }

        public string Description { get; set; }

        public string RcpID { get; set; }
    }
}
