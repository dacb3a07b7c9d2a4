/*
 * Base for node presenters whose nodes cannot be added, edited, deleted or opened as a document;
 * each of those overrides throws NotSupportedException. It gives such nodes the plain
 * TreeNodeViewIdleState. Its GetNodeData method refreshes through the current state before handing
 * back NodeData.
 */
using System;
using Dratara.Application.Presenters.Core;
using Dratara.Application.Presenters.TreeView.Core;
using Dratara.Application.Views.TreeView.Core;
using Dratara.Application.Views.TreeView.Core.TreeNode;
using IServiceProvider = Dratara.Application.Services.Core.IServiceProvider;

namespace Dratara.Rcp.Application.Presenters.TreeView
{
    /// <summary>
    /// Base of the node presenters whose nodes have no add, edit, delete or document view of their
    /// own: those operations throw NotSupportedException, which the tree reports as unavailable.
    /// </summary>
    public abstract class ReadOnlyTreeNodeViewPresenter<TView> : TreeNodeViewPresenter<TView>
        where TView : class, ITreeNodeView
    {
        protected ReadOnlyTreeNodeViewPresenter(IServiceProvider services, string viewParameters)
            : base(services, viewParameters)
        {
        }

        public override AddViewDialogResult ShowModalAddingView()
        {
            throw new NotSupportedException();
        }

        public override EditViewDialogResult ShowModalEditingView()
        {
            throw new NotSupportedException();
        }

        public override AcceptQueryMessageDialogResult ShowModalAcceptDeletingMessage()
        {
            throw new NotSupportedException();
        }

        public override DeleteSelectedRowDataFromDatasourceResult DeleteNodeDataFromDatasource()
        {
            throw new NotSupportedException();
        }

        public override DeleteSelectedRowDataFromDatasourceWithoutHandlingConcurrencyResult DeleteNodeDataFromDatasourceWithoutHandlingConcurrency()
        {
            throw new NotSupportedException();
        }

        public override void ShowDocumentView()
        {
            throw new NotSupportedException();
        }

        protected override ITreeNodeViewState CreateTreeNodeViewIdleState()
        {
            // The presenter passes itself as FSM, actions and command states, so the idle state
            // drives this same object.
            return new TreeNodeViewIdleState(this, this, this);
        }

        /// <summary>
        /// The current state reloads first, so callers get NodeData as it stands after that reload;
        /// a current state that is not an IBaseTreeNodeViewState makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public TreeNodeData GetNodeData()
        {
            ((IBaseTreeNodeViewState)CurrentState).UpdateViewFromDatasource();
            return NodeData;
        }
    }
}
