/*
 * Runs one group node of a tree view: it builds the group's caption with an employee count, loads
 * the group's employees as leaf child nodes, and opens modal dialogs to add, edit or delete the
 * group, add or assign employees, and assign calendars. The constructor sets the add-employee
 * command state, binds that command, and creates the state objects. User actions reach the current
 * state, which calls back into the ShowModal methods here. Each ShowModal method reads its result
 * field right after ShowDialog returns, so it depends on the dialog's callback having stored the
 * result by then. On Ok, the method sets one of the Last*RowId values, and _lastUsedGroups feeds
 * RefreshAllGroups.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using NLog;
using Dratara.Application.Commands;
using Dratara.Application.Commands.CommandManager;
using Dratara.Application.Presenters.Core;
using Dratara.Application.Presenters.StandardView.Core;
using Dratara.Application.Presenters.TreeView.Core;
using Dratara.Application.Services.Core;
using Dratara.Application.Services.Core.ServerProxy;
using Dratara.Application.Views.TreeView.Core;
using Dratara.Application.Views.TreeView.Core.TreeNode;
using Dratara.Infrastructure.Data.Concurrency;
using Dratara.Infrastructure.Data.Transaction;
using Dratara.Infrastructure.Logging;
using Dratara.Infrastructure.Utils.Extensions;
using Dratara.Rcp.Application.Presenters.StandardView;
using Dratara.Rcp.Application.Services.Data;
using Dratara.Rcp.Application.Views.TreeView;
using Dratara.Rcp.Domain;
using Dratara.Rcp.Domain.Entities;
using Dratara.Rcp.Domain.Enumerations.WorkMode;
using Dratara.Rcp.Domain.MainModule;
using Dratara.Rcp.Domain.MainModule.Entities;
using Dratara.Rcp.Domain.Localization;
using IServiceProvider = Dratara.Application.Services.Core.IServiceProvider;

namespace Dratara.Rcp.Application.Presenters.TreeView
{
  /// <summary>
  /// View is re-declared below with new, so inside this class it is typed as IGroupTreeNodeView.
  /// </summary>
  public class GroupTreeNodeViewPresenter : TreeNodeViewPresenter<IGroupTreeNodeView>, IGroupTreeNodeViewPresenter
  {
    #region Private consts

    /// <summary>
    /// These keys tie NodeData.ImageKey to the entries in _usedNodeImages; a key missing from that
    /// array gives the node no matching image.
    /// </summary>
    private const string GROUP_FOLDER_IMAGE_KEY = "GroupFolder";
    private const string GROUP_IMAGE_KEY = "Group";
    private const string EMPLOYEE_IMAGE_KEY = "EmployeePerson";

    #endregion

    #region Private readonly fields

    /// <summary>
    /// Built once in the constructor; GetUsedNodeImages returns this same array instance on every
    /// call.
    /// </summary>
    private readonly TreeNodeImage[] _usedNodeImages;

    private static readonly Logger LOGGER = LogManager.GetCurrentClassLogger();

    #endregion

    #region Private fields

    /// <summary>
    /// Written only by AddDialogResultCallback; both the group-add dialog and the employee-add
    /// dialog share it.
    /// </summary>
    private AddViewDialogResult _modalAddingViewResult;
    /// <summary>
    /// Written only by EditDialogResultCallback and read right after the edit dialog returns.
    /// </summary>
    private EditViewDialogResult _modalEditingViewResult;
    /// <summary>
    /// Shared by the employee-assign dialog and the calendar-assign dialog through
    /// AssignDialogResultCallback.
    /// </summary>
    private AssignViewDialogResult _modalAssigningViewResult;
    private Group _group;
    /// <summary>
    /// ChangeFocusedEmployeeNode reads its ID as the group to refresh and refocus.
    /// </summary>
    private Group _lastUpdatedGroup;
    /// <summary>
    /// Null until an employee-assign dialog ends with Ok; it then holds the distinct group ids that
    /// dialog reported, which RefreshAllGroups walks.
    /// </summary>
    private int[] _lastUsedGroups;

    #endregion

    #region Constructor

    /// <summary>
    /// The order matters: the command state is set before the command is bound, so the first state
    /// query already reports Invisible, and the states are created after that.
    /// </summary>
    public GroupTreeNodeViewPresenter(IServiceProvider services, string viewParameters) : base(services, viewParameters)
    {
      InitCommandStates();
      BindCommands();
      CreateSates();
      _usedNodeImages = new[] {
                                  new TreeNodeImage
                                    {
                                      Image = Properties.Resources.group_folder_16x16,
                                      Key = GROUP_FOLDER_IMAGE_KEY
                                    },
                                  new TreeNodeImage
                                    {
                                      Image = Properties.Resources.group_16x16,
                                      Key = GROUP_IMAGE_KEY
                                    },
                                  new TreeNodeImage
                                    {
                                      Image = Properties.Resources.person_16x16,
                                      Key = EMPLOYEE_IMAGE_KEY
                                    }
                                };
    }

    #endregion

    #region Private methods

    private void InitCommandStates()
    {
      // Only the add-employee command state is set here; the assign-employees and assign-calendar
      // states keep their default values.
      AddNewEmployeeCommandState = CommandState.Invisible;
    }

    private void CreateSates()
    {
      StateAddingEmployee = CreateTreeNodeViewAddingEmployeeState();
      StateAssigningEmployees = CreateTreeNodeViewAssigningEmployeesState();
      StateAssigningCalendarToEmployee = CreateTreeNodeViewAssigningCalendarState();
      // Both calendar states are separate instances of the same class, and
      // ShowModalAssignCalendarView tells them apart by reference, so they must stay distinct
      // objects.
      StateAssigningCalendarToGroup = CreateTreeNodeViewAssigningCalendarState();
    }

    private ITreeNodeViewState CreateTreeNodeViewAssigningCalendarState()
    {
      // The presenter is passed as all three constructor arguments.
      var state = new GroupTreeNodeViewAssigningCalendarState(this, this, this);
      return state;
    }

    private ITreeNodeViewState CreateTreeNodeViewAssigningEmployeesState()
    {
      var state = new GroupTreeNodeViewAssigningEmployeesState(this, this, this);
      return state;
    }

    private ITreeNodeViewState CreateTreeNodeViewAddingEmployeeState()
    {
      var state = new GroupTreeNodeViewAddingEmployeeState(this, this, this);
      return state;
    }

    /// <summary>
    /// Looks up the add-employee command by its numeric id, attaches the execute and state-query
    /// handlers to it, and registers it with the command source adapter so it can be raised from
    /// this view.
    /// </summary>
    private void BindCommands()
    {
      ICommandManager commandManager = Services.GetService<ICommandManager>();
      ICommand addEmployee = commandManager.GetCommand(1026);
      CommandTargetBindings.AddBinding(addEmployee, AddEmployeeCommandExecuteHandler,
                                       AddEmployeeCommandStateQueryHandler);
      CommandSourceAdapter.AddBinding(addEmployee);
    }

    private void AddEmployeeCommandExecuteHandler(object sender, CommandExecuteEventArgs e)
    {
      (CurrentState as IGroupTreeNodeViewState).OnAddNewEmployee();
      // The event is marked handled only after the current state has run.
      e.Handled = true;
    }

    private void AddEmployeeCommandStateQueryHandler(object sender, CommandStateEventArgs e)
    {
      // The command's visibility or enabled state follows whatever AddNewEmployeeCommandState
      // holds at query time.
      e.CommandState = AddNewEmployeeCommandState;
      e.Handled = true;
    }

    protected override ITreeNodeViewState CreateTreeNodeViewIdleState()
    {
      // Supplies the idle state of the base class's state machine as a group-specific idle state.
      var state = new GroupTreeNodeViewIdleState(this, this, this);
      return state;
    }


    #region Методы конвертации идентификаторов между площадками

    /// <summary>
    /// Reads the work-mode system parameter through the server proxy. A missing parameter gives
    /// Undefined. Otherwise the value is converted with Convert.ToInt32 and compared with each of
    /// the four known modes in turn, and a value equal to none of them also gives Undefined. A
    /// value that Convert.ToInt32 cannot convert throws to the caller.
    /// </summary>
    private RcpMasterWorkModeTypes GetWorkMode()
    {
      Dratara.Rcp.Domain.MainModule.Entities.SystemParameter workMode =
        Services.GetService<IServerProxy>().GetService<ISystemParametersService>().GetByName(
          SystemParameters.RCPMASTER_APP_WORK_MODE);
      if (workMode == null)
        return RcpMasterWorkModeTypes.Undefined;

      if (Convert.ToInt32(workMode.Value).Equals((int)RcpMasterWorkModeTypes.rcpmwmStandardInput))
        return RcpMasterWorkModeTypes.rcpmwmStandardInput;
      else if (Convert.ToInt32(workMode.Value).Equals((int)RcpMasterWorkModeTypes.rcpmwmStandardInputWithEmployeeControl))
        return RcpMasterWorkModeTypes.rcpmwmStandardInputWithEmployeeControl;
      else if (Convert.ToInt32(workMode.Value).Equals((int)RcpMasterWorkModeTypes.rcpmwmMaster))
        return RcpMasterWorkModeTypes.rcpmwmMaster;
      else if (Convert.ToInt32(workMode.Value).Equals((int)RcpMasterWorkModeTypes.rcpmwmMasterWithEmployeeControl))
        return RcpMasterWorkModeTypes.rcpmwmMasterWithEmployeeControl;
      else
        return RcpMasterWorkModeTypes.Undefined;
    }
    #endregion

    #endregion

    #region Data Manipulation

    /// <summary>
    /// Builds NodeData for this node from two queries: the group itself without related data,
    /// looked up by the node id, and every group assigned to the current operator with related
    /// data, which is used only for its employee count. The result is DataReceived when a group was
    /// found and NodeData was set, and NoDataReceived when no group was found and NodeData was left
    /// unchanged. Any exception is stored in LastException and reported as DataReceivedWithError
    /// instead of being rethrown.
    /// </summary>
    public override GetDataFromDatasourceResult GetNodeDataFromDatasource()
    {
      DateTime startTime = DateTime.Now;
      var groupService = Services.GetService<IServerProxy>().GetService<IGroupProxyService>();
      try
      {
        var id = (int)View.GetNodeId();
        var groupWithoutEntities = groupService.GetByIdWithoutAdditionals(id, CurrentSessionToken);

        // Only the operator's groups come with their employees loaded, so the count shown depends
        // on this list and not on the group fetched above.
        var list = new List<Group>(groupService.GetAllAssignedToSpecifiedOperatorWithAdditionals(CurrentOperator.ID));
        RcpMasterWorkModeTypes workmode = this.GetWorkMode();

        // In the rcpmwmStandardInputWithEmployeeControl work mode the operator's groups are matched
        // by the group's RacsID; in every other mode, including Undefined, they are matched by its
        // own ID. If no group matches, the count shown is 0.
        Group resource = list.FirstOrDefault(x => x.ID.Equals(workmode == RcpMasterWorkModeTypes.rcpmwmStandardInputWithEmployeeControl
                                                                ? groupWithoutEntities.RacsID
                                                                : groupWithoutEntities.ID));

        // Stays 0 when no operator group matches or when the matched group has no Employees
        // collection.
        int childNodeCount = 0;
        if (resource != null && resource.Employees != null)
        {
          childNodeCount = resource.Employees.Count;
        }

        if (groupWithoutEntities != null)
        {

          // Caption example: a group whose IsInBuild is false, named Drivers, with 3 employees in
          // the matched operator group, shows "Drivers (3)". When IsInBuild is true, DisplayName
          // replaces Name. ChildNodesCount carries the same count.
          NodeData =
            new TreeNodeData
            {
              Caption = "{0} ({1})".FormatWith(groupWithoutEntities.IsInBuild ? groupWithoutEntities.DisplayName : groupWithoutEntities.Name, childNodeCount),
              ChildNodesCount = childNodeCount,
              Id = groupWithoutEntities.ID,
              ImageKey = GROUP_IMAGE_KEY,
              Entity = groupWithoutEntities,
              ViewType = typeof(IGroupTreeNodeView)
            };
          return GetDataFromDatasourceResult.DataReceived;
        }
        return GetDataFromDatasourceResult.NoDataReceived;
      }
      catch (Exception e)
      {
        // The failure is kept for the caller to display instead of propagating.
        LastException = e;
        return GetDataFromDatasourceResult.DataReceivedWithError;
      }
      finally
      {
        // The finally block runs on every path, including exceptions. It times the call with
        // DateTime.Now and reads the node id again for the debug log.
        TimeSpan resultTime = DateTime.Now - startTime;
        LOGGER.Debug("GroupTreeNodeView - > GetNodeDataFromDatasource - result time: {0} s / Group id: {1} ", resultTime.TotalSeconds, (int)View.GetNodeId());
      }
    }

    #endregion

    #region User Interface

    /// <summary>
    /// Opens the group-add dialog with no parameters. When the dialog ends with Ok, it stores the
    /// new group's id in LastAddedRowId, which AddChildNodeAndSelectIt later reads to build the new
    /// child node.
    /// </summary>
    public override AddViewDialogResult ShowModalAddingView()
    {
      IGroupAddViewPresenter presenter = Services.GetService<IViewPresenterManager>().
                                         CreatePresenterInstance<IGroupAddViewPresenter>(null);
      presenter.ShowDialog(AddDialogResultCallback, null, null);
      if (_modalAddingViewResult == AddViewDialogResult.Ok)
        LastAddedRowId = presenter.AddedRowId;
      return _modalAddingViewResult;
    }

    public override AcceptQueryMessageDialogResult ShowModalAcceptDeletingMessage()
    {
      bool deleteResult = Services.GetService<IViewLoader>().QueryConfirmation(DeleteObjectConfirmMessagesLocalization.GroupDeleteConfirmation,
                                                                               StandardMessageBoxTitles.Confirmation
                                                                               );
      // A true confirmation maps to Ok and anything else maps to Cancel.
      return deleteResult ? AcceptQueryMessageDialogResult.Ok : AcceptQueryMessageDialogResult.Cancel;
    }

    /// <summary>
    /// The edit presenter is keyed by the node id's string form and gets the same id in
    /// EditViewParameters. On Ok the edited id goes into LastUpdatedRowId.
    /// </summary>
    public override EditViewDialogResult ShowModalEditingView()
    {
      var id = (int)View.GetNodeId();
      var presenter = Services.GetService<IViewPresenterManager>().
                                         CreatePresenterInstance<IGroupEditViewPresenter>(id.ToString());

      presenter.ShowDialog(EditDialogResultCallback,
        new EditViewParameters
        {
          Id = id,
        }, null);

      if (_modalEditingViewResult == EditViewDialogResult.Ok)
        LastUpdatedRowId = id;

      return _modalEditingViewResult;
    }

    private void EditDialogResultCallback(object result)
    {
      _modalEditingViewResult = (EditViewDialogResult)result;
    }

    #endregion

    #region Delete

    /// <summary>
    /// Loads a fresh copy of the group by the node id and stamps the current operator as UpdatedBy
    /// before deleting it. Each known failure maps to its own result: a concurrency conflict, a
    /// delete transaction failure, or an unlink failure. Any other exception maps to
    /// OtherException. Every failure path stores the exception in LastException. When no group is
    /// found, nothing is deleted and LastDeletedRowId is left untouched.
    /// </summary>
    public override DeleteSelectedRowDataFromDatasourceResult DeleteNodeDataFromDatasource()
    {
      var groupService = Services.GetService<IServerProxy>().GetService<IGroupProxyService>();
      try
      {
        var id = (int)View.GetNodeId();
        Group group = groupService.GetById(id);
        if (group != null)
        {
          group.ModificationInfo.UpdatedBy = CurrentOperator.ID;
          // DeleteWithAutoUnlink comes from the base class and is passed straight through; the
          // third argument is false here and true in the variant below.
          groupService.Delete(group, DeleteWithAutoUnlink, false);
          LastDeletedRowId = id;
          return DeleteSelectedRowDataFromDatasourceResult.ObjectDeleted;
        }
        return DeleteSelectedRowDataFromDatasourceResult.NoObjectDeleted;
      }
      catch (OptimisticConcurrencyException e)
      {
        LastException = e;
        return DeleteSelectedRowDataFromDatasourceResult.ConcurrencyException;
      }
      catch (DatabaseDeleteTransactionException e)
      {
        LastException = e;
        return DeleteSelectedRowDataFromDatasourceResult.ServiceException;
      }
      catch (UnlinkRelatedObjectsException e)
      {
        LastException = e;
        return DeleteSelectedRowDataFromDatasourceResult.LinkedObjectsException;
      }
      catch (Exception e)
      {
        LastException = e;
        return DeleteSelectedRowDataFromDatasourceResult.OtherException;
      }
    }

    /// <summary>
    /// Same steps as DeleteNodeDataFromDatasource, but it passes true as the service's third
    /// argument and collapses every exception into a single Error result.
    /// </summary>
    public override DeleteSelectedRowDataFromDatasourceWithoutHandlingConcurrencyResult DeleteNodeDataFromDatasourceWithoutHandlingConcurrency()
    {
      var groupService = Services.GetService<IServerProxy>().GetService<IGroupProxyService>();
      try
      {
        var id = (int)View.GetNodeId();
        Group group = groupService.GetById(id);
        if (group != null)
        {
          group.ModificationInfo.UpdatedBy = CurrentOperator.ID;
          groupService.Delete(group, DeleteWithAutoUnlink, true);
          LastDeletedRowId = id;
          return DeleteSelectedRowDataFromDatasourceWithoutHandlingConcurrencyResult.ObjectDeleted;
        }
        return DeleteSelectedRowDataFromDatasourceWithoutHandlingConcurrencyResult.NoObjectDeleted;
      }
      catch (Exception e)
      {
        LastException = e;
        return DeleteSelectedRowDataFromDatasourceWithoutHandlingConcurrencyResult.Error;
      }
    }

    public override bool AllowUnlinkRelatedObjects
    {
      // Group nodes always report that related objects may not be unlinked.
      get { return false; }
    }

    #endregion

    #region AddEmployee

    /// <summary>
    /// Opens the employee-add dialog with this node's id as GroupID. It shares
    /// _modalAddingViewResult and the add callback with ShowModalAddingView, so on Ok
    /// LastAddedRowId holds the new employee's id and not a group id.
    /// </summary>
    public AddViewDialogResult ShowModalAddEmployeeView()
    {
      var groupId = (int)View.GetNodeId();
      IEmployeeAddViewPresenter presenter = Services.GetService<IViewPresenterManager>().
       CreatePresenterInstance<IEmployeeAddViewPresenter>(null);

      presenter.ShowDialog(AddDialogResultCallback,
        new EmployeeAddViewParameters
        {
          GroupID = groupId
        }, null);

      if (_modalAddingViewResult == AddViewDialogResult.Ok)
        LastAddedRowId = presenter.AddedRowId;

      return _modalAddingViewResult;
    }

    #endregion

    #region AssignEmployee

    /// <summary>
    /// On Ok it saves the groups the dialog says need refreshing, with duplicates removed: for
    /// example [4, 7, 4] becomes [4, 7]. It also puts this group's own id in LastAddedRowId.
    /// </summary>
    public AssignViewDialogResult ShowModalAssignEmployeeView()
    {
      var groupId = (int)View.GetNodeId();
      IGroupAssignEmployeeViewPresenter presenter = Services.GetService<IViewPresenterManager>().
        CreatePresenterInstance<IGroupAssignEmployeeViewPresenter>(groupId.ToString());

      presenter.ShowDialog(AssignDialogResultCallback, new AssignViewParameters()
      {
        Id = groupId,
      }, null);

      if (_modalAssigningViewResult == AssignViewDialogResult.Ok)
      {
        _lastUsedGroups = presenter.GroupsToRefresh.Distinct().ToArray();
        LastAddedRowId = groupId;
      }
      return _modalAssigningViewResult;
    }

    #endregion

    #region AssignCalendar

    public AssignViewDialogResult ShowModalAssignCalendarView()
    {
      // The id comes from the tree's selected node, not from this presenter's node: the group in
      // the assigning-to-group state, else the employee.
      var groupId = (int)View.ParentTreeView.SelectedNode.GetNodeId();

      var presenter = Services.GetService<IViewPresenterManager>().
                                         CreatePresenterInstance<IEmployeeAssignCalendarViewPresenter>(
                                         groupId.ToString());

      presenter.ShowDialog(AssignDialogResultCallback, new EmployeeAssignCalendarViewParameters()
      {
        Id = groupId,
        IsGroup = CurrentState == StateAssigningCalendarToGroup,
      }, null);

      // On Ok, LastUpdatedRowId gets the selected node's id, which may be an employee's id rather
      // than this group's.
      if (_modalAssigningViewResult == AssignViewDialogResult.Ok)
        LastUpdatedRowId = groupId;

      return _modalAssigningViewResult;
    }

    #endregion

    #region Messages

    /// <summary>
    /// Combines the standard assigning-error text with LastException and shows the result on the
    /// parent tree view.
    /// </summary>
    public void ShowAssigningError()
    {
      string message = ExceptionHelper.GetErrorText(StandardErrorMessages.AssigningErrorText, LastException);
      View.ParentTreeView.ShowError(message);
    }

    /// <summary>
    /// Collapsing and then expanding this node makes it reload its children while a wait dialog is
    /// shown. A failure is stored in LastException, and the finally block closes the wait dialog on
    /// every path.
    /// </summary>
    public void RefreshGroupAfterAssign()
    {
      IViewLoader viewLoader = Services.GetService<IViewLoader>();
      try
      {
        viewLoader.ShowWaitDialog(View.ParentTreeView, StandardWaitDialogMessages.UpdatingViewText,
                                  StandardWaitDialogMessages.PleaseWaitTitle, false);
        Collapse();
        Expand();
      }
      catch (Exception e)
      {
        LastException = e;
      }
      finally
      {
        viewLoader.CloseWaitDialog();
      }
    }

    /// <summary>
    /// Refreshes the groups in _lastUsedGroups, and the list of refreshed ids grows on each pass.
    /// Example with [4, 7]: the first pass refreshes 4 and focuses 4; the second makes the list [4,
    /// 7], reverses it to [7, 4], refreshes 7 and then 4, and focuses 7. A null _lastUsedGroups or
    /// a group id that no longer loads throws into the catch block, which closes the wait dialog
    /// and logs the message without setting LastException.
    /// </summary>
    public void RefreshAllGroups()
    {
      var serviceProvider = Services.GetService<IServerProxy>();
      var viewLoader = Services.GetService<IViewLoader>();

      var groupService = serviceProvider.GetService<IGroupProxyService>();
      try
      {
        viewLoader.ShowWaitDialog(View.ParentTreeView, StandardWaitDialogMessages.UpdatingViewText,
                                                                StandardWaitDialogMessages.PleaseWaitTitle, false);

        var list = new List<int>();
        foreach (int i in _lastUsedGroups)
        {
          var selectedGroup = groupService.GetById(i);
          list.Add(selectedGroup.ID);
          // Reverse works in place on the accumulated list, so on later passes the order flips
          // again each time.
          list.Reverse();
          foreach (int j in list)
          {
            // The focus change makes the group's node the one Collapse and Expand act on.
            View.ParentTreeView.ChangeFocusedNodeToSpecified(typeof(Group), j);
            Collapse();
            Expand();
          }

          View.ParentTreeView.ChangeFocusedNodeToSpecified(typeof(Group), i);
        }
        viewLoader.CloseWaitDialog();
      }
      catch (Exception e)
      {
        viewLoader.CloseWaitDialog();
        this.Logger.Error(e.Message);
      }
    }

    #endregion

    private void AssignDialogResultCallback(object result)
    {
      // The cast needs an AssignViewDialogResult; any other value throws InvalidCastException
      // inside the dialog's callback.
      _modalAssigningViewResult = (AssignViewDialogResult)result;
    }

    private void AddDialogResultCallback(object result)
    {
      _modalAddingViewResult = (AddViewDialogResult)result;
    }

    /// <summary>
    /// Builds the new child's NodeData from LastAddedRowId, which a successful ShowModalAddingView
    /// sets, and then lets the base class add and select it. The caption has no count and
    /// ChildNodesCount is 0, unlike GetNodeDataFromDatasource. If the lookup throws, the exception
    /// goes to LastException and the base method is not called.
    /// </summary>
    public override void AddChildNodeAndSelectIt()
    {
      var groupService = Services.GetService<IServerProxy>().GetService<IGroupProxyService>();
      try
      {
        Group group = groupService.GetListItemById(LastAddedRowId);
        NodeData = new TreeNodeData
        {
          Caption = group.IsInBuild ? group.DisplayName : group.Name,
          ChildNodesCount = 0,
          Id = group.ID,
          ImageKey = GROUP_IMAGE_KEY,
          ViewType = typeof(IGroupTreeNodeView)
        };

        base.AddChildNodeAndSelectIt();
      }
      catch (Exception e)
      {
        LastException = e;
      }
    }

    /// <summary>
    /// Reuses an open employee master-details presenter keyed by the group id if there is one, and
    /// otherwise creates it. Only the group lookup and ShowView run inside the try block, so a
    /// failure while getting the presenter propagates to the caller.
    /// </summary>
    public override void ShowDocumentView()
    {
      int id = (int)View.GetNodeId();

      IViewPresenterManager viewPresenterManager = Services.GetService<IViewPresenterManager>();
      IEmployeeMasterDetailsViewPresenter presenter =
        viewPresenterManager.GetPresenterInstance<IEmployeeMasterDetailsViewPresenter>(id.ToString()) ??
        viewPresenterManager.CreatePresenterInstance<IEmployeeMasterDetailsViewPresenter>(id.ToString());

      var groupService = Services.GetService<IServerProxy>().GetService<IGroupProxyService>();
      try
      {
        Group group = groupService.GetById(id);
        presenter.ShowView(ShowMode.Normal,
                          new MasterDetailsViewParameters
                          {
                            ParametersType = MasterDetailsViewParametersType.VisibleByDefault,
                            Id = id,
                            Caption = group.IsInBuild ? group.DisplayName : group.Name,
                          }, null);
      }
      catch (Exception e)
      {
        LastException = e;
      }
    }

    /// <summary>
    /// Loads the group's employees by the node id and turns each into a leaf node with the employee
    /// image and the employee node view type. An empty result gives an empty array and still counts
    /// as DataReceived. Exceptions become DataReceivedWithError with LastException set, and the
    /// finally block logs the elapsed time.
    /// </summary>
    public override GetDataFromDatasourceResult GetChildNodesDataFromDatasource()
    {
      DateTime startTime = DateTime.Now;
      var id = (int)View.GetNodeId();

      var serviceProvider = Services.GetService<IServerProxy>();
      var employeeService = serviceProvider.GetService<IEmployeeProxyService>();
      var groupService = serviceProvider.GetService<IGroupProxyService>();
      try
      {
        var list = new List<Employee>(employeeService.GetByGroupId(id));

        ChildNodesData = list.ConvertAll(employee => new TreeNodeData
        {
          Caption = employee.UserFriendlyName,
          ChildNodesCount = 0,
          Id = employee.ID,
          ImageKey = EMPLOYEE_IMAGE_KEY,
          ViewType = typeof(IEmployeeTreeNodeView)
        }).ToArray();

        return GetDataFromDatasourceResult.DataReceived;
      }
      catch (Exception e)
      {
        LastException = e;
        return GetDataFromDatasourceResult.DataReceivedWithError;
      }
      finally
      {
        TimeSpan resultTime = DateTime.Now - startTime;
        LOGGER.Debug("GroupTreeNodeView - > GetChildNodesDataFromDatasource - result time: {0} s / Group id: {1} ", resultTime.TotalSeconds, (int)View.GetNodeId());
      }
    }

    public override TreeNodeImage[] GetUsedNodeImages()
    {
      return _usedNodeImages;
    }

    #region TreeNodeViewPresenter overrides

    /// <summary>
    /// The getter casts the base view to IGroupTreeNodeView; the setter stores the value unchanged
    /// in the base property.
    /// </summary>
    public new IGroupTreeNodeView View
    {
      get { return (IGroupTreeNodeView)base.View; }
      set { base.View = value; }
    }

    #region Implementation of ITreeNodeViewPresenterCommandStates

    /// <summary>
    /// Has the current state refresh the view from the data source, then returns NodeData as it
    /// stands afterwards. A current state that is not an IBaseTreeNodeViewState makes the cast
    /// throw.
    /// </summary>
    public TreeNodeData GetNodeData()
    {
      ((IBaseTreeNodeViewState)CurrentState).UpdateViewFromDatasource();
      return NodeData;
    }
    public override short SystemObjectCode
    {
      get
      {
        // A fixed code for group objects, returned by the SystemObjectCode override.
        return 1025;
      }
    }

    #endregion

    /// <summary>
    /// Each of these four methods forwards to the current state only when it implements
    /// IGroupTreeNodeViewState, and otherwise does nothing.
    /// </summary>
    public void OnAddNewEmployee()
    {
      var state = CurrentState as IGroupTreeNodeViewState;
      if (state != null) state.OnAddNewEmployee();
    }

    public void OnAssignEmployees()
    {
      var state = CurrentState as IGroupTreeNodeViewState;
      if (state != null) state.OnAssignEmployees();
    }

    public void OnAssignCalendarToGroup()
    {
      var state = CurrentState as IGroupTreeNodeViewState;
      if (state != null) state.OnAssignCalendarToGroup();
    }

    public void OnAssignCalendarToEmployee()
    {
      var state = CurrentState as IGroupTreeNodeViewState;
      if (state != null) state.OnAssignCalendarToEmployee();
    }

    #endregion

    #region Implementation of IGroupTreeNodeViewPresenterCommandStates

    /// <summary>
    /// AddEmployeeCommandStateQueryHandler reports this value, and InitCommandStates sets it to
    /// Invisible when the presenter is built.
    /// </summary>
    public CommandState AddNewEmployeeCommandState { get; set; }

    public CommandState AssignEmployeesCommandState { get; set; }

    public CommandState AssignCalendarCommandState { get; set; }

    #endregion

    #region Implementation of IGroupTreeNodeViewPresenterFSM

    /// <summary>
    /// Each state is assigned once in CreateSates and cannot be replaced from outside because of
    /// the private setter.
    /// </summary>
    public ITreeNodeViewState StateAddingEmployee { get; private set; }

    public ITreeNodeViewState StateAssigningEmployees { get; private set; }

    public ITreeNodeViewState StateAssigningCalendarToEmployee { get; private set; }

    public ITreeNodeViewState StateAssigningCalendarToGroup { get; private set; }

    #endregion

    #region Implementation of ITreeNodeViewPresenterCommandStatesSetter

    /// <summary>
    /// Refreshes and refocuses the group in _lastUpdatedGroup.
    /// </summary>
    public void ChangeFocusedNodeToLastUpdatedEmployee()
    {
      ChangeFocusedEmployeeNode();
    }

    /// <summary>
    /// Shows a wait dialog, refreshes the group's node by focusing it and then collapsing and
    /// expanding it, and refocuses the group at the end. Errors close the wait dialog and are
    /// logged through this.Logger; LastException is not set.
    /// </summary>
    private void ChangeFocusedEmployeeNode()
    {
      var serviceProvider = Services.GetService<IServerProxy>();
      var viewLoader = Services.GetService<IViewLoader>();

      var groupService = serviceProvider.GetService<IGroupProxyService>();
      try
      {
        viewLoader.ShowWaitDialog(View.ParentTreeView, StandardWaitDialogMessages.UpdatingViewText,
                                                       StandardWaitDialogMessages.PleaseWaitTitle, false);


        var list = new List<int>();
        // _lastUpdatedGroup is read here, and a null value throws into the catch. The first id is
        // added twice, before the check and again inside it.
        Group selectedGroup = groupService.GetById(_lastUpdatedGroup.ID);
        list.Add(selectedGroup.ID);
        // The same id is re-read once; a group that still exists is added a second time.
        if (selectedGroup != null)
        {
          list.Add(selectedGroup.ID);
          selectedGroup = groupService.GetById(selectedGroup.ID);
        }
        // Example with group id 5: the list is [5, 5], and reversing it changes nothing, so node 5
        // is focused, collapsed and expanded twice.
        list.Reverse();
        foreach (int i in list)
        {
          View.ParentTreeView.ChangeFocusedNodeToSpecified(typeof(Group), i);
          Collapse();
          Expand();

        }

        // Focus ends on the group from _lastUpdatedGroup, read again from the field rather than
        // from the fetched copy.
        View.ParentTreeView.ChangeFocusedNodeToSpecified(typeof(Group), _lastUpdatedGroup.ID);
        viewLoader.CloseWaitDialog();
      }
      catch (Exception e)
      {
        viewLoader.CloseWaitDialog();
        this.Logger.Error(e.Message);
      }
    }

    #endregion
  }


}
