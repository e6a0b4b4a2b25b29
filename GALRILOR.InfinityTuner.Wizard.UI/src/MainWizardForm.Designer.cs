namespace GALRILOR.InfinityTuner.Wizard.UI
{
    partial class MainWizardForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer_Main = new System.Windows.Forms.SplitContainer();
            this.galrilorObjectListView1 = new BrightIdeasSoftware.GALRILORObjectListView();
            this.olvColumn_Name = new BrightIdeasSoftware.OLVColumn();
            this.label_Splitter = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel_Version = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_ECUConnection = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.statusStripHelpLabel1 = new StatusStripHelpLabel();
            this.panel_Bottom = new System.Windows.Forms.Panel();
            this.button_InvalidData = new System.Windows.Forms.Button();
            this.button_RestartECU = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.toolStripStatusLabel_Spacer = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_Functionality = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_Main)).BeginInit();
            this.splitContainer_Main.Panel1.SuspendLayout();
            this.splitContainer_Main.Panel2.SuspendLayout();
            this.splitContainer_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.galrilorObjectListView1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.panel_Bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer_Main
            // 
            this.splitContainer_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusStripHelpLabel1.SetHelpText(this.splitContainer_Main, "");
            this.splitContainer_Main.Location = new System.Drawing.Point(0, 0);
            this.splitContainer_Main.Name = "splitContainer_Main";
            // 
            // splitContainer_Main.Panel1
            // 
            this.splitContainer_Main.Panel1.Controls.Add(this.galrilorObjectListView1);
            this.statusStripHelpLabel1.SetHelpText(this.splitContainer_Main.Panel1, "");
            this.splitContainer_Main.Panel1MinSize = 150;
            // 
            // splitContainer_Main.Panel2
            // 
            this.splitContainer_Main.Panel2.Controls.Add(this.label_Splitter);
            this.statusStripHelpLabel1.SetHelpText(this.splitContainer_Main.Panel2, "");
            this.splitContainer_Main.Size = new System.Drawing.Size(784, 503);
            this.splitContainer_Main.SplitterDistance = 150;
            this.splitContainer_Main.TabIndex = 0;
            this.splitContainer_Main.TabStop = false;
            // 
            // galrilorObjectListView1
            // 
            this.galrilorObjectListView1.AllColumns.Add(this.olvColumn_Name);
            this.galrilorObjectListView1.BackColor = System.Drawing.SystemColors.Control;
            this.galrilorObjectListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn_Name});
            this.galrilorObjectListView1.CopySelectionOnControlC = false;
            this.galrilorObjectListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.galrilorObjectListView1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.galrilorObjectListView1.FullRowSelect = true;
            this.galrilorObjectListView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.statusStripHelpLabel1.SetHelpText(this.galrilorObjectListView1, "");
            this.galrilorObjectListView1.HideSelection = false;
            this.galrilorObjectListView1.Location = new System.Drawing.Point(0, 0);
            this.galrilorObjectListView1.MultiSelect = false;
            this.galrilorObjectListView1.Name = "galrilorObjectListView1";
            this.galrilorObjectListView1.SelectAllOnControlA = false;
            this.galrilorObjectListView1.SelectColumnsOnRightClick = false;
            this.galrilorObjectListView1.Size = new System.Drawing.Size(150, 503);
            this.galrilorObjectListView1.SortGroupItemsByPrimaryColumn = false;
            this.galrilorObjectListView1.TabIndex = 0;
            this.galrilorObjectListView1.UseCompatibleStateImageBehavior = false;
            this.galrilorObjectListView1.UseOverlays = false;
            this.galrilorObjectListView1.View = System.Windows.Forms.View.Details;
            // 
            // olvColumn_Name
            // 
            this.olvColumn_Name.AspectName = "WizardName";
            this.olvColumn_Name.FillsFreeSpace = true;
            this.olvColumn_Name.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumn_Name.IsEditable = false;
            this.olvColumn_Name.Text = "Name";
            this.olvColumn_Name.Width = 100;
            // 
            // label_Splitter
            // 
            this.label_Splitter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusStripHelpLabel1.SetHelpText(this.label_Splitter, "");
            this.label_Splitter.Location = new System.Drawing.Point(0, 501);
            this.label_Splitter.Name = "label_Splitter";
            this.label_Splitter.Size = new System.Drawing.Size(630, 2);
            this.label_Splitter.TabIndex = 40;
            // 
            // statusStrip1
            // 
            this.statusStripHelpLabel1.SetHelpText(this.statusStrip1, "");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel_Version,
            this.toolStripStatusLabel_ECUConnection,
            this.toolStripProgressBar1,
            this.statusStripHelpLabel1,
            this.toolStripStatusLabel_Spacer,
            this.toolStripStatusLabel_Functionality});
            this.statusStrip1.Location = new System.Drawing.Point(0, 540);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ShowItemToolTips = true;
            this.statusStrip1.Size = new System.Drawing.Size(784, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel_Version
            // 
            this.toolStripStatusLabel_Version.Name = "toolStripStatusLabel_Version";
            this.toolStripStatusLabel_Version.Size = new System.Drawing.Size(45, 17);
            this.toolStripStatusLabel_Version.Text = "version";
            // 
            // toolStripStatusLabel_ECUConnection
            // 
            this.toolStripStatusLabel_ECUConnection.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripStatusLabel_ECUConnection.Name = "toolStripStatusLabel_ECUConnection";
            this.toolStripStatusLabel_ECUConnection.Size = new System.Drawing.Size(59, 17);
            this.toolStripStatusLabel_ECUConnection.Text = "Loading...";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // statusStripHelpLabel1
            // 
            this.statusStripHelpLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.statusStripHelpLabel1.Name = "statusStripHelpLabel1";
            this.statusStripHelpLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Controls.Add(this.label1);
            this.panel_Bottom.Controls.Add(this.button_InvalidData);
            this.panel_Bottom.Controls.Add(this.button_RestartECU);
            this.panel_Bottom.Controls.Add(this.button_Close);
            this.panel_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusStripHelpLabel1.SetHelpText(this.panel_Bottom, "");
            this.panel_Bottom.Location = new System.Drawing.Point(0, 503);
            this.panel_Bottom.Name = "panel_Bottom";
            this.panel_Bottom.Size = new System.Drawing.Size(784, 37);
            this.panel_Bottom.TabIndex = 5;
            // 
            // button_InvalidData
            // 
            this.button_InvalidData.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_InvalidData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_InvalidData.ForeColor = System.Drawing.Color.Red;
            this.statusStripHelpLabel1.SetHelpText(this.button_InvalidData, "Click to view details.");
            this.button_InvalidData.Image = global::GALRILOR.InfinityTuner.Wizard.UI.Properties.Resources.exclamation;
            this.button_InvalidData.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_InvalidData.Location = new System.Drawing.Point(154, 6);
            this.button_InvalidData.Name = "button_InvalidData";
            this.button_InvalidData.Size = new System.Drawing.Size(133, 23);
            this.button_InvalidData.TabIndex = 39;
            this.button_InvalidData.TabStop = false;
            this.button_InvalidData.Text = "&Invalid Data Found...";
            this.button_InvalidData.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_InvalidData.UseVisualStyleBackColor = true;
            this.button_InvalidData.Click += new System.EventHandler(this.button_InvalidData_Click);
            // 
            // button_RestartECU
            // 
            this.button_RestartECU.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_RestartECU.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.statusStripHelpLabel1.SetHelpText(this.button_RestartECU, "Click to restart ECU.");
            this.button_RestartECU.Location = new System.Drawing.Point(597, 6);
            this.button_RestartECU.Name = "button_RestartECU";
            this.button_RestartECU.Size = new System.Drawing.Size(94, 23);
            this.button_RestartECU.TabIndex = 39;
            this.button_RestartECU.TabStop = false;
            this.button_RestartECU.Text = "&Restart ECU";
            this.toolTip1.SetToolTip(this.button_RestartECU, "There are certain changes that require restarting ECU to take effect. Click to restart ECU.");
            this.button_RestartECU.UseVisualStyleBackColor = true;
            this.button_RestartECU.Click += new System.EventHandler(this.button_RestartECU_Click);
            // 
            // button_Close
            // 
            this.button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.statusStripHelpLabel1.SetHelpText(this.button_Close, "");
            this.button_Close.Location = new System.Drawing.Point(697, 6);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(75, 23);
            this.button_Close.TabIndex = 38;
            this.button_Close.TabStop = false;
            this.button_Close.Text = "&Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // toolStripStatusLabel_Spacer
            // 
            this.toolStripStatusLabel_Spacer.Name = "toolStripStatusLabel_Spacer";
            this.toolStripStatusLabel_Spacer.Size = new System.Drawing.Size(563, 17);
            this.toolStripStatusLabel_Spacer.Spring = true;
            // 
            // toolStripStatusLabel_Functionality
            // 
            this.toolStripStatusLabel_Functionality.Name = "toolStripStatusLabel_Functionality";
            this.toolStripStatusLabel_Functionality.Size = new System.Drawing.Size(0, 17);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.statusStripHelpLabel1.SetHelpText(this.label1, "");
            this.label1.Location = new System.Drawing.Point(3, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 13);
            this.label1.TabIndex = 40;
            this.label1.Text = "F1 for Tuning Guide";
            // 
            // MainWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Close;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.splitContainer_Main);
            this.Controls.Add(this.panel_Bottom);
            this.Controls.Add(this.statusStrip1);
            this.statusStripHelpLabel1.SetHelpText(this, "");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainWizardForm";
            this.ShowIcon = false;
            this.Text = "Wizard";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWizardForm_FormClosing);
            this.Load += new System.EventHandler(this.MainWizardForm_Load);
            this.splitContainer_Main.Panel1.ResumeLayout(false);
            this.splitContainer_Main.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_Main)).EndInit();
            this.splitContainer_Main.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.galrilorObjectListView1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel_Bottom.ResumeLayout(false);
            this.panel_Bottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer_Main;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private StatusStripHelpLabel statusStripHelpLabel1;
        private BrightIdeasSoftware.GALRILORObjectListView galrilorObjectListView1;
        private BrightIdeasSoftware.OLVColumn olvColumn_Name;
        private System.Windows.Forms.Panel panel_Bottom;
        private System.Windows.Forms.Button button_InvalidData;
        private System.Windows.Forms.Button button_Close;
        private System.Windows.Forms.Label label_Splitter;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_ECUConnection;
        private System.Windows.Forms.Button button_RestartECU;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_Spacer;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_Functionality;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_Version;
        private System.Windows.Forms.Label label1;
    }
}
