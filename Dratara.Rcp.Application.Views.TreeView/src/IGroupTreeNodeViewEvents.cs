/*
 * The all-employees group callbacks plus OnAssignCalendarToGroup, which assigns a calendar to the
 * whole group.
 */
namespace Dratara.Rcp.Application.Views.TreeView
{
    using Dratara.Application.Views.TreeView.Core.TreeNode;

    public interface IGroupTreeNodeViewEvents : ITreeNodeViewEvents
    {
        void OnAddNewEmployee();
        void OnAssignEmployees();
        void OnAssignCalendarToGroup();
        void OnAssignCalendarToEmployee();
    }
}
