using System;
using System.Drawing;

namespace Dratara.Application.Views.TreeView.Core
{
    /// <summary>
    /// What a presenter tells the tree about one node: ViewType picks the node view (and so the
    /// presenter) that handles it, Id and ParentIdentity are what that view's GetNodeId and
    /// GetParentNodeId return while the tree works on the node.
    /// </summary>
    public class TreeNodeData
    {
        public string Caption { get; set; }
        public int ChildNodesCount { get; set; }
        public object Id { get; set; }
        public string ImageKey { get; set; }
        public object Entity { get; set; }
        public Type ViewType { get; set; }
        public object ParentIdentity { get; set; }
    }

    public class TreeNodeImage
    {
        public Image Image { get; set; }
        public string Key { get; set; }
    }
}
