/*
 * Reads every row of EventTypes into EventTypeData items and derives two flags from the
 * PredefinedCode text. Codes "CE0" to "CE9" set NonStandardInput and "CEX" sets NonStandardOutput.
 * Any other code, including a null one read as an empty string, sets neither. The connection is
 * opened before the query and closed in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.Infrastructure.Data.Import;
using Dratara.Rcp.Domain.ImportAndExport;

namespace Dratara.Rcp.Infrastructure.Data.Import.RcpMaster2
{
    public class EventTypeImporter : ABCAccessDbImporter, IEventTypeImporter
    {
        public override OleDbConnection DbConnection { get; set; }

        public IList<EventTypeData> GetEventTypes()
        {
            var eventTypesList = new List<EventTypeData>();
            const string getEventTypesCommand = "SELECT EventCode, Name, Predefined, PredefinedCode FROM EventTypes";
            using (var command = new OleDbCommand(getEventTypesCommand))
            {
                try
                {
                    command.Connection = DbConnection;
                    this.TryOpenConnection();
                    using (var eventTypeReader = command.ExecuteReader())
                    {
                        while (eventTypeReader != null && eventTypeReader.Read())
                        {
                            // EventCode must fit a short. Predefined must read as "True" or
                            // "False" through ToString, so a null makes bool.Parse throw
                            // FormatException.
                            var eventCode = Int16.Parse(eventTypeReader["EventCode"].ToString());
                            var eventName = eventTypeReader["Name"].ToString();
                            var predefined = bool.Parse(eventTypeReader["Predefined"].ToString());
                            var predefinedCode = eventTypeReader["PredefinedCode"].ToString();

                            // string.Equals compares ordinally and case-sensitively, so "ce3" or "
                            // CE3" sets neither flag.
                            var eventTypeDataItem =
                                new EventTypeData
                                {
                                    Name = eventName,
                                    NumericCode = eventCode,
                                    Predefined = predefined,
                                    NonStandardInput =
                                        predefinedCode.Equals("CE0") || predefinedCode.Equals("CE1") ||
                                        predefinedCode.Equals("CE2") || predefinedCode.Equals("CE3") ||
                                        predefinedCode.Equals("CE4") || predefinedCode.Equals("CE5") ||
                                        predefinedCode.Equals("CE6") || predefinedCode.Equals("CE7") ||
                                        predefinedCode.Equals("CE8") || predefinedCode.Equals("CE9"),
                                    NonStandardOutput = predefinedCode.Equals("CEX")
                                };

                            eventTypesList.Add(eventTypeDataItem);
                        }

                        return eventTypesList;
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
