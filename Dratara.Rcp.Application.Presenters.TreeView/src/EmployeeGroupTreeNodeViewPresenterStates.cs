/*
 * States that the all-employees presenter moves through. The idle state switches the presenter to
 * one of its three dialog states. Each dialog state's StateEntry shows a modal dialog and maps its
 * result to Success, Canceled or Error, and throws NotImplementedException for any other result.
 * The assigning-employees state opens the same calendar dialog as the assigning-calendar state.
 * Calls to actions a state does not handle go to ThrowInvalidOperationException.
 */
using Dratara.Application.Presenters.Core;
using Dratara.Application.Presenters.TreeView.Core;
using Dratara.Application.Views.TreeView.Core.TreeNode;
using Dratara.Rcp.Application.Views.TreeView;
using Dratara.Application.Commands;

namespace Dratara.Rcp.Application.Presenters.TreeView
{
    /// <summary>
    /// Active while the add-employee dialog is open; all four actions are rejected here.
    /// </summary>
    public class AllEmployeesGroupTreeNodeViewAddingEmployeeState : TreeNodeViewAddingChildNodeState, IAllEmployeesGroupTreeNodeViewState
    {
        private readonly IAllEmployeesGroupTreeNodeViewPresenterActions _actions;
        
        public AllEmployeesGroupTreeNodeViewAddingEmployeeState(
            IAllEmployeesGroupTreeNodeViewPresenterFSM presenterFSM, 
            IAllEmployeesGroupTreeNodeViewPresenterActions actions,
            IAllEmployeesGroupTreeNodeViewPresenterCommandStates commandStates)
            : base(presenterFSM, actions, commandStates)         
        {
            _actions = actions;
        }

        /// <summary>
        /// Opens the add dialog through the presenter and sends the outcome to the base state's
        /// Success, Canceled or Error.
        /// </summary>
        public override void StateEntry()
        {
            var dialogResult = _actions.ShowModalAddEmployeeView();
            switch (dialogResult)
            {
                case AddViewDialogResult.OK:
                    Success();
                    break;
                case AddViewDialogResult.Canceled:
                    Canceled();
                    break;
                case AddViewDialogResult.Error:
                    Error();
                    break;
                // A result outside OK, Canceled and Error is treated as an unhandled case and
                // throws.
                default:
                    throw new System.NotImplementedException();
            }
        }

        public void OnAddNewEmployee()
        {
            ThrowInvalidOperationException();
        }

        public void OnAssignEmployees()
        {
            ThrowInvalidOperationException();
        }

        public void OnAssignCalendarToEmployee()
        {
            ThrowInvalidOperationException();
        }

        public void OnAssignCalendarToEmployeeCommand()
        {
            ThrowInvalidOperationException();
        }
    }

    /// <summary>
    /// Calendar state: unlike the adding state, it lets OnAssignCalendarToEmployee open the dialog
    /// again.
    /// </summary>
    public class AllEmployeesGroupTreeNodeViewAssigningCalendarState : TreeNodeViewAddingChildNodeState, IAllEmployeesGroupTreeNodeViewState
    {
        private readonly IAllEmployeesGroupTreeNodeViewPresenterActions _actions;
        
        public AllEmployeesGroupTreeNodeViewAssigningCalendarState( 
            IAllEmployeesGroupTreeNodeViewPresenterFSM presenterFSM, 
            IAllEmployeesGroupTreeNodeViewPresenterActions actions,
            IAllEmployeesGroupTreeNodeViewPresenterCommandStates commandStates)
            : base(presenterFSM, actions, commandStates)         
        {
            _actions = actions;
        }

        public override void StateEntry()
        {
            // Note that this dialog enum uses Cancel, while the add dialog uses Canceled.
            switch (_actions.ShowModalAssignCalendarView())
            {
                case AssignViewDialogResult.OK:
                    Success();
                    break;
                case AssignViewDialogResult.Cancel:
                    Canceled();
                    break;
                case AssignViewDialogResult.Error:
                    Error();
                    break;
                default:
                    throw new System.NotImplementedException();
            }
        }

        public void OnAddNewEmployee()
        {
            ThrowInvalidOperationException();
        }

        public void OnAssignEmployees()
        {
            ThrowInvalidOperationException();
        }

        public void OnAssignCalendarToEmployee()
        {
            // Opens the calendar dialog again but drops its result, so this causes no Success,
            // Canceled or Error transition.
            _actions.ShowModalAssignCalendarView();
        }

