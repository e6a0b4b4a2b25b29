namespace GALRILOR.InfinityTuner.Wizard.UI {
    partial class PinOutForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Top = new System.Windows.Forms.Panel();
            this.label_PinOut = new System.Windows.Forms.Label();
            this.tableLayoutPanel_Middle = new System.Windows.Forms.TableLayoutPanel();
            this.galrilorObjectListView1 = new BrightIdeasSoftware.GALRILORObjectListView();
            this.olvColumnFunction = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnChannel = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnPin = new BrightIdeasSoftware.OLVColumn();
            this.panelPinOutImage = new System.Windows.Forms.Panel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.labelWarning = new System.Windows.Forms.Label();
            this.button_Print = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.connectorImage1 = new ConnectorImage();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.tableLayoutPanel_Middle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.galrilorObjectListView1)).BeginInit();
            this.panelPinOutImage.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel_Top, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel_Middle, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelBottom, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(784, 562);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.label_PinOut);
            this.panel_Top.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Top.Location = new System.Drawing.Point(3, 3);
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.Size = new System.Drawing.Size(778, 34);
            this.panel_Top.TabIndex = 0;
            // 
            // label_PinOut
            // 
            this.label_PinOut.AutoSize = true;
            this.label_PinOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_PinOut.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label_PinOut.Location = new System.Drawing.Point(9, 6);
            this.label_PinOut.Name = "label_PinOut";
            this.label_PinOut.Size = new System.Drawing.Size(50, 16);
            this.label_PinOut.TabIndex = 0;
            this.label_PinOut.Text = "Pin Out";
            // 
            // tableLayoutPanel_Middle
            // 
            this.tableLayoutPanel_Middle.ColumnCount = 2;
            this.tableLayoutPanel_Middle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel_Middle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tableLayoutPanel_Middle.Controls.Add(this.galrilorObjectListView1, 0, 0);
            this.tableLayoutPanel_Middle.Controls.Add(this.panelPinOutImage, 1, 0);
            this.tableLayoutPanel_Middle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Middle.Location = new System.Drawing.Point(3, 43);
            this.tableLayoutPanel_Middle.Name = "tableLayoutPanel_Middle";
            this.tableLayoutPanel_Middle.RowCount = 1;
            this.tableLayoutPanel_Middle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Middle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_Middle.Size = new System.Drawing.Size(778, 476);
            this.tableLayoutPanel_Middle.TabIndex = 1;
            // 
            // galrilorObjectListView1
            // 
            this.galrilorObjectListView1.AllColumns.Add(this.olvColumnFunction);
            this.galrilorObjectListView1.AllColumns.Add(this.olvColumnChannel);
            this.galrilorObjectListView1.AllColumns.Add(this.olvColumnPin);
            this.galrilorObjectListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumnFunction,
            this.olvColumnChannel,
            this.olvColumnPin});
            this.galrilorObjectListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.galrilorObjectListView1.FullRowSelect = true;
            this.galrilorObjectListView1.GridLines = true;
            this.galrilorObjectListView1.Location = new System.Drawing.Point(3, 3);
            this.galrilorObjectListView1.MultiSelect = false;
            this.galrilorObjectListView1.Name = "galrilorObjectListView1";
            this.galrilorObjectListView1.Size = new System.Drawing.Size(344, 470);
            this.galrilorObjectListView1.TabIndex = 0;
            this.galrilorObjectListView1.UseCompatibleStateImageBehavior = false;
            this.galrilorObjectListView1.UseOverlays = false;
            this.galrilorObjectListView1.View = System.Windows.Forms.View.Details;
            this.galrilorObjectListView1.FormatRow += new System.EventHandler<BrightIdeasSoftware.FormatRowEventArgs>(this.galrilorObjectListView1_FormatRow);
            // 
            // olvColumnFunction
            // 
            this.olvColumnFunction.IsEditable = false;
            this.olvColumnFunction.MinimumWidth = 50;
            this.olvColumnFunction.Text = "Function";
            this.olvColumnFunction.Width = 150;
            // 
            // olvColumnChannel
            // 
            this.olvColumnChannel.IsEditable = false;
            this.olvColumnChannel.MinimumWidth = 50;
            this.olvColumnChannel.Text = "Input-Output";
            this.olvColumnChannel.Width = 110;
            // 
            // olvColumnPin
            // 
            this.olvColumnPin.IsEditable = false;
            this.olvColumnPin.MinimumWidth = 25;
            this.olvColumnPin.Text = "Pin";
            this.olvColumnPin.Width = 40;
            // 
            // panelPinOutImage
            // 
            this.panelPinOutImage.Controls.Add(this.connectorImage1);
            this.panelPinOutImage.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPinOutImage.Location = new System.Drawing.Point(353, 3);
            this.panelPinOutImage.Name = "panelPinOutImage";
            this.panelPinOutImage.Size = new System.Drawing.Size(422, 430);
            this.panelPinOutImage.TabIndex = 1;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonCopy);
            this.panelBottom.Controls.Add(this.labelWarning);
            this.panelBottom.Controls.Add(this.button_Print);
            this.panelBottom.Controls.Add(this.button_Close);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBottom.Location = new System.Drawing.Point(3, 525);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(778, 34);
            this.panelBottom.TabIndex = 2;
            // 
            // buttonCopy
            // 
            this.buttonCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCopy.Location = new System.Drawing.Point(500, 8);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(107, 23);
            this.buttonCopy.TabIndex = 4;
            this.buttonCopy.Text = "Copy to Clipboard";
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new System.EventHandler(this.button1_Click);
            // 
            // labelWarning
            // 
            this.labelWarning.AutoSize = true;
            this.labelWarning.BackColor = System.Drawing.SystemColors.Control;
            this.labelWarning.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelWarning.Location = new System.Drawing.Point(3, 8);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(56, 13);
            this.labelWarning.TabIndex = 2;
            this.labelWarning.Text = "Warning...";
            // 
            // button_Print
            // 
            this.button_Print.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Print.Location = new System.Drawing.Point(613, 8);
            this.button_Print.Name = "button_Print";
            this.button_Print.Size = new System.Drawing.Size(75, 23);
            this.button_Print.TabIndex = 1;
            this.button_Print.Text = "&Print...";
            this.button_Print.UseVisualStyleBackColor = true;
            this.button_Print.Click += new System.EventHandler(this.button_Print_Click);
            // 
            // button_Close
            // 
            this.button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Close.Location = new System.Drawing.Point(694, 8);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(75, 23);
            this.button_Close.TabIndex = 0;
            this.button_Close.Text = "&Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // connectorImage1
            // 
            this.connectorImage1.Cursor = System.Windows.Forms.Cursors.Default;
            this.connectorImage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.connectorImage1.HighlightBackgroundColor = System.Drawing.SystemColors.Highlight;
            this.connectorImage1.Location = new System.Drawing.Point(0, 0);
            this.connectorImage1.Name = "connectorImage1";
            this.connectorImage1.Size = new System.Drawing.Size(422, 430);
            this.connectorImage1.TabIndex = 0;
            // 
            // PinOutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Close;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "PinOutForm";
            this.ShowIcon = false;
            this.Text = "GALRILOR Infinity";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PinOutForm_FormClosing);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.panel_Top.PerformLayout();
            this.tableLayoutPanel_Middle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.galrilorObjectListView1)).EndInit();
            this.panelPinOutImage.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel_Top;
        private System.Windows.Forms.Label label_PinOut;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Middle;
        private BrightIdeasSoftware.GALRILORObjectListView galrilorObjectListView1;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button button_Print;
        private System.Windows.Forms.Button button_Close;
        private System.Windows.Forms.Panel panelPinOutImage;
        private ConnectorImage connectorImage1;
        private BrightIdeasSoftware.OLVColumn olvColumnPin;
        private BrightIdeasSoftware.OLVColumn olvColumnChannel;
        private BrightIdeasSoftware.OLVColumn olvColumnFunction;
        private System.Windows.Forms.Label labelWarning;
        private System.Windows.Forms.Button buttonCopy;
    }
}
