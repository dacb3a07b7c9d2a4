/*
 * Presents one month under a year in the event log tree as a leaf: it loads no children, and
 * adding shows no dialog but still reports Ok. GetNodeDataFromDatasource reads the year from the
 * parent node's id and the month from the node's own id. It keeps them, along with the month name,
 * in fields that ShowDocumentView and CreateParameters use later, so it must run before them.
 * Opening the document view shows event log entries filtered to a date range covering that whole
 * month.
 */
namespace Dratara.Rcp.Application.Presenters.TreeView
{
    using System;
    using Dratara.Application.Commands;
    using Domain;
    using Domain.Entities;
    using Domain.Localization;
    using Dratara.Infrastructure.Utils.Extensions;
    using Dratara.Application.Presenters.Core;
    using Presenters.StandardView;
    using Properties;
    using Dratara.Application.Services.Core;
    using Dratara.Application.Services.Core.ServerProxy;
    using Services.Data;
    using Views.TreeView;
    using Dratara.Application.Views.TreeView.Core;
    using Dratara.Application.Presenters.TreeView.Core;
    using IServiceProvider = Dratara.Application.Services.Core.IServiceProvider;
    using Dratara.Application.Presenters.StandardView.Core;
    using Dratara.Infrastructure.Utils.Helpers;

    public class RootEventLogMonthFilterTreeNodeViewPresenter
       : RootTreeNodeViewPresenter<IRootEventLogMonthFilterTreeNodeView>, IRootEventLogMonthFilterTreeNodeViewPresenter
    {
        private const string EVENT_LOG_FOLDER_IMAGE_KEY = "EventLogFolder";
        private const string EVENT_LOG_IMAGE_KEY = "EventLog";

        private readonly TreeNodeImage[] _usedNodeImages;
        /// <summary>
        /// These are zero until GetNodeDataFromDatasource sets them. CreateParameters needs a month
        /// from 1 to 12, since DateTime.DaysInMonth and the DateTime constructor throw
        /// ArgumentOutOfRangeException for anything else.
        /// </summary>
        private int _year;
        private int _month;
        private string _monthName;

        public RootEventLogMonthFilterTreeNodeViewPresenter(IServiceProvider services, string viewParameters)
            : base(services, viewParameters)
        {
            _usedNodeImages = new[]
            {
                new TreeNodeImage { Image = Resources.event_log_folder_16x16, Key = EVENT_LOG_FOLDER_IMAGE_KEY },
                new TreeNodeImage { Image = Resources.event_log_16x16, Key = EVENT_LOG_IMAGE_KEY }
            };
        }

        public override GetDataFromDatasourceResult GetNodeDataFromDatasource()
        {
            try
            {
                // If either id can't be cast to int, the exception is caught and Error is
                // returned. Because the fields are assigned one by one, _year may already hold the
                // new value when the month cast fails.
                _year = (int)View.GetParentNodeId();
                _month = (int)View.GetNodeId();
                _monthName = CalendarHelper.GetMonthName(_month);

                NodeData = new TreeNodeData
                {
                    Caption = _monthName,
                    ChildNodesCount = 0,
                    Id = _month,
                    ImageKey = EVENT_LOG_IMAGE_KEY,
                    ViewType = typeof(IRootEventLogMonthFilterTreeNodeView),
                    ParentIdentity = _year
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
        /// A month node takes no child rows, so this reports Ok without showing a dialog, and
        /// AddChildNodeAndSelectIt below does nothing.
        /// </summary>
        public override AddViewDialogResult ShowModalAddingView()
        {
            return AddViewDialogResult.Ok;
        }

        public override void AddChildNodeAndSelectIt()
        {
        }

        public override void ShowDocumentView()
        {
            var viewPresenterManager = Services.GetService<IViewPresenterManager>();

            var eventLogMasterDetailsViewPresenter =
                viewPresenterManager.GetPresenterInstance<IEventLogEntryMasterDetailsViewPresenter>(_year.ToString() + _monthName) ??
                viewPresenterManager.CreatePresenterInstance<IEventLogEntryMasterDetailsViewPresenter>(_year.ToString() + _monthName);

            EventLogEntryMasterDetailsViewParameters p = CreateParameters();

            eventLogMasterDetailsViewPresenter.ShowView(ShowMode.Individual, p);
        }

        /// <summary>
        /// Takes the month from its first day to the last second of its last day. For a leap-year
        /// February, DaysInMonth gives 29, so the range runs from the 1st at 00:00:00 to the 29th
        /// plus one day minus one second, which is 23:59:59. Id joins the year and month digits
        /// with no padding: year 2021 with month 3 gives 20213, and with month 11 gives 202111.
        /// </summary>
        private EventLogEntryMasterDetailsViewParameters CreateParameters()
        {
            int daysCountInMonth = DateTime.DaysInMonth(_year, _month);

            var monthStartDate = new DateTime(_year, _month, 1);
            var monthEndDate = new DateTime(_year, _month, daysCountInMonth);

            var p = new EventLogEntryMasterDetailsViewParameters(monthStartDate, monthEndDate.Date.AddDays(1).AddSeconds(-1))
            {
                Caption = "{0} {1} {2}".FormatWith(SystemObjectsNamesLocalization.EventLogEntryPlural, _monthName, _year),
                ParametersType = MasterDetailsViewParametersType.Filtered,
                Id = int.Parse(_year.ToString() + _month.ToString())
            };
            return p;
        }

        /// <summary>
        /// A month node has no children, so nothing is loaded and the result is always Ok.
        /// </summary>
        public override GetDataFromDatasourceResult GetChildNodesDataFromDatasource()
        {
            return GetDataFromDatasourceResult.Ok;
        }

        #region Overrides of TreeViewPresenter

        public override TreeNodeImage[] GetUsedNodeImages()
        {
            return _usedNodeImages;
        }

        #endregion

        #region Implementation of IRootEventLogMonthFilterTreeNodeViewPresenter

        public new IRootEventLogMonthFilterTreeNodeView View
        {
            get { return (IRootEventLogMonthFilterTreeNodeView)base.View; }
            set { base.View = value; }
        }

        public TreeNodeData GetNodeData()
        {
            CurrentState.UpdateViewFromDatasource();
            return NodeData;
        }

        #endregion

        #region Implementation of ICommandTarget

        /// <summary>
        /// This differs from the 1031 that both calendar presenters return.
        /// </summary>
        public override short SystemObjectCode
        {
            get { return 1032; }
        }

        #endregion
    }
}
