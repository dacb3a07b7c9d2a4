/*
 * Node view for the deleted-employees group, offering the same three commands as the all-employees
 * group view. Each command relays to the base TreeNodeView handler, typed as
 * IDeletedEmployeesGroupTreeNodeViewEvents.
 */
using Dratara.Application.Views.TreeView.Core;
using Dratara.Application.Views.TreeView.Core.TreeNode;

namespace Dratara.Rcp.Application.Views.TreeView
{
    public class DeletedEmployeesGroupTreeNodeView : TreeNodeView, IDeletedEmployeesGroupTreeNodeView, IDeletedEmployeesGroupTreeNodeViewEvents 
    {
        public DeletedEmployeesGroupTreeNodeView(ITreeView treeView) : base(treeView){}

        /// <summary>
        /// The getter casts the stored handler, so a handler of another events type set through the
        /// base property fails on read, not on set.
        /// </summary>
        public new IDeletedEmployeesGroupTreeNodeViewEvents EventsHandler 
        { 
            get 
            {
                return (IDeletedEmployeesGroupTreeNodeViewEvents)base.EventsHandler;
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

        public void OnAssignCalendarToEmployee()
        {
           EventsHandler.OnAssignCalendarToEmployee();
        }
    }
}
