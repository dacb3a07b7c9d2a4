/*
 * Reads all events into EventLogEntryData items together with the employee and control point each
 * refers to. Outer joins keep events whose employee, group, control point or event type is
 * missing. Those columns can therefore be null, and they are read through ToString or DBNull
 * checks. The connection is opened before the query and closed in a finally block after the reader
 * is disposed.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.Infrastructure.Data.Import;
using Dratara.Rcp.Domain.ImportAndExport;

namespace Dratara.Rcp.Infrastructure.Data.Import.RcpMaster2
{
    public class EventLogEntryImporter : ABCAccessDbImporter, IEventLogEntryImporter
    {
        public override OleDbConnection DbConnection { get; set; }

        public IList<EventLogEntryData> GetEventLog()
        {
            var eventLogList = new List<EventLogEntryData>();
            // ORDER BY Events.DateTime makes the returned list ascend by event time, since rows
            // are added in reader order.
            const string eventLogCommand =
                "SELECT Events.DateTime AS EvDate, Events.Edited, Employees.EmployeeTAID as EmplRCPID, Employees.FirstName, Employees.LastName, EmployeeGroups.Name AS EmployeeGroupsName, " +
                "ControlPoints.Name AS ControlPointsName, ControlPoints.ControlPointTAID AS ControlPointTAID, EventTypes.Name AS EventTypesName, Events.EventID, Employees.EmployeeID, " +
                "Events.Deleted As Deleted, Employees.EmployeeGroupID, Events.EventId, Events.ControlPointID AS ControlPointId, EventTypes.EventTypeID As EvTypeID, EventTypes.EventCode AS EventCode, EventTypes.Predefined As Predefined, EventTypes.PredefinedCode As Predef " +
                "FROM EventTypes RIGHT JOIN (EmployeeGroups RIGHT JOIN ((Events LEFT JOIN ControlPoints ON Events.ControlPointID = ControlPoints.ControlPointID) " +
                "LEFT JOIN Employees ON Events.EmployeeID = Employees.EmployeeID) ON EmployeeGroups.EmployeeGroupID = Employees.EmployeeGroupID) ON EventTypes.EventTypeID = Events.EventTypeID " +
                "ORDER BY Events.DateTime";
            using (var command = new OleDbCommand(eventLogCommand))
            {
                try
                {
                    command.Connection = DbConnection;
                    this.TryOpenConnection();
                    using (var eventLogReader = command.ExecuteReader())
                    {
                        while (eventLogReader != null && eventLogReader.Read())
                        {
                            // EvDate must be present. A null gives an empty string, and
                            // DateTime.Parse throws FormatException on it.
                            var eventDate = DateTime.Parse(eventLogReader["EvDate"].ToString());
                            // A null Deleted counts as deleted, while a null Edited counts as not
                            // edited. For example, both null give IsDeleted true and IsEdited
                            // false.
                            var deleted = eventLogReader["Deleted"] is DBNull || bool.Parse(eventLogReader["Deleted"].ToString());
                            var edited = !(eventLogReader["Edited"] is DBNull) && bool.Parse(eventLogReader["Edited"].ToString());
                            // ToString gives string.Empty when the left-joined employee or control
                            // point is missing.
                            var employeeRcpId = eventLogReader["EmplRCPID"].ToString();
                            var terminalName = eventLogReader["ControlPointsName"].ToString();
                            var terminalRcpId = eventLogReader["ControlPointTAID"].ToString();
                            // An event with no matching event type has a null EventCode and gets
                            // code -1.
                            var eventCode = eventLogReader["EventCode"] is DBNull ? -1 : Int16.Parse(eventLogReader["EventCode"].ToString());

                            var eventLogDataItem = new EventLogEntryData
                                                       {
                                                           EventDate = eventDate,
                                                           EventTypeCode = eventCode,
                                                           EmployeeRcpId = employeeRcpId,
                                                           TerminalName = terminalName,
                                                           TerminalTaid = terminalRcpId,
                                                           IsDeleted = deleted,
                                                           IsEdited = edited
                                                       };

                            eventLogList.Add(eventLogDataItem);
                        }

                        // Returning inside the using and the try disposes the reader before the
                        // connection is closed.
                        return eventLogList;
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
