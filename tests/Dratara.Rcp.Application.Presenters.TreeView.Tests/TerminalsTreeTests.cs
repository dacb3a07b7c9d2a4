/*
 * Checks the terminals branch of the configuration tree against LanTerminal objects listening on
 * loopback addresses: listing terminals, sending configuration to one or every terminal, reading
 * events from one or every terminal into the event log, and reporting a terminal that does not
 * answer. SetUp only creates the server from TestData.xml; each test adds its terminals with
 * AddTerminal and then calls Show, so the form is built with those terminals already held by the
 * server. TearDown disposes the form and stops every terminal that was started.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Dratara.Application.Services.Core;
using Dratara.Application.Views.TreeView.Core;
using Dratara.Rcp.Application.Views.TreeView;
using Dratara.Rcp.Domain.Entities;
using LanTerminalStandIn;
using NUnit.Framework;
using RACSControllersSDK;
using Stubs.ServerProxy;
using Stopwatch = System.Diagnostics.Stopwatch;

namespace Dratara.Rcp.Application.Presenters.TreeView.Tests
{
    /// <summary>
    /// The terminals branch of the configuration tree as the main window joins it, over the
    /// stand-in server seeded from TestData.xml and stand-in terminals on 127.0.0.x started here.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class TerminalsTreeTests
    {
        /// <summary>
        /// The server's record and the LanTerminal are given the same password, so they agree.
        /// </summary>
        private const string Password = "terminal-password";
        /// <summary>
        /// Only started terminals are kept here, since only they need stopping in TearDown.
        /// </summary>
        private readonly List<LanTerminal> _terminals = new List<LanTerminal>();
        private Form1 _form;
        private ServerProxy _server;
        private AnsweringViewLoader _viewLoader;

        private ConfigurationTreeView Tree
        {
            get { return _form.ConfigurationTree; }
        }

        private TreeNode TerminalsNode
        {
            get { return Tree.FindNode(x => x.ViewType == typeof(IRootTerminalsTreeNodeView)); }
        }

        [SetUp]
        public void CreateServer()
        {
            _server = new ServerProxy(Path.Combine(TestContext.CurrentContext.TestDirectory, "TestData.xml"));
        }

        [TearDown]
        public void Close()
        {
            if (_form != null)
            {
                _form.Dispose();
            }
            _terminals.ForEach(x => x.Stop());
        }

        /// <summary>A terminal the server holds; it is started (listening) unless told otherwise.</summary>
        private LanTerminal AddTerminal(int id, string address, bool started, params string[] events)
        {
            // Port 0 lets the system choose a free port on that address; the listener is stopped
            // at once so LanTerminal can listen on the same port.
            var listener = new TcpListener(IPAddress.Parse(address), 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The id and the name "RcpPoint " plus the id are what the tree captions and the error
            // texts show.
            _server.Terminals.Add(new Terminal { ID = id, Name = "RcpPoint " + id, IPAddress = address, IpPort = port, Password = Password });
            var terminal = new LanTerminal(IPAddress.Parse(address), port, Password, events, id);
            // A terminal left unstarted is still held by the server but nothing listens at its
            // port, which gives the no-answer case.
            if (started)
            {
                terminal.Start();
                _terminals.Add(terminal);
            }
            return terminal;
        }

        private void Show()
        {
            _form = new Form1(_server);
            _viewLoader = new AnsweringViewLoader();
            _form.Services.Register<IViewLoader>(_viewLoader);
            _form.Show();
            TerminalsNode.Expand();
        }

        private void Click(TreeNode node, string command)
        {
            Tree.BuildContextMenu(node).Items[command].PerformClick();
        }

        private TreeNode TerminalNode(int id)
        {
            return Tree.FindNode(x => x.ViewType == typeof(ITerminalTreeNodeView) && Equals(x.Id, id));
        }

        private static string[] Users(LanTerminal terminal)
        {
            // Users keeps the configuration keys starting with USER in sorted order, one key per
            // employee sent.
            return terminal.Configuration.Keys.Where(x => x.StartsWith("USER")).OrderBy(x => x).ToArray();
        }

        private string[] NewEventLogEntries()
        {
            // Entries with ID above 5 are the ones the test created; each is written as id, date
            // and description so a whole entry compares as one string.
            return _server.EventLogEntries.Where(x => x.ID > 5).OrderBy(x => x.ID)
                .Select(x => string.Format("{0} {1:yyyy-MM-dd HH:mm:ss} {2}", x.ID, x.Date, x.Description)).ToArray();
        }

        [Test]
        public void TerminalsNodeListsTheServersTerminals()
        {
            // Added as 2 then 1, while the node lists RcpPoint 1 first, so the tree lists
            // terminals in id order.
            AddTerminal(2, "127.0.0.21", false);
            AddTerminal(1, "127.0.0.22", false);

            Show();

            Assert.That(TerminalsNode.Text, Is.EqualTo("Terminale"));
            Assert.That(TerminalsNode.Nodes.Cast<TreeNode>().Select(x => x.Text), Is.EqualTo(new[] { "RcpPoint 1", "RcpPoint 2" }));
        }

        [Test]
        public void ConfigurationSentToATerminalHasTheOperatorsEmployeesAsUsers()
        {
            var terminal = AddTerminal(1, "127.0.0.23", true);
            Show();

            Click(TerminalNode(1), "OnSendConfigurationToTerminalCommand");

            Assert.That(_viewLoader.Errors, Is.Empty);
            // ReaderID is the terminal's id, and six USER keys match the six employees, 1001 to
            // 1006.
            Assert.That(terminal.Configuration["ReaderID"], Is.EqualTo("1"));
            Assert.That(Users(terminal), Is.EqualTo(new[] { "USER1001", "USER1002", "USER1003", "USER1004", "USER1005", "USER1006" }));
        }

        [Test]
        public void EventsReadFromATerminalReachTheEventLog()
        {
            // Going by the expected entries, T "05-03-28 09:07:02" becomes 5 March 2028 at
            // 09:07:02, and the C, D and A fields appear as user, event number and RCP code.
            var terminal = AddTerminal(1, "127.0.0.24", true,
                                       "TYPE=1;ID=41;T=05-03-28 09:07:02;R=K01;C=1001;D=1;A=3",
                                       "TYPE=1;ID=42;T=05-03-28 17:30:45;R=T01;C=1002;D=2;A=4");
            Show();
            var eventLogNode = Tree.FindNode(x => x.ViewType == typeof(IRootEventLogsTreeNodeView));
            eventLogNode.Expand();

            Click(TerminalNode(1), "OnReadEventsFromTerminalCommand");

            Assert.That(NewEventLogEntries(), Is.EqualTo(new[]
            {
                "6 2028-03-05 09:07:02 Terminal RcpPoint 1: zdarzenie 1, użytkownik 1001, kod RCP 3",
                "7 2028-03-05 17:30:45 Terminal RcpPoint 1: zdarzenie 2, użytkownik 1002, kod RCP 4"
            }));
            // No pending events are left, so the read also emptied the terminal's queue.
            Assert.That(terminal.PendingEvents, Is.EqualTo(0));
            var clock = Stopwatch.StartNew();
            // The event-log tree refreshes by itself, so the message loop is pumped for up to 5
            // seconds until the 2028 year node appears.
            while (eventLogNode.Nodes.Count < 3 && clock.Elapsed < TimeSpan.FromSeconds(5))
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.That(eventLogNode.Nodes.Cast<TreeNode>().Select(x => x.Text), Is.EqualTo(new[] { "2026", "2027", "2028" }));
            Assert.That(_form.EventLogStatus.Text, Does.Contain("Nowe zdarzenia: 2").And.Contain("użytkownik 1002"));
        }

        [Test]
        public void ConfigurationIsSentToEveryTerminalAndATerminalThatDoesNotAnswerIsReported()
        {
            var first = AddTerminal(1, "127.0.0.25", true);
            AddTerminal(2, "127.0.0.26", false);
            var third = AddTerminal(3, "127.0.0.27", true);
            Show();

            Click(TerminalsNode, "OnSendConfigurationToAllTeminalasCommand");

            Assert.That(Users(first), Has.Length.EqualTo(6));
            Assert.That(third.Configuration["ReaderID"], Is.EqualTo("3"));
            Assert.That(Users(third), Has.Length.EqualTo(6));
            // Terminal 2 was not started, so it alone is reported, in one error with NoResponse;
            // terminals 1 and 3 still get their configuration, so one failure does not stop the
            // rest.
            Assert.That(_viewLoader.Errors.Single(), Does.Contain("RcpPoint 2").And.Contain("NoResponse").And.Not.Contain("RcpPoint 1"));
        }

        [Test]
        public void EventsAreReadFromEveryTerminal()
        {
            AddTerminal(1, "127.0.0.28", true, "TYPE=1;ID=41;T=05-03-28 09:07:02;R=K01;C=1001;D=1;A=3");
            AddTerminal(2, "127.0.0.29", true, "TYPE=1;ID=7;T=06-03-28 07:55:10;R=K01;C=1004;D=1;A=3");
            Show();

            Click(TerminalsNode, "OnReadEventsFromAllTerminalsCommand");

            // Entries from both terminals get new ids 6 and 7 in terminal order, each with its own
            // terminal's name and the date read from its event.
            Assert.That(NewEventLogEntries(), Is.EqualTo(new[]
            {
                "6 2028-03-05 09:07:02 Terminal RcpPoint 1: zdarzenie 1, użytkownik 1001, kod RCP 3",
                "7 2028-03-06 07:55:10 Terminal RcpPoint 2: zdarzenie 1, użytkownik 1004, kod RCP 3"
            }));
        }
    }
}
