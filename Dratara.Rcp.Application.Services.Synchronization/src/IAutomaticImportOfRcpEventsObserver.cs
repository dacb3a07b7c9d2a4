/*
 * Receives an automatic-import status code, message and time from
 * AutomaticImportOfRcpEventSubject.
 */
using System;

namespace Dratara.Rcp.Application.Services.Synchronization
{
    public interface IAutomaticImportOfRcpEventsObserver
    {
        void Update(int lastSynchronizationStatus, string lastSynchronizationMessage, DateTime lastSynchronizationTimestamp);
    }
}
