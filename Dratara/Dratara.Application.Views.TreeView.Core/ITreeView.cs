using System;
using Dratara.Application.Views.TreeView.Core.TreeNode;

namespace Dratara.Application.Views.TreeView.Core
{
    /// <summary>
    /// The tree control as the node views and presenters see it. A node is named either by the
    /// TreeNodeData the tree handed out for it, or by a type and an id: the type is the node's
    /// view type or the entity type its view is named after (Group for IGroupTreeNodeView).
    /// </summary>
    public interface ITreeView
    {
        /// <summary>The selected node, or null.</summary>
        IBaseTreeNodeView SelectedNode { get; }

        void UpdateNodeData(Type type, object id, TreeNodeData nodeData);

        void ShowError(string message);

        void ChangeFocusedNodeToSpecified(Type type, int id);

        void AddChildNodeAndSelectIt(TreeNodeData parentNode, TreeNodeData childNode);

        void RemoveNode(TreeNodeData node);

        /// <summary>The node's parent node, or null for a root node.</summary>
        TreeNodeData GetParentNodeData(TreeNodeData node);

        void CollapseNode(TreeNodeData node);

        /// <summary>Expands the node, loading its children again.</summary>
        void ExpandNode(TreeNodeData node);
    }
}
