using System;
using System.Linq;
using Dratara.Application.Views.TreeView.Core.TreeNode;

namespace Dratara.Application.Views.TreeView.Core
{
    /// <summary>
    /// The set of node views of one tree, one per node type.
    /// </summary>
    public abstract class TreeNodes
    {
        protected IBaseTreeNodeView[] _nodes;

        protected abstract IBaseTreeNodeView[] Nodes { get; }

        /// <summary>
        /// The node view of the given view type (TreeNodeData.ViewType), or null.
        /// </summary>
        public IBaseTreeNodeView GetNodeView(Type viewType)
        {
            return Nodes.FirstOrDefault(viewType.IsInstanceOfType);
        }

        public IBaseTreeNodeView[] GetNodeViews()
        {
            return Nodes.ToArray();
        }
    }
}
