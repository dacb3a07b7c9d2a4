/*
 * Declares the contracts of the all-employees group node presenter, split by role: the state
 * machine's states, the modal dialogs, and the command states for its three commands. It also
 * declares the actions every state must accept. IAllEmployeesGroupTreeNodeViewPresenter joins
 * these with the view's events into one presenter type. Compared with the group node, there is a
 * single calendar state and no employee-assigning dialog, error or refresh calls.
 */
using Dratara.Application.Commands;
using Dratara.Application.Presenters.Core;
using Dratara.Application.Presenters.TreeView.Core;
using Dratara.Rcp.Application.Views.TreeView;

namespace Dratara.Rcp.Application.Presenters.TreeView
{
    public interface IAllEmployeesGroupTreeNodeViewPresenter : IAllEmployeesGroupTreeNodeViewEvents,
        IAllEmployeesGroupTreeNodeViewPresenterFSM, IAllEmployeesGroupTreeNodeViewPresenterActions,
        IAllEmployeesGroupTreeNodeViewPresenterCommandStates
    {
    }

    public interface IAllEmployeesGroupTreeNodeViewPresenterFSM : ITreeNodeViewPresenterFSM
    {
        ITreeNodeViewState StateAddingEmployee { get; }
        ITreeNodeViewState StateAssigningEmployees { get; }
        ITreeNodeViewState StateAssigningCalendar { get; }
    }

    public interface IAllEmployeesGroupTreeNodeViewPresenterActions : ITreeNodeViewPresenterActions
    {
        AddViewDialogResult ShowModalAddEmployeeView();
        AssignViewDialogResult ShowModalAssignCalendarView();
    }

    public interface IAllEmployeesGroupTreeNodeViewPresenterCommandStates : ITreeNodeViewPresenterCommandStates
    {
        CommandState AddNewEmployeeCommandState { get; set; }
        CommandState AssignEmployeesCommandState { get; set; }
        CommandState AssignCalendarCommandState { get; set; }
    }

    public interface IAllEmployeesGroupTreeNodeViewState : ITreeNodeViewState
    {
        void OnAddNewEmployee();
        void OnAssignEmployees();
        /// <summary>
        /// Only the employee calendar action exists here; the FSM's matching state is the single
        /// StateAssigningCalendar.
        /// </summary>
        void OnAssignCalendarToEmployee();
    }
}
