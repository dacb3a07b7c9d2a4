/*
 * Connect starts a background thread that runs Run. Run opens the connection, publishes the client
 * and stream under _streamLock, then reads messages until the peer closes or an error ends the
 * loop. Write and Disconnect reach the same stream through that lock. _disconnected tells Run to
 * drop a connection that finishes after Disconnect and to stay silent about a close that was asked
 * for locally. WriteMessage and ReadMessage are public statics, so they can frame messages on any
 * Stream.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace Dratara.Infrastructure.Communication.RcppComm
{
    /// <summary>
    /// A TCP connection to a terminal that carries whole messages. Each message goes as a 4-byte
    /// big-endian length and that many bytes, encrypted as the EncryptionConfiguration says.
    /// Connect reports on another thread through Connected or NotConnected; every message read
    /// is raised as DataReceived and a connection the other side ends as Disconnected, each with
    /// this client as sender. Dispose only stops the events (Write still sends); Disconnect
    /// closes the connection.
    /// </summary>
    public class AsyncClient : IDisposable
    {
        private readonly IPEndPoint _endPoint;
        private readonly EncryptionConfiguration _encryption;
        /// <summary>
        /// Guards _client and _stream between the reader thread, Write and Disconnect, so one frame
        /// goes out whole before another write starts.
        /// </summary>
        private readonly object _streamLock = new object();
        private TcpClient _client;
        private NetworkStream _stream;
        /// <summary>
        /// Volatile because Raise reads it on the reader thread while Dispose sets it on another.
        /// </summary>
        private volatile bool _disposed;
        /// <summary>
        /// Set by Disconnect before it takes the lock, so Run, which checks it under that lock,
        /// cannot publish a connection after Disconnect has run.
        /// </summary>
        private volatile bool _disconnected;

        public event EventHandler Connected;
        public event EventHandler NotConnected;
        public event EventHandler Disconnected;
        public event EventHandler DataReceived;

        public AsyncClient(IPAddress ipAddress, int port, EncryptionConfiguration encryptionConfiguration)
        {
            IpAddress = ipAddress;
            _endPoint = new IPEndPoint(ipAddress, port);
            // A null configuration becomes a default one, whose Enabled is false, so messages
            // travel unencrypted.
            _encryption = encryptionConfiguration ?? new EncryptionConfiguration();
            Encoding = Encoding.UTF8;
        }

        public IPAddress IpAddress { get; private set; }

        public Encoding Encoding { get; set; }

        public void Connect()
        {
            // A background thread does not keep the process alive. Each call starts its own thread
            // and its own connection attempt.
            var thread = new Thread(Run) { IsBackground = true, Name = "AsyncClient " + _endPoint };
            thread.Start();
        }

        public void Write(string message)
        {
            // Encoding is read at send time, so changing it affects only later messages.
            byte[] data = Encoding.GetBytes(message);
            lock (_streamLock)
            {
                // Before the connection is up, or after Disconnect, the message is dropped without
                // any error.
                if (_stream == null)
                    return;
                // Write failures are swallowed here; a lost connection is reported only by the
                // reader loop in Run.
                try
                {
                    WriteMessage(_stream, data, _encryption);
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        public void Disconnect()
        {
            _disconnected = true;
            lock (_streamLock)
            {
                // Closing the client makes the blocked read in Run fail, which ends its loop.
                // Because _disconnected is already set, no Disconnected event follows.
                if (_client != null)
                    _client.Close();
                _client = null;
                _stream = null;
            }
        }

        public void Dispose()
        {
            _disposed = true;
        }

        private void Run()
        {
            // Using the endpoint's address family lets IPv6 endpoints connect too.
            var client = new TcpClient(_endPoint.AddressFamily);
            try
            {
                client.Connect(_endPoint);
            }
            catch (SocketException)
            {
                client.Close();
                Raise(NotConnected, new RcppCommConnectionEventArgs(_endPoint));
                return;
            }

            NetworkStream stream;
            lock (_streamLock)
            {
                // Disconnect ran while the connection attempt was blocking.
                if (_disconnected)
                {
                    client.Close();
                    return;
                }
                _client = client;
                // The loop reads through the local copy, so Disconnect clearing the field does not
                // pull the stream out from under it.
                _stream = stream = client.GetStream();
            }
            Raise(Connected, new RcppCommConnectionEventArgs(_endPoint));

            try
            {
                byte[] message;
                // ReadMessage returns null when the peer closes cleanly between messages.
                while ((message = ReadMessage(stream, _encryption)) != null)
                    Raise(DataReceived, new RcppCommDataReceivedEventArgs(message, _endPoint, Encoding));
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (CryptographicException)
            {
            }

            // Reached on a clean end, a broken connection, or a CryptographicException (for
            // example, a peer using another key); each of these ends the connection.
            client.Close();
            if (!_disconnected)
                Raise(Disconnected, new RcppCommConnectionEventArgs(_endPoint));
        }

        private void Raise(EventHandler handler, EventArgs args)
        {
            if (!_disposed && handler != null)
                handler(this, args);
        }

        /// <summary>
        /// Writes one message: its length, then the (encrypted) bytes.
        /// </summary>
        public static void WriteMessage(Stream stream, byte[] data, EncryptionConfiguration encryption)
        {
            // For example, a 300-byte body (0x0000012C) gives the header bytes 00 00 01 2C.
            byte[] body = encryption.Encrypt(data);
            // Header and body go into one buffer so that a single Write sends them.
            var frame = new byte[4 + body.Length];
            frame[0] = (byte)(body.Length >> 24);
            frame[1] = (byte)(body.Length >> 16);
            frame[2] = (byte)(body.Length >> 8);
            frame[3] = (byte)body.Length;
            Buffer.BlockCopy(body, 0, frame, 4, body.Length);
            stream.Write(frame, 0, frame.Length);
        }

        /// <summary>
        /// Reads one message, or returns null when the connection ended between messages.
        /// </summary>
        public static byte[] ReadMessage(Stream stream, EncryptionConfiguration encryption)
        {
            var header = new byte[4];
            if (!ReadFully(stream, header))
                return null;
            // This is the reverse of WriteMessage's header: 00 00 01 2C gives 300.
            int length = (header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3];
            var body = new byte[length];
            // ReadFully returns false here only if none of the body arrived. A zero-length body
            // reads nothing and passes.
            if (!ReadFully(stream, body))
                throw new IOException("Connection closed inside a message");
            return encryption.Decrypt(body);
        }

        /// <summary>
        /// Returns false only when the stream ends before the first byte. An end after part of the
        /// buffer throws instead.
        /// </summary>
        private static bool ReadFully(Stream stream, byte[] buffer)
        {
            int offset = 0;
            while (offset < buffer.Length)
            {
                // Read may return fewer bytes than asked for, so the loop continues until the
                // buffer is full.
                int read = stream.Read(buffer, offset, buffer.Length - offset);
                if (read == 0)
                {
                    if (offset == 0)
                        return false;
                    throw new IOException("Connection closed inside a message");
                }
                offset += read;
            }
            return true;
        }
    }
}
