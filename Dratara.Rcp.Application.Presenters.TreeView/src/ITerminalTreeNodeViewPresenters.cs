/*
 * Declares the terminal root and terminal node presenter contracts, each being only its view's
 * events.
 */
using Dratara.Rcp.Application.Views.TreeView;

namespace Dratara.Rcp.Application.Presenters.TreeView
{
    public interface IRootTerminalsTreeNodeViewPresenter : IRootTerminalsTreeNodeViewEvents
    {
    }

    public interface ITerminalTreeNodeViewPresenter : ITerminalTreeNodeViewEvents
    {
    }
}
