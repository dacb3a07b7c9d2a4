/*
 * Holds the event log observers and passes each batch of new entries to them. Registration ignores
 * an observer already in the list, and Notify walks a copy, so an observer may unregister during
 * Update. HasAnyObserver lets the notifier skip querying when no observer is registered.
 */
namespace Dratara.Rcp.Application.Services.Synchronization
{
    using System.Collections.Generic;
    using System.Linq;
    using Dratara.Rcp.Domain.Entities;

    public abstract class EventLogChangesSubject
    {
        private readonly List<IEventLogObserver> _observers = new List<IEventLogObserver>();

        public void Notify(IList<EventLogEntry> newEntries)
        {
            IEventLogObserver[] observers = _observers.ToArray();
            for (int i = 0; i < observers.Length; i++)
            {
                IEventLogObserver observer = observers[i];
                observer.Update(newEntries);
            }
        }

        public void RegistryObserver(IEventLogObserver observer)
        {
            if (!_observers.Contains(observer))
                _observers.Add(observer);
        }

        public void UnRegisterObserver(IEventLogObserver observer)
        {
            _observers.Remove(observer);
        }

        public bool HasAnyObserver()
        {
            return _observers.Any();
        }
    }
}
