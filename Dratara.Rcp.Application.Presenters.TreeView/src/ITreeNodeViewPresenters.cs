/*
 * Declares the presenter contracts of the remaining tree nodes. Each one only extends its view's
 * events interface, so implementing it means handling exactly those events.
 */
using Dratara.Rcp.Application.Views.TreeView;

namespace Dratara.Rcp.Application.Presenters.TreeView
{
    public interface IRootGroupsTreeNodeViewPresenter : IRootGroupsTreeNodeViewEvents
    {
    }

    public interface IRootCalendarsTreeNodeViewPresenter : IRootCalendarsTreeNodeViewEvents
    {
    }

    public interface IRootYearCalendarsTreeNodeViewPresenter : IRootYearCalendarsTreeNodeViewEvents
    {
    }

    public interface IRootEventLogsTreeNodeViewPresenter : IRootEventLogsTreeNodeViewEvents
    {
    }

    public interface IRootEventLogYearFilterTreeNodeViewPresenter : IRootEventLogYearFilterTreeNodeViewEvents
    {
    }

    public interface IRootEventLogMonthFilterTreeNodeViewPresenter : IRootEventLogMonthFilterTreeNodeViewEvents
    {
    }

    /// <summary>
    /// Implemented by EmployeeTreeNodeViewPresenter; the two deleted-employee contracts below are
    /// implemented by the matching deleted-employee presenters.
    /// </summary>
    public interface IEmployeeTreeNodeViewPresenter : IEmployeeTreeNodeViewEvents
    {
    }

    public interface IDeletedEmployeeTreeNodeViewPresenter : IDeletedEmployeeTreeNodeViewEvents
    {
    }

    public interface IDeletedEmployeesGroupTreeNodeViewPresenter : IDeletedEmployeesGroupTreeNodeViewEvents
    {
    }
}
