/*
 * A root tree node view for calendars that is a command source and reports to its
 * IRootCalendarsTreeNodeViewEvents handler.
 */
namespace Dratara.Rcp.Application.Views.TreeView
{
    using Dratara.Application.Commands;
    using Dratara.Application.Views.TreeView.Core.TreeNode;

    public interface IRootCalendarsTreeNodeView : IRootTreeNodeView, ICommandSource
    {
        IRootCalendarsTreeNodeViewEvents EventsHandler { get; set; }
    }
}
