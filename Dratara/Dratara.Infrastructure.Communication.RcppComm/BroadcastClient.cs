using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Dratara.Infrastructure.Communication.RcppComm
{
    /// <summary>
    /// Sends datagrams to the broadcast address of one local IPv4 interface (the local address
    /// with every bit outside the mask set) on the given port, and raises each datagram that
    /// comes back to it as DataReceived, with this client as sender. Dispose stops the events;
    /// Stop closes the socket.
    /// </summary>
    public class BroadcastClient : IDisposable
    {
        private readonly Socket _socket;
        private readonly IPEndPoint _broadcastEndPoint;
        private volatile bool _disposed;

        public event EventHandler DataReceived;

        public BroadcastClient(IPAddress localAddress, IPAddress mask, int port)
        {
            Encoding = Encoding.ASCII;
            byte[] address = localAddress.GetAddressBytes();
            byte[] maskBytes = mask.GetAddressBytes();
            for (int i = 0; i < address.Length; i++)
                address[i] |= (byte)~maskBytes[i];
            _broadcastEndPoint = new IPEndPoint(new IPAddress(address), port);

            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            _socket.EnableBroadcast = true;
            _socket.Bind(new IPEndPoint(localAddress, 0));
            var thread = new Thread(Receive) { IsBackground = true, Name = "BroadcastClient " + localAddress };
            thread.Start();
        }

        public Encoding Encoding { get; set; }

        public void Send(string message)
        {
            byte[] data = Encoding.GetBytes(message);
            _socket.SendTo(data, _broadcastEndPoint);
        }

        public void Dispose()
        {
            _disposed = true;
        }

        public void Stop()
        {
            _socket.Close();
        }

        private void Receive()
        {
            var buffer = new byte[65536];
            while (true)
            {
                EndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                int length;
                try
                {
                    length = _socket.ReceiveFrom(buffer, ref remote);
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }

                var data = new byte[length];
                Array.Copy(buffer, data, length);
                EventHandler handler = DataReceived;
                if (!_disposed && handler != null)
                    handler(this, new RcppCommDataReceivedEventArgs(data, (IPEndPoint)remote, Encoding));
            }
        }
    }
}
