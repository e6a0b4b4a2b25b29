/*
 * Runs the dialog for editing event and action bindings: the tree lists sources and sinks, and
 * choosing one shows that plugin's panel on the right. One UIEventManager, created lazily by
 * EventManager_, is shared by the tree setup, each pane and the binding dialog. DataChanged
 * enables Apply, and Apply and Ok commit with ApplyChanges. NotSynchronized closes the form, first
 * closing any open binding dialog. The tree selection is saved on close and restored on open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.GALRILOR.UI.Shared;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.NEWAEM.Foundation;
using EventDescriptor = VELVIVEX.NEWAEM.Foundation.EventDescriptor;

namespace VELVIVEX.GALRILOR.UI
{
	public sealed class AceEventManagerForm : System.Windows.Forms.Form
	{
		#region Constants
		
		static readonly string REG_SELECTION_VALUE = "TreeSelection";
		/// <summary>
		/// Settings path segments used with REG_SELECTION_VALUE to save the tree selection on close
		/// and read it back in SetupTree.
		/// </summary>
		static readonly string[] GALRILOR_Prefixes_ = new string[]{"Dashboard" ,"GALRILOR"};
		#endregion

		#region Data Members
		UIPluginsManager PluginsManager_;
		/// <summary>
		/// Created lazily by the EventManager_ property; read it through that property so the
		/// NotSynchronized handler is attached.
		/// </summary>
		UIEventManager DataManager_;
		ToolStripButton BindingButton_;
		AbstractDescriptor SelectedDescriptor_;
		IUIPluginPanel CurrentPluginPane_;
		/// <summary>
		/// Non-null only while the binding dialog is shown.
		/// </summary>
		BindingForm BindingDialog_;
		#endregion

		#region Designer Code
		private System.ComponentModel.IContainer components;
		private GALRILORSelectionTree GALRILORSelectionTree_;
		private System.Windows.Forms.GroupBox PluginGroupBox_;
		private PluginButtonsPane PluginButtonsPanel_;
		private System.Windows.Forms.Button OkButton;
		private System.Windows.Forms.Button CancelButton_;
		private System.Windows.Forms.Button ApplyButton_;
		#endregion

		#region Constructor
		public AceEventManagerForm()
		{
			try
			{
				InitializeComponent();
				PluginsManager_ = new UIPluginsManager();
				SetupTree();
				SetupPluginPane();
				// DataManager_ is non-null here only because SetupTree already went through
				// EventManager_; moving this subscription above SetupTree would throw.
				DataManager_.DataChanged += new OnDataChanged(DataManager__DataChanged);
			}
			catch (GALRILORNotSynchronizedException e)
			{
				e.HandleNotSynchronizedCondition();
			}
		}
		#endregion

		#region Event Handlers
		private void TreeViewAfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{
				// The previous pane's selection no longer applies, so the Binding button stays off
				// until the new pane reports a descriptor.
				SelectedDescriptor_ = null;
				BindingButton_.Enabled = false;
				PluginGroupBox_.Text = e.Node.Text;
				CurrentPluginPane_ = GetPluginPane(e.Node);
				CurrentPluginPane_.SelectionChanged += new OnPluginPanelSelectionChanged(PluginPane_SelectionChanged);
				PluginButtonsPanel_.ShowPluginPane(CurrentPluginPane_);
			}
			catch (GALRILORNotSynchronizedException ex)
			{
				ex.HandleNotSynchronizedCondition();
			}
		}

		private void BindingButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (SelectedDescriptor_ != null)
				{
					// StartBindingsDialog and StopBindingDialog bracket the modal dialog, and
					// StopBindingDialog receives true only when the user pressed OK.
					BindingDialog_ = new BindingForm(EventManager_, PluginsManager_, SelectedDescriptor_);
					EventManager_.StartBindingsDialog();
					if (BindingDialog_.ShowDialog(this) == DialogResult.OK)
					{
						EventManager_.StopBindingDialog(true);
						bool notEmpty = true;

						// An event descriptor checks its bound actions; anything else is treated
						// as an action and checks its bound events.
						if (SelectedDescriptor_ is EventDescriptor)
						{
							notEmpty = EventManager_.GetBoundActions(SelectedDescriptor_ as EventDescriptor).Length != 0;
						}
						else
						{
							notEmpty = EventManager_.GetBoundEvents(SelectedDescriptor_ as ActionDescriptor).Length != 0;
						}
						CurrentPluginPane_.BindingStatusChanged(SelectedDescriptor_, notEmpty);
					}
					else
					{
						EventManager_.StopBindingDialog(false);
					}
					BindingDialog_ = null;
				}
		}
		catch(GALRILORNotSynchronizedException nse)
		{
			nse.HandleNotSynchronizedCondition();
		}
		}

		private void PluginPane_SelectionChanged(object sender, PluginPanelSelectionEventArgs selection)
		{
			BindingButton_.Enabled = (selection.Descriptor != null);
			SelectedDescriptor_ = selection.Descriptor;
		}

		private void ApplyButton__Click(object sender, System.EventArgs e)
		{
			try
			{
				EventManager_.ApplyChanges();
				// Apply stays disabled until the next DataChanged; if ApplyChanges throws, this
				// line is skipped and Apply stays enabled.
				ApplyButton_.Enabled = false;
			}
			catch(GALRILORNotSynchronizedException nse)
			{
				nse.HandleNotSynchronizedCondition();
			}
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				EventManager_.ApplyChanges();
				this.Close();
			}
			catch(GALRILORNotSynchronizedException nse)
			{
				nse.HandleNotSynchronizedCondition();
			}
		}

		void DataManager__DataChanged()
		{
			if(!ApplyButton_.Enabled)
			{
				ApplyButton_.Enabled = true;
			}
		}
		//TFS# 3027: No code added. Cancel button would be pressed on accident on occassion where the event manager would be adversely modified.
		//			 Cancel therefore only closes the form and does not discard changes.
		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void AceEventManagerForm_FormClosed(object sender,System.Windows.Forms.FormClosedEventArgs e)
		{
			try
			{
				// SelectedPath has the form parent$$child and is handed back to the tree by
				// SetupTree the next time the form opens.
				string toStore = GALRILORSelectionTree_.SelectedPath;
				Settings.WriteSetting(GALRILOR_Prefixes_ ,REG_SELECTION_VALUE ,toStore);
			}
			catch(System.Exception exc)
			{
				// A failed save is only logged and does not block closing.
				LogMessages.Exception(exc);
			}
		}

		void DataManager__NotSynchronized()
		{
			// When the binding dialog is open, it is closed first and BindingDialog_FormClosed
			// then closes this form; otherwise the form closes at once.
			if( BindingDialog_ != null )
			{
				BindingDialog_.FormClosed += new FormClosedEventHandler(BindingDialog_FormClosed);
				BindingDialog_.Close();
				return;
			}
			this.Close();
		}

		void BindingDialog_FormClosed(object sender, FormClosedEventArgs e)
		{
			BindingDialog_.FormClosed -= new FormClosedEventHandler(BindingDialog_FormClosed);
			this.Close();
		}

		#endregion

		#region Private Procedures
		private IUIPluginPanel GetPluginPane(TreeNode treeNode)
		{
			string name = treeNode.Name;
			IUIPluginPanel pluginPanel = null;
			// Nodes tagged with a SourceDescriptor get a source panel and any other node a sink
			// panel, both looked up by node name, which the tree sets to the descriptor name.
			if (treeNode.Tag is SourceDescriptor)
			{
				pluginPanel = PluginsManager_.GetSourcePluginPanel(name);
			}
			else
			{
				pluginPanel = PluginsManager_.GetSinkPluginPanel(name);
			}
			pluginPanel.EventManager = EventManager_;
			return pluginPanel;
		}

		#region Setup Methods

		UIEventManager EventManager_
		{
			get
			{
				if (DataManager_ == null)
				{
					DataManager_ = new UIEventManager();
					DataManager_.NotSynchronized += new OnNotSynchronized(DataManager__NotSynchronized);
				}
				return DataManager_;
			}
		}
		private void SetupTree()
		{
			// Multiplies before dividing so integer division does not truncate early; at a width
			// of 579 and a height of 473 it keeps the designer size of 202 by 300.
			GALRILORSelectionTree_.Size = new System.Drawing.Size(202 * this.Width / 579, 300 * this.Height / 473);
			SinkDescriptor[] sinks = EventManager_.GetSinks();
			SourceDescriptor[] sources = EventManager_.GetSources();
			// Must be set before Sources and Sinks, because those setters build nodes by asking
			// the plugins manager for plugins.
			GALRILORSelectionTree_.PluginsManger = PluginsManager_;
			GALRILORSelectionTree_.Sources = sources;
			GALRILORSelectionTree_.Sinks = sinks;

			string toSelect = Settings.ReadSetting(GALRILOR_Prefixes_, REG_SELECTION_VALUE);
			// An absent or empty saved path leaves the selection alone; the tree's SelectedPath
			// setter cannot take null.
			if (toSelect != null && !toSelect.Equals(string.Empty))
			{
				GALRILORSelectionTree_.SelectedPath = toSelect;
			}
		}

		private void SetupPluginPane()
		{
			BindingButton_ = new ToolStripButton(StringHolder.BindingButtonText);
			BindingButton_.Click += new System.EventHandler(this.BindingButton_Click);
			PluginButtonsPanel_.AddButton(BindingButton_);
		}
		#endregion
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.PluginGroupBox_ = new System.Windows.Forms.GroupBox();
			this.PluginButtonsPanel_ = new PluginButtonsPane();
			this.OkButton = new System.Windows.Forms.Button();
			this.CancelButton_ = new System.Windows.Forms.Button();
			this.ApplyButton_ = new System.Windows.Forms.Button();
			this.GALRILORSelectionTree_ = new GALRILORSelectionTree();
			this.PluginGroupBox_.SuspendLayout();
			this.SuspendLayout();
			// 
			// PluginGroupBox_
			// 
			this.PluginGroupBox_.Controls.Add(this.PluginButtonsPanel_);
			this.PluginGroupBox_.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.PluginGroupBox_.Location = new System.Drawing.Point(221, 13);
			this.PluginGroupBox_.Name = "PluginGroupBox_";
			this.PluginGroupBox_.Size = new System.Drawing.Size(341, 387);
			this.PluginGroupBox_.TabIndex = 1;
			this.PluginGroupBox_.TabStop = false;
			// 
			// PluginButtonsPanel_
			// 
			this.PluginButtonsPanel_.Location = new System.Drawing.Point(7, 20);
			this.PluginButtonsPanel_.Name = "PluginButtonsPanel_";
			this.PluginButtonsPanel_.Size = new System.Drawing.Size(328, 361);
			this.PluginButtonsPanel_.TabIndex = 0;
			// 
			// OkButton
			// 
			this.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.OkButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.OkButton.Location = new System.Drawing.Point(325, 407);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(75, 23);
			this.OkButton.TabIndex = 2;
			this.OkButton.Text = "&Ok";
			this.OkButton.UseVisualStyleBackColor = true;
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// CancelButton_
			// 
			this.CancelButton_.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.CancelButton_.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.CancelButton_.Location = new System.Drawing.Point(406, 407);
			this.CancelButton_.Name = "CancelButton_";
			this.CancelButton_.Size = new System.Drawing.Size(75, 23);
			this.CancelButton_.TabIndex = 4;
			this.CancelButton_.Text = "&Cancel";
			this.CancelButton_.UseVisualStyleBackColor = true;
			this.CancelButton_.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// ApplyButton_
			// 
			this.ApplyButton_.Enabled = false;
			this.ApplyButton_.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.ApplyButton_.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ApplyButton_.Location = new System.Drawing.Point(487, 407);
			this.ApplyButton_.Name = "ApplyButton_";
			this.ApplyButton_.Size = new System.Drawing.Size(75, 23);
			this.ApplyButton_.TabIndex = 5;
			this.ApplyButton_.Text = "&Apply";
			this.ApplyButton_.UseVisualStyleBackColor = true;
			this.ApplyButton_.Click += new System.EventHandler(this.ApplyButton__Click);
			// 
			// GALRILORSelectionTree_
			// 
			this.GALRILORSelectionTree_.AutoScroll = true;
			this.GALRILORSelectionTree_.BackColor = System.Drawing.Color.SteelBlue;
			this.GALRILORSelectionTree_.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.GALRILORSelectionTree_.Location = new System.Drawing.Point(12, 12);
			this.GALRILORSelectionTree_.Name = "GALRILORSelectionTree_";
			this.GALRILORSelectionTree_.SelectedPath = "";
			this.GALRILORSelectionTree_.Size = new System.Drawing.Size(202, 300);
			this.GALRILORSelectionTree_.TabIndex = 0;
			this.GALRILORSelectionTree_.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewAfterSelect);
			// 
			// AceEventManagerForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(571, 439);
			this.Controls.Add(this.ApplyButton_);
			this.Controls.Add(this.CancelButton_);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.PluginGroupBox_);
			this.Controls.Add(this.GALRILORSelectionTree_);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AceEventManagerForm";
			this.Text = "Event Manager";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AceEventManagerForm_FormClosed);
			this.PluginGroupBox_.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
