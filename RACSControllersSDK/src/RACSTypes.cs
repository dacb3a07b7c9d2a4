using System;
using System.Text;

namespace RACSControllersSDK
{
    /// <summary>
    /// Where an event was raised: at an external reader (K), the terminal itself (T) or the system (S).
    /// </summary>
    public enum RACSEventSource { EXTERNAL_TERMINAL, INTERNAL_TERMINAL, SYSTEM, UNKNOWN }

    public enum RACSControllerType { RTAT, PR602LCD }

    public enum RACSChannelType { NONE, UT2USB, UT4DR, LAN, RACS4_UT4Digi, RACS4_UT4UDP }

    public enum RACSChannelStatus
    {
        RACS4_ChannelDefined,
        RACS4_ChannelCreated,
        RACS4_ChannelOpened,
        RACS4_ChannelOpenError,
        RACS4_ChannelDestroyed,
        RACS4_ChannelDestroyError
    }

    /// <summary>
    /// The outcome of one exchange with a LAN terminal; 0 is success, as with the pr602API calls.
    /// </summary>
    public enum EGTPResults { Done = 0, Failed, NoResponse }

    /// <summary>
    /// Progress 0-100 of a configuration send; also handed to pr602SendConfig as a native callback.
    /// </summary>
    public delegate void fProgressClb(int progress);
    public delegate void AttTerminalElapsedTime(TimeSpan elapsed, int percent, int currentStep, int steps);
    public delegate void EventOccuredOnTerminal(RACSEvent racsEvent);
    public delegate void FindControllerProgressEvent(int progress);
    public delegate void ControllerFoundEvent(int address, string name);
    public delegate void SearchingControllersCancelled();
    public delegate void ConfigurationSendProgressEvent(int progress);
    public delegate void PR602OperationStarted(DateTime time, int controller);
    public delegate void PR602OperationFinished(DateTime time, int result, int count, int expected);
    public delegate void PR602OpenChannelError(DateTime time);

    // Run on a worker through BeginInvoke/EndInvoke by RACS4Subsystem.
    public delegate int CreateConfigAsync(StringBuilder configuration, out int threadId);
    public delegate int UpdateConfigAsync(StringBuilder configuration, out int threadId);
    public delegate int SendConfigAsync(int controller, fProgressClb progressCallback, out int threadId);
    public delegate int DownloadEventsAsync(int controller, StringBuilder fileName, out int downloadedEvents, out int threadId);
    public delegate string GetCardFromRud2Async(int type, StringBuilder serial, int timeoutSeconds, int sleepTime, out int threadId);

    /// <summary>
    /// A controller of a subsystem: a LAN terminal (RTAT) reached at IPAddress:IpPort, or a
    /// PR602LCD reader reached by its bus address. Lists of controllers are sorted by address.
    /// </summary>
    public class RACSController : IComparable<RACSController>
    {
        public RACSController(string name, RACSControllerType type, int addr, string ip, int port)
        {
            Name = name;
            Type = type;
            Address = addr;
            IPAddress = ip;
            IpPort = port;
            Configuration = new RacsConfigRecord(addr);
        }

        public RACSController(RACSControllerType type, string name, int addr)
            : this(name, type, addr, null, 0)
        {
        }

        public string Name { get; set; }
        public RACSControllerType Type { get; set; }
        public int Address { get; set; }
        public string IPAddress { get; set; }
        public int IpPort { get; set; }
        public int Subsystem { get; set; }
        public RacsConfigRecord Configuration { get; set; }

        public int CompareTo(RACSController other)
        {
            return Address.CompareTo(other.Address);
        }
    }

    /// <summary>
    /// Whether online monitoring currently reaches a LAN controller, since when, and the timer
    /// that pings it while the connection stands.
    /// </summary>
    public class RACSControllerCommStatus
    {
        public RACSController RACSController { get; set; }
        public bool CommunicationFailure { get; set; }
        public DateTime DateTimeOfStatusChange { get; set; }
        public System.Threading.Timer PingTimer { get; set; }
        public bool WaitingForPing { get; set; }
    }

    /// <summary>
    /// A serial or USB device found on this computer: a UT-2 converter, a RUD desk reader or a plain
    /// COM port.
    /// </summary>
    public class SerialPortDescriptor
    {
        public SerialPortDescriptor(string description, string type, string comPort, string ftdiSerial, string ident)
        {
            Description = description;
            Type = type;
            COMPort = comPort;
            FTDISerial = ftdiSerial;
            Ident = ident;
        }

        public string Description { get; private set; }
        public string Type { get; private set; }
        public string COMPort { get; private set; }
        public string FTDISerial { get; private set; }
        public string Ident { get; private set; }
    }
}
