using System;
using System.Net;

namespace Dratara.Infrastructure.Communication.RcppComm
{
    /// <summary>
    /// The far end of a connection that was made, refused or lost.
    /// </summary>
    public class RcppCommConnectionEventArgs : EventArgs
    {
        public RcppCommConnectionEventArgs(IPEndPoint endPoint)
        {
            EndPoint = endPoint;
        }

        public IPEndPoint EndPoint { get; private set; }
    }
}
