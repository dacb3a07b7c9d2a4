/*
 * Shared window logic for read-only record lists, plus the group and employee lists. ShowView
 * builds the form and grid once per presenter and reuses them until the form is disposed. On every
 * call it sets the caption, clears the rows and fills them from the subclass's Rows, which reads
 * through the server proxy. Subclasses only name their Columns and build rows whose values follow
 * that column order. OperatorGroups limits both lists to the groups the service returns for the
 * current operator.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dratara.Application.Presenters.Core;
using Dratara.Application.Presenters.StandardView.Core;
using Dratara.Application.Services.Core.ServerProxy;
using Dratara.Rcp.Application.Services.Data;
using Dratara.Rcp.Domain.Entities;
using IServiceProvider = Dratara.Application.Services.Core.IServiceProvider;

namespace Dratara.Rcp.Application.Presenters.StandardView
{
    /// <summary>
    /// A document window listing records in a read-only grid. Showing it again brings the same
    /// window to the front with the list read anew.
    /// </summary>
    public abstract class MasterDetailsViewPresenter : IMasterDetailsViewPresenter
    {
        private readonly IWin32Window _mainWindow;
        /// <summary>
        /// Null until the window is first shown. Once the user closes the window it is disposed,
        /// and the next ShowView builds a new one.
        /// </summary>
        private Form _form;
        private DataGridView _grid;

        protected MasterDetailsViewPresenter(IServiceProvider services, IWin32Window mainWindow)
        {
            Services = services;
            _mainWindow = mainWindow;
        }

        protected IServiceProvider Services { get; private set; }

        protected IServerProxy Server
        {
            get { return Services.GetService<IServerProxy>(); }
        }

        /// <summary>The parameters the window was last shown with.</summary>
        public MasterDetailsViewParameters Parameters { get; private set; }

        protected abstract string[] Columns { get; }

        protected abstract IEnumerable<object[]> Rows(MasterDetailsViewParameters parameters);

        public void ShowView(ShowMode showMode, MasterDetailsViewParameters parameters, object owner = null)
        {
            // Recorded first, so Parameters reflects the latest call even if reading the rows then
            // fails.
            Parameters = parameters;
            // A closed modeless form is disposed, so IsDisposed is what tells ShowView to build a
            // fresh window.
            if (_form == null || _form.IsDisposed)
            {
                _form = new Form { Width = 640, Height = 400, StartPosition = FormStartPosition.CenterParent };
                _grid = new DataGridView
                {
                    Dock = DockStyle.Fill,
                    ReadOnly = true,
                    AllowUserToAddRows = false,
                    AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                    SelectionMode = DataGridViewSelectionMode.FullRowSelect
                };
                foreach (var column in Columns)
                {
                    // Column names double as header text. Rows must supply values in the same
                    // order.
                    _grid.Columns.Add(column, column);
                }
                _form.Controls.Add(_grid);
                // The window opens modeless over the given owner, or over the main window when
                // none is given.
                _form.Show(owner as IWin32Window ?? _mainWindow);
            }
            _form.Text = parameters.Caption;
            // Old rows are cleared, so showing the window again with other parameters does not mix
            // two lists.
            _grid.Rows.Clear();
            foreach (var row in Rows(parameters))
            {
                _grid.Rows.Add(row);
            }
            // Brings the window to the front when it was already open.
            _form.Activate();
        }

        protected IEnumerable<Group> OperatorGroups()
        {
            return Server.GetService<IGroupProxyService>().GetAllAssignedToSpecifiedOperatorWithAdditionals(Server.CurrentOperator.ID);
        }
    }

    /// <summary>The groups the current operator may see.</summary>
    public class GroupMasterDetailsViewPresenter : MasterDetailsViewPresenter, IGroupMasterDetailsViewPresenter
    {
        public GroupMasterDetailsViewPresenter(IServiceProvider services, IWin32Window mainWindow)
            : base(services, mainWindow)
        {
        }

        protected override string[] Columns
        {
            get { return new[] { "Nazwa", "Nazwa wyświetlana", "Numer w sterowniku", "Pracownicy" }; }
        }

        protected override IEnumerable<object[]> Rows(MasterDetailsViewParameters parameters)
        {
            // Employees.Count gives the number of employees each group holds.
            return OperatorGroups().OrderBy(x => x.Name)
                .Select(x => new object[] { x.Name, x.DisplayName, x.RacsID, x.Employees.Count });
        }
    }

    /// <summary>The employees of the group in the parameters' Id, or of all the operator's groups.</summary>
    public class EmployeeMasterDetailsViewPresenter : MasterDetailsViewPresenter, IEmployeeMasterDetailsViewPresenter
    {
        public EmployeeMasterDetailsViewPresenter(IServiceProvider services, IWin32Window mainWindow)
            : base(services, mainWindow)
        {
        }

        protected override string[] Columns
        {
            get { return new[] { "Nazwisko", "Imię", "Numer RCP", "Grupa", "Kalendarz" }; }
        }

        protected override IEnumerable<object[]> Rows(MasterDetailsViewParameters parameters)
        {
            // With an Id, only that group's employees are listed. Otherwise the list holds the
            // employees of all the operator's groups.
            var employees = parameters.Id.HasValue
                                ? Server.GetService<IEmployeeProxyService>().GetByGroupId(parameters.Id.Value)
                                : OperatorGroups().SelectMany(x => x.Employees);
            return employees.OrderBy(x => x.LastName).ThenBy(x => x.FirstName)
                .Select(x => new object[]
                    {
                        x.LastName, x.FirstName, x.RcpID, x.Group == null ? "" : x.Group.Name,
                        x.Calendar == null ? "" : x.Calendar.UserFriendlyName
                    });
        }
    }
}
