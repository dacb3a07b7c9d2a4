/*
 * Root node view for the event-log month filter. It has no commands and only exposes the base
 * RootTreeNodeView handler as IRootEventLogMonthFilterTreeNodeViewEvents, and the getter's cast
 * throws if the stored handler has another type.
 */
using Dratara.Application.Views.TreeView.Core;
using Dratara.Application.Views.TreeView.Core.TreeNode;

namespace Dratara.Rcp.Application.Views.TreeView
{
    public class RootEventLogMonthFilterTreeNodeView : RootTreeNodeView,
        IRootEventLogMonthFilterTreeNodeView, IRootEventLogMonthFilterTreeNodeViewEvents
    {
        public RootEventLogMonthFilterTreeNodeView(ITreeView treeView) : base(treeView){}

        public new IRootEventLogMonthFilterTreeNodeViewEvents EventsHandler 
        { 
            get 
            {
                return (IRootEventLogMonthFilterTreeNodeViewEvents)base.EventsHandler;
            }
            set 
            {
                base.EventsHandler = value;
            }
        }
    }
}
