/*
 * Delivers newly written event log entries to registered observers by polling the event log
 * service on a long-running background task. Init must supply the service before Start, which
 * records the newest entry ID and then starts the loop. Each pass queries only when an observer is
 * registered, advances the stored ID to the last entry returned, and notifies observers on the
 * task's thread. Stop cancels the token, and the loop exits at its next check.
 */
namespace Dratara.Rcp.Application.Services.Synchronization
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Dratara.Rcp.Application.Services.Data;
    using NLog;
    using System.Collections.Generic;
    using System.Linq;
    using Dratara.Rcp.Domain.Entities;

    public class EventLogChangesNotifier : EventLogChangesSubject
    {
        #region private static

        private static IEventLogEntryProxyService _eventLogsService;

        #endregion private static

        #region Public Static

        private static readonly EventLogChangesNotifier _instance;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion Public Static

        #region Private Fields

        private static CancellationTokenSource _cancellationSource;

        private static readonly AutoResetEvent _autoResetEvent = new AutoResetEvent(false);

        /// <summary>
        /// ID of the newest entry already seen; 0 when the log was empty at Start.
        /// </summary>
        private int _lastReceivedEntryId;

        #endregion Private Fields

        #region Static constructors

        static EventLogChangesNotifier()
        {
            _instance = new EventLogChangesNotifier();
        }

        #endregion Static constructors

        #region Public

        public static void Init(IEventLogEntryProxyService eventLogsService)
        {
            _eventLogsService = eventLogsService;
        }

        public void Stop()
        {
            StopSynchronizationTimer();
        }

        public void Start()
        {
            _lastReceivedEntryId = GetLastEntryId();
            StartSynchronizationTimer();
        }

        private int GetLastEntryId()
        {
            // Init must have run first; an empty log gives 0.
            EventLogEntry eventLogEntry = _eventLogsService.GetLastEntry();

            if (eventLogEntry == null)
                return 0;
            return eventLogEntry.ID;
        }

        /// <summary>
        /// odczytujemy odręcznie zaimplementowana instancje obserwatora
        /// </summary>
        public static EventLogChangesNotifier Instance
        {
            get { return _instance; }
        }

        #endregion Public

        #region Private constructors

        private EventLogChangesNotifier()
        {
        }

        #endregion Private constructors

        #region Private

        private void StartSynchronizationTimer()
        {
            _cancellationSource = new CancellationTokenSource();
            // LongRunning hints the scheduler to give the endless loop a dedicated thread rather
            // than holding a pool thread.
            Task.Factory.StartNew(() => GetEventLogs(_cancellationSource.Token), _cancellationSource.Token, TaskCreationOptions.LongRunning, TaskScheduler.Current);
        }


        private void StopSynchronizationTimer()
        {
            if (_cancellationSource != null)
            {
                _cancellationSource.Cancel();
                _cancellationSource.Dispose();
            }
        }

        private void GetEventLogs(CancellationToken cancellationToken)
        {
            // Cancellation is checked only here, so Stop takes effect after the current pass and
            // its one-second sleep.
            while (!cancellationToken.IsCancellationRequested)
            {
                CheckPendingChanges();
                // CheckPendingChanges always sets the event in its finally block, so this wait
                // returns at once; the one-second sleep is what paces the polling.
                _autoResetEvent.WaitOne();
                Thread.Sleep(1000);
            }
        }

        private void CheckPendingChanges()
        {
            try
            {
                // While no observer is registered the stored ID does not move, so entries written
                // meanwhile are fetched together once an observer registers.
                if (HasAnyObserver())
                {
                    IList<EventLogEntry> events = _eventLogsService.TakeEntriesStartingFromWithoutCheckingPermissions(_lastReceivedEntryId);

                    if (events != null)
                    {
                        // An empty list leaves the ID unchanged; the last item is taken as the
                        // newest, so the service's ordering decides where the next query starts.
                        if (events.Any())
                        {
                            _lastReceivedEntryId = events.Last().ID;
                        }

                        // Observers are called even with an empty list, about once per second
                        // while the service keeps returning one.
                        Notify(events);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the loop keeps polling on the next pass.
                Logger.Error(ex.Message);
            }
            finally
            {
                _autoResetEvent.Set();
            }
        }

        #endregion Private
    }
}
