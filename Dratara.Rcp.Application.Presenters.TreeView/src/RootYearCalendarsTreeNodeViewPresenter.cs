/*
 * Presents one year folder under the calendar root. Its node shows how many calendars the proxy
 * service returns for that year, and its children are those calendars, one leaf each.
 * GetNodeDataFromDatasource reads the year from the node id into _year, which the add dialog, the
 * child query and the document view all use, so it has to run first. Adding opens the add dialog
 * with the year and, on success, the day edit dialog. AddChildNodeAndSelectIt then builds a node
 * for the new calendar from LastAddedRowId.
 */
namespace Dratara.Rcp.Application.Presenters.TreeView
{
    using System;
    using System.Collections.Generic;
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
    using Dratara.Infrastructure.Utils.Helpers;

    public class RootYearCalendarsTreeNodeViewPresenter
        : RootTreeNodeViewPresenter<IRootYearCalendarsTreeNodeView>, IRootYearCalendarsTreeNodeViewPresenter
    {
        private const string CALENDAR_FOLDER_IMAGE_KEY = "CalendarFolder";
        private const string CALENDAR_IMAGE_KEY = "Calendar";

        private readonly TreeNodeImage[] _usedNodeImages;
        /// <summary>
        /// Written only by AddDialogResultCallback and read right after ShowDialog. It reflects the
        /// current dialog only if the callback has run by then; otherwise it still holds an earlier
        /// add's result.
        /// </summary>
        private AddViewDialogResult _modalAddingViewResult;
        private EditViewDialogResult _modalEditingViewResult;
        /// <summary>
        /// Zero until GetNodeDataFromDatasource runs. Until then a zero year reaches GetByYear,
        /// CalendarAddViewParameters and the presenter key unchanged.
        /// </summary>
        private short _year;

        public RootYearCalendarsTreeNodeViewPresenter(IServiceProvider services, string viewParameters)
            : base(services, viewParameters)
        {
            _usedNodeImages = new[]
            {
                new TreeNodeImage { Image = Resources.calendar_folder_16x16, Key = CALENDAR_FOLDER_IMAGE_KEY },
                new TreeNodeImage { Image = Resources.calendar_16x16, Key = CALENDAR_IMAGE_KEY }
            };
        }

        public override GetDataFromDatasourceResult GetNodeDataFromDatasource()
        {
            var calendarProxyService = Services.GetService<IServerProxy>().GetService<ICalendarProxyService>();

            try
            {
                // The year is the Id the calendar root put on this child node, turned into a short
                // by AsShortValue. That short is what the rest of this class passes on.
                _year = View.GetNodeId().AsShortValue();

                var calendars = calendarProxyService.GetByYear(_year);

                // The child count is the number of calendars for the year. For example, three
                // calendars in 2023 give the caption "2023" with a count of 3. Id keeps the year.
                NodeData = new TreeNodeData
                {
                    Caption = _year.ToString(),
                    ChildNodesCount = calendars.Count,
                    Id = _year,
                    ImageKey = CALENDAR_FOLDER_IMAGE_KEY,
                    ViewType = typeof(IRootYearCalendarsTreeNodeView),
                };

                return GetDataFromDatasourceResult.Ok;
            }
            catch (Exception ex)
            {
                LastException = ex;
                return GetDataFromDatasourceResult.Error;
            }
        }

        public override AddViewDialogResult ShowModalAddingView()
        {
            var viewPresenterManager = Services.GetService<IViewPresenterManager>();

            var calendarsAddViewPresenter = viewPresenterManager.CreatePresenterInstance<ICalendarAddViewPresenter>();

            // Unlike the root's add flow, the add dialog is given CalendarAddViewParameters built
            // from _year, so _year must be loaded before this is called.
            calendarsAddViewPresenter.ShowDialog(AddDialogResultCallback, new CalendarAddViewParameters(_year));

            // On any result other than Ok the edit step is skipped, LastAddedRowId keeps its old
            // value, and that result is returned. The edit dialog's result never changes what this
            // method returns.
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

        void EditDialogResultCallback(object result)
        {
            _modalEditingViewResult = (EditViewDialogResult)result;
        }

        void AddDialogResultCallback(object result)
        {
            _modalAddingViewResult = (AddViewDialogResult)result;
        }

        public override void AddChildNodeAndSelectIt()
        {
            var cqs = Services.GetService<IServerProxy>().GetService<ICalendarProxyService>();

            try
            {
                // Reads the row that LastAddedRowId names, so this must follow a successful
                // ShowModalAddingView. NodeData holds the child when the base method is called, so
                // the year node's own data is gone from that field until GetNodeDataFromDatasource
                // runs again.
                var calendar = cqs.GetById(LastAddedRowId);

                // The caption is the name, as GetChildNodesDataFromDatasource gives it.
                NodeData = new TreeNodeData
                {
                    Caption = "{0}".FormatWith(calendar.Name),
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

            // Lookup and creation are keyed by the year string, so each year has its own
            // master-details presenter, shown filtered with Id set to the year. For 2023 the key
            // is "2023", and the caption is the localized calendar name, " - ", then 2023.
            var calendarsMasterDetailsViewPresenter =
                viewPresenterManager.GetPresenterInstance<ICalendarMasterDetailsViewPresenter>(_year.ToString()) ??
                viewPresenterManager.CreatePresenterInstance<ICalendarMasterDetailsViewPresenter>(_year.ToString());

            MasterDetailsViewParameters p = new MasterDetailsViewParameters
            {
                Caption = "{0} - {1}".FormatWith(SystemObjectsNamesLocalization.Calendar, _year),
                ParametersType = MasterDetailsViewParametersType.Filtered,
                Id = _year
            };

            calendarsMasterDetailsViewPresenter.ShowView(ShowMode.Individual, p);
        }

        public override GetDataFromDatasourceResult GetChildNodesDataFromDatasource()
        {
            var calendarProxyService = Services.GetService<IServerProxy>().GetService<ICalendarProxyService>();

            try
            {
                // Queries the year again instead of reusing the count from the node data, and
                // keeps the order the service returns. A year with no calendars gives an empty
                // array and still returns Ok.
                List<Calendar> calendars = new List<Calendar>(calendarProxyService.GetByYear(_year));

                var calendarNodes = calendars.ConvertAll(
                    calendar => new TreeNodeData
                    {
                        Caption = calendar.Name,
                        ChildNodesCount = 0,
                        Id = calendar.ID,
                        ImageKey = CALENDAR_IMAGE_KEY,
                        Entity = calendar,
                        ViewType = typeof(ICalendarTreeNodeView)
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

        #region Implementation of IRootYearCalendarsTreeNodeViewPresenter

        /// <summary>
        /// Hides the base View with this node's view interface. The getter casts, so a view of
        /// another type set on the base throws InvalidCastException when read.
        /// </summary>
        public new IRootYearCalendarsTreeNodeView View
        {
            get { return (IRootYearCalendarsTreeNodeView)base.View; }
            set { base.View = value; }
        }

        /// <summary>
        /// Asks the current state to update the view from the data source, then returns whatever
        /// NodeData holds afterwards.
        /// </summary>
        public TreeNodeData GetNodeData()
        {
            CurrentState.UpdateViewFromDatasource();
            return NodeData;
        }

        #endregion

        #region Implementation of ICommandTarget

        /// <summary>
        /// The same code the calendar root presenter returns.
        /// </summary>
        public override short SystemObjectCode
        {
            get { return 1031; }
        }
        #endregion
    }
}
