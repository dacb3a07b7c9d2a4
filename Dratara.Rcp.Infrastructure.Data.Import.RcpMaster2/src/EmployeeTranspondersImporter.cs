/*
 * Reads every row of EmployeeTransponders into EmployeeTransponderData items. Each item keeps the
 * EmployeeTAID, the transponder number as CardNumber and the descriptive name as Description. The
 * connection is opened before the query, closed in a finally block, and the list is returned
 * afterwards.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.Infrastructure.Data.Import;
using Dratara.Rcp.Domain.ImportAndExport;

namespace Dratara.Rcp.Infrastructure.Data.Import.RcpMaster2
{
    public class EmployeeTranspondersImporter : ABCAccessDbImporter, IEmployeeTranspondersImporter
    {
        public override OleDbConnection DbConnection { get; set; }

        public IList<EmployeeTransponderData> GetEmployeeTranspondersData()
        {
            var employeeTransponderDataList = new List<EmployeeTransponderData>();
            // Columns are read by name below, so the order of this column list does not matter.
            var getEmployeeTransponderDataCommand =
                "SELECT TransponderID,UserID,EmployeeTAID,TransponderNo,Comment1,DescriptiveName,Comment2 FROM EmployeeTransponders";
            using (var command = new OleDbCommand(getEmployeeTransponderDataCommand))
            {
                try
                {
                    command.Connection = DbConnection;
                    this.TryOpenConnection();
                    using (var commandDataReader = command.ExecuteReader())
                    {
                        while (commandDataReader != null && commandDataReader.Read())
                        {
                            var comment1 = commandDataReader["Comment1"].ToString();
                            var comment2 = commandDataReader["Comment2"].ToString();

                            // ToString turns DBNull into string.Empty, so none of these strings is
                            // null.
                            var employeeTransponderDataItem = new EmployeeTransponderData
                            {
                                EmployeeTAID = commandDataReader["EmployeeTAID"].ToString(),
                                CardNumber = commandDataReader["TransponderNo"].ToString(),
                                Description = commandDataReader["DescriptiveName"].ToString(),
                                FactorTypeID = null
                            };

                            employeeTransponderDataList.Add(employeeTransponderDataItem);
                        }
                    }
                }
                finally
                {
                    this.TryCloseConnection();
                }
            }

            return employeeTransponderDataList;
        }
    }
}
