namespace Dratara.Rcp.Application.Views.TreeView
{
    using Dratara.Application.Views.TreeView.Core.TreeNode;

    public interface IRootTerminalsTreeNodeViewEvents : IRootTreeNodeViewEvents
    {
        /// <summary>
        /// Called when the user sends configuration to every terminal from the terminals node.
        /// </summary>
        void OnSendConfigurationToAllTeminalasCommand();
        /// <summary>
        /// Called when the user reads events from every terminal.
        /// </summary>
        void OnReadEventsFromAllTerminalsCommand();
    }
}
