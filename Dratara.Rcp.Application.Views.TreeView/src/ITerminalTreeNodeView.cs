/*
 * Declares the view contract for a non-root tree node that is also a command source.
 */
namespace Dratara.Rcp.Application.Views.TreeView
{
    using Dratara.Application.Commands;
    using Dratara.Application.Views.TreeView.Core.TreeNode;

    public interface ITerminalTreeNodeView : ITreeNodeView, ICommandSource
    {
        /// <summary>
        /// Typed to the terminal-specific events interface, not the general tree-node one.
        /// </summary>
        ITerminalTreeNodeViewEvents EventsHandler { get; set; }

        /// <summary>
        /// Get-only: the view reports this value and callers cannot set it.
        /// </summary>
        int TypeOfFocusedTerminal { get; }
    }
}
