/*
 * A tree node view for a deleted employee that is a command source and reports to its
 * IDeletedEmployeeTreeNodeViewEvents handler.
 */
namespace Dratara.Rcp.Application.Views.TreeView
{
    using Dratara.Application.Commands;
    using Dratara.Application.Views.TreeView.Core.TreeNode;

    public interface IDeletedEmployeeTreeNodeView : ITreeNodeView, ICommandSource
    {
        IDeletedEmployeeTreeNodeViewEvents EventsHandler { get; set; }
    }
}
