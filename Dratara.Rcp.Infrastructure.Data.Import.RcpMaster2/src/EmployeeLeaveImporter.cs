/*
 * Reads the rows of EmployeeHolidays into EmployeeLeavesData items. Each row is joined to its
 * employee and attendance type and yields the year, the day count, the employee's EmployeeTAID and
 * the attendance type's Code. The connection is opened before the query and closed in a finally
 * block after the reader is disposed.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.Infrastructure.Data.Import;
using Dratara.Rcp.Domain.ImportAndExport;

namespace Dratara.Rcp.Infrastructure.Data.Import.RcpMaster2
{
    public class EmployeeLeaveImporter : ABCAccessDbImporter, IEmployeeLeaveImporter
    {
        public override OleDbConnection DbConnection { get; set; }

        public IList<EmployeeLeavesData> GetEmployeeLeavesData()
        {
            var employeeLeaveList = new List<EmployeeLeavesData>();

            // The Environment.NewLine breaks and padding are plain whitespace to the SQL parser.
            // The inner joins drop rows that lack a matching employee or attendance type.
            var getEmployeeAbsenceDataCommand = "SELECT        T0.[Year], T0.NumDays, T1.EmployeeTAID, T2.Code"+Environment.NewLine+
                              "FROM            ((EmployeeHolidays T0 INNER JOIN"+Environment.NewLine+
                                              "                         Employees T1 ON T0.EmployeeID = T1.EmployeeID) INNER JOIN"+Environment.NewLine+
                                             "                         AttendanceTypes T2 ON T0.AttendanceTypeID = T2.AttendanceTypeID)";

            using (var command = new OleDbCommand(getEmployeeAbsenceDataCommand))
            {
                try
                {
                    command.Connection = DbConnection;
                    this.TryOpenConnection();
                    using (var employeeLeaveReader = command.ExecuteReader())
                    {
                        while (employeeLeaveReader !=null && employeeLeaveReader.Read())
                        {
                            // Year and NumDays become -1 when null and are read with Int32.Parse
                            // otherwise; for example, NumDays 26 gives DayCount 26.
                            var year = employeeLeaveReader["Year"] is DBNull ? -1 : Int32.Parse(employeeLeaveReader["Year"].ToString());
                            var numDays = employeeLeaveReader["NumDays"] is DBNull ? -1 : Int32.Parse(employeeLeaveReader["NumDays"].ToString());

                            // ToString turns a null into string.Empty.
                            var employeeCode = employeeLeaveReader["EmployeeTAID"].ToString();
                            var leaveTypeCode = employeeLeaveReader["Code"].ToString();

                            var employeeLeaveDataItem = new EmployeeLeavesData
                                                            {
                                                                DayCount = numDays,
                                                                EmployeeCode = employeeCode,
                                                                LeaveTypeCode = leaveTypeCode,
                                                                Year = year
                                                            };

                            employeeLeaveList.Add(employeeLeaveDataItem);

                        }

                        return employeeLeaveList;
                    }

                }
                finally
                {
                    this.TryCloseConnection();
                }
            }

        }
    }
}
