/*
 * Extends the general tree-node events with two terminal commands.
 */
namespace Dratara.Rcp.Application.Views.TreeView
{
    using Dratara.Application.Views.TreeView.Core.TreeNode;

    public interface ITerminalTreeNodeViewEvents : ITreeNodeViewEvents
    {
        /// <summary>
        /// Receives the command to send configuration to a terminal.
        /// </summary>
        void OnSendConfigurationToTerminalCommand();
        /// <summary>
        /// Receives the command to read events from a terminal.
        /// </summary>
        void OnReadEventsFromTerminalCommand();
    }
}
