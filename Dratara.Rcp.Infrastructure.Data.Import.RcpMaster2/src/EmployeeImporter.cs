/*
 * Reads every employee, with group and calendar, into EmployeeData items. Null columns get
 * defaults: string.Empty for group, calendar name and custom fields, -1 for a missing calendar
 * year, null for a missing photo and DateTime.MinValue for missing dates. The four custom fields
 * are joined into one Description. The connection is opened before the query and closed in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.Infrastructure.Data.Import;
using Dratara.Rcp.Domain.ImportAndExport;

namespace Dratara.Rcp.Infrastructure.Data.Import.RcpMaster2
{
    public class EmployeeImporter : ABCAccessDbImporter, IEmployeeImporter
    {
        public override OleDbConnection DbConnection { get; set; }

        #region Implementation of IEmployeeImporter

        public IList<EmployeeData> GetEmployeeData()
        {
            var employeeDataList = new List<EmployeeData>();
            // The right joins keep every employee row even without a group or calendar. That is
            // why GroupName, CalendarName and CalendarYear are checked for DBNull below.
            var employeeSqlCommand = "SELECT FirstName, LastName, EmployeeGroups.Name as GroupName, Calendars.Name as CalendarName, Calendars.Year as CalendarYear,"
                                     + "EmployeeTAID, EmploymentDate, DismissedDate, Email, Employees.Custom1 As Custom1, Employees.Custom2 As Custom2, Employees.Custom3 As Custom3, Employees.Custom4 As Custom4, Photo "
                                     + "FROM EmployeeGroups RIGHT JOIN (Calendars RIGHT JOIN Employees ON Calendars.CalendarID = Employees.CalendarID) "
                                     + "ON EmployeeGroups.EmployeeGroupID = Employees.EmployeeGroupID ";
            using (var employeeOleDbCommand = new OleDbCommand(employeeSqlCommand))
            {
                try
                {
                    employeeOleDbCommand.Connection = DbConnection;
                    this.TryOpenConnection();
                    using (var employeeDbReader = employeeOleDbCommand.ExecuteReader())
                    {
                        while (employeeDbReader != null && employeeDbReader.Read())
                        {
                            // FirstName, LastName and EmployeeTAID are cast straight to string, so
                            // a null in any of them throws InvalidCastException.
                            var firstname = (string) employeeDbReader["FirstName"];
                            var lastname = (string) employeeDbReader["LastName"];
                            var rcpId = (string) employeeDbReader["EmployeeTAID"];
                            var groupName = employeeDbReader["GroupName"] is DBNull
                                                ? string.Empty
                                                : (string) employeeDbReader["GroupName"];
                            var calendarName = employeeDbReader["CalendarName"] is DBNull
                                                   ? string.Empty
                                                   : (string) employeeDbReader["CalendarName"];
                            // -1 marks an employee without a calendar; a year of 2016 stays 2016.
                            var calendarYear = employeeDbReader["CalendarYear"] is DBNull 
                                ? -1 : Int16.Parse(employeeDbReader["CalendarYear"].ToString());
                            // The photo is taken as the column's raw byte array, or null when
                            // absent.
                            var photo = employeeDbReader["Photo"] is DBNull
                                            ? null
                                            : (byte[]) employeeDbReader["Photo"];
                            // Dates are formatted and parsed back using the current culture. A
                            // null employment or dismissal date becomes DateTime.MinValue.
                            var employmentDate = employeeDbReader["EmploymentDate"] is DBNull
                                                     ? DateTime.MinValue
                                                     : DateTime.Parse(employeeDbReader["EmploymentDate"].ToString());
                            var releaseDate = employeeDbReader["DismissedDate"] is DBNull
                                                  ? DateTime.MinValue
                                                  : DateTime.Parse(employeeDbReader["DismissedDate"].ToString());
                            // These four are typed as object, holding either string.Empty or the
                            // raw column value; string.Format turns each into text.
                            var comment1 = employeeDbReader["Custom1"] is DBNull
                                               ? string.Empty
                                               : employeeDbReader["Custom1"];
                            var comment2 = employeeDbReader["Custom2"] is DBNull
                                               ? string.Empty
                                               : employeeDbReader["Custom2"];
                            var comment3 = employeeDbReader["Custom3"] is DBNull
                                               ? string.Empty
                                               : employeeDbReader["Custom3"];
                            var comment4 = employeeDbReader["Custom4"] is DBNull
                                               ? string.Empty
                                               : employeeDbReader["Custom4"];

                            // Joins the four fields with Environment.NewLine and keeps the empty
                            // ones. For example, "a", empty, "b", empty gives "a", newline,
                            // newline, "b", newline.
                            string description = 
                                string.Format("{0}{4}{1}{4}{2}{4}{3}",
                                comment1, comment2, comment3, comment4, Environment.NewLine);

                            var employeeDataItem = new EmployeeData
                            {
                                RcpID = rcpId,
                                GroupName = groupName,
                                CalendarName = calendarName,
                                CalendarYear = calendarYear,
                                FirstName = firstname,
                                LastName = lastname,
                                EmploymentDate = employmentDate,
                                ReleaseDate = releaseDate,
                                Photo = photo,
                                Description = description
                            };

                            employeeDataList.Add(employeeDataItem);

                        }
                    }
                }
                finally
                {
                    this.TryCloseConnection();
                }
            }
            // Returned after the finally block has closed the connection.
            return employeeDataList;
        }
        #endregion

    }
}
