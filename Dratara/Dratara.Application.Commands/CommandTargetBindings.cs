using System;
using System.Collections.Generic;

namespace Dratara.Application.Commands
{
    /// <summary>
    /// Routes commands to the handlers of one command target (a presenter): one handler runs the
    /// command, the other tells its state.
    /// </summary>
    public class CommandTargetBindings
    {
        private readonly Dictionary<ICommand, EventHandler<CommandExecuteEventArgs>> _executeHandlers =
            new Dictionary<ICommand, EventHandler<CommandExecuteEventArgs>>();
        private readonly Dictionary<ICommand, EventHandler<CommandStateEventArgs>> _stateHandlers =
            new Dictionary<ICommand, EventHandler<CommandStateEventArgs>>();

        public void AddBinding(ICommand command, EventHandler<CommandExecuteEventArgs> executeHandler,
                               EventHandler<CommandStateEventArgs> stateQueryHandler)
        {
            _executeHandlers[command] = executeHandler;
            _stateHandlers[command] = stateQueryHandler;
        }
    }

    /// <summary>
    /// Collects the commands a presenter offers on its view (the command source).
    /// </summary>
    public class CommandSourceAdapter
    {
        private readonly List<ICommand> _commands = new List<ICommand>();

        public void AddBinding(ICommand command)
        {
            if (!_commands.Contains(command))
            {
                _commands.Add(command);
            }
        }
    }
}
