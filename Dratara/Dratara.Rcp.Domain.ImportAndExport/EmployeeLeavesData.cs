namespace Dratara.Rcp.Domain.ImportAndExport
{
    /// <summary>
    /// The leave allowance of an employee for one year and leave type.
    /// </summary>
    public class EmployeeLeavesData
    {
        public int DayCount { get; set; }

        public string EmployeeCode { get; set; }

        public string LeaveTypeCode { get; set; }

        public int Year { get; set; }
    }
}
