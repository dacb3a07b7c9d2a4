/*
 * Defines the tree node presenter's state machine. Each state receives the presenter as
 * ITreeNodeViewPresenterFSM, which it uses to switch CurrentState, and as
 * ITreeNodeViewPresenterActions, which it uses to read data and update the view. TreeNodeViewState
 * refreshes a node by reading it and then either showing the data or reporting the failure. The
 * adding-child state does all its work in StateEntry, driven by the add dialog's result. Several
 * result enums give more than one name to the same value, so every comparison against Ok or Error
 * also matches their aliases.
 */
using System;
using Dratara.Application.Presenters.Core;

namespace Dratara.Application.Presenters.TreeView.Core
{
    /// <summary>
    /// A read from the data source; the parts name success Ok, Success and DataReceived, and
    /// failure Error, Failure, Failed and DataReceivedWithError.
    /// </summary>
    public enum GetDataFromDatasourceResult
    {
        Ok,
        Success = Ok,
        DataReceived = Ok,
        Error,
        Failure = Error,
        Failed = Error,
        DataReceivedWithError = Error,
        /// <summary>
        /// Numbered 2, after Error's value of 1; UpdateViewFromDatasource neither shows data nor
        /// reports an error for it, so the view stays as it was.
        /// </summary>
        NoDataReceived
    }

    public enum DeleteSelectedRowDataFromDatasourceResult
    {
        ObjectDeleted,
        NoObjectDeleted,
        ConcurrencyException,
        ServiceException,
        LinkedObjectsException,
        OtherException
    }

    public enum DeleteSelectedRowDataFromDatasourceWithoutHandlingConcurrencyResult
    {
        ObjectDeleted,
        NoObjectDeleted,
        Error
    }

    public interface IBaseTreeNodeViewState
    {
        void UpdateViewFromDatasource();
    }

    public interface ITreeNodeViewState : IBaseTreeNodeViewState
    {
        /// <summary>Runs when the presenter enters the state.</summary>
        void StateEntry();
    }

    public interface ITreeNodeViewPresenterFSM
    {
        ITreeNodeViewState CurrentState { get; set; }

        /// <summary>
        /// The state that every completed add returns to; states read it on each transition instead
        /// of keeping their own copy.
        /// </summary>
        ITreeNodeViewState StateIdle { get; }
    }

    public interface ITreeNodeViewPresenterActions
    {
        GetDataFromDatasourceResult GetNodeDataFromDatasource();

        AddViewDialogResult ShowModalAddingView();

        void AddChildNodeAndSelectIt();

        /// <summary>Shows the node data just read on the node.</summary>
        void UpdateViewFromNodeData();

        /// <summary>Shows the text with the last exception's message.</summary>
        void ShowLastException(string text);
    }

    public interface ITreeNodeViewPresenterCommandStates
    {
    }

    public abstract class TreeNodeViewState : ITreeNodeViewState
    {
        protected TreeNodeViewState(ITreeNodeViewPresenterFSM presenterFSM, ITreeNodeViewPresenterActions actions,
                                    ITreeNodeViewPresenterCommandStates commandStates)
        {
            // Stored as given with no null check; a null reference fails only when a state method
            // first uses it.
            PresenterFSM = presenterFSM;
            Actions = actions;
            CommandStates = commandStates;
        }

        public ITreeNodeViewPresenterFSM PresenterFSM { get; private set; }

        protected ITreeNodeViewPresenterActions Actions { get; private set; }

        protected ITreeNodeViewPresenterCommandStates CommandStates { get; private set; }

        /// <summary>
        /// Does nothing by default; only states that act on entry, such as the adding-child state,
        /// override it.
        /// </summary>
        public virtual void StateEntry()
        {
        }

        /// <summary>
        /// Reads the node again and shows it; a failed read is reported on the tree.
        /// </summary>
        public virtual void UpdateViewFromDatasource()
        {
            var result = Actions.GetNodeDataFromDatasource();
            if (result == GetDataFromDatasourceResult.Error)
            {
                // A failed read, such as a proxy exception stored by the presenter, comes back as
                // Error and shows the fixed loading text; UpdateViewFromNodeData is skipped, so
                // the node keeps its old display.
                Actions.ShowLastException(StandardErrorMessages.LoadingErrorText);
            }
            else if (result == GetDataFromDatasourceResult.Ok)
            {
                Actions.UpdateViewFromNodeData();
            }
        }

        protected void ThrowInvalidOperationException()
        {
            // Lets derived states reject a call that is not valid in them; the message names the
            // concrete class, for example "Operation not allowed in TreeNodeViewIdleState".
            throw new InvalidOperationException("Operation not allowed in " + GetType().Name);
        }
    }

    /// <summary>
    /// Adds nothing to the base class: in the idle state, refresh works and entry does nothing.
    /// </summary>
    public class TreeNodeViewIdleState : TreeNodeViewState
    {
        public TreeNodeViewIdleState(ITreeNodeViewPresenterFSM presenterFSM, ITreeNodeViewPresenterActions actions,
                                     ITreeNodeViewPresenterCommandStates commandStates)
            : base(presenterFSM, actions, commandStates)
        {
        }
    }

    /// <summary>
    /// Opens the add dialog on entry; an added row becomes a child node. Every outcome returns to
    /// idle.
    /// </summary>
    public class TreeNodeViewAddingChildNodeState : TreeNodeViewState
    {
        public TreeNodeViewAddingChildNodeState(ITreeNodeViewPresenterFSM presenterFSM, ITreeNodeViewPresenterActions actions,
                                                ITreeNodeViewPresenterCommandStates commandStates)
            : base(presenterFSM, actions, commandStates)
        {
        }

        public override void StateEntry()
        {
            // The switch acts on the result once ShowModalAddingView returns.
            switch (Actions.ShowModalAddingView())
            {
                // Also matches OK, Added and DialogResultOk, which share its value; the child is
                // added and selected before the state changes.
                case AddViewDialogResult.Ok:
                    Actions.AddChildNodeAndSelectIt();
                    Success();
                    break;
                case AddViewDialogResult.Canceled:
                    Canceled();
                    break;
                // Reached for Error and for any value outside the named members.
                default:
                    Error();
                    break;
            }
        }

        /// <summary>
        /// Virtual so a derived state can do more on each outcome; these base versions all just
        /// return to StateIdle.
        /// </summary>
        public virtual void Success()
        {
            PresenterFSM.CurrentState = PresenterFSM.StateIdle;
        }

        public virtual void Canceled()
        {
            PresenterFSM.CurrentState = PresenterFSM.StateIdle;
        }

        public virtual void Error()
        {
            PresenterFSM.CurrentState = PresenterFSM.StateIdle;
        }
    }
}
