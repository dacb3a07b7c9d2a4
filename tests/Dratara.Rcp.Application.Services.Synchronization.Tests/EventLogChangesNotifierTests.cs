/*
 * Checks that the event log notifier, once initialised with the server's event log entry service
 * and started, passes entries added to the server on to a registered observer, and passes none
 * once it has been stopped. The test waits up to five seconds for the first entry, stops the
 * notifier, lets the polling loop wind down, adds a second entry and waits again. It then asserts
 * that only the first ID arrived. The notifier is a shared Instance, so the observer is
 * unregistered in finally, even after a failed assertion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Dratara.Rcp.Application.Services.Data;
using Dratara.Rcp.Domain.Entities;
using NUnit.Framework;
using Stubs.ServerProxy;

namespace Dratara.Rcp.Application.Services.Synchronization.Tests
{
    /// <summary>
    /// The event log notifier started as the main window starts it, over the stand-in server
    /// seeded from TestData.xml.
    /// </summary>
    [TestFixture]
    public class EventLogChangesNotifierTests
    {
        /// <summary>Keeps the IDs of the entries it is told of.</summary>
        private class RecordingObserver : IEventLogObserver
        {
            /// <summary>
            /// Update writes to this list on the notifier's thread while the test thread reads it,
            /// so both go through the lock on the list.
            /// </summary>
            public readonly List<int> Ids = new List<int>();

            public void Update(IList<EventLogEntry> newEntries)
            {
                lock (Ids)
                {
                    Ids.AddRange(newEntries.Select(x => x.ID));
                }
            }

            public int[] Received
            {
                // Hands back a copy taken under the lock, so the waiting loop can check Length
                // without racing an AddRange.
                get { lock (Ids) { return Ids.ToArray(); } }
            }
        }

        [Test]
        public void EntryAddedToTheServerReachesTheObserverAfterStartAndNotAfterStop()
        {
            var server = new ServerProxy(Path.Combine(TestContext.CurrentContext.TestDirectory, "TestData.xml"));
            var observer = new RecordingObserver();
            EventLogChangesNotifier.Init(server.GetService<IEventLogEntryProxyService>());
            EventLogChangesNotifier.Instance.RegistryObserver(observer);
            try
            {
                EventLogChangesNotifier.Instance.Start();
                // Added only after Start, so ID 3 can reach the observer only through the running
                // notifier.
                server.EventLogEntries.Add(new EventLogEntry { ID = 3, Date = new DateTime(2026, 3, 2, 8, 0, 0), Description = "Po starcie" });
                var deadline = DateTime.Now.AddSeconds(5);
                // Leaves as soon as anything has arrived, or after five seconds, so a slow machine
                // fails the assertion rather than hanging.
                while (observer.Received.Length == 0 && DateTime.Now < deadline)
                {
                    Thread.Sleep(50);
                }
                EventLogChangesNotifier.Instance.Stop();
                // The polling loop ends after its current pause of a second.
                Thread.Sleep(1500);
                // Added once the loop should have ended; if it were still polling, the final
                // assertion would see { 3, 4 } and fail.
                server.EventLogEntries.Add(new EventLogEntry { ID = 4, Date = new DateTime(2026, 3, 2, 9, 0, 0), Description = "Po zatrzymaniu" });
                Thread.Sleep(2500);

                Assert.That(observer.Received, Is.EqualTo(new[] { 3 }));
            }
            finally
            {
                EventLogChangesNotifier.Instance.UnRegisterObserver(observer);
            }
        }
    }
}
