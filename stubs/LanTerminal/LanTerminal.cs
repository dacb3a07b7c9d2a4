// Stand-in for a LAN time-and-attendance terminal ("RcpPoint") as the controllers SDK's EGTPProxy
// talks to it: it answers "whois" broadcasts on UDP port 54487 and serves the EGTP messages over
// TCP with the framing and encryption of Dratara.Infrastructure.Communication.RcppComm (the key is
// its communication password). It holds the events it is given until they are acknowledged and the
// configuration definitions it is sent, and pushes new events to the connections that monitor it.
// Written from EGTPProxy's messages only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Dratara.Infrastructure.Communication.RcppComm;

namespace LanTerminalStandIn
{
    public class LanTerminal
    {
        public const int WhoisPort = 54487;

        /// <summary>
        /// One stored event: "TYPE=t;ID=n;" then the event fields as the SDK parses them
        /// ("T=dd-MM-yy HH:mm:ss;R=K01;C=user;D=event code;A=T&amp;A code"), and a picture given in
        /// an events file as a last field "P=&lt;Base64&gt;".
        /// </summary>
        private class TerminalEvent
        {
            public string Text;
            public string Ack;
            public DateTime Date;
            public byte[] Picture;
        }

        private class Connection
        {
            public TcpClient Client;
            public Stream Stream;
            public bool Monitoring;
        }

        private readonly IPAddress _address;
        private readonly int _port;
        private readonly int _id;
        private readonly EncryptionConfiguration _encryption;
        private readonly object _lock = new object();
        private readonly List<TerminalEvent> _events = new List<TerminalEvent>();
        private readonly Dictionary<string, string> _configuration = new Dictionary<string, string>();
        private readonly List<Connection> _connections = new List<Connection>();
        private TcpListener _listener;
        private Socket _whoisSocket;
        private Socket _replySocket;

        public LanTerminal(IPAddress address, int port, string password, IEnumerable<string> eventLines, int id)
        {
            _address = address;
            _port = port;
            _id = id;
            _encryption = new EncryptionConfiguration { Enabled = true, Key = Encoding.UTF8.GetBytes(password) };
            foreach (string line in eventLines)
                if (line.Trim().Length > 0)
                    _events.Add(ParseEvent(line.Trim()));
        }

        /// <summary>Where configuration updates and pushed events are reported, if anywhere.</summary>
        public TextWriter Log { get; set; }

        public int PendingEvents
        {
            get { lock (_lock) return _events.Count; }
        }

        /// <summary>The definitions held, by key ("ReaderID", "USER5", ...).</summary>
        public IDictionary<string, string> Configuration
        {
            get { lock (_lock) return new Dictionary<string, string>(_configuration); }
        }

        /// <summary>The address whois broadcasts are heard on.</summary>
        public IPAddress WhoisAddress { get; private set; }

        public void Start()
        {
            _listener = new TcpListener(_address, _port);
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();

            WhoisAddress = BroadcastAddress(_address);
            _whoisSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            _whoisSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            _whoisSocket.Bind(new IPEndPoint(WhoisAddress, WhoisPort));
            _replySocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            _replySocket.Bind(new IPEndPoint(_address, 0));
            new Thread(AnswerWhois) { IsBackground = true }.Start();
        }

        /// <summary>The terminal goes off: it stops listening and drops every connection.</summary>
        public void Stop()
        {
            _listener.Stop();
            _whoisSocket.Close();
            _replySocket.Close();
            lock (_lock)
            {
                foreach (Connection connection in _connections)
                    connection.Client.Close();
                _connections.Clear();
            }
        }

        /// <summary>An event occurs at the terminal: it is stored and sent to every monitoring connection.</summary>
        public void Push(string eventLine)
        {
            TerminalEvent terminalEvent = ParseEvent(eventLine);
            lock (_lock)
            {
                _events.Add(terminalEvent);
                foreach (Connection connection in _connections.Where(c => c.Monitoring))
                    Send(connection, "OnlineEvent=", terminalEvent);
            }
            Report("Event " + terminalEvent.Text);
        }

        private static TerminalEvent ParseEvent(string line)
        {
            List<string> fields = line.Split(';').ToList();
            var terminalEvent = new TerminalEvent();
            string picture = fields.FirstOrDefault(f => f.StartsWith("P="));
            if (picture != null)
            {
                fields.Remove(picture);
                terminalEvent.Picture = Convert.FromBase64String(picture.Substring(2));
            }
            terminalEvent.Text = string.Join(";", fields.ToArray());
            terminalEvent.Ack = fields[0].Replace("TYPE=", "") + "/" + fields[1].Replace("ID=", "");
            terminalEvent.Date = DateTime.ParseExact(fields[2].Trim().Substring(2), "dd-MM-yy HH:mm:ss", CultureInfo.InvariantCulture);
            return terminalEvent;
        }

