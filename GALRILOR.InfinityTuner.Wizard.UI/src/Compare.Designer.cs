namespace GALRILOR.InfinityTuner.Wizard.UI
{
    partial class Compare
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label_Current = new System.Windows.Forms.Label();
            this.label_Compare = new System.Windows.Forms.Label();
            this.galrilorOLVSideBar = new BrightIdeasSoftware.GALRILORObjectListView();
            this.olvColumnSideBar = new BrightIdeasSoftware.OLVColumn();
            this.tabControl_Main = new System.Windows.Forms.TabControl();
            this.tabPage_Missing = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelMissing = new System.Windows.Forms.TableLayoutPanel();
            this.galrilorOLV_MissingCompare = new BrightIdeasSoftware.GALRILORObjectListView();
            this.olvMissingCompareName = new BrightIdeasSoftware.OLVColumn();
            this.olvMissingCompareType = new BrightIdeasSoftware.OLVColumn();
            this.galrilorOLV_MissingCurrent = new BrightIdeasSoftware.GALRILORObjectListView();
            this.olvMissingCurrentName = new BrightIdeasSoftware.OLVColumn();
            this.olvMissingCurrentType = new BrightIdeasSoftware.OLVColumn();
            this.tabPage_Options = new System.Windows.Forms.TabPage();
            this.galrilorOLV_Options = new BrightIdeasSoftware.GALRILORObjectListView();
            this.olvColumn_OptionsName = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn_OptionsCurrentlValue = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn_OptionsComparedValue = new BrightIdeasSoftware.OLVColumn();
            this.tabPage_1DTables = new System.Windows.Forms.TabPage();
            this.webBrowser1D = new System.Windows.Forms.WebBrowser();
            this.tabPage_2DTables = new System.Windows.Forms.TabPage();
            this.button_Close = new System.Windows.Forms.Button();
            this.button_ReadA = new System.Windows.Forms.Button();
            this.button_ReadB = new System.Windows.Forms.Button();
            this.webBrowser2D = new System.Windows.Forms.WebBrowser();
            this.buttonCopySelection = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.galrilorOLVSideBar)).BeginInit();
            this.tabControl_Main.SuspendLayout();
            this.tabPage_Missing.SuspendLayout();
            this.tableLayoutPanelMissing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.galrilorOLV_MissingCompare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.galrilorOLV_MissingCurrent)).BeginInit();
            this.tabPage_Options.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.galrilorOLV_Options)).BeginInit();
            this.tabPage_1DTables.SuspendLayout();
            this.tabPage_2DTables.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Current
            // 
            this.label_Current.AutoSize = true;
            this.label_Current.Location = new System.Drawing.Point(93, 9);
            this.label_Current.Name = "label_Current";
            this.label_Current.Size = new System.Drawing.Size(90, 13);
            this.label_Current.TabIndex = 0;
            this.label_Current.Text = "Current Model ID:";
            // 
            // label_Compare
            // 
            this.label_Compare.AutoSize = true;
            this.label_Compare.Location = new System.Drawing.Point(93, 37);
            this.label_Compare.Name = "label_Compare";
            this.label_Compare.Size = new System.Drawing.Size(104, 13);
            this.label_Compare.TabIndex = 1;
            this.label_Compare.Text = "Compared Model ID:";
            // 
            // galrilorOLVSideBar
            // 
            this.galrilorOLVSideBar.AllColumns.Add(this.olvColumnSideBar);
            this.galrilorOLVSideBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.galrilorOLVSideBar.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumnSideBar});
            this.galrilorOLVSideBar.FullRowSelect = true;
            this.galrilorOLVSideBar.HideSelection = false;
            this.galrilorOLVSideBar.Location = new System.Drawing.Point(15, 62);
            this.galrilorOLVSideBar.MultiSelect = false;
            this.galrilorOLVSideBar.Name = "galrilorOLVSideBar";
            this.galrilorOLVSideBar.ShowGroups = false;
            this.galrilorOLVSideBar.Size = new System.Drawing.Size(148, 458);
            this.galrilorOLVSideBar.TabIndex = 2;
            this.galrilorOLVSideBar.UseCompatibleStateImageBehavior = false;
            this.galrilorOLVSideBar.UseOverlays = false;
            this.galrilorOLVSideBar.View = System.Windows.Forms.View.Details;
            this.galrilorOLVSideBar.SelectionChanged += new System.EventHandler(this.galrilorOLVSideBar_SelectionChanged);
            // 
            // olvColumnSideBar
            // 
            this.olvColumnSideBar.FillsFreeSpace = true;
            this.olvColumnSideBar.Text = "Options";
            // 
            // tabControl_Main
            // 
            this.tabControl_Main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl_Main.Controls.Add(this.tabPage_Missing);
            this.tabControl_Main.Controls.Add(this.tabPage_Options);
            this.tabControl_Main.Controls.Add(this.tabPage_1DTables);
            this.tabControl_Main.Controls.Add(this.tabPage_2DTables);
            this.tabControl_Main.Location = new System.Drawing.Point(169, 62);
            this.tabControl_Main.Name = "tabControl_Main";
            this.tabControl_Main.SelectedIndex = 0;
            this.tabControl_Main.Size = new System.Drawing.Size(603, 458);
            this.tabControl_Main.TabIndex = 4;
            this.tabControl_Main.SelectedIndexChanged += new System.EventHandler(this.tabControl_Main_SelectionChanged);
            // 
            // tabPage_Missing
            // 
            this.tabPage_Missing.BackColor = System.Drawing.Color.Transparent;
            this.tabPage_Missing.Controls.Add(this.tableLayoutPanelMissing);
            this.tabPage_Missing.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Missing.Name = "tabPage_Missing";
            this.tabPage_Missing.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Missing.Size = new System.Drawing.Size(595, 432);
            this.tabPage_Missing.TabIndex = 3;
            this.tabPage_Missing.Text = "Missing";
            // 
            // tableLayoutPanelMissing
            // 
            this.tableLayoutPanelMissing.ColumnCount = 2;
            this.tableLayoutPanelMissing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMissing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMissing.Controls.Add(this.galrilorOLV_MissingCompare, 1, 0);
            this.tableLayoutPanelMissing.Controls.Add(this.galrilorOLV_MissingCurrent, 0, 0);
            this.tableLayoutPanelMissing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMissing.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelMissing.Name = "tableLayoutPanelMissing";
            this.tableLayoutPanelMissing.RowCount = 1;
            this.tableLayoutPanelMissing.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMissing.Size = new System.Drawing.Size(589, 426);
            this.tableLayoutPanelMissing.TabIndex = 0;
            // 
            // galrilorOLV_MissingCompare
            // 
            this.galrilorOLV_MissingCompare.AllColumns.Add(this.olvMissingCompareName);
            this.galrilorOLV_MissingCompare.AllColumns.Add(this.olvMissingCompareType);
            this.galrilorOLV_MissingCompare.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvMissingCompareName,
            this.olvMissingCompareType});
            this.galrilorOLV_MissingCompare.Dock = System.Windows.Forms.DockStyle.Fill;
            this.galrilorOLV_MissingCompare.FullRowSelect = true;
            this.galrilorOLV_MissingCompare.GridLines = true;
            this.galrilorOLV_MissingCompare.HideSelection = false;
            this.galrilorOLV_MissingCompare.HighlightBackgroundColor = System.Drawing.SystemColors.Highlight;
            this.galrilorOLV_MissingCompare.Location = new System.Drawing.Point(297, 3);
            this.galrilorOLV_MissingCompare.MultiSelect = false;
            this.galrilorOLV_MissingCompare.Name = "galrilorOLV_MissingCompare";
            this.galrilorOLV_MissingCompare.ShowGroups = false;
            this.galrilorOLV_MissingCompare.Size = new System.Drawing.Size(289, 420);
            this.galrilorOLV_MissingCompare.TabIndex = 1;
            this.galrilorOLV_MissingCompare.UnfocusedHighlightBackgroundColor = System.Drawing.SystemColors.Highlight;
            this.galrilorOLV_MissingCompare.UnfocusedHighlightForegroundColor = System.Drawing.Color.White;
            this.galrilorOLV_MissingCompare.UseCompatibleStateImageBehavior = false;
            this.galrilorOLV_MissingCompare.UseCustomSelectionColors = true;
            this.galrilorOLV_MissingCompare.UseFiltering = true;
            this.galrilorOLV_MissingCompare.UseOverlays = false;
            this.galrilorOLV_MissingCompare.View = System.Windows.Forms.View.Details;
            // 
            // olvMissingCompareName
            // 
            this.olvMissingCompareName.Text = "Compare Name";
            this.olvMissingCompareName.Width = 150;
            // 
            // olvMissingCompareType
            // 
            this.olvMissingCompareType.FillsFreeSpace = true;
            this.olvMissingCompareType.Text = "Compare Type";
            this.olvMissingCompareType.Width = 100;
            // 
            // galrilorOLV_MissingCurrent
            // 
            this.galrilorOLV_MissingCurrent.AllColumns.Add(this.olvMissingCurrentName);
            this.galrilorOLV_MissingCurrent.AllColumns.Add(this.olvMissingCurrentType);
            this.galrilorOLV_MissingCurrent.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvMissingCurrentName,
            this.olvMissingCurrentType});
            this.galrilorOLV_MissingCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.galrilorOLV_MissingCurrent.FullRowSelect = true;
            this.galrilorOLV_MissingCurrent.GridLines = true;
            this.galrilorOLV_MissingCurrent.HideSelection = false;
            this.galrilorOLV_MissingCurrent.HighlightBackgroundColor = System.Drawing.SystemColors.Highlight;
            this.galrilorOLV_MissingCurrent.Location = new System.Drawing.Point(3, 3);
            this.galrilorOLV_MissingCurrent.MultiSelect = false;
            this.galrilorOLV_MissingCurrent.Name = "galrilorOLV_MissingCurrent";
            this.galrilorOLV_MissingCurrent.ShowGroups = false;
            this.galrilorOLV_MissingCurrent.Size = new System.Drawing.Size(288, 420);
            this.galrilorOLV_MissingCurrent.TabIndex = 0;
            this.galrilorOLV_MissingCurrent.UnfocusedHighlightBackgroundColor = System.Drawing.SystemColors.Highlight;
            this.galrilorOLV_MissingCurrent.UnfocusedHighlightForegroundColor = System.Drawing.Color.White;
            this.galrilorOLV_MissingCurrent.UseCompatibleStateImageBehavior = false;
            this.galrilorOLV_MissingCurrent.UseCustomSelectionColors = true;
            this.galrilorOLV_MissingCurrent.UseFiltering = true;
            this.galrilorOLV_MissingCurrent.UseOverlays = false;
            this.galrilorOLV_MissingCurrent.View = System.Windows.Forms.View.Details;
            // 
            // olvMissingCurrentName
            // 
            this.olvMissingCurrentName.Text = "Current Name";
            this.olvMissingCurrentName.Width = 150;
            // 
            // olvMissingCurrentType
            // 
            this.olvMissingCurrentType.FillsFreeSpace = true;
            this.olvMissingCurrentType.Text = "Current Type";
            this.olvMissingCurrentType.Width = 100;
            // 
            // tabPage_Options
            // 
            this.tabPage_Options.BackColor = System.Drawing.Color.Transparent;
            this.tabPage_Options.Controls.Add(this.galrilorOLV_Options);
            this.tabPage_Options.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Options.Name = "tabPage_Options";
            this.tabPage_Options.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Options.Size = new System.Drawing.Size(595, 432);
            this.tabPage_Options.TabIndex = 0;
            this.tabPage_Options.Text = "Options:";
            // 
            // galrilorOLV_Options
            // 
            this.galrilorOLV_Options.AllColumns.Add(this.olvColumn_OptionsName);
            this.galrilorOLV_Options.AllColumns.Add(this.olvColumn_OptionsCurrentlValue);
            this.galrilorOLV_Options.AllColumns.Add(this.olvColumn_OptionsComparedValue);
            this.galrilorOLV_Options.BackColor = System.Drawing.SystemColors.Window;
            this.galrilorOLV_Options.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn_OptionsName,
            this.olvColumn_OptionsCurrentlValue,
            this.olvColumn_OptionsComparedValue});
            this.galrilorOLV_Options.Dock = System.Windows.Forms.DockStyle.Fill;
            this.galrilorOLV_Options.FullRowSelect = true;
            this.galrilorOLV_Options.GridLines = true;
            this.galrilorOLV_Options.Location = new System.Drawing.Point(3, 3);
            this.galrilorOLV_Options.Name = "galrilorOLV_Options";
            this.galrilorOLV_Options.ShowGroups = false;
            this.galrilorOLV_Options.Size = new System.Drawing.Size(589, 426);
            this.galrilorOLV_Options.TabIndex = 0;
            this.galrilorOLV_Options.UseCompatibleStateImageBehavior = false;
            this.galrilorOLV_Options.UseOverlays = false;
            this.galrilorOLV_Options.View = System.Windows.Forms.View.Details;
            // 
            // olvColumn_OptionsName
            // 
            this.olvColumn_OptionsName.Text = "Name";
            this.olvColumn_OptionsName.Width = 160;
            // 
            // olvColumn_OptionsCurrentlValue
            // 
            this.olvColumn_OptionsCurrentlValue.Text = "Current Value";
            this.olvColumn_OptionsCurrentlValue.Width = 95;
            // 
            // olvColumn_OptionsComparedValue
            // 
            this.olvColumn_OptionsComparedValue.Text = "Compared Value";
            this.olvColumn_OptionsComparedValue.Width = 95;
            // 
            // tabPage_1DTables
            // 
            this.tabPage_1DTables.BackColor = System.Drawing.Color.Transparent;
            this.tabPage_1DTables.Controls.Add(this.webBrowser1D);
            this.tabPage_1DTables.Location = new System.Drawing.Point(4, 22);
            this.tabPage_1DTables.Name = "tabPage_1DTables";
            this.tabPage_1DTables.Size = new System.Drawing.Size(595, 432);
            this.tabPage_1DTables.TabIndex = 1;
            this.tabPage_1DTables.Text = "1D Tables:";
            // 
            // webBrowser1D
            // 
            this.webBrowser1D.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1D.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1D.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1D.Name = "webBrowser1D";
            this.webBrowser1D.Size = new System.Drawing.Size(595, 432);
            this.webBrowser1D.TabIndex = 0;
            // 
            // tabPage_2DTables
            // 
            this.tabPage_2DTables.BackColor = System.Drawing.Color.Transparent;
            this.tabPage_2DTables.Controls.Add(this.webBrowser2D);
            this.tabPage_2DTables.Location = new System.Drawing.Point(4, 22);
            this.tabPage_2DTables.Name = "tabPage_2DTables";
            this.tabPage_2DTables.Size = new System.Drawing.Size(595, 432);
            this.tabPage_2DTables.TabIndex = 2;
            this.tabPage_2DTables.Text = "2D Tables:";
            // 
            // button_Close
            // 
            this.button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Close.Location = new System.Drawing.Point(697, 527);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(75, 23);
            this.button_Close.TabIndex = 5;
            this.button_Close.Text = "&Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // button_ReadA
            // 
            this.button_ReadA.Location = new System.Drawing.Point(12, 4);
            this.button_ReadA.Name = "button_ReadA";
            this.button_ReadA.Size = new System.Drawing.Size(75, 23);
            this.button_ReadA.TabIndex = 6;
            this.button_ReadA.Text = "Read A";
            this.button_ReadA.UseVisualStyleBackColor = true;
            this.button_ReadA.Click += new System.EventHandler(this.button_ReadA_Click);
            // 
            // button_ReadB
            // 
            this.button_ReadB.Location = new System.Drawing.Point(12, 32);
            this.button_ReadB.Name = "button_ReadB";
            this.button_ReadB.Size = new System.Drawing.Size(75, 23);
            this.button_ReadB.TabIndex = 7;
            this.button_ReadB.Text = "Read B";
            this.button_ReadB.UseVisualStyleBackColor = true;
            this.button_ReadB.Click += new System.EventHandler(this.button_ReadB_Click);
            // 
            // webBrowser2D
            // 
            this.webBrowser2D.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser2D.Location = new System.Drawing.Point(0, 0);
            this.webBrowser2D.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser2D.Name = "webBrowser2D";
            this.webBrowser2D.Size = new System.Drawing.Size(595, 432);
            this.webBrowser2D.TabIndex = 0;
            // 
            // buttonCopySelection
            // 
            this.buttonCopySelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCopySelection.Location = new System.Drawing.Point(616, 527);
            this.buttonCopySelection.Name = "buttonCopySelection";
            this.buttonCopySelection.Size = new System.Drawing.Size(75, 23);
            this.buttonCopySelection.TabIndex = 8;
            this.buttonCopySelection.Text = "Copy";
            this.buttonCopySelection.UseVisualStyleBackColor = true;
            this.buttonCopySelection.Click += new System.EventHandler(this.buttonCopySelection_Click);
            // 
            // Compare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.buttonCopySelection);
            this.Controls.Add(this.button_ReadB);
            this.Controls.Add(this.button_ReadA);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.tabControl_Main);
            this.Controls.Add(this.galrilorOLVSideBar);
            this.Controls.Add(this.label_Compare);
            this.Controls.Add(this.label_Current);
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "Compare";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Calibration Compare";
            ((System.ComponentModel.ISupportInitialize)(this.galrilorOLVSideBar)).EndInit();
            this.tabControl_Main.ResumeLayout(false);
            this.tabPage_Missing.ResumeLayout(false);
            this.tableLayoutPanelMissing.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.galrilorOLV_MissingCompare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.galrilorOLV_MissingCurrent)).EndInit();
            this.tabPage_Options.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.galrilorOLV_Options)).EndInit();
            this.tabPage_1DTables.ResumeLayout(false);
            this.tabPage_2DTables.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label_Current;
        private System.Windows.Forms.Label label_Compare;
        private BrightIdeasSoftware.GALRILORObjectListView galrilorOLVSideBar;
        private System.Windows.Forms.TabControl tabControl_Main;
        private System.Windows.Forms.TabPage tabPage_Options;
        private System.Windows.Forms.TabPage tabPage_1DTables;
        private BrightIdeasSoftware.GALRILORObjectListView galrilorOLV_Options;
        private System.Windows.Forms.TabPage tabPage_2DTables;
        private System.Windows.Forms.Button button_Close;
        private BrightIdeasSoftware.OLVColumn olvColumn_OptionsName;
        private BrightIdeasSoftware.OLVColumn olvColumn_OptionsCurrentlValue;
        private BrightIdeasSoftware.OLVColumn olvColumn_OptionsComparedValue;
        private System.Windows.Forms.Button button_ReadA;
        private System.Windows.Forms.Button button_ReadB;
        private System.Windows.Forms.TabPage tabPage_Missing;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMissing;
        private BrightIdeasSoftware.GALRILORObjectListView galrilorOLV_MissingCompare;
        private BrightIdeasSoftware.GALRILORObjectListView galrilorOLV_MissingCurrent;
        private BrightIdeasSoftware.OLVColumn olvMissingCurrentName;
        private BrightIdeasSoftware.OLVColumn olvMissingCurrentType;
        private BrightIdeasSoftware.OLVColumn olvMissingCompareName;
        private BrightIdeasSoftware.OLVColumn olvMissingCompareType;
        private BrightIdeasSoftware.OLVColumn olvColumnSideBar;
        private System.Windows.Forms.WebBrowser webBrowser1D;
        private System.Windows.Forms.WebBrowser webBrowser2D;
        private System.Windows.Forms.Button buttonCopySelection;
    }
}
