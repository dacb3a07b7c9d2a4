/*
 * Declares the group node presenter's contracts by role: the states its machine exposes, the
 * dialogs and refreshes those states call, and the command states. It also declares the actions
 * each group state must accept. IGroupTreeNodeViewPresenter joins them with the view's events, so
 * one presenter object can be handed to a state as FSM, actions and command states at once.
 */
using Dratara.Application.Commands;
using Dratara.Application.Presenters.Core;
using Dratara.Application.Presenters.TreeView.Core;
using Dratara.Rcp.Application.Views.TreeView;

namespace Dratara.Rcp.Application.Presenters.TreeView
{
    public interface IGroupTreeNodeViewPresenter : IGroupTreeNodeViewEvents, IGroupTreeNodeViewPresenterFSM,
        IGroupTreeNodeViewPresenterActions, IGroupTreeNodeViewPresenterCommandStates
    {
    }

    public interface IGroupTreeNodeViewPresenterFSM : ITreeNodeViewPresenterFSM
    {
        ITreeNodeViewState StateAddingEmployee { get; }
        ITreeNodeViewState StateAssigningEmployees { get; }
        ITreeNodeViewState StateAssigningCalendarToEmployee { get; }
        ITreeNodeViewState StateAssigningCalendarToGroup { get; }
    }

    public interface IGroupTreeNodeViewPresenterActions : ITreeNodeViewPresenterActions
    {
        AddViewDialogResult ShowModalAddEmployeeView();
        AssignViewDialogResult ShowModalAssignEmployeeView();
        AssignViewDialogResult ShowModalAssignCalendarView();
        void ShowAssigningError();
        void RefreshGroupAfterAssign();
        void RefreshAllGroups();
        void ChangeFocusedNodeToLastUpdatedEmployee();
    }

    public interface IGroupTreeNodeViewPresenterCommandStates : ITreeNodeViewPresenterCommandStates
    {
        CommandState AddNewEmployeeCommandState { get; set; }
        CommandState AssignEmployeesCommandState { get; set; }
        CommandState AssignCalendarCommandState { get; set; }
    }

    /// <summary>
    /// GroupTreeNodeViewIdleState answers each of these by switching state;
    /// GroupTreeNodeViewDialogState throws for all of them.
    /// </summary>
    public interface IGroupTreeNodeViewState : ITreeNodeViewState
    {
        void OnAddNewEmployee();
        void OnAssignEmployees();
        void OnAssignCalendarToGroup();
        void OnAssignCalendarToEmployee();
    }
}
