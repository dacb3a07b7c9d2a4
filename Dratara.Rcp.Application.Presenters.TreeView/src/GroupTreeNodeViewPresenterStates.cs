/*
 * Defines the states of the group node's state machine. The idle state turns each group action
 * into a switch of PresenterFSM.CurrentState to the state the FSM exposes for that action. Each
 * dialog state does its work in StateEntry: it shows one modal dialog through the group actions
 * and ends with Success, Canceled or Error according to the result. While a dialog state is
 * current, every group action goes to ThrowInvalidOperationException.
 */
using Dratara.Application.Presenters.Core;
using Dratara.Application.Presenters.TreeView.Core;

namespace Dratara.Rcp.Application.Presenters.TreeView
{
    /// <summary>
    /// Idle is the only state that accepts the group's actions; each one switches to the matching
    /// state, whose entry opens the dialog.
    /// </summary>
    public class GroupTreeNodeViewIdleState : TreeNodeViewIdleState, IGroupTreeNodeViewState
    {
        public GroupTreeNodeViewIdleState(
            IGroupTreeNodeViewPresenterFSM presenterFSM,
            IGroupTreeNodeViewPresenterActions actions,
            IGroupTreeNodeViewPresenterCommandStates commandStates) : base(presenterFSM, actions, commandStates)
        {
        }

        public void OnAddNewEmployee()
        {
            // The cast relies on PresenterFSM being the IGroupTreeNodeViewPresenterFSM passed to
            // the constructor; if it were another object, as would give null and this line would
            // throw NullReferenceException.
            PresenterFSM.CurrentState = (PresenterFSM as IGroupTreeNodeViewPresenterFSM).StateAddingEmployee;
        }

        public void OnAssignEmployees()
        {
            PresenterFSM.CurrentState = (PresenterFSM as IGroupTreeNodeViewPresenterFSM).StateAssigningEmployees;
        }

        public void OnAssignCalendarToGroup()
        {
            PresenterFSM.CurrentState = (PresenterFSM as IGroupTreeNodeViewPresenterFSM).StateAssigningCalendarToGroup;
        }

        public void OnAssignCalendarToEmployee()
        {
            PresenterFSM.CurrentState = (PresenterFSM as IGroupTreeNodeViewPresenterFSM).StateAssigningCalendarToEmployee;
        }
    }

    /// <summary>
    /// Opens the add-employee dialog on entry; an added employee refreshes the group's caption and
    /// its employee nodes.
    /// </summary>
    public class GroupTreeNodeViewAddingEmployeeState : GroupTreeNodeViewDialogState
    {
        public GroupTreeNodeViewAddingEmployeeState(
            IGroupTreeNodeViewPresenterFSM presenterFSM,
            IGroupTreeNodeViewPresenterActions actions,
            IGroupTreeNodeViewPresenterCommandStates commandStates)
            : base(presenterFSM, actions, commandStates)
        {
        }

        public override void StateEntry()
        {
            // On Ok this node's data is reloaded first, then the group's caption and employees are
            // refreshed, and only after both has Success() been called.
            switch (GroupActions.ShowModalAddEmployeeView())
            {
                case AddViewDialogResult.Ok:
                    UpdateViewFromDatasource();
                    GroupActions.RefreshGroupAfterAssign();
                    Success();
                    break;
                case AddViewDialogResult.Canceled:
                    Canceled();
                    break;
                // Any result other than Ok or Canceled is treated as an error; unlike the
                // assigning states, no error message is shown here.
                default:
                    Error();
                    break;
            }
        }
    }

    /// <summary>
    /// Opens the assign-employees dialog on entry; after an assignment the groups it touched are
    /// refreshed.
    /// </summary>
    public class GroupTreeNodeViewAssigningEmployeesState : GroupTreeNodeViewDialogState
    {
        public GroupTreeNodeViewAssigningEmployeesState(
            IGroupTreeNodeViewPresenterFSM presenterFSM,
            IGroupTreeNodeViewPresenterActions actions,
            IGroupTreeNodeViewPresenterCommandStates commandStates)
            : base(presenterFSM, actions, commandStates)
        {
        }

        public override void StateEntry()
        {
            switch (GroupActions.ShowModalAssignEmployeeView())
            {
                // Unlike adding an employee, an Ok result here refreshes all groups through
                // RefreshAllGroups, not only this one.
                case AssignViewDialogResult.Ok:
                    UpdateViewFromDatasource();
                    GroupActions.RefreshAllGroups();
                    Success();
                    break;
                case AssignViewDialogResult.Cancel:
                    Canceled();
                    break;
                // A failed or unexpected result shows the assigning error message before Error()
                // is called.
                default:
                    GroupActions.ShowAssigningError();
                    Error();
                    break;
            }
        }
    }

    /// <summary>
    /// Opens the assign-calendar dialog on entry, for the group or for an employee of it.
    /// </summary>
    public class GroupTreeNodeViewAssigningCalendarState : GroupTreeNodeViewDialogState
    {
        public GroupTreeNodeViewAssigningCalendarState(
            IGroupTreeNodeViewPresenterFSM presenterFSM,
            IGroupTreeNodeViewPresenterActions actions,
            IGroupTreeNodeViewPresenterCommandStates commandStates)
            : base(presenterFSM, actions, commandStates)
        {
        }

        public override void StateEntry()
        {
            switch (GroupActions.ShowModalAssignCalendarView())
            {
                // Ok reloads nothing: neither this node's data nor any group is refreshed after a
                // calendar is assigned.
                case AssignViewDialogResult.Ok:
                    Success();
                    break;
                case AssignViewDialogResult.Cancel:
                    Canceled();
                    break;
                default:
                    GroupActions.ShowAssigningError();
                    Error();
                    break;
            }
        }
    }

    /// <summary>
    /// A state that runs one dialog on entry and then returns to idle; user actions are rejected
    /// while it is active.
    /// </summary>
    public abstract class GroupTreeNodeViewDialogState : TreeNodeViewAddingChildNodeState, IGroupTreeNodeViewState
    {
        /// <summary>
        /// Builds on TreeNodeViewAddingChildNodeState for Success, Canceled and Error, which the
        /// derived states call from StateEntry.
        /// </summary>
        protected GroupTreeNodeViewDialogState(
            IGroupTreeNodeViewPresenterFSM presenterFSM,
            IGroupTreeNodeViewPresenterActions actions,
            IGroupTreeNodeViewPresenterCommandStates commandStates)
            : base(presenterFSM, actions, commandStates)
        {
            // Kept under its group-specific type so the derived states can reach the group dialogs
            // and refreshes without casting.
            GroupActions = actions;
        }

        protected IGroupTreeNodeViewPresenterActions GroupActions { get; private set; }

        /// <summary>
        /// Every group action is rejected while a dialog state is current, so a second dialog
        /// cannot be started from this node while one is open.
        /// </summary>
        public void OnAddNewEmployee()
        {
            ThrowInvalidOperationException();
        }

        public void OnAssignEmployees()
        {
            ThrowInvalidOperationException();
        }

        public void OnAssignCalendarToGroup()
        {
            ThrowInvalidOperationException();
        }

        public void OnAssignCalendarToEmployee()
        {
            ThrowInvalidOperationException();
        }
    }
}
