/*
 * Drives the tree node that stands for all employees in the groups assigned to the current
 * operator. The constructor disables the three command states, binds only the add-new-employee
 * command, and builds the adding, assigning-employees and assigning-calendar states, each given
 * this presenter as state machine, actions and command-state source. The node's caption and count
 * come from the operator's groups that have at least one employee, and its children are those
 * groups' employees sorted by last name. Commands and the public On... methods go to the current
 * state; in idle it switches to a dialog state, and that state's entry calls back into
 * ShowModalAddEmployeeView or ShowModalAssignCalendarView. Dialog results come back through
 * callbacks that set fields, which are read right after ShowDialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.Application.Commands;
using Dratara.Application.Presenters.Core;
using Dratara.Application.Commands.CommandManager;
using Dratara.Rcp.Application.Presenters.StandardView;
using Dratara.Application.Presenters.StandardView.Core;
using Dratara.Application.Presenters.TreeView.Core;
using Dratara.Application.Services.Core;
using Dratara.Application.Services.Core.ServerProxy;
using Dratara.Application.Views.TreeView.Core.TreeNode;
using Dratara.Rcp.Application.Presenters.TreeView.Properties;
using Dratara.Rcp.Application.Services.Data;
using Dratara.Rcp.Domain.Entities;
using Dratara.Rcp.Domain.MainModule;
using Dratara.Rcp.Domain.MainModule.Entities;
using Dratara.Rcp.Domain.Localization;
using Dratara.Infrastructure.Utils.Extensions;
using Dratara.Application.Views.TreeView.Core;
using Dratara.Rcp.Application.Views.TreeView;
using Dratara.Rcp.Domain.Enumerations.WorkMode;

namespace Dratara.Rcp.Application.Presenters.TreeView
{
    public class AllEmployeesGroupTreeNodeViewPresenter : TreeNodeViewPresenter<IAllEmployeesGroupTreeNodeView>, IAllEmployeesGroupTreeNodeViewPresenter
    {

#region Constants 

        
        /// <summary>
        /// These keys link the images in _usedNodeImages to the ImageKey of each TreeNodeData built
        /// below, so the group node and the employee leaves get matching icons.
        /// </summary>
        private const string GROUP_IMAGE_KEY    = "AllEmployeesGroup";
        private const string EMPLOYEE_IMAGE_KEY = "EmployeePerson";

#endregion Constants 

#region Private members 

        // Data
        private readonly TreeNodeImage[] _usedNodeImages;

        // Modal
        private AddViewDialogResult _modalAddingViewResult;
        /// <summary>
        /// Set only by the dialog callbacks, so if a callback does not run, the value left by the
        /// previous dialog is what gets read.
        /// </summary>
        private AssignViewDialogResult _modalAssigningViewResult;

#endregion Private members 

#region Constructors and Destructors 

        public AllEmployeesGroupTreeNodeViewPresenter(Dratara.Application.Services.Core.IServiceProvider services, string viewParameters)
            : base(services, viewParameters)
        {
            // The three command states start as Disabled, and this class never changes them
            // afterwards, so the state query handler reports Disabled for add-new-employee.
            InitCommandStates();
            
            BindCommands();
            
            CreateSates();

            // Built once and returned as the same array by GetUsedNodeImages.
            _usedNodeImages = new[]
                            {
                                new TreeNodeImage
                                {
                                    Image = Resources.group_16x16,
                                    Key = GROUP_IMAGE_KEY
                                },
                                new TreeNodeImage
                                {
                                    Image = Resources.person_16x16,
                                    Key = EMPLOYEE_IMAGE_KEY
                                }
                            };
        }

        private void InitCommandStates()
        {
            AddNewEmployeeCommandState = CommandState.Disabled;
            AssignEmployeesCommandState = CommandState.Disabled;
            AssignCalendarCommandState = CommandState.Disabled;
        }
        
        private void CreateSates()
        {
            // Each state object is created once and reused; the idle state moves CurrentState to
            // these instances through the presenter's properties.
            StateAddingEmployee = CreateTreeNodeViewAddingEmployeeState();
            StateAssigningEmployees = CreateTreeNodeViewAssigningEmployeesState();
            StateAssigningCalendar = CreateTreeNodeViewAssignCalendarCommandState();
        }

        private ITreeNodeViewState CreateTreeNodeViewAssigningEmployeesState()
        {
            return new AllEmployeesGroupTreeNodeViewAssigningEmployeesState(this, this, this);
        }
        
        private ITreeNodeViewState CreateTreeNodeViewAddingEmployeeState()
        {
            return new AllEmployeesGroupTreeNodeViewAddingEmployeeState(this, this, this);
        }

        private ITreeNodeViewState CreateTreeNodeViewAssignCalendarCommandState()
        {
            return new AllEmployeesGroupTreeNodeViewAssigningCalendarState(this, this, this);
        }

        /// <summary>
        /// Only AddNewEmployee is bound here, to both an execute handler and a state query handler;
        /// the assign commands get no binding in this class.
        /// </summary>
        private void BindCommands()
        {
            var commandManager = Services.GetService<ICommandManager>();
            var addNewEmployeeCommand = commandManager.GetCommand((short)NodeCommandCodeTypes.AddNewEmployee);
            CommandTargetBindings.AddBinding(addNewEmployeeCommand, AddEmployeeCommandExecuteHandler, AddEmployeeCommandStateQueryHandler);
            CommandSourceAdapter.AddBinding(addNewEmployeeCommand);
        }

        /// <summary>
        /// Passes the request to the current state: idle moves to the adding state, and the other
        /// shown states call ThrowInvalidOperationException.
        /// </summary>
        private void AddEmployeeCommandExecuteHandler(object sender, CommandExecuteEventArgs e)
        {
            (CurrentState as IAllEmployeesGroupTreeNodeViewState).OnAddNewEmployee();
            e.Handled = true;
        }

        private void AddEmployeeCommandStateQueryHandler(object sender, CommandStateEventArgs e)
        {
            e.CommandState = AddNewEmployeeCommandState;
            e.Handled = true;
        }

        protected override ITreeNodeViewState CreateTreeNodeViewIdleState()
        {
            return new AllEmployeesGroupTreeNodeViewIdleState(this, this, this);
        }

        /// <summary>
        /// Reads the work-mode system parameter, converts its value with Convert.ToInt32 and
        /// matches it against four enum members. A missing parameter or an unmatched number gives
        /// the enum default, and a value Convert.ToInt32 cannot parse throws.
        /// </summary>
        private RcpMasterWorkModeTypes GetWorkMode()
        {
            var parameter = Services.GetService<IServerProxy>().GetService<ISystemParametersService>()
                .GetByName(SystemParameters.RCPMASTER_APP_WORK_MODE);
            if (parameter != null)
            {
                if (Convert.ToInt32(parameter.Value).Equals((int)RcpMasterWorkModeTypes.Normal))
                    return RcpMasterWorkModeTypes.Normal;
                if (Convert.ToInt32(parameter.Value).Equals((int)RcpMasterWorkModeTypes.ScheduleOnly))
                    return RcpMasterWorkModeTypes.ScheduleOnly;
                if (Convert.ToInt32(parameter.Value).Equals((int)RcpMasterWorkModeTypes.Logbook))
                    return RcpMasterWorkModeTypes.Logbook;
                if (Convert.ToInt32(parameter.Value).Equals((int)RcpMasterWorkModeTypes.LogbookAndTimecard))
                    return RcpMasterWorkModeTypes.LogbookAndTimecard;
                return default(RcpMasterWorkModeTypes);
            }

            return default(RcpMasterWorkModeTypes);

        }

        #endregion

        #region Protected members

        /// <summary>
        /// Builds only this node's own data. Groups with no employees are dropped before counting.
        /// For example, group A with 3 employees and group B with 0 give a caption ending in "(3)"
        /// and ChildNodesCount 3. Any exception is kept in LastException and Error is returned.
        /// </summary>
        public override GetDataFromDatasourceResult GetNodeDataFromDatasource()
        {
            try
            {
                var groups = Services.GetService<IServerProxy>().GetService<IGroupProxyService>().
                    GetAllAssignedToSpecifiedOperatorWithAdditionals(CurrentOperator.ID).
                    Where(group => group.Employees.Count > 0).ToList();

                groups.Sort((x, y) => Comparer<string>.Default.Compare(x.Name, y.Name));

                var employeesCount = groups.Sum(group => group.Employees.Count);

                NodeData = new TreeNodeData
                {
                    Caption = "{0} ({1})".FormatWith(TreeViewCommonElemetnsLocalization.AllEmployeesGroupTreeNodeCaption,
                        employeesCount),
                    ChildNodesCount = employeesCount, 
                    Id = 0, 
                    ImageKey = GROUP_IMAGE_KEY,
                    ViewType = typeof(IAllEmployeesGroupTreeNodeView)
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
        /// This node cannot be added, deleted or edited itself, so all of these operations throw
        /// NotSupportedException.
        /// </summary>
        public override AddViewDialogResult ShowModalAddingView()
        {
            throw new NotSupportedException();
        }

        public override AcceptQueryMessageDialogResult ShowModalAcceptDeletingMessage()
        {
            throw new NotSupportedException();
        }

        public override EditViewDialogResult ShowModalEditingView()
        {
            throw new NotSupportedException();
        }

        public override OptimisticConcurrencyViewDialogResult ShowModalOptimisticConcurrencyView()
        {
            throw new NotSupportedException();
        }

        public override DeleteSelectedRowDataFromDatasourceResult DeleteNodeDataFromDatasource()
        {
            throw new NotSupportedException();
        }

        public override DeleteSelectedRowDataFromDatasourceWithoutHandlingConcurrencyResult DeleteNodeDataFromDatasourceWithoutHandlingConcurrency()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Opens the add-employee dialog with no preset group. On OK it loads the new employee and
        /// its group, then refreshes that group's node in the parent tree with the group's new
        /// employee count.
        /// </summary>
        public AddViewDialogResult ShowModalAddEmployeeView()
        {
            var presenter = Services.GetService<IViewPresenterManager>().CreatePresenterInstance<IEmployeeAddViewPresenter>(null);
            ((IDialogPresenter)presenter).ShowDialog(AddDialogResultCallback,
                                                      new EmployeeAddViewParameters { GroupID = null }, null);

            // The result field is read right after ShowDialog, so the dialog must call
            // AddDialogResultCallback before ShowDialog returns.
            if (_modalAddingViewResult == AddViewDialogResult.OK)
            {
                LastAddedRowId = presenter.AddedRowId;

                var serviceProxy = Services.GetService<IServerProxy>();
                var employeeService = serviceProxy.GetService<IEmployeeProxyService>();
                var groupService = serviceProxy.GetService<IGroupProxyService>();
                var employee = employeeService.GetById(LastAddedRowId);
                // GroupID.Value throws InvalidOperationException when the new employee has no
                // group. The node is looked up by employee.Group.ID, but its caption and count
                // come from this freshly loaded group.
                var group = groupService.GetById(employee.GroupID.Value);

                View.ParentTreeView.UpdateNodeData(typeof (Group), employee.Group.ID, new TreeNodeData
                {
                    Caption = "{0} ({1})".FormatWith(@group.Name, group.Employees.Count),
                    ChildNodesCount = @group.Employees.Count,
                    Id = @group.ID,
                    ImageKey = GROUP_IMAGE_KEY,
                    ViewType = typeof(GroupTreeNodeView)
                });
                
            }

            return _modalAddingViewResult;
        }

        /// <summary>
        /// The calendar presenter is created with the id as its parameter string, and the dialog
        /// gets IsGroup = false. Only an OK result sets LastUpdatedRowId.
        /// </summary>
        public AssignViewDialogResult ShowModalAssignCalendarView()
        {
            // The id comes from the employee node selected in the tree.
            var id = (int)View.ParentTreeView.SelectedNode.GetNodeId();

            Services.GetService<IViewPresenterManager>().CreatePresenterInstance<IEmployeeAssignCalendarViewPresenter>(id.ToString())
                .ShowDialog(AssignDialogResultCallback, new EmployeeAssignCalendarViewParameters { Id = id, IsGroup = false }, null);

            if (_modalAssigningViewResult == AssignViewDialogResult.OK)
            {
                LastUpdatedRowId = id;
            }

            return _modalAssigningViewResult;

        }

        /// <summary>
        /// Unboxing cast: the result must be a boxed AssignViewDialogResult, or this throws
        /// InvalidCastException.
        /// </summary>
        private void AssignDialogResultCallback(object result)
        {
            _modalAssigningViewResult = (AssignViewDialogResult)result;
        }
        

        /// <summary>
        /// Same as above, but the result must be a boxed AddViewDialogResult.
        /// </summary>
        private void AddDialogResultCallback(object result)
        {
            _modalAddingViewResult = (AddViewDialogResult)result;
        }


        public override void AddChildNodeAndSelectIt()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reuses an existing employee master-details presenter and creates one only if none
        /// exists. Exceptions from ShowView are kept in LastException and not rethrown.
        /// </summary>
        public override void ShowDocumentView()
        {
            var viewPresenterManager = Services.GetService<IViewPresenterManager>();
            var viewPresenter = viewPresenterManager.GetPresenterInstance<IEmployeeMasterDetailsViewPresenter>(null) ??
                                  viewPresenterManager.CreatePresenterInstance<IEmployeeMasterDetailsViewPresenter>(null);
            try
            {
                viewPresenter.ShowView(ShowMode.ShowAndCreateIfNotExists,
                                        new MasterDetailsViewParameters
                                        {
                                            ParametersType = MasterDetailsViewParametersType.FiltrationByParameter,
                                            Caption = SystemObjectsNamesLocalization.EmployeePlural
                                        },
                                        null);
            }
            catch (Exception ex)
            {
                LastException = ex;
            }
        }

        /// <summary>
        /// Flattens the non-empty groups into one employee list sorted by last name. For example,
        /// A{Smith, Adams} and B{Brown} give Adams, Brown, Smith. An employee found in two groups
        /// yields two leaf nodes.
        /// </summary>
        public override GetDataFromDatasourceResult GetChildNodesDataFromDatasource()
        {
            var groupProxyService = Services.GetService<IServerProxy>().GetService<IGroupProxyService>();
            try
            {
                var groups = groupProxyService.GetAllAssignedToSpecifiedOperatorWithAdditionals(CurrentOperator.ID)
                    .Where(group => group.Employees.Count > 0).ToList();

                // List.Sort is not stable, so employees with the same last name do not reliably
                // keep this group order after the sort below.
                groups.Sort((x, y) => Comparer<string>.Default.Compare(x.Name, y.Name));

                var employees = groups.SelectMany(group => group.Employees).ToList();

                employees.Sort((x, y) => Comparer<string>.Default.Compare(x.LastName, y.LastName));

                // Each employee becomes a leaf node with ChildNodesCount 0 and the employee image
                // key.
                ChildNodesData = employees
                    .ConvertAll(employee => new TreeNodeData
                    {
                        Caption = employee.UserFriendlyName,
                        ChildNodesCount = 0,
                        Id = employee.ID,
                        ImageKey = EMPLOYEE_IMAGE_KEY,
                        ViewType = typeof(IEmployeeTreeNodeView)
                    })
                    .ToArray();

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

#endregion Protected members 
        
#region Public properties 

        /// <summary>
        /// Hides the base View and casts it to the all-employees view interface, so ParentTreeView
        /// is reachable in the dialog methods.
        /// </summary>
        public new IAllEmployeesGroupTreeNodeView View
        {
            get
            {
                return (IAllEmployeesGroupTreeNodeView)base.View;
            }
            set
            {
                base.View = value;
            }
        }

        public override short SystemObjectCode
        {
            get 
            { 
                return (short)NodeCommandCodeTypes.AllEmployeesGroup;
            }
        }

        public CommandState AddNewEmployeeCommandState { get; set; }
        public CommandState AssignEmployeesCommandState { get; set; }
        public CommandState AssignCalendarCommandState { get; set; }


        public ITreeNodeViewState StateAddingEmployee { get; private set; }
        public ITreeNodeViewState StateAssigningEmployees { get; private set; }
        public ITreeNodeViewState StateAssigningCalendar { get; private set; }

#endregion Public properties 

#region Public methods 

/// <summary>
/// Has the current state reload the node from the datasource first, so the NodeData returned is
/// fresh.
/// </summary>
public TreeNodeData GetNodeData()
        {
            ((IBaseTreeNodeViewState) CurrentState).UpdateViewFromDatasource();
            return NodeData;
        }

        /// <summary>
        /// These public entries work like the command handler: the current state decides whether to
        /// switch state or reject the call.
        /// </summary>
        public void OnAddNewEmployee()
        {
            (CurrentState as IAllEmployeesGroupTreeNodeViewState).OnAddNewEmployee();
        }

        public void OnAssignEmployees()
        {
            (CurrentState as IAllEmployeesGroupTreeNodeViewState).OnAssignEmployees();
        }

        public void OnAssignCalendarToEmployee()
        {
            (CurrentState as IAllEmployeesGroupTreeNodeViewState).OnAssignCalendarToEmployee();
        }

#endregion Public methods 
    }
}
