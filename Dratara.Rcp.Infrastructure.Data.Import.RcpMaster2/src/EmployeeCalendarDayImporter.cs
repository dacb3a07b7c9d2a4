/*
 * Reads each employee's calendar day rows, joined with the employee, the calendar and the day
 * definition, into EmployeeCalendarDayData items. Each row's month and day are combined with the
 * calendar's year into CorrectionDate. The day definition's begin and end hours are parsed, and
 * both null and pre-1970 values become DateTime.MinValue. The connection is opened before the
 * query and closed in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.Infrastructure.Data.Import;
using Dratara.Rcp.Domain.ImportAndExport;

namespace Dratara.Rcp.Infrastructure.Data.Import.RcpMaster2
{
    public class EmployeeCalendarDayImporter : ABCAccessDbImporter, IEmployeeCalendarDayImporter
    {
        public override OleDbConnection DbConnection { get; set; }

        public IList<EmployeeCalendarDayData> GetEmployeeCalendarDayData()
        {
            var employeeCalendarDayDataList = new List<EmployeeCalendarDayData>();
            // The calendar join requires the day row's CalendarID to equal the employee's own
            // CalendarID, so rows stored under any other calendar are left out.
            const string getEmployeeCalendarDayDataCommand = "SELECT EmployeeCalendarDays.Month As theMonth, EmployeeCalendarDays.Day As theDay, DayDefinitions.Name As DayDefName, " +
                                                             "DayDefinitionBeginHour, DayDefinitionEndHour, Employees.EmployeeTAID AS RCPID, " +
                                                             " Calendars.Year as theYear " +
                                                             "FROM DayDefinitions INNER JOIN (Calendars INNER JOIN (Employees INNER JOIN EmployeeCalendarDays ON Employees.EmployeeID = EmployeeCalendarDays.EmployeeID) " +
                                                             "ON (Calendars.CalendarID = Employees.CalendarID) AND (Calendars.CalendarID = EmployeeCalendarDays.CalendarID)) " +
                                                             "ON DayDefinitions.DayDefinitionID = EmployeeCalendarDays.DayDefinitionID";
            
            using (var command = new OleDbCommand(getEmployeeCalendarDayDataCommand))
            {
                try
                {
                    command.Connection = DbConnection;
                    this.TryOpenConnection();
                    using (var employeeCommonDataReader = command.ExecuteReader())
                    {
                        while (employeeCommonDataReader != null && employeeCommonDataReader.Read())
                        {
                            // Day, month and year must not be null. A DBNull gives an empty
                            // string, and Int16.Parse throws FormatException on it.
                            var day = Int16.Parse(employeeCommonDataReader["theDay"].ToString());
                            var month = Int16.Parse(employeeCommonDataReader["theMonth"].ToString());
                            var year = Int16.Parse(employeeCommonDataReader["theYear"].ToString());

                            var beginHour = employeeCommonDataReader["DayDefinitionBeginHour"] is DBNull
                                                ? DateTime.MinValue
                                                : DateTime.Parse(employeeCommonDataReader["DayDefinitionBeginHour"].ToString());

                            // Parsed hours earlier than 1 January 1970 are treated as absent. For
                            // example, 1899-12-30 08:00 becomes DateTime.MinValue, while
                            // 2015-03-02 08:00 is kept.
                            if (beginHour < new DateTime(1970, 1, 1, 0, 0, 0))
                            {
                                beginHour = DateTime.MinValue;
                            }

                            var endHour = employeeCommonDataReader["DayDefinitionEndHour"] is DBNull
                                              ? DateTime.MinValue
                                              : DateTime.Parse(employeeCommonDataReader["DayDefinitionEndHour"].ToString());

                            // Applies the same pre-1970 rule as for the begin hour.
                            if (endHour < new DateTime(1970, 1, 1, 0, 0, 0))
                            {
                                endHour = DateTime.MinValue;
                            }

                            // ToString gives string.Empty for a null name or id.
                            var dayDefName = employeeCommonDataReader["DayDefName"].ToString();
                            var rcpId = employeeCommonDataReader["RCPID"].ToString();
                            var tempEmployeeCalendarDataDataItem = new EmployeeCalendarDayData
                            {
                                RCPId =  rcpId,
                                CorrectionDate = new DateTime(year, month, day),
                                DayDefName = dayDefName,
                                DayDefBegin = beginHour,
                                DayDefEnd = endHour
                            };

                            employeeCalendarDayDataList.Add(tempEmployeeCalendarDataDataItem);

                        }
                    }

                    // The reader is disposed before the finally block closes the connection.
                    return employeeCalendarDayDataList;

                }
                finally
                {
                    this.TryCloseConnection();
                }
            }
        }


    }
}
