/*
 * Presents one active employee as a leaf node. GetNodeDataFromDatasource loads the employee by the
 * node's id through the employee proxy service and keeps it in NodeData, and child loading always
 * gives an empty array. It offers no commands of its own.
 */
using System;
using Dratara.Application.Presenters.Core;
using Dratara.Application.Presenters.TreeView.Core;
using Dratara.Application.Services.Core.ServerProxy;
using Dratara.Application.Views.TreeView.Core;
using Dratara.Rcp.Application.Presenters.TreeView.Properties;
using Dratara.Rcp.Application.Services.Data;
using Dratara.Rcp.Application.Views.TreeView;
using Dratara.Rcp.Domain.MainModule;
using IServiceProvider = Dratara.Application.Services.Core.IServiceProvider;

namespace Dratara.Rcp.Application.Presenters.TreeView
{
    /// <summary>
    /// Tree node presenter for one employee of a group. The node has no children and no
    /// operations of its own; add, edit, delete and the document view throw
    /// NotSupportedException.
    /// </summary>
    public class EmployeeTreeNodeViewPresenter : ReadOnlyTreeNodeViewPresenter<IEmployeeTreeNodeView>, IEmployeeTreeNodeViewPresenter
    {
        /// <summary>
        /// Must equal the Key registered in _usedNodeImages, since NodeData.ImageKey refers to the
        /// image by this string.
        /// </summary>
        private const string EMPLOYEE_IMAGE_KEY = "EmployeePerson";

        private readonly TreeNodeImage[] _usedNodeImages;

        public EmployeeTreeNodeViewPresenter(IServiceProvider services, string viewParameters)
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
                // A failed lookup or id cast is caught below, recorded in LastException and
                // returned as Error rather than thrown.
                var employee = Services.GetService<IServerProxy>().GetService<IEmployeeProxyService>()
                    .GetById((int)View.GetNodeId());
                // Entity holds the loaded employee, so users of NodeData get the whole record
                // along with its caption and id.
                NodeData = new TreeNodeData
                {
                    Caption = employee.UserFriendlyName,
                    ChildNodesCount = 0,
                    Id = employee.ID,
                    ImageKey = EMPLOYEE_IMAGE_KEY,
                    Entity = employee,
                    ViewType = typeof(IEmployeeTreeNodeView)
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
            // An employee node never has children, consistent with ChildNodesCount = 0.
            ChildNodesData = new TreeNodeData[0];
            return GetDataFromDatasourceResult.Ok;
        }

        public override TreeNodeImage[] GetUsedNodeImages()
        {
            return _usedNodeImages;
        }

        /// <summary>
        /// Narrows the base View; the getter's cast throws InvalidCastException if a view of
        /// another type was assigned.
        /// </summary>
        public new IEmployeeTreeNodeView View
        {
            get { return (IEmployeeTreeNodeView)base.View; }
            set { base.View = value; }
        }

        public override short SystemObjectCode
        {
            get { return (short)NodeCommandCodeTypes.Employee; }
        }
    }
}
