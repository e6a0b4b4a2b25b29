namespace GALRILOR.InfinityTuner.Wizard.UI
{
    partial class BasicOutputDiagnosticsUserControl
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasicOutputDiagnosticsUserControl));
            this.labelDescription = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonTriggerOutput = new System.Windows.Forms.Button();
            this.splitContainerBasic = new System.Windows.Forms.SplitContainer();
            this.objectListViewBasic = new BrightIdeasSoftware.ObjectListView();
            this.olvColumn_Function = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn_PinNumber = new BrightIdeasSoftware.OLVColumn();
            this.connectorImage1 = new ConnectorImage();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerBasic)).BeginInit();
            this.splitContainerBasic.Panel1.SuspendLayout();
            this.splitContainerBasic.Panel2.SuspendLayout();
            this.splitContainerBasic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.objectListViewBasic)).BeginInit();
            this.SuspendLayout();
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDescription.Location = new System.Drawing.Point(0, 0);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(511, 39);
            this.labelDescription.TabIndex = 0;
            this.labelDescription.Text = resources.GetString("labelDescription.Text");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.buttonTriggerOutput);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 469);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(625, 31);
            this.panel1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(107, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(199, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Press Spacebar or Enter to trigger output";
            // 
            // buttonTriggerOutput
            // 
            this.buttonTriggerOutput.Location = new System.Drawing.Point(4, 2);
            this.buttonTriggerOutput.Name = "buttonTriggerOutput";
            this.buttonTriggerOutput.Size = new System.Drawing.Size(97, 23);
            this.buttonTriggerOutput.TabIndex = 0;
            this.buttonTriggerOutput.Text = "&Trigger Output";
            this.buttonTriggerOutput.UseVisualStyleBackColor = true;
            this.buttonTriggerOutput.Click += new System.EventHandler(this.buttonTriggerOutput_Click);
            // 
            // splitContainerBasic
            // 
            this.splitContainerBasic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerBasic.IsSplitterFixed = true;
            this.splitContainerBasic.Location = new System.Drawing.Point(0, 39);
            this.splitContainerBasic.Name = "splitContainerBasic";
            // 
            // splitContainerBasic.Panel1
            // 
            this.splitContainerBasic.Panel1.Controls.Add(this.objectListViewBasic);
            this.splitContainerBasic.Panel1.Padding = new System.Windows.Forms.Padding(4);
            // 
            // splitContainerBasic.Panel2
            // 
            this.splitContainerBasic.Panel2.Controls.Add(this.connectorImage1);
            this.splitContainerBasic.Size = new System.Drawing.Size(625, 430);
            this.splitContainerBasic.SplitterDistance = 250;
            this.splitContainerBasic.TabIndex = 2;
            // 
            // objectListViewBasic
            // 
            this.objectListViewBasic.AllColumns.Add(this.olvColumn_Function);
            this.objectListViewBasic.AllColumns.Add(this.olvColumn_PinNumber);
            this.objectListViewBasic.AlternateRowBackColor = System.Drawing.Color.WhiteSmoke;
            this.objectListViewBasic.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn_Function,
            this.olvColumn_PinNumber});
            this.objectListViewBasic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.objectListViewBasic.FullRowSelect = true;
            this.objectListViewBasic.Location = new System.Drawing.Point(4, 4);
            this.objectListViewBasic.MultiSelect = false;
            this.objectListViewBasic.Name = "objectListViewBasic";
            this.objectListViewBasic.Size = new System.Drawing.Size(242, 422);
            this.objectListViewBasic.TabIndex = 0;
            this.objectListViewBasic.UseAlternatingBackColors = true;
            this.objectListViewBasic.UseCompatibleStateImageBehavior = false;
            this.objectListViewBasic.View = System.Windows.Forms.View.Details;
            // 
            // olvColumn_Function
            // 
            this.olvColumn_Function.AspectName = "FunctionName";
            this.olvColumn_Function.MaximumWidth = 120;
            this.olvColumn_Function.MinimumWidth = 90;
            this.olvColumn_Function.Text = "Function";
            this.olvColumn_Function.Width = 100;
            // 
            // olvColumn_PinNumber
            // 
            this.olvColumn_PinNumber.AspectName = "PinName";
            this.olvColumn_PinNumber.AspectToStringFormat = "{0}";
            this.olvColumn_PinNumber.FillsFreeSpace = true;
            this.olvColumn_PinNumber.MinimumWidth = 100;
            this.olvColumn_PinNumber.Text = "Pin Number";
            this.olvColumn_PinNumber.Width = 100;
            // 
            // connectorImage1
            // 
            this.connectorImage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.connectorImage1.HighlightBackgroundColor = System.Drawing.SystemColors.Highlight;
            this.connectorImage1.Location = new System.Drawing.Point(0, 0);
            this.connectorImage1.Name = "connectorImage1";
            this.connectorImage1.Size = new System.Drawing.Size(371, 430);
            this.connectorImage1.TabIndex = 0;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // BasicOutputDiagnosticsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerBasic);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelDescription);
            this.Name = "BasicOutputDiagnosticsUserControl";
            this.Size = new System.Drawing.Size(625, 500);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainerBasic.Panel1.ResumeLayout(false);
            this.splitContainerBasic.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerBasic)).EndInit();
            this.splitContainerBasic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.objectListViewBasic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonTriggerOutput;
        private System.Windows.Forms.SplitContainer splitContainerBasic;
        private BrightIdeasSoftware.ObjectListView objectListViewBasic;
        private BrightIdeasSoftware.OLVColumn olvColumn_Function;
        private BrightIdeasSoftware.OLVColumn olvColumn_PinNumber;
        private ConnectorImage connectorImage1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label1;
    }
}
