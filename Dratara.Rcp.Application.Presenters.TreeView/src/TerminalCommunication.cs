/*
 * Runs terminal operations through the controllers SDK. Each public command builds a job and
 * passes it to Run, which shows a wait dialog and serves each terminal in turn. For a terminal,
 * Run opens a channel, registers the terminal as the active controller, runs the job and closes
 * the channel. A result other than Done, or any exception, becomes an error line for that terminal
 * without stopping the rest.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Dratara.Application.Presenters.Core;
using Dratara.Application.Services.Core;
using Dratara.Application.Services.Core.ServerProxy;
using Dratara.Application.Views.TreeView.Core;
using Dratara.Infrastructure.Logging;
using Dratara.Rcp.Application.Services.Data;
using Dratara.Rcp.Domain.Entities;
using RACSControllersSDK;
using IServiceProvider = Dratara.Application.Services.Core.IServiceProvider;

namespace Dratara.Rcp.Application.Presenters.TreeView
{
    /// <summary>
    /// The terminal commands of the tree. Each terminal is reached through the controllers SDK
    /// (RACS4Subsystem) over a LAN channel of its own, as controller number terminal.ID. A
    /// terminal that fails is reported on the tree once all were served.
    /// </summary>
    internal static class TerminalCommunication
    {
        /// <summary>
        /// Texts shown to the user. The error texts take the terminal name as {0}; EventDescription
        /// takes terminal name, event code, user ID and TACode, in that order.
        /// </summary>
        private const string CommunicationText = "Komunikacja z terminalami...";
        private const string SendingErrorText = "Nie udało się wysłać konfiguracji do terminala {0}.";
        private const string ReadingErrorText = "Nie udało się odczytać zdarzeń z terminala {0}.";
        private const string EventDescription = "Terminal {0}: zdarzenie {1}, użytkownik {2}, kod RCP {3}";

        /// <summary>
        /// Sends each terminal a configuration whose users are the employees of the operator's
        /// groups, by their numbers on the terminals (RcpID).
        /// </summary>
        public static void SendConfiguration(IServiceProvider services, ITreeView treeView, IEnumerable<Terminal> terminals)
        {
            var server = services.GetService<IServerProxy>();
            // Fetched once, before any terminal is served, so every terminal receives the same
            // user list; an employee in several of the operator's groups appears once per group.
            var employees = server.GetService<IGroupProxyService>()
                .GetAllAssignedToSpecifiedOperatorWithAdditionals(server.CurrentOperator.ID)
                .SelectMany(x => x.Employees).ToList();
            Run(services, treeView, terminals, SendingErrorText, (subsystem, terminal) =>
            {
                var configuration = new RacsConfigRecord(terminal.ID);
                foreach (var employee in employees)
                {
                    int userId;
                    // RcpID values that do not parse as an int, null and empty included, are
                    // skipped: "42" adds user 42, while "A42" adds nothing.
                    if (int.TryParse(employee.RcpID, out userId))
                    {
                        configuration.AddUser(userId, string.Empty, string.Empty);
                    }
                }
                subsystem.SetConfigurationForActiveController(configuration);
                // Run treats any EGTPResults value but Done as a failure of this terminal.
                return (EGTPResults)subsystem.SendConfigurationToActiveController();
            });
        }

        /// <summary>
        /// Reads the events each terminal holds into the server's event log, one entry an event.
        /// </summary>
        public static void ReadEvents(IServiceProvider services, ITreeView treeView, IEnumerable<Terminal> terminals)
        {
            var eventLog = services.GetService<IServerProxy>().GetService<IEventLogEntryProxyService>();
            Run(services, treeView, terminals, ReadingErrorText, (subsystem, terminal) =>
            {
                // The SDK sets this by ref; it is later passed to File.Delete as a file path.
                string eventsFile = null;
                foreach (var racsEvent in subsystem.GetEventsFromActiveController(ref eventsFile))
                {
                    // Entries are added one at a time; if one fails, those already added stay in
                    // the log, the exception goes to Run's catch, and the file is not deleted.
                    eventLog.Add(new EventLogEntry
                    {
                        Date = racsEvent.EventDate,
                        Description = string.Format(EventDescription, terminal.Name, racsEvent.EventCode,
                                                    racsEvent.UserID, racsEvent.TACode)
                    });
                }
                // The events are in the log now; the SDK's copy of them is not needed.
                File.Delete(eventsFile);
                // Always Done, so a failed read shows up only as an exception.
                return EGTPResults.Done;
            });
        }

        private static void Run(IServiceProvider services, ITreeView treeView, IEnumerable<Terminal> terminals,
                                string errorText, Func<RACS4Subsystem, Terminal, EGTPResults> job)
        {
            var viewLoader = services.GetService<IViewLoader>();
            var errors = new List<string>();
            viewLoader.ShowWaitDialog(treeView, CommunicationText, StandardWaitDialogMessages.PleaseWaitTitle, false);
            try
            {
                foreach (var terminal in terminals)
                {
                    try
                    {
                        // A new Container and subsystem for each terminal; the Container is
                        // disposed when this terminal is done.
                        using (var components = new Container())
                        {
                            var subsystem = new RACS4Subsystem(components);
                            subsystem.CommunicationChannel = new RACSChannel(RACSChannelType.LAN, terminal.IPAddress, terminal.IpPort)
                                                                 {
                                                                     Passw = terminal.Password
                                                                 };
                            // SetActiveController must get the same terminal.ID that AddController
                            // registered.
                            subsystem.OpenChannel();
                            subsystem.AddController(new RACSController(terminal.Name, RACSControllerType.RTAT, terminal.ID,
                                                                       terminal.IPAddress, terminal.IpPort));
                            subsystem.SetActiveController(terminal.ID);
                            var result = job(subsystem, terminal);
                            // Reached only when the job returns; if it throws, the channel is not
                            // closed here and the catch below records the error.
                            subsystem.CloseChannel();
                            if (result != EGTPResults.Done)
                            {
                                // The error line is the formatted text, a line break, then the
                                // EGTPResults value.
                                errors.Add(string.Format(errorText, terminal.Name) + Environment.NewLine + result);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        errors.Add(ExceptionHelper.GetErrorText(string.Format(errorText, terminal.Name), e));
                    }
                }
            }
            finally
            {
                // Closed in finally, so the dialog also goes away when enumerating the terminals
                // throws, which no per-terminal catch handles.
                viewLoader.CloseWaitDialog();
            }
            // Nothing is shown when every terminal succeeds; with two failed terminals, one
            // message holds both entries, separated by a line break.
            if (errors.Count > 0)
            {
                treeView.ShowError(string.Join(Environment.NewLine, errors.ToArray()));
            }
        }
    }
}
