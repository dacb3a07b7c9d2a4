using System.Collections.Generic;
using System.IO;
using System.Text;
using Dratara.Infrastructure.Data.Import;
using Dratara.Rcp.Domain.ImportAndExport;
using RACSControllersSDK;

namespace Dratara.Rcp.Infrastructure.Data.Import.PRMaster
{
    /// <summary>
    /// Reads the events text file (the one whose text starts with "RCP Master"). Blank lines and
    /// lines holding "Subsystem=" (header lines) are skipped; every other line is one event as
    /// RACSEvent parses it, e.g. "T=15-03-12 08:30:05; R=K01; U=12; E=1; A=16". A line that does
    /// not parse throws and ends the read.
    /// </summary>
    public class PRMaster4EventLogImporter : IEventLogEntryImporter
    {
        public string FilePath { get; set; }

        /// <summary>
        /// As for the events XML export, the employee and the terminal are given by their numbers
        /// on the controller; the event type is the event's T&amp;A code.
        /// </summary>
        public IList<EventLogEntryData> GetEventLog()
        {
            var eventLog = new List<EventLogEntryData>();
            foreach (var line in File.ReadAllLines(FilePath, Encoding.Default))
            {
                if (string.IsNullOrWhiteSpace(line) || line.Contains("Subsystem="))
                    continue;

                var racsEvent = new RACSEvent(line);
                eventLog.Add(new EventLogEntryData
                {
                    EventDate = racsEvent.EventDate,
                    EventTypeCode = racsEvent.TACode,
                    EmployeeRcpId = racsEvent.UserID.ToString(),
                    TerminalTaid = racsEvent.ControllerID.ToString(),
                    IsDeleted = false,
                    IsEdited = false
                });
            }
            return eventLog;
        }
    }
}
