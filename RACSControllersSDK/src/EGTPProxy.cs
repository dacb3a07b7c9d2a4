using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using Dratara.Infrastructure.Communication.RcppComm;
using Timer = System.Threading.Timer;
namespace RACSControllersSDK
{
    public class EGTPProxy
    {
        /// <summary>
        /// Milliseconds used for every connect wait, count reply, per-event reply and ping
        /// interval; the only longer wait is the 30 s one for the config upload.
        /// </summary>
        private const int OperationTimeout = 5000;
        /// <summary>
        /// Created by OpenSession, so any lock on it before that call throws ArgumentNullException;
        /// it guards the monitoring list, the status list and the stored callback.
        /// </summary>
        private static object _onlineEgtpLock;
        /// <summary>
        /// Monitoring clients, at most one per controller IP in the usual flow, found by IP in
        /// every handler; an entry is replaced in place whenever its connection is rebuilt.
        /// </summary>
        private static List<AsyncClient> _onlineEgtpList;
        /// <summary>
        /// One callback shared by every monitored controller; each DoOnlineMonitoring call
        /// overwrites it and SetOnlineMode(false) clears it.
        /// </summary>
        private static EventOccuredOnTerminal _onEventOccuringOnTerminal;
        /// <summary>
        /// Built once by OpenSession and handed to every AsyncClient, so all connections use the
        /// same key.
        /// </summary>
        private static EncryptionConfiguration _encryptionConfiguration;
        /// <summary>
        /// Checked before and again inside the lock by every monitoring handler, so events that
        /// arrive after SetOnlineMode(false) are dropped.
        /// </summary>
        private static bool _isOnline;
        /// <summary>
        /// One-shot quiet-period timer for discovery: it is re-armed to 1 s on every reply and sets
        /// _searchEvent when it finally fires.
        /// </summary>
        private static Timer _searchTimer;
        private static AutoResetEvent _searchEvent;
        /// <summary>
        /// Local address currently broadcasting; a reply is kept only if its "hip=" field names
        /// this same address.
        /// </summary>
        private static IPAddress _ipAddress;

        /// <summary>
        /// Replaced by a new empty list in SetOnlineMode(true); DoOnlineMonitoring adds one entry
        /// per controller, and the handlers find entries by parsing each entry's IP text.
        /// </summary>
        public static List<RACSControllerCommStatus> RACSControllerCommStatuses
        {
            get;
            internal set;
        }

        /// <summary>
        /// Get this machines' IP to connect the EGTP Server 
        /// </summary>
        public static IPAddress LocalIP
        {
            get
            {
                // Interfaces are scanned in the order the OS reports them, so on a multi-homed
                // machine the result is the first match, not a chosen one.
                foreach (NetworkInterface netInterface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    // Only interfaces that are up and Ethernet or Wi-Fi count; loopback, tunnels
                    // and down adapters are ignored.
                    if (netInterface.OperationalStatus == OperationalStatus.Up && (netInterface.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || netInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet))
                    {
                        // Check for addresses
                        foreach (UnicastIPAddressInformation address in netInterface.GetIPProperties().UnicastAddresses)
                        {
                            if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                return address.Address;
                            }
                        }

                    }
                }

                // IPAddress.None signals that no qualifying IPv4 address was found.
                return IPAddress.None;
            }
        }

