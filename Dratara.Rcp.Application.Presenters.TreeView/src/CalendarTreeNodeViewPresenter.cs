/*
 * Shows one calendar as a leaf node of the tree, loading its caption and entity from the calendar
 * proxy service by the node's id. Loading errors are stored in LastException and reported as a
 * result code instead of being thrown. The copy command relies on call order: ShowDialog hands its
 * outcome to AddDialogResultCallback, which stores it in _modalAddingViewResult, and that field is
 * read right after ShowDialog returns.
 */
using System;
using Dratara.Application.Presenters.Core;
using Dratara.Application.Presenters.StandardView.Core;
using Dratara.Application.Presenters.TreeView.Core;
using Dratara.Application.Services.Core.ServerProxy;
using Dratara.Application.Views.TreeView.Core;
using Dratara.Rcp.Application.Presenters.StandardView;
using Dratara.Rcp.Application.Presenters.TreeView.Properties;
using Dratara.Rcp.Application.Services.Data;
using Dratara.Rcp.Application.Views.TreeView;
using IServiceProvider = Dratara.Application.Services.Core.IServiceProvider;

namespace Dratara.Rcp.Application.Presenters.TreeView
{
    /// <summary>
    /// Tree node presenter for one calendar under its year node. Its commands edit the
    /// calendar's date list and copy the calendar (with its days) into a new calendar of the same
    /// year, which is added beside it. Add, edit, delete and the document view throw
    /// NotSupportedException.
    /// </summary>
    public class CalendarTreeNodeViewPresenter : ReadOnlyTreeNodeViewPresenter<ICalendarTreeNodeView>, ICalendarTreeNodeViewPresenter
    {
        private const string CALENDAR_IMAGE_KEY = "Calendar";

        private readonly TreeNodeImage[] _usedNodeImages;
        /// <summary>
        /// Written only by AddDialogResultCallback and read by OnCopyCalendarCommand once the add
        /// dialog has closed.
        /// </summary>
        private AddViewDialogResult _modalAddingViewResult;

        public CalendarTreeNodeViewPresenter(IServiceProvider services, string viewParameters)
            : base(services, viewParameters)
        {
            // Built once per presenter, and GetUsedNodeImages returns this same array; its key
            // matches the ImageKey that CreateNodeData sets, which is how the node finds its icon.
            _usedNodeImages = new[]
                {
                    new TreeNodeImage { Image = Resources.calendar_16x16, Key = CALENDAR_IMAGE_KEY }
                };
        }

        private ICalendarProxyService CalendarProxyService
        {
            // Resolved through the server proxy on every access rather than cached.
            get { return Services.GetService<IServerProxy>().GetService<ICalendarProxyService>(); }
        }

        public override GetDataFromDatasourceResult GetNodeDataFromDatasource()
        {
            try
            {
                // Any failure, including in the server lookup, is turned into Error, with the
                // exception kept in LastException for the caller.
                NodeData = CreateNodeData((int)View.GetNodeId());
                return GetDataFromDatasourceResult.Ok;
            }
            catch (Exception ex)
            {
                LastException = ex;
                return GetDataFromDatasourceResult.Error;
            }
        }

        private TreeNodeData CreateNodeData(int id)
        {
            var calendar = CalendarProxyService.GetById(id);
            // ChildNodesCount of 0 makes the node a leaf, and Entity carries the whole calendar
            // object.
            return new TreeNodeData
            {
                Caption = calendar.Name,
                ChildNodesCount = 0,
                Id = calendar.ID,
                ImageKey = CALENDAR_IMAGE_KEY,
                Entity = calendar,
                ViewType = typeof(ICalendarTreeNodeView)
            };
        }

        public override GetDataFromDatasourceResult GetChildNodesDataFromDatasource()
        {
            // An empty array rather than null, so callers can loop over it without a null check.
            ChildNodesData = new TreeNodeData[0];
            return GetDataFromDatasourceResult.Ok;
        }

        public override TreeNodeImage[] GetUsedNodeImages()
        {
            return _usedNodeImages;
        }

        #region Implementation of ICalendarTreeNodeViewEvents

        /// <summary>Opens the day editor of this node's calendar, which saves the days itself.</summary>
        public void OnEditCalendarDateListCommand()
        {
            var id = (int)View.GetNodeId();
            // The callback ignores the result, and this node is not reloaded after the editor
            // closes.
            Services.GetService<IViewPresenterManager>()
                .CreatePresenterInstance<ICalendarDayEditViewPresenter>(id.ToString())
                .ShowDialog(result => { }, new EditViewParameters { Id = id });
        }

        /// <summary>
        /// Opens the add dialog for a copy of this node's calendar; the copy is added beside this
        /// node and selected.
        /// </summary>
        public void OnCopyCalendarCommand()
        {
            // The calendar is read fresh so the dialog gets its current year and ID, and the copy
            // is created in that same year.
            var calendar = CalendarProxyService.GetById((int)View.GetNodeId());
            var presenter = Services.GetService<IViewPresenterManager>().CreatePresenterInstance<ICalendarAddViewPresenter>();

            presenter.ShowDialog(AddDialogResultCallback,
                                 new CalendarAddViewParameters(calendar.Year) { CopyOfCalendarId = calendar.ID });

            if (_modalAddingViewResult == AddViewDialogResult.Ok)
            {
                // The new calendar's id is kept in LastAddedRowId and used to load the new node's
                // data.
                LastAddedRowId = presenter.AddedRowId;
                try
                {
                    var tree = View.ParentTreeView;
                    // The new node goes under this node's parent, so it appears beside this
                    // calendar; an error here is shown with the standard loading text rather than
                    // rethrown.
                    tree.AddChildNodeAndSelectIt(tree.GetParentNodeData(View.CurrentNodeData), CreateNodeData(LastAddedRowId));
                }
                catch (Exception ex)
                {
                    LastException = ex;
                    ShowLastException(StandardErrorMessages.LoadingErrorText);
                }
            }
        }

        #endregion

        private void AddDialogResultCallback(object result)
        {
            // The cast throws if the dialog passes anything other than an AddViewDialogResult.
            _modalAddingViewResult = (AddViewDialogResult)result;
        }

        public new ICalendarTreeNodeView View
        {
            // The base view must implement ICalendarTreeNodeView, or this cast throws
            // InvalidCastException.
            get { return (ICalendarTreeNodeView)base.View; }
            set { base.View = value; }
        }

        public override short SystemObjectCode
        {
            // The calendars branch shares one command target code (see RootCalendarsTreeNodeViewPresenter).
            get { return 1031; }
        }
    }
}
