/*
 * Root node view for calendars, derived from RootTreeNodeView. It defines no commands and only
 * narrows the base handler to IRootCalendarsTreeNodeViewEvents through a cast in the getter, which
 * throws if the stored handler has another type.
 */
using Dratara.Application.Views.TreeView.Core;
using Dratara.Application.Views.TreeView.Core.TreeNode;


namespace Dratara.Rcp.Application.Views.TreeView
{
    public class RootCalendarsTreeNodeView : RootTreeNodeView, IRootCalendarsTreeNodeView, IRootCalendarsTreeNodeViewEvents 
    {
        public RootCalendarsTreeNodeView(ITreeView treeView) : base(treeView){}

        public new IRootCalendarsTreeNodeViewEvents EventsHandler 
        { 
            get 
            {
                return (IRootCalendarsTreeNodeViewEvents)base.EventsHandler;
            }
            set 
            {
                base.EventsHandler = value;
            }
        }

    }
}
