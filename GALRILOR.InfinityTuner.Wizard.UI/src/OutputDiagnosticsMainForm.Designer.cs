namespace GALRILOR.InfinityTuner.Wizard.UI
{
    partial class OutputDiagnosticsMainForm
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
            this.panelBottom = new System.Windows.Forms.Panel();
            this.label_Error = new System.Windows.Forms.Label();
            this.button_Close = new System.Windows.Forms.Button();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.groupBoxMode = new System.Windows.Forms.GroupBox();
            this.objectListViewMainList = new BrightIdeasSoftware.ObjectListView();
            this.olvColumn_Name = new BrightIdeasSoftware.OLVColumn();
            this.groupBoxOutputWizards = new System.Windows.Forms.GroupBox();
            this.panelOutputWizards = new System.Windows.Forms.Panel();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.groupBoxMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.objectListViewMainList)).BeginInit();
            this.groupBoxOutputWizards.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.label_Error);
            this.panelBottom.Controls.Add(this.button_Close);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 527);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(784, 35);
            this.panelBottom.TabIndex = 43;
            // 
            // label_Error
            // 
            this.label_Error.AutoSize = true;
            this.label_Error.ForeColor = System.Drawing.Color.Red;
            this.label_Error.Location = new System.Drawing.Point(12, 11);
            this.label_Error.Name = "label_Error";
            this.label_Error.Size = new System.Drawing.Size(355, 13);
            this.label_Error.TabIndex = 1;
            this.label_Error.Text = "The ECU has been disconnected... Please close the wizard and try again.\r\n";
            // 
            // button_Close
            // 
            this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Close.Location = new System.Drawing.Point(697, 6);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(75, 23);
            this.button_Close.TabIndex = 0;
            this.button_Close.Text = "&Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.IsSplitterFixed = true;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainerMain.Panel1.Controls.Add(this.groupBoxMode);
            this.splitContainerMain.Panel1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.groupBoxOutputWizards);
            this.splitContainerMain.Panel2.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.splitContainerMain.Size = new System.Drawing.Size(784, 527);
            this.splitContainerMain.SplitterDistance = 149;
            this.splitContainerMain.TabIndex = 44;
            // 
            // groupBoxMode
            // 
            this.groupBoxMode.BackColor = System.Drawing.SystemColors.Control;
            this.groupBoxMode.Controls.Add(this.objectListViewMainList);
            this.groupBoxMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxMode.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupBoxMode.Location = new System.Drawing.Point(0, 5);
            this.groupBoxMode.Name = "groupBoxMode";
            this.groupBoxMode.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxMode.Size = new System.Drawing.Size(149, 522);
            this.groupBoxMode.TabIndex = 1;
            this.groupBoxMode.TabStop = false;
            this.groupBoxMode.Text = "Mode";
            // 
            // objectListViewMainList
            // 
            this.objectListViewMainList.AllColumns.Add(this.olvColumn_Name);
            this.objectListViewMainList.BackColor = System.Drawing.SystemColors.Control;
            this.objectListViewMainList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.objectListViewMainList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn_Name});
            this.objectListViewMainList.CopySelectionOnControlC = false;
            this.objectListViewMainList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.objectListViewMainList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.objectListViewMainList.FullRowSelect = true;
            this.objectListViewMainList.HasCollapsibleGroups = false;
            this.objectListViewMainList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.objectListViewMainList.HideSelection = false;
            this.objectListViewMainList.Location = new System.Drawing.Point(2, 17);
            this.objectListViewMainList.MultiSelect = false;
            this.objectListViewMainList.Name = "objectListViewMainList";
            this.objectListViewMainList.SelectAllOnControlA = false;
            this.objectListViewMainList.SelectColumnsOnRightClick = false;
            this.objectListViewMainList.Size = new System.Drawing.Size(145, 503);
            this.objectListViewMainList.SortGroupItemsByPrimaryColumn = false;
            this.objectListViewMainList.TabIndex = 1;
            this.objectListViewMainList.UseCompatibleStateImageBehavior = false;
            this.objectListViewMainList.UseOverlays = false;
            this.objectListViewMainList.View = System.Windows.Forms.View.Details;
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
            // groupBoxOutputWizards
            // 
            this.groupBoxOutputWizards.Controls.Add(this.panelOutputWizards);
            this.groupBoxOutputWizards.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxOutputWizards.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxOutputWizards.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupBoxOutputWizards.Location = new System.Drawing.Point(0, 5);
            this.groupBoxOutputWizards.Name = "groupBoxOutputWizards";
            this.groupBoxOutputWizards.Size = new System.Drawing.Size(631, 522);
            this.groupBoxOutputWizards.TabIndex = 0;
            this.groupBoxOutputWizards.TabStop = false;
            this.groupBoxOutputWizards.Text = "groupBox1";
            // 
            // panelOutputWizards
            // 
            this.panelOutputWizards.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOutputWizards.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelOutputWizards.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelOutputWizards.Location = new System.Drawing.Point(3, 18);
            this.panelOutputWizards.Name = "panelOutputWizards";
            this.panelOutputWizards.Size = new System.Drawing.Size(625, 501);
            this.panelOutputWizards.TabIndex = 0;
            // 
            // OutputDiagnosticsMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Close;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.panelBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OutputDiagnosticsMainForm";
            this.ShowIcon = false;
            this.Text = "Output Diagnostics";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OutputDiagnosticsMainForm_FormClosing);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.groupBoxMode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.objectListViewMainList)).EndInit();
            this.groupBoxOutputWizards.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button button_Close;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.GroupBox groupBoxMode;
        private BrightIdeasSoftware.ObjectListView objectListViewMainList;
        private BrightIdeasSoftware.OLVColumn olvColumn_Name;
        private System.Windows.Forms.GroupBox groupBoxOutputWizards;
        private System.Windows.Forms.Label label_Error;
        private System.Windows.Forms.Panel panelOutputWizards;
    }
}
