/*
 * Root node view for groups. Its one command, assigning a calendar to a group, relays to the
 * handler held by the base RootTreeNodeView.
 */
using Dratara.Application.Views.TreeView.Core;
using Dratara.Application.Views.TreeView.Core.TreeNode;

namespace Dratara.Rcp.Application.Views.TreeView
{
    public class RootGroupsTreeNodeView : RootTreeNodeView, IRootGroupsTreeNodeView, IRootGroupsTreeNodeViewEvents 
    {
        public RootGroupsTreeNodeView(ITreeView treeView) : base(treeView){}

        public new IRootGroupsTreeNodeViewEvents EventsHandler 
        { 
            get 
            {
                return (IRootGroupsTreeNodeViewEvents)base.EventsHandler;
            }
            set 
            {
                base.EventsHandler = value;
            }
        }

        /// <summary>
        /// Fails with an exception if the handler is unset or lacks IRootGroupsTreeNodeViewEvents.
        /// </summary>
        public void OnAssignCalendarToGroupCommand()
        {
            EventsHandler.OnAssignCalendarToGroupCommand();
        }

    }
}
