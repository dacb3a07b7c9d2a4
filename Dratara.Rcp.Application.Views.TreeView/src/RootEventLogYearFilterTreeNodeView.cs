/*
 * Root node view for the event-log year filter. It has no commands and only exposes the base
 * RootTreeNodeView handler as IRootEventLogYearFilterTreeNodeViewEvents, and the getter's cast
 * throws if the stored handler has another type.
 */
using Dratara.Application.Views.TreeView.Core;
using Dratara.Application.Views.TreeView.Core.TreeNode;

namespace Dratara.Rcp.Application.Views.TreeView
{
    public class RootEventLogYearFilterTreeNodeView : RootTreeNodeView, 
        IRootEventLogYearFilterTreeNodeView, IRootEventLogYearFilterTreeNodeViewEvents
    {
        public RootEventLogYearFilterTreeNodeView(ITreeView treeView) : base(treeView){}

        public new IRootEventLogYearFilterTreeNodeViewEvents EventsHandler 
        { 
            get 
            {
                return (IRootEventLogYearFilterTreeNodeViewEvents)base.EventsHandler;
            }
            set 
            {
                base.EventsHandler = value;
            }
        }

    }
}
