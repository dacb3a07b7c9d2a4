/*
 * Checks the event-log branch of the configuration tree: year nodes, month nodes under a year, the
 * entries listed in the window a node opens, and that an entry added to the server later reaches
 * the tree and the status bar with no user action. Before each test the server is read from
 * TestData.xml, Form1 is shown over it and the event-log root is expanded. Nodes are picked by the
 * Id held in their TreeNodeData tag rather than by caption.
 */
using System;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Dratara.Application.Views.TreeView.Core;
using Dratara.Rcp.Application.Presenters.StandardView;
using Dratara.Rcp.Application.Views.TreeView;
using Dratara.Rcp.Domain.Entities;
using NUnit.Framework;
using RACSControllersSDK;
using Stubs.ServerProxy;

namespace Dratara.Rcp.Application.Presenters.TreeView.Tests
{
    /// <summary>
    /// The event log branch of the configuration tree as the main window joins it, over the
    /// stand-in server seeded from TestData.xml.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class EventLogTreeTests
    {
        private Form1 _form;
        private ServerProxy _server;

        private ConfigurationTreeView Tree
        {
            get { return _form.ConfigurationTree; }
        }

        private TreeNode EventLogNode
        {
            get { return Tree.FindNode(x => x.ViewType == typeof(IRootEventLogsTreeNodeView)); }
        }

        [SetUp]
        public void Start()
        {
            _server = new ServerProxy(Path.Combine(TestContext.CurrentContext.TestDirectory, "TestData.xml"));
            _form = new Form1(_server);
            _form.Show();
            EventLogNode.Expand();
        }

        [TearDown]
        public void Close()
        {
            _form.Dispose();
        }

        private static object[] Ids(TreeNode node)
        {
            // The Ids stay boxed, so the assertions compare them as an object array of ints.
            return node.Nodes.Cast<TreeNode>().Select(x => ((TreeNodeData)x.Tag).Id).ToArray();
        }

        private TreeNode Child(TreeNode node, int id)
        {
            // Single throws when no child, or more than one, has the id, failing the test at once.
            return node.Nodes.Cast<TreeNode>().Single(x => Equals(((TreeNodeData)x.Tag).Id, id));
        }

        /// <summary>The dates the event log window opened from the node lists.</summary>
        private string[] ListedDates(TreeNode node)
        {
            Tree.BuildContextMenu(node).Items["ShowDocumentView"].PerformClick();
            // The window is taken as the last form owned by the main window, so this relies on the
            // document view opening as an owned form added after any others.
            var window = _form.OwnedForms.Last();
            var grid = window.Controls.OfType<DataGridView>().Single();
            // The first cell holds the date as text in the form the assertions use, such as
            // "2026-12-31 16:45:00".
            return grid.Rows.Cast<DataGridViewRow>().Select(x => (string)x.Cells[0].Value).ToArray();
        }

        [Test]
        public void YearsAndMonthsWithEntriesAreListed()
        {
            var year2026 = Child(EventLogNode, 2026);
            year2026.Expand();

            Assert.That(Ids(EventLogNode), Is.EqualTo(new object[] { 2026, 2027 }));
            // Only months with entries get a node, here January, February and December of 2026.
            Assert.That(Ids(year2026), Is.EqualTo(new object[] { 1, 2, 12 }));
        }

        [Test]
        public void WindowOfAYearOrAMonthListsTheEntriesOfThatRange()
        {
            var year2026 = Child(EventLogNode, 2026);
            year2026.Expand();

            Assert.That(ListedDates(year2026),
                        Is.EqualTo(new[] { "2026-01-05 07:00:00", "2026-02-10 15:30:00", "2026-12-31 16:45:00" }));
            // The December node's window lists only the December entry of the three the year
            // lists.
            Assert.That(ListedDates(Child(year2026, 12)), Is.EqualTo(new[] { "2026-12-31 16:45:00" }));
        }

        [Test]
        public void NewEntryIsShownInTheTreeAndTheStatusBar()
        {
            Child(EventLogNode, 2026).Expand();

            // Added straight to the server's list with nothing told to the form, so the form has
            // to notice it by itself.
            _server.EventLogEntries.Add(new EventLogEntry { ID = 6, Date = new DateTime(2028, 5, 4, 10, 0, 0), Description = "Odczyt terminala" });

            var clock = Stopwatch.StartNew();
            // Pumps the message loop every 50 ms for up to 5 seconds until a third year node
            // appears; without DoEvents nothing queued for the UI thread could run during the
            // wait.
            while (Ids(EventLogNode).Length < 3 && clock.Elapsed < TimeSpan.FromSeconds(5))
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.That(Ids(EventLogNode), Is.EqualTo(new object[] { 2026, 2027, 2028 }));
            // The refresh must keep the expanded 2026 node expanded while it adds the 2028 node.
            Assert.That(Child(EventLogNode, 2026).IsExpanded);
            Assert.That(_form.EventLogStatus.Text, Does.Contain("Odczyt terminala"));
        }
    }
}
