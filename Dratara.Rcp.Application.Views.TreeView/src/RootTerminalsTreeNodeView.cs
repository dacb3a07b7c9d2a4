/*
 * Root node view for terminals. Its two commands, sending configuration to all terminals and
 * reading events from all of them, relay to the handler held by the base RootTreeNodeView.
 */
using Dratara.Application.Views.TreeView.Core;
using Dratara.Application.Views.TreeView.Core.TreeNode;

namespace Dratara.Rcp.Application.Views.TreeView
{
    public class RootTerminalsTreeNodeView : RootTreeNodeView, IRootTerminalsTreeNodeView, IRootTerminalsTreeNodeViewEvents 
    {
        public RootTerminalsTreeNodeView(ITreeView treeView) : base(treeView){}

        /// <summary>
        /// The getter casts, so a handler set through the base type without
        /// IRootTerminalsTreeNodeViewEvents throws InvalidCastException here, before either command
        /// runs.
        /// </summary>
        public new IRootTerminalsTreeNodeViewEvents EventsHandler 
        { 
            get 
            {
                return (IRootTerminalsTreeNodeViewEvents)base.EventsHandler;
            }
            set 
            {
                base.EventsHandler = value;
            }
        }

        /// <summary>
        /// Both commands forward to the handler, which must be set before they are invoked.
        /// </summary>
        public void OnSendConfigurationToAllTeminalasCommand()
        {
            EventsHandler.OnSendConfigurationToAllTeminalasCommand();
        }

        public void OnReadEventsFromAllTerminalsCommand()
        {
            EventsHandler.OnReadEventsFromAllTerminalsCommand();
        }
    }
}
