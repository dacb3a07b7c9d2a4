/*
 * Presents the root "groups" node of a tree view: it supplies the node's own data, builds its
 * child nodes from the groups assigned to the current operator, and opens the add, assign-calendar
 * and group document views for it. Child loading asks the group proxy service for groups, drops
 * empty ones, sorts them, and puts synthetic "all employees" and optionally "deleted employees"
 * nodes in front. The add path is two-step: ShowModalAddingView stores LastAddedRowId, which
 * AddChildNodeAndSelectIt then reads to fetch the new group. Modal dialogs report back through
 * callbacks that write presenter fields, which the caller reads after ShowDialog returns. Failures
 * in data loading are kept in LastException instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.Application.Commands;
using Dratara.Application.Presenters.Core;
using Dratara.Application.Presenters.TreeView.Core;
using Dratara.Application.Services.Core;
using Dratara.Application.Services.Core.ServerProxy;
using Dratara.Application.Views.TreeView.Core;
using Dratara.Application.Views.TreeView.Core.TreeNode;
using Dratara.Infrastructure.Logging;
using Dratara.Infrastructure.Utils.Extensions;
using Dratara.Rcp.Application.Presenters.StandardView;
using Dratara.Rcp.Application.Services.Data;
using Dratara.Rcp.Application.Views.TreeView;
using Dratara.Rcp.Domain.Entities;
using Dratara.Rcp.Domain.Localization;
using Dratara.Rcp.Domain.Enumerations.WorkMode;
using Dratara.Rcp.Domain.MainModule;
using Dratara.Rcp.Domain.MainModule.Entities;

namespace Dratara.Rcp.Application.Presenters.TreeView
{
    /// <summary>
    /// Root node presenter for groups; child nodes it creates use IGroupTreeNodeView or one of the
    /// two special group views.
    /// </summary>
    public class RootGroupsTreeNodeViewPresenter : 
        RootTreeNodeViewPresenter<IRootGroupsTreeNodeView>, IRootGroupsTreeNodeViewPresenter
    {
        #region Constatns

        /// <summary>
        /// Image keys tie TreeNodeData.ImageKey values to the images registered in _usedNodeImages,
        /// so both must use the same constants.
        /// </summary>
        private const string GROUP_FOLDER_IMAGE_KEY = "GroupFolder";
        private const string GROUP_IMAGE_KEY = "Group";

        #endregion

        #region Private fields

        /// <summary>
        /// Built once in the constructor; GetUsedNodeImages hands out this same array on every
        /// call.
        /// </summary>
        private readonly Dratara.Application.Views.TreeView.Core.TreeNodeImage[] _usedNodeImages;
        /// <summary>
        /// Written by AddDialogResultCallback and read by ShowModalAddingView after its dialog.
        /// </summary>
        private AddViewDialogResult _modalAddingViewResult;
        /// <summary>
        /// Both arrays are taken from the assign dialog presenter only when that dialog reports
        /// Assigned.
        /// </summary>
        private int[] _lastUsedCalendars;
        private int[] _lastAssignedCalendars;
        /// <summary>
        /// Written by AssignDialogResultCallback and read by OnAssignCalendarToGroupCommand after
        /// its dialog.
        /// </summary>
        private AssignViewDialogResult _modalAssigningViewResult;

        #endregion

        #region Constructors

        public RootGroupsTreeNodeViewPresenter(Dratara.Application.Services.Core.IServiceProvider services, string viewParameters)
            : base(services, viewParameters)
        {
            _usedNodeImages = new []
                {
                    new Dratara.Application.Views.TreeView.Core.TreeNodeImage() 
                    {
                        Image = Properties.Resources.group_folder_16x16,
                        Key =  GROUP_FOLDER_IMAGE_KEY
                    },
                    new Dratara.Application.Views.TreeView.Core.TreeNodeImage() 
                    {
                        Image = Properties.Resources.group_16x16,
                        Key =  GROUP_IMAGE_KEY
                    }
                };
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Fills NodeData for the root itself; ChildNodesCount is fixed at 1 rather than counted,
        /// and Id is null because the root is not backed by a group record.
        /// </summary>
        public override GetDataFromDatasourceResult GetNodeDataFromDatasource()
        {
            try
            {
                NodeData = new Dratara.Application.Views.TreeView.Core.TreeNodeData
                    {
                        Caption = SystemObjectsNamesLocalization.GroupPlural,
                        ChildNodesCount = 1,
                        Id = null,
                        ImageKey = GROUP_FOLDER_IMAGE_KEY,
                        ViewType = typeof(IRootGroupsTreeNodeView)
                    };
                return GetDataFromDatasourceResult.Success;
            }
            catch (Exception ex)
            {
                LastException = ex;
                return GetDataFromDatasourceResult.Failure;
            }
        }

        /// <summary>
        /// Opens the calendar assignment dialog for the group selected in the parent tree; nothing
        /// happens when the selected node has no id.
        /// </summary>
        public void OnAssignCalendarToGroupCommand()
        {
            var grIds = View.ParentTreeView.SelectedNode.GetNodeId();
            if (grIds != null)
            {
                var newPresenter =
                Services.GetService<IViewPresenterManager>()
                        .CreatePresenterInstance<IEmployeeAssignCalendarViewPresenter>(grIds.ToString());
                // The node id is passed both as the presenter's creation string and, converted to
                // int, as the dialog parameter, with IsGroup marking it as a group rather than an
                // employee.
                newPresenter.ShowDialog(
                    AssignDialogResultCallback,
                    new EmployeeAssignCalendarViewParameters
                    {
                        Id = Convert.ToInt32(grIds),
                        IsGroup = true
                    });
                // This check reads whatever the callback last stored, so the callback must run
                // before ShowDialog returns for this dialog's result to be seen.
                if (_modalAssigningViewResult == AssignViewDialogResult.Assigned)
                {
                    _lastUsedCalendars = newPresenter.GroupsToRefresh;
                    _lastAssignedCalendars = newPresenter.AssignedRowIds;
                }
            }
        }

        private void AssignDialogResultCallback(object result)
        {
            _modalAssigningViewResult = (AssignViewDialogResult)result;
        }

        /// <summary>
        /// Shows the group add dialog and returns its result; on Added it records the new row id
        /// for AddChildNodeAndSelectIt.
        /// </summary>
        public override AddViewDialogResult ShowModalAddingView()
        {
            var presenter = Services.GetService<IViewPresenterManager>()
                .CreatePresenterInstance<IGroupAddViewPresenter>(null);
            presenter.ShowDialog(AddDialogResultCallback);
            if (_modalAddingViewResult == AddViewDialogResult.Added)
            {
                LastAddedRowId = presenter.AddedRowId;
            }
            return _modalAddingViewResult;
        }
        private void AddDialogResultCallback(object result)
        {
            _modalAddingViewResult = (AddViewDialogResult)result;
        }

        /// <summary>
        /// Builds node data for the group just added (via LastAddedRowId) and lets the base class
        /// insert and select it; any exception is stored and the base call is skipped.
        /// </summary>
        public override void AddChildNodeAndSelectIt()
        {
            var service = Services.GetService<IServerProxy>().GetService<IGroupProxyService>();
            try
            {
                // NodeData is overwritten with the new child's data here, in the same shape as the
                // nodes built in GetChildNodesDataFromDatasource, before the base method runs.
                var entity = service.GetListItemById(LastAddedRowId);
                NodeData = new Dratara.Application.Views.TreeView.Core.TreeNodeData
                {
                    Caption = "{0} ({1})".FormatWith(
                        (entity.IsInBuild ? entity.DisplayName : entity.Name),
                        entity.Employees.Count),
                    ChildNodesCount = entity.Employees.Count,
                    Id = entity.ID,
                    ImageKey = GROUP_IMAGE_KEY,
                    Entity = entity,
                    ViewType = typeof(IGroupTreeNodeView)
                };
                base.AddChildNodeAndSelectIt();
            }
            catch (Exception ex)
            {
                LastException = ex;
            }
        }

        #region Manage document view

        /// <summary>
        /// Shows the groups records list as a main MDI child, reusing an existing master-details
        /// presenter instance if the manager already has one.
        /// </summary>
        public override void ShowDocumentView()
        {
            var viewpresektorManaager = Services.GetService<IViewPresenterManager>();
            var presenter = viewpresektorManaager.GetPresenterInstance<IGroupMasterDetailsViewPresenter>(null);
            if (presenter == null)
            {
                presenter = viewpresektorManaager.CreatePresenterInstance<IGroupMasterDetailsViewPresenter>(null);
            }
            var viewParameters = new Dratara.Application.Presenters.StandardView.Core.MasterDetailsViewParameters
            {
                Caption = SystemObjectsNamesLocalization.GroupPlural,
                ParametersType = Dratara.Application.Presenters.StandardView.Core.MasterDetailsViewParametersType.RecordsListParameters
            };
            presenter.ShowView(ShowMode.MainMdiChildWindow, viewParameters);
        }

        #endregion

        /// <summary>
        /// Loads the child nodes; on any exception it stores it in LastException, returns Failure
        /// and leaves ChildNodesData unchanged.
        /// </summary>
        public override GetDataFromDatasourceResult GetChildNodesDataFromDatasource()
        {
            var service = Services.GetService<IServerProxy>().GetService<IGroupProxyService>();
            try
            {
                // Only groups with at least one employee become nodes.
                var grps = service.GetAllAssignedToSpecifiedOperatorWithAdditionals(
                    CurrentOperator.ID)
                    .Where(group => group.Employees.Count > 0).ToList();
                // Sorted by Name with the default string comparer, even though the caption shows
                // DisplayName for groups where IsInBuild is true.
                grps.Sort((x, y) => Comparer<string>.Default.Compare(x.Name, y.Name));
                var childs = grps
                    .ConvertAll(
                        group => new Dratara.Application.Views.TreeView.Core.TreeNodeData
                    {
                        Caption = "{0} ({1})".FormatWith(
                            (group.IsInBuild ? group.DisplayName : group.Name),
                            group.Employees.Count),
                        ChildNodesCount = group.Employees.Count,
                        Id = group.ID,
                        ImageKey = GROUP_IMAGE_KEY,
                        Entity = group,
                        ViewType = typeof(IGroupTreeNodeView)
                    });

                // The all-employees count is the sum of group sizes over the kept groups, so an
                // employee in two groups is counted twice. Example: groups A(3), B(0), C(2) give B
                // dropped and a total of 5.
                int allEmployeesGroupEmployeesCount = grps.Sum(group => group.Employees.Count);
                var newChild = CreateAllEmployeesNode(allEmployeesGroupEmployeesCount);
                // Inserted at index 0, so it precedes all group nodes.
                childs.Insert(0, newChild);

                // GetWorkMode is evaluated separately in each comparison, so each evaluation
                // queries the system parameter again.
                if ((GetWorkMode() == RcpMasterWorkModeTypes.rcpmwmMaster 
                    || GetWorkMode() == RcpMasterWorkModeTypes.rcpmwmMasterWithEmployeeControl) 
                    && IsEmployeeDeletedWillBeVisible() == DeletedEmployeeVisibilityModeTypes.demvtWillBeVisible)
                {
                    var deletedEmployysNode = CreateDeletedEmployeesNode();
                    // Also inserted at index 0, which places the deleted-employees node ahead of
                    // the all-employees node, e.g. [deleted, All (5), A (3), C (2)].
                    childs.Insert(0, deletedEmployysNode);
                }
                ChildNodesData = childs.ToArray();

                return GetDataFromDatasourceResult.Success;
            }
            catch (Exception ex)
            {
                LastException = ex;
                return GetDataFromDatasourceResult.Failure;
            }
        }

        #region Work mode asking methods

        /// <summary>
        /// Maps the stored work-mode parameter to one of four known modes; any other integer, or a
        /// missing parameter, gives rcpmwmUnknown.
        /// </summary>
        private RcpMasterWorkModeTypes GetWorkMode()
        {
            var sysParam = Services.GetService<IServerProxy>().GetService<ISystemParametersService>()
                .GetByName(SystemParameters.RCPMASTER_APP_WORK_MODE);
            if (sysParam != null)
            {
                // The value is converted with Convert.ToInt32 and compared against each enum's
                // integer in turn; the first match wins.
                return Convert.ToInt32(sysParam.Value).Equals((int)RcpMasterWorkModeTypes.rcpmwmStandardInput)
                           ? RcpMasterWorkModeTypes.rcpmwmStandardInput
                           : Convert.ToInt32(sysParam.Value).Equals((int)RcpMasterWorkModeTypes.rcpmwmStandardInputWithEmployeeControl)
                               ? RcpMasterWorkModeTypes.rcpmwmStandardInputWithEmployeeControl
                               : Convert.ToInt32(sysParam.Value).Equals((int)RcpMasterWorkModeTypes.rcpmwmMaster)
                                ? RcpMasterWorkModeTypes.rcpmwmMaster
                                : Convert.ToInt32(sysParam.Value).Equals((int)RcpMasterWorkModeTypes.rcpmwmMasterWithEmployeeControl)
                                    ? RcpMasterWorkModeTypes.rcpmwmMasterWithEmployeeControl
                                    : RcpMasterWorkModeTypes.rcpmwmUnknown;
            }
            return RcpMasterWorkModeTypes.rcpmwmUnknown;
        }
        /// <summary>
        /// Builds the synthetic all-employees node; it has Id 0 and is told apart from real groups
        /// by its ViewType.
        /// </summary>
        private TreeNodeData CreateAllEmployeesNode(int employeesCount)
        {
            var newChild =
                new TreeNodeData
                    {
                        Caption =
                            "{0} ({1})".FormatWith(
                                TreeViewCommonElemetnsLocalization.AllEmployeesGroupTreeNodeCaption, employeesCount),
                        ChildNodesCount = employeesCount,
                        Id = 0,
                        ImageKey = GROUP_IMAGE_KEY,
                        ViewType = typeof(IAllEmployeesGroupTreeNodeView)
                    };
            return newChild;
        }
        /// <summary>
        /// Builds the deleted-employees node, counting deleted employees for the current operator
        /// through the employee proxy service; it also uses Id 0 and is identified by its ViewType.
        /// </summary>
        private TreeNodeData CreateDeletedEmployeesNode()
        {
            var deletedEmployeesCount = Services.GetService<IServerProxy>().GetService<IEmployeeProxyService>().GetAllDeletedListItems(CurrentOperator.ID).Count;
            var newChild =
                new TreeNodeData
                    {
                        Caption =
                            "{0} ({1})".FormatWith("Pracownicy nieaktywni", deletedEmployeesCount),
                        ChildNodesCount = deletedEmployeesCount,
                        Id = 0,
                        ImageKey = GROUP_IMAGE_KEY,
                        ViewType = typeof(IDeletedEmployeesGroupTreeNodeView)
                    };
            return newChild;
        }
        /// <summary>
        /// Reads the deleted-employee visibility parameter by comparing its text with the enum name
        /// of demvtWillBeVisible; any other text means demvtUnvisible.
        /// </summary>
        private DeletedEmployeeVisibilityModeTypes IsEmployeeDeletedWillBeVisible()
        {
            var sysParam = Services.GetService<IServerProxy>().GetService<ISystemParametersService>()
                .GetByName(SystemParameters.DELETED_EMPLOYEE_VISIBILITY_MODE);
            if (sysParam != null)
            {
                return sysParam.Value.Equals(DeletedEmployeeVisibilityModeTypes.demvtWillBeVisible.ToString())
                           ? DeletedEmployeeVisibilityModeTypes.demvtWillBeVisible
                           : DeletedEmployeeVisibilityModeTypes.demvtUnvisible;
            }
            // A missing parameter defaults to visible, so in master modes the deleted-employees
            // node appears unless the parameter says otherwise.
            return DeletedEmployeeVisibilityModeTypes.demvtWillBeVisible;
        }
        #endregion

        #endregion

        #region Properties

        #region RootTreeNodeViewPresenter members

        public override Dratara.Application.Views.TreeView.Core.TreeNodeImage[] GetUsedNodeImages()
        {
            return _usedNodeImages;
        }

        #endregion

        #region View

        /// <summary>
        /// Hides the base View property with a typed version; the getter casts base.View, so a view
        /// of another type makes it throw an InvalidCastException.
        /// </summary>
        public new IRootGroupsTreeNodeView View
        {
            get { return (IRootGroupsTreeNodeView)base.View; }
            set { base.View = value; }
        }

        #endregion

        #endregion

        #region Implementation of IRootGroupsTreeNodeViewEvents

        /// <summary>
        /// Runs the current state's update from the datasource first, then returns NodeData as it
        /// stands afterwards.
        /// </summary>
        public Dratara.Application.Views.TreeView.Core.TreeNodeData GetNodeData()
        {
            CurrentState.UpdateViewFromDatasource();
            return NodeData;
        }

        #endregion

        #region Implementation of ICommandTarget

        /// <summary>
        /// Returns a fixed system object code for this command target.
        /// </summary>
        public override short SystemObjectCode
        {
            get { return 0x401; }
        }

        #endregion
    }
}
