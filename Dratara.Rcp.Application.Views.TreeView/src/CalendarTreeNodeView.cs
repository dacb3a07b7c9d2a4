/*
 * Calendar node view that relays its two commands, editing the date list and copying the calendar,
 * to the handler stored in the base TreeNodeView.
 */
using Dratara.Application.Views.TreeView.Core;
using Dratara.Application.Views.TreeView.Core.TreeNode;

namespace Dratara.Rcp.Application.Views.TreeView
{
    public class CalendarTreeNodeView : TreeNodeView, ICalendarTreeNodeView, ICalendarTreeNodeViewEvents 
    {
        public CalendarTreeNodeView(ITreeView treeView) : base(treeView){}

        public new ICalendarTreeNodeViewEvents EventsHandler 
        { 
            get 
            {
                return (ICalendarTreeNodeViewEvents)base.EventsHandler;
            }
            set 
            {
                base.EventsHandler = value;
            }
        }

        /// <summary>
        /// Reads the handler through the casting getter, so the call throws if no handler is set or
        /// if the stored one lacks ICalendarTreeNodeViewEvents.
        /// </summary>
        public void OnEditCalendarDateListCommand()
        {
           EventsHandler.OnEditCalendarDateListCommand();
        }

        public void OnCopyCalendarCommand()
        {
            EventsHandler.OnCopyCalendarCommand();
        }
    }
}
