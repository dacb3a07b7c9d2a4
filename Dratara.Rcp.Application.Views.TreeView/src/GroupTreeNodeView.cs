/*
 * Group node view whose four commands relay to the handler held by the base TreeNodeView. The
 * commands add and assign employees and assign a calendar either to the group or to an employee.
 */
using Dratara.Application.Views.TreeView.Core;
using Dratara.Application.Views.TreeView.Core.TreeNode;

namespace Dratara.Rcp.Application.Views.TreeView
{
    public class GroupTreeNodeView : TreeNodeView, IGroupTreeNodeView, IGroupTreeNodeViewEvents 
    {
        public GroupTreeNodeView(ITreeView treeView) : base(treeView){}

        public new IGroupTreeNodeViewEvents EventsHandler 
        { 
            get 
            {
                return (IGroupTreeNodeViewEvents)base.EventsHandler;
            }
            set 
            {
                base.EventsHandler = value;
            }
        }
        
        public void OnAddNewEmployee()
        {
            EventsHandler.OnAddNewEmployee();
        }

        public void OnAssignEmployees()
        {
            EventsHandler.OnAssignEmployees();
        }

        /// <summary>
        /// Only this node adds a group-level calendar assignment. A missing or mistyped handler
        /// makes each of these calls throw.
        /// </summary>
        public void OnAssignCalendarToGroup()
        {
            EventsHandler.OnAssignCalendarToGroup();
        }

        public void OnAssignCalendarToEmployee()
        {
            EventsHandler.OnAssignCalendarToEmployee();
        }
    }
}
