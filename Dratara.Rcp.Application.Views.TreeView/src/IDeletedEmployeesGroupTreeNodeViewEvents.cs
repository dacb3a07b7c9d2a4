/*
 * The same three callbacks as the all-employees group: add an employee, assign employees, assign
 * an employee calendar.
 */
namespace Dratara.Rcp.Application.Views.TreeView
{
    using Dratara.Application.Views.TreeView.Core.TreeNode;

    public interface IDeletedEmployeesGroupTreeNodeViewEvents : ITreeNodeViewEvents
    {
        void OnAddNewEmployee();
        void OnAssignEmployees();
        void OnAssignCalendarToEmployee();
    }
}
