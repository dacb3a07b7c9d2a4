/*
 * Presents the node that gathers the current operator's inactive employees, with one leaf per
 * employee beneath it. The node data and the child data both come from
 * IEmployeeProxyService.GetAllDeletedListItems for CurrentOperator.ID. The two are fetched by
 * separate calls, so the count in the caption and the list of children reflect the server at two
 * moments. Load failures are caught, stored in LastException and reported as Error. The calendar
 * command works on the node selected in the parent tree and, on Ok, records that employee as last
 * updated.
 */
using System;
using Dratara.Application.Presenters.Core;
using Dratara.Application.Presenters.TreeView.Core;
using Dratara.Application.Services.Core.ServerProxy;
using Dratara.Application.Views.TreeView.Core;
using Dratara.Infrastructure.Utils.Extensions;
using Dratara.Rcp.Application.Presenters.StandardView;
using Dratara.Rcp.Application.Presenters.TreeView.Properties;
using Dratara.Rcp.Application.Services.Data;
using Dratara.Rcp.Application.Views.TreeView;
using Dratara.Rcp.Domain.Localization;
using Dratara.Rcp.Domain.MainModule;
using IServiceProvider = Dratara.Application.Services.Core.IServiceProvider;

namespace Dratara.Rcp.Application.Presenters.TreeView
{
    /// <summary>
    /// Tree node presenter for the node listing the inactive employees of the current operator's
    /// groups. It supports counting, listing and assigning a calendar to the selected employee;
    /// adding or assigning employees and the generic add, edit and delete operations throw
    /// NotSupportedException.
    /// </summary>
    public class DeletedEmployeesGroupTreeNodeViewPresenter : ReadOnlyTreeNodeViewPresenter<IDeletedEmployeesGroupTreeNodeView>, IDeletedEmployeesGroupTreeNodeViewPresenter
    {
        /// <summary>
        /// The group key marks this node and the employee key its children; both must equal the
        /// Keys registered in _usedNodeImages.
        /// </summary>
        private const string GROUP_IMAGE_KEY = "Group";
        private const string EMPLOYEE_IMAGE_KEY = "EmployeePerson";

        private readonly TreeNodeImage[] _usedNodeImages;
        private AssignViewDialogResult _modalAssigningViewResult;

        public DeletedEmployeesGroupTreeNodeViewPresenter(IServiceProvider services, string viewParameters)
            : base(services, viewParameters)
        {
            // Both images are registered here, because this node draws itself with the group image
            // and its children with the employee image.
            _usedNodeImages = new[]
                {
                    new TreeNodeImage { Image = Resources.group_16x16, Key = GROUP_IMAGE_KEY },
                    new TreeNodeImage { Image = Resources.person_16x16, Key = EMPLOYEE_IMAGE_KEY }
                };
        }

        public override GetDataFromDatasourceResult GetNodeDataFromDatasource()
        {
            try
            {
                // Only the list's Count is used; GetChildNodesDataFromDatasource fetches the list
                // again.
                var employeesCount = Services.GetService<IServerProxy>().GetService<IEmployeeProxyService>()
                    .GetAllDeletedListItems(CurrentOperator.ID).Count;
                // The pattern puts the count in parentheses after the localized name, so three
                // inactive employees give that name followed by (3). Id is fixed at 0 because the
                // node stands for no single record.
                NodeData = new TreeNodeData
                {
                    Caption = "{0} ({1})".FormatWith(TreeViewCommonElemetnsLocalization.DeletedEmployeesGroupTreeNodeCaption,
                                                     employeesCount),
                    ChildNodesCount = employeesCount,
                    Id = 0,
                    ImageKey = GROUP_IMAGE_KEY,
                    ViewType = typeof(IDeletedEmployeesGroupTreeNodeView)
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
                var employees = Services.GetService<IServerProxy>().GetService<IEmployeeProxyService>()
                    .GetAllDeletedListItems(CurrentOperator.ID);
                // Sized from the list, so an empty list gives an empty array and the loop never
                // runs.
                var childs = new TreeNodeData[employees.Count];
                for (int i = 0; i < employees.Count; i++)
                {
                    // Children carry no Entity. Their ViewType is the one
                    // DeletedEmployeeTreeNodeViewPresenter reports for its node, and that
                    // presenter loads the employee by Id.
                    childs[i] = new TreeNodeData
                    {
                        Caption = employees[i].UserFriendlyName,
                        ChildNodesCount = 0,
                        Id = employees[i].ID,
                        ImageKey = EMPLOYEE_IMAGE_KEY,
                        ViewType = typeof(IDeletedEmployeeTreeNodeView)
                    };
                }
                // Assigned only after every child is built, so a failure partway leaves the
                // previous ChildNodesData in place.
                ChildNodesData = childs;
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

        /// <summary>
        /// Adding or assigning employees is not offered on this node; both calls throw
        /// NotSupportedException.
        /// </summary>
        public void OnAddNewEmployee()
        {
            throw new NotSupportedException();
        }

        public void OnAssignEmployees()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Opens the calendar dialog for the employee selected in the tree.
        /// </summary>
        public void OnAssignCalendarToEmployee()
        {
            // Takes the id from the tree's selected node, not from this node, so the command
            // assumes one of this node's employee children is selected.
            var id = (int)View.ParentTreeView.SelectedNode.GetNodeId();
            Services.GetService<IViewPresenterManager>().CreatePresenterInstance<IEmployeeAssignCalendarViewPresenter>(id.ToString())
                .ShowDialog(AssignDialogResultCallback, new EmployeeAssignCalendarViewParameters { Id = id, IsGroup = false }, null);
            // Reads what AssignDialogResultCallback stored; that is this dialog's outcome only if
            // ShowDialog ran the callback before returning.
            if (_modalAssigningViewResult == AssignViewDialogResult.Ok)
            {
                LastUpdatedRowId = id;
            }
        }

        private void AssignDialogResultCallback(object result)
        {
            _modalAssigningViewResult = (AssignViewDialogResult)result;
        }

        public new IDeletedEmployeesGroupTreeNodeView View
        {
            get { return (IDeletedEmployeesGroupTreeNodeView)base.View; }
            set { base.View = value; }
        }

        public override short SystemObjectCode
        {
            get { return (short)NodeCommandCodeTypes.DeletedEmployeesGroup; }
        }
    }
}
