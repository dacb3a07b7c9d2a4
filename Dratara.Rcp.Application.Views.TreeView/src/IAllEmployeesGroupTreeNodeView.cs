/*
 * A tree node view that is a command source and passes user actions to the
 * IAllEmployeesGroupTreeNodeViewEvents handler assigned to it.
 */
namespace Dratara.Rcp.Application.Views.TreeView
{
    using Dratara.Application.Commands;
    using Dratara.Application.Views.TreeView.Core.TreeNode;

    public interface IAllEmployeesGroupTreeNodeView : ITreeNodeView, ICommandSource
    {
        IAllEmployeesGroupTreeNodeViewEvents EventsHandler { get; set; }
    }
}
