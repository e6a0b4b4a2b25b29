/*
 * Wraps a TreeView with two fixed roots, Events and Actions, and fills them with one child for
 * each source or sink that has a UI plugin. Setting Sources or Sinks fills the matching branch, so
 * PluginsManger has to be set first. Roots cannot be selected, because BeforeSelect turns a click
 * on a root into selection of its first child. SelectedPath reads and writes the selection as root
 * name and child name joined by the tree's path separator, so it can be stored between sessions.
 */
using System;
using LOG = VELVIVEX.LOG.Foundation;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.GALRILOR.UI.Shared;

namespace VELVIVEX.GALRILOR.UI
{
	internal sealed class GALRILORSelectionTree : System.Windows.Forms.UserControl
	{
		#region Constants
		/// <summary>
		/// Sub-Key for storing GALRILOR UI settings in registry
		/// </summary>
		public static readonly string REG_AEMUI_SETTINGS_KEY = @"Software\PRIRETIA\ACE\Settings\Dashboard\GALRILOR";

		/// <summary>
		/// Vaule entry for storing GALRILOR Tree selection in registry
		/// </summary>
		public static readonly string REG_SELECTION_VALUE = "Selection";
		#endregion

		#region Data Members
		SourceDescriptor[] Sources_;
		SinkDescriptor[] Sinks_;
		TreeNode ActionsRoot_;
		TreeNode EventsRoot_;
		UIPluginsManager PluginsManager_;
		#endregion

		#region Designer Code
		private System.ComponentModel.IContainer components;
		TreeView TreeView_;
		#endregion
		#region Accessors
		TreeNode ActionsRoot
		{
			get
			{
				if(ActionsRoot_ == null)
				{
					// Looks the root up by the Name given in InitializeComponent and caches it.
					ActionsRoot_ = TreeView_.Nodes["ActionsRootNode"];
				}
				return ActionsRoot_;
			}
		}
		TreeNode EventsRoot
		{
			get
			{
				if(EventsRoot_ == null)
				{
					EventsRoot_ = TreeView_.Nodes["EventsRootNode"];
				}
				return EventsRoot_;
			}
		}
		internal UIPluginsManager PluginsManger
		{
			set
			{
				PluginsManager_ = value;
			}
		}
		public TreeNode SelectedNode
		{
			get
			{
				return TreeView_.SelectedNode;
			}
		}
		public string SelectedPath
		{
			get
			{
				TreeNode selectedNode = TreeView_.SelectedNode;
				StringBuilder pathBuilder = new StringBuilder("");
				if(selectedNode != null)
				{
					if(selectedNode.Parent != null)
					{
						// Only one parent level is written; with the $$ separator, a selected
						// source yields EventsRootNode$$ followed by the source name, and no
						// selection yields an empty string.
						pathBuilder.Append(selectedNode.Parent.Name).Append(TreeView_.PathSeparator);
					}
					pathBuilder.Append(SelectedNode.Name);
				}
				return pathBuilder.ToString();
			}
			set
			{
				string firstNode = value;
				string secondNode = null;
				TreeNode selectionNode;
				TreeNode parentNode;
				// Splits at the first separator only; text without one is treated as a root name
				// alone.
				int startIndex = value.IndexOf(TreeView_.PathSeparator);
				if(startIndex != -1)
				{
					firstNode = value.Substring(0,startIndex);
					secondNode = value.Substring(startIndex + TreeView_.PathSeparator.Length);
				}

				if(TreeView_.Nodes.ContainsKey(firstNode))
				{
					selectionNode = parentNode = TreeView_.Nodes[firstNode];
					// If the child is missing, the root itself is assigned, which BeforeSelect
					// turns into its first child; an unknown root leaves the selection unchanged.
					if(secondNode != null && parentNode.Nodes.ContainsKey(secondNode))
					{
						selectionNode = parentNode.Nodes[secondNode];
					}
					TreeView_.SelectedNode = selectionNode;
				}
			}
		}
		public SourceDescriptor[] Sources
		{
			set
			{
				Sources_ = value;
				DisplaySources();
			}
		}
		public SinkDescriptor[] Sinks
		{
			set
			{
				Sinks_ = value;
				DisplaySinks();
			}
		}
		#endregion
		
