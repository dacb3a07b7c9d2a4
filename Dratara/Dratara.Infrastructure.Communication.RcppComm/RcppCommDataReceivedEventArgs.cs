using System;
using System.Net;
using System.Text;

namespace Dratara.Infrastructure.Communication.RcppComm
{
    /// <summary>
    /// One whole message (already decrypted), who sent it, and the encoding its text is in.
    /// </summary>
    public class RcppCommDataReceivedEventArgs : EventArgs
    {
        public RcppCommDataReceivedEventArgs(byte[] data, IPEndPoint endPoint, Encoding encoding)
        {
            Data = data;
            EndPoint = endPoint;
            Encoding = encoding;
        }

        public byte[] Data { get; private set; }
        public IPEndPoint EndPoint { get; private set; }
        public Encoding Encoding { get; private set; }
    }
}
