/*
 * Keeps a list of automatic-import observers and calls each of them with a status code, message
 * and timestamp. One lock guards registration, removal and notification, so Update runs while the
 * lock is held. A registration from another thread waits until notification ends. The snapshot
 * array lets an observer unregister itself during its own Update.
 */
namespace Dratara.Rcp.Application.Services.Synchronization
{
    using System;
    using System.Collections.Generic;

    public class AutomaticImportOfRcpEventSubject
    {
        private readonly object _locker = new object();
        private readonly List<IAutomaticImportOfRcpEventsObserver> _observers = new List<IAutomaticImportOfRcpEventsObserver>();

        public void Notify(int lastAutoImportOfRcpEvent, string lastSynchronizationMessage, DateTime lastSynchronizationTimestamp)
        {
            lock (_locker)
            {
                IAutomaticImportOfRcpEventsObserver[] observers = _observers.ToArray();
                for (int i = 0; i < observers.Length; i++)
                {
                    IAutomaticImportOfRcpEventsObserver observer = observers[i];
                    observer.Update(lastAutoImportOfRcpEvent, lastSynchronizationMessage, lastSynchronizationTimestamp);
                }
            }
        }

        public void RegisterObserver(IAutomaticImportOfRcpEventsObserver observer)
        {
            lock (_locker)
            {
                // Duplicates are not checked, so an observer added twice is called twice per
                // Notify; each UnRegisterObserver call removes one copy.
                _observers.Add(observer);
            }
        }

        public void UnRegisterObserver(IAutomaticImportOfRcpEventsObserver observer)
        {
            lock (_locker)
            {
                if (_observers.Remove(observer))
                    System.Threading.Monitor.Pulse(_locker);
            }
        }
    }
}
