/*
 * The year calendars root adds no callbacks to the common root node events.
 */
namespace Dratara.Rcp.Application.Views.TreeView
{
    using Dratara.Application.Views.TreeView.Core.TreeNode;

    public interface IRootYearCalendarsTreeNodeViewEvents : IRootTreeNodeViewEvents
    {
    }
}
