/*
 * Exercises the SDK's LAN jobs against in-process LanTerminal instances, each bound to its own
 * 127.0.0.x address on a free port so the tests' terminals stay apart. StartTerminal builds a
 * terminal from an optional events file. LanSubsystem opens a password-protected LAN channel and
 * makes that terminal active controller 1. Each test then reads events, sends configuration,
 * monitors online or checks failures. Results are judged both from what the SDK returns and from
 * the terminal's own state (PendingEvents, Configuration), and terminals are stopped in finally.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using LanTerminalStandIn;
using NUnit.Framework;
using RACSControllersSDK;

namespace RACSControllersSDK.Tests
{
    /// <summary>
    /// The LAN jobs against stand-in terminals on loopback, each on its own 127.0.0.x.
    /// </summary>
    [TestFixture]
    public class LanTerminalTests
    {
        /// <summary>
        /// Every terminal is created with this password, and LanSubsystem uses it by default, so
        /// only the wrong-password test differs.
        /// </summary>
        private const string Password = "terminal-password";

        internal static string DataFile(string name)
        {
            return Path.Combine(TestContext.CurrentContext.TestDirectory, "Data", name);
        }

        /// <summary>
        /// Binding to port 0 lets the OS choose an unused port, which is read back and released. It
        /// is only known free at that moment, not when the terminal binds it later.
        /// </summary>
        private static int FreePort(IPAddress address)
        {
            var listener = new TcpListener(address, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static LanTerminal StartTerminal(string address, out int port, string eventsFile = null)
        {
            port = FreePort(IPAddress.Parse(address));
            // Each line of the events file becomes one stored event; with no file the terminal
            // starts with none, as the configuration tests need.
            string[] events = eventsFile == null ? new string[0] : File.ReadAllLines(DataFile(eventsFile));
            var terminal = new LanTerminal(IPAddress.Parse(address), port, Password, events, 1);
            terminal.Start();
            return terminal;
        }

        /// <summary>A subsystem on an open LAN channel with the terminal at address:port as active controller 1.</summary>
        private static RACS4Subsystem LanSubsystem(string address, int port, string password = Password)
        {
            var subsystem = new RACS4Subsystem(new Container());
            subsystem.CommunicationChannel = new RACSChannel(RACSChannelType.LAN, address, port) { Passw = password };
            subsystem.OpenChannel();
            // The controller gets address 1 and the channel's endpoint, and SetActiveController(1)
            // selects it by that address.
            subsystem.AddController(new RACSController("RcpPoint 1", RACSControllerType.RTAT, 1, address, port));
            subsystem.SetActiveController(1);
            return subsystem;
        }

        [Test]
        public void ReadsEventsWithPictureAndWritesAFileThatParsesBack()
        {
            int port;
            LanTerminal terminal = StartTerminal("127.0.0.2", out port, "terminal-events.txt");
            try
            {
                RACS4Subsystem subsystem = LanSubsystem("127.0.0.2", port);
                // The subsystem id set here is the 4 that each expected event carries as its
                // second argument.
                subsystem.SubsystemID = 4;
                // file starts null and is passed by ref. After the read it holds the path of the
                // file the events were written to, which is parsed back below.
                string file = null;

                var events = subsystem.GetEventsFromActiveController(ref file);

                Assert.That(events.Select(e => e.ToString()), Is.EqualTo(new[]
                {
                    new RACSEvent(new DateTime(2021, 3, 5, 9, 7, 2), 4, RACSEventSource.INTERNAL_TERMINAL, 1, 12, 1, 3).ToString(),
                    new RACSEvent(new DateTime(2021, 3, 5, 17, 30, 45), 4, RACSEventSource.EXTERNAL_TERMINAL, 1, 12, 2, 4).ToString(),
                }));
                Assert.That(events[0].Picture, Is.Null);
                // The second data line's picture is the base64 text after ";P=". Its decoded bytes
                // must equal the second event's picture, while the first event has none.
                string picture = File.ReadAllLines(DataFile("terminal-events.txt"))[1].Split(new[] { ";P=" }, StringSplitOptions.None)[1];
                Assert.That(events[1].Picture.Picture, Is.EqualTo(Convert.FromBase64String(picture)));
                // PendingEvents at 0 shows that the read acknowledged every event the terminal
                // held.
                Assert.That(terminal.PendingEvents, Is.EqualTo(0), "every event read is acknowledged");

                // Parsing the written file with the same subsystem id must give the same event
                // text and the same picture file path as the live read.
                var fromFile = RACS4Subsystem.GetRACSEventsFromFilename(4, file);
                Assert.That(fromFile.Select(e => e.ToString()), Is.EqualTo(events.Select(e => e.ToString())));
                Assert.That(fromFile[1].Picture.PictureFile, Is.EqualTo(events[1].Picture.PictureFile));
            }
            finally
            {
                terminal.Stop();
            }
        }

        [Test]
        public void SendsConfigurationThatTheTerminalHolds()
        {
            int port;
            LanTerminal terminal = StartTerminal("127.0.0.3", out port);
            try
            {
                RACS4Subsystem subsystem = LanSubsystem("127.0.0.3", port);
                // The configuration is fetched first, so the user and type added next go into it
                // before the whole of it is sent.
                subsystem.GetConfigurationFromActiveController();
                subsystem.AddUserToActiveConfiguration(5, "00000012AB", "1234");
                subsystem.AddTaTypeToActiveConfiguration(2, "Wyjście");

                int result = subsystem.SendConfigurationToActiveController();

                Assert.That(result, Is.EqualTo((int)EGTPResults.Done));
                // Configuration is what the terminal stored, keyed by entry name. ReaderID "1"
                // matches the controller address, and USER5 starts with the card code and the
                // third argument, joined by semicolons.
                var held = terminal.Configuration;
                Assert.That(held["ReaderID"], Is.EqualTo("1"));
                Assert.That(held["DTNAME2"], Is.EqualTo("Wyjście"));
                Assert.That(held["USER5"], Does.StartWith("00000012AB;1234;"));
            }
            finally
            {
                terminal.Stop();
            }
        }

        [Test]
        public void OnlineMonitoringDeliversPushedEventAndReportsATerminalThatStopsAnswering()
        {
            int port;
            LanTerminal terminal = StartTerminal("127.0.0.4", out port);
            RACS4Subsystem subsystem = LanSubsystem("127.0.0.4", port);
            var received = new BlockingCollection<RACSEvent>();
            try
            {
                // Monitoring is enabled before DoOnlineMonitoring starts, and 6 is the subsystem
                // id that delivered events carry. The first event delivered, code 10, reports the
                // connection.
                subsystem.EnableOnlineMonitoring();
                subsystem.DoOnlineMonitoring(1, 6, "127.0.0.4", port, received.Add, "RcpPoint 1");
                RACSEvent evt;
                Assert.That(received.TryTake(out evt, 5000), "connected");
                Assert.That(evt.EventCode, Is.EqualTo(10), "communication restored");

                // The pushed line must come back as an event dated from its T field (06-03-21
                // 07:55:10 gives 2021-03-06 07:55:10), with subsystem 6 and user 14 from C.
                terminal.Push("TYPE=1;ID=77;T=06-03-21 07:55:10;R=K01;C=14;D=1;A=3");

                Assert.That(received.TryTake(out evt, 5000), "pushed event delivered");
                Assert.That(evt.ToString(), Is.EqualTo(new RACSEvent(new DateTime(2021, 3, 6, 7, 55, 10), 6, RACSEventSource.INTERNAL_TERMINAL, 1, 14, 1, 3).ToString()));
                // The acknowledgement reaches the terminal asynchronously, so this polls up to 50
                // times at 100 ms, about 5 seconds.
                for (int i = 0; i < 50 && terminal.PendingEvents > 0; i++)
                    System.Threading.Thread.Sleep(100);
                Assert.That(terminal.PendingEvents, Is.EqualTo(0), "the pushed event is acknowledged");

                // Stopping the terminal mid-monitoring must deliver a code 9 event from SYSTEM.
                // The single entry in the static EGTPProxy.RACSControllerCommStatuses must then be
                // marked as a communication failure.
                terminal.Stop();

                Assert.That(received.TryTake(out evt, 5000), "failure reported");
                Assert.That(evt.EventCode, Is.EqualTo(9), "communication failure");
                Assert.That(evt.EventPlace, Is.EqualTo(RACSEventSource.SYSTEM));
                Assert.That(EGTPProxy.RACSControllerCommStatuses.Single().CommunicationFailure, Is.True);
            }
            finally
            {
                // Monitoring is stopped and disabled whether or not an assertion failed, so later
                // tests do not inherit a running monitor.
                subsystem.StopOnlineMonitoring(1, 6, "127.0.0.4", port);
                subsystem.DisableOnlineMonitoring();
                terminal.Stop();
            }
        }

        [Test]
        public void StoppingOneTerminalKeepsMonitoringTheOtherAndItCanBeMonitoredAgain()
        {
            int firstPort, secondPort;
            LanTerminal first = StartTerminal("127.0.0.7", out firstPort);
            LanTerminal second = StartTerminal("127.0.0.8", out secondPort);
            RACS4Subsystem subsystem = LanSubsystem("127.0.0.7", firstPort);
            var received = new BlockingCollection<RACSEvent>();
            RACSEvent evt;
            try
            {
                subsystem.EnableOnlineMonitoring();
                // Both endpoints are monitored through one subsystem, with subsystem ids 6 and 7
                // telling their events apart.
                subsystem.DoOnlineMonitoring(1, 6, "127.0.0.7", firstPort, received.Add, "RcpPoint 1");
                subsystem.DoOnlineMonitoring(1, 7, "127.0.0.8", secondPort, received.Add, "RcpPoint 2");
                // With &&, the second TryTake runs only if the first succeeded, so both connection
                // events must arrive within 5 seconds each.
                Assert.That(received.TryTake(out evt, 5000) && received.TryTake(out evt, 5000), "both connected");
                System.Threading.Thread.Sleep(1000); // for the terminals to take StartOnlineMonitoring

                // Only the first terminal stops being monitored; the second terminal's pushed
                // event must still arrive with subsystem 7 and user 15.
                subsystem.StopOnlineMonitoring(1, 6, "127.0.0.7", firstPort);
                second.Push("TYPE=1;ID=78;T=06-03-21 08:00:00;R=K01;C=15;D=1;A=3");

                Assert.That(received.TryTake(out evt, 5000), "the other terminal's event delivered");
                Assert.That(evt.SubsystemID, Is.EqualTo(7));
                Assert.That(evt.UserID, Is.EqualTo(15));

                // Monitoring the stopped endpoint again must report a new code 10 with subsystem
                // 6, and after a pause its pushed event (user 16) must also come through.
                subsystem.DoOnlineMonitoring(1, 6, "127.0.0.7", firstPort, received.Add, "RcpPoint 1");
                Assert.That(received.TryTake(out evt, 5000), "the stopped terminal monitored again");
                Assert.That(evt.SubsystemID, Is.EqualTo(6));
                Assert.That(evt.EventCode, Is.EqualTo(10));
                System.Threading.Thread.Sleep(1000);
                first.Push("TYPE=1;ID=79;T=06-03-21 08:01:00;R=K01;C=16;D=1;A=3");
                Assert.That(received.TryTake(out evt, 5000), "its event delivered again");
                Assert.That(evt.UserID, Is.EqualTo(16));
            }
            finally
            {
                // Both endpoints are stopped here even if one already was, so nothing keeps
                // monitoring after the test.
                subsystem.StopOnlineMonitoring(1, 6, "127.0.0.7", firstPort);
                subsystem.StopOnlineMonitoring(1, 7, "127.0.0.8", secondPort);
                subsystem.DisableOnlineMonitoring();
                first.Stop();
                second.Stop();
            }
        }

        [Test]
        public void SendingToNoTerminalOrWithAWrongPasswordFails()
        {
            int port;
            LanTerminal terminal = StartTerminal("127.0.0.5", out port);
            try
            {
                // With a different password the send returns Failed, and the terminal's
                // configuration stays empty.
                RACS4Subsystem withWrongPassword = LanSubsystem("127.0.0.5", port, "another-password");
                Assert.That(withWrongPassword.SendConfigurationToActiveController(), Is.EqualTo((int)EGTPResults.Failed));
                Assert.That(terminal.Configuration, Is.Empty);

                // A freshly freed port on an address with no terminal gives NoResponse, which is
                // kept apart from the Failed of a wrong password.
                int nothingThere = FreePort(IPAddress.Parse("127.0.0.6"));
                RACS4Subsystem toNobody = LanSubsystem("127.0.0.6", nothingThere);
                Assert.That(toNobody.SendConfigurationToActiveController(), Is.EqualTo((int)EGTPResults.NoResponse));
            }
            finally
            {
                terminal.Stop();
            }
        }
    }
}
