/*
 * Presents the root node of the event log tree. Its own node shows the localized plural name with
 * a folder image, and its children are one node per year returned by GetYearsWithEntries. Opening
 * its document shows entries over the full DateTime range. Year children are typed as
 * IRootEventLogYearFilterTreeNodeView, the view the year presenter works with. Exceptions inside
 * the try blocks are stored in LastException and returned as Failed.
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
using Dratara.Rcp.Application.Presenters.StandardView;
using Dratara.Rcp.Application.Services.Data;
using Dratara.Rcp.Application.Views.TreeView;
using Dratara.Rcp.Domain.Localization;
using IServiceProvider = Dratara.Application.Services.Core.IServiceProvider;

namespace Dratara.Rcp.Application.Presenters.TreeView {
    public class RootEventLogsTreeNodeViewPresenter : RootTreeNodeViewPresenter<IRootEventLogsTreeNodeView>, IRootEventLogsTreeNodeViewPresenter {
        #region Constants

        private const string EVENT_LOG_FOLDER_IMAGE_KEY = "EventLogFolder";
        private const string EVENT_LOG_IMAGE_KEY = "EventLog";

        #endregion

        #region Fields

        /// <summary>
        /// The root node uses the folder key, and its year children use the single-log key.
        /// </summary>
        private readonly TreeNodeImage[] _usedNodeImages;

        #endregion

        #region Constructor

        public RootEventLogsTreeNodeViewPresenter(IServiceProvider services, string viewParameters)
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
            // The service is resolved before the try, so a failure to get it is not caught here.
            var eventLogEntryProxyService = Services.GetService<IServerProxy>().GetService<IEventLogEntryProxyService>();
            try {
                // ChildNodesCount is the value of the service's Count(), not the number of year
                // nodes built below. Id is null because the root stands for no single year.
                NodeData = new TreeNodeData {
                    Caption = SystemObjectsNamesLocalization.EventLogEntryPlural,
                    ChildNodesCount = eventLogEntryProxyService.Count(),
                    Id = null,
                    ImageKey = EVENT_LOG_FOLDER_IMAGE_KEY,
                    ViewType = typeof(IRootEventLogsTreeNodeView)
                };
                return GetDataFromDatasourceResult.Success;
            }
            catch (Exception exc) {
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

            // The key is a null typed as string, the same key type the year presenter passes with
            // its year text. A presenter is created only when none is found under that key.
            var detailsPresenter = viewPresenterManager.GetPresenterInstance<IEventLogEntryMasterDetailsViewPresenter>((string)null);
            if (detailsPresenter == null)
            {
                detailsPresenter = viewPresenterManager.CreatePresenterInstance<IEventLogEntryMasterDetailsViewPresenter>((string)null);
            }
            var parameters = CreateParameters();
            detailsPresenter.ShowView(ShowMode.Free, parameters, null);
        }

        private EventLogEntryMasterDetailsViewParameters CreateParameters() {
            // MinValue to MaxValue spans every representable DateTime. Unlike the year parameters,
            // no Id is set.
            return new EventLogEntryMasterDetailsViewParameters(DateTime.MinValue, DateTime.MaxValue) {
                Caption = SystemObjectsNamesLocalization.EventLogEntryPlural,
                ParametersType = MasterDetailsViewParametersType.All
            };
        }

        public override GetDataFromDatasourceResult GetChildNodesDataFromDatasource() {
            var eventLogEntryProxyService = Services.GetService<IServerProxy>().GetService<IEventLogEntryProxyService>();
            try {
                // Years come in service order; for example, 2015 gives caption "2015" and Id 2015.
                // Each node has the fixed child count 1 and, unlike month nodes, no
                // ParentIdentity.
                var listNodeData = eventLogEntryProxyService.GetYearsWithEntries().ToList().ConvertAll(delegate(int year) {
                    return new TreeNodeData {
                        Caption = "{0}".FormatWith(year), 
                        ChildNodesCount = 1,
                        Id = year,
                        ImageKey = EVENT_LOG_IMAGE_KEY,
                        Entity = null,
                        ViewType = typeof(IRootEventLogYearFilterTreeNodeView)
                    };
                });
                // No years gives an empty array, and the call still counts as Success.
                ChildNodesData = listNodeData.ToArray();
                return GetDataFromDatasourceResult.Success;
            } catch (Exception exc) {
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
        public new IRootEventLogsTreeNodeView View {
            get { return (IRootEventLogsTreeNodeView)base.View; }
            set { base.View = value; }
        }
        /// <summary>
        /// Updates through CurrentState first, then returns NodeData as it stands afterwards.
        /// </summary>
        public TreeNodeData GetNodeData()
        {
            CurrentState.UpdateViewFromDatasource();
            return NodeData;
        }

        /// <summary>
        /// The same fixed code that the year presenter returns.
        /// </summary>
        public override short SystemObjectCode {
            get { return 1032; }
        }

        #endregion
    }
}
