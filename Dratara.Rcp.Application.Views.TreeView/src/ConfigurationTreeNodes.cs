/*
 * Builds the fixed set of node views for the configuration tree and exposes each one through a
 * typed property and through the Nodes array that the TreeNodes base searches. The constructor
 * creates every view against the same tree view and then fills the array, so the properties and
 * the array must be kept in step. A view that has a property but is left out of the array is never
 * returned by GetNodeView or GetNodeViews.
 */
using Dratara.Application.Views.TreeView.Core;
using Dratara.Application.Views.TreeView.Core.TreeNode;

namespace Dratara.Rcp.Application.Views.TreeView
{
    public class ConfigurationTreeNodes : TreeNodes
    {
        /// <summary>
        /// All fourteen views share one treeView and are created once here. The setters are private
        /// and only this constructor assigns them, so the instances stay fixed afterwards.
        /// </summary>
        public ConfigurationTreeNodes(IConfigurationTreeView treeView)
        {
            EmployeeTreeNode = new EmployeeTreeNodeView(treeView);
            DeletedEmployeeTreeNode = new DeletedEmployeeTreeNodeView(treeView);
            RootGroupsTreeNode = new RootGroupsTreeNodeView(treeView);
            GroupTreeNode = new GroupTreeNodeView(treeView);
            AllEmployeesGroupTreeNode = new AllEmployeesGroupTreeNodeView(treeView);
            DeletedEmployeesGroupTreeNode = new DeletedEmployeesGroupTreeNodeView(treeView);
            RootCalendarsTreeNode = new RootCalendarsTreeNodeView(treeView);
            RootYearCalendarsTreeNode = new RootYearCalendarsTreeNodeView(treeView);
            CalendarTreeNode = new CalendarTreeNodeView(treeView);

            RootEventLogsTreeNodeView = new RootEventLogsTreeNodeView(treeView);
            RootEventLogYearFilterTreeNodeView = new RootEventLogYearFilterTreeNodeView(treeView);
            RootEventLogMonthFilterTreeNodeView = new RootEventLogMonthFilterTreeNodeView(treeView);
            
            RootTerminalsTreeNode = new RootTerminalsTreeNodeView(treeView);
            TerminalTreeNode = new TerminalTreeNodeView(treeView);
            
            // Order matters because GetNodeView returns the first entry that is an instance of the
            // requested type. Asking for a shared base such as RootTreeNodeView therefore yields
            // RootGroupsTreeNode, the first root view listed, not the calendars or terminals root.
            _nodes = new IBaseTreeNodeView[] {RootGroupsTreeNode, EmployeeTreeNode, DeletedEmployeeTreeNode,
                                              GroupTreeNode,AllEmployeesGroupTreeNode, DeletedEmployeesGroupTreeNode,
                                              RootCalendarsTreeNode, RootYearCalendarsTreeNode, CalendarTreeNode,
                                              RootEventLogsTreeNodeView, RootEventLogYearFilterTreeNodeView, RootEventLogMonthFilterTreeNodeView,                          
                                              RootTerminalsTreeNode, TerminalTreeNode};
        }

        public IEmployeeTreeNodeView EmployeeTreeNode { get; private set; }
        public IDeletedEmployeeTreeNodeView DeletedEmployeeTreeNode { get; private set; }
        public IRootGroupsTreeNodeView RootGroupsTreeNode { get; private set; }
        public IGroupTreeNodeView GroupTreeNode { get; private set; }
        public IAllEmployeesGroupTreeNodeView AllEmployeesGroupTreeNode { get; private set; }
        public IDeletedEmployeesGroupTreeNodeView DeletedEmployeesGroupTreeNode { get; private set; }
        public IRootCalendarsTreeNodeView RootCalendarsTreeNode { get; private set; }
        public IRootYearCalendarsTreeNodeView RootYearCalendarsTreeNode { get; private set; }
        public ICalendarTreeNodeView CalendarTreeNode { get; private set; }
        public IRootEventLogsTreeNodeView RootEventLogsTreeNodeView { get; private set; }
        public IRootEventLogYearFilterTreeNodeView RootEventLogYearFilterTreeNodeView { get; private set; }
        public IRootEventLogMonthFilterTreeNodeView RootEventLogMonthFilterTreeNodeView { get; private set; }
        public IRootTerminalsTreeNodeView RootTerminalsTreeNode { get; private set; }
        public ITerminalTreeNodeView TerminalTreeNode { get; private set; }

        /// <summary>
        /// Returns the same array on every call, while GetNodeViews hands out a copy, so callers
        /// cannot reorder this one.
        /// </summary>
        protected override IBaseTreeNodeView[] Nodes
        {
            get { return _nodes; }
        }

    }
}
