// Stand-in for a LAN terminal: the command that starts one (LanTerminal.cs) with the events of a
// file and pushes each line typed on its standard input to it as an online event.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace LanTerminalStandIn
{
    /// <summary>
    /// mono LanTerminal.exe ADDRESS PORT PASSWORD EVENTS_FILE [ID]
    /// Starts a stand-in terminal with the events of EVENTS_FILE (one a line). Each line typed on
    /// the standard input afterwards is an event occurring at the terminal, pushed to monitoring
    /// connections. It runs until it is stopped (Ctrl+C).
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: LanTerminal.exe ADDRESS PORT PASSWORD EVENTS_FILE [ID]");
                return 2;
            }
            int id = args.Length > 4 ? int.Parse(args[4]) : 1;
            var terminal = new LanTerminal(IPAddress.Parse(args[0]), int.Parse(args[1]), args[2], File.ReadAllLines(args[3]), id);
            terminal.Log = Console.Out;
            terminal.Start();
            Console.WriteLine("Terminal {0} listening at {1}:{2} with {3} events, whois heard on {4}:{5}", id, args[0], args[1], terminal.PendingEvents, terminal.WhoisAddress, LanTerminal.WhoisPort);
            Console.Out.Flush();

            string line;
            while ((line = Console.ReadLine()) != null)
                if (line.Trim().Length > 0)
                    terminal.Push(line.Trim());
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
