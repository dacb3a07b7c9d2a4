/*
 * Node view for a deleted employee. Its single command, assigning a calendar to the employee,
 * relays to the handler held by the base TreeNodeView.
 */
using Dratara.Application.Views.TreeView.Core;
using Dratara.Application.Views.TreeView.Core.TreeNode;

namespace Dratara.Rcp.Application.Views.TreeView
{
    public class DeletedEmployeeTreeNodeView : TreeNodeView, IDeletedEmployeeTreeNodeView, IDeletedEmployeeTreeNodeViewEvents 
    {
        public DeletedEmployeeTreeNodeView(ITreeView treeView) : base(treeView){}

        public new IDeletedEmployeeTreeNodeViewEvents EventsHandler 
        { 
            get 
            {
                return (IDeletedEmployeeTreeNodeViewEvents)base.EventsHandler;
            }
            set 
            {
                base.EventsHandler = value;
            }
        }

        /// <summary>
        /// Throws at call time if the handler is unset or lacks IDeletedEmployeeTreeNodeViewEvents.
        /// </summary>
        public void OnAssignCalendarToEmployee()
        {
            EventsHandler.OnAssignCalendarToEmployee();
        }
    }
}
