/*
 * A dated, described event log entry; the log service orders and pages entries by ID.
 */
using System;

namespace Dratara.Rcp.Domain.Entities
{
    public class EventLogEntry
    {
        public int ID { get; set; }
        public DateTime Date { get; set; }
        public string Description { get; set; }
    }
}
