using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Dratara.Rcp.Domain.Entities;
using NUnit.Framework;
using Stubs.ServerProxy;

namespace Dratara.Rcp.Application.Services.Synchronization.Tests
{
    /// <summary>
    /// The automatic import notifier, given the server as the main window gives it, over the
    /// stand-in server seeded from TestData.xml. Its 20 s timer is not waited for: each check
    /// calls what the timer's tick calls.
    /// </summary>
    [TestFixture]
    public class AutomaticImportOfRcpEventNotifierTests
    {
        /// <summary>Keeps the statuses it is told of.</summary>
        private class RecordingObserver : IAutomaticImportOfRcpEventsObserver
        {
            public readonly List<int> Statuses = new List<int>();

            public void Update(int lastSynchronizationStatus, string lastSynchronizationMessage, DateTime lastSynchronizationTimestamp)
            {
                Statuses.Add(lastSynchronizationStatus);
            }
        }

        private readonly RecordingObserver _observer = new RecordingObserver();

        private int[] Tick()
        {
            _observer.Statuses.Clear();
            typeof(AutomaticImportOfRcpEventNotifier).GetMethod("TimerTick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(AutomaticImportOfRcpEventNotifier.Instance, new object[] { null, EventArgs.Empty });
            return _observer.Statuses.ToArray();
        }

        private static void Set(ServerProxy server, string name, string value)
        {
            server.ApplicationSettings.RemoveAll(x => x.Name == name);
            if (value != null)
            {
                server.ApplicationSettings.Add(new ApplicationSetting { Name = name, Value = value });
            }
        }

        /// <summary>
        /// Under the Polish culture of the program's users: the loop setting is stored as "0.5".
        /// </summary>
        [Test, SetCulture("pl-PL")]
        public void StatusFollowsTheAutomaticImportSettings()
        {
            var server = new ServerProxy(Path.Combine(TestContext.CurrentContext.TestDirectory, "TestData.xml"));
            AutomaticImportOfRcpEventNotifier.Init(server);
            AutomaticImportOfRcpEventNotifier.Instance.RegisterObserver(_observer);
            try
            {
                // Both on: events import is working and due at once, employees import is on.
                Assert.That(Tick(), Is.EqualTo(new[] { 10, 7, 11 }));
                // Within the 30 minutes of the loop the events import is not due again.
                Assert.That(Tick(), Is.EqualTo(new[] { 10, 11 }));

                Set(server, "ImportRcpEventsAutomatic", "False");
                Set(server, "ImportEmployeesFromServiceManagerAutomatic", "False");
                Assert.That(Tick(), Is.EqualTo(new[] { 9 }), "off");

                Set(server, "ImportRcpEventsAutomatic", null);
                Set(server, "ImportEmployeesFromServiceManagerAutomatic", null);
                Assert.That(Tick(), Is.EqualTo(new[] { 9 }), "missing");

                Set(server, "ImportRcpEventsAutomatic", "True");
                Set(server, "AutomatiomImportRcpEventsLoop", "co pół godziny");
                Assert.That(Tick(), Is.EqualTo(new[] { 10, 1 }), "loop not a number");
            }
            finally
            {
                AutomaticImportOfRcpEventNotifier.Instance.UnRegisterObserver(_observer);
            }
        }
    }
}
