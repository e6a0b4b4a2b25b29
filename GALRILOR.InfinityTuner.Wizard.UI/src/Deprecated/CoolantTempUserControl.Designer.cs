using GALRILOR.UI;

namespace GALRILOR.InfinityTuner.Wizard.UI.Deprecated
{
	partial class CoolantTempUserControl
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.numericUpDown_CoolantTempFailsafe = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.checkBox_CoolantTempFailsafeOn = new System.Windows.Forms.CheckBox();
			this.numericUpDown_CoolantTempFailMax = new System.Windows.Forms.NumericUpDown();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDown_CoolantTempFailMin = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.browseLabel1 = new BrowseLabel();
			this.expanderLabel1 = new ExpanderLabel();
			this.functionExplanationHeader1 = new FunctionExplanationHeader();
			this.label10 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CoolantTempFailsafe)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CoolantTempFailMax)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CoolantTempFailMin)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 81);
			this.label1.Margin = new System.Windows.Forms.Padding(3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(192, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "Coolant Temperature Wizard Selection:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(3, 55);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(132, 13);
			this.label5.TabIndex = 11;
			this.label5.Text = "Coolant Temp Failsafe On:";
			// 
			// numericUpDown_CoolantTempFailsafe
			// 
			this.numericUpDown_CoolantTempFailsafe.DecimalPlaces = 2;
			this.numericUpDown_CoolantTempFailsafe.Location = new System.Drawing.Point(142, 75);
			this.numericUpDown_CoolantTempFailsafe.Maximum = new decimal(new int[] {
			300,
			0,
			0,
			0});
			this.numericUpDown_CoolantTempFailsafe.Minimum = new decimal(new int[] {
			50,
			0,
			0,
			-2147483648});
			this.numericUpDown_CoolantTempFailsafe.Name = "numericUpDown_CoolantTempFailsafe";
			this.numericUpDown_CoolantTempFailsafe.Size = new System.Drawing.Size(120, 20);
			this.numericUpDown_CoolantTempFailsafe.TabIndex = 10;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(3, 77);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(115, 13);
			this.label4.TabIndex = 9;
			this.label4.Text = "Coolant Temp Failsafe:";
			// 
			// checkBox_CoolantTempFailsafeOn
			// 
			this.checkBox_CoolantTempFailsafeOn.AutoSize = true;
			this.checkBox_CoolantTempFailsafeOn.Location = new System.Drawing.Point(142, 55);
			this.checkBox_CoolantTempFailsafeOn.Name = "checkBox_CoolantTempFailsafeOn";
			this.checkBox_CoolantTempFailsafeOn.Size = new System.Drawing.Size(15, 14);
			this.checkBox_CoolantTempFailsafeOn.TabIndex = 8;
			this.checkBox_CoolantTempFailsafeOn.UseVisualStyleBackColor = true;
			// 
			// numericUpDown_CoolantTempFailMax
			// 
			this.numericUpDown_CoolantTempFailMax.DecimalPlaces = 2;
			this.numericUpDown_CoolantTempFailMax.Location = new System.Drawing.Point(142, 29);
			this.numericUpDown_CoolantTempFailMax.Maximum = new decimal(new int[] {
			300,
			0,
			0,
			0});
			this.numericUpDown_CoolantTempFailMax.Minimum = new decimal(new int[] {
			50,
			0,
			0,
			-2147483648});
			this.numericUpDown_CoolantTempFailMax.Name = "numericUpDown_CoolantTempFailMax";
			this.numericUpDown_CoolantTempFailMax.Size = new System.Drawing.Size(120, 20);
			this.numericUpDown_CoolantTempFailMax.TabIndex = 7;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.label10);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.numericUpDown_CoolantTempFailsafe);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.checkBox_CoolantTempFailsafeOn);
			this.panel1.Controls.Add(this.numericUpDown_CoolantTempFailMax);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.numericUpDown_CoolantTempFailMin);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Location = new System.Drawing.Point(6, 171);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(452, 109);
			this.panel1.TabIndex = 9;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 31);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(118, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Coolant Temp Fail Max:";
			// 
			// numericUpDown_CoolantTempFailMin
			// 
			this.numericUpDown_CoolantTempFailMin.DecimalPlaces = 2;
			this.numericUpDown_CoolantTempFailMin.Location = new System.Drawing.Point(142, 3);
			this.numericUpDown_CoolantTempFailMin.Maximum = new decimal(new int[] {
			300,
			0,
			0,
			0});
			this.numericUpDown_CoolantTempFailMin.Minimum = new decimal(new int[] {
			50,
			0,
			0,
			-2147483648});
			this.numericUpDown_CoolantTempFailMin.Name = "numericUpDown_CoolantTempFailMin";
			this.numericUpDown_CoolantTempFailMin.Size = new System.Drawing.Size(120, 20);
			this.numericUpDown_CoolantTempFailMin.TabIndex = 5;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 5);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(115, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Coolant Temp Fail Min:";
			// 
			// browseLabel1
			// 
			this.browseLabel1.Location = new System.Drawing.Point(6, 97);
			this.browseLabel1.Margin = new System.Windows.Forms.Padding(0);
			this.browseLabel1.MaximumSize = new System.Drawing.Size(15880, 42);
			this.browseLabel1.MinimumSize = new System.Drawing.Size(158, 42);
			this.browseLabel1.Name = "browseLabel1";
			this.browseLabel1.Size = new System.Drawing.Size(450, 42);
			this.browseLabel1.TabIndex = 6;
			this.browseLabel1.TextToolTip = "";
			// 
			// expanderLabel1
			// 
			this.expanderLabel1.Expanded = false;
			this.expanderLabel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.expanderLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.expanderLabel1.ForeColor = System.Drawing.Color.SteelBlue;
			this.expanderLabel1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.expanderLabel1.ImageIndex = 0;
			this.expanderLabel1.Location = new System.Drawing.Point(0, 142);
			this.expanderLabel1.Name = "expanderLabel1";
			this.expanderLabel1.Size = new System.Drawing.Size(131, 23);
			this.expanderLabel1.TabIndex = 10;
			this.expanderLabel1.Text = "Show Details";
			this.expanderLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.expanderLabel1.TextExpanded = "Hide Details";
			this.expanderLabel1.TextFolded = "Show Details";
			// 
			// functionExplanationHeader1
			// 
			this.functionExplanationHeader1.Content = "This wizard sets the Coolant Failsafe to 80 C and enters the correct Coolant Sensor Cal Table, Coolant Fail Max Option, and Coolant Fail Min Option for the specific coolant sensor currently selected.";
			this.functionExplanationHeader1.Dock = System.Windows.Forms.DockStyle.Top;
			this.functionExplanationHeader1.Location = new System.Drawing.Point(0, 0);
			this.functionExplanationHeader1.Name = "functionExplanationHeader1";
			this.functionExplanationHeader1.Size = new System.Drawing.Size(530, 65);
			this.functionExplanationHeader1.TabIndex = 55;
			this.functionExplanationHeader1.Title = "Function Explanation:";
			this.functionExplanationHeader1.TitleVisible = true;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(268, 5);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(18, 13);
			this.label10.TabIndex = 79;
			this.label10.Text = "°C";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(268, 31);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(18, 13);
			this.label6.TabIndex = 80;
			this.label6.Text = "°C";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(268, 77);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(18, 13);
			this.label7.TabIndex = 81;
			this.label7.Text = "°C";
			// 
			// CoolantTempUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.functionExplanationHeader1);
			this.Controls.Add(this.expanderLabel1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.browseLabel1);
			this.Name = "CoolantTempUserControl";
			this.Size = new System.Drawing.Size(530, 299);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CoolantTempFailsafe)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CoolantTempFailMax)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CoolantTempFailMin)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown numericUpDown_CoolantTempFailsafe;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox checkBox_CoolantTempFailsafeOn;
		private System.Windows.Forms.NumericUpDown numericUpDown_CoolantTempFailMax;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericUpDown_CoolantTempFailMin;
		private System.Windows.Forms.Label label2;
		private BrowseLabel browseLabel1;
		private ExpanderLabel expanderLabel1;
		private FunctionExplanationHeader functionExplanationHeader1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label10;
	}
}
