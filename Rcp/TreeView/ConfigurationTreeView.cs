/*
 * Hosts the configuration tree. Each WinForms node carries a TreeNodeData in its Tag, and the node
 * view registered for that data's ViewType, looked up in the TreeNodes given to ShowNodes,
 * supplies root data, child data and commands. Children are loaded lazily: a node whose data
 * reports children gets an empty placeholder child so it shows an expander, and each expand
 * replaces the children with freshly read ones. A map from TreeNodeData to TreeNode lets the
 * presenter-facing methods reach a node by its data, so nodes must be entered into it on creation
 * and removed when dropped. Every menu command and the double-click go through Run, which sets the
 * view's CurrentNodeData and turns exceptions into error boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Dratara.Application.Presenters.Core;
using Dratara.Application.Services.Core;
using Dratara.Application.Views.TreeView.Core;
using Dratara.Application.Views.TreeView.Core.TreeNode;
using IServiceProvider = Dratara.Application.Services.Core.IServiceProvider;

namespace Dratara.Rcp.Application.Views.TreeView
{
    /// <summary>
    /// The configuration tree control. Each node keeps its TreeNodeData in Tag; the node view of
    /// its ViewType answers for it. Child nodes are read each time a node is expanded. A node's
    /// context menu offers its view's commands, the commands of its parent's view that act on a
    /// node of its kind (AssignCalendarToEmployee on an employee), and open list, add, edit and
    /// delete.
    /// </summary>
    public class ConfigurationTreeView : System.Windows.Forms.TreeView, IConfigurationTreeView
    {
        private readonly IServiceProvider _services;
        /// <summary>
        /// Keys use TreeNodeData's own equality; entries must be removed through Forget or
        /// RemoveNode when nodes go, or lookups would return detached nodes.
        /// </summary>
        private readonly Dictionary<TreeNodeData, TreeNode> _treeNodes = new Dictionary<TreeNodeData, TreeNode>();
        private TreeNodes _nodeViews;
        // The node ExpandNode has just read, which BeforeExpand does not read again.
        private TreeNode _readNode;

        public ConfigurationTreeView(IServiceProvider services)
        {
            _services = services;
            ImageList = new ImageList();
            HideSelection = false;
            // Any expand not started by ExpandNode rereads the children, throwing away the old
            // ones, the placeholder included.
            BeforeExpand += (sender, e) => { if (e.Node != _readNode) LoadChildNodes(e.Node); };
            NodeMouseClick += OnNodeMouseClick;
            // Double-click opens the node's list; here a NotSupportedException stays silent
            // (false), while other errors are shown.
            NodeMouseDoubleClick += (sender, e) => Run(e.Node, ViewOf(e.Node), view => view.ShowDocumentView(), false);
        }

        /// <summary>
        /// Shows the given root nodes; their presenters must be set as the views' handlers.
        /// </summary>
        public void ShowNodes(TreeNodes nodeViews, params IBaseTreeNodeView[] rootNodeViews)
        {
            _nodeViews = nodeViews;
            // Only views with a handler attached contribute images, and a key already in the
            // ImageList keeps its first image.
            foreach (var view in nodeViews.GetNodeViews().Where(x => x.BaseEventsHandler != null))
            {
                foreach (var image in ((IBaseTreeNodeViewEvents)view).GetUsedNodeImages())
                {
                    if (!ImageList.Images.ContainsKey(image.Key))
                    {
                        ImageList.Images.Add(image.Key, image.Image);
                    }
                }
            }
            foreach (var view in rootNodeViews)
            {
                // The root is read with no current node; a view that returns null adds no root.
                view.CurrentNodeData = null;
                var data = ((IBaseTreeNodeViewEvents)view).GetNodeData();
                if (data != null)
                {
                    Nodes.Add(CreateTreeNode(data));
                }
            }
        }

        /// <summary>The node view that answers for the node.</summary>
        public IBaseTreeNodeView ViewOf(TreeNode node)
        {
            var data = node.Tag as TreeNodeData;
            // Null for a node without TreeNodeData, such as the placeholder child.
            return data == null ? null : _nodeViews.GetNodeView(data.ViewType);
        }

        public TreeNode FindNode(Func<TreeNodeData, bool> match)
        {
            // Searches only nodes still in the map and returns the first match in dictionary
            // order, or null.
            return _treeNodes.Where(x => match(x.Key)).Select(x => x.Value).FirstOrDefault();
        }

        #region Nodes

        private TreeNode CreateTreeNode(TreeNodeData data)
        {
            var node = new TreeNode(data.Caption) { Tag = data, ImageKey = data.ImageKey, SelectedImageKey = data.ImageKey };
            if (data.ChildNodesCount > 0)
            {
                // Tagless placeholder: it gives the node an expander and is replaced when the node
                // is expanded.
                node.Nodes.Add(new TreeNode());
            }
            // Indexer assignment, so data equal to an earlier key takes that entry over for this
            // node.
            _treeNodes[data] = node;
            return node;
        }

        private void LoadChildNodes(TreeNode node)
        {
            var view = ViewOf(node);
            // The view must see this node as current before GetNodeData and GetChildNodesData are
            // called.
            view.CurrentNodeData = (TreeNodeData)node.Tag;
            // A presenter keeps what it read of its node (an event log year) for its other calls,
            // so the node is read again before them.
            ((IBaseTreeNodeViewEvents)view).GetNodeData();
            var childNodes = ((IBaseTreeNodeViewEvents)view).GetChildNodesData();
            // Old children and their descendants leave the map before they are cleared, so Find
            // and FindNode cannot return them.
            Forget(node.Nodes);
            node.Nodes.Clear();
            foreach (var data in childNodes)
            {
                node.Nodes.Add(CreateTreeNode(data));
            }
        }

        /// <summary>
        /// Removes the data of these nodes and of all their descendants from the map, deepest
        /// first; the tree itself is not changed.
        /// </summary>
        private void Forget(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                Forget(node.Nodes);
                var data = node.Tag as TreeNodeData;
                if (data != null)
                {
                    _treeNodes.Remove(data);
                }
            }
        }

        private IEnumerable<TreeNode> Find(Type type, object id)
        {
            // A node matches when its Id equals id and its ViewType is the type itself or the
            // interface named after it, so type Employee also matches IEmployeeTreeNodeView.
            // ToList fixes the matches before the caller walks them.
            return _treeNodes.Where(x => Equals(x.Key.Id, id) && x.Key.ViewType != null
                                         && (x.Key.ViewType == type || x.Key.ViewType.Name == "I" + type.Name + "TreeNodeView"))
                .Select(x => x.Value).ToList();
        }

        #endregion

        #region Context menu

        private void OnNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Right-click also selects the node, which the WinForms TreeView does not do by
                // itself.
                SelectedNode = e.Node;
                BuildContextMenu(e.Node).Show(this, e.Location);
            }
        }

        public ContextMenuStrip BuildContextMenu(TreeNode node)
        {
            var menu = new ContextMenuStrip();
            var view = ViewOf(node);
            if (view == null)
            {
                return menu;
            }
            // A command named ...To<Kind> acts on a node of that kind: the view's own such
            // commands are offered on its nodes of that kind, a parent's on the child nodes.
            var kind = Regex.Replace(((TreeNodeData)node.Tag).ViewType.Name, "^I(.*)TreeNodeView$", "$1");
            // From the node's own view: commands with no target, and those whose target ends the
            // kind, so a ...ToTerminal command appears on a Terminal node.
            foreach (var method in CommandMethods(view).Where(x => Target(x) == null || kind.EndsWith(Target(x))))
            {
                // Invoked by reflection, so a command's exception arrives wrapped in
                // TargetInvocationException, which Run unwraps.
                AddItem(menu, method.Name, node, view, x => method.Invoke(x, null));
            }
            var parentView = node.Parent == null ? null : ViewOf(node.Parent);
            if (parentView != null)
            {
                // From the parent's view only commands targeting exactly this kind, e.g.
                // OnAssignCalendarToEmployee on an Employee child; its untargeted commands are not
                // offered.
                foreach (var method in CommandMethods(parentView).Where(x => Target(x) == kind))
                {
                    AddItem(menu, method.Name, node, parentView, x => method.Invoke(x, null));
                }
            }
            // The separator appears only when command items stand above it.
            if (menu.Items.Count > 0)
            {
                menu.Items.Add(new ToolStripSeparator());
            }
            // Standard items come last; because AddItem skips captions already present, a view
            // declaring OnAddCommand itself keeps its own item and this one is dropped.
            AddItem(menu, "ShowDocumentView", node, view, x => x.ShowDocumentView());
            AddItem(menu, "OnAddCommand", node, view, x => x.OnAddCommand());
            // Edit and delete need ITreeNodeViewEvents; open and add are offered for any view.
            if (view is ITreeNodeViewEvents)
            {
                AddItem(menu, "OnEditCommand", node, view, x => ((ITreeNodeViewEvents)x).OnEditCommand());
                AddItem(menu, "OnDeleteCommand", node, view, x => ((ITreeNodeViewEvents)x).OnDeleteCommand());
            }
            return menu;
        }

        private static IEnumerable<MethodInfo> CommandMethods(IBaseTreeNodeView view)
        {
            // DeclaredOnly keeps to methods declared on the view's own class; a command is a
            // public instance method named On... with no parameters returning void.
            return view.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(x => x.Name.StartsWith("On") && x.ReturnType == typeof(void) && x.GetParameters().Length == 0);
        }

        private static string Target(MethodInfo command)
        {
            // The target is one capitalised word after To at the end, with an optional Command
            // suffix: OnSendConfigurationToTerminalCommand gives Terminal, while
            // OnSendConfigurationToAllTeminalasCommand gives null because two words follow To.
            var match = Regex.Match(command.Name, "To([A-Z][a-z]+)(Command)?$");
            return match.Success ? match.Groups[1].Value : null;
        }

        private void AddItem(ContextMenuStrip menu, string command, TreeNode node, IBaseTreeNodeView view,
                             Action<IBaseTreeNodeViewEvents> action)
        {
            var caption = Caption(command);
            // Captions, not names, are compared, so OnAssignCalendarToGroup and
            // OnAssignCalendarToGroupCommand give one item, the first one added.
            if (menu.Items.Cast<ToolStripItem>().Any(x => x.Text == caption))
            {
                return;
            }
            var item = new ToolStripMenuItem(caption) { Name = command };
            // The item remembers the node and view it was built for; true makes an unsupported
            // command show a message.
            item.Click += (sender, e) => Run(node, view, action, true);
            menu.Items.Add(item);
        }

        private static string Caption(string command)
        {
            // Known commands get fixed captions; any other name falls through to a caption built
            // from the name.
            switch (command)
            {
                case "ShowDocumentView": return "Otwórz listę";
                case "OnAddCommand": return "Dodaj...";
                case "OnEditCommand": return "Edytuj...";
                case "OnDeleteCommand": return "Usuń";
                case "OnSendConfigurationToTerminalCommand": return "Wyślij konfigurację do terminala";
                case "OnReadEventsFromTerminalCommand": return "Odczytaj zdarzenia z terminala";
                case "OnSendConfigurationToAllTeminalasCommand": return "Wyślij konfigurację do wszystkich terminali";
                case "OnReadEventsFromAllTerminalsCommand": return "Odczytaj zdarzenia ze wszystkich terminali";
                case "OnAddNewEmployee": return "Dodaj pracownika...";
                case "OnAssignEmployees": return "Przypisz pracowników...";
                case "OnAssignCalendarToGroup":
                case "OnAssignCalendarToGroupCommand": return "Przypisz kalendarz grupie...";
                case "OnAssignCalendarToEmployee": return "Przypisz kalendarz pracownikowi...";
                case "OnEditCalendarDateListCommand": return "Edytuj dni kalendarza...";
                case "OnCopyCalendarCommand": return "Kopiuj kalendarz...";
            }
            // OnAssignCalendarToGroupCommand -> "Assign calendar to group"
            var words = Regex.Replace(Regex.Replace(command, "^On|Command$", ""), "(?<=[a-z])(?=[A-Z])", " ");
            // Only the first letter keeps its case: OnSendConfigurationToTerminal becomes "Send
            // configuration to terminal".
            return words.Substring(0, 1) + words.Substring(1).ToLowerInvariant();
        }

        /// <summary>
        /// Runs a command for the node: the view's CurrentNodeData is set to the node it acts on
        /// (for a parent's command, the parent) while the node is the selected one.
        /// </summary>
        private void Run(TreeNode node, IBaseTreeNodeView view, Action<IBaseTreeNodeViewEvents> action, bool reportNotSupported)
        {
            // A null view, as for the placeholder, has nothing to run.
            if (view == null)
            {
                return;
            }
            SelectedNode = node;
            // A view other than the node's own is its parent's (see BuildContextMenu), so the
            // command acts on the parent node.
            var target = view == ViewOf(node) ? node : node.Parent;
            view.CurrentNodeData = (TreeNodeData)target.Tag;
            // GetNodeData rereads the target just before the command, as LoadChildNodes does, so
            // the presenter acts on this node's current data.
            try
            {
                ((IBaseTreeNodeViewEvents)view).GetNodeData();
                action((IBaseTreeNodeViewEvents)view);
            }
            catch (TargetInvocationException e)
            {
                // The inner exception is reported, so its own message and the
                // NotSupportedException check apply.
                Report(e.InnerException, reportNotSupported);
            }
            catch (Exception e)
            {
                Report(e, reportNotSupported);
            }
        }

        private void Report(Exception e, bool reportNotSupported)
        {
            // A menu click tells the user the operation is unavailable for the node; a
            // double-click stays silent.
            if (e is NotSupportedException)
            {
                if (reportNotSupported)
                {
                    ShowError("Operacja niedostępna dla tego węzła.");
                }
                return;
            }
            ShowError(e.Message);
        }

        #endregion

        #region ITreeView

        IBaseTreeNodeView ITreeView.SelectedNode
        {
            get
            {
                var data = SelectedNode == null ? null : SelectedNode.Tag as TreeNodeData;
                // A new TreeNodeView wrapping the selected node's data on each get; no selection,
                // or the placeholder, gives null.
                return data == null ? null : new TreeNodeView(this) { CurrentNodeData = data };
            }
        }

        public void UpdateNodeData(Type type, object id, TreeNodeData nodeData)
        {
            // Each node found is updated in place: the TreeNodeData in its Tag, also the map key,
            // keeps its identity and only its fields are overwritten.
            foreach (var node in Find(type, id))
            {
                var data = (TreeNodeData)node.Tag;
                data.Caption = nodeData.Caption;
                data.ChildNodesCount = nodeData.ChildNodesCount;
                data.ImageKey = nodeData.ImageKey;
                data.Entity = nodeData.Entity;
                node.Text = data.Caption;
                node.ImageKey = node.SelectedImageKey = data.ImageKey;
                // A node that gains children gets a placeholder so it can be expanded; one whose
                // count drops keeps its present children until reloaded.
                if (data.ChildNodesCount > 0 && node.Nodes.Count == 0)
                {
                    node.Nodes.Add(new TreeNode());
                }
            }
        }

        public void ShowError(string message)
        {
            // The message box service is fetched from the service provider on each call.
            _services.GetService<IViewLoader>().ShowError(message, StandardMessageBoxTitles.Error);
        }

        public void ChangeFocusedNodeToSpecified(Type type, int id)
        {
            // Only the first matching node is focused, and its view is told the node is current,
            // as a click would.
            var node = Find(type, id).FirstOrDefault();
            if (node != null)
            {
                SelectedNode = node;
                ViewOf(node).CurrentNodeData = (TreeNodeData)node.Tag;
                node.EnsureVisible();
            }
        }

        public void AddChildNodeAndSelectIt(TreeNodeData parentNode, TreeNodeData childNode)
        {
            // The parent must be in the map, or the indexer throws KeyNotFoundException.
            // ExpandNode rereads its children, so the child is found there when the view already
            // reports it and is added by hand only otherwise.
            var parent = _treeNodes[parentNode];
            ExpandNode(parentNode);
            var child = parent.Nodes.Cast<TreeNode>().FirstOrDefault(x => x.Tag is TreeNodeData
                && ((TreeNodeData)x.Tag).ViewType == childNode.ViewType && Equals(((TreeNodeData)x.Tag).Id, childNode.Id));
            if (child == null)
            {
                child = CreateTreeNode(childNode);
                parent.Nodes.Add(child);
            }
            SelectedNode = child;
        }

        public void RemoveNode(TreeNodeData node)
        {
            TreeNode treeNode;
            if (_treeNodes.TryGetValue(node, out treeNode))
            {
                // Descendants leave the map, then the node's own entry, before the node is
                // detached from the tree; data not in the map is ignored.
                Forget(treeNode.Nodes);
                _treeNodes.Remove(node);
                treeNode.Remove();
            }
        }

        public TreeNodeData GetParentNodeData(TreeNodeData node)
        {
            // Throws KeyNotFoundException for data not in the map, as CollapseNode and ExpandNode
            // do; a root gives null.
            var parent = _treeNodes[node].Parent;
            return parent == null ? null : (TreeNodeData)parent.Tag;
        }

        public void CollapseNode(TreeNodeData node)
        {
            _treeNodes[node].Collapse();
        }

        public void ExpandNode(TreeNodeData node)
        {
            var treeNode = _treeNodes[node];
            // Children are read here directly; _readNode then stops the BeforeExpand raised by
            // Expand from reading them a second time, and is cleared so later expands by the user
            // reload as usual.
            LoadChildNodes(treeNode);
            _readNode = treeNode;
            treeNode.Expand();
            _readNode = null;
        }

        #endregion
    }
}
