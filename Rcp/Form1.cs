/*
 * Builds the main window by filling a service container, registering presenter factories by
 * interface, and attaching node presenters to node views before the configuration tree, event log
 * and terminals are shown. All wiring happens in the constructor, and the properties keep the
 * shared container, presenter manager, tree and node set.
 */
using System.Windows.Forms;
using Dratara.Application.Commands.CommandManager;
using Dratara.Application.Presenters.Core;
using Dratara.Application.Services.Core;
using Dratara.Application.Services.Core.ServerProxy;
using Dratara.Rcp.Application.Presenters.StandardView;
using Dratara.Rcp.Application.Presenters.TreeView;
using Dratara.Rcp.Application.Views.TreeView;

namespace RACSControllersSDK
{
    /// <summary>
    /// The program's main window, and the place where the program is put together: the server,
    /// the services, the dialogs and document windows by presenter interface, and the
    /// configuration tree with its node presenters.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds a stub server proxy from its DefaultDataFile and passes it to the main
        /// constructor.
        /// </summary>
        public Form1() : this(new Stubs.ServerProxy.ServerProxy(Stubs.ServerProxy.ServerProxy.DefaultDataFile))
        {
        }

        public Form1(IServerProxy server)
        {
            Text = "RCP";
            Width = 900;
            Height = 600;

            Services = new ServiceProvider();
            // The server goes into the container, and the same instance is also handed directly to
            // ShowEventLog at the end of the constructor.
            Services.Register<IServerProxy>(server);
            Services.Register<ICommandManager>(new CommandManager());
            Services.Register<IViewLoader>(new ViewLoader(this));
            PresenterManager = new ViewPresenterManager();
            // The presenter manager is kept in a property and also registered as a service, so
            // code holding Services can reach the same instance.
            Services.Register<IViewPresenterManager>(PresenterManager);
            // Each factory ignores its key and creates a new presenter on every call, capturing
            // Services; the three master-details factories also pass this form.
            PresenterManager.Register<IGroupAddViewPresenter>(key => new GroupAddViewPresenter(Services));
            PresenterManager.Register<IGroupEditViewPresenter>(key => new GroupEditViewPresenter(Services));
            PresenterManager.Register<IEmployeeAddViewPresenter>(key => new EmployeeAddViewPresenter(Services));
            PresenterManager.Register<IGroupAssignEmployeeViewPresenter>(key => new GroupAssignEmployeeViewPresenter(Services));
            PresenterManager.Register<IEmployeeAssignCalendarViewPresenter>(key => new EmployeeAssignCalendarViewPresenter(Services));
            PresenterManager.Register<IGroupMasterDetailsViewPresenter>(key => new GroupMasterDetailsViewPresenter(Services, this));
            PresenterManager.Register<IEmployeeMasterDetailsViewPresenter>(key => new EmployeeMasterDetailsViewPresenter(Services, this));
            PresenterManager.Register<ICalendarAddViewPresenter>(key => new CalendarAddViewPresenter(Services));
            PresenterManager.Register<ICalendarDayEditViewPresenter>(key => new CalendarDayEditViewPresenter(Services));
            PresenterManager.Register<ICalendarMasterDetailsViewPresenter>(key => new CalendarMasterDetailsViewPresenter(Services, this));

            // The tree view is created only after every service and factory is registered, so the
            // Services it receives already holds all of them.
            ConfigurationTree = new ConfigurationTreeView(Services) { Dock = DockStyle.Fill };
            TreeNodes = new ConfigurationTreeNodes(ConfigurationTree);
            // Each node presenter gets a null second argument and is not stored; it is linked only
            // by assigning a node view from TreeNodes, before ShowNodes runs.
            new RootGroupsTreeNodeViewPresenter(Services, null).View = TreeNodes.RootGroupsTreeNode;
            new GroupTreeNodeViewPresenter(Services, null).View = TreeNodes.GroupTreeNode;
            new AllEmployeesGroupTreeNodeViewPresenter(Services, null).View = TreeNodes.AllEmployeesGroupTreeNode;
            new DeletedEmployeesGroupTreeNodeViewPresenter(Services, null).View = TreeNodes.DeletedEmployeesGroupTreeNode;
            new EmployeeTreeNodeViewPresenter(Services, null).View = TreeNodes.EmployeeTreeNode;
            new DeletedEmployeeTreeNodeViewPresenter(Services, null).View = TreeNodes.DeletedEmployeeTreeNode;
            new RootCalendarsTreeNodeViewPresenter(Services, null).View = TreeNodes.RootCalendarsTreeNode;
            new RootYearCalendarsTreeNodeViewPresenter(Services, null).View = TreeNodes.RootYearCalendarsTreeNode;
            new CalendarTreeNodeViewPresenter(Services, null).View = TreeNodes.CalendarTreeNode;
            Controls.Add(ConfigurationTree);
            // Only the root groups and root calendars nodes are passed as tops of the tree; the
            // other node views are reached through TreeNodes.
            ConfigurationTree.ShowNodes(TreeNodes, TreeNodes.RootGroupsTreeNode, TreeNodes.RootCalendarsTreeNode);
            ShowEventLog(server);
            ShowTerminals();
        }

        /// <summary>
        /// Each property is set once in the constructor and is read-only from outside the form.
        /// </summary>
        public ServiceProvider Services { get; private set; }

        public ViewPresenterManager PresenterManager { get; private set; }

        public ConfigurationTreeView ConfigurationTree { get; private set; }

        public ConfigurationTreeNodes TreeNodes { get; private set; }
    }
}
