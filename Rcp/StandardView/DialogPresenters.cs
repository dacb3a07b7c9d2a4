/*
 * A base class and dialogs for groups and employees. DialogPresenter.ShowDialog is the path every
 * dialog takes. CreateForm builds the form and keeps its controls, the form is shown modally, Save
 * runs only after OK and reads those controls to call the proxy services, and the callback gets
 * one of the three Results. Group editing reuses the add presenter's form and copy code. The
 * assign dialogs record which groups the caller should refresh. An exception while building,
 * showing or saving is shown as an error and reported as the third result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Dratara.Application.Presenters.Core;
using Dratara.Application.Presenters.StandardView.Core;
using Dratara.Application.Services.Core;
using Dratara.Application.Services.Core.ServerProxy;
using Dratara.Rcp.Application.Services.Data;
using Dratara.Rcp.Domain.Entities;
using Calendar = Dratara.Rcp.Domain.Entities.Calendar;
using IServiceProvider = Dratara.Application.Services.Core.IServiceProvider;

namespace Dratara.Rcp.Application.Presenters.StandardView
{
    /// <summary>
    /// A modal dialog that saves through the server when the user confirms it. The callback gets
    /// Ok after a save, the cancel result when the user closed the dialog, and Error (after the
    /// message) when the save failed.
    /// </summary>
    public abstract class DialogPresenter : IDialogPresenter
    {
        protected DialogPresenter(IServiceProvider services)
        {
            Services = services;
        }

        protected IServiceProvider Services { get; private set; }

        protected IServerProxy Server
        {
            // The proxy is resolved from the services on each access.
            get { return Services.GetService<IServerProxy>(); }
        }

        /// <summary>The Ok, cancel and Error members of the dialog's result type.</summary>
        protected abstract object[] Results { get; }

        /// <summary>
        /// Implementations store the controls they create, and Save reads them afterwards, so one
        /// presenter instance serves one dialog at a time.
        /// </summary>
        internal abstract DialogForm CreateForm(object parameters);

        /// <summary>
        /// Runs only after the form closed with OK and before it is disposed, so the controls can
        /// still be read.
        /// </summary>
        protected abstract void Save();

        public void ShowDialog(Action<object> resultCallback, object parameters = null, object owner = null)
        {
            try
            {
                using (var form = CreateForm(parameters))
                {
                    // An owner that is not an IWin32Window falls back to the active form as
                    // parent.
                    if (form.ShowDialog(owner as IWin32Window ?? Form.ActiveForm) != DialogResult.OK)
                    {
                        // Any result other than OK, including closing the window, reports cancel
                        // and skips Save.
                        resultCallback(Results[1]);
                        return;
                    }
                    // Save runs inside the using block, before the form and its controls are
                    // disposed.
                    Save();
                }
                // Reached only when Save returned without throwing.
                resultCallback(Results[0]);
            }
            catch (Exception e)
            {
                // An exception from CreateForm, the dialog or Save is shown by its message only
                // and reported as the error result.
                Services.GetService<IViewLoader>().ShowError(e.Message, StandardMessageBoxTitles.Error);
                resultCallback(Results[2]);
            }
        }

        internal static string Required(params TextBox[] fields)
        {
            // A field counts as empty when it holds only whitespace. One empty field is enough for
            // the message, which does not name the field.
            return fields.Any(x => x.Text.Trim().Length == 0) ? "Wypełnij wszystkie wymagane pola." : null;
        }

        /// <summary>
        /// The current operator's groups, sorted by name, as list items with the group behind each.
        /// </summary>
        internal ListItem<Group>[] OperatorGroups()
        {
            return Server.GetService<IGroupProxyService>()
                .GetAllAssignedToSpecifiedOperatorWithAdditionals(Server.CurrentOperator.ID)
                .OrderBy(x => x.Name).Select(x => new ListItem<Group>(x.Name, x)).ToArray();
        }
    }

    /// <summary>Adds a group (name, display name, controller number, whether the display name is used).</summary>
    public class GroupAddViewPresenter : DialogPresenter, IGroupAddViewPresenter
    {
        /// <summary>
        /// Filled by GroupForm, which the edit presenter also calls through its own instance of
        /// this class.
        /// </summary>
        private TextBox _name, _displayName, _racsId;
        private CheckBox _isInBuild;

        public GroupAddViewPresenter(IServiceProvider services) : base(services)
        {
        }

        public int AddedRowId { get; private set; }

        protected override object[] Results
        {
            get { return new object[] { AddViewDialogResult.Ok, AddViewDialogResult.Canceled, AddViewDialogResult.Error }; }
        }

        internal override DialogForm CreateForm(object parameters)
        {
            return GroupForm("Nowa grupa", new Group());
        }

        internal DialogForm GroupForm(string title, Group group)
        {
            var form = new DialogForm(title);
            _name = form.AddText("Nazwa", group.Name);
            _displayName = form.AddText("Nazwa wyświetlana", group.DisplayName);
            // RacsID is shown in invariant culture and parsed back the same way in CopyTo.
            _racsId = form.AddText("Numer w sterowniku", group.RacsID.ToString(CultureInfo.InvariantCulture));
            _isInBuild = form.Add("Pokazuj nazwę wyświetlaną", new CheckBox { Checked = group.IsInBuild });
            int number;
            // Only the name and the number are required, so the display name may be blank. The
            // number must parse as an int: 12 passes, while 12a is rejected.
            form.Validate = () => Required(_name, _racsId) ?? (int.TryParse(_racsId.Text, out number) ? null : "Numer w sterowniku musi być liczbą.");
            return form;
        }

        /// <summary>
        /// Writes the trimmed fields into the given group and stamps the current operator as the
        /// updater. Add and edit both use it.
        /// </summary>
        internal void CopyTo(Group group)
        {
            group.Name = _name.Text.Trim();
            group.DisplayName = _displayName.Text.Trim();
            group.RacsID = int.Parse(_racsId.Text, CultureInfo.InvariantCulture);
            group.IsInBuild = _isInBuild.Checked;
            group.ModificationInfo.UpdatedBy = Server.CurrentOperator.ID;
        }

        protected override void Save()
        {
            // A new Group is filled the same way as an edited one and then added; the returned id
            // goes to AddedRowId.
            var group = new Group();
            CopyTo(group);
            AddedRowId = Server.GetService<IGroupProxyService>().Add(group);
        }
    }

    /// <summary>Edits the group of EditViewParameters.Id.</summary>
    public class GroupEditViewPresenter : DialogPresenter, IGroupEditViewPresenter
    {
        /// <summary>
        /// This class uses the add presenter only for its form and CopyTo.
        /// </summary>
        private readonly GroupAddViewPresenter _fields;
        private Group _group;

        public GroupEditViewPresenter(IServiceProvider services) : base(services)
        {
            _fields = new GroupAddViewPresenter(services);
        }

        protected override object[] Results
        {
            get { return new object[] { EditViewDialogResult.Ok, EditViewDialogResult.Cancel, EditViewDialogResult.Error }; }
        }

        internal override DialogForm CreateForm(object parameters)
        {
            // The group is loaded before the form, so the fields show its stored values and Save
            // updates that same object.
            _group = Server.GetService<IGroupProxyService>().GetById(((EditViewParameters)parameters).Id);
            return _fields.GroupForm("Grupa " + _group.Name, _group);
        }

        protected override void Save()
        {
            _fields.CopyTo(_group);
            Server.GetService<IGroupProxyService>().Update(_group);
        }
    }

    /// <summary>Adds an employee to a chosen group (preset from EmployeeAddViewParameters.GroupID).</summary>
    public class EmployeeAddViewPresenter : DialogPresenter, IEmployeeAddViewPresenter
    {
        private TextBox _firstName, _lastName, _rcpId;
        private ComboBox _group, _calendar;

        public EmployeeAddViewPresenter(IServiceProvider services) : base(services)
        {
        }

        public int AddedRowId { get; private set; }

        protected override object[] Results
        {
            get { return new object[] { AddViewDialogResult.Ok, AddViewDialogResult.Canceled, AddViewDialogResult.Error }; }
        }

        internal override DialogForm CreateForm(object parameters)
        {
            // Null parameters or a null GroupID leave the group combo unselected, which validation
            // then rejects.
            var groupId = parameters == null ? null : ((EmployeeAddViewParameters)parameters).GroupID;
            var form = new DialogForm("Nowy pracownik");
            _lastName = form.AddText("Nazwisko", null);
            _firstName = form.AddText("Imię", null);
            _rcpId = form.AddText("Numer RCP", null);
            // Preselects the operator's group whose ID matches. A GroupID outside the operator's
            // groups selects nothing.
            _group = form.AddCombo("Grupa", OperatorGroups(), x => ((ListItem<Group>)x).Value.ID == groupId);
            // No calendar is preselected and none is required. Save stores null when the combo is
            // left empty.
            _calendar = form.AddCombo("Kalendarz", Calendars(), x => false);
            // Blank text fields are checked first, then a missing group.
            form.Validate = () => Required(_lastName, _firstName, _rcpId) ?? (_group.SelectedItem == null ? "Wybierz grupę." : null);
            return form;
        }

        protected override void Save()
        {
            var calendar = _calendar.SelectedItem as ListItem<Calendar>;
            AddedRowId = Server.GetService<IEmployeeProxyService>().Add(new Employee
            {
                LastName = _lastName.Text.Trim(),
                FirstName = _firstName.Text.Trim(),
                RcpID = _rcpId.Text.Trim(),
                GroupID = ((ListItem<Group>)_group.SelectedItem).Value.ID,
                Calendar = calendar == null ? null : calendar.Value
            });
        }

        /// <summary>
        /// All calendars, labelled by UserFriendlyName, in the order the service returns them. The
        /// calendar assignment dialog uses this list too.
        /// </summary>
        internal ListItem<Calendar>[] Calendars()
        {
            return Server.GetService<ICalendarProxyService>().GetAll()
                .Select(x => new ListItem<Calendar>(x.UserFriendlyName, x)).ToArray();
        }
    }

    /// <summary>Moves the checked employees of the operator's other groups into the group of AssignViewParameters.Id.</summary>
    public class GroupAssignEmployeeViewPresenter : DialogPresenter, IGroupAssignEmployeeViewPresenter
    {
        /// <summary>
        /// The target group, set in CreateForm and used by Save.
        /// </summary>
        private int _groupId;
        private CheckedListBox _employees;

        public GroupAssignEmployeeViewPresenter(IServiceProvider services) : base(services)
        {
        }

        public int[] GroupsToRefresh { get; private set; }

        protected override object[] Results
        {
            get { return new object[] { AssignViewDialogResult.Ok, AssignViewDialogResult.Cancel, AssignViewDialogResult.Error }; }
        }

        internal override DialogForm CreateForm(object parameters)
        {
            _groupId = ((AssignViewParameters)parameters).Id;
            var group = Server.GetService<IGroupProxyService>().GetById(_groupId);
            var form = new DialogForm("Przypisz pracowników do grupy " + group.Name);
            _employees = form.Add("Pracownicy", new CheckedListBox { Height = 200, CheckOnClick = true });
            // Lists the employees of every operator group except the target, each labelled with
            // the name of the group they are in now.
            _employees.Items.AddRange(OperatorGroups().Where(x => x.Value.ID != _groupId)
                .SelectMany(x => x.Value.Employees.Select(e => new ListItem<Employee>(
                    string.Format("{0} ({1})", e.UserFriendlyName, x.Value.Name), e))).ToArray());
            return form;
        }

        protected override void Save()
        {
            var service = Server.GetService<IEmployeeProxyService>();
            // The target group is always in the refresh list, even when nothing is checked.
            var groups = new List<int> { _groupId };
            foreach (ListItem<Employee> item in _employees.CheckedItems)
            {
                // Each employee is loaded again before the change, so Update sends the server's
                // record with only GroupID changed.
                var employee = service.GetById(item.Value.ID);
                if (employee.GroupID.HasValue)
                {
                    // The old group is recorded so the caller can refresh the group the employee
                    // left.
                    groups.Add(employee.GroupID.Value);
                }
                employee.GroupID = _groupId;
                service.Update(employee);
            }
            // Distinct drops repeats. For example, moving two employees from group 4 into group 9
            // gives {9, 4, 4}, which becomes 9 and 4.
            GroupsToRefresh = groups.Distinct().ToArray();
        }
    }

    /// <summary>
    /// Assigns the chosen calendar to the employee of EmployeeAssignCalendarViewParameters.Id, or
    /// with IsGroup to every employee of that group.
    /// </summary>
    public class EmployeeAssignCalendarViewPresenter : DialogPresenter, IEmployeeAssignCalendarViewPresenter
    {
        private EmployeeAssignCalendarViewParameters _parameters;
        private ComboBox _calendar;

        public EmployeeAssignCalendarViewPresenter(IServiceProvider services) : base(services)
        {
        }

        public int[] GroupsToRefresh { get; private set; }

        public int[] AssignedRowIds { get; private set; }

        protected override object[] Results
        {
            get { return new object[] { AssignViewDialogResult.Ok, AssignViewDialogResult.Cancel, AssignViewDialogResult.Error }; }
        }

        internal override DialogForm CreateForm(object parameters)
        {
            _parameters = (EmployeeAssignCalendarViewParameters)parameters;
            // IsGroup decides whether Id names a group or an employee. This applies both to the
            // title here and to the employees Save updates.
            var title = _parameters.IsGroup
                            ? "Kalendarz grupy " + Server.GetService<IGroupProxyService>().GetById(_parameters.Id).Name
                            : "Kalendarz pracownika " + Server.GetService<IEmployeeProxyService>().GetById(_parameters.Id).UserFriendlyName;
            var form = new DialogForm(title);
            // A new add presenter supplies the calendar list.
            _calendar = form.AddCombo("Kalendarz", new EmployeeAddViewPresenter(Services).Calendars(), x => false);
            // Unlike the add dialog, this dialog requires a calendar.
            form.Validate = () => _calendar.SelectedItem == null ? "Wybierz kalendarz." : null;
            return form;
        }

        protected override void Save()
        {
            var service = Server.GetService<IEmployeeProxyService>();
            // In group mode the group's employees are fetched at save time. An empty group updates
            // nothing, and both arrays come out empty.
            var employees = _parameters.IsGroup
                                ? service.GetByGroupId(_parameters.Id).ToList()
                                : new List<Employee> { service.GetById(_parameters.Id) };
            foreach (var employee in employees)
            {
                // Every employee gets the same calendar object from the combo.
                employee.Calendar = ((ListItem<Calendar>)_calendar.SelectedItem).Value;
                service.Update(employee);
            }
            AssignedRowIds = employees.Select(x => x.ID).ToArray();
            // Employees without a group add nothing to the refresh list.
            GroupsToRefresh = employees.Where(x => x.GroupID.HasValue).Select(x => x.GroupID.Value).Distinct().ToArray();
        }
    }
}
