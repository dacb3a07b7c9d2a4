/*
 * Runs a discovery check across two Linux network namespaces. A shell script builds the
 * namespaces, and a LanTerminal process listens in one of them. In the other, this test assembly
 * runs as a program, searches for controllers and prints what it finds. The test compares that
 * printed line with the terminal's number, name and endpoint. It then kills the terminal and takes
 * the namespaces down whether the check passed or not.
 */
using System;
using System.Diagnostics;
using System.IO;
using NUnit.Framework;

namespace RACSControllersSDK.Tests
{
    /// <summary>
    /// Finding a terminal by "whois" needs an Ethernet interface, so this runs in the project's own
    /// network namespaces (stubs/LanTerminal/netns.sh): the terminal in rcp-term at 10.203.0.2, the
    /// SDK in rcp-host at 10.203.0.1, joined by a veth pair and nothing else.
    /// </summary>
    [TestFixture]
    public class DiscoveryTests
    {
        private static string OutputFile(string name)
        {
            return Path.Combine(TestContext.CurrentContext.TestDirectory, name);
        }

        /// <summary>
        /// All three streams are redirected so callers can read the child's output and error as
        /// text, and the child's stdin is a pipe rather than the runner's console.
        /// </summary>
        private static Process Start(string file, string arguments)
        {
            var info = new ProcessStartInfo(file, arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true,
                RedirectStandardError = true
            };
            return Process.Start(info);
        }

        private static void Run(string file, string arguments)
        {
            using (Process process = Start(file, arguments))
            {
                // Reading stderr to its end before waiting drains the pipe, so WaitForExit is not
                // left waiting on a child blocked on a full error stream. The text becomes the
                // assertion message when the exit code is not 0.
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.That(process.ExitCode, Is.EqualTo(0), file + " " + arguments + ": " + error);
            }
        }

        [Test]
        public void OpensALanChannelAndFindsTheTerminal()
        {
            // "ip netns" needs root, so for any other user the test is ignored rather than failed.
            if (Environment.UserName != "root")
                Assert.Ignore("Network namespaces need root.");
            Run("sh", OutputFile("netns.sh") + " up");
            // Running under "ip netns exec rcp-term" makes the terminal bind inside that
            // namespace. The 7 passed last reappears as the number and name in the expected search
            // line below.
            Process terminal = Start("ip", string.Format("netns exec rcp-term mono {0} 10.203.0.2 4001 secret {1} 7",
                OutputFile("LanTerminal.exe"), LanTerminalTests.DataFile("terminal-events.txt")));
            try
            {
                // The first output line is awaited so the terminal is bound before the search
                // starts, and a search sent too early would find nothing.
                StringAssert.StartsWith("Terminal 7 listening", terminal.StandardOutput.ReadLine());

                // "secret" is the finder's only argument and must match the password the terminal
                // was started with.
                using (Process finder = Start("ip", "netns exec rcp-host mono " + OutputFile("RACSControllersSDK.Tests.exe") + " secret"))
                {
                    // WaitForExit(20000) returns false on timeout, so a search that never ends
                    // fails here instead of hanging the run. The finder's stderr is the message if
                    // its output differs.
                    Assert.That(finder.WaitForExit(20000), "search ended");
                    Assert.That(finder.StandardOutput.ReadToEnd(), Is.EqualTo("7 RcpPoint 7 10.203.0.2:4001" + Environment.NewLine), finder.StandardError.ReadToEnd());
                }
            }
            finally
            {
                // The terminal is killed and awaited before netns.sh tears down the namespaces, so
                // no process is left inside them.
                terminal.Kill();
                terminal.WaitForExit();
                Run("sh", OutputFile("netns.sh") + " down");
            }
        }
    }
}
