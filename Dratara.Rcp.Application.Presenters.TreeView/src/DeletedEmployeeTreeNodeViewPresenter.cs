/*
 * Presents one inactive employee as a leaf of the tree. GetNodeDataFromDatasource loads the
 * employee by the node's id through the employee proxy service and keeps it in NodeData. Child
 * loading always gives an empty array. The one command, OnAssignCalendarToEmployee, opens the
 * calendar dialog. It receives the dialog's outcome through AssignDialogResultCallback into a
 * field, and marks the employee as the last updated row when that outcome is Ok.
 */
using System;
using Dratara.Application.Presenters.Core;
using Dratara.Application.Presenters.TreeView.Core;
using Dratara.Application.Services.Core.ServerProxy;
using Dratara.Application.Views.TreeView.Core;
using Dratara.Rcp.Application.Presenters.StandardView;
using Dratara.Rcp.Application.Presenters.TreeView.Properties;
using Dratara.Rcp.Application.Services.Data;
using Dratara.Rcp.Application.Views.TreeView;
using Dratara.Rcp.Domain.MainModule;
using IServiceProvider = Dratara.Application.Services.Core.IServiceProvider;

namespace Dratara.Rcp.Application.Presenters.TreeView
{
    /// <summary>
    /// Tree node presenter for one inactive employee. Its only operation is assigning a calendar;
    /// add, edit, delete and the document view throw NotSupportedException.
    /// </summary>
    public class DeletedEmployeeTreeNodeViewPresenter : ReadOnlyTreeNodeViewPresenter<IDeletedEmployeeTreeNodeView>, IDeletedEmployeeTreeNodeViewPresenter
    {
        /// <summary>
        /// Must equal the Key of the image registered in _usedNodeImages, since NodeData.ImageKey
        /// refers to that image by this string.
        /// </summary>
        private const string EMPLOYEE_IMAGE_KEY = "EmployeePerson";

        private readonly TreeNodeImage[] _usedNodeImages;
        /// <summary>
        /// Written only by AssignDialogResultCallback and read right after ShowDialog returns; it
        /// keeps its value from one call to the next.
        /// </summary>
        private AssignViewDialogResult _modalAssigningViewResult;

        public DeletedEmployeeTreeNodeViewPresenter(IServiceProvider services, string viewParameters)
            : base(services, viewParameters)
        {
            _usedNodeImages = new[]
                {
                    new TreeNodeImage { Image = Resources.person_16x16, Key = EMPLOYEE_IMAGE_KEY }
                };
        }

        public override GetDataFromDatasourceResult GetNodeDataFromDatasource()
        {
            try
            {
                // Any failure here, the id cast included, is caught below: LastException is set
                // and Error is returned instead of an exception.
                var employee = Services.GetService<IServerProxy>().GetService<IEmployeeProxyService>()
                    .GetById((int)View.GetNodeId());
                // Unlike the children built by the deleted-employees group node, this data carries
                // the loaded employee in Entity.
                NodeData = new TreeNodeData
                {
                    Caption = employee.UserFriendlyName,
                    ChildNodesCount = 0,
                    Id = employee.ID,
                    ImageKey = EMPLOYEE_IMAGE_KEY,
                    Entity = employee,
                    ViewType = typeof(IDeletedEmployeeTreeNodeView)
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
            // A deleted employee node never has children, which matches ChildNodesCount = 0 above.
            ChildNodesData = new TreeNodeData[0];
            return GetDataFromDatasourceResult.Ok;
        }

        public override TreeNodeImage[] GetUsedNodeImages()
        {
            return _usedNodeImages;
        }

        public new IDeletedEmployeeTreeNodeView View
        {
            get { return (IDeletedEmployeeTreeNodeView)base.View; }
            set { base.View = value; }
        }

        public override short SystemObjectCode
        {
            get { return (short)NodeCommandCodeTypes.DeletedEmployee; }
        }

        /// <summary>
        /// Opens the calendar dialog for this employee.
        /// </summary>
        public void OnAssignCalendarToEmployee()
        {
            // Uses this node's own id, whereas the group presenter takes the id of the tree's
            // selected node; nothing here catches a failure, so it reaches the caller.
            var id = (int)View.GetNodeId();
            Services.GetService<IViewPresenterManager>().CreatePresenterInstance<IEmployeeAssignCalendarViewPresenter>(id.ToString())
                .ShowDialog(AssignDialogResultCallback, new EmployeeAssignCalendarViewParameters { Id = id, IsGroup = false }, null);
            // This test sees this dialog's outcome only if ShowDialog has run
            // AssignDialogResultCallback before returning; Cancel or any other result leaves
            // LastUpdatedRowId as it was.
            if (_modalAssigningViewResult == AssignViewDialogResult.Ok)
            {
                LastUpdatedRowId = id;
            }
        }

        /// <summary>
        /// Stores the outcome for OnAssignCalendarToEmployee to read; a null result makes the
        /// unboxing cast throw.
        /// </summary>
        private void AssignDialogResultCallback(object result)
        {
            _modalAssigningViewResult = (AssignViewDialogResult)result;
        }
    }
}
