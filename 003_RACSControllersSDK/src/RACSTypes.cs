using System;

namespace RACSControllersSDK
{
    /// <summary>
    /// Where an event was raised: at an external reader (K), the terminal itself (T) or the system (S).
    /// </summary>
    public enum RACSEventSource { EXTERNAL_TERMINAL, INTERNAL_TERMINAL, SYSTEM, UNKNOWN }

    public enum RACSControllerType { RTAT, PR602LCD }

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

        public int CompareTo(RACSController other)
        {
            return Address.CompareTo(other.Address);
        }
    }
}
