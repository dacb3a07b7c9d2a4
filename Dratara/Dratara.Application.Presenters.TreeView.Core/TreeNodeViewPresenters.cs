/*
 * Base presenters for the tree's node types. One presenter serves all nodes of its view's type:
 * abstract members read node and child data from the datasource, and results go back through
 * View.ParentTreeView. Adding runs through states: the constructor builds the adding and idle
 * states and enters idle, and OnAddCommand switches to the adding state, running its entry. Record
 * nodes also edit and delete; a delete stopped by a concurrent change can be confirmed and retried
 * without the concurrency check. Methods that act on "this node" read View.CurrentNodeData, so the
 * tree must set it before calling in.
 */
using System;
using NLog;
using Dratara.Application.Commands;
using Dratara.Application.Presenters.Core;
using Dratara.Application.Services.Core;
using Dratara.Application.Services.Core.ServerProxy;
using Dratara.Application.Views.TreeView.Core;
using Dratara.Application.Views.TreeView.Core.TreeNode;
using Dratara.Infrastructure.Logging;
using IServiceProvider = Dratara.Application.Services.Core.IServiceProvider;

namespace Dratara.Application.Presenters.TreeView.Core
{
    /// <summary>
    /// What the node presenters share: one presenter serves every node of its view's type, and
    /// View.GetNodeId names the node the tree is working on. Setting View makes this presenter its
    /// events handler, so a derived presenter implements its view's events interface.
    /// </summary>
    public abstract class BaseTreeNodeViewPresenter<TView> :
        ITreeNodeViewPresenterFSM, ITreeNodeViewPresenterActions, ITreeNodeViewPresenterCommandStates
        where TView : class, IBaseTreeNodeView
    {
        private TView _view;
        private ITreeNodeViewState _currentState;

        /// <summary>
        /// The virtual idle-state factory is called here, inside the base constructor, so an
        /// override runs before the derived constructor body and must not rely on fields that body
        /// sets.
        /// </summary>
        protected BaseTreeNodeViewPresenter(IServiceProvider services, string viewParameters)
        {
            Services = services;
            Logger = LogManager.GetLogger(GetType().FullName);
            CommandTargetBindings = new CommandTargetBindings();
            CommandSourceAdapter = new CommandSourceAdapter();
            // The adding state is built before the idle state is entered, so both exist by the
            // time any state entry runs.
            StateAddingChildNode = new TreeNodeViewAddingChildNodeState(this, this, this);
            StateIdle = CreateTreeNodeViewIdleState();
            // Going through the setter runs StateIdle's entry during construction, before View has
            // been assigned.
            CurrentState = StateIdle;
        }

        protected IServiceProvider Services { get; private set; }

        protected Logger Logger { get; private set; }

        protected CommandTargetBindings CommandTargetBindings { get; private set; }

        protected CommandSourceAdapter CommandSourceAdapter { get; private set; }

        public TView View
        {
            get { return _view; }
            // The value must not be null, and the presenter must implement
            // IBaseTreeNodeViewEvents, or the cast below throws InvalidCastException.
            set
            {
                _view = value;
                // From here on the view forwards the tree's requests (node data, child nodes,
                // images, commands) to this presenter.
                _view.BaseEventsHandler = (IBaseTreeNodeViewEvents)this;
            }
        }

        /// <summary>The node read last, or the child node to add (AddChildNodeAndSelectIt).</summary>
        protected TreeNodeData NodeData { get; set; }

        protected TreeNodeData[] ChildNodesData { get; set; }

        protected Exception LastException { get; set; }

        protected int LastAddedRowId { get; set; }

        protected int LastUpdatedRowId { get; set; }

        protected int LastDeletedRowId { get; set; }

        /// <summary>
        /// IServerProxy is looked up again on each read; with the ServiceProvider shown, an
        /// unregistered proxy throws InvalidOperationException.
        /// </summary>
        protected Operator CurrentOperator
        {
            get { return Services.GetService<IServerProxy>().CurrentOperator; }
        }

        protected Guid CurrentSessionToken
        {
            get { return Services.GetService<IServerProxy>().CurrentSessionToken; }
        }

        /// <summary>The command target id of this node type.</summary>
        public abstract short SystemObjectCode { get; }

        #region States

        /// <summary>Setting a state runs its entry.</summary>
        public ITreeNodeViewState CurrentState
        {
            get { return _currentState; }
            // Every assignment runs StateEntry, even when the same state is assigned again, so
            // entering a state twice repeats its entry.
            set
            {
                _currentState = value;
                _currentState.StateEntry();
            }
        }

        public ITreeNodeViewState StateIdle { get; private set; }

        public ITreeNodeViewState StateAddingChildNode { get; private set; }

        protected virtual ITreeNodeViewState CreateTreeNodeViewIdleState()
        {
            return new TreeNodeViewIdleState(this, this, this);
        }

        #endregion

        #region Data

        public abstract GetDataFromDatasourceResult GetNodeDataFromDatasource();

        public abstract GetDataFromDatasourceResult GetChildNodesDataFromDatasource();

        public abstract TreeNodeImage[] GetUsedNodeImages();

        /// <summary>
        /// The datasource call is expected to fill ChildNodesData. The tree always gets an array,
        /// never null: for example, an Error result shows the loading error and returns an empty
        /// array, and a successful read that left ChildNodesData null also returns an empty one.
        /// </summary>
        public TreeNodeData[] GetChildNodesData()
        {
            if (GetChildNodesDataFromDatasource() == GetDataFromDatasourceResult.Error)
            {
                ShowLastException(StandardErrorMessages.LoadingErrorText);
                return new TreeNodeData[0];
            }
            return ChildNodesData ?? new TreeNodeData[0];
        }

        public void UpdateViewFromNodeData()
        {
            // Without node data there is nothing to name the node by, so the call is skipped.
            if (NodeData != null)
            {
                // The node is found by NodeData's ViewType and Id, not by the node the tree is
                // currently working on.
                View.ParentTreeView.UpdateNodeData(NodeData.ViewType, NodeData.Id, NodeData);
            }
        }

        public void ShowLastException(string text)
        {
            // LastException must be set by the failing datasource call beforehand, or the message
            // is built from whatever exception was stored last.
            View.ParentTreeView.ShowError(ExceptionHelper.GetErrorText(text, LastException));
        }

        #endregion

        #region Adding

        public void OnAddCommand()
        {
            // Nothing is added here; the adding state's entry takes over from this point.
            CurrentState = StateAddingChildNode;
        }

        public abstract AddViewDialogResult ShowModalAddingView();

        /// <summary>
        /// Adds the node described by NodeData under this node and selects it.
        /// </summary>
        public virtual void AddChildNodeAndSelectIt()
        {
            // The parent is the node the tree is working on, and the child is NodeData, which must
            // be filled before this call.
            View.ParentTreeView.AddChildNodeAndSelectIt(View.CurrentNodeData, NodeData);
        }

        #endregion

        public abstract void ShowDocumentView();

        /// <summary>Collapses this node.</summary>
        protected void Collapse()
        {
            View.ParentTreeView.CollapseNode(View.CurrentNodeData);
        }

        /// <summary>Expands this node, reading its child nodes again.</summary>
        protected void Expand()
        {
            View.ParentTreeView.ExpandNode(View.CurrentNodeData);
        }
    }

