using System;

namespace Dratara.Rcp.Domain.ImportAndExport
{
    /// <summary>
    /// An employee as read from an import source; RcpID is the employee's number on the terminals.
    /// </summary>
    public class EmployeeData
    {
        public string RcpID { get; set; }

        public string GroupName { get; set; }

        public string CalendarName { get; set; }

        public int CalendarYear { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public DateTime EmploymentDate { get; set; }

        public DateTime ReleaseDate { get; set; }

        public byte[] Photo { get; set; }

        public string Description { get; set; }
    }
}
