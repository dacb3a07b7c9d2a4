/*
 * Drives the calendars branch of the main window's configuration tree through its context-menu
 * commands and checks both the tree and the calendar service. Before each test a new server is
 * read from TestData.xml, a Form1 is shown over it and its second root node is expanded. Presenter
 * factories registered per test replace the add, day-edit and list windows with objects that run a
 * test lambda at once. Those lambdas change data through the same server's ICalendarProxyService
 * that the tree reads, so the assertions see how the tree reacts to the change.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Dratara.Application.Presenters.Core;
using Dratara.Application.Presenters.StandardView.Core;
using Dratara.Application.Services.Core;
using Dratara.Application.Views.TreeView.Core;
using Dratara.Rcp.Application.Presenters.StandardView;
using Dratara.Rcp.Application.Services.Data;
using Dratara.Rcp.Application.Views.TreeView;
using Dratara.Rcp.Domain.Entities;
using NUnit.Framework;
using RACSControllersSDK;
using Stubs.ServerProxy;

namespace Dratara.Rcp.Application.Presenters.TreeView.Tests
{
    /// <summary>
    /// The calendars branch of the configuration tree as the main window joins it, over the
    /// stand-in server seeded from TestData.xml; dialogs are answered by the tests.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class CalendarTreeTests
    {
        /// <summary>
        /// Both are replaced before every test by Start, and the form is disposed in Close, so no
        /// tree or server data carries from one test to the next.
        /// </summary>
        private Form1 _form;
        private ServerProxy _server;

        private ConfigurationTreeView Tree
        {
            get { return _form.ConfigurationTree; }
        }

        /// <summary>
        /// Resolved from the server on each access; tests use it to make the change a real dialog
        /// would make and to read back what was stored.
        /// </summary>
        private ICalendarProxyService Calendars
        {
            get { return _server.GetService<ICalendarProxyService>(); }
        }

        [SetUp]
        public void Start()
        {
            // Resolving against the test directory finds TestData.xml whatever the working
            // directory of the runner is.
            _server = new ServerProxy(Path.Combine(TestContext.CurrentContext.TestDirectory, "TestData.xml"));
            _form = new Form1(_server);
            // Registered before Show, so confirmations from the tree are answered yes by default
            // and errors are collected in a list.
            _form.Services.Register<IViewLoader>(new AnsweringViewLoader());
            _form.Show();
            // Nodes[1] is the calendars root, as the first test checks by its caption; expanding
            // it creates the year nodes that YearNode searches.
            Tree.Nodes[1].Expand();
        }

        [TearDown]
        public void Close()
        {
            _form.Dispose();
        }

        private TreeNode YearNode(short year)
        {
            // Equals compares the boxed short year with the node's Id, so a node matches only if
            // its Id is also boxed as a short; an Id of 2027 stored as an int would not match.
            var node = Tree.FindNode(x => x.ViewType == typeof(IRootYearCalendarsTreeNodeView) && Equals(x.Id, year));
            // Expanding loads the calendars under the year before Captions or an index reads its
            // children.
            node.Expand();
            return node;
        }

        private static string[] Captions(TreeNode node)
        {
            // Captions are taken in tree order, so the assertions check the order as well as the
            // content.
            return node.Nodes.Cast<TreeNode>().Select(x => x.Text).ToArray();
        }

        private void Click(TreeNode node, string command)
        {
            // Items[command] looks the item up by its Name and gives null for an unknown name,
            // which then fails at PerformClick.
            Tree.BuildContextMenu(node).Items[command].PerformClick();
        }

        private void Answer<T>(Func<AnsweringDialog, object, object> answer) where T : class
        {
            // Each request for T gets a new AnsweringCalendarDialog; the as cast gives null for an
            // interface that class does not implement.
            _form.PresenterManager.Register<T>(key => new AnsweringCalendarDialog(answer) as T);
        }

        [Test]
        public void YearNodesListTheirCalendars()
        {
            Assert.That(Tree.Nodes[1].Text, Is.EqualTo("Kalendarze"));
            Assert.That(Captions(Tree.Nodes[1]), Is.EqualTo(new[] { "2026", "2027" }));
            Assert.That(Captions(YearNode(2027)), Is.EqualTo(new[] { "Podstawowy" }));
            Assert.That(Captions(YearNode(2026)), Is.EqualTo(new[] { "Podstawowy", "Zmianowy" }));
        }

        [Test]
        public void CalendarAddedToYearIsListedUnderItThenItsDaysAreEdited()
        {
            // Filled in by the add answer and read by the day-edit answer, so it holds a real year
            // only if the add window runs before the day editor.
            short year = 0;
            Answer<ICalendarAddViewPresenter>((dialog, parameters) =>
            {
                year = ((CalendarAddViewParameters)parameters).Year;
                // AddedRowId hands the new calendar's id back, which the tree uses to list and
                // select it.
                dialog.AddedRowId = Calendars.Add(new Calendar { Name = "Nocny", Year = year });
                return AddViewDialogResult.Ok;
            });
            // The add command on a year is expected to open the day editor on the new calendar;
            // this answer gives that calendar 1 May of the chosen year as a holiday, which the
            // last assertion looks for.
            Answer<ICalendarDayEditViewPresenter>((dialog, parameters) =>
            {
                var calendar = Calendars.GetById(((EditViewParameters)parameters).Id);
                calendar.Days.Add(new CalendarDay { Date = new DateTime(year, 5, 1), DayType = CalendarDayType.Holiday });
                Calendars.Update(calendar);
                return EditViewDialogResult.Ok;
            });

            Click(YearNode(2027), "OnAddCommand");

            Assert.That(year, Is.EqualTo(2027));
            Assert.That(Tree.SelectedNode.Text, Is.EqualTo("Nocny"));
            Assert.That(Captions(YearNode(2027)), Is.EqualTo(new[] { "Podstawowy", "Nocny" }));
            // The node's Tag holds a TreeNodeData whose Entity is the calendar; its days are read
            // again from the service so the check sees what was stored.
            var added = (Calendar)((TreeNodeData)Tree.SelectedNode.Tag).Entity;
            Assert.That(Calendars.GetById(added.ID).Days.Single().Date, Is.EqualTo(new DateTime(2027, 5, 1)));
        }

        [Test]
        public void CalendarDateListIsEditedFromItsNode()
        {
            Answer<ICalendarDayEditViewPresenter>((dialog, parameters) =>
            {
                var calendar = Calendars.GetById(((EditViewParameters)parameters).Id);
                // Drops the first day of calendar 1, the first calendar under 2026; the assertion
                // then expects only 6 January 2026 to remain.
                calendar.Days.RemoveAt(0);
                Calendars.Update(calendar);
                return EditViewDialogResult.Ok;
            });

            Click(YearNode(2026).Nodes[0], "OnEditCalendarDateListCommand");

            Assert.That(Calendars.GetById(1).Days.Select(x => x.Date), Is.EqualTo(new[] { new DateTime(2026, 1, 6) }));
        }

        [Test]
        public void CopiedCalendarIsAddedBesideTheOriginal()
        {
            Answer<ICalendarAddViewPresenter>((dialog, parameters) =>
            {
                var p = (CalendarAddViewParameters)parameters;
                // Value throws if the window is opened without CopyOfCalendarId, so this answer
                // only works for the copy command.
                var original = Calendars.GetById(p.CopyOfCalendarId.Value);
                dialog.AddedRowId = Calendars.Add(new Calendar { Name = "Kopia", Year = p.Year, Days = original.Days });
                return AddViewDialogResult.Ok;
            });

            // Nodes[1] is the second calendar under 2026, so the copy must end up in 2026 with
            // that calendar's single day, 3 January 2026.
            Click(YearNode(2026).Nodes[1], "OnCopyCalendarCommand");

            Assert.That(Captions(YearNode(2026)), Is.EqualTo(new[] { "Podstawowy", "Zmianowy", "Kopia" }));
            Assert.That(Tree.SelectedNode.Text, Is.EqualTo("Kopia"));
            var copy = (Calendar)((TreeNodeData)Tree.SelectedNode.Tag).Entity;
            Assert.That(copy.Year, Is.EqualTo(2026));
            Assert.That(copy.Days.Single().Date, Is.EqualTo(new DateTime(2026, 1, 3)));
        }

        [Test]
        public void CalendarListOpensForAllCalendarsAndForAYear()
        {
            RecordingCalendarList all = null, ofYear = null;
            // The root node asks for its list with a null key and a year node with the year as
            // text, so the conditional assignment puts each presenter in its own variable.
            _form.PresenterManager.Register<ICalendarMasterDetailsViewPresenter>(
                key => key == null ? all = new RecordingCalendarList(key) : ofYear = new RecordingCalendarList(key));

            Click(Tree.Nodes[1], "ShowDocumentView");
            Click(YearNode(2027), "ShowDocumentView");

            Assert.That(all.Shown.Caption, Is.EqualTo("Kalendarze"));
            Assert.That(all.Shown.Id, Is.Null);
            Assert.That(ofYear.Key, Is.EqualTo("2027"));
            Assert.That(ofYear.Shown.Id, Is.EqualTo(2027));
            Assert.That(ofYear.Shown.Caption, Is.EqualTo("Kalendarz - 2027"));
        }
    }

    /// <summary>
    /// Adds the two calendar presenter interfaces to AnsweringDialog so that Answer's as cast
    /// succeeds for them; the behaviour is that of AnsweringDialog.
    /// </summary>
    public class AnsweringCalendarDialog : AnsweringDialog, ICalendarAddViewPresenter, ICalendarDayEditViewPresenter
    {
        public AnsweringCalendarDialog(Func<AnsweringDialog, object, object> answer) : base(answer)
        {
        }
    }

    /// <summary>
    /// Adds the calendar list interface so the factory's result can be registered for
    /// ICalendarMasterDetailsViewPresenter; it records what it is shown with as RecordingList does.
    /// </summary>
    public class RecordingCalendarList : RecordingList, ICalendarMasterDetailsViewPresenter
    {
        public RecordingCalendarList(string key) : base(key)
        {
        }
    }
}
