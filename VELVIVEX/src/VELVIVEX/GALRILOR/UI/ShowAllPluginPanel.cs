/*
 * Shows, in a tree, the other side of the bindings for the target descriptor held by the base
 * panel. When the target is an event, the roots are sinks with their actions as children;
 * otherwise the roots are sources with their events as children. ShowBindings rebuilds the whole
 * tree through GetRoots. Each root fills itself in its constructor with either every child or only
 * the bound ones, depending on the show-all flag, and roots left without children are dropped.
 * BindingStatusChanged patches a single child in place and falls back to a full rebuild. The tree
 * handlers turn root clicks into selection of a child, report child selections and remember which
 * roots are expanded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using VELVIVEX.NEWAEM.Foundation;
using EventDescriptor = VELVIVEX.NEWAEM.Foundation.EventDescriptor;

namespace VELVIVEX.GALRILOR.UI
{
    internal sealed class ShowAllPluginPanel : BasePluginPanel
    {
        /// <summary>
        /// Leaves PluginsManager_ and NodesExpandedState_ unset. Building root nodes reads both, so
        /// ShowBindings depends on the constructor that takes a UIPluginsManager.
        /// </summary>
        public ShowAllPluginPanel()
        {
            this.InitializeComponent();
        }

        public ShowAllPluginPanel(UIPluginsManager pluginsManager)
        {
            this.InitializeComponent();
            this.PluginsManager_ = pluginsManager;
            // Expansion memory starts empty and outlives rebuilds, because ShowBindings and
            // NotDisplayed clear only the tree nodes and not this dictionary.
            this.NodesExpandedState_ = new Dictionary<string, bool>();
        }

        /// <summary>
        /// Base for a top-level group node. Its Tag holds the descriptor of a sink or source, and
        /// its Nodes are rebuilt from scratch each time ShowAll is assigned.
        /// </summary>
        private abstract class AbstractTreeRootNode : TreeNode
        {
            protected bool ShowAll_;

            protected ShowAllPluginPanel PluginPanel_;

            public bool ShowAll
            {
                // Write-only setter. It discards the current children and refills them from
                // GetAllChildNodes when true or from GetBoundOnlyChildNodes when false, storing
                // the flag only after the list is built.
                set
                {
                    this.Nodes.Clear();

                    List<TreeNode> nodes;
                    if (value)
                    {
                        nodes = this.GetAllChildNodes();
                    }
                    else
                    {
                        nodes = this.GetBoundOnlyChildNodes();
                    }
                    foreach (var node in nodes)
                    {
                        this.Nodes.Add(node);
                    }

                    this.ShowAll_ = value;
                }
            }

            protected VELVIVEX.GALRILOR.UI.Shared.IUIEventManager EventManager
            {
                get
                {
                    return this.PluginPanel_.EventManager_;
                }
            }

            protected UIPluginsManager PluginsManager
            {
                get 
                {
                    return this.PluginPanel_.PluginsManager_;
                }
            }

            /// <summary>
            /// The order matters: PluginPanel_ and Tag must be set before Text and ShowAll, because
            /// the subclasses' GetDispayableText and child builders read the descriptor from Tag
            /// and the managers from the panel.
            /// </summary>
            public AbstractTreeRootNode(ShowAllPluginPanel pluginPanel, AbstractDescriptor rootDescriptor, bool showAll)
            {
                this.PluginPanel_ = pluginPanel;
                this.Tag = rootDescriptor;
                this.Text = this.GetDispayableText();
                this.ShowAll = showAll;
                this.Name = rootDescriptor.Name;
                // Name is the descriptor name and also the key into NodesExpandedState_. A root
                // expands only if its last recorded state is true, so a name never seen before
                // stays collapsed.
                if (this.PluginPanel_.NodesExpandedState_.ContainsKey(this.Name)
                    && this.PluginPanel_.NodesExpandedState_[this.Name])
                {
                    this.Expand();
                }
            }

            protected abstract string GetDispayableText();
            protected abstract List<TreeNode> GetBoundOnlyChildNodes();

            /// <summary>
            /// Should return all the child nodes, even the one that aren't bound.
            /// </summary>
            protected abstract List<TreeNode> GetAllChildNodes();
        }

        /// <summary>
        /// Group node used when the panel's target is not an EventDescriptor; its children are
        /// EventChildTreeNode items paired with the target action.
        /// </summary>
        private sealed class SourceTreeRootNode : AbstractTreeRootNode
        {
            private SourceDescriptor Descriptor
            {
                get
                {
                    return this.Tag as SourceDescriptor;
                }
            }

            /// <summary>
            /// Null when the panel's target is not an ActionDescriptor, since "as" yields null on a
            /// type mismatch.
            /// </summary>
            private ActionDescriptor TargetAction
            {
                get 
                {
                    return this.PluginPanel_.TargetDescriptor_ as ActionDescriptor;
                }
            }

            public SourceTreeRootNode(ShowAllPluginPanel pluginPanel, SourceDescriptor sourceDescriptor, bool showAll) : base(pluginPanel, sourceDescriptor, showAll)
            {
            }

            protected override string GetDispayableText()
            {
                return this.PluginsManager.GetSourcePlugin(this.Descriptor.Name).GetDisplayableName(this.Descriptor);
            }

            /// <summary>
            /// Builds children only from the bindings between the target action and this source.
            /// Each child uses the EventChildTreeNode constructor that takes a BindingDescriptor,
            /// so the binding is known without a further lookup.
            /// </summary>
            protected override List<TreeNode> GetBoundOnlyChildNodes()
            {
                var boundEvents = this.EventManager.GetBoundEventsBySource(this.TargetAction, this.Descriptor);

                var retVal = new List<TreeNode>();
                foreach (var boundEvent in boundEvents)
                {
                    retVal.Add(new EventChildTreeNode(this.PluginPanel_, boundEvent));
                }
                return retVal;
            }

            /// <summary>
            /// Builds a child for every event the source offers, and each event node checks for
            /// itself whether it is bound to the target action.
            /// </summary>
            protected override List<TreeNode> GetAllChildNodes()
            {
                var events = this.EventManager.GetSourceEvents(this.Descriptor);

                var retVal = new List<TreeNode>();
                foreach (var eventDescriptor in events)
                {
                    retVal.Add(new EventChildTreeNode(this.PluginPanel_, eventDescriptor));
                }
                return retVal;
            }
        }

        /// <summary>
        /// Counterpart of SourceTreeRootNode for an event target: a sink group whose children are
        /// ActionChildTreeNode items, built either from bound actions or from all of the sink's
        /// actions.
        /// </summary>
        private sealed class SinkTreeRootNode : AbstractTreeRootNode
        {
            private SinkDescriptor Descriptor
            {
                get
                {
                    return this.Tag as SinkDescriptor;
                }
            }

            private EventDescriptor TargetEvent
            {
                get
                {
                    return this.PluginPanel_.TargetDescriptor_ as EventDescriptor;
                }
            }

            public SinkTreeRootNode(ShowAllPluginPanel pluginPanel, SinkDescriptor sinkDescriptor, bool showAll) : base(pluginPanel, sinkDescriptor, showAll)
            {
            }

            protected override string GetDispayableText()
            {
                // The sink plugin's GetDisplayableName takes no descriptor here, unlike the source
                // call in SourceTreeRootNode.
                return this.PluginsManager.GetSinkPlugin(this.Descriptor.Name).GetDisplayableName();
            }

            protected override List<TreeNode> GetBoundOnlyChildNodes()
            {
                var boundActions = this.EventManager.GetBoundActionsBySink(this.TargetEvent, this.Descriptor);

                var retVal = new List<TreeNode>();
                foreach (var boundAction in boundActions)
                {
                    retVal.Add(new ActionChildTreeNode(this.PluginPanel_, boundAction));
                }
                return retVal;
            }

            protected override List<TreeNode> GetAllChildNodes()
            {
                var actions = this.EventManager.GetSinkActions(this.Descriptor);

                var retVal = new List<TreeNode>();
                foreach (var actionDescriptor in actions)
                {
                    retVal.Add(new ActionChildTreeNode(this.PluginPanel_, actionDescriptor));
                }
                return retVal;
            }
        }

        /// <summary>
        /// Base for a leaf item. Tag and Name both come from the descriptor, so the panel's
        /// BindingStatusChanged can find the node by descriptor.Name inside its root. Binding_
        /// holds the binding the node represents, if any.
        /// </summary>
        private abstract class AbstractChildNode : TreeNode
        {
            protected ShowAllPluginPanel PluginPanel_;

            protected AbstractDescriptor Descriptor_;

            protected BindingDescriptor Binding_;
            
            public AbstractDescriptor Descriptor
            {
                get
                {
                    return this.Descriptor_;
                }
            }

            public BindingDescriptor Binding
            {
                get
                {
                    return this.Binding_;
                }
            }

            protected bool ShowAll
            {
                get
                {
                    return this.PluginPanel_.ShowAll_;
                }
            }

            protected VELVIVEX.GALRILOR.UI.Shared.IUIEventManager EventManager
            {
                get
                {
                    return this.PluginPanel_.EventManager_;
                }
            }

            protected UIPluginsManager PluginsManager
            {
                get
                {
                    return this.PluginPanel_.PluginsManager_;
                }
            }

            public AbstractChildNode(ShowAllPluginPanel pluginPanel, AbstractDescriptor descriptor)
            {
                this.PluginPanel_ = pluginPanel;
                this.Descriptor_ = descriptor;
                this.Name = descriptor.Name;
                this.Tag = descriptor;
            }
            
            /// <summary>
            /// Used by the bound-only lists, where the binding is known up front and stored as
            /// given.
            /// </summary>
            public AbstractChildNode(ShowAllPluginPanel pluginPanel, AbstractDescriptor descriptor, BindingDescriptor bindingDescriptor)
                :this(pluginPanel, descriptor)
            {
                this.Binding_ = bindingDescriptor;
            }

            /// <summary>
            /// Resets to the plain colours first and uses the bound colours only in show-all mode.
            /// In bound-only mode every listed item is bound, so nothing is highlighted. For
            /// example, with ShowAll_ false and isBound true the node keeps the plain colours.
            /// </summary>
            protected void UpdateBindingColors(bool isBound)
            {
                this.BackColor = this.PluginPanel_.ItemBackground_;
                this.ForeColor = this.PluginPanel_.ItemForeground_;
                if (this.ShowAll && isBound)
                {
                    this.BackColor = this.PluginPanel_.BoundItemBackground_;
                    this.ForeColor = this.PluginPanel_.BoundItemForeground_;
                }
            }

            /// <summary>
            /// This method is called in order the binding status change (creation/destruction)
            ///  of the represented binding.
            /// </summary>
            public abstract void BindingStatusChanged(bool isBound);
        }

        private sealed class EventChildTreeNode : AbstractChildNode
        {
            private ActionDescriptor TargetAction
            {
                get 
                {
                    return this.PluginPanel_.TargetDescriptor_ as ActionDescriptor;
                }
            }

            /// <summary>
            /// Show-all path: asks the event manager whether this event and the target action are
            /// bound. If so, it colours the node and creates its binding through
            /// BindingStatusChanged(true).
            /// </summary>
            public EventChildTreeNode(ShowAllPluginPanel pluginPanel, EventDescriptor eventDescriptor) : base(pluginPanel, eventDescriptor)
            {
                if (this.EventManager.AreBound(eventDescriptor, this.TargetAction))
                {
                    this.BindingStatusChanged(true);
                }

                this.Text = this.PluginsManager.GetSourcePlugin(eventDescriptor.SourceName).GetDisplayableName(eventDescriptor);
            }

            /// <summary>
            /// Bound-only path: the event descriptor is looked up by the binding's source and event
            /// names before the base constructor runs, and the node is painted with the plain
            /// colours.
            /// </summary>
            public EventChildTreeNode(ShowAllPluginPanel pluginPanel, BindingDescriptor bindingDescriptor)
                : base(pluginPanel, pluginPanel.EventManager_.GetEventDescriptor(bindingDescriptor.SourceName, bindingDescriptor.EventName), bindingDescriptor)
            {
                this.UpdateBindingColors(false);
                this.Text = this.PluginsManager.GetSourcePlugin(bindingDescriptor.SourceName).GetDisplayableName(this.Descriptor_ as EventDescriptor);
            }

            /// <summary>
            /// A bound state builds a fresh BindingDescriptor from the target action and this
            /// event. An unbound state replaces it with an empty BindingDescriptor, which
            /// TreeView__AfterSelect recognises by its null SinkName.
            /// </summary>
            public override void BindingStatusChanged(bool isBound)
            {
                this.UpdateBindingColors(isBound);
                if (isBound)
                {
                    this.Binding_ = new BindingDescriptor(this.TargetAction, this.Descriptor_ as EventDescriptor, true);
                }
                else
                {
                    this.Binding_ = new BindingDescriptor();
                }
            }
        }

        private sealed class ActionChildTreeNode : AbstractChildNode
        {
            private EventDescriptor TargetEvent
            {
                get 
                {
                    return this.PluginPanel_.TargetDescriptor_ as EventDescriptor;
                }
            }

            /// <summary>
            /// Unlike the event node, this sets the colours and binding directly instead of going
            /// through BindingStatusChanged; the outcome is the same.
            /// </summary>
            public ActionChildTreeNode(ShowAllPluginPanel pluginPanel, ActionDescriptor actionDescriptor) : base(pluginPanel, actionDescriptor)
            {
                if (this.EventManager.AreBound(this.TargetEvent, actionDescriptor))
                {
                    this.UpdateBindingColors(true);
                    this.Binding_ = new BindingDescriptor(actionDescriptor, this.TargetEvent, true);
                }

                this.Text = this.PluginsManager.GetSinkPlugin(actionDescriptor.SinkName).GetDisplayableName(actionDescriptor);
            }

            /// <summary>
            /// Action counterpart of the binding-based event constructor: the action descriptor is
            /// looked up by the binding's sink and action names.
            /// </summary>
            public ActionChildTreeNode(ShowAllPluginPanel pluginPanel, BindingDescriptor bindingDescriptor)
                : base(pluginPanel, pluginPanel.EventManager_.GetActionDescriptor(bindingDescriptor.SinkName, bindingDescriptor.ActionName), bindingDescriptor)
            {
                this.UpdateBindingColors(false);
                this.Text = this.PluginsManager.GetSinkPlugin(bindingDescriptor.SinkName).GetDisplayableName(this.Descriptor_ as ActionDescriptor);
            }

            /// <summary>
            /// Same as the event version, with the action passed first to the BindingDescriptor
            /// constructor.
            /// </summary>
            public override void BindingStatusChanged(bool isBound)
            {
                this.UpdateBindingColors(isBound);
                if (isBound)
                {
                    this.Binding_ = new BindingDescriptor(this.Descriptor_ as ActionDescriptor, this.TargetEvent, true);
                }
                else
                {
                    this.Binding_ = new BindingDescriptor();
                }
            }
        }

        private UIPluginsManager PluginsManager_;

        /// <summary>
        /// Expansion state of each root, keyed by node Name. AfterExpand and BeforeCollapse write
        /// it, and the root constructor reads it.
        /// </summary>
        private Dictionary<string, bool> NodesExpandedState_;

        /// <summary>
        /// The last root collapsed and when it happened. BeforeSelect uses these to recognise a
        /// select that arrives right after a collapse.
        /// </summary>
        private TreeNode LastColapsed_;
        private DateTime TimeColapsed_;

        /// <summary>
        /// Replaces every root with a fresh set from GetRoots, which reads TargetDescriptor_ and
        /// ShowAll_ after the base call.
        /// </summary>
        public override void ShowBindings(AbstractDescriptor descriptor, bool showAll)
        {
            base.ShowBindings(descriptor, showAll);

            this.TreeView_.Nodes.Clear();
            var roots = this.GetRoots();

            this.TreeView_.Nodes.AddRange(roots.ToArray());
        }

        public override void NotDisplayed()
        {
            base.NotDisplayed();

            this.TreeView_.Nodes.Clear();
        }

        /// <summary>
        /// Updates a single item in place. The tree is rebuilt only when a newly bound item is not
        /// listed yet. Any descriptor that is not an ActionDescriptor is treated as an EventDescriptor.
        /// </summary>
        public override void BindingStatusChanged(AbstractDescriptor descriptor, bool isBound)
        {
            // The group is found by plugin name: the sink name for an action, otherwise the source
            // name.
            string rootName = null;
            if (descriptor is ActionDescriptor)
            {
                rootName = (descriptor as ActionDescriptor).SinkName;
            }
            else
            {
                rootName = (descriptor as EventDescriptor).SourceName;
            }

            // TreeNodeCollection's string indexer looks up by node Name and returns null when no
            // node has that name. A missing root therefore also means a missing child.
            var root = this.TreeView_.Nodes[rootName];
            var childNode = root == null ? null : root.Nodes[descriptor.Name] as ShowAllPluginPanel.AbstractChildNode;

            // An item that is not listed yet appears only once bound, so the groups are rebuilt.
            if (childNode == null)
            {
                if (isBound)
                {
                    this.ShowBindings(this.TargetDescriptor_, this.ShowAll_);
                    this.TreeView_.Refresh();
                }
                // An unlisted item that becomes unbound needs no change.
                return;
            }

            // In bound-only mode an unbound item leaves the list, and its root goes too once it is
            // empty, which keeps the rule from GetRoots that no childless root is shown. In
            // show-all mode the node stays and only its colours and binding change.
            if (!this.ShowAll_ && !isBound)
            {
                root.Nodes.Remove(childNode);
                if (root.Nodes.Count == 0)
                {
                    this.TreeView_.Nodes.Remove(root);
                }
            }
            else
            {
                childNode.BindingStatusChanged(isBound);
            }

            this.TreeView_.Refresh();
        }

        /// <summary>
        /// Only leaf selections are reported. An empty binding, whose SinkName is null, sends just
        /// the descriptor; otherwise the binding is passed along with it.
        /// </summary>
        private void TreeView__AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Node is ShowAllPluginPanel.AbstractChildNode)
                {
                    var childNode = e.Node as ShowAllPluginPanel.AbstractChildNode;
                    if (childNode.Binding.SinkName == null)
                    {
                        this.OnSelectionChanged(childNode.Descriptor);
                    }
                    else
                    {
                        this.OnSelectionChanged(childNode.Descriptor, childNode.Binding);
                    }
                }
            }

            catch (GALRILORNotSynchronizedException exception)
            {
                exception.HandleNotSynchronizedCondition();
            }
        }



        /// <summary>
        /// A root is never selected, because the selection is cancelled. Instead, the root's first
        /// child is selected unless the current selection already sits under this root. A collapsed
        /// root is also expanded, except when the same root was collapsed less than 100 ms earlier.
        /// </summary>
        private void TreeView__BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                if (e.Node is ShowAllPluginPanel.AbstractTreeRootNode)
                {
                    if (!e.Node.IsExpanded)
                    {
                        bool doExpand = false;
                        if (this.LastColapsed_ != e.Node)
                        {
                            doExpand = true;
                        }
                        else if (TimeSpan.FromTicks(DateTime.Now.Ticks - this.TimeColapsed_.Ticks).TotalMilliseconds > 100)
                        {
                            doExpand = true;
                        }
                        if (doExpand)
                        {
                            e.Node.Expand();
                        }
                    }
                    e.Cancel = true;
                    var selectedNode = this.TreeView_.SelectedNode;
                    if (selectedNode == null || (selectedNode != null && e.Node != selectedNode.Parent))
                    {
                        if (e.Node.Nodes.Count > 0)
                        {
                            // Assigning SelectedNode raises the select events for the child, so
                            // AfterSelect reports it through OnSelectionChanged.
                            this.TreeView_.SelectedNode = e.Node.Nodes[0];
                        }
                    }
                }
            }

            catch (GALRILORNotSynchronizedException exception)
            {
                exception.HandleNotSynchronizedCondition();
            }
        }

        private void TreeView__AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Recorded by name so that the next rebuild reopens this root.
            this.NodesExpandedState_[e.Node.Name] = true;
        }       

        private void TreeView__BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            this.NodesExpandedState_[e.Node.Name] = false;
            // Stores the node and the collapse time for the 100 ms check in BeforeSelect.
            this.LastColapsed_ = e.Node;
            this.TimeColapsed_ = DateTime.Now;
        }

        /// <summary>
        /// Builds sink roots when the target is an EventDescriptor and source roots otherwise. Each
        /// root fills its children in its constructor, so Nodes.Count is known right away. Roots
        /// without children, such as a sink with no action bound to the target in bound-only mode,
        /// are left out.
        /// </summary>
        private List<AbstractTreeRootNode> GetRoots()
        {
            var roots = new List<AbstractTreeRootNode>();
            if (this.TargetDescriptor_ is EventDescriptor)
            {
                foreach (var sink in this.EventManager_.GetSinks())
                {
                    var root = new ShowAllPluginPanel.SinkTreeRootNode(this, sink, this.ShowAll_);
                    if (root.Nodes.Count > 0)
                    {
                        roots.Add(root); 
                    }
                }
            }
            else
            {
                foreach (var source in this.EventManager_.GetSources())
                {
                    var root = new ShowAllPluginPanel.SourceTreeRootNode(this, source, this.ShowAll_);
                    if(root.Nodes.Count > 0)
                    {
                        roots.Add(root);
                    }
                }
            }


            return roots;
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.TreeView_ = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // TreeView_
            // 
            this.TreeView_.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TreeView_.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeView_.FullRowSelect = true;
            this.TreeView_.Location = new System.Drawing.Point(0, 0);
            this.TreeView_.Name = "TreeView_";
            this.TreeView_.ShowLines = false;
            this.TreeView_.Size = new System.Drawing.Size(326, 332);
            this.TreeView_.TabIndex = 0;
            this.TreeView_.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.TreeView__BeforeCollapse);
            this.TreeView_.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeView__AfterSelect);
            this.TreeView_.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.TreeView__BeforeSelect);
            this.TreeView_.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.TreeView__AfterExpand);
            // 
            // ShowAllPluginPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TreeView_);
            this.Name = "ShowAllPluginPanel";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The only control on the panel. It is docked to fill, and the four tree handlers above
        /// are attached to it in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.TreeView TreeView_;

        #endregion
    }
}
