/*
 * Manages a group of controllers reached either through the native PR602LCDProxy channel (serial
 * or IP) or, when the channel type is LAN, through EGTPProxy. A caller first creates and opens a
 * channel, then finds or adds controllers into an address-keyed list, and selects one by address
 * as active. After that it can build and send that controller's configuration, update single
 * users, read cards, or download events into a temporary file. Long native calls run on a
 * delegate's BeginInvoke worker while the calling thread polls IsCompleted and raises start,
 * progress and finish events, so these public methods block and most of their events fire on the
 * caller's thread. The active address, the active controller object, the configuration record and
 * the config-created flag are shared state that many operations read and overwrite.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using RACSControllersSDK;

namespace RACSControllersSDK
{
    /// <summary>
    /// A designer-friendly Component whose constructor taking an IContainer also creates the
    /// controller list; the parameterless constructor leaves the list null until
    /// FindControllerOnList or FindAllControllers creates it.
    /// </summary>
    public class RACS4Subsystem : Component
    {
        /// <summary>
        /// Controllers are identified by Address, and lookups return the first match; AddController
        /// and DeleteController call List.Sort after each change, so ordering comes from
        /// RACSController's own comparison.
        /// </summary>
        private List<RACSController> _controllers;
        /// <summary>
        /// Every event here is raised through a private Fire helper below that checks for null
        /// first, so raising an event with no subscribers does nothing.
        /// </summary>
        public event FindControllerProgressEvent OnControllerFindingProgress;
        public event ControllerFoundEvent OnControllerFound;
        public event SearchingControllersCancelled OnCancelSearch;
        public event ConfigurationSendProgressEvent OnConfigsendProgress;
        public event PR602OperationStarted OnConfigurationCreationBegan;
        /// <summary>
        /// The AttTerminalElapsedTime events carry elapsed time, percent and a current/total step
        /// pair; configuration creation and sending always pass -1 for percent and both step
        /// values.
        /// </summary>
        public event AttTerminalElapsedTime OnConfigurationCreationInProgress;
        public event PR602OperationFinished OnConfigurationcreationFinished;
        public event PR602OperationStarted OnConfigurationSendingBegan;
        public event AttTerminalElapsedTime OnConfigurationSendInProgress;
        public event PR602OperationFinished OnConfigurationSendingFinished;
        public event PR602OperationStarted OnDownloadEventsStarted;
        public event AttTerminalElapsedTime OnDownloadEventsInProgress;
        public event PR602OperationFinished OnDownloadEventsFinished;
        public event PR602OpenChannelError OnOpenChannelError;
        public event EventOccuredOnTerminal OnEventOccuringOnTerminal;

        //Subsystem specific fields
        private int _activeController = -1;
        /// <summary>
        /// Starts above 100, so FireOnSendConfigProgress would drop it; sending resets it to 0, and
        /// UpdateConfigurationSendingProgress overwrites it with each reported value.
        /// </summary>
        private int _configSendProgress = 150;
        /// <summary>
        /// Checked once per probed address in the serial search, immediately after the progress
        /// event, so a handler that sets CancelSearch stops the search at that same address.
        /// </summary>
        private bool _cancelSearch;
        /// <summary>
        /// Written directly by PrepareConfigRecord and Prev1GetConfigurationFromActiveController;
        /// writing it through the ConfigCreated property instead also tears down and rebuilds the
        /// native channel.
        /// </summary>
        private bool _configCreated;
        
        /// <summary>
        /// Holds the progress delegate handed to native code, and
        /// SendConfigurationToActiveController keeps it alive with a GCHandle during the send;
        /// because the field is static, all instances share it.
        /// </summary>
        private static fProgressClb configurationSendingProgressHandler = null;
        /// <summary>
        /// The controller object for the address in _activeController (the two fields differ only
        /// in case); it is refreshed by lookup in many methods and is null when no listed
        /// controller has that address.
        /// </summary>
        private RACSController _ActiveController = null;
        /// <summary>
        /// The configuration record used by LAN sending, by UpdateConfigRecord and by the Add
        /// methods for users, labels and keys; those Add methods write to it without first checking
        /// for null.
        /// </summary>
        private RacsConfigRecord _configRecord = null;

        //Execution control - for worker thread
        private IAsyncResult _busyReslt;
        private DateTime _startCreation;
        /// <summary>
        /// Receives the managed thread id reported by each worker delegate through its out
        /// parameter.
        /// </summary>
        private int _threadId;
        private CreateConfigAsync _createConfigCaller;
        private SendConfigAsync _sendConfigCaller;
        private UpdateConfigAsync _updateConfigCaller;
        /// <summary>
        /// Stamped on parsed events and passed to EGTPProxy calls; it stays 0 unless SubsystemID is
        /// set.
        /// </summary>
        private int _subsystemId = 0;

        private IContainer components;
        /// <summary>
        /// Created by InitializeComponent inside components, so Dispose releases it; the
        /// CommunicationChannel setter can replace it.
        /// </summary>
        private RACSChannel _channel;

        /// <summary>
        /// Leaves _controllers null, so any use of the list before a lookup creates it would fail.
        /// </summary>
        public RACS4Subsystem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registers with the container first, so the container disposes this component along with
        /// its other members.
        /// </summary>
        public RACS4Subsystem(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            _controllers = new List<RACSController>();
        }

        /// <summary>
        /// For each event, copies the invocation list with GetInvocationList and removes its
        /// members one at a time, which leaves every event null; the `as` cast to the event's own
        /// delegate type lets each removal match the subscribed delegate.
        /// </summary>
        public void UnsubscribeAllEventHandlers()
        {
            Delegate[] handlers = null;
            if (OnControllerFindingProgress != null)
            {
                handlers = OnControllerFindingProgress.GetInvocationList();
                foreach (Delegate d in handlers)
                    OnControllerFindingProgress -= d as FindControllerProgressEvent;
            }
            if (OnControllerFound != null)
            {
                handlers = OnControllerFound.GetInvocationList();
                foreach (Delegate d in handlers)
                    OnControllerFound -= d as ControllerFoundEvent;
            }
            if (OnCancelSearch != null)
            {
                handlers = OnCancelSearch.GetInvocationList();
                foreach (Delegate d in handlers)
                    OnCancelSearch -= d as SearchingControllersCancelled;
            }
            if (OnConfigsendProgress != null)
            {
                handlers = OnConfigsendProgress.GetInvocationList();
                foreach (Delegate d in handlers)
                    OnConfigsendProgress -= d as ConfigurationSendProgressEvent;
            }
            if (OnConfigurationCreationBegan != null)
            {
                handlers = OnConfigurationCreationBegan.GetInvocationList();
                foreach (Delegate d in handlers)
                    OnConfigurationCreationBegan -= d as PR602OperationStarted;
            }
            if (OnConfigurationCreationInProgress != null)
            {
                handlers = OnConfigurationCreationInProgress.GetInvocationList();
                foreach (Delegate d in handlers)
                    OnConfigurationCreationInProgress -= d as AttTerminalElapsedTime;
            }
            if (OnConfigurationcreationFinished != null)
            {
                handlers = OnConfigurationcreationFinished.GetInvocationList();
                foreach (Delegate d in handlers)
                    OnConfigurationcreationFinished -= d as PR602OperationFinished;
            }
            if (OnConfigurationSendingBegan != null)
            {
                handlers = OnConfigurationSendingBegan.GetInvocationList();
                foreach (Delegate d in handlers)
                    OnConfigurationSendingBegan -= d as PR602OperationStarted;
            }
            if (OnConfigurationSendInProgress != null)
            {
                handlers = OnConfigurationSendInProgress.GetInvocationList();
                foreach (Delegate d in handlers)
                    OnConfigurationSendInProgress -= d as AttTerminalElapsedTime;
            }
            if (OnConfigurationSendingFinished != null)
            {
                handlers = OnConfigurationSendingFinished.GetInvocationList();
                foreach (Delegate d in handlers)
                    OnConfigurationSendingFinished -= d as PR602OperationFinished;
            }
            if (OnDownloadEventsStarted != null)
            {
                handlers = OnDownloadEventsStarted.GetInvocationList();
                foreach (Delegate d in handlers)
                    OnDownloadEventsStarted -= d as PR602OperationStarted;
            }
            if (OnDownloadEventsInProgress != null)
            {
                handlers = OnDownloadEventsInProgress.GetInvocationList();
                foreach (Delegate d in handlers)
                    OnDownloadEventsInProgress -= d as AttTerminalElapsedTime;
            }
            if (OnDownloadEventsFinished != null)
            {
                handlers = OnDownloadEventsFinished.GetInvocationList();
                foreach (Delegate d in handlers)
                    OnDownloadEventsFinished -= d as PR602OperationFinished;
            }
            if (OnOpenChannelError != null)
            {
                handlers = OnOpenChannelError.GetInvocationList();
                foreach (Delegate d in handlers)
                    OnOpenChannelError -= d as PR602OpenChannelError;
            }
            if (OnEventOccuringOnTerminal != null)
            {
                handlers = OnEventOccuringOnTerminal.GetInvocationList();
                foreach (Delegate d in handlers)
                    OnEventOccuringOnTerminal -= d as EventOccuredOnTerminal;
            }
        }

        public int SubsystemID
        {
            get { return _subsystemId; }
            set { _subsystemId = value; }
        }

        /// <summary>
        /// This function perform a creation of the configuration record on the PR602 and return the status of the operation
        /// It should run in own thread because it takes a several seconds to perform
        /// </summary>
        /// <param name="str">Configuration string</param>
        /// <param name="threadID">Return the id of the thread in which the operation was executed</param>
        /// <returns>Communication status</returns>
        private int CreateConfig(StringBuilder str, out int threadID)
        {
            SetRTC(DateTime.Now);
            int result = PR602LCDProxy.pr602CreateConfig(str);
            threadID = Thread.CurrentThread.ManagedThreadId;
            return result;
        }

        /// <summary>
        /// Works like CreateConfig but updates the existing native definition instead of creating
        /// one; Prev1GetConfigurationFromActiveController runs it on a worker thread.
        /// </summary>
        private int UpdateConfig(StringBuilder str, out int threadID)
        {
            SetRTC(DateTime.Now);
            int result = PR602LCDProxy.pr602UpdateConfigDefinition(str);
            threadID = Thread.CurrentThread.ManagedThreadId;
            return result;
        }

        private void FireOnOpenChannelError(DateTime dt)
        {
            if (OnOpenChannelError != null)
                OnOpenChannelError(dt);
        }

        /// <summary>
        /// On LAN it sends the text of _configRecord to the active controller's IP and port, which
        /// needs both _configRecord and _ActiveController to be set; the controller argument is
        /// used only on the serial path. On the serial path the native side sends whatever
        /// configuration was built earlier by pr602CreateConfig or pr602UpdateConfigDefinition. The
        /// progress callback is passed through on both paths.
        /// </summary>
        private int SendConfig(int controller, fProgressClb sendProgressCallback, out int threadID)
        {
            SetRTC(DateTime.Now);
            int result = 0;
            if (_channel.ChannelType == RACSChannelType.LAN)
            {
                result = EGTPProxy.RTATUpdateConfigDefinition(new StringBuilder(_configRecord.ConfString()), _ActiveController.IPAddress, _ActiveController.IpPort, _ActiveController.Address, sendProgressCallback);
            }
            else
            {
                // Exceptions from the native serial send are caught, and -1 is then returned.
                try
                {
                    result = PR602LCDProxy.pr602SendConfig(controller, sendProgressCallback);
                }
                catch (Exception)
                {
                    result = -1;
                }
            }
            threadID = Thread.CurrentThread.ManagedThreadId;
            return result;
        }

        /// <summary>
        /// Builds "User&lt;uid&gt;=&lt;card in hex, left-padded with zeros to 10 digits&gt;"; for
        /// example uid 7 with card 255 gives "User7=00000000FF". PadLeft does not truncate, so
        /// cards above 0xFFFFFFFFFF produce more than 10 digits.
        /// </summary>
        private int DoQuickUserUpdate(int controller, int uid, long card, out int threadID)
        {
            string tmpConfig = string.Empty;
            SetRTC(DateTime.Now);
            tmpConfig = string.Format("User{0}={1}", uid, card.ToString("X").PadLeft(10, '0'));
            int result = PR602LCDProxy.pr602UpdateUser(controller, new StringBuilder(tmpConfig));
            threadID = Thread.CurrentThread.ManagedThreadId;
            return result;
        }

        /// <summary>
        /// This function is asynchronous function for obtaining events from the controller
        /// Beware - this function may be time consuming - it should run in own (worker) thread
        /// </summary>
        /// <param name="controller">Destination controller</param>
        /// <param name="filename">Name of the file where the events shoud be stored</param>
        /// <param name="numOfDownloadedEvts">Out - number of downloaded events</param>
        /// <param name="threadID">Execution thread ID - Out</param>
        /// <returns>Communication status</returns>
        private int DownloadEvents(int controller, StringBuilder filename, out int numOfDownloadedEvts, out int threadID)
        {
            int result = PR602LCDProxy.pr602ReceiveRCPEvents(controller, filename, out numOfDownloadedEvts);
            threadID = Thread.CurrentThread.ManagedThreadId;
            return result;
        }


        /// <summary>
        /// Returns the events fetched by EGTPProxy from the terminal at the given IP and port,
        /// along with the worker thread id.
        /// </summary>
        private List<RACSEvent> DownloadEventsFromIp(int ctrlId, int subsystId, string ip, int port, AttTerminalElapsedTime progressCallback, out int threadId)
        {
            List<RACSEvent> result = EGTPProxy.RTATGetEventsFromTerminal(ctrlId, subsystId, ip, port, progressCallback);
            threadId = Thread.CurrentThread.ManagedThreadId;
            return result;
        }

        /// <summary>
        /// Calls EGTPProxy.FillUpTestEventsList with the active controller's address and the
        /// _subsystemId field, so _ActiveController must be set.
        /// </summary>
        private int FillUpTestEvents(int ctrlId, int subsystId, int hmany, AttTerminalElapsedTime progressCallback, bool now,out int threadId)
        {
            int result = EGTPProxy.FillUpTestEventsList(_ActiveController.Address, _subsystemId, hmany, progressCallback, now);
            threadId = Thread.CurrentThread.ManagedThreadId;
            return result;
        }

        /// <summary>
        /// Ask the connected RUD2 for card number. 
        /// </summary>
        /// <param name="type">0 - COM port; 1 - USB-HID</param>
        /// <param name="RUDSerial">RUD FTDI Serial</param>
        /// <param name="tout">Time out in [s]</param>
        /// <param name="sleepTime">Interval for waiting cycles in [ms]</param>
        /// <param name="threadId">Current execution thread</param>
        private string ReadCardFromRud2(int type, StringBuilder RUDSerial, int tout, int sleepTime, out int threadId)
        {
            // "FFFFFFFFFF" is the no-card value; for type 0 it is returned unchanged when the
            // timeout expires without a read.
            StringBuilder card = new StringBuilder("FFFFFFFFFF");
            if (type == 0)
            {
                for (int i = 0; i < 3; i++)
                {
                    Rud2Proxy.rudSetRUD2LED(RUDSerial, false);
                    Thread.Sleep(sleepTime);
                    Rud2Proxy.rudSetRUD2LED(RUDSerial, true);
                    Thread.Sleep(sleepTime);
                }
                Thread.Sleep(sleepTime);

                DateTime startTime = DateTime.Now;
                TimeSpan tmr = DateTime.Now - startTime;
                // The elapsed time is recomputed after each poll, so one extra sleep of up to
                // sleepTime can run past tout.
                while (card.ToString() == "FFFFFFFFFF" && tmr.TotalSeconds < tout)
                {
                    Thread.Sleep(sleepTime);
                    Rud2Proxy.rudReadRUD2Proxy(RUDSerial, 1, card);
                    // An empty answer from the native read is turned back into the no-card value
                    // so the loop keeps waiting.
                    if (card.ToString() == "")
                        card = new StringBuilder("FFFFFFFFFF");
                    tmr = DateTime.Now - startTime;
                }
                threadId = Thread.CurrentThread.ManagedThreadId;
                return card.ToString();
            }
            else if (type == 1)
            {
                card = new StringBuilder("FFFFFFFFFF");
                RUD2Reader rud2usb = new RUD2Reader();
                string answer = string.Empty;
                // When the HID connect fails, answer stays empty, so this path returns "" instead
                // of the no-card value.
                if (rud2usb.connect(RUDSerial.ToString()))
                {
                    Thread.Sleep(sleepTime);
                    answer = rud2usb.readProxy();
                    rud2usb.disconnect();
                }
                threadId = Thread.CurrentThread.ManagedThreadId;
                return answer;
            }
            threadId = Thread.CurrentThread.ManagedThreadId;
            return card.ToString();
        }

        /// <summary>
        /// The native send calls this callback with a progress value. On LAN that value is used
        /// directly; on serial the value is ignored and pr602GetProgress is read instead. Because
        /// the native code calls it, OnConfigsendProgress may fire on a thread other than the
        /// caller's.
        /// </summary>
        private void UpdateConfigurationSendingProgress(int progress)
        {
            int prgr = 0;
            if (_channel.ChannelType == RACSChannelType.LAN)
            {
                prgr = progress;
            }
            else
            {
                prgr = PR602LCDProxy.pr602GetProgress();
            }
            _configSendProgress = prgr;
            FireOnSendConfigProgress(prgr);
        }

        private void FireOnControllerFindingEvent(int searchProgress)
        {
            if (OnControllerFindingProgress != null)
                OnControllerFindingProgress(searchProgress);
        }

        private void FireOnControllerFound(int controllerAddress, string controllerName)
        {
            if (OnControllerFound != null)
                OnControllerFound(controllerAddress, controllerName);
        }

        private void FireOnCancelSearch()
        {
            if (OnCancelSearch != null)
                OnCancelSearch();
        }

        /// <summary>
        /// Values above 100 are dropped, so an out-of-range reading such as the initial 150 never
        /// reaches subscribers.
        /// </summary>
        private void FireOnSendConfigProgress(int progress)
        {
            if (OnConfigsendProgress != null)
                if (progress <= 100)
                    OnConfigsendProgress(progress);
        }

        private void FireOnConfigurationCreationBegan(DateTime dateTime, int activeCtr)
        {
            if (OnConfigurationCreationBegan != null)
                OnConfigurationCreationBegan(dateTime, activeCtr);
        }

        /// <summary>
        /// Creation reports only elapsed time: the percent comes in as -1 from the callers, and the
        /// step pair is fixed at -1.
        /// </summary>
        private void FireOnConfigurationCreationInProgress(TimeSpan ts, int percent)
        {
            if (OnConfigurationCreationInProgress != null)
                OnConfigurationCreationInProgress(ts, percent, -1, -1);
        }

        private void FireOnConfigurationCreationFinished(DateTime t, int reslt, int reslt1, int expected)
        {
            if (OnConfigurationcreationFinished != null)
                OnConfigurationcreationFinished(t, reslt, reslt1, expected);
        }

        /// <summary>
        /// The active controller's address is included so subscribers can tell which controller the
        /// send is for.
        /// </summary>
        private void FireOnConfigurationSendingBegan(DateTime t)
        {
            if (OnConfigurationSendingBegan != null)
                OnConfigurationSendingBegan(t, _activeController);
        }

        private void FireOnConfigurationSendingInProgress(TimeSpan ts, int percent)
        {
            if (OnConfigurationSendInProgress != null)
                OnConfigurationSendInProgress(ts, percent, -1, -1);
        }

        private void FireOnConfigurationSendingFinished(DateTime t, int reslt, int reslt1, int expected)
        {
            if (OnConfigurationSendingFinished != null)
                OnConfigurationSendingFinished(t, reslt, reslt1, expected);
        }

        private void FireOnDownloadEventsStarted(DateTime t)
        {
            if (OnDownloadEventsStarted != null)
                OnDownloadEventsStarted(t, _activeController);
        }

        /// <summary>
        /// This is the one progress helper that forwards real step counts; EGTPProxy callbacks can
        /// pass curstep and hmanysteps, while the serial download passes -1 for both.
        /// </summary>
        private void FireOnDownloadEventsInProgress(TimeSpan ts, int percent, int curstep,int hmanysteps)
        {
            if (OnDownloadEventsInProgress != null)
                OnDownloadEventsInProgress(ts, percent, curstep,hmanysteps);
        }

        private void FireOnDownloadEventsFinished(DateTime t, int reslt, int hmany, int expected)
        {
            if (OnDownloadEventsFinished != null)
                OnDownloadEventsFinished(t, reslt, hmany, expected);
        }

        private void FireOnEventOccurredOnTerminal(RACSEvent evt)
        {
            if (OnEventOccuringOnTerminal != null)
                OnEventOccuringOnTerminal(evt);
        }

        /// <summary>
        /// Create communication channel - dialog methods are allowed afterwards - port is top be opened by Open methods
        /// </summary>
        /// <param name="comPortNr">Physical port number on the PC</param>
        public int CreateChannel(int comPortNr)
        {
            int status = PR602LCDProxy.pr602CreateChannel(1, comPortNr, new StringBuilder(""), 0);
            if (status == 0)
            {
                _channel.ChannelType = RACSChannelType.UT2USB;
                _channel.ComPort = comPortNr;
                _channel.IPAddr = string.Empty;
                _channel.IPPort = 0;
                _channel.Status = RACSChannelStatus.RACS4_ChannelCreated;
                return 0;
            }
            if (status == 6)
            {
                try
                {
                    PR602LCDProxy.pr602DestroyChannel();
                    status = PR602LCDProxy.pr602CreateChannel(1, comPortNr, new StringBuilder(""), 0);
                    if (status == 0)
                    {
                        _channel.ChannelType = RACSChannelType.UT2USB;
                        _channel.ComPort = comPortNr;
                        _channel.IPAddr = string.Empty;
                        _channel.IPPort = 0;
                        _channel.Status = RACSChannelStatus.RACS4_ChannelCreated;
                        return 0;
                    }
                    throw new RACS4CommunicationChannelCreationError();
                }
                catch
                {
                    throw new RACS4CommunicationChannelCreationError();
                }
            }
            throw new RACS4CommunicationChannelCreationError();
        }

        /// <summary>
        /// Create IP based communication channel - dialog methods are allowed afterwards - port is top be opened by Open methods
        /// The channel supports password negotiation 
        /// </summary>
        /// <param name="ipAddress">Address in form of xxx.xxx.xxx.xxx</param>
        /// <param name="ipPortNr">Physical port number on the target adapter/device</param>
        public int CreateChannel(string ipAddress, int ipPortNr)
        {
            // The native string gets a trimmed address while the channel stores ipAddress as
            // given; the fixed protocol fields are passed through to the native call exactly as
            // written.
            string parameters = string.Format("{0}:{1}:dbps:negotiate:ut4dr1_1", ipAddress.Trim(), ipPortNr);
            // Native channel kind 2 with a numeric argument of 200, while the password overload
            // below uses 100.
            int status = PR602LCDProxy.pr602CreateChannel(2, 0, new StringBuilder(parameters), 200);
            if (status == 0)
            {
                _channel.ChannelType = RACSChannelType.UT4DR;
                _channel.IPAddr = ipAddress;
                _channel.IPPort = ipPortNr;
                _channel.Status = RACSChannelStatus.RACS4_ChannelCreated;
                return 0;
            }
            throw new RACS4CommunicationChannelCreationError();
        }

        /// <summary>
        /// Create IP based communication channel - dialog methods are allowed afterwards - port is top be opened by Open methods
        /// </summary>
        /// <param name="ipAddress">Address in form of xxx.xxx.xxx.xxx</param>
        /// <param name="ipPortNr">Physical port number on the target adapter/device</param>
        public int CreateChannel(string ipAddress, int ipPortNr, bool udpcom)
        {
            string parameters = string.Format("{0}:{1}:dbps", ipAddress.Trim(), ipPortNr);
            // Native channel kind 10, recorded as a RACS4_UT4UDP channel; the udpcom flag serves
            // only to select this overload, and its value is not read.
            int status = PR602LCDProxy.pr602CreateChannel(10, 0, new StringBuilder(parameters), 0);
            if (status == 0)
            {
                _channel.ChannelType = RACSChannelType.RACS4_UT4UDP;
                _channel.IPAddr = ipAddress;
                _channel.IPPort = ipPortNr;
                _channel.Status = RACSChannelStatus.RACS4_ChannelCreated;
                return 0;
            }
            throw new RACS4CommunicationChannelCreationError();
        }

        /// <summary>
        /// Create IP based communication channel - dialog methods are allowed afterwards - port is top be opened by Open methods
        /// </summary>
        /// <param name="ipAddress">Address in form of xxx.xxx.xxx.xxx</param>
        /// <param name="ipPortNr">Physical port number on the target adapter/device</param>
        public int CreateChannel(string ipAddress, int ipPortNr, string passw, bool negotiation)
        {
            string prot = string.Empty;
            if (!negotiation)
                prot = "no_negotiate";

            string parameters = string.Format("{0}:{1}:{2}:{3}", ipAddress, ipPortNr, passw, prot);
            int status = PR602LCDProxy.pr602CreateChannel(2, 0, new StringBuilder(parameters), 100);
            if (status == 0)
            {
                _channel.ChannelType = RACSChannelType.UT4DR;
                _channel.IPAddr = ipAddress;
                _channel.IPPort = ipPortNr;
                _channel.Status = RACSChannelStatus.RACS4_ChannelCreated;
                return 0;
            }
            throw new RACS4CommunicationChannelCreationError();
        }

        /// <summary>
        /// A failed open does not throw: it only raises OnOpenChannelError with the current time,
        /// so callers must check ChannelStatus or subscribe to that event.
        /// </summary>
        public void OpenChannel()
        {
            _channel.Open();
            if (_channel.Status != RACSChannelStatus.RACS4_ChannelOpened)
                FireOnOpenChannelError(DateTime.Now);
        }

        public void CloseChannel()
        {
            _channel.Close();
        }

        public RACSChannel Channel { get { return _channel; } }

        /// <summary>
        /// Refreshes _ActiveController. When no listed controller has the active address,
        /// _configRecord becomes a new empty record for that address, which is -1 if none was ever
        /// selected.
        /// </summary>
        public void GetConfigurationFromActiveController()
        {
            _ActiveController = FindControllerOnList(_activeController);
            if (_ActiveController != null)
                _configRecord = _ActiveController.Configuration;
            else
                _configRecord = new RacsConfigRecord(_activeController);
         
        }

        /// <summary>
        /// Pushes the active controller's configuration string into the native definition on a
        /// worker thread, raising creation events every 250 ms while it runs; it does nothing when
        /// no controller is active. The flag is set through the field, not the property, so the
        /// channel is not rebuilt.
        /// </summary>
        public void Prev1GetConfigurationFromActiveController()
        {
            _ActiveController = FindControllerOnList(_activeController);
            if (_ActiveController != null)
            {
                string sconf = _ActiveController.Configuration.ConfString();
                _startCreation = DateTime.Now;
                _configCreated = false;
                FireOnConfigurationCreationBegan(_startCreation, _activeController);
                _updateConfigCaller = new UpdateConfigAsync(this.UpdateConfig);
                _busyReslt = _updateConfigCaller.BeginInvoke(new StringBuilder(sconf), out _threadId, null, null);
                while (!_busyReslt.IsCompleted)
                {
                    TimeSpan tmr = DateTime.Now - _startCreation;
                    FireOnConfigurationCreationInProgress(tmr, -1);
                    Thread.Sleep(250);
                }
                _configCreated = true;
                int res = _updateConfigCaller.EndInvoke(out _threadId, _busyReslt);
                FireOnConfigurationCreationFinished(DateTime.Now, res, _activeController, -1);
           }
        }

        /// <summary>
        /// Replaces the active controller's configuration and stamps its ReaderId with the active
        /// address; _configRecord is left unchanged, so later sends that use it still see the
        /// previous record until GetConfigurationFromActiveController runs.
        /// </summary>
        public void SetConfigurationForActiveController(RacsConfigRecord cfg)
        {
            
            _ActiveController = FindControllerOnList(_activeController);
            if (_ActiveController != null)
            {
                _ActiveController.Configuration = cfg;
                if (cfg != null) cfg.ReaderId = _activeController;
            }

        }

        /// <summary>
        /// Both branches run the same sequence, and SendConfig itself picks the LAN or serial
        /// transport. The config record is refreshed first because the LAN path of SendConfig reads
        /// _configRecord. The GCHandle keeps the callback delegate reachable while native code may
        /// call it, and it is freed after EndInvoke. Finished reports the native status together
        /// with the active address.
        /// </summary>
        public int SendConfigurationToActiveController()
        {
            if (_channel.ChannelType == RACSChannelType.LAN)
            {
                DateTime startTime = DateTime.Now;
                _configSendProgress = 0;
                this.GetConfigurationFromActiveController();
                configurationSendingProgressHandler = new fProgressClb(UpdateConfigurationSendingProgress);
                GCHandle hProgr = GCHandle.Alloc(configurationSendingProgressHandler);
                FireOnConfigurationSendingBegan(startTime);

                _sendConfigCaller = new SendConfigAsync(this.SendConfig);
                _busyReslt = _sendConfigCaller.BeginInvoke(_activeController, configurationSendingProgressHandler, out _threadId, null, null);

                // The caller's thread waits here, raising elapsed-time progress every 250 ms until
                // the worker completes.
                while (!_busyReslt.IsCompleted)
                {
                    TimeSpan tmr = DateTime.Now - startTime;
                    FireOnConfigurationSendingInProgress(tmr, -1);
                    Thread.Sleep(250);
                }
                int result = _sendConfigCaller.EndInvoke(out _threadId, _busyReslt);
                hProgr.Free();
                FireOnConfigurationSendingFinished(DateTime.Now, result, _activeController, -1);
                return result;
            }
            else{
                DateTime startTime = DateTime.Now;
                _configSendProgress = 0;
                this.GetConfigurationFromActiveController();
                configurationSendingProgressHandler = new fProgressClb(UpdateConfigurationSendingProgress);
                GCHandle hProgr = System.Runtime.InteropServices.GCHandle.Alloc(configurationSendingProgressHandler);
                FireOnConfigurationSendingBegan(startTime);

                _sendConfigCaller = new SendConfigAsync(this.SendConfig);
                _busyReslt = _sendConfigCaller.BeginInvoke(_activeController, configurationSendingProgressHandler, out _threadId, null, null);

                while (!_busyReslt.IsCompleted)
                {
                    TimeSpan tmr = DateTime.Now - startTime;
                    FireOnConfigurationSendingInProgress(tmr, -1);
                    Thread.Sleep(250);
                }
                int result = _sendConfigCaller.EndInvoke(out _threadId, _busyReslt);
                hProgr.Free();
                FireOnConfigurationSendingFinished(DateTime.Now, result, _activeController, -1);
                return result;
            }
        }

        /// <summary>
        /// Raises the began, progress and finished events with a fixed status of 5 and returns 0
        /// without contacting any device.
        /// </summary>
        public int SendDummyConfigurationToInActiveController()
        {
            DateTime startTime = DateTime.Now;
            _configSendProgress = 0;
            FireOnConfigurationSendingBegan(startTime);
            TimeSpan tmr = DateTime.Now - startTime;
            FireOnConfigurationSendingInProgress(tmr, -1);
            Thread.Sleep(250);
            FireOnConfigurationSendingFinished(DateTime.Now, 5, _activeController, -1);
            return 0;
        }



        /// <summary>
        /// The LAN path takes whatever list EGTPProxy returns and does not check CancelSearch. The
        /// serial path clears the list and probes addresses 0 to 100, which is 101 probes, so the
        /// list ends up in ascending address order without sorting.
        /// </summary>
        public void FindAllControllers()
        {
            if (_channel.ChannelType == RACSChannelType.LAN)
            {
                _controllers = EGTPProxy.FindAllControllers(_controllers);
                // The found controllers' indexes double as progress values; for example, 3
                // controllers raise progress 0 to 2, each followed by a found event labeled "Name
                // ip:port".
                for (int i = 00; i <= _controllers.Count - 1; i++)
                {
                    FireOnControllerFindingEvent(i);
                    FireOnControllerFound(_controllers[i].Address, string.Format("{0} {1}:{2}", _controllers[i].Name, _controllers[i].IPAddress, _controllers[i].IpPort));
                }
                // Continues the progress events up to 100 so subscribers see a complete sweep;
                // with 3 found this raises 3 to 100.
                for (int i = _controllers.Count; i <= 100; i++)
                    FireOnControllerFindingEvent(i);
            }
            else
            {
                _cancelSearch = false;
                if (_controllers == null)
                    _controllers = new List<RACSController>();
                _controllers.Clear();
                for (int i = 00; i <= 100; i++)
                {
                    // The out value tmp must be 1 together with status 0 for the address to count
                    // as a controller.
                    int status = PR602LCDProxy.pr602FindController(i,out int tmp);
                    FireOnControllerFindingEvent(i);
                    // Cancelling returns immediately and keeps the controllers found so far in the
                    // list.
                    if (_cancelSearch)
                    {
                        FireOnCancelSearch();
                        return;
                    }
                    if (status == 0 && tmp == 1)
                    {
                        StringBuilder ctrName = new StringBuilder("PR602LCD TA Reader");
                        RACSController ctr = null;
                        if (ctrName != null)
                        {
                            // The name is "PR602LCD TA Reader_<SubsystemID>", so controllers from
                            // different subsystems get distinct names.
                            ctr = new RACSController(RACSControllerType.PR602LCD, string.Format("{0}_{1}", ctrName.ToString(), this.SubsystemID), i);
                            _controllers.Add(ctr);
                            FireOnControllerFound(i, ctrName.ToString());
                        }
                    }
                    else if (status == 11) //address conflict error
                    {
                        // An address conflict is still added to the list, under the name
                        // "ControllerAddressConflict_<SubsystemID>", so the address stays visible
                        // and occupied.
                        RACSController ctr = new RACSController(RACSControllerType.PR602LCD, string.Format("{0}_{1}", "ControllerAddressConflict", this.SubsystemID), i);
                        _controllers.Add(ctr);
                        FireOnControllerFound(i, "ControllerAddressConflict");
                    }

                }
            }
        }

        /// <summary>
        /// Creates the list if it is null, then returns the first controller whose Address matches,
        /// or null.
        /// </summary>
        public RACSController FindControllerOnList(int controllerId)
        {
            if (_controllers == null)
                _controllers = new List<RACSController>();
            return _controllers.Find(delegate(RACSController c) { return (c.Address == controllerId); });
        }


        public bool ControllerExists(int controllerID)
        {
            return (FindControllerOnList(controllerID) != null);
        }


        /// <summary>
        /// A duplicate address throws RACS4ConfigurationExcDuplicateController, and the list is
        /// re-sorted after each add.
        /// </summary>
        public void AddController(RACSController ctr)
        {
            if (FindControllerOnList(ctr.Address) == null)
            {
                _controllers.Add(ctr);
                _controllers.Sort();
            }
            else
                throw new RACS4ConfigurationExcDuplicateController();
        }

        /// <summary>
        /// Removes the given object only when some controller with its address is listed; otherwise
        /// it does nothing.
        /// </summary>
        public void DeleteController(RACSController ctr)
        {
            if (FindControllerOnList(ctr.Address) != null)
            {
                _controllers.Remove(ctr);
                _controllers.Sort();
            }
        }

        public void DeleteController(int rdrid)
        {
            RACSController ctr = FindControllerOnList(rdrid);
            if (ctr != null)
            {
                _controllers.Remove(ctr);
                _controllers.Sort();
            }
        }

        /// <summary>
        /// Unlike the object overload, a duplicate address is silently ignored here; a new entry is
        /// named "Reader&lt;rdrid&gt;".
        /// </summary>
        public void AddController(int rdrid, RACSControllerType tp)
        {
            RACSController ctr = FindControllerOnList(rdrid);
            if (ctr == null)
            {
                ctr = new RACSController(tp, string.Format("Reader{0}", rdrid), rdrid);
                _controllers.Add(ctr);
                _controllers.Sort();
            }
        }

        /// <summary>
        /// Throws RACS4NoSuchController when the address is not listed.
        /// </summary>
        public void ModifyControllerName(int rdrid, string name)
        {
            RACSController ctr = FindControllerOnList(rdrid);
            if (ctr != null)
                ctr.Name = name;
            else
                throw new RACS4NoSuchController();
        }

        /// <summary>
        /// Stores the address even when no controller with it is listed; _ActiveController is then
        /// null, and methods that use it without a null check will fail.
        /// </summary>
        public void SetActiveController(int addr)
        {
            _activeController = addr;
            _ActiveController = FindControllerOnList(_activeController);
        }

        /// <summary>
        /// Writing the ConfigCreated property below also destroys the native channel, frees the
        /// native configuration and recreates the channel. On LAN, an empty str does nothing.
        /// </summary>
        public void UpdateConfigRecord(string str)
        {
            int status = 0;
            if (_channel.ChannelType == RACSChannelType.LAN)
            {
                string ip = _ActiveController.IPAddress;
                int port = _ActiveController.IpPort;
                if (str != string.Empty)
                {
                    status = EGTPProxy.RTATUpdateConfigDefinition(new StringBuilder(str), ip, port, _ActiveController.Address, null);
                    if (status == 0)
                        ConfigCreated = true;
                    else
                        ConfigCreated = false;
                }
            }
            else
            {
                // On serial, a successful update of str ends here with ConfigCreated true. A
                // failed update sets it false and falls through, which skips the next branch and
                // rebuilds the configuration from _configRecord through PrepareConfigRecord.
                if (str != string.Empty)
                {
                    status = PR602LCDProxy.pr602UpdateConfigDefinition(new StringBuilder(str));
                    if (status == 0)
                    {
                        ConfigCreated = true;
                        return;
                    }
                    else
                        ConfigCreated = false;
                }

                // This branch is reached only when str was empty and a configuration had already
                // been created; it re-sends the basic part of _configRecord and discards the
                // status.
                if (ConfigCreated)
                {
                    status = PR602LCDProxy.pr602UpdateConfigDefinition(new StringBuilder(_configRecord.BasicConfString()));
                    return;
                }
                //Prepare and send from config record
                if (_configRecord == null)
                    _configRecord = new RacsConfigRecord(this.ActiveController);
                this.PrepareConfigRecord(_configRecord);
            }
        }

        /// <summary>
        /// Sends a configuration fragment to the native definition and discards the returned
        /// status; the Add and Set methods below call it after changing the in-memory
        /// configuration.
        /// </summary>
        public void AlterCurrentConfiguration(string Params)
        {
            PR602LCDProxy.pr602UpdateConfigDefinition(new StringBuilder(Params));
        }

        /// <summary>
        /// Adds the type only to the active controller's configuration, not to _configRecord, and
        /// then sends the type's configuration fragment.
        /// </summary>
        public void AddTaTypeToActiveConfiguration(int taTypeId, string name)
        {
            _ActiveController = FindControllerOnList(_activeController);
            if (_ActiveController != null)
            {
                RACSTAType ta = new RACSTAType(taTypeId, name);
                _ActiveController.Configuration.AddTaType(ta);
                this.AlterCurrentConfiguration(ta.ConfString());
            }

        }

        /// <summary>
        /// Sends "Type=&lt;taType&gt;" after updating the active controller's configuration.
        /// </summary>
        public void SetDefaultTaType(int taType)
        {
            _ActiveController = FindControllerOnList(_activeController);
            if (_ActiveController != null)
            {
                _ActiveController.Configuration.Type = taType;
                this.AlterCurrentConfiguration(string.Format("Type={0}", taType));
            }

        }

        /// <summary>
        /// Creates _configRecord if needed so the terminal type is set in both the controller's
        /// configuration and the record before "TermRCPType=&lt;taType&gt;" is sent.
        /// </summary>
        public void SetTermTAType(int taType)
        {
            _ActiveController = FindControllerOnList(_activeController);
            if (_ActiveController != null)
            {
                if (_configRecord == null)
                    _configRecord = new RacsConfigRecord(_activeController);
                _ActiveController.Configuration.TermRcpType = taType;
                _configRecord.TermRcpType = taType;
                this.AlterCurrentConfiguration(string.Format("TermRCPType={0}", taType)); //TermRCPType
            }

        }

        /// <summary>
        /// Updates both the active controller's configuration and _configRecord, which must already
        /// exist, and then sends the user's fragment; u serves only to produce that fragment.
        /// </summary>
        public void AddUserToActiveConfiguration(int userid, string card, string pin)
        {
            _ActiveController = FindControllerOnList(_activeController);
            if (_ActiveController != null)
            {
                RACSUser u = new RACSUser(userid, card, pin);
                _ActiveController.Configuration.AddUser(userid, card, pin);
                _configRecord.AddUser(userid, card, pin);
                this.AlterCurrentConfiguration(u.ConfString());
            }
        }

        /// <summary>
        /// Updates the same two records as the user method, then sends the label's fragment.
        /// </summary>
        public void AddLCDLabelToActiveConfiguration(int id, int type, string labelstr)
        {
            _ActiveController = FindControllerOnList(_activeController);
            if (_ActiveController != null)
            {
                RACSLCDString ls = new RACSLCDString(id, type, labelstr);
                _ActiveController.Configuration.AddLcdString(id, type, labelstr);
                _configRecord.AddLcdString(id, type, labelstr);
                this.AlterCurrentConfiguration(ls.ConfString());
            }
        }

        /// <summary>
        /// Updates the same two records as the user method, then sends the key's fragment.
        /// </summary>
        public void AddFunctionKeyToActiveConfiguration(int id, int nr, bool ext, int fid, int tatype)
        {
            _ActiveController = FindControllerOnList(_activeController);
            if (_ActiveController != null)
            {
                RACSFunctionKey fkey = new RACSFunctionKey(id, nr, ext, fid, tatype);
                _ActiveController.Configuration.AddFunctionKey(id, nr, ext, fid, tatype);
                _configRecord.AddFunctionKey(id, nr, ext, fid, tatype);
                this.AlterCurrentConfiguration(fkey.ConfString());
            }
        }



        /// <summary>
        /// Get card number from the connected reader
        /// </summary>
        /// <returns>Card number or empty string on failure</returns>
        public string ReadCardFromActiveController(int toutSec)
        {
            bool lookaround = false;
            if (_activeController == -1)
            {
                while (_activeController < 99 && !lookaround)
                {
                    try
                    {
                        _activeController++;
                        this.SetActiveController(_activeController);
                        lookaround = true;
                    }
                    catch
                    {}
                }
            }
            string result = string.Empty;
            int waitMax = toutSec;
            // a counts the one-second polls shared by both loops; for example, with toutSec 5 and
            // two draining polls, three polls are left to wait for a card.
            int a = 0;
            try
            {
                // Any exception from the reads, including one from a short result in the Substring
                // checks, is swallowed, and the last value read is returned.
                PR602LCDProxy.pr602ReadCard(_activeController, out result);
                if (result != null)
                {
                    // Stale readings are drained first: the reader is polled once a second until it
                    // reports the all-F "no card" value or toutSec polls pass.
                    while (result.Length >= 10 && result.Substring(0, 10) != "FFFFFFFFFF" && a < waitMax)
                    {
                        PR602LCDProxy.pr602ReadCard(_activeController, out result);
                        Thread.Sleep(1000);
                        a++;
                        if (result == null)
                            result = string.Empty;
                    }
                }
                // The method then waits for a real card within the rest of the toutSec one-second
                // polls. Any exception ends the wait and returns whatever was read last.
                while ((result == string.Empty || result.Substring(0, 4) == "FFFF") && a < waitMax)
                {
                    PR602LCDProxy.pr602ReadCard(_activeController, out result);
                    Thread.Sleep(1000);
                    a++;
                    if (result == null)
                    {
                        result = string.Empty;
                    }
                }
            }
            catch
            {}
            return result;
        }

        /// <summary>
        /// On LAN it asks EGTPProxy using the active controller's address and endpoint; otherwise
        /// it asks the native channel for the active address.
        /// </summary>
        public int GetNumberOfeventsFromActivecontroller()
        {
            String path = Path.GetTempFileName();
            int numOfEvents;
            if (_channel.ChannelType == RACSChannelType.LAN)
            {
                EGTPProxy.RTATNumberOfEvents(_ActiveController.Address, _subsystemId, _ActiveController.IPAddress, _ActiveController.IpPort, out numOfEvents);
            }
            else
            {
                PR602LCDProxy.pr602NumberOfEvents(_activeController, out numOfEvents);
            }
            return numOfEvents;
        }

        /// <summary>
        /// Sets the device clock through the native channel and returns the native status; callers
        /// here pass DateTime.Now and ignore the result.
        /// </summary>
        public int SetRTC(DateTime dt)
        {
            int status = PR602LCDProxy.pr602SetRTCTime(dt);
            return status;
        }

        /// <summary>
        /// Clears only the in-memory configuration of the active controller; _configRecord and the
        /// native definition are left unchanged.
        /// </summary>
        public void FreeActiveConfiguration()
        {
            _ActiveController = FindControllerOnList(_activeController);
            if (_ActiveController != null)
                _ActiveController.Configuration.Clear();
        }

        /// <summary>
        /// Builds the native configuration from the record on a worker thread and raises creation
        /// progress every 250 ms. The flag is set to true once the worker completes, whatever
        /// result it returned. The record is kept as _configRecord only after the finished event
        /// has been raised.
        /// </summary>
        public void PrepareConfigRecord(RacsConfigRecord cfgr)
        {
           
            _startCreation = DateTime.Now;
            _configCreated = false;
            FireOnConfigurationCreationBegan(_startCreation, _activeController);
            _createConfigCaller = new CreateConfigAsync(this.CreateConfig);
            _busyReslt = _createConfigCaller.BeginInvoke(new StringBuilder(cfgr.ConfString()), out _threadId, null, null);

            while (!_busyReslt.IsCompleted)
            {
                TimeSpan tmr = DateTime.Now - _startCreation;
                FireOnConfigurationCreationInProgress(tmr, -1);
                Thread.Sleep(250);
            }
            _configCreated = true;
            int res = _createConfigCaller.EndInvoke(out _threadId, _busyReslt);
            FireOnConfigurationCreationFinished(DateTime.Now, res, _activeController, -1);
            _configRecord = cfgr;
        }

        /// <summary>
        /// This function perform quick user update without the need of preparing the configuration
        /// This method is suitable for using in the administration of users, when the administrator
        /// need to add/update/delete/ user in the PR602
        /// </summary>
        /// <param name="uid">User ID</param>
        /// <param name="card">Card number</param>
        /// <returns>Communication status</returns>
        public int QuickUserUpdate(int uid, long card)
        {
            if (_channel.ChannelType == RACSChannelType.LAN)
            {
                OpenChannel();
                string conf = string.Format("ReaderID={2}{3}User{0}={1}", uid, card.ToString("X").PadLeft(10, '0'), _activeController, Environment.NewLine);
                int result = EGTPProxy.RTATUpdateConfigDefinition(new StringBuilder(conf), _ActiveController.IPAddress, _ActiveController.IpPort, _ActiveController.Address, null);
                FireOnConfigurationSendingFinished(DateTime.Now, result, _activeController, -1);
                return result;
            }
            else
            {
                // When no configuration exists on the serial channel, it frees the native
                // configuration and creates a minimal "ReaderID=<addr>" one, then waits 1.2 s;
                // _configCreated stays false, so this repeats on every call.
                if (_configCreated == false)
                {
                    PR602LCDProxy.pr602FreeConfig();
                    PR602LCDProxy.pr602CreateConfig(new StringBuilder(string.Format("ReaderID={0}", _activeController)));
                    Thread.Sleep(1200);
                }

                // When the channel is not open it returns -1 without raising the finished event.
                if (_channel.Status == RACSChannelStatus.RACS4_ChannelOpened)
                {
                    string tmpConfig = string.Format("User{0}={1}", uid, card.ToString("X").PadLeft(10, '0'));
                    int result = PR602LCDProxy.pr602UpdateUser(_activeController, new StringBuilder(tmpConfig));
                    FireOnConfigurationSendingFinished(DateTime.Now, result, _activeController, -1);
                    return result;
                }
                return -1;
            }
        }

        /// <summary>
        /// Reports and returns -5 without contacting any device.
        /// </summary>
        public int DummyQuickUserUpdateForInactiveController()
        {
            FireOnConfigurationSendingFinished(DateTime.Now, -5, _activeController, -1);
            return -5;
        }

        /// <summary>
        /// Reports a fixed status of -99 with zero events received and zero expected.
        /// </summary>
        public void ReadDummyEventsFromInActiveController()
        {
            FireOnDownloadEventsFinished(DateTime.Now, -99, 0, 0);
        }

        /// <summary>
        /// Download events from actively connected controller
        /// </summary>
        /// <param name="filename">Name of the file eventss are downloaded into</param>
        /// <returns></returns>
        public List<RACSEvent> GetEventsFromActiveController(ref string filename)
        {
            int numberOfEvts = 100;
            int h;
            int threadId;
            float tasks;
            float ttask;
            int msmax;
            int incvalmsec;
            int stpx;
            int incval;

            List<RACSEvent> listOfEvents = new List<RACSEvent>();
            if (!_configCreated)
            {
                this.GetConfigurationFromActiveController();
            }
            DateTime startTime = DateTime.Now;
            FireOnDownloadEventsStarted(startTime);
            filename = Path.GetTempFileName();
            int result = -1;
            if (_channel.Status == RACSChannelStatus.RACS4_ChannelOpened)
            {
                //TEST EVENTS
                if (_channel.ChannelType == RACSChannelType.LAN && EGTPProxy.TestMode)
                {
                    Random rdm = new Random();
                    int howmany = rdm.Next(1, 3);
                    AttTerminalElapsedTime at = new AttTerminalElapsedTime(FireOnDownloadEventsInProgress);
                    EGTPProxy.FillUpTestEventsList(_ActiveController.Address, _subsystemId, howmany, at, false);
                }
                //END OF TEST EVENTS
                try
                {
                    // If counting fails, 100 is used as the expected count.
                    numberOfEvts = this.GetNumberOfeventsFromActivecontroller();
                }
                catch (System.Exception)
                {
                    numberOfEvts = 100;
                }
                // Sets how fast the serial progress bar advances. For 16000 events: tasks 0.5,
                // ttask 200, msmax 2000, incvalmsec 8, so the percent rises every 8 polls, about
                // every 2 s. For 100 events, msmax is raised to its 250 floor, giving an
                // incvalmsec of 1.
                tasks = 1.0F * numberOfEvts / 32000;
                ttask = tasks * 400;
                msmax = 10 * (int)ttask;
                if (msmax < 250)
                    msmax = 250;
                // Because msmax is at least 250, incvalmsec is at least 1, so the modulo below
                // never divides by zero.
                incvalmsec = msmax / 250;
                stpx = 0;
                incval = 0;
                if (_channel.ChannelType == RACSChannelType.LAN)
                {
                    AttTerminalElapsedTime atte = new AttTerminalElapsedTime(FireOnDownloadEventsInProgress);
                    listOfEvents = EGTPProxy.RTATGetEventsFromTerminal(_ActiveController.Address, _subsystemId, _ActiveController.IPAddress, _ActiveController.IpPort, atte);
                    // The LAN events are also written to the temporary file in the same line
                    // format that the serial path produces.
                    SaveEventsToFileName(listOfEvents, filename);
                    // A result of -2 marks that fewer events arrived than the controller had
                    // reported.
                    if (listOfEvents.Count < numberOfEvts)
                    {
                        result = -2;
                    }
                }
                else
                {
                    Thread.Sleep(500);
                    DownloadEventsAsync async = new DownloadEventsAsync(this.DownloadEvents);
                    _busyReslt = async.BeginInvoke(_activeController, new StringBuilder(filename), out h, out _threadId, null, null);

                    while (!_busyReslt.IsCompleted)
                    {
                        stpx++;
                        // The percent rises by one every incvalmsec polls and stops at 99, leaving
                        // completion to the finished event.
                        if (stpx % incvalmsec == 0)
                            if (incval < 99) incval++;
                        TimeSpan tmr = DateTime.Now - startTime;
                        FireOnDownloadEventsInProgress(tmr, incval, -1, -1);
                        Thread.Sleep(250);
                    }

                    result = async.EndInvoke(out h, out _threadId, _busyReslt);
                }
                if (_channel.ChannelType != RACSChannelType.LAN)
                {
                    listOfEvents = GetRACSEventsFromFilename(_subsystemId, filename);
                }
            }

            if (listOfEvents != null)
            {
                FireOnDownloadEventsFinished(DateTime.Now, result, listOfEvents.Count, numberOfEvts);
            }
            else
            {
                FireOnDownloadEventsFinished(DateTime.Now, result, 0, 0);
            }
            return listOfEvents;
        }

        /// <summary>
        /// Only a LAN channel is affected; on any other channel type this does nothing.
        /// </summary>
        public void EnableOnlineMonitoring()
        {
            if (_channel.ChannelType == RACSChannelType.LAN)
                EGTPProxy.SetOnlineMode(true,_channel.Passw,_channel.IPPort);
        }

        public void DisableOnlineMonitoring()
        {
            if (_channel.ChannelType == RACSChannelType.LAN)
                EGTPProxy.SetOnlineMode(false,_channel.Passw,_channel.IPPort);
        }

        /// <summary>
        /// Forwards to EGTPProxy only on a LAN channel; the OnEvent callback is passed directly to
        /// EGTPProxy and does not go through OnEventOccuringOnTerminal.
        /// </summary>
        public void DoOnlineMonitoring(int addr, int subsyst, string ipAddr, int ipPort, EventOccuredOnTerminal OnEvent, string ctrName)
        {
            if (_channel.ChannelType == RACSChannelType.LAN)
                EGTPProxy.DoOnlineMonitoring(addr, subsyst, ipAddr, ipPort, OnEvent,ctrName);
        }

        public void StopOnlineMonitoring(int addr, int subsyst, string ipAddr, int ipPort)
        {
            if (_channel.ChannelType == RACSChannelType.LAN)
                EGTPProxy.StopOnlineMonitoring(addr, subsyst, ipAddr, ipPort);
        }

        private void SaveEventsToFileName(List<RACSEvent> listEvts, string filename)
        {
            // The StreamWriter creates or overwrites the file, so each download replaces its
            // contents.
            using (StreamWriter sw = new StreamWriter(filename))
            {
                foreach (RACSEvent evt in listEvts)
                {
                    string evtStr = string.Empty;
                    if (evt.Picture != null)
                    {
                        // The line format is "T=<date>; R=<place>; C=<user>; D=<code>; A=<TA code>",
                        // with ";B=<picture file>" added when a picture exists. This is the format
                        // read back by GetRACSEventsFromFilename.
                        evtStr = string.Format("T={0}; R={1}; C={2}; D={3}; A={4};B={5}", EvtDateStr(evt.EventDate), EvtPlaceStr(evt.EventPlace, evt.ControllerID), evt.UserID, evt.EventCode, evt.TACode, evt.Picture.PictureFile);
                    }
                    else
                    {
                        evtStr = string.Format("T={0}; R={1}; C={2}; D={3}; A={4}", EvtDateStr(evt.EventDate), EvtPlaceStr(evt.EventPlace, evt.ControllerID), evt.UserID, evt.EventCode, evt.TACode);
                    }
                    sw.WriteLine(evtStr);
                }
            }
        }

        /// <summary>
        /// Builds "K" for an internal terminal or "T" for an external one, followed by the
        /// controller id padded to two digits: id 5 gives "K05", while 123 keeps all three digits.
        /// Any other source gives an empty string.
        /// </summary>
        private string EvtPlaceStr(RACSEventSource rACSEventSource, int ctrlId)
        {
            string pstr = string.Empty;
            if (rACSEventSource == RACSEventSource.INTERNAL_TERMINAL)
                pstr = string.Format("K{0}", ctrlId.ToString().PadLeft(2, '0'));
            else if (rACSEventSource == RACSEventSource.EXTERNAL_TERMINAL)
                pstr = string.Format("T{0}", ctrlId.ToString().PadLeft(2, '0'));
            return pstr;
        }

        private string EvtDateStr(DateTime dateTime)
        {
            // The date is written day-month-year with a two-digit year, for example "05-03-21 09:07:02".
            string estr = string.Format("{0}-{1}-{2} {3}:{4}:{5}", dateTime.Day.ToString().PadLeft(2, '0'), dateTime.Month.ToString().PadLeft(2, '0'), (dateTime.Year % 100).ToString().PadLeft(2, '0'), dateTime.Hour.ToString().PadLeft(2, '0'), dateTime.Minute.ToString().PadLeft(2, '0'), dateTime.Second.ToString().PadLeft(2, '0'));
            return estr;
        }

        /// <summary>
        /// Stores the descriptor's FTDI serial in application settings without saving it, and
        /// selects the HID path when the COMPort text contains "USB-HID". It then runs the read on
        /// a worker with a fixed 15 s timeout, blocking the caller in 10 ms sleeps until the read
        /// finishes.
        /// </summary>
        public string Rud2ReadCard(SerialPortDescriptor rud2, int sleepTime)
        {
            Properties.Settings.Default.RUD2Serial = rud2.FTDISerial;
            string ftdiserial = Properties.Settings.Default.RUD2Serial;
            int rud2type = 0;
            if (rud2.COMPort.Contains("USB-HID"))
                rud2type = 1;
            GetCardFromRud2Async async = new GetCardFromRud2Async(this.ReadCardFromRud2);
            _busyReslt = async.BeginInvoke(rud2type, new StringBuilder(ftdiserial), 15, sleepTime, out _threadId, null, null);
            while (!_busyReslt.IsCompleted)
            {
                //sleep a little
                Thread.Sleep(10);
            }
            string card = async.EndInvoke(out _threadId, _busyReslt);
            return card;
        }

        /// <summary>
        /// Events parsed with this overload get subsystem 0.
        /// </summary>
        public static List<RACSEvent> GetRACSEventsFromFilename(string filename)
        {
            return GetRACSEventsFromFilename(0, filename);
        }


        /// <summary>
        /// Reads the file with the system default code page and skips lines containing
        /// "Subsystem=". Each other line is parsed by the RACSEvent constructor and stamped with
        /// subst. If an exception occurs, such as a missing file or a line that will not parse, the
        /// events read up to that point are returned instead of an error.
        /// </summary>
        public static List<RACSEvent> GetRACSEventsFromFilename(int subst, string filename)
        {
            string ln;
            RACSEvent evt;
            List<RACSEvent> RACSEvents = new List<RACSEvent>();
            try
            {
                StreamReader sr = new StreamReader(filename, System.Text.Encoding.GetEncoding(Encoding.Default.CodePage));
                while (!sr.EndOfStream)
                {
                    ln = sr.ReadLine();
                    if (!ln.Contains("Subsystem="))
                    {
                        evt = new RACSEvent(ln);
                        if (evt != null)
                        {
                            evt.SubsystemID = subst;
                            RACSEvents.Add(evt);
                        }
                    }
                }
                return RACSEvents;
            }
            catch
            {
                return RACSEvents;
            }
        }

        public RACSChannelStatus ChannelStatus
        {
            get
            {
                return _channel.Status;
            }
        }

        /// <summary>
        /// Replacing the channel leaves the one created by InitializeComponent inside components,
        /// where Dispose still releases it.
        /// </summary>
        public RACSChannel CommunicationChannel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        /// <summary>
        /// Setting this to true is what stops the serial search in FindAllControllers; the search
        /// resets it to false each time it starts.
        /// </summary>
        public bool CancelSearch
        {
            get
            {
               return _cancelSearch;
            }
            set
            {
                _cancelSearch = value;
            }
        }

        public RacsConfigRecord ConfigRecord
        {
            get
            {
                return _configRecord;
            }
            set
            {
                _configRecord = value;
            }
        }

        /// <summary>
        /// Exposes the live list, so changes made through it bypass the duplicate check and the
        /// sorting done by AddController.
        /// </summary>
        public List<RACSController> Controllers
        {
            get { return _controllers; }
            set { _controllers = value; }
        }

        /// <summary>
        /// Read-only here; it is -1 until SetActiveController or ReadCardFromActiveController sets
        /// it.
        /// </summary>
        public int ActiveController
        {
            get { return _activeController; }
        }

        /// <summary>
        /// Every write, true or false, destroys the native channel and frees the native
        /// configuration, then recreates and reopens a UT2USB, UT4DR or UT4UDP channel from the
        /// stored port or address. UT4DR is rebuilt through the overload without a password, and
        /// other channel types, LAN among them, are not recreated. A failed recreation throws out
        /// of the setter.
        /// </summary>
        public bool ConfigCreated
        {
            get
            {
                return _configCreated;
            }
            set
            {
                _configCreated = value;
                PR602LCDProxy.pr602DestroyChannel();
                PR602LCDProxy.pr602FreeConfig();
                if (_channel.ChannelType == RACSChannelType.UT2USB)
                {
                    this.CreateChannel(_channel.ComPort);
                    this.OpenChannel();
                }
                else if (_channel.ChannelType == RACSChannelType.UT4DR)
                {
                    this.CreateChannel(_channel.IPAddr, _channel.IPPort);
                    this.OpenChannel();
                }
                else if (_channel.ChannelType == RACSChannelType.RACS4_UT4UDP)
                {
                    this.CreateChannel(_channel.IPAddr, _channel.IPPort,true);
                    this.OpenChannel();
                }
            }

        }

        /// <summary>
        /// Intentionally empty: calling it has no effect.
        /// </summary>
        public void DummyOnlineMonitoring()
        {
        }

        /// <summary>
        /// Unlike FindControllerOnList, it does not create the list, so it relies on _controllers
        /// already existing.
        /// </summary>
        public RACSController GetActiveController()
        {
            return _controllers.Find(delegate(RACSController ctr) { return ctr.Address == _activeController; });
        }

        /// <summary>
        /// Disposing components also disposes the channel created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The channel starts as a defined but not created UT2USB channel on port 0; these values
        /// remain until a CreateChannel overload succeeds and overwrites them.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            _channel = new RACSChannel(components);
            _channel.ChannelType = RACSChannelType.UT2USB;
            _channel.ComPort = 0;
            _channel.IPAddr = "255.255.255.255";
            _channel.IPPort = -1;
            _channel.Status = RACSChannelStatus.RACS4_ChannelDefined;
        }
    }
}
