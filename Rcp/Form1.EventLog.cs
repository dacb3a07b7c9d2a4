/*
 * Sets up the event log branch of the configuration tree, a status bar, and two change notifiers
 * that report into that bar. ShowEventLog registers the presenters, adds the two status labels,
 * starts the event log notifier and registers this form with both notifiers. StopNotifiers undoes
 * the registrations on disposal, and _notifiersRunning makes it run at most once. New entries
 * arrive on the notifier's polling thread and are passed by BeginInvoke to ShowNewEventLogEntries,
 * which updates the label and reloads the branch while keeping open year nodes open. Import status
 * updates write straight to the second label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dratara.Application.Services.Core.ServerProxy;
using Dratara.Application.Views.TreeView.Core;
using Dratara.Application.Views.TreeView.Core.TreeNode;
using Dratara.Rcp.Application.Presenters.StandardView;
using Dratara.Rcp.Application.Presenters.TreeView;
using Dratara.Rcp.Application.Services.Data;
using Dratara.Rcp.Application.Services.Synchronization;
using Dratara.Rcp.Application.Views.TreeView;
using Dratara.Rcp.Domain.Entities;

namespace RACSControllersSDK
{
    /// <summary>
    /// The event log branch of the configuration tree and the change notifiers: the window's
    /// status bar shows what they report, and new event log entries refresh the branch.
    /// </summary>
    public partial class Form1 : IEventLogObserver, IAutomaticImportOfRcpEventsObserver
    {
        /// <summary>
        /// Set once both notifiers have this form as observer. The first StopNotifiers call clears
        /// it, so any later call does nothing.
        /// </summary>
        private bool _notifiersRunning;

        /// <summary>
        /// Assigned in ShowEventLog before either notifier gets this form as observer, so the
        /// updates that write to it find it set.
        /// </summary>
        public ToolStripStatusLabel EventLogStatus { get; private set; }

        public ToolStripStatusLabel AutomaticImportStatus { get; private set; }

        private void ShowEventLog(IServerProxy server)
        {
            // The factory ignores its key and passes this form as the main window, so event log
            // lists open over it.
            PresenterManager.Register<IEventLogEntryMasterDetailsViewPresenter>(key => new EventLogEntryMasterDetailsViewPresenter(Services, this));
            new RootEventLogsTreeNodeViewPresenter(Services, null).View = TreeNodes.RootEventLogsTreeNodeView;
            new RootEventLogYearFilterTreeNodeViewPresenter(Services, null).View = TreeNodes.RootEventLogYearFilterTreeNodeView;
            new RootEventLogMonthFilterTreeNodeViewPresenter(Services, null).View = TreeNodes.RootEventLogMonthFilterTreeNodeView;
            ConfigurationTree.ShowNodes(TreeNodes, TreeNodes.RootEventLogsTreeNodeView);

            // Spring makes this label take the strip's free width, which pushes the import label
            // to the right end.
            EventLogStatus = new ToolStripStatusLabel { Spring = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            AutomaticImportStatus = new ToolStripStatusLabel();
            var statusBar = new StatusStrip();
            statusBar.Items.AddRange(new ToolStripItem[] { EventLogStatus, AutomaticImportStatus });
            Controls.Add(statusBar);

            // Init comes before any use of Instance. The event log notifier gets the proxy service
            // and is started here, while the import notifier is only initialised and then
            // registered with.
            EventLogChangesNotifier.Init(server.GetService<IEventLogEntryProxyService>());
            EventLogChangesNotifier.Instance.RegistryObserver(this);
            EventLogChangesNotifier.Instance.Start();
            AutomaticImportOfRcpEventNotifier.Init(server);
            AutomaticImportOfRcpEventNotifier.Instance.RegisterObserver(this);
            _notifiersRunning = true;
            // Closing the window disposes it.
            Disposed += (sender, e) => StopNotifiers();
        }

        private void StopNotifiers()
        {
            if (_notifiersRunning)
            {
                _notifiersRunning = false;
                EventLogChangesNotifier.Instance.UnRegisterObserver(this);
                EventLogChangesNotifier.Instance.Stop();
                AutomaticImportOfRcpEventNotifier.Instance.UnRegisterObserver(this);
            }
        }

        /// <summary>Runs on the notifier's polling thread.</summary>
        void IEventLogObserver.Update(IList<EventLogEntry> newEntries)
        {
            // Empty batches change nothing. Without a window handle BeginInvoke would throw, so
            // updates that arrive before the handle exists or after it is destroyed are dropped.
            if (newEntries.Count > 0 && IsHandleCreated)
            {
                // BeginInvoke queues the refresh on the window's thread and returns at once, so
                // the polling thread never waits for the tree reload.
                BeginInvoke(new Action(() => ShowNewEventLogEntries(newEntries)));
            }
        }

        private void ShowNewEventLogEntries(IList<EventLogEntry> newEntries)
        {
            // Update posts only non-empty lists, so Last always has an entry. For example, 3 new
            // entries show a count of 3 with the third entry's date and description.
            var last = newEntries.Last();
            EventLogStatus.Text = string.Format("Nowe zdarzenia: {0}, ostatnie {1:yyyy-MM-dd HH:mm:ss} {2}",
                                                newEntries.Count, last.Date, last.Description);

            // The branch is read again: the root, its years and the months of the years that were open.
            var root = ConfigurationTree.FindNode(x => x.ViewType == typeof(IRootEventLogsTreeNodeView));
            var rootData = (TreeNodeData)root.Tag;
            // The view is pointed at the root's own data before GetNodeData, so the reload applies
            // to this node.
            TreeNodes.RootEventLogsTreeNodeView.CurrentNodeData = rootData;
            ((IBaseTreeNodeViewEvents)TreeNodes.RootEventLogsTreeNodeView).GetNodeData();
            // A collapsed root needs nothing more. An expanded one is expanded again after its
            // data is read.
            if (root.IsExpanded)
            {
                // Ids are kept rather than nodes, because the year nodes are looked up again in
                // root.Nodes after ExpandNode. For example, if years with Ids 5 and 7 were open,
                // those two are expanded again and any other year stays closed.
                var openYears = root.Nodes.Cast<TreeNode>().Where(x => x.IsExpanded).Select(x => ((TreeNodeData)x.Tag).Id).ToList();
                ConfigurationTree.ExpandNode(rootData);
                foreach (var year in root.Nodes.Cast<TreeNode>().Where(x => openYears.Contains(((TreeNodeData)x.Tag).Id)))
                {
                    year.Expand();
                }
            }
        }

        /// <summary>Runs on the window's thread (the notifier's timer).</summary>
        void IAutomaticImportOfRcpEventsObserver.Update(int lastSynchronizationStatus, string lastSynchronizationMessage,
                                                         DateTime lastSynchronizationTimestamp)
        {
            // Shows the readable status, the raw code, the message and the time. An unknown code
            // leaves the first part empty: code 3 gives an empty label followed by "(3, message)".
            AutomaticImportStatus.Text = string.Format("Import automatyczny: {0} ({1}, {2}) {3:HH:mm:ss}",
                                                       AutomaticImportStatusText(lastSynchronizationStatus),
                                                       lastSynchronizationStatus, lastSynchronizationMessage,
                                                       lastSynchronizationTimestamp);
        }

        /// <summary>The notifier's status codes, as its comments tell them.</summary>
        private static string AutomaticImportStatusText(int status)
        {
            // Any code other than the five listed falls through to the empty string.
            switch (status)
            {
                case 10: return "import zdarzeń włączony";
                case 7: return "pora importu zdarzeń";
                case 11: return "import pracowników włączony";
                case 9: return "wyłączony lub nieustawiony";
                case 1: return "błąd odczytu ustawień";
            }
            return "";
        }
    }
}
