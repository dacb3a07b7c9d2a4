using System;

namespace Dratara.Application.Services.Core.ServerProxy
{
    /// <summary>
    /// The application server: its data services, and the operator signed in to it with the
    /// session's token.
    /// </summary>
    public interface IServerProxy
    {
        T GetService<T>();

        Operator CurrentOperator { get; }

        Guid CurrentSessionToken { get; }
    }

    public class Operator
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
}
