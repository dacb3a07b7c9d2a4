/*
 * Root node view for year calendars. It has no commands and only narrows the base RootTreeNodeView
 * handler to IRootYearCalendarsTreeNodeViewEvents, using a getter cast that throws on a handler of
 * another type.
 */
using Dratara.Application.Views.TreeView.Core;
using Dratara.Application.Views.TreeView.Core.TreeNode;


namespace Dratara.Rcp.Application.Views.TreeView
{
    public class RootYearCalendarsTreeNodeView : RootTreeNodeView, IRootYearCalendarsTreeNodeView, IRootYearCalendarsTreeNodeViewEvents 
    {
        public RootYearCalendarsTreeNodeView(ITreeView treeView) : base(treeView){}

        public new IRootYearCalendarsTreeNodeViewEvents EventsHandler 
        { 
            get 
            {
                return (IRootYearCalendarsTreeNodeViewEvents)base.EventsHandler;
            }
            set 
            {
                base.EventsHandler = value;
            }
        }

    }
}
