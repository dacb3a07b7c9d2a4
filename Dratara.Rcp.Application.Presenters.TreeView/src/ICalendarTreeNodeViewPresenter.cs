/*
 * Declares the calendar node presenter's contract as nothing beyond the calendar view's events.
 */
using Dratara.Rcp.Application.Views.TreeView;

namespace Dratara.Rcp.Application.Presenters.TreeView
{
    public interface ICalendarTreeNodeViewPresenter : ICalendarTreeNodeViewEvents
    {
    }
}
