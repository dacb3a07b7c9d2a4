/*
 * Shows one terminal as a leaf node of the tree, loading it from the terminal proxy service by the
 * view's node id. GetNodeDataFromDatasource turns the terminal into the node's caption, id, image
 * key and entity. GetChildNodesDataFromDatasource always returns an empty child list. The two
 * command handlers look the terminal up again and pass it to TerminalCommunication together with
 * the tree that owns the view. View must hold an ITerminalTreeNodeView before the data or command
 * methods run, because they read the node id or the parent tree through it.
 */
using System;
using Dratara.Application.Presenters.Core;
using Dratara.Application.Presenters.TreeView.Core;
using Dratara.Application.Services.Core.ServerProxy;
using Dratara.Application.Views.TreeView.Core;
using Dratara.Rcp.Application.Presenters.TreeView.Properties;
using Dratara.Rcp.Application.Services.Data;
using Dratara.Rcp.Application.Views.TreeView;
using Dratara.Rcp.Domain.Entities;
using IServiceProvider = Dratara.Application.Services.Core.IServiceProvider;

namespace Dratara.Rcp.Application.Presenters.TreeView
{
    /// <summary>
    /// Tree node presenter for one terminal: its commands send it configuration and read its
    /// events. The node has no children; add, edit, delete and the document view throw
    /// NotSupportedException.
    /// </summary>
    public class TerminalTreeNodeViewPresenter : ReadOnlyTreeNodeViewPresenter<ITerminalTreeNodeView>, ITerminalTreeNodeViewPresenter
    {
        /// <summary>
        /// Used both as the node data's ImageKey and as the key of the only entry in
        /// _usedNodeImages; the two must stay equal so that the node's key names an image this
        /// presenter declares.
        /// </summary>
        private const string TERMINAL_IMAGE_KEY = "Terminal";

        private readonly TreeNodeImage[] _usedNodeImages;

        public TerminalTreeNodeViewPresenter(IServiceProvider services, string viewParameters)
            : base(services, viewParameters)
        {
            // Built once per presenter, so GetUsedNodeImages returns the same array on every call.
            _usedNodeImages = new[]
                {
                    new TreeNodeImage { Image = Resources.terminal_16x16, Key = TERMINAL_IMAGE_KEY }
                };
        }

        /// <summary>The terminal of the node the view is working on.</summary>
        private Terminal GetTerminal()
        {
            // Looks the terminal up again on every call instead of reusing NodeData.Entity; the
            // view's node id is cast to int for GetById.
            return Services.GetService<IServerProxy>().GetService<ITerminalProxyService>().GetById((int)View.GetNodeId());
        }

        public override GetDataFromDatasourceResult GetNodeDataFromDatasource()
        {
            try
            {
                var terminal = GetTerminal();
                // ChildNodesCount is 0 to agree with GetChildNodesDataFromDatasource, which never
                // returns children.
                NodeData = new TreeNodeData
                {
                    Caption = terminal.Name,
                    ChildNodesCount = 0,
                    Id = terminal.ID,
                    ImageKey = TERMINAL_IMAGE_KEY,
                    Entity = terminal,
                    ViewType = typeof(ITerminalTreeNodeView)
                };
                return GetDataFromDatasourceResult.Ok;
            }
            catch (Exception ex)
            {
                // Any failure, whether from the proxy lookup or from reading Name on a null
                // result, is kept in LastException and reported as Error instead of being thrown;
                // NodeData then keeps its previous value.
                LastException = ex;
                return GetDataFromDatasourceResult.Error;
            }
        }

        public override GetDataFromDatasourceResult GetChildNodesDataFromDatasource()
        {
            ChildNodesData = new TreeNodeData[0];
            return GetDataFromDatasourceResult.Ok;
        }

        public override TreeNodeImage[] GetUsedNodeImages()
        {
            return _usedNodeImages;
        }

        public void OnSendConfigurationToTerminalCommand()
        {
            // Wraps the terminal in a one-element array for TerminalCommunication; a failed lookup
            // in GetTerminal throws out of this handler, unlike in GetNodeDataFromDatasource.
            TerminalCommunication.SendConfiguration(Services, View.ParentTreeView, new[] { GetTerminal() });
        }

        public void OnReadEventsFromTerminalCommand()
        {
            TerminalCommunication.ReadEvents(Services, View.ParentTreeView, new[] { GetTerminal() });
        }

        public new ITerminalTreeNodeView View
        {
            // Returns null while base.View is unset, and throws InvalidCastException if it holds a
            // view of another type.
            get { return (ITerminalTreeNodeView)base.View; }
            set { base.View = value; }
        }

        public override short SystemObjectCode
        {
            get { return 1033; }
        }
    }
}
