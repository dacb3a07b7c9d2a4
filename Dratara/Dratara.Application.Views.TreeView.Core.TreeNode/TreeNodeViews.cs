using Dratara.Application.Commands;
using Dratara.Application.Views.TreeView.Core;

namespace Dratara.Application.Views.TreeView.Core.TreeNode
{
    /// <summary>
    /// A node view stands for every node of one type. The tree sets CurrentNodeData to the node
    /// it works on before it calls the view's events handler, so GetNodeId names that node.
    /// </summary>
    public interface IBaseTreeNodeView
    {
        ITreeView ParentTreeView { get; }

        TreeNodeData CurrentNodeData { get; set; }

        IBaseTreeNodeViewEvents BaseEventsHandler { get; set; }

        object GetNodeId();

        object GetParentNodeId();
    }

    public interface ITreeNodeView : IBaseTreeNodeView
    {
    }

    public interface IRootTreeNodeView : IBaseTreeNodeView
    {
    }

    /// <summary>
    /// What the tree asks of a node's presenter.
    /// </summary>
    public interface IBaseTreeNodeViewEvents
    {
        TreeNodeData GetNodeData();

        TreeNodeData[] GetChildNodesData();

        TreeNodeImage[] GetUsedNodeImages();

        void ShowDocumentView();

        void OnAddCommand();
    }

    public interface ITreeNodeViewEvents : IBaseTreeNodeViewEvents
    {
        void OnEditCommand();

        void OnDeleteCommand();
    }

    public interface IRootTreeNodeViewEvents : IBaseTreeNodeViewEvents
    {
    }

    /// <summary>
    /// The tree calls a node view's events, and the view forwards them to its events handler
    /// (the presenter), as it does its own commands.
    /// </summary>
    public abstract class BaseTreeNodeView : IBaseTreeNodeView, ICommandSource, IBaseTreeNodeViewEvents
    {
        protected BaseTreeNodeView(ITreeView treeView)
        {
            ParentTreeView = treeView;
        }

        public ITreeView ParentTreeView { get; private set; }

        public TreeNodeData CurrentNodeData { get; set; }

        public IBaseTreeNodeViewEvents BaseEventsHandler { get; set; }

        public object GetNodeId()
        {
            return CurrentNodeData == null ? null : CurrentNodeData.Id;
        }

        public object GetParentNodeId()
        {
            return CurrentNodeData == null ? null : CurrentNodeData.ParentIdentity;
        }

        public TreeNodeData GetNodeData()
        {
            return BaseEventsHandler.GetNodeData();
        }

        public TreeNodeData[] GetChildNodesData()
        {
            return BaseEventsHandler.GetChildNodesData();
        }

        public TreeNodeImage[] GetUsedNodeImages()
        {
            return BaseEventsHandler.GetUsedNodeImages();
        }

        public void ShowDocumentView()
        {
            BaseEventsHandler.ShowDocumentView();
        }

        public void OnAddCommand()
        {
            BaseEventsHandler.OnAddCommand();
        }
    }

    public class TreeNodeView : BaseTreeNodeView, ITreeNodeView, ITreeNodeViewEvents
    {
        public TreeNodeView(ITreeView treeView) : base(treeView)
        {
        }

        public ITreeNodeViewEvents EventsHandler
        {
            get { return (ITreeNodeViewEvents)BaseEventsHandler; }
            set { BaseEventsHandler = value; }
        }

        public void OnEditCommand()
        {
            EventsHandler.OnEditCommand();
        }

        public void OnDeleteCommand()
        {
            EventsHandler.OnDeleteCommand();
        }
    }

    public class RootTreeNodeView : BaseTreeNodeView, IRootTreeNodeView, IRootTreeNodeViewEvents
    {
        public RootTreeNodeView(ITreeView treeView) : base(treeView)
        {
        }

        public IRootTreeNodeViewEvents EventsHandler
        {
            get { return (IRootTreeNodeViewEvents)BaseEventsHandler; }
            set { BaseEventsHandler = value; }
        }
    }
}
