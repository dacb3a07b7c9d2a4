/*
 * Exercises the groups branch of the configuration tree: group captions with employee counts,
 * adding, editing and deleting groups, adding and moving employees, giving employees a calendar,
 * and opening list windows. Each test calls Start itself rather than using a SetUp, because Start
 * copies TestData.xml with two system parameters rewritten, so a test can choose the work mode and
 * the deleted-employee visibility. Start saves that copy to a temp file and builds the server and
 * Form1 from it. Presenters are replaced through PresenterManager with AnsweringDialog objects
 * that change data through the same server services the tree reads. The AnsweringViewLoader kept
 * in a field lets tests refuse confirmations and read the errors shown.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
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
    /// The groups branch of the configuration tree as the main window joins it, over the stand-in
    /// server seeded from TestData.xml; dialogs and message boxes are answered by the tests.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class ConfigurationTreeTests
    {
        /// <summary>
        /// Set by Start; _viewLoader is the loader registered in the form, so tests change its
        /// Confirm value and read its Questions and Errors.
        /// </summary>
        private Form1 _form;
        private ServerProxy _server;
        private AnsweringViewLoader _viewLoader;

        private ConfigurationTreeView Tree
        {
            get { return _form.ConfigurationTree; }
        }

        private IGroupProxyService Groups
        {
            get { return _server.GetService<IGroupProxyService>(); }
        }

        private IEmployeeProxyService Employees
        {
            get { return _server.GetService<IEmployeeProxyService>(); }
        }

        /// <summary>
        /// The defaults are the parameter values of the first test case, the only one whose group
        /// list starts with the inactive-employees node.
        /// </summary>
        private void Start(string workMode = "3", string deletedEmployeeVisibility = "demvtWillBeVisible")
        {
            var data = XDocument.Load(Path.Combine(TestContext.CurrentContext.TestDirectory, "TestData.xml"));
            // First throws if the data lacks the parameter, so a missing SystemParameter element
            // fails the test inside Start.
            data.Root.Elements("SystemParameter").First(x => (string)x.Attribute("Name") == "RCPMASTER_APP_WORK_MODE")
                .SetAttributeValue("Value", workMode);
            data.Root.Elements("SystemParameter").First(x => (string)x.Attribute("Name") == "DELETED_EMPLOYEE_VISIBILITY_MODE")
                .SetAttributeValue("Value", deletedEmployeeVisibility);
            // The edited document is saved before ServerProxy is created, so the server reads the
            // parameter values this test set.
            var file = Path.Combine(Path.GetTempPath(), "configuration-tree-test.xml");
            data.Save(file);
            _server = new ServerProxy(file);
            _form = new Form1(_server);
            _viewLoader = new AnsweringViewLoader();
            _form.Services.Register<IViewLoader>(_viewLoader);
            _form.Show();
            // Nodes[0] is the groups root; expanding it creates the group nodes that GroupNode
            // searches.
            Tree.Nodes[0].Expand();
        }

        [TearDown]
        public void Close()
        {
            // Start can throw before a form exists, for example when a parameter element is
            // missing, and this check keeps TearDown from failing as well.
            if (_form != null)
            {
                _form.Dispose();
            }
        }

        private TreeNode GroupNode(int id)
        {
            // The id is boxed as an int for Equals, so only a node whose Id is an int with that
            // value matches.
            return Tree.FindNode(x => x.ViewType == typeof(IGroupTreeNodeView) && Equals(x.Id, id));
        }

        private static string[] Captions(TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().Select(x => x.Text).ToArray();
        }

        private void Click(TreeNode node, string command)
        {
            Tree.BuildContextMenu(node).Items[command].PerformClick();
        }

        private void Answer<T>(System.Func<AnsweringDialog, object, object> answer) where T : class
        {
            _form.PresenterManager.Register<T>(key => new AnsweringDialog(answer) as T);
        }

        /// <summary>
        /// The groups and their counts are the same in all three cases; only mode "3" with deleted
        /// employees visible adds the inactive-employees node, with its own count in brackets.
        /// </summary>
        [TestCase("3", "demvtWillBeVisible", new[] { "Pracownicy nieaktywni (1)", "Wszyscy pracownicy (6)", "Biuro (2)", "Magazyn centralny (1)", "Produkcja (3)" })]
        [TestCase("1", "demvtWillBeVisible", new[] { "Wszyscy pracownicy (6)", "Biuro (2)", "Magazyn centralny (1)", "Produkcja (3)" })]
        [TestCase("4", "demvtUnvisible", new[] { "Wszyscy pracownicy (6)", "Biuro (2)", "Magazyn centralny (1)", "Produkcja (3)" })]
        public void GroupsNodeListsOperatorsGroupsWithEmployeeCounts(string workMode, string visibility, string[] expected)
        {
            Start(workMode, visibility);

            Assert.That(Tree.Nodes[0].Text, Is.EqualTo("Grupy"));
            Assert.That(Captions(Tree.Nodes[0]), Is.EqualTo(expected));
        }

        [Test]
        public void GroupNodeListsItsEmployees()
        {
            Start();
            var group = GroupNode(1);

            // Expanding a group loads its employees; captions show last name then first name.
            group.Expand();

            Assert.That(Captions(group), Is.EqualTo(new[] { "Kowalski Jan", "Nowak Anna", "Wiśniewski Piotr" }));
        }

        [Test]
        public void AddedGroupBecomesTheSelectedNode()
        {
            Start();
            Answer<IGroupAddViewPresenter>((dialog, parameters) =>
            {
                dialog.AddedRowId = Groups.Add(new Group { Name = "Serwis", DisplayName = "Serwis" });
                return AddViewDialogResult.Ok;
            });

            Click(Tree.Nodes[0], "OnAddCommand");

            // The count "(0)" shows the new group has no employees; it is added straight under the
            // groups root and becomes the selected node.
            Assert.That(Tree.SelectedNode.Text, Is.EqualTo("Serwis (0)"));
            Assert.That(Tree.SelectedNode.Parent, Is.SameAs(Tree.Nodes[0]));
        }

        [Test]
        public void EditedGroupShowsItsNewName()
        {
            Start();
            Answer<IGroupEditViewPresenter>((dialog, parameters) =>
            {
                var group = Groups.GetById(((EditViewParameters)parameters).Id);
                group.Name = "Hala";
                Groups.Update(group);
                return EditViewDialogResult.Ok;
            });

            Click(GroupNode(1), "OnEditCommand");

            Assert.That(GroupNode(1).Text, Is.EqualTo("Hala (3)"));
        }

        [Test]
        public void GroupIsDeletedAfterConfirmationUnlessEmployeesBelongToIt()
        {
            Start();
            Answer<IGroupAddViewPresenter>((dialog, parameters) =>
            {
                // This group has no employees, unlike group 2, so of the two deletes below only
                // this one may go through.
                dialog.AddedRowId = Groups.Add(new Group { Name = "Serwis" });
                return AddViewDialogResult.Ok;
            });
            Click(Tree.Nodes[0], "OnAddCommand");
            // The new group's id is read from the selected node, since the add command selects the
            // node it creates.
            var id = (int)((TreeNodeData)Tree.SelectedNode.Tag).Id;

            Click(GroupNode(2), "OnDeleteCommand");
            Click(GroupNode(id), "OnDeleteCommand");

            // Both deletes ask for confirmation, but group 2 is refused with one error naming it
            // and its 2 employees, so it stays in the tree and the service while the empty group
            // is gone from both.
            Assert.That(_viewLoader.Questions, Has.Count.EqualTo(2));
            Assert.That(_viewLoader.Errors.Single(), Does.Contain("Biuro").And.Contain("pracowników: 2"));
            Assert.That(GroupNode(2), Is.Not.Null);
            Assert.That(Groups.GetById(2), Is.Not.Null);
            Assert.That(GroupNode(id), Is.Null);
            Assert.That(Groups.GetById(id), Is.Null);
        }

        [Test]
        public void GroupIsKeptWhenDeleteIsNotConfirmed()
        {
            Start();
            // With Confirm false QueryConfirmation answers no, and the delete must end without any
            // error shown and with the node kept.
            _viewLoader.Confirm = false;

            Click(GroupNode(2), "OnDeleteCommand");

            Assert.That(GroupNode(2), Is.Not.Null);
            Assert.That(_viewLoader.Errors, Is.Empty);
        }

        [Test]
        public void EmployeeAddedToGroupIsListedUnderIt()
        {
            Start();
            Answer<IEmployeeAddViewPresenter>((dialog, parameters) =>
            {
                // GroupID comes from the window's parameters; the command on group 2 passes that
                // group, so its count rises from 2 to 3.
                dialog.AddedRowId = Employees.Add(new Employee
                {
                    FirstName = "Adam",
                    LastName = "Mazur",
                    GroupID = ((EmployeeAddViewParameters)parameters).GroupID
                });
                return AddViewDialogResult.Ok;
            });

            Click(GroupNode(2), "OnAddNewEmployee");

            Assert.That(GroupNode(2).Text, Is.EqualTo("Biuro (3)"));
            Assert.That(Captions(GroupNode(2)), Does.Contain("Mazur Adam"));
        }

        [Test]
        public void AssignedEmployeesMoveIntoTheGroup()
        {
            Start();
            Answer<IGroupAssignEmployeeViewPresenter>((dialog, parameters) =>
            {
                var employee = Employees.GetById(1);
                // GroupsToRefresh is filled before GroupID is overwritten, because GroupID.Value
                // must still be employee 1's old group; both the new and the old group are listed
                // so the tree can recount both.
                dialog.GroupsToRefresh = new[] { ((AssignViewParameters)parameters).Id, employee.GroupID.Value };
                employee.GroupID = ((AssignViewParameters)parameters).Id;
                Employees.Update(employee);
                return AssignViewDialogResult.Ok;
            });
            // Group 1 and the all-employees node are loaded before the command, so the assertions
            // show the refresh updating lists that were already filled.
            GroupNode(1).Expand();
            var allEmployees = Tree.Nodes[0].Nodes[1];
            allEmployees.Expand();

            Click(GroupNode(2), "OnAssignEmployees");
            // Added through the service after the command, past the tree; collapsing and expanding
            // the all-employees node must reload it for the new employee to appear.
            Employees.Add(new Employee { FirstName = "Adam", LastName = "Mazur", GroupID = 2 });
            allEmployees.Collapse();
            allEmployees.Expand();

            Assert.That(GroupNode(2).Text, Is.EqualTo("Biuro (3)"));
            Assert.That(Captions(GroupNode(2)), Does.Contain("Kowalski Jan"));
            Assert.That(Employees.GetById(1).GroupID, Is.EqualTo(2));
            // Group 1 falls from 3 employees to 2 after the move, while group 2 rises from 2 to 3.
            Assert.That(GroupNode(1).Text, Is.EqualTo("Produkcja (2)"));
            Assert.That(Captions(GroupNode(1)), Is.EqualTo(new[] { "Nowak Anna", "Wiśniewski Piotr" }));
            Assert.That(Captions(allEmployees), Does.Contain("Mazur Adam"));
        }

        [Test]
        public void CalendarIsAssignedToTheGroupsEmployeesOrToTheEmployee()
        {
            Start();
            var calendar = _server.GetService<ICalendarProxyService>().GetById(3);
            Answer<IEmployeeAssignCalendarViewPresenter>((dialog, parameters) =>
            {
                var p = (EmployeeAssignCalendarViewParameters)parameters;
                // IsGroup chooses between every employee of group p.Id and the single employee
                // p.Id; both become a list so the ids can be reported in AssignedRowIds.
                var employees = p.IsGroup ? Employees.GetByGroupId(p.Id).ToList() : new[] { Employees.GetById(p.Id) }.ToList();
                employees.ForEach(x => { x.Calendar = calendar; Employees.Update(x); });
                dialog.AssignedRowIds = employees.Select(x => x.ID).ToArray();
                return AssignViewDialogResult.Ok;
            });
            var production = GroupNode(1);
            production.Expand();
            var allEmployees = Tree.Nodes[0].Nodes[1];
            allEmployees.Expand();

            // Three commands in turn: one for all of group 2, one for the first employee under the
            // production group, and one for the third node under all employees.
            Click(GroupNode(2), "OnAssignCalendarToGroup");
            Click(production.Nodes[0], "OnAssignCalendarToEmployee");
            Click(allEmployees.Nodes[2], "OnAssignCalendarToEmployee");

            var withCalendar = new[] { 1, 2, 3, 4, 5, 6, 8 }.Where(x => Employees.GetById(x).Calendar == calendar);
            // Checks that index 2 under all employees is the intended employee, so the last click
            // hit the node it was meant for.
            Assert.That(allEmployees.Nodes[2].Text, Is.EqualTo("Lewandowska Ewa"));
            // The expected ids 1, 4, 5 and 6 are the result of the three commands together.
            Assert.That(withCalendar, Is.EqualTo(new[] { 1, 4, 5, 6 }));
        }

        [Test]
        public void GroupListAndGroupsEmployeeListOpen()
        {
            Start();
            RecordingList groups = null, employees = null;
            // Each factory keeps the presenter it makes, so the assertions can read the key it was
            // created for and the parameters it was shown with.
            _form.PresenterManager.Register<IGroupMasterDetailsViewPresenter>(key => groups = new RecordingList(key));
            _form.PresenterManager.Register<IEmployeeMasterDetailsViewPresenter>(key => employees = new RecordingList(key));

            Click(Tree.Nodes[0], "ShowDocumentView");
            Click(GroupNode(2), "ShowDocumentView");

            Assert.That(groups.Shown.Caption, Is.EqualTo("Grupy"));
            // The group's employee list is keyed by the group id as text and shows the group's
            // name, without the employee count, as its caption.
            Assert.That(employees.Key, Is.EqualTo("2"));
            Assert.That(employees.Shown.Id, Is.EqualTo(2));
            Assert.That(employees.Shown.Caption, Is.EqualTo("Biuro"));
        }
    }
}
