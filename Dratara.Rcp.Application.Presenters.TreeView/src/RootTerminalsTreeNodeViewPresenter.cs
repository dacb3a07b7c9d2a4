/*
 * Presents the root of the terminals branch. Its child count and child nodes come from
 * ITerminalProxyService.GetAll, one leaf per terminal with the terminal as Entity. Load failures
 * are caught, stored in LastException and reported as Error. The two commands fetch the terminal
 * list afresh and hand it, with the parent tree view, to TerminalCommunication, which talks to
 * each terminal and reports failures on that tree.
 */
using System;
using System.Linq;
using Dratara.Application.Presenters.Core;
using Dratara.Application.Presenters.TreeView.Core;
using Dratara.Application.Services.Core.ServerProxy;
using Dratara.Application.Views.TreeView.Core;
using Dratara.Rcp.Application.Presenters.TreeView.Properties;
using Dratara.Rcp.Application.Services.Data;
using Dratara.Rcp.Application.Views.TreeView;
using Dratara.Rcp.Domain.Localization;
using IServiceProvider = Dratara.Application.Services.Core.IServiceProvider;

namespace Dratara.Rcp.Application.Presenters.TreeView
{
    /// <summary>
    /// Root node of the terminals: one child per terminal the server holds. Its commands send
    /// configuration to, or read events from, every terminal. Terminals are not added here and
    /// have no list window, so add and the document view throw NotSupportedException.
    /// </summary>
    public class RootTerminalsTreeNodeViewPresenter : RootTreeNodeViewPresenter<IRootTerminalsTreeNodeView>, IRootTerminalsTreeNodeViewPresenter
    {
        /// <summary>
        /// Folder image for this node, terminal image for each child; both must equal the Keys
        /// registered in _usedNodeImages.
        /// </summary>
        private const string TERMINAL_FOLDER_IMAGE_KEY = "TerminalFolder";
        private const string TERMINAL_IMAGE_KEY = "Terminal";

        private readonly TreeNodeImage[] _usedNodeImages;

        public RootTerminalsTreeNodeViewPresenter(IServiceProvider services, string viewParameters)
            : base(services, viewParameters)
        {
            _usedNodeImages = new[]
                {
                    new TreeNodeImage { Image = Resources.terminal_folder_16x16, Key = TERMINAL_FOLDER_IMAGE_KEY },
                    new TreeNodeImage { Image = Resources.terminal_16x16, Key = TERMINAL_IMAGE_KEY }
                };
        }

        /// <summary>
        /// Resolved on every access, so each use fetches the service again.
        /// </summary>
        private ITerminalProxyService TerminalService
        {
            get { return Services.GetService<IServerProxy>().GetService<ITerminalProxyService>(); }
        }

        public override GetDataFromDatasourceResult GetNodeDataFromDatasource()
        {
            try
            {
                // Id is null because the root stands for no single record; ChildNodesCount fetches
                // the whole terminal list only to count it.
                NodeData = new TreeNodeData
                {
                    Caption = SystemObjectsNamesLocalization.TerminalPlural,
                    ChildNodesCount = TerminalService.GetAll().Count(),
                    Id = null,
                    ImageKey = TERMINAL_FOLDER_IMAGE_KEY,
                    ViewType = typeof(IRootTerminalsTreeNodeView)
                };
                return GetDataFromDatasourceResult.Ok;
            }
            catch (Exception ex)
            {
                LastException = ex;
                return GetDataFromDatasourceResult.Error;
            }
        }

        public override GetDataFromDatasourceResult GetChildNodesDataFromDatasource()
        {
            try
            {
                // Each terminal becomes a leaf captioned with its name; an empty list gives an
                // empty array, and a failure in the fetch or in ToArray is caught below.
                ChildNodesData = TerminalService.GetAll().Select(terminal => new TreeNodeData
                {
                    Caption = terminal.Name,
                    ChildNodesCount = 0,
                    Id = terminal.ID,
                    ImageKey = TERMINAL_IMAGE_KEY,
                    Entity = terminal,
                    ViewType = typeof(ITerminalTreeNodeView)
                }).ToArray();
                return GetDataFromDatasourceResult.Ok;
            }
            catch (Exception ex)
            {
                LastException = ex;
                return GetDataFromDatasourceResult.Error;
            }
        }

        public override TreeNodeImage[] GetUsedNodeImages()
        {
            return _usedNodeImages;
        }

        public override AddViewDialogResult ShowModalAddingView()
        {
            throw new NotSupportedException();
        }

        public override void ShowDocumentView()
        {
            throw new NotSupportedException();
        }

        public void OnSendConfigurationToAllTeminalasCommand()
        {
            // The list is fetched when the command runs, so it reflects the server now, not the
            // children shown. A failure fetching it is not caught here and reaches the caller.
            TerminalCommunication.SendConfiguration(Services, View.ParentTreeView, TerminalService.GetAll());
        }

        public void OnReadEventsFromAllTerminalsCommand()
        {
            // Same flow as the send command, reading events instead of sending configuration.
            TerminalCommunication.ReadEvents(Services, View.ParentTreeView, TerminalService.GetAll());
        }

        public new IRootTerminalsTreeNodeView View
        {
            get { return (IRootTerminalsTreeNodeView)base.View; }
            set { base.View = value; }
        }

        /// <summary>
        /// Reloads through the current state first, so callers get NodeData as it stands after that
        /// reload.
        /// </summary>
        public TreeNodeData GetNodeData()
        {
            CurrentState.UpdateViewFromDatasource();
            return NodeData;
        }

        public override short SystemObjectCode
        {
            // Same code as the terminal node, so both nodes belong to the same system object.
            get { return 1033; }
        }
    }
}
