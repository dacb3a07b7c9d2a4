using System;
using System.ComponentModel;

namespace RACSControllersSDK.Tests
{
    /// <summary>
    /// Run by DiscoveryTests inside the rcp-host network namespace, where the only Ethernet
    /// interface is the project's own veth: opens a LAN channel with the password given, finds the
    /// controllers and prints each as the subsystem reports it ("address name ip:port").
    /// </summary>
    static class FindControllersProgram
    {
        static int Main(string[] args)
        {
            var subsystem = new RACS4Subsystem(new Container());
            subsystem.CommunicationChannel = new RACSChannel(RACSChannelType.LAN, "0.0.0.0", 0) { Passw = args[0] };
            subsystem.OpenChannel();
            subsystem.OnControllerFound += (address, name) => Console.WriteLine("{0} {1}", address, name);
            subsystem.FindAllControllers();
            return 0;
        }
    }
}
