using System.Collections.Generic;
using Dratara.Rcp.Domain.Entities;

namespace Dratara.Rcp.Application.Services.Data
{
    public interface ITerminalProxyService
    {
        /// <summary>The terminal, or null when there is none with that ID.</summary>
        Terminal GetById(int id);

        /// <summary>The terminals by ID.</summary>
        IEnumerable<Terminal> GetAll();
    }
}
