using System;
using Dratara.Application.Presenters.Core;
using Dratara.Application.Presenters.StandardView.Core;

namespace Dratara.Rcp.Application.Presenters.StandardView
{
    public interface IGroupAddViewPresenter : IAddViewPresenter
    {
    }

    /// <summary>Edits the group whose id comes in EditViewParameters.</summary>
    public interface IGroupEditViewPresenter : IDialogPresenter
    {
    }

    /// <summary>Adds an employee, to the group in EmployeeAddViewParameters when it names one.</summary>
    public interface IEmployeeAddViewPresenter : IAddViewPresenter
    {
    }

    /// <summary>
    /// Moves chosen employees into the group in AssignViewParameters; GroupsToRefresh then names
    /// that group and the groups they left.
    /// </summary>
    public interface IGroupAssignEmployeeViewPresenter : IDialogPresenter
    {
        int[] GroupsToRefresh { get; }
    }

    /// <summary>
    /// Assigns a calendar to one employee, or to every employee of a group
    /// (EmployeeAssignCalendarViewParameters.IsGroup); AssignedRowIds are the employees.
    /// </summary>
    public interface IEmployeeAssignCalendarViewPresenter : IDialogPresenter
    {
        int[] GroupsToRefresh { get; }

        int[] AssignedRowIds { get; }
    }

    public interface ICalendarAddViewPresenter : IAddViewPresenter
    {
    }

    public interface ICalendarDayEditViewPresenter : IDialogPresenter
    {
    }

    /// <summary>The list of employees: of the group in the parameters' Id, or all.</summary>
    public interface IEmployeeMasterDetailsViewPresenter : IMasterDetailsViewPresenter
    {
    }

    public interface IGroupMasterDetailsViewPresenter : IMasterDetailsViewPresenter
    {
    }

    public interface ICalendarMasterDetailsViewPresenter : IMasterDetailsViewPresenter
    {
    }

    public interface IEventLogEntryMasterDetailsViewPresenter : IMasterDetailsViewPresenter
    {
    }

    public class EmployeeAddViewParameters
    {
        public int? GroupID { get; set; }
    }

    public class EmployeeAssignCalendarViewParameters
    {
        public int Id { get; set; }
        public bool IsGroup { get; set; }
    }

    public class CalendarAddViewParameters
    {
        public CalendarAddViewParameters(short year)
        {
            Year = year;
        }

        public short Year { get; private set; }

        /// <summary>The calendar whose days the new one copies, when it is a copy.</summary>
        public int? CopyOfCalendarId { get; set; }
    }

    public class EventLogEntryMasterDetailsViewParameters : MasterDetailsViewParameters
    {
        public EventLogEntryMasterDetailsViewParameters(DateTime dateFrom, DateTime dateTo)
        {
            DateFrom = dateFrom;
            DateTo = dateTo;
        }

        public DateTime DateFrom { get; private set; }
        public DateTime DateTo { get; private set; }
    }
}
