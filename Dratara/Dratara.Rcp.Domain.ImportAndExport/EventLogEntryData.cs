using System;

namespace Dratara.Rcp.Domain.ImportAndExport
{
    /// <summary>
    /// One registration from a terminal as read from an import source.
    /// </summary>
    public class EventLogEntryData
    {
        public DateTime EventDate { get; set; }

        public int EventTypeCode { get; set; }

        public string EmployeeRcpId { get; set; }

        public string TerminalName { get; set; }

        public string TerminalTaid { get; set; }

        public bool IsDeleted { get; set; }

        public bool IsEdited { get; set; }
    }
}
