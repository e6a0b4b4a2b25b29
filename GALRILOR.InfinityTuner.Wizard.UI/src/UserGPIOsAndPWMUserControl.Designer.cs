namespace GALRILOR.InfinityTuner.Wizard.UI
{
	partial class UserGPIOsAndPWMUserControl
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
			this.comboBox_RPM = new System.Windows.Forms.ComboBox();
			this.numericUpDown_RPM = new OptionNumUpDown();
			this.label25 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.numericUpDown_Load = new OptionNumUpDown();
			this.comboBox_Load = new System.Windows.Forms.ComboBox();
			this.label29 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.numericUpDown_TPS = new OptionNumUpDown();
			this.comboBox_TPS = new System.Windows.Forms.ComboBox();
			this.label31 = new System.Windows.Forms.Label();
			this.numericUpDown_RoadSpeed = new OptionNumUpDown();
			this.comboBox_RoadSpeed = new System.Windows.Forms.ComboBox();
			this.label33 = new System.Windows.Forms.Label();
			this.numericUpDown_Coolant = new OptionNumUpDown();
			this.comboBox_Coolant = new System.Windows.Forms.ComboBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.linkLabel_Coolant = new OptionLinkLabel();
			this.linkLabel_RoadSpeed = new OptionLinkLabel();
			this.linkLabel_Load = new OptionLinkLabel();
			this.wizardPanel1 = new WizardPanel();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RPM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Load)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TPS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RoadSpeed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Coolant)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// comboBox_RPM
			// 
			this.comboBox_RPM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_RPM.FormattingEnabled = true;
			this.comboBox_RPM.Location = new System.Drawing.Point(93, 3);
			this.comboBox_RPM.Name = "comboBox_RPM";
			this.comboBox_RPM.Size = new System.Drawing.Size(79, 21);
			this.comboBox_RPM.TabIndex = 19;
			// 
			// numericUpDown_RPM
			// 
			this.numericUpDown_RPM.Location = new System.Drawing.Point(190, 4);
			this.numericUpDown_RPM.Maximum = new decimal(new int[] {
			20000,
			0,
			0,
			0});
			this.numericUpDown_RPM.Name = "numericUpDown_RPM";
			this.numericUpDown_RPM.Size = new System.Drawing.Size(89, 20);
			this.numericUpDown_RPM.TabIndex = 20;
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(285, 7);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(31, 13);
			this.label25.TabIndex = 96;
			this.label25.Text = "RPM";
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(10, 6);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(41, 13);
			this.label26.TabIndex = 97;
			this.label26.Text = "RPM is";
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(10, 33);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(41, 13);
			this.label27.TabIndex = 101;
			this.label27.Text = "Load is";
			// 
			// numericUpDown_Load
			// 
			this.numericUpDown_Load.DecimalPlaces = 1;
			this.numericUpDown_Load.Location = new System.Drawing.Point(190, 31);
			this.numericUpDown_Load.Maximum = new decimal(new int[] {
			999999999,
			0,
			0,
			0});
			this.numericUpDown_Load.Minimum = new decimal(new int[] {
			999999999,
			0,
			0,
			-2147483648});
			this.numericUpDown_Load.Name = "numericUpDown_Load";
			this.numericUpDown_Load.Size = new System.Drawing.Size(89, 20);
			this.numericUpDown_Load.TabIndex = 22;
			// 
			// comboBox_Load
			// 
			this.comboBox_Load.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Load.FormattingEnabled = true;
			this.comboBox_Load.Location = new System.Drawing.Point(93, 30);
			this.comboBox_Load.Name = "comboBox_Load";
			this.comboBox_Load.Size = new System.Drawing.Size(79, 21);
			this.comboBox_Load.TabIndex = 21;
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(10, 60);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(38, 13);
			this.label29.TabIndex = 105;
			this.label29.Text = "TPS is";
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(285, 61);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(15, 13);
			this.label30.TabIndex = 104;
			this.label30.Text = "%";
			// 
			// numericUpDown_TPS
			// 
			this.numericUpDown_TPS.Location = new System.Drawing.Point(190, 58);
			this.numericUpDown_TPS.Name = "numericUpDown_TPS";
			this.numericUpDown_TPS.Size = new System.Drawing.Size(89, 20);
			this.numericUpDown_TPS.TabIndex = 25;
			// 
			// comboBox_TPS
			// 
			this.comboBox_TPS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_TPS.FormattingEnabled = true;
			this.comboBox_TPS.Location = new System.Drawing.Point(93, 57);
			this.comboBox_TPS.Name = "comboBox_TPS";
			this.comboBox_TPS.Size = new System.Drawing.Size(79, 21);
			this.comboBox_TPS.TabIndex = 24;
			// 
			// label31
			// 
			this.label31.AutoSize = true;
			this.label31.Location = new System.Drawing.Point(10, 87);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(77, 13);
			this.label31.TabIndex = 109;
			this.label31.Text = "Road Speed is";
			// 
			// numericUpDown_RoadSpeed
			// 
			this.numericUpDown_RoadSpeed.DecimalPlaces = 1;
			this.numericUpDown_RoadSpeed.Location = new System.Drawing.Point(190, 85);
			this.numericUpDown_RoadSpeed.Maximum = new decimal(new int[] {
			999999999,
			0,
			0,
			0});
			this.numericUpDown_RoadSpeed.Minimum = new decimal(new int[] {
			999999999,
			0,
			0,
			-2147483648});
			this.numericUpDown_RoadSpeed.Name = "numericUpDown_RoadSpeed";
			this.numericUpDown_RoadSpeed.Size = new System.Drawing.Size(89, 20);
			this.numericUpDown_RoadSpeed.TabIndex = 27;
			// 
			// comboBox_RoadSpeed
			// 
			this.comboBox_RoadSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_RoadSpeed.FormattingEnabled = true;
			this.comboBox_RoadSpeed.Location = new System.Drawing.Point(93, 84);
			this.comboBox_RoadSpeed.Name = "comboBox_RoadSpeed";
			this.comboBox_RoadSpeed.Size = new System.Drawing.Size(79, 21);
			this.comboBox_RoadSpeed.TabIndex = 26;
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(10, 114);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(53, 13);
			this.label33.TabIndex = 113;
			this.label33.Text = "Coolant is";
			// 
			// numericUpDown_Coolant
			// 
			this.numericUpDown_Coolant.DecimalPlaces = 1;
			this.numericUpDown_Coolant.Location = new System.Drawing.Point(190, 112);
			this.numericUpDown_Coolant.Maximum = new decimal(new int[] {
			999999999,
			0,
			0,
			0});
			this.numericUpDown_Coolant.Minimum = new decimal(new int[] {
			999999999,
			0,
			0,
			-2147483648});
			this.numericUpDown_Coolant.Name = "numericUpDown_Coolant";
			this.numericUpDown_Coolant.Size = new System.Drawing.Size(89, 20);
			this.numericUpDown_Coolant.TabIndex = 30;
			// 
			// comboBox_Coolant
			// 
			this.comboBox_Coolant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Coolant.FormattingEnabled = true;
			this.comboBox_Coolant.Location = new System.Drawing.Point(93, 111);
			this.comboBox_Coolant.Name = "comboBox_Coolant";
			this.comboBox_Coolant.Size = new System.Drawing.Size(79, 21);
			this.comboBox_Coolant.TabIndex = 29;
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.linkLabel_Coolant);
			this.panel1.Controls.Add(this.linkLabel_RoadSpeed);
			this.panel1.Controls.Add(this.linkLabel_Load);
			this.panel1.Controls.Add(this.comboBox_RPM);
			this.panel1.Controls.Add(this.label33);
			this.panel1.Controls.Add(this.numericUpDown_RPM);
			this.panel1.Controls.Add(this.label25);
			this.panel1.Controls.Add(this.numericUpDown_Coolant);
			this.panel1.Controls.Add(this.label26);
			this.panel1.Controls.Add(this.comboBox_Coolant);
			this.panel1.Controls.Add(this.comboBox_Load);
			this.panel1.Controls.Add(this.label31);
			this.panel1.Controls.Add(this.numericUpDown_Load);
			this.panel1.Controls.Add(this.numericUpDown_RoadSpeed);
			this.panel1.Controls.Add(this.label27);
			this.panel1.Controls.Add(this.comboBox_RoadSpeed);
			this.panel1.Controls.Add(this.comboBox_TPS);
			this.panel1.Controls.Add(this.label29);
			this.panel1.Controls.Add(this.numericUpDown_TPS);
			this.panel1.Controls.Add(this.label30);
			this.panel1.Location = new System.Drawing.Point(20, 88);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(342, 143);
			this.panel1.TabIndex = 18;
			// 
			// linkLabel_Coolant
			// 
			this.linkLabel_Coolant.AutoSize = true;
			this.linkLabel_Coolant.Location = new System.Drawing.Point(285, 115);
			this.linkLabel_Coolant.Name = "linkLabel_Coolant";
			this.linkLabel_Coolant.Size = new System.Drawing.Size(24, 13);
			this.linkLabel_Coolant.TabIndex = 31;
			this.linkLabel_Coolant.TabStop = true;
			this.linkLabel_Coolant.Text = "unit";
			// 
			// linkLabel_RoadSpeed
			// 
			this.linkLabel_RoadSpeed.AutoSize = true;
			this.linkLabel_RoadSpeed.Location = new System.Drawing.Point(285, 87);
			this.linkLabel_RoadSpeed.Name = "linkLabel_RoadSpeed";
			this.linkLabel_RoadSpeed.Size = new System.Drawing.Size(24, 13);
			this.linkLabel_RoadSpeed.TabIndex = 28;
			this.linkLabel_RoadSpeed.TabStop = true;
			this.linkLabel_RoadSpeed.Text = "unit";
			// 
			// linkLabel_Load
			// 
			this.linkLabel_Load.AutoSize = true;
			this.linkLabel_Load.Location = new System.Drawing.Point(285, 34);
			this.linkLabel_Load.Name = "linkLabel_Load";
			this.linkLabel_Load.Size = new System.Drawing.Size(24, 13);
			this.linkLabel_Load.TabIndex = 23;
			this.linkLabel_Load.TabStop = true;
			this.linkLabel_Load.Text = "unit";
			// 
			// wizardPanel1
			// 
			this.wizardPanel1.Location = new System.Drawing.Point(20, 20);
			this.wizardPanel1.Name = "wizardPanel1";
			this.wizardPanel1.Size = new System.Drawing.Size(131, 31);
			this.wizardPanel1.TabIndex = 95;
			// 
			// UserGPIOsAndPWMUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.wizardPanel1);
			this.Controls.Add(this.panel1);
			this.Name = "UserGPIOsAndPWMUserControl";
			this.Size = new System.Drawing.Size(429, 266);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RPM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Load)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TPS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RoadSpeed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Coolant)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.ComboBox comboBox_RPM;
		private OptionNumUpDown numericUpDown_RPM;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private OptionNumUpDown numericUpDown_Load;
		private System.Windows.Forms.ComboBox comboBox_Load;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label30;
		private OptionNumUpDown numericUpDown_TPS;
		private System.Windows.Forms.ComboBox comboBox_TPS;
		private System.Windows.Forms.Label label31;
		private OptionNumUpDown numericUpDown_RoadSpeed;
		private System.Windows.Forms.ComboBox comboBox_RoadSpeed;
		private System.Windows.Forms.Label label33;
		private OptionNumUpDown numericUpDown_Coolant;
		private System.Windows.Forms.ComboBox comboBox_Coolant;
		private System.Windows.Forms.Panel panel1;
		private OptionLinkLabel linkLabel_Coolant;
		private OptionLinkLabel linkLabel_RoadSpeed;
		private OptionLinkLabel linkLabel_Load;
		private WizardPanel wizardPanel1;
	}
}
