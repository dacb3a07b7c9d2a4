/*
 * Node view for the all-employees group: its three commands relay to an events handler kept in the
 * base TreeNodeView, which is read back through a narrower interface.
 */
using Dratara.Application.Views.TreeView.Core;
using Dratara.Application.Views.TreeView.Core.TreeNode;

namespace Dratara.Rcp.Application.Views.TreeView
{
    public class AllEmployeesGroupTreeNodeView : TreeNodeView, IAllEmployeesGroupTreeNodeView, IAllEmployeesGroupTreeNodeViewEvents 
    {
        public AllEmployeesGroupTreeNodeView(ITreeView treeView) : base(treeView){}

        /// <summary>
        /// Hides the base property, and the cast throws InvalidCastException if a handler set
        /// through the base type lacks this interface.
        /// </summary>
        public new IAllEmployeesGroupTreeNodeViewEvents EventsHandler 
        { 
            get 
            {
                return (IAllEmployeesGroupTreeNodeViewEvents)base.EventsHandler;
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
