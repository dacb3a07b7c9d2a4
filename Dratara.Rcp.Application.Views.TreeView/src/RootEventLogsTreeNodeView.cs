/*
 * Root node view for event logs. It defines no commands and only narrows the base RootTreeNodeView
 * handler to IRootEventLogsTreeNodeViewEvents, with a getter cast that throws on a handler of
 * another type.
 */
using Dratara.Application.Views.TreeView.Core;
using Dratara.Application.Views.TreeView.Core.TreeNode;


namespace Dratara.Rcp.Application.Views.TreeView
{
    public class RootEventLogsTreeNodeView : RootTreeNodeView,
        IRootEventLogsTreeNodeView, IRootEventLogsTreeNodeViewEvents
    {
        public RootEventLogsTreeNodeView(ITreeView treeView) : base(treeView){}

        public new IRootEventLogsTreeNodeViewEvents EventsHandler 
        { 
            get 
            {
                return (IRootEventLogsTreeNodeViewEvents)base.EventsHandler;
            }
            set 
            {
                base.EventsHandler = value;
            }
        }

    }
}
