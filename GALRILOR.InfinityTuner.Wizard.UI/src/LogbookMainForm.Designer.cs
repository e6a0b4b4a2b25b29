namespace GALRILOR.InfinityTuner.Wizard.UI
{
	partial class LogbookMainForm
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
			this.panel_Bottom = new System.Windows.Forms.Panel();
			this.label_Error = new System.Windows.Forms.Label();
			this.buttonPrintHistory = new System.Windows.Forms.Button();
			this.groupBox_Admin = new System.Windows.Forms.GroupBox();
			this.buttonImportHistory = new System.Windows.Forms.Button();
			this.buttonClearHistory = new System.Windows.Forms.Button();
			this.buttonChangePW = new System.Windows.Forms.Button();
			this.button_Admin = new System.Windows.Forms.Button();
			this.button_Export = new System.Windows.Forms.Button();
			this.button_Close = new System.Windows.Forms.Button();
			this.groupBox_History = new System.Windows.Forms.GroupBox();
			this.objectListView1 = new BrightIdeasSoftware.ObjectListView();
			this.olvColumn1 = new BrightIdeasSoftware.OLVColumn();
			this.olvColumn2 = new BrightIdeasSoftware.OLVColumn();
			this.olvColumn3 = new BrightIdeasSoftware.OLVColumn();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.labelTime = new System.Windows.Forms.Label();
			this.labelRunning = new System.Windows.Forms.Label();
			this.textBoxEngineNum = new System.Windows.Forms.TextBox();
			this.labelEngineNum = new System.Windows.Forms.Label();
			this.panel_Bottom.SuspendLayout();
			this.groupBox_Admin.SuspendLayout();
			this.groupBox_History.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.objectListView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel_Bottom
			// 
			this.panel_Bottom.Controls.Add(this.label_Error);
			this.panel_Bottom.Controls.Add(this.buttonPrintHistory);
			this.panel_Bottom.Controls.Add(this.groupBox_Admin);
			this.panel_Bottom.Controls.Add(this.button_Admin);
			this.panel_Bottom.Controls.Add(this.button_Export);
			this.panel_Bottom.Controls.Add(this.button_Close);
			this.panel_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel_Bottom.Location = new System.Drawing.Point(3, 486);
			this.panel_Bottom.Name = "panel_Bottom";
			this.panel_Bottom.Size = new System.Drawing.Size(768, 63);
			this.panel_Bottom.TabIndex = 1;
			// 
			// label_Error
			// 
			this.label_Error.AutoSize = true;
			this.label_Error.ForeColor = System.Drawing.Color.Red;
			this.label_Error.Location = new System.Drawing.Point(100, 30);
			this.label_Error.Name = "label_Error";
			this.label_Error.Size = new System.Drawing.Size(355, 13);
			this.label_Error.TabIndex = 41;
			this.label_Error.Text = "The ECU has been disconnected... Please close the wizard and try again.";
			// 
			// buttonPrintHistory
			// 
			this.buttonPrintHistory.Location = new System.Drawing.Point(523, 25);
			this.buttonPrintHistory.Name = "buttonPrintHistory";
			this.buttonPrintHistory.Size = new System.Drawing.Size(75, 23);
			this.buttonPrintHistory.TabIndex = 4;
			this.buttonPrintHistory.Text = "&Print...";
			this.buttonPrintHistory.UseVisualStyleBackColor = true;
			this.buttonPrintHistory.Click += new System.EventHandler(this.buttonPrintHistory_Click);
			// 
			// groupBox_Admin
			// 
			this.groupBox_Admin.Controls.Add(this.buttonImportHistory);
			this.groupBox_Admin.Controls.Add(this.buttonClearHistory);
			this.groupBox_Admin.Controls.Add(this.buttonChangePW);
			this.groupBox_Admin.Enabled = false;
			this.groupBox_Admin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox_Admin.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.groupBox_Admin.Location = new System.Drawing.Point(103, 4);
			this.groupBox_Admin.Name = "groupBox_Admin";
			this.groupBox_Admin.Size = new System.Drawing.Size(300, 53);
			this.groupBox_Admin.TabIndex = 3;
			this.groupBox_Admin.TabStop = false;
			this.groupBox_Admin.Text = "Admin Functions";
			this.groupBox_Admin.Visible = false;
			// 
			// buttonImportHistory
			// 
			this.buttonImportHistory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonImportHistory.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonImportHistory.Location = new System.Drawing.Point(207, 21);
			this.buttonImportHistory.Name = "buttonImportHistory";
			this.buttonImportHistory.Size = new System.Drawing.Size(84, 23);
			this.buttonImportHistory.TabIndex = 2;
			this.buttonImportHistory.Text = "Import History";
			this.buttonImportHistory.UseVisualStyleBackColor = true;
			this.buttonImportHistory.Click += new System.EventHandler(this.buttonImportHistory_Click);
			// 
			// buttonClearHistory
			// 
			this.buttonClearHistory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonClearHistory.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonClearHistory.Location = new System.Drawing.Point(120, 21);
			this.buttonClearHistory.Name = "buttonClearHistory";
			this.buttonClearHistory.Size = new System.Drawing.Size(81, 23);
			this.buttonClearHistory.TabIndex = 1;
			this.buttonClearHistory.Text = "Clear History";
			this.buttonClearHistory.UseVisualStyleBackColor = true;
			this.buttonClearHistory.Click += new System.EventHandler(this.buttonClearHistory_Click);
			// 
			// buttonChangePW
			// 
			this.buttonChangePW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonChangePW.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonChangePW.Location = new System.Drawing.Point(6, 21);
			this.buttonChangePW.Name = "buttonChangePW";
			this.buttonChangePW.Size = new System.Drawing.Size(108, 23);
			this.buttonChangePW.TabIndex = 0;
			this.buttonChangePW.Text = "Change Password";
			this.buttonChangePW.UseVisualStyleBackColor = true;
			this.buttonChangePW.Click += new System.EventHandler(this.buttonChangePW_Click);
			// 
			// button_Admin
			// 
			this.button_Admin.Location = new System.Drawing.Point(6, 25);
			this.button_Admin.Name = "button_Admin";
			this.button_Admin.Size = new System.Drawing.Size(75, 23);
			this.button_Admin.TabIndex = 2;
			this.button_Admin.Text = "Admin";
			this.button_Admin.UseVisualStyleBackColor = true;
			this.button_Admin.Click += new System.EventHandler(this.button_Admin_Click);
			// 
			// button_Export
			// 
			this.button_Export.Location = new System.Drawing.Point(604, 25);
			this.button_Export.Name = "button_Export";
			this.button_Export.Size = new System.Drawing.Size(75, 23);
			this.button_Export.TabIndex = 1;
			this.button_Export.Text = "&Export...";
			this.button_Export.UseVisualStyleBackColor = true;
			this.button_Export.Click += new System.EventHandler(this.button_Export_Click);
			// 
			// button_Close
			// 
			this.button_Close.Location = new System.Drawing.Point(685, 25);
			this.button_Close.Name = "button_Close";
			this.button_Close.Size = new System.Drawing.Size(75, 23);
			this.button_Close.TabIndex = 0;
			this.button_Close.Text = "Close";
			this.button_Close.UseVisualStyleBackColor = true;
			this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
			// 
			// groupBox_History
			// 
			this.groupBox_History.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.groupBox_History.Controls.Add(this.objectListView1);
			this.groupBox_History.Controls.Add(this.splitContainer1);
			this.groupBox_History.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox_History.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox_History.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.groupBox_History.Location = new System.Drawing.Point(3, 3);
			this.groupBox_History.Name = "groupBox_History";
			this.groupBox_History.Size = new System.Drawing.Size(768, 483);
			this.groupBox_History.TabIndex = 2;
			this.groupBox_History.TabStop = false;
			this.groupBox_History.Text = "History";
			// 
			// objectListView1
			// 
			this.objectListView1.AllColumns.Add(this.olvColumn1);
			this.objectListView1.AllColumns.Add(this.olvColumn2);
			this.objectListView1.AllColumns.Add(this.olvColumn3);
			this.objectListView1.AlternateRowBackColor = System.Drawing.Color.WhiteSmoke;
			this.objectListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.olvColumn1,
			this.olvColumn2,
			this.olvColumn3});
			this.objectListView1.Cursor = System.Windows.Forms.Cursors.Default;
			this.objectListView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.objectListView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.objectListView1.FullRowSelect = true;
			this.objectListView1.IsSimpleDragSource = true;
			this.objectListView1.IsSimpleDropSink = true;
			this.objectListView1.Location = new System.Drawing.Point(3, 56);
			this.objectListView1.Name = "objectListView1";
			this.objectListView1.SelectColumnsOnRightClick = false;
			this.objectListView1.ShowGroups = false;
			this.objectListView1.Size = new System.Drawing.Size(762, 424);
			this.objectListView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.objectListView1.TabIndex = 5;
			this.objectListView1.UseAlternatingBackColors = true;
			this.objectListView1.UseCompatibleStateImageBehavior = false;
			this.objectListView1.UseHyperlinks = true;
			this.objectListView1.View = System.Windows.Forms.View.Details;
			this.objectListView1.HyperlinkClicked += new System.EventHandler<BrightIdeasSoftware.HyperlinkClickedEventArgs>(this.objectListView1_HyperlinkClicked);
			this.objectListView1.ModelDropped += new System.EventHandler<BrightIdeasSoftware.ModelDropEventArgs>(this.objectListView1_ModelDropped);
			// 
			// olvColumn1
			// 
			this.olvColumn1.AspectName = "Option.Name";
			this.olvColumn1.MaximumWidth = 500;
			this.olvColumn1.MinimumWidth = 100;
			this.olvColumn1.Text = "Quantity";
			this.olvColumn1.Width = 250;
			// 
			// olvColumn2
			// 
			this.olvColumn2.AspectName = "ValueInDisplayUnit";
			this.olvColumn2.AspectToStringFormat = "{0:0.##}";
			this.olvColumn2.MaximumWidth = 200;
			this.olvColumn2.MinimumWidth = 50;
			this.olvColumn2.Text = "Value";
			this.olvColumn2.Width = 100;
			// 
			// olvColumn3
			// 
			this.olvColumn3.AspectName = "Option.UnitsSysmbol";
			this.olvColumn3.FillsFreeSpace = true;
			this.olvColumn3.Hyperlink = true;
			this.olvColumn3.MinimumWidth = 50;
			this.olvColumn3.Text = "Units";
			this.olvColumn3.Width = 100;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitContainer1.Location = new System.Drawing.Point(3, 20);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.labelTime);
			this.splitContainer1.Panel1.Controls.Add(this.labelRunning);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.textBoxEngineNum);
			this.splitContainer1.Panel2.Controls.Add(this.labelEngineNum);
			this.splitContainer1.Size = new System.Drawing.Size(762, 36);
			this.splitContainer1.SplitterDistance = 378;
			this.splitContainer1.TabIndex = 4;
			// 
			// labelTime
			// 
			this.labelTime.AutoSize = true;
			this.labelTime.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelTime.Location = new System.Drawing.Point(122, 9);
			this.labelTime.Name = "labelTime";
			this.labelTime.Size = new System.Drawing.Size(64, 18);
			this.labelTime.TabIndex = 2;
			this.labelTime.Text = "00:00:00";
			// 
			// labelRunning
			// 
			this.labelRunning.AutoSize = true;
			this.labelRunning.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelRunning.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelRunning.Location = new System.Drawing.Point(0, 9);
			this.labelRunning.Name = "labelRunning";
			this.labelRunning.Size = new System.Drawing.Size(116, 18);
			this.labelRunning.TabIndex = 1;
			this.labelRunning.Text = "Engine Runtime:";
			// 
			// textBoxEngineNum
			// 
			this.textBoxEngineNum.Enabled = false;
			this.textBoxEngineNum.Location = new System.Drawing.Point(118, 3);
			this.textBoxEngineNum.MaxLength = 20;
			this.textBoxEngineNum.Name = "textBoxEngineNum";
			this.textBoxEngineNum.Size = new System.Drawing.Size(126, 24);
			this.textBoxEngineNum.TabIndex = 4;
			this.textBoxEngineNum.Visible = false;
			// 
			// labelEngineNum
			// 
			this.labelEngineNum.AutoSize = true;
			this.labelEngineNum.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelEngineNum.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelEngineNum.Location = new System.Drawing.Point(0, 0);
			this.labelEngineNum.Name = "labelEngineNum";
			this.labelEngineNum.Padding = new System.Windows.Forms.Padding(3, 5, 0, 10);
			this.labelEngineNum.Size = new System.Drawing.Size(121, 33);
			this.labelEngineNum.TabIndex = 3;
			this.labelEngineNum.Text = "Engine Number: ";
			// 
			// LogbookMainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(774, 552);
			this.Controls.Add(this.groupBox_History);
			this.Controls.Add(this.panel_Bottom);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(780, 300);
			this.Name = "LogbookMainForm";
			this.Padding = new System.Windows.Forms.Padding(3);
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Engine History";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LogbookForm_FormClosing);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Bottom.PerformLayout();
			this.groupBox_Admin.ResumeLayout(false);
			this.groupBox_History.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.objectListView1)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel panel_Bottom;
		private System.Windows.Forms.Button button_Export;
		private System.Windows.Forms.Button button_Close;
		private System.Windows.Forms.GroupBox groupBox_Admin;
		private System.Windows.Forms.Button buttonClearHistory;
		private System.Windows.Forms.Button buttonChangePW;
		private System.Windows.Forms.Button button_Admin;
		private System.Windows.Forms.GroupBox groupBox_History;
		private System.Windows.Forms.Label labelRunning;
		private BrightIdeasSoftware.ObjectListView objectListView1;
		private BrightIdeasSoftware.OLVColumn olvColumn1;
		private BrightIdeasSoftware.OLVColumn olvColumn2;
		private BrightIdeasSoftware.OLVColumn olvColumn3;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Label labelEngineNum;
		private System.Windows.Forms.TextBox textBoxEngineNum;
		private System.Windows.Forms.Button buttonImportHistory;
		private System.Windows.Forms.Button buttonPrintHistory;
		private System.Windows.Forms.Label labelTime;
		private System.Windows.Forms.Label label_Error;
	}
}
