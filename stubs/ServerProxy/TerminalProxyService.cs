// STAND-IN: the terminals service of the application server (see ServerProxy.cs), over its
// in-memory data.
using System.Collections.Generic;
using System.Linq;
using Dratara.Rcp.Application.Services.Data;
using Dratara.Rcp.Domain.Entities;

namespace Stubs.ServerProxy
{
    internal class TerminalProxyService : ITerminalProxyService
    {
        private readonly ServerProxy _server;

        public TerminalProxyService(ServerProxy server)
        {
            _server = server;
        }

        public Terminal GetById(int id)
        {
            return _server.Terminals.Where(x => x.ID == id).Select(CopyOf).FirstOrDefault();
        }

        public IEnumerable<Terminal> GetAll()
        {
            return _server.Terminals.OrderBy(x => x.ID).Select(CopyOf).ToList();
        }

        private static Terminal CopyOf(Terminal terminal)
        {
            return new Terminal
            {
                ID = terminal.ID,
                Name = terminal.Name,
                IPAddress = terminal.IPAddress,
                IpPort = terminal.IpPort,
                Password = terminal.Password
            };
        }
    }
}