        private static IPAddress BroadcastAddress(IPAddress address)
        {
            foreach (NetworkInterface netInterface in NetworkInterface.GetAllNetworkInterfaces())
                foreach (UnicastIPAddressInformation unicast in netInterface.GetIPProperties().UnicastAddresses)
                    if (unicast.Address.Equals(address))
                    {
                        byte[] bytes = address.GetAddressBytes();
                        byte[] mask = unicast.IPv4Mask.GetAddressBytes();
                        for (int i = 0; i < bytes.Length; i++)
                            bytes[i] |= (byte)~mask[i];
                        return new IPAddress(bytes);
                    }
            // An address no interface lists (e.g. 127.0.0.2) hears whois sent to it alone.
            return address;
        }

        private void AnswerWhois()
        {
            var buffer = new byte[1024];
            while (true)
            {
                EndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                int length;
                try
                {
                    length = _whoisSocket.ReceiveFrom(buffer, ref sender);
                    if (Encoding.ASCII.GetString(buffer, 0, length) != "whois")
                        continue;
                    var senderEndPoint = (IPEndPoint)sender;
                    string answer = string.Format("I am RcpPoint at {0}:{1} prot 1;hip={2};id={3}", _address, _port, senderEndPoint.Address, _id);
                    _replySocket.SendTo(Encoding.ASCII.GetBytes(answer), senderEndPoint);
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
            }
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                var connection = new Connection { Client = client, Stream = client.GetStream() };
                lock (_lock)
                    _connections.Add(connection);
                new Thread(() => Serve(connection)) { IsBackground = true }.Start();
            }
        }

        private void Serve(Connection connection)
        {
            try
            {
                byte[] message;
                while ((message = AsyncClient.ReadMessage(connection.Stream, _encryption)) != null)
                    Answer(connection, Encoding.UTF8.GetString(message));
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (CryptographicException)
            {
                // A peer with another password: the terminal hangs up on it.
            }
            connection.Client.Close();
            lock (_lock)
                _connections.Remove(connection);
        }

        private void Answer(Connection connection, string message)
        {
            lock (_lock)
            {
                if (message.StartsWith("UpdateConfigDefinition;"))
                {
                    string definitions = message.Substring("UpdateConfigDefinition;".Length);
                    foreach (string line in definitions.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        int equals = line.IndexOf('=');
                        if (equals > 0)
                            _configuration[line.Substring(0, equals)] = line.Substring(equals + 1);
                    }
                    Report("Configuration: " + definitions.Replace("\r\n", " | "));
                    Send(connection, "UpdateConfigDefinitionPassed");
                }
                else if (message.StartsWith("GetNoOfEvents"))
                {
                    Send(connection, "NoOfEvents=" + Selected(message.Substring("GetNoOfEvents".Length)).Count());
                }
                else if (message.StartsWith("GetNextEvent"))
                {
                    string range = message.Substring("GetNextEvent".Length);
                    int ack = range.IndexOf("_ACK=");
                    if (ack >= 0)
                    {
                        Acknowledge(range.Substring(ack + "_ACK=".Length));
                        range = range.Substring(0, ack);
                    }
                    TerminalEvent next = Selected(range).FirstOrDefault();
                    if (next != null)
                        Send(connection, "Event=", next);
                    else
                        Send(connection, "NoMoreEvents");
                }
                else if (message.StartsWith("ACK="))
                {
                    Acknowledge(message.Substring("ACK=".Length));
                }
                else if (message == "StartOnlineMonitoring")
                {
                    connection.Monitoring = true;
                }
                else if (message == "StopOnlineMonitoring")
                {
                    connection.Monitoring = false;
                }
                else if (message == "ping")
                {
                    Send(connection, "pong");
                }
            }
        }

        /// <summary>The stored events, of the range "From{date}To{date}" when one is given.</summary>
        private IEnumerable<TerminalEvent> Selected(string range)
        {
            DateTime from, to;
            int toAt = range.IndexOf("To");
            if (range.StartsWith("From") && toAt > 0
                && DateTime.TryParse(range.Substring(4, toAt - 4), out from)
                && DateTime.TryParse(range.Substring(toAt + 2), out to))
                return _events.Where(e => e.Date >= from && e.Date <= to);
            return _events;
        }

        private void Acknowledge(string typeAndId)
        {
            _events.RemoveAll(e => e.Ack == typeAndId);
        }

        private void Send(Connection connection, string text)
        {
            Send(connection, Encoding.UTF8.GetBytes(text));
        }

        /// <summary>Sends "Event=" or "OnlineEvent=", the event text's length in one byte, the text and the picture.</summary>
        private void Send(Connection connection, string prefix, TerminalEvent terminalEvent)
        {
            byte[] text = Encoding.ASCII.GetBytes(terminalEvent.Text);
            byte[] picture = terminalEvent.Picture ?? new byte[0];
            var message = new List<byte>(Encoding.ASCII.GetBytes(prefix));
            message.Add((byte)text.Length);
            message.AddRange(text);
            message.AddRange(picture);
            Send(connection, message.ToArray());
        }

        private void Send(Connection connection, byte[] data)
        {
            try
            {
                AsyncClient.WriteMessage(connection.Stream, data, _encryption);
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Report(string text)
        {
            if (Log != null)
                Log.WriteLine(text);
        }
    }
}