        public void OnAssignCalendarToEmployeeCommand()
        {
            ThrowInvalidOperationException();
        }
    }

    /// <summary>
    /// Although it is used for assigning employees, its entry and its calendar action both call
    /// ShowModalAssignCalendarView, so it acts like the calendar state.
    /// </summary>
    public class AllEmployeesGroupTreeNodeViewAssigningEmployeesState : TreeNodeViewAddingChildNodeState, IAllEmployeesGroupTreeNodeViewState
    {
        private readonly IAllEmployeesGroupTreeNodeViewPresenterActions _actions;
        
        public AllEmployeesGroupTreeNodeViewAssigningEmployeesState( 
            IAllEmployeesGroupTreeNodeViewPresenterFSM presenterFSM, 
            IAllEmployeesGroupTreeNodeViewPresenterActions actions,
            IAllEmployeesGroupTreeNodeViewPresenterCommandStates commandStates)
            : base(presenterFSM, actions, commandStates)         
        {
            _actions = actions;
        }

        public override void StateEntry()
        {
            switch (_actions.ShowModalAssignCalendarView())
            {
                case AssignViewDialogResult.OK:
                    Success();
                    break;
                case AssignViewDialogResult.Cancel:
                    Canceled();
                    break;
                case AssignViewDialogResult.Error:
                    Error();
                    break;
                default:
                    throw new System.NotImplementedException();
            }
        }

        public void OnAddNewEmployee()
        {
            ThrowInvalidOperationException();
        }

        public void OnAssignEmployees()
        {
            ThrowInvalidOperationException();
        }

        public void OnAssignCalendarToEmployee()
        {
            _actions.ShowModalAssignCalendarView();
        }

        public void OnAssignCalendarToEmployeeCommand()
        {
            ThrowInvalidOperationException();
        }
    }

    /// <summary>
    /// Built on the plain tree-node state and base interfaces; it rejects all four actions.
    /// </summary>
    public class AllEmployeesGroupTreeNodeViewState : TreeNodeViewState, IAllEmployeesGroupTreeNodeViewState
    {
        public AllEmployeesGroupTreeNodeViewState( 
            ITreeNodeViewPresenterFSM controllerFSM, 
            ITreeNodeViewPresenterActions actions,
            ITreeNodeViewPresenterCommandStates commandStates) : 
            base(controllerFSM, actions, commandStates)
        {
            
        }

        public void OnAddNewEmployee()
        {
            ThrowInvalidOperationException();
        }

        public void OnAssignEmployees()
        {
            ThrowInvalidOperationException();
        }

        public void OnAssignCalendarToEmployee()
        {
            ThrowInvalidOperationException();
        }
        public void OnAssignCalendarToEmployeeCommand()
        {
            ThrowInvalidOperationException();
        }
    }

    /// <summary>
    /// The only state shown here that starts the dialogs; each action switches the presenter's
    /// current state.
    /// </summary>
    public class AllEmployeesGroupTreeNodeViewIdleState : TreeNodeViewIdleState, IAllEmployeesGroupTreeNodeViewState
    {
        public AllEmployeesGroupTreeNodeViewIdleState(
            IAllEmployeesGroupTreeNodeViewPresenterFSM presenterFSM, 
            IAllEmployeesGroupTreeNodeViewPresenterActions actions,
            IAllEmployeesGroupTreeNodeViewPresenterCommandStates commandStates) : base(presenterFSM, actions, commandStates)
        {
            
        }

        public void OnAddNewEmployee()
        {
            // The cast works because the presenter passes itself as the state machine and exposes
            // the three dialog states as properties.
            PresenterFSM.CurrentState = (PresenterFSM as IAllEmployeesGroupTreeNodeViewPresenterFSM).StateAddingEmployee;
        }

        public void OnAssignEmployees()
        {
            PresenterFSM.CurrentState = (PresenterFSM as IAllEmployeesGroupTreeNodeViewPresenterFSM).StateAssigningEmployees;
        }

        public void OnAssignCalendarToEmployee()
        {
            PresenterFSM.CurrentState = (PresenterFSM as IAllEmployeesGroupTreeNodeViewPresenterFSM).StateAssigningCalendar;
        }
        /// <summary>
        /// The command variant moves to the same calendar state as OnAssignCalendarToEmployee.
        /// </summary>
        public void OnAssignCalendarToEmployeeCommand()
        {
            PresenterFSM.CurrentState = (PresenterFSM as IAllEmployeesGroupTreeNodeViewPresenterFSM).StateAssigningCalendar;
        }
    }
}