		#region Events Declarations

		public event TreeViewEventHandler AfterSelect
		{
			add
			{
				TreeView_.AfterSelect += value;
			}
			remove
			{
				TreeView_.AfterSelect -= value;
			}
		}

		#endregion

		#region Constructor
		public GALRILORSelectionTree()
		{
			InitializeComponent();
		}
		#endregion

		#region Procedures
		private void DisplaySinks()
		{
			foreach (SinkDescriptor sink in Sinks_)
			{
				string name = sink.Name;
				// A sink already in the tree only gets its fresh descriptor in Tag, so setting
				// Sinks again adds no duplicates.
				if (ActionsRoot.Nodes.ContainsKey(name))
				{
					ActionsRoot.Nodes[name].Tag = sink;
				}
				else
				{
					IUISinkPlugin plugin = PluginsManager_.GetSinkPlugin(name);
					// Sinks with no UI plugin get no node.
					if(plugin != null)
					{
						TreeNode newNode = new TreeNode(plugin.GetDisplayableName());
						newNode.Tag = sink;
						newNode.Name = sink.Name;
						ActionsRoot.Nodes.Add(newNode);
					}
				}
			}
		}
		private void DisplaySources()
		{
			foreach (SourceDescriptor source in Sources_)
			{
				string name = source.Name;
				if (EventsRoot.Nodes.ContainsKey(name))
				{
					EventsRoot.Nodes[name].Tag = source;
				}
				else
				{
					IUISourcePlugin plugin = PluginsManager_.GetSourcePlugin(name);
					if(plugin != null)
					{
						TreeNode newNode = new TreeNode(plugin.GetDisplayableName(source));
						// Disabled sources stay listed but in gray text.
						if(!source.Enabled)
						{
							newNode.ForeColor = System.Drawing.SystemColors.GrayText;
						}
						newNode.Tag = source;
						newNode.Name = source.Name;
						EventsRoot.Nodes.Add(newNode);
					}
				}
			}
		}
		#endregion

		#region Event Handlers
		private void TreeView__BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if(e.Node.Parent == null)
			{
				e.Cancel = true;
				// Selecting a root is always cancelled; its first child is selected instead,
				// unless the current selection is already a child of that root or the root has no
				// children.
				if(e.Node.TreeView.SelectedNode == null || e.Node.TreeView.SelectedNode.Parent  != e.Node)
				{
					if(e.Node.Nodes.Count > 0)
					{
						// This nested selection raises BeforeSelect again for the child, which has
						// a parent and so is allowed.
						e.Node.TreeView.SelectedNode = e.Node.Nodes[0];
					}
				}
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Events");
			System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Actions");
			this.TreeView_ = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// TreeView_
			// 
			this.TreeView_.AccessibleName = "P";
			this.TreeView_.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.TreeView_.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TreeView_.Location = new System.Drawing.Point(0, 0);
			this.TreeView_.Name = "TreeView_";
			treeNode1.Name = "EventsRootNode";
			treeNode1.Text = "Events";
			treeNode2.Name = "ActionsRootNode";
			treeNode2.Text = "Actions";
			this.TreeView_.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																				  treeNode1,
																				  treeNode2});
			this.TreeView_.PathSeparator = "$$";
			this.TreeView_.ShowLines = false;
			this.TreeView_.Size = new System.Drawing.Size(202, 300);
			this.TreeView_.TabIndex = 0;
			this.TreeView_.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.TreeView__BeforeSelect);
			// 
			// GALRILORSelectionTree
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.TreeView_);
			this.Name = "GALRILORSelectionTree";
			this.Size = new System.Drawing.Size(202, 300);
			this.ResumeLayout(false);
		}
		#endregion

		#endregion
	}
}