    /// <summary>
    /// A root (folder) node: it can be added to, not edited or deleted.
    /// </summary>
    public abstract class RootTreeNodeViewPresenter<TView> : BaseTreeNodeViewPresenter<TView>
        where TView : class, IRootTreeNodeView
    {
        protected RootTreeNodeViewPresenter(IServiceProvider services, string viewParameters)
            : base(services, viewParameters)
        {
        }
    }

    /// <summary>
    /// A node that stands for one record: it can also be edited and deleted.
    /// </summary>
    public abstract class TreeNodeViewPresenter<TView> : BaseTreeNodeViewPresenter<TView>
        where TView : class, ITreeNodeView
    {
        protected TreeNodeViewPresenter(IServiceProvider services, string viewParameters)
            : base(services, viewParameters)
        {
        }

        /// <summary>
        /// Re-declared abstract, so each record-node presenter has to supply its own idle state
        /// instead of the base TreeNodeViewIdleState.
        /// </summary>
        protected abstract override ITreeNodeViewState CreateTreeNodeViewIdleState();

        public abstract EditViewDialogResult ShowModalEditingView();

        public abstract AcceptQueryMessageDialogResult ShowModalAcceptDeletingMessage();

        public abstract DeleteSelectedRowDataFromDatasourceResult DeleteNodeDataFromDatasource();

        public abstract DeleteSelectedRowDataFromDatasourceWithoutHandlingConcurrencyResult DeleteNodeDataFromDatasourceWithoutHandlingConcurrency();

        /// <summary>
        /// Asked when the record was changed by someone else since it was read: Ok deletes it
        /// anyway.
        /// </summary>
        public virtual OptimisticConcurrencyViewDialogResult ShowModalOptimisticConcurrencyView()
        {
            // A yes answer maps to Ok, and that Ok lets OnDeleteCommand retry the delete without
            // the concurrency check.
            return Services.GetService<IViewLoader>().QueryConfirmation(StandardErrorMessages.ConcurrencyText,
                                                                         StandardMessageBoxTitles.Confirmation)
                       ? OptimisticConcurrencyViewDialogResult.Ok
                       : OptimisticConcurrencyViewDialogResult.Cancel;
        }

        /// <summary>True lets a delete unlink the records that refer to this one.</summary>
        public virtual bool AllowUnlinkRelatedObjects
        {
            get { return false; }
        }

        /// <summary>
        /// Follows AllowUnlinkRelatedObjects, so a delete unlinks related records only where a
        /// derived presenter overrides that to true.
        /// </summary>
        protected bool DeleteWithAutoUnlink
        {
            get { return AllowUnlinkRelatedObjects; }
        }

        public void OnEditCommand()
        {
            // The node is read again only after the dialog returns Ok. CurrentState must implement
            // IBaseTreeNodeViewState, or the cast throws.
            if (ShowModalEditingView() == EditViewDialogResult.Ok)
            {
                ((IBaseTreeNodeViewState)CurrentState).UpdateViewFromDatasource();
            }
        }

        /// <summary>
        /// Deletes the record after the user agreed and removes its node; a refused delete is
        /// reported with its reason.
        /// </summary>
        public void OnDeleteCommand()
        {
            // Any answer other than Ok leaves the record and the tree untouched.
            if (ShowModalAcceptDeletingMessage() != AcceptQueryMessageDialogResult.Ok)
            {
                return;
            }
            // The node is captured before any datasource call or dialog, so the node removed is
            // the one the delete started on, even if the tree points CurrentNodeData elsewhere
            // meanwhile.
            var node = View.CurrentNodeData;
            switch (DeleteNodeDataFromDatasource())
            {
                case DeleteSelectedRowDataFromDatasourceResult.ObjectDeleted:
                    View.ParentTreeView.RemoveNode(node);
                    break;
                // Nothing was deleted, and no error is shown for it.
                case DeleteSelectedRowDataFromDatasourceResult.NoObjectDeleted:
                    break;
                case DeleteSelectedRowDataFromDatasourceResult.ConcurrencyException:
                    if (ShowModalOptimisticConcurrencyView() != OptimisticConcurrencyViewDialogResult.Ok)
                    {
                        break;
                    }
                    // The second attempt runs only after the user confirmed. An ObjectDeleted
                    // result removes the node, Error shows the deleting error, and any other
                    // result passes silently.
                    var result = DeleteNodeDataFromDatasourceWithoutHandlingConcurrency();
                    if (result == DeleteSelectedRowDataFromDatasourceWithoutHandlingConcurrencyResult.ObjectDeleted)
                    {
                        View.ParentTreeView.RemoveNode(node);
                    }
                    else if (result == DeleteSelectedRowDataFromDatasourceWithoutHandlingConcurrencyResult.Error)
                    {
                        ShowLastException(StandardErrorMessages.DeletingErrorText);
                    }
                    break;
                default:
                    // Any result not listed above is reported as a deleting error built from
                    // LastException.
                    ShowLastException(StandardErrorMessages.DeletingErrorText);
                    break;
            }
        }
    }
}
