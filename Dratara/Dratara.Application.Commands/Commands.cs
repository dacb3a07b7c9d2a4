using System;

namespace Dratara.Application.Commands
{
    /// <summary>
    /// A view that shows commands (menu items, buttons); the presenter fills it through its
    /// CommandSourceAdapter.
    /// </summary>
    public interface ICommandSource
    {
    }

    /// <summary>
    /// A command known to the command manager by its numeric code.
    /// </summary>
    public interface ICommand
    {
        int Code { get; }
    }

    public enum CommandState
    {
        Enabled,
        Disabled,
        Invisible
    }

    public class CommandExecuteEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class CommandStateEventArgs : EventArgs
    {
        public bool Handled { get; set; }
        public CommandState CommandState { get; set; }
    }
}
