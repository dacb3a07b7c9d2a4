/*
 * Presents one year node of the event log tree. It reads the year from its view, builds the node's
 * own data, lists the months with entries as child nodes and opens a master-details document for
 * that year. GetNodeDataFromDatasource stores the year in _year, and the child-listing, document
 * and parameter methods all read that field, so it must run before them. Exceptions inside the try
 * blocks are kept in LastException and reported as Failed rather than thrown.
 */
using System;
using System.Linq;
using Dratara.Application.Presenters.Core;
using Dratara.Application.Presenters.StandardView.Core;
using Dratara.Application.Presenters.TreeView.Core;
using Dratara.Application.Services.Core;
using Dratara.Application.Services.Core.ServerProxy;
using Dratara.Application.Views.TreeView.Core;
using Dratara.Application.Views.TreeView.Core.TreeNode;
using Dratara.Infrastructure.Utils.Extensions;
using Dratara.Infrastructure.Utils.Helpers;
using Dratara.Rcp.Application.Presenters.StandardView;
using Dratara.Rcp.Application.Services.Data;
using Dratara.Rcp.Application.Views.TreeView;
using Dratara.Rcp.Domain.Localization;
using IServiceProvider = Dratara.Application.Services.Core.IServiceProvider;

namespace Dratara.Rcp.Application.Presenters.TreeView {
    public class RootEventLogYearFilterTreeNodeViewPresenter : RootTreeNodeViewPresenter<IRootEventLogYearFilterTreeNodeView>, IRootEventLogYearFilterTreeNodeViewPresenter {
        #region Constants

        private const string EVENT_LOG_FOLDER_IMAGE_KEY = "EventLogFolder";
        private const string EVENT_LOG_IMAGE_KEY = "EventLog";

        #endregion

        #region Fields

        /// <summary>
        /// Pairs each resource bitmap with the key that node data names through ImageKey;
        /// GetUsedNodeImages hands back this same array.
        /// </summary>
        private readonly TreeNodeImage[] _usedNodeImages;
        /// <summary>
        /// Stays 0 until GetNodeDataFromDatasource has run.
        /// </summary>
        private int _year;

        #endregion

        #region Constructor

        public RootEventLogYearFilterTreeNodeViewPresenter(IServiceProvider services, string viewParameters)
            : base(services, viewParameters) {
            _usedNodeImages = new[] {
                new TreeNodeImage {
                    Image = Properties.Resources.event_log_folder_16x16,
                    Key = EVENT_LOG_FOLDER_IMAGE_KEY
                },
                new TreeNodeImage {
                    Image = Properties.Resources.event_log_16x16,
                    Key = EVENT_LOG_IMAGE_KEY
                }
            };
        }

        #endregion

        #region Methods

        public override GetDataFromDatasourceResult GetNodeDataFromDatasource() {
            try
            {
                // The view's node id is taken as the year, and any exception from reading or
                // casting it lands in the catch below.
                _year = (int)View.GetNodeId();
                // For 2015 the caption is "2015". The child count is the fixed value 1; the months
                // themselves are fetched only by GetChildNodesDataFromDatasource.
                NodeData = new TreeNodeData
                {
                    Caption = _year.ToString(),
                    ChildNodesCount = 1,
                    Id = _year,
                    ImageKey = EVENT_LOG_IMAGE_KEY,
                    ViewType = typeof(IRootEventLogYearFilterTreeNodeView)
                };
                return GetDataFromDatasourceResult.Success;
            }
            catch (Exception exc)
            {
                LastException = exc;
                return GetDataFromDatasourceResult.Failed;
            }
        }

        public override AddViewDialogResult ShowModalAddingView() {
            return AddViewDialogResult.DialogResultOk;
        }

        public override void AddChildNodeAndSelectIt() {
        }

        public override void ShowDocumentView() {
            var viewPresenterManager = Services.GetService<IViewPresenterManager>();

            // The presenter is looked up under the year text, e.g. "2015". One is created under
            // that key only when the lookup returns null, so an existing one is reused.
            var detailsPresenter = viewPresenterManager.GetPresenterInstance<IEventLogEntryMasterDetailsViewPresenter>(_year.ToString());
            if (detailsPresenter == null)
            {
                detailsPresenter = viewPresenterManager.CreatePresenterInstance<IEventLogEntryMasterDetailsViewPresenter>(_year.ToString());
            }
            var parameters = CreateParameters();
            detailsPresenter.ShowView(ShowMode.Free, parameters, null);
        }

        private EventLogEntryMasterDetailsViewParameters CreateParameters()
        {
            // The range covers the whole calendar year, e.g. 2015 gives 1 Jan 2015 to 31 Dec 2015.
            // The end is the last second of 31 December (it was midnight at its start, which left
            // out the day's entries).
            var startDate = new DateTime(_year, 1, 1);
            // Trace for 2015: 31 Dec 2015 00:00:00 plus one day is 1 Jan 2016 00:00:00, and minus
            // one second is 31 Dec 2015 23:59:59.
            var endDate = new DateTime(_year, 12, 31).AddDays(1).AddSeconds(-1);
            // The caption joins the localized plural name and the year with a space; the Year type
            // and the Id tie the document to this year.
            var parameters = new EventLogEntryMasterDetailsViewParameters(startDate, endDate)
            {
                Caption = "{0} {1}".FormatWith(SystemObjectsNamesLocalization.EventLogEntryPlural, _year),
                ParametersType = MasterDetailsViewParametersType.Year,
                Id = _year
            };
            return parameters;
        }

        public override GetDataFromDatasourceResult GetChildNodesDataFromDatasource() {
            // The service is resolved outside the try, so a failure here propagates to the caller
            // instead of becoming Failed.
            var eventLogEntryProxyService = Services.GetService<IServerProxy>().GetService<IEventLogEntryProxyService>();
            try {
                // Each month number becomes a leaf node (ChildNodesCount 0), in the order the
                // service returns them. Id holds the month and ParentIdentity the year, so a month
                // node carries both parts of its date.
                var listNodeData = eventLogEntryProxyService.GetYearMonthsWithEntries(_year).ToList().ConvertAll(delegate(int month) {
                    return new TreeNodeData {
                        Caption = "{0}".FormatWith(CalendarHelper.GetMonthName(month)),
                        ChildNodesCount = 0,
                        Id = month,
                        ImageKey = EVENT_LOG_IMAGE_KEY,
                        Entity = null,
                        ViewType = typeof(IRootEventLogMonthFilterTreeNodeView),
                        ParentIdentity = _year
                    };
                });
                // No months gives an empty array, and the call still returns Success.
                ChildNodesData = listNodeData.ToArray();
                return GetDataFromDatasourceResult.Success;
            }
            catch (Exception exc) {
                LastException = exc;
                return GetDataFromDatasourceResult.Failed;
            }
        }

        public override TreeNodeImage[] GetUsedNodeImages() {
            return _usedNodeImages;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The getter casts base.View, so a non-null view of another type throws
        /// InvalidCastException.
        /// </summary>
        public new IRootEventLogYearFilterTreeNodeView View {
            get { return (IRootEventLogYearFilterTreeNodeView)base.View; }
            set { base.View = value; }
        }
        /// <summary>
        /// Refreshes through CurrentState first, then returns whatever NodeData holds after that.
        /// </summary>
        public TreeNodeData GetNodeData()
        {
            CurrentState.UpdateViewFromDatasource();
            return NodeData;
        }

        /// <summary>
        /// The same fixed code that the root event log presenter returns.
        /// </summary>
        public override short SystemObjectCode {
            get { return 1032; }
        }

        #endregion
    }
}
