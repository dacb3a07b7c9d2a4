namespace Dratara.Rcp.Domain.ImportAndExport
{
    /// <summary>
    /// A card or keypad PIN of an employee; EmployeeTAID is the employee's RcpID.
    /// </summary>
    public class EmployeeTransponderData
    {
        public string EmployeeTAID { get; set; }

        public string CardNumber { get; set; }

        public string Description { get; set; }

        public int? FactorTypeID { get; set; }
    }
}
