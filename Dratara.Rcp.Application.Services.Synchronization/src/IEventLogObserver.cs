/*
 * Receives each batch of new event log entries from EventLogChangesSubject.
 */
namespace Dratara.Rcp.Application.Services.Synchronization
{
    using System.Collections.Generic;
    using Dratara.Rcp.Domain.Entities;

    public interface IEventLogObserver
    {
        void Update(IList<EventLogEntry> newEntries);
    }
}