        /// <summary>
        /// Get this machines' available IP to connect the EGTP Server 
        /// </summary>
        public static IEnumerable<IPAddress> AvailableIpAddresses
        {
            get
            {
                // IPAddress.None is always yielded first, so the sequence is never empty;
                // FindAllControllers skips it.
                var ipAddress = IPAddress.None;
                yield return ipAddress;
                // Lazy iterator: interfaces are queried again on every enumeration, and every IPv4
                // address of every qualifying interface is yielded, not only the first.
                foreach (NetworkInterface netInterface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (netInterface.OperationalStatus == OperationalStatus.Up && (netInterface.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || netInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet))
                    {
                        // Check for addresses
                        foreach (UnicastIPAddressInformation address in netInterface.GetIPProperties().UnicastAddresses)
                        {
                            if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                yield return address.Address;
                            }
                        }
                    }
                }
            }
        }



        private static IPAddress LocalIpMask
        {
            get
            {
                // Uses the same search as LocalIP, so it returns the mask of the address LocalIP
                // would return.
                foreach (NetworkInterface netInterface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (netInterface.OperationalStatus == OperationalStatus.Up && (netInterface.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || netInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet))
                    {
                        // Check for addresses
                        foreach (UnicastIPAddressInformation address in netInterface.GetIPProperties().UnicastAddresses)
                        {
                            if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                return address.IPv4Mask;
                            }
                        }

                    }
                }

                return IPAddress.None;
            }
        }

        /// <summary>
        /// Returns the IPv4 mask of the interface that owns exactly this address, or IPAddress.None
        /// when no up Ethernet/Wi-Fi interface has it; FindAllControllers passes the result to
        /// BroadcastClient.
        /// </summary>
        private static IPAddress GetIpMask(IPAddress ipAddress)
        {
            foreach (NetworkInterface netInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (netInterface.OperationalStatus == OperationalStatus.Up && (netInterface.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || netInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet))
                {
                    // Check for addresses
                    foreach (UnicastIPAddressInformation address in netInterface.GetIPProperties().UnicastAddresses)
                    {
                        if (address.Address.AddressFamily == AddressFamily.InterNetwork && address.Address.Equals(ipAddress))
                        {
                            return address.IPv4Mask;
                        }
                    }

                }
            }

            return IPAddress.None;
        }

        // summary:- Open comm session.
        public static bool OpenSession(string commPassw, int ipPort)
        {
            // A new lock object on each call; a second call while monitoring is active would leave
            // handlers locking on different objects.
            _onlineEgtpLock = new object();
            // The session password's UTF-8 bytes become the encryption key for all later
            // connections.
            _encryptionConfiguration = new EncryptionConfiguration { Enabled = true, Key = Encoding.UTF8.GetBytes(commPassw) };
            return true;
        }
        public static void CloseSession()
        {
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        static extern int AllocConsole();
        /// <summary>
        /// Fires only once the quiet period elapses with no reply re-arming the timer, and releases
        /// the wait in FindAllControllers.
        /// </summary>
        private static void SearchTimerCallback(object state)
        {
            _searchEvent.Set();
        }
        /// <summary>
        /// Broadcasts from each local IPv4 address in turn, collects replies until 1 s passes with
        /// none, then filters duplicates and conflicts; existingControllers may be null, which
        /// disables the conflict check against known controllers.
        /// </summary>
        public static List<RACSController> FindAllControllers(List<RACSController> existingControllers)
        {
            var foundControllers = new List<RACSController>();
            // Timer and event are static and recreated on each call, so overlapping discovery
            // calls would share and overwrite them.
            _searchTimer = new Timer(SearchTimerCallback);
            _searchEvent = new AutoResetEvent(false);
            foreach (var ipAddress in AvailableIpAddresses)
            { 
                if(!ipAddress.Equals(IPAddress.None))
                {
                    // Set before the broadcast so ParseWhoisReceived can reject replies that name
                    // a different local address.
                    _ipAddress = ipAddress;
                    var brodcastSender = new BroadcastClient(ipAddress, GetIpMask(ipAddress), 54487);
                    // Replies are parsed on the client's receive thread and appended to the shared
                    // foundControllers list.
                    brodcastSender.DataReceived += (sender, args) => ParseWhoisReceived(existingControllers, brodcastSender.Encoding.GetString(((RcppCommDataReceivedEventArgs)args).Data), ref foundControllers);
                    // Armed before the first send, so the wait below lasts at least 1 s even when
                    // no controller answers.
                    _searchTimer.Change(1000, Timeout.Infinite);
                    // The request goes out three times 50 ms apart, so a controller can answer
                    // more than once; duplicates are removed below by IP.
                    brodcastSender.Send("whois");
                    Thread.Sleep(50);
                    brodcastSender.Send("whois");
                    Thread.Sleep(50);
                    brodcastSender.Send("whois");
                    Thread.Sleep(50);
                    // Returns 1 s after the last reply of any kind, because each reply re-arms the
                    // timer in ParseWhoisReceived.
                    _searchEvent.WaitOne();
                    brodcastSender.Dispose();
                    brodcastSender.Stop();
                }
            }


            var finalResult = new List<RACSController>();
            foreach (var controller in foundControllers)
            {
                // The first controller seen at an IP wins; later replies from the same IP are
                // dropped.
                if (finalResult.Where(dev => dev.IPAddress.Equals(controller.IPAddress)).Count() == 0)
                {
                    var devsWithAlreadyExistingAddresses = finalResult.Where(dev => dev.Address == controller.Address);
                    if (devsWithAlreadyExistingAddresses.Count() != 0)
                    {
                        // A different IP claiming an address already taken adds a placeholder
                        // named "ControllerAddressConflict" instead of the controller, so the
                        // caller can see the clash.
                        finalResult.Add(new RACSController("ControllerAddressConflict", RACSControllerType.RTAT, controller.Address, controller.IPAddress, controller.IpPort));
                    }
                    else
                    {
                        // Drops a found controller whose address is already known at another IP or
                        // port. For example, known address 3 at X:5000 and found address 3 at
                        // Y:5000 is skipped, while found address 3 at X:5000 is kept.
                        if(existingControllers != null)
                        {
                            var existingControllersWithAddress = existingControllers.Where(dev => dev.Address == controller.Address);
                            var existingEnumeration = existingControllersWithAddress as IList<RACSController> ?? existingControllersWithAddress.ToList();
                            if(existingEnumeration.Count() != 0)
                            {
                                var existingController = existingEnumeration.FirstOrDefault();
                                // The non-short-circuit | evaluates both comparisons; either a
                                // different IP or a different port is enough to skip.
                                if (existingController != null && (!existingController.IPAddress.Equals(controller.IPAddress) | existingController.IpPort != controller.IpPort))
                                    continue;
                            }
                        }
                        finalResult.Add(controller);
                    }
                }
                    
            }
            return finalResult;
        }
        /// <summary>
        /// Turns one discovery reply into a RACSController. Replies from other device types, from
        /// another local address, or without an id are ignored. Parse failures throw.
        /// </summary>
        private static void ParseWhoisReceived(List<RACSController> existingControllers, string dataString, ref List<RACSController> foundControllers)
        {
            // Any reply, even an unparseable one, extends the discovery window by re-arming the
            // quiet timer.
            _searchTimer.Change(1000, Timeout.Infinite);
            if (dataString.StartsWith("I am ") == false)
                return;

            dataString = dataString.Replace("I am ", "");
            dataString = dataString.Replace(" at ", ";");
            dataString = dataString.Replace(" prot ", ";");
            var splitString = dataString.Split(';'); //0 device type, 1 device ip, 2 device port, 3 (database ip), 4 (database port), 5 (user count), 6...id

            var deviceType = splitString[0]; // RcpPoint, RcpMobile, RcpOnline,  
            // Only RcpPoint and RcpMobile are accepted; any other type returns with nothing added.
            if ("RcpPoint".Equals(deviceType) == false && "RcpMobile".Equals(deviceType) == false)
                return;

            var ipPort = splitString[1];
            var dbPort = splitString[2]; // for future use!!!

            var controllerIp = IPAddress.Parse(ipPort.Split(':')[0]);
            // The second field must be "ip:port"; IPAddress.Parse or ushort.Parse throws when a
            // part is absent or invalid, or when the port is above 65535.
            var controllerPort = ushort.Parse(ipPort.Split(':')[1]);

            var restData = new List<string>();
            // Fields from index 3 on are kept as name=value pairs; in the five-field example,
            // count is 2, giving "hip=X" and "id=7".
            var restDataCount = splitString.Length - 3;
            if(restDataCount > 0)
                for (var i = 0; i < restDataCount; i++)
                    restData.Add(splitString[3 + i]); //data from 3rd index to the end...

            // Defaults to Any, which never equals a real local address, so a reply without "hip="
            // is always discarded.
            var myIp = IPAddress.Any;
            // Matched by Contains, so the first field that has "hip=" anywhere in it is taken.
            var datbaseIpString = restData.FirstOrDefault(p => p.Contains("hip="));
            if(datbaseIpString != null)
                myIp = IPAddress.Parse(datbaseIpString.Replace("hip=", ""));
            if(myIp.Equals(_ipAddress) == false)
                return;

            var idString = restData.FirstOrDefault(p => p.Contains("id="));
            if (idString == null)
                return;

            var id = int.Parse(idString.Replace("id=", ""));

            // The display name joins type and id, such as "RcpPoint 7", and the id doubles as the
            // controller address.
            var device = new RACSController(string.Concat(deviceType, " ", id), RACSControllerType.RTAT, id, controllerIp.ToString(), controllerPort);
            foundControllers.Add(device);
        }

        /// <summary>
        /// Sends a configuration text to one controller and returns an EGTPResults value as int:
        /// Done only on the exact reply "UpdateConfigDefinitionPassed", NoResponse when the
        /// connection is refused or dropped, Failed otherwise, including a connect timeout.
        /// </summary>
        public static int RTATUpdateConfigDefinition(System.Text.StringBuilder stringBuilder, string ip, int port, int controllerId, fProgressClb clb)
        {
            // One event serves both the connect wait and the reply wait; the connection callbacks
            // and the data callback all set it.
            var waiter = new AutoResetEvent(false);
            var egtp = new AsyncClient(IPAddress.Parse(ip), port, _encryptionConfiguration);
            bool connected = false;
            EGTPResults result = EGTPResults.Failed;

            
            
            egtp.Connected += delegate(object sender, EventArgs args)
            {
                connected = true;
                waiter.Set();
            };
            egtp.NotConnected += delegate(object sender, EventArgs args)
            {
                result = EGTPResults.NoResponse;
                waiter.Set();
            };
            egtp.Disconnected += delegate(object sender, EventArgs args)
            {
                connected = false;
                result = EGTPResults.NoResponse;
                waiter.Set();
            };
            egtp.Connect();
            // Waits up to 5 s; on timeout connected stays false and the result stays Failed.
            waiter.WaitOne(OperationTimeout);

            if (connected)
            {
                
                // Progress is reported as 50 once connected and 100 at the end, whether or not the
                // upload succeeded.
                if (clb != null)
                    clb(50);
                bool passed = false;
                egtp.DataReceived += delegate(object sender, EventArgs args)
                {
                    var res = ((RcppCommDataReceivedEventArgs)args).Data;
                    var response = egtp.Encoding.GetString(res);

                    if ("UpdateConfigDefinitionPassed".Equals(response))
                    {
                        passed = true;
                        waiter.Set();
                        return;
                    }
                    // Any other reply also wakes the waiter, so the first non-matching message
                    // ends the wait as a failure.
                    waiter.Set();
                };

                egtp.Write("UpdateConfigDefinition;" + stringBuilder.ToString());
                // Also woken by Disconnected, which sets result to NoResponse, but the branch
                // below overwrites it with Failed when passed is false.
                waiter.WaitOne(30000);
                if (passed)
                    result = EGTPResults.Done;
                else
                    result = EGTPResults.Failed;
            }

            if (clb != null)
                clb(100);

            egtp.Dispose();
            egtp.Disconnect();
            return (int)result;
        }


        /// <summary>
        /// Returns 0 without contacting any terminal.
        /// </summary>
        public static int RTATSetRTCTime(DateTime startSendingDate)
        {
            return 0;
        }
        // summary:- returns number of event from Terminal
        public static int RTATNumberOfEvents(int ctrlId, int subsystId, string ip, int port, out int numOfEvents)
        {
            // Without a time range, the count covers all events the terminal holds.
            return RTATNumberOfEvents(null, null, ctrlId, subsystId, ip, port, out numOfEvents);
        }


        /// <summary>
        /// Asks the terminal for its event count, optionally limited to a time range; numOfEvents
        /// is 0 unless a "NoOfEvents=" reply arrives within 5 s. The return value is an EGTPResults
        /// value as int.
        /// </summary>
        public static int RTATNumberOfEvents(DateTime? fromTime, DateTime? toTime, int ctrlId, int subsystId, string ip, int port, out int numOfEvents)
        {
            numOfEvents = 0;
            var waiter = new AutoResetEvent(false);
            var egtp = new AsyncClient(IPAddress.Parse(ip), port, _encryptionConfiguration);
            bool connected = false;
            EGTPResults result = EGTPResults.Failed;
            egtp.Connected += delegate(object sender, EventArgs args)
            {
                connected = true;
                waiter.Set();
            };
            egtp.NotConnected += delegate(object sender, EventArgs args)
            {
                result = EGTPResults.NoResponse;
                waiter.Set();
            };
            egtp.Disconnected += delegate(object sender, EventArgs args)
            {
                connected = false;
                result = EGTPResults.NoResponse;
                waiter.Set();
            };
            egtp.Connect();
            waiter.WaitOne(OperationTimeout);

            if (connected)
            {
                bool passed = false;
                int numOfEventsTemp=0;
                egtp.DataReceived += delegate(object sender, EventArgs args)
                {
                    var res = ((RcppCommDataReceivedEventArgs)args).Data;
                    var response = egtp.Encoding.GetString(res);
                    // Replies without the "NoOfEvents=" prefix are ignored, so an unexpected reply
                    // leads to a timeout rather than an early failure.
                    if (response.StartsWith("NoOfEvents="))
                    {
                        response = response.Replace("NoOfEvents=", "");
                        // int.Parse throws on a non-numeric count.
                        numOfEventsTemp = int.Parse(response);
                        passed = true;
                        waiter.Set();
                    }
                };

                var getNoOfEventsCommand = "GetNoOfEvents";
                // The range is added only when both ends are given, using DateTime's
                // current-culture ToString, so the terminal must accept that format.
                if (fromTime != null && toTime != null)
                    getNoOfEventsCommand += string.Format(("From{0}To{1}"), fromTime.ToString(), toTime.ToString());
                egtp.Write(getNoOfEventsCommand);

                waiter.WaitOne(OperationTimeout);
                if (passed)
                {
                    numOfEvents = numOfEventsTemp;
                    result = EGTPResults.Done;
                }
                else
                {
                    result = EGTPResults.Failed;
                }
            }

            egtp.Dispose();
            egtp.Disconnect();
            return (int)result;
        }


        public static List<RACSEvent> RTATGetEventsFromTerminal(int ctrlId, int subsystId, string ip, int port, AttTerminalElapsedTime progressCallback)
        {
            return RTATGetEventsFromTerminal(null, null, ctrlId, subsystId, ip, port, progressCallback);
        }

        /// <summary>
        /// Pulls events one at a time: each "Event=" reply is parsed, stored and acknowledged with
        /// a request for the next one, until "NoMoreEvents" arrives or 5 s pass without a reply.
        /// Events received before a timeout are still returned.
        /// </summary>
        public static List<RACSEvent> RTATGetEventsFromTerminal(DateTime? fromTime, DateTime? toTime, int ctrlId, int subsystId, string ip, int port, AttTerminalElapsedTime progressCallback)
        {
             int numOfEvents;
             // A failed count call or a count of zero returns an empty list without opening a
             // second connection; the count also feeds the progress percentage below.
             if (RTATNumberOfEvents(fromTime, toTime, ctrlId, subsystId, ip, port, out numOfEvents) != 0 || numOfEvents == 0)
                 return new List<RACSEvent>();
             
             // Pause of 1 s between the count connection being closed and the new connection being
             // opened.
             Thread.Sleep(1000);
            var events = new List<RACSEvent>();
            var waiter = new AutoResetEvent(false);
            var egtp = new AsyncClient(IPAddress.Parse(ip), port, _encryptionConfiguration);
            bool connected = false;
            egtp.Connected += delegate(object sender, EventArgs args)
            {
                connected = true;
                waiter.Set();
            };
            egtp.NotConnected += delegate(object sender, EventArgs args)
            {
                waiter.Set();
            };
            egtp.Disconnected += delegate(object sender, EventArgs args)
            {
                connected = false;
                waiter.Set();
            };
            egtp.Connect();
            waiter.WaitOne(OperationTimeout);

            if (connected)
            {
                var passed = false;
                int numOfEventsReceived = 0;
                var responseTimeout = false;
                // Guards passed and responseTimeout between the timer thread and the receive
                // thread.
                var responseLock = new object();
                var responseTimer = new Timer(delegate(object state)
                                                  {
                                                      lock (responseLock)
                                                      {
                                                          // A timer tick that races with "NoMoreEvents" does
                                                          // not mark a finished transfer as timed out.
                                                          if (passed)
                                                              return;
                                                          responseTimeout = true;
                                                      }
                                                  });
                egtp.DataReceived += delegate(object sender, EventArgs args)
                                         {
                                             lock (responseLock)
                                             {
                                                 var res = ((RcppCommDataReceivedEventArgs)args).Data;
                                                 var response = egtp.Encoding.GetString(res);
                                                 if (response.StartsWith("Event="))
                                                 {
                                                     // The payload starts after the 6-byte "Event="
                                                     // prefix and holds a length-prefixed text followed
                                                     // by optional picture bytes.
                                                     var eventData = new byte[res.Length - 6];
                                                     Array.Copy(res, 6, eventData, 0, eventData.Length);
                                                     var stringFromMessage = GetStringFromMessage(eventData);
                                                     var bitmapFromMessage = GetBitmapFromMessage(eventData);
                                                     var picture = CreatePictureDescriptor(bitmapFromMessage);
                                                     string sqlid, type;
                                                     // type and sqlid come from the event text and are
                                                     // echoed back in the acknowledgement.
                                                     var racsevent = CreateRacsEventFromString(stringFromMessage, out sqlid, out type);
                                                     events.Add(new RACSEvent(racsevent.EventDate, subsystId,
                                                                              racsevent.EventPlace,
                                                                              racsevent.ControllerID, racsevent.UserID,
                                                                              racsevent.EventCode, racsevent.TACode, picture));

                                                     var getNextEventCommand = "GetNextEvent";
                                                     if (fromTime != null && toTime != null)
                                                         getNextEventCommand += string.Format(("From{0}To{1}"), fromTime.ToString(), toTime.ToString());

                                                     // The acknowledgement rides on the next request; for
                                                     // example, type "E" and id "42" give
                                                     // "GetNextEvent_ACK=E/42", with the same range text
                                                     // as the first request when one is set.
                                                     getNextEventCommand += string.Format("_ACK={0}/{1}", type, sqlid);
                                                     egtp.Write(getNextEventCommand);
                                                     // Restarted on every event, so the 5 s limit applies
                                                     // to the gap between replies, not to the whole
                                                     // download.
                                                     responseTimer.Change(OperationTimeout, Timeout.Infinite);
                                                     numOfEventsReceived++;
                                                     // Percentage is received over expected; for example,
                                                     // 3 of 12 gives (int)25.0 = 25. It can pass 100 if
                                                     // the terminal sends more events than it counted.
                                                     if (progressCallback != null)
                                                         progressCallback(TimeSpan.FromMilliseconds(0),
                                                                          (int)
                                                                          (100.0 * numOfEventsReceived / numOfEvents),
                                                                          numOfEventsReceived, numOfEvents);
                                                 }
                                                 else if (response.Equals("NoMoreEvents"))
                                                 {
                                                     responseTimer.Change(Timeout.Infinite, Timeout.Infinite);
                                                     passed = true;
                                                 }
                                             }
                                         };
                var getNextEventCommand = "GetNextEvent";
                if (fromTime != null && toTime != null)
                    getNextEventCommand += string.Format(("From{0}To{1}"), fromTime.ToString(), toTime.ToString());
                // The first request carries no acknowledgement; each later one acknowledges the
                // event just received.
                egtp.Write(getNextEventCommand);
                responseTimer.Change(OperationTimeout, Timeout.Infinite);
                // Spins on the calling thread and pumps the Windows Forms message loop, so the UI
                // keeps responding while the download runs.
                while (!passed && !responseTimeout)
                    Application.DoEvents();
            }
            egtp.Dispose();
            egtp.Disconnect();
            return events;
        }

        /// <summary>
        /// Registers one controller for online monitoring and starts connecting; later state
        /// changes and events arrive through the egtp_ handlers.
        /// </summary>
        public static void DoOnlineMonitoring(int addr, int subsyst, string ipAddr, int ipPort, EventOccuredOnTerminal onEventOccuringOnTerminal, string ctrName)
        {
            _onEventOccuringOnTerminal = onEventOccuringOnTerminal;
            var controller = new RACSController( ctrName, RACSControllerType.RTAT,addr, ipAddr, ipPort){ Subsystem = subsyst };
            // The status starts as failed, so the first successful connect raises the "restored"
            // event (code 10), and a failed first connect raises nothing but still retries.
            var statusCommunicationFailure = new RACSControllerCommStatus { RACSController = controller, CommunicationFailure = true, DateTimeOfStatusChange = DateTime.Now  };

            var egtp = new AsyncClient(IPAddress.Parse(ipAddr), ipPort, _encryptionConfiguration);
            egtp.Connected += egtp_Connected;
            egtp.NotConnected += egtp_NotConnected;
            egtp.Disconnected += egtp_Disconnected;
            // Adds to both lists under the same lock the handlers take, so a handler that fires on
            // connect finds the new entries.
            lock (_onlineEgtpLock)
            {
                RACSControllerCommStatuses.Add(statusCommunicationFailure);
                _onlineEgtpList.Add(egtp);
                egtp.Connect();
            }
        }

        /// <summary>
        /// Handles online traffic: "OnlineEvent=" messages become RACSEvents that are acknowledged
        /// to the terminal, and "pong" replies confirm the heartbeat.
        /// </summary>
        private static void egtp_DataReceived(object sender, EventArgs e)
        {
            if (!_isOnline)
                return;

            RACSEvent eventOccured = null;


            lock (_onlineEgtpLock)
            {
                if (!_isOnline)
                    return;
                
                var dataArgs = (RcppCommDataReceivedEventArgs)e;

                // The non-short-circuit | still yields true when either list is null, so the
                // handler returns.
                if (RACSControllerCommStatuses == null | _onlineEgtpList == null)
                    return;

                // Status is matched by IP only, so the controller's subsystem is taken from the
                // first entry with that IP.
                var statusOfAsyncServer = RACSControllerCommStatuses.FirstOrDefault(c => Equals(IPAddress.Parse(c.RACSController.IPAddress), dataArgs.EndPoint.Address));

                if (statusOfAsyncServer == null)
                    return;


                var receivedData = dataArgs.Encoding.GetString(dataArgs.Data);
                if (receivedData.StartsWith("OnlineEvent="))
                {
                    // Skips the 12-byte "OnlineEvent=" prefix; the rest uses the same
                    // length-prefixed layout as downloaded events.
                    var eventData = new byte[dataArgs.Data.Length - 12];
                    Array.Copy(dataArgs.Data, 12, eventData, 0, eventData.Length);
                    var racsEventString = GetStringFromMessage(eventData);
                    var picture = GetBitmapFromMessage(eventData);
                    var picturedesc = CreatePictureDescriptor(picture);
                    string sqlid, type;
                    var racsevent = CreateRacsEventFromString(racsEventString, out sqlid, out type);
                    eventOccured = new RACSEvent(racsevent.EventDate, statusOfAsyncServer.RACSController.Subsystem,
                                                 racsevent.EventPlace,
                                                 racsevent.ControllerID, racsevent.UserID,
                                                 racsevent.EventCode, racsevent.TACode, picturedesc);
                    var asynSound = (AsyncClient)sender;
                    // The acknowledgement is written back on the client that delivered the event.
                    var messageSqlId = "ACK=" + type + "/" + sqlid;
                    asynSound.Write(messageSqlId);
                }
                else if (receivedData.Equals("pong"))
                {
                    // A pong that arrives after the ping timer was torn down by a failure is
                    // ignored.
                    if (statusOfAsyncServer.PingTimer == null)
                        return;
                    statusOfAsyncServer.WaitingForPing = false;
                    // Re-arming 5 s after the pong schedules the next ping, since the timer
                    // callback sends a ping whenever it finds WaitingForPing false.
                    statusOfAsyncServer.PingTimer.Change(OperationTimeout, Timeout.Infinite);
                }
            }
            // The callback runs after the lock is released, so it does not hold _onlineEgtpLock
            // while it runs.
            if (_isOnline & _onEventOccuringOnTerminal != null && eventOccured != null)
                _onEventOccuringOnTerminal.Invoke(eventOccured);

        }

        /// <summary>
        /// Handles a failed connect: it reports the first transition to failure as event code 9,
        /// then always replaces the client with a new one to the same endpoint and connects again,
        /// which makes a retry loop until monitoring stops.
        /// </summary>
        private static void egtp_NotConnected(object sender, EventArgs e)
        {
            if (!_isOnline)
                return;
            RACSEvent eventOccured = null;
            lock (_onlineEgtpLock)
            {
                if (!_isOnline)
                    return;
                var connArgs = (RcppCommConnectionEventArgs)e;

                if (RACSControllerCommStatuses == null | _onlineEgtpList == null)
                    return;

                var statusOfAsyncServer = RACSControllerCommStatuses.FirstOrDefault(c => Equals(IPAddress.Parse(c.RACSController.IPAddress), connArgs.EndPoint.Address));
                // Only a change from connected to failed raises an event; repeated failed attempts
                // stay silent.
                if (statusOfAsyncServer != null && statusOfAsyncServer.CommunicationFailure == false)
                {
                    statusOfAsyncServer.CommunicationFailure = true;
                    statusOfAsyncServer.DateTimeOfStatusChange = DateTime.Now;
                    if (statusOfAsyncServer.PingTimer != null)
                        statusOfAsyncServer.PingTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    statusOfAsyncServer.WaitingForPing = false;
                    eventOccured = new RACSEvent(DateTime.Now, statusOfAsyncServer.RACSController.Subsystem, RACSEventSource.SYSTEM, statusOfAsyncServer.RACSController.Configuration.ReaderId, 0, 9, 0, null); // event code 9 = communication failure
                }
                var egtpClient = _onlineEgtpList.FirstOrDefault(egtp => egtp.IpAddress.Equals(connArgs.EndPoint.Address));

                if (egtpClient != null)
                {
                    egtpClient.Dispose();
                    egtpClient.Disconnect();
                    // The new client takes the old one's slot in the list, so later lookups by IP
                    // find it; it gets no DataReceived handler until egtp_Connected adds one.
                    _onlineEgtpList[_onlineEgtpList.IndexOf(egtpClient)] = egtpClient = new AsyncClient(connArgs.EndPoint.Address, connArgs.EndPoint.Port, _encryptionConfiguration);
                    egtpClient.Connected += egtp_Connected;
                    egtpClient.NotConnected += egtp_NotConnected;
                    egtpClient.Disconnected += egtp_Disconnected;
                    egtpClient.Connect();
                }
            }
            if (_isOnline & _onEventOccuringOnTerminal != null && eventOccured != null)
                _onEventOccuringOnTerminal.Invoke(eventOccured);

        }

        /// <summary>
        /// Handles a dropped connection like a failed connect, but also disposes the ping timer,
        /// since a new one is created on the next successful connect.
        /// </summary>
        private static void egtp_Disconnected(object sender, EventArgs e)
        {
            if (!_isOnline)
                return;
            RACSEvent eventOccured = null;
            lock (_onlineEgtpLock)
            {
                if (!_isOnline)
                    return;
                var connArgs = (RcppCommConnectionEventArgs)e;

                if (RACSControllerCommStatuses == null | _onlineEgtpList == null)
                    return;

                var statusOfAsyncServer = RACSControllerCommStatuses.FirstOrDefault(c => Equals(IPAddress.Parse(c.RACSController.IPAddress), connArgs.EndPoint.Address));
                if (statusOfAsyncServer != null && statusOfAsyncServer.CommunicationFailure == false)
                {
                    statusOfAsyncServer.CommunicationFailure = true;
                    statusOfAsyncServer.DateTimeOfStatusChange = DateTime.Now;
                    eventOccured = new RACSEvent(DateTime.Now, statusOfAsyncServer.RACSController.Subsystem, RACSEventSource.SYSTEM, statusOfAsyncServer.RACSController.Configuration.ReaderId, 0, 9, 0, null); // event code 9 = communication failure;

                    statusOfAsyncServer.WaitingForPing = false;
                    statusOfAsyncServer.PingTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    statusOfAsyncServer.PingTimer.Dispose();
                    statusOfAsyncServer.PingTimer = null;
                }

                // The replacement client takes the old slot and reconnects immediately, so
                // monitoring resumes when the controller is reachable again.
                var egtpClient = _onlineEgtpList.FirstOrDefault(egtp => egtp.IpAddress.Equals(connArgs.EndPoint.Address));
                egtpClient.Dispose();
                egtpClient.Disconnect();
                _onlineEgtpList[_onlineEgtpList.IndexOf(egtpClient)] = egtpClient = new AsyncClient(connArgs.EndPoint.Address, connArgs.EndPoint.Port, _encryptionConfiguration);
                egtpClient.Connected += egtp_Connected;
                egtpClient.NotConnected += egtp_NotConnected;
                egtpClient.Disconnected += egtp_Disconnected;
                egtpClient.Connect();
            }
            if (_isOnline & _onEventOccuringOnTerminal != null && eventOccured != null)
                _onEventOccuringOnTerminal.Invoke(eventOccured);

        }

        /// <summary>
        /// On connect, it marks the controller online (event code 10), subscribes to data, asks the
        /// terminal to start streaming, and starts a 5 s ping heartbeat.
        /// </summary>
        private static void egtp_Connected(object sender, EventArgs e)
        {
            if (!_isOnline)
                return;
            RACSEvent eventOccured = null;
            lock (_onlineEgtpLock)
            {
                if (!_isOnline)
                    return;
                var connArgs = (RcppCommConnectionEventArgs)e;

                if (RACSControllerCommStatuses == null | _onlineEgtpList == null)
                    return;

                var statusOfAsyncServer = RACSControllerCommStatuses.FirstOrDefault(c => Equals(IPAddress.Parse(c.RACSController.IPAddress), connArgs.EndPoint.Address));
                if (statusOfAsyncServer != null)
                {
                    statusOfAsyncServer.CommunicationFailure = false;
                    statusOfAsyncServer.DateTimeOfStatusChange = DateTime.Now;
                    eventOccured = new RACSEvent(DateTime.Now, statusOfAsyncServer.RACSController.Subsystem, RACSEventSource.SYSTEM, statusOfAsyncServer.RACSController.Configuration.ReaderId, 0, 10, 0, null); // event code 10 = communication failure removed

                    var egtpClient = _onlineEgtpList.FirstOrDefault(egtpOnList => egtpOnList.IpAddress.Equals(connArgs.EndPoint.Address));
                    // Subscribes on the list entry for this IP, which is the client whose connect
                    // raised this event.
                    egtpClient.DataReceived += egtp_DataReceived;
                    egtpClient.Write("StartOnlineMonitoring"); //start a monitoring session

                    statusOfAsyncServer.WaitingForPing = false;
                    // Heartbeat: each tick sends "ping" and sets WaitingForPing. A pong clears it
                    // and re-arms the timer, so the next tick pings again. If no pong comes within
                    // 5 s, the tick finds WaitingForPing still set, reports failure (code 9), and
                    // rebuilds the connection.
                    statusOfAsyncServer.PingTimer = new Timer(delegate(object ignore)
                    {
                        if (!_isOnline)
                            return;
                        RACSEvent onlineToOfflineEvent = null;
                        lock (_onlineEgtpLock)
                        {
                            if (!_isOnline)
                                return;
                            // Still true means the ping sent 5 s earlier got no pong.
                            if (statusOfAsyncServer.WaitingForPing)
                            {
                                statusOfAsyncServer.CommunicationFailure = true;
                                statusOfAsyncServer.DateTimeOfStatusChange = DateTime.Now;
                                onlineToOfflineEvent = new RACSEvent(DateTime.Now, statusOfAsyncServer.RACSController.Subsystem, RACSEventSource.SYSTEM, statusOfAsyncServer.RACSController.Configuration.ReaderId, 0, 9, 0, null); // event code 9 = communication failure

                                statusOfAsyncServer.WaitingForPing = false;
                                statusOfAsyncServer.PingTimer.Change(Timeout.Infinite, Timeout.Infinite);
                                statusOfAsyncServer.PingTimer.Dispose();
                                statusOfAsyncServer.PingTimer = null;

                                // Reconnect works as in egtp_Disconnected; the timer was already
                                // disposed above, so egtp_Connected creates a new one.
                                var egtpClientIn = _onlineEgtpList.FirstOrDefault(egtp => egtp.IpAddress.Equals(connArgs.EndPoint.Address));
                                egtpClientIn.Dispose();
                                egtpClientIn.Disconnect();
                                _onlineEgtpList[_onlineEgtpList.IndexOf(egtpClientIn)] = egtpClientIn = new AsyncClient(connArgs.EndPoint.Address, connArgs.EndPoint.Port, _encryptionConfiguration);
                                egtpClientIn.Connected += egtp_Connected;
                                egtpClientIn.NotConnected += egtp_NotConnected;
                                egtpClientIn.Disconnected += egtp_Disconnected;
                                egtpClientIn.Connect();
                            }
                            else
                            {
                                var egtpClient1 = _onlineEgtpList.FirstOrDefault(egtpOnList => egtpOnList.IpAddress.Equals(connArgs.EndPoint.Address));
                                if (egtpClient1 != null)
                                {
                                    statusOfAsyncServer.WaitingForPing = true;
                                    egtpClient1.Write("ping");
                                    // PingTimer can be null here if a disconnect disposed it while
                                    // this tick waited for the lock.
                                    if (statusOfAsyncServer.PingTimer != null)
                                        statusOfAsyncServer.PingTimer.Change(OperationTimeout, Timeout.Infinite);
                                }
                            }
                        }
                        if (_isOnline & _onEventOccuringOnTerminal != null && onlineToOfflineEvent != null)
                            _onEventOccuringOnTerminal.Invoke(onlineToOfflineEvent);

                    }, connArgs.EndPoint, OperationTimeout, Timeout.Infinite);
                }
            }
            if (_isOnline & _onEventOccuringOnTerminal != null && eventOccured != null)
                _onEventOccuringOnTerminal.Invoke(eventOccured);

        }

        /// <summary>
        /// Stops monitoring one controller: it tells a connected terminal to stop streaming,
        /// cancels its heartbeat, and removes both list entries, so later handler calls for that IP
        /// find no status and return.
        /// </summary>
        public static void StopOnlineMonitoring(int addr, int subsyst, string ipAddr, int ipPort)
        {
            var egtp = _onlineEgtpList.FirstOrDefault(egtpOnList => egtpOnList.IpAddress.Equals(IPAddress.Parse(ipAddr)));
            if (egtp == null)
                return;
            // Unlike the handlers, this compares the stored IP string with ipAddr exactly, so both
            // must use the same text form.
            var statusOfAsyncServer = RACSControllerCommStatuses.FirstOrDefault(c => Equals(c.RACSController.IPAddress, ipAddr));
            if (statusOfAsyncServer == null)
                return;
            egtp.Dispose();

            lock (_onlineEgtpLock)
            {
                // "StopOnlineMonitoring" is sent only while the status is online; a failed
                // controller is just removed.
                if (statusOfAsyncServer.CommunicationFailure == false)
                {
                    egtp.Write("StopOnlineMonitoring");
                    egtp.Disconnect();
                }

                if (statusOfAsyncServer.PingTimer != null)
                {
                    statusOfAsyncServer.PingTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    statusOfAsyncServer.PingTimer.Dispose();
                    statusOfAsyncServer.PingTimer = null;
                }
                statusOfAsyncServer.WaitingForPing = false;
                RACSControllerCommStatuses.Remove(statusOfAsyncServer);
                _onlineEgtpList.Remove(egtp);
            }



        }

        //summary:- Riceve una stringa dal driver, e crea un evento
        public static RACSEvent CreateRacsEventFromString(String racsEventString, out string sqlid, out string type)
        {
            sqlid = racsEventString.Split(';')[1];
            type = racsEventString.Split(';')[0];
            racsEventString = racsEventString.Replace(sqlid + ";", "");
            racsEventString = racsEventString.Replace(type + ";", "");
            sqlid = sqlid.Replace("ID=", "");
            type = type.Replace("TYPE=", "");
            var racsevent = new RACSEvent(racsEventString);
            return racsevent;
        }

        /// <summary>
        /// Returns null for an empty bitmap; otherwise it pairs the bytes with a new unique
        /// temp-file path, and what PictureDescriptor does with that path is up to that class.
        /// </summary>
        public static PictureDescriptor CreatePictureDescriptor(Byte[] bitmap)
        {

            PictureDescriptor pictureDescriptor = null;
            if (bitmap.Length > 0)
            {
                string filepath = Path.Combine(Path.GetTempPath(), string.Concat(Guid.NewGuid(), ".tmp"));
                pictureDescriptor = new PictureDescriptor(filepath, bitmap);
            }
            return pictureDescriptor;
        }
        /// <summary>
        /// Payload layout: the first byte is the text length n, then n text bytes, then the picture
        /// bytes. For example, [3,'A','B','C',p1,p2] gives [p1,p2]. If the length byte says more
        /// than the bytes that remain, the result is empty.
        /// </summary>
        public static byte[] GetBitmapFromMessage(byte[] data)
        {
            if (data == null || data.Length == 0)
                return new byte[0];
            byte sLen = data[0];
            if (data.Length - 1 < sLen)
                return new byte[0];
            var bitmap = new byte[data.Length - 1 - sLen];
            Array.Copy(data, 1 + sLen, bitmap, 0, bitmap.Length);
            return bitmap;
        }
        /// <summary>
        /// Reads the same length-prefixed text as GetBitmapFromMessage, clamped to the available
        /// bytes. For example, [5,'A','B'] gives "AB". Bytes are decoded as ASCII.
        /// </summary>
        public static string GetStringFromMessage(byte[] data)
        {
            if (data == null || data.Length == 0)
                return string.Empty;
            int sLen = Math.Min((int)data[0], data.Length - 1);
            var temp = new byte[sLen];
            Array.Copy(data, 1, temp, 0, sLen);
            string str = Encoding.ASCII.GetString(temp);
            return str;
        }

        /// <summary>
        /// Always returns true without any network check.
        /// </summary>
        public static bool PingTest()
        {
            return true;
        }


        public static void SetTestMode(bool testMode)
        {
        }

        /// <summary>
        /// Always false; SetTestMode has no effect on it.
        /// </summary>
        public static bool TestMode
        {
            get
            {
                return false;
            }
        }

        public static void SetRacsDebug(bool debug)
        {
        }

        /// <summary>
        /// Turning online on creates new, empty monitoring and status lists, replacing any earlier
        /// ones. Turning it off makes every handler return early and clears the callback under the
        /// handlers' lock, which throws if OpenSession never ran.
        /// </summary>
        public static void SetOnlineMode(bool onlineMode, string commPassw, int ipPort)
        {
            if (onlineMode)
            {
                _onlineEgtpList = new List<AsyncClient>();
                RACSControllerCommStatuses = new List<RACSControllerCommStatus>();
                _isOnline = true;
            }
            else
            {
                _isOnline = false;
                lock (_onlineEgtpLock)
                {
                    _onEventOccuringOnTerminal = null;
                }
            }

        }

        /// <summary>
        /// Returns 0 and creates no events.
        /// </summary>
        public static int FillUpTestEventsList(int address, int subsystemId, int hmany, AttTerminalElapsedTime progressCallback, bool now)
        {
            return 0;
        }
    }
}
