using System.Collections.Generic;

namespace Dratara.Application.Commands.CommandManager
{
    public interface ICommandManager
    {
        ICommand GetCommand(int code);
    }

    /// <summary>
    /// Hands out one command object per code, so every target and source binding the same code
    /// shares it.
    /// </summary>
    public class CommandManager : ICommandManager
    {
        private readonly Dictionary<int, ICommand> _commands = new Dictionary<int, ICommand>();

        public ICommand GetCommand(int code)
        {
            ICommand command;
            if (!_commands.TryGetValue(code, out command))
            {
                command = new Command(code);
                _commands.Add(code, command);
            }
            return command;
        }

        private class Command : ICommand
        {
            public Command(int code)
            {
                Code = code;
            }

            public int Code { get; private set; }
        }
    }
}
