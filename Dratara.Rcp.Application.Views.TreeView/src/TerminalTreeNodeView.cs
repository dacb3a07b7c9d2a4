/*
 * Node view for one terminal. Its two commands, sending configuration to that terminal and reading
 * its events, relay to the handler held by the base TreeNodeView.
 */
using Dratara.Application.Views.TreeView.Core;
using Dratara.Application.Views.TreeView.Core.TreeNode;


namespace Dratara.Rcp.Application.Views.TreeView
{
    public class TerminalTreeNodeView : TreeNodeView, ITerminalTreeNodeView, ITerminalTreeNodeViewEvents 
    {
        public TerminalTreeNodeView(ITreeView treeView) : base(treeView){}

        /// <summary>
        /// Narrows the base handler by a cast, so a handler of another type set through
        /// TreeNodeView fails here with InvalidCastException.
        /// </summary>
        public new ITerminalTreeNodeViewEvents EventsHandler 
        { 
            get 
            {
                return (ITerminalTreeNodeViewEvents)base.EventsHandler;
            }
            set 
            {
                base.EventsHandler = value;
            }
        }

        public int TypeOfFocusedTerminal { get; private set; }

        /// <summary>
        /// Both terminal commands forward to the handler.
        /// </summary>
        public void OnSendConfigurationToTerminalCommand()
        {
            EventsHandler.OnSendConfigurationToTerminalCommand();
        }

        public void OnReadEventsFromTerminalCommand()
        {
            EventsHandler.OnReadEventsFromTerminalCommand();
        }
    }
}
