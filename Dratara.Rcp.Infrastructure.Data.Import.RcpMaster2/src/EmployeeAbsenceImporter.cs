/*
 * Reads every employee absence, joined to its attendance type and employee, into
 * EmployeeAbsenceData records keyed by the employee's EmployeeTAID. TryOpenConnection opens the
 * connection before the query runs, and the list is returned after the reader is disposed.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.Infrastructure.Data.Import;
using Dratara.Rcp.Domain.ImportAndExport;

namespace Dratara.Rcp.Infrastructure.Data.Import.RcpMaster2
{
    public class EmployeeAbsenceImporter : ABCAccessDbImporter, IEmploeyeeAbsenceImporter
    {
        public override OleDbConnection DbConnection { get; set; }

        public IList<EmployeeAbsenceData> GetEmployeeAbsencesData()
        {
            var employeeAbsenceDataList = new List<EmployeeAbsenceData>();

            // The inner joins leave out absences whose employee or attendance type has no matching
            // row.
            const string getEmployeeAbsenceDataCommand = "SELECT EmployeeAbsences.AbsenceDate AS AbsenceDate, AttendanceTypes.Name As AttendanceName, Employees.EmployeeTAID AS RCPID, EmployeeAbsences.Custom1 AS Comment " +
                "FROM Employees INNER JOIN (AttendanceTypes INNER JOIN EmployeeAbsences ON AttendanceTypes.AttendanceTypeID = EmployeeAbsences.AttendanceTypeID) ON Employees.EmployeeID = EmployeeAbsences.EmployeeID";
            using (var command = new OleDbCommand(getEmployeeAbsenceDataCommand))
            {
                command.Connection = DbConnection;
                this.TryOpenConnection();
                using (var commandDataReader = command.ExecuteReader())
                {
                    while (commandDataReader != null && commandDataReader.Read())
                    {
                        // ToString turns a DBNull into string.Empty, so the attendance name,
                        // comment and id are never null.
                        var attendanceName = commandDataReader["AttendanceName"].ToString();
                        var description = commandDataReader["Comment"].ToString();
                        var rcpId = commandDataReader["RCPID"].ToString();
                        // A null absence date becomes DateTime.MinValue. Otherwise the value is
                        // formatted and parsed back using the current culture.
                        var absenceDate = commandDataReader["AbsenceDate"] is DBNull
                            ? DateTime.MinValue
                            : DateTime.Parse(commandDataReader["AbsenceDate"].ToString());

                        var employeeAbsenceDataItem = new EmployeeAbsenceData
                        {
                            AbsenceDate = absenceDate,
                            AttendanceName = attendanceName,
                            Description = description,
                            RcpID = rcpId

                        };

                        employeeAbsenceDataList.Add(employeeAbsenceDataItem);
                    }
                }
            }

            return employeeAbsenceDataList;
        }
    }
}
