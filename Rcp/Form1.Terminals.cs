using Dratara.Rcp.Application.Presenters.TreeView;

namespace RACSControllersSDK
{
    /// <summary>
    /// The terminals branch of the configuration tree: its commands reach the terminals the
    /// server holds through the controllers SDK, and the events read go to the server's event
    /// log, where the event log branch and its notifier see them.
    /// </summary>
    public partial class Form1
    {
        private void ShowTerminals()
        {
            new RootTerminalsTreeNodeViewPresenter(Services, null).View = TreeNodes.RootTerminalsTreeNode;
            new TerminalTreeNodeViewPresenter(Services, null).View = TreeNodes.TerminalTreeNode;
            ConfigurationTree.ShowNodes(TreeNodes, TreeNodes.RootTerminalsTreeNode);
        }
    }
}
