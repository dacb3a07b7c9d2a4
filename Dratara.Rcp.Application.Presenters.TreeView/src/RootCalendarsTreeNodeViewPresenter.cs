/*
 * Presents the top calendar node of a tree. Its own node shows the total number of calendars, and
 * its children are one folder per year, grouped from what GetAll returns and typed as
 * IRootYearCalendarsTreeNodeView. Adding runs in order: ShowModalAddingView opens the add dialog
 * and, on success, stores LastAddedRowId and opens the day edit dialog for that row.
 * AddChildNodeAndSelectIt then reads LastAddedRowId to build the new child's node. Exceptions
 * raised inside the try blocks are kept in LastException; the loading methods then return Error
 * instead of throwing.
 */
namespace Dratara.Rcp.Application.Presenters.TreeView
{
    using System;
    using System.Drawing;
    using System.Linq;
    using Dratara.Application.Commands;
    using Domain;
    using Domain.Entities;
    using Domain.Localization;
    using Dratara.Infrastructure.Utils.Extensions;
    using Dratara.Application.Presenters.Core;
    using Presenters.StandardView;
    using Dratara.Application.Presenters.StandardView.Core;
    using Properties;
    using Dratara.Application.Services.Core;
    using Dratara.Application.Services.Core.ServerProxy;
    using Services.Data;
    using Views.TreeView;
    using Dratara.Application.Views.TreeView.Core;
    using Dratara.Application.Presenters.TreeView.Core;
    using IServiceProvider = Dratara.Application.Services.Core.IServiceProvider;

