/*
 * Employee node view with no commands of its own; it only narrows the base TreeNodeView handler to
 * IEmployeeTreeNodeViewEvents by casting in the getter.
 */
using Dratara.Application.Views.TreeView.Core;
using Dratara.Application.Views.TreeView.Core.TreeNode;

namespace Dratara.Rcp.Application.Views.TreeView
{
    public class EmployeeTreeNodeView : TreeNodeView, IEmployeeTreeNodeView, IEmployeeTreeNodeViewEvents 
    {
        public EmployeeTreeNodeView(ITreeView treeView) : base(treeView){}

        public new IEmployeeTreeNodeViewEvents EventsHandler 
        { 
            get 
            {
                return (IEmployeeTreeNodeViewEvents)base.EventsHandler;
            }
            set 
            {
                base.EventsHandler = value;
            }
        }

    }
}
