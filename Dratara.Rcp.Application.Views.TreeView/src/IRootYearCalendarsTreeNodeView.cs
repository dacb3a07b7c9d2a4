/*
 * Declares the view contract for a root tree node that also acts as a command source.
 */
namespace Dratara.Rcp.Application.Views.TreeView
{
    using Dratara.Application.Commands;
    using Dratara.Application.Views.TreeView.Core.TreeNode;

    public interface IRootYearCalendarsTreeNodeView : IRootTreeNodeView, ICommandSource
    {
        /// <summary>
        /// Settable, so the receiver of this node's events can be attached or swapped after
        /// creation.
        /// </summary>
        IRootYearCalendarsTreeNodeViewEvents EventsHandler { get; set; }
    }
}