    public class RootCalendarsTreeNodeViewPresenter
        : RootTreeNodeViewPresenter<IRootCalendarsTreeNodeView>, IRootCalendarsTreeNodeViewPresenter
    {
        /// <summary>
        /// These are the only two images GetUsedNodeImages hands out, so every ImageKey set on node
        /// data here must be one of these two keys.
        /// </summary>
        private const string CALENDAR_FOLDER_IMAGE_KEY = "CalendarFolder";
        private const string CALENDAR_IMAGE_KEY = "Calendar";

        private readonly TreeNodeImage[] _usedNodeImages;

        /// <summary>
        /// Written only by AddDialogResultCallback. ShowModalAddingView reads it right after
        /// ShowDialog, so it reflects the current dialog only if the callback has run by then;
        /// otherwise it still holds the previous add's result, or the enum's default on the first
        /// call.
        /// </summary>
        AddViewDialogResult _modalAddingViewResult;
        private EditViewDialogResult _modalEditingViewResult;

        public RootCalendarsTreeNodeViewPresenter(IServiceProvider services, string viewParameters)
            : base(services, viewParameters)
        {
            _usedNodeImages = new[]
            {
                new TreeNodeImage { Image = Resources.calendar_folder_16x16, Key = CALENDAR_FOLDER_IMAGE_KEY },
                new TreeNodeImage { Image = Resources.calendar_16x16, Key = CALENDAR_IMAGE_KEY }
            };
        }

        /// <summary>
        /// The proxy service is fetched before the try block, so a failure there is not caught
        /// here. Inside the try, the caption is the localized calendar plural and the child count
        /// is the service's Count(). Id is null, unlike the year children, which each carry a year.
        /// </summary>
        public override GetDataFromDatasourceResult GetNodeDataFromDatasource()
        {
            var calendarProxyService = Services.GetService<IServerProxy>().GetService<ICalendarProxyService>();

            try
            {
                NodeData = new TreeNodeData
                {
                    Caption = SystemObjectsNamesLocalization.CalendarPlural,
                    ChildNodesCount = calendarProxyService.Count(),
                    Id = null,
                    ImageKey = CALENDAR_FOLDER_IMAGE_KEY,
                    ViewType = typeof(IRootCalendarsTreeNodeView),
                };

                return GetDataFromDatasourceResult.Ok;
            }
            catch (Exception ex)
            {
                LastException = ex;
                return GetDataFromDatasourceResult.Error;
            }
        }

        /// <summary>
        /// When the add dialog reports Ok, the new row's id is kept in LastAddedRowId and the day
        /// edit dialog is opened for that id, keyed by its string form, with the add presenter
        /// passed as the last argument. The edit dialog's result goes to _modalEditingViewResult
        /// and does not change what is returned, which is always the add dialog's result. On any
        /// other result the edit step is skipped and LastAddedRowId keeps its previous value.
        /// </summary>
        public override AddViewDialogResult ShowModalAddingView()
        {
            var viewPresenterManager = Services.GetService<IViewPresenterManager>();

            var calendarsAddViewPresenter = viewPresenterManager.CreatePresenterInstance<ICalendarAddViewPresenter>();

            calendarsAddViewPresenter.ShowDialog(AddDialogResultCallback);

            if (_modalAddingViewResult == AddViewDialogResult.Ok)
            {
                LastAddedRowId = calendarsAddViewPresenter.AddedRowId;

                viewPresenterManager.CreatePresenterInstance<ICalendarDayEditViewPresenter>(
                    LastAddedRowId.ToString()).
                    ShowDialog(EditDialogResultCallback,
                        new EditViewParameters { Id = LastAddedRowId }, 
                        calendarsAddViewPresenter);
            }

            return _modalAddingViewResult;
        }

        void AddDialogResultCallback(object result)
        {
            _modalAddingViewResult = (AddViewDialogResult)result;
        }

        void EditDialogResultCallback(object result)
        {
            _modalEditingViewResult = (EditViewDialogResult)result;
        }

        /// <summary>
        /// Reads the calendar whose id ShowModalAddingView stored, so it only makes sense after a
        /// successful add. NodeData is overwritten with the child's data before the base call, so
        /// the root's own data is gone from that field until GetNodeDataFromDatasource runs again.
        /// If the lookup or the base call throws, the exception is kept in LastException and
        /// nothing is rethrown.
        /// </summary>
        public override void AddChildNodeAndSelectIt()
        {
            var cqs = Services.GetService<IServerProxy>().GetService<ICalendarProxyService>();

            try
            {
                var calendar = cqs.GetById(LastAddedRowId);

                NodeData = new TreeNodeData
                {
                    Caption = "{0}".FormatWith(calendar.UserFriendlyName),
                    ChildNodesCount = 0,
                    Id = calendar.ID,
                    ImageKey = CALENDAR_IMAGE_KEY,
                    Entity = calendar,
                    ViewType = typeof(ICalendarTreeNodeView)
                };

                base.AddChildNodeAndSelectIt();
            }
            catch (Exception ex)
            {
                LastException = ex;
            }
        }

        public override void ShowDocumentView()
        {
            var viewPresenterManager = Services.GetService<IViewPresenterManager>();

            // Reuses the master-details presenter the manager already holds and creates one only
            // when the lookup returns null. This lookup takes no key, unlike the year node's,
            // which is keyed by the year string.
            var calendarsMasterDetailsViewPresenter =
                viewPresenterManager.GetPresenterInstance<ICalendarMasterDetailsViewPresenter>() ??
                viewPresenterManager.CreatePresenterInstance<ICalendarMasterDetailsViewPresenter>();

            MasterDetailsViewParameters p = new MasterDetailsViewParameters
            {
                Caption = SystemObjectsNamesLocalization.CalendarPlural,
                ParametersType = MasterDetailsViewParametersType.NotFiltered,
            };

            calendarsMasterDetailsViewPresenter.ShowView(ShowMode.Individual, p);
        }

        public override GetDataFromDatasourceResult GetChildNodesDataFromDatasource()
        {
            var calendarProxyService = Services.GetService<IServerProxy>().GetService<ICalendarProxyService>();

            try
            {
                // Sorts all calendars by Year, then groups them and counts each group. For
                // example, calendars of years 2024, 2023 and 2024 give two entries: 2023 with a
                // count of 1 and 2024 with a count of 2. An empty result gives an empty array and
                // still returns Ok.
                var v =
                    from c in calendarProxyService.GetAll()
                    orderby c.Year
                    group c by c.Year into g
                    select new {Year = g.Key, CalendarsCount = g.Count()};

                // Each year node carries the year as Id and as the count of its children, and the
                // anonymous year/count object as Entity. The year presenter reads that Id back as
                // the node id to find its year.
                var calendarNodes = v.ToList().
                    ConvertAll(yearCalendar => new TreeNodeData
                    {
                        Caption = "{0}".FormatWith(yearCalendar.Year),
                        ChildNodesCount = yearCalendar.CalendarsCount,
                        Id = yearCalendar.Year,
                        ImageKey = CALENDAR_FOLDER_IMAGE_KEY,
                        Entity = yearCalendar,
                        ViewType = typeof(IRootYearCalendarsTreeNodeView)
                    });

                ChildNodesData = calendarNodes.ToArray();
                return GetDataFromDatasourceResult.Ok;
            }
            catch (Exception ex)
            {
                LastException = ex;
                return GetDataFromDatasourceResult.Error;
            }
        }

        #region Overrides of TreeViewPresenter

        public override TreeNodeImage[] GetUsedNodeImages()
        {
            return _usedNodeImages;
        }

        #endregion

        #region Implementation of IRootCalendarsTreeNodeViewPresenter

        /// <summary>
        /// Hides the base View with this node's view interface. The getter casts the base value, so
        /// reading it when a view of another type was set throws InvalidCastException.
        /// </summary>
        public new IRootCalendarsTreeNodeView View
        {
            get { return (IRootCalendarsTreeNodeView)base.View; }
            set { base.View = value; }
        }

        /// <summary>
        /// Asks the current state to update the view from the data source first, then returns
        /// whatever NodeData holds after that update.
        /// </summary>
        public TreeNodeData GetNodeData()
        {
            CurrentState.UpdateViewFromDatasource();
            return NodeData;
        }

        #endregion

        #region Implementation of ICommandTarget

        /// <summary>
        /// The same code as the year calendars presenter returns.
        /// </summary>
        public override short SystemObjectCode
        {
            get { return 1031; }
        }

        #endregion
    }
}
