namespace GALRILOR.InfinityTuner.Wizard.UI.Deprecated
{
	partial class KnockSetupUserControl
	{
		#region Designer

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( KnockSetupUserControl ) );
			this.checkBox_Enable = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDown_TPS = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDown_Gain = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.numericUpDown_RetardLimit = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.panel_NoiseFilterSettings = new System.Windows.Forms.Panel();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBox_Time = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBox_Gain = new System.Windows.Forms.ComboBox();
			this.label18 = new System.Windows.Forms.Label();
			this.comboBox_Freq = new System.Windows.Forms.ComboBox();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.panel_OLV = new System.Windows.Forms.Panel();
			this.galrilorObjectListView_KnockSensors = new BrightIdeasSoftware.GALRILORObjectListView();
			this.olvColumn_Cylinder = new BrightIdeasSoftware.OLVColumn();
			this.olvColumn_Assignment = new BrightIdeasSoftware.OLVColumn();
			this.olvColumn_Timing = new BrightIdeasSoftware.OLVColumn();
			this.olvColumn_Width = new BrightIdeasSoftware.OLVColumn();
			this.label_EngineRunningWarning = new System.Windows.Forms.Label();
			this.expanderButton_Sensor = new GALRILOR.InfinityTuner.Wizard.UI.ExpanderLabel();
			this.numericUpDown_FuelGain = new System.Windows.Forms.NumericUpDown();
			this.label9 = new System.Windows.Forms.Label();
			this.numericUpDown_FuelMax = new System.Windows.Forms.NumericUpDown();
			this.label10 = new System.Windows.Forms.Label();
			this.expanderLabel_NoiseFilterSettings = new GALRILOR.InfinityTuner.Wizard.UI.ExpanderLabel();
			this.functionExplanationHeader1 = new GALRILOR.InfinityTuner.Wizard.UI.FunctionExplanationHeader();
			( ( System.ComponentModel.ISupportInitialize )( this.numericUpDown_TPS ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.numericUpDown_Gain ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.numericUpDown_RetardLimit ) ).BeginInit();
			this.panel_NoiseFilterSettings.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.splitContainer1 ) ).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.panel_OLV.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.galrilorObjectListView_KnockSensors ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.numericUpDown_FuelGain ) ).BeginInit();
			( ( System.ComponentModel.ISupportInitialize )( this.numericUpDown_FuelMax ) ).BeginInit();
			this.SuspendLayout();
			// 
			// checkBox_Enable
			// 
			this.checkBox_Enable.AutoSize = true;
			this.checkBox_Enable.Location = new System.Drawing.Point( 247, 113 );
			this.checkBox_Enable.Name = "checkBox_Enable";
			this.checkBox_Enable.Size = new System.Drawing.Size( 15, 14 );
			this.checkBox_Enable.TabIndex = 1;
			this.checkBox_Enable.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point( 3, 113 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 134, 13 );
			this.label1.TabIndex = 50;
			this.label1.Text = "Knock Feedback Enabled:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point( 338, 135 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 15, 13 );
			this.label3.TabIndex = 53;
			this.label3.Text = "%";
			// 
			// numericUpDown_TPS
			// 
			this.numericUpDown_TPS.Location = new System.Drawing.Point( 247, 133 );
			this.numericUpDown_TPS.Maximum = new decimal( new int[] {
            90,
            0,
            0,
            0} );
			this.numericUpDown_TPS.Name = "numericUpDown_TPS";
			this.numericUpDown_TPS.Size = new System.Drawing.Size( 85, 20 );
			this.numericUpDown_TPS.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point( 3, 135 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 215, 13 );
			this.label2.TabIndex = 52;
			this.label2.Text = "Knock Feedback Minimum Throttle Position:";
			// 
			// numericUpDown_Gain
			// 
			this.numericUpDown_Gain.Location = new System.Drawing.Point( 247, 159 );
			this.numericUpDown_Gain.Minimum = new decimal( new int[] {
            1,
            0,
            0,
            0} );
			this.numericUpDown_Gain.Name = "numericUpDown_Gain";
			this.numericUpDown_Gain.Size = new System.Drawing.Size( 85, 20 );
			this.numericUpDown_Gain.TabIndex = 3;
			this.numericUpDown_Gain.Value = new decimal( new int[] {
            1,
            0,
            0,
            0} );
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point( 3, 161 );
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size( 154, 13 );
			this.label4.TabIndex = 55;
			this.label4.Text = "Knock Feedback Ignition Gain:";
			// 
			// numericUpDown_RetardLimit
			// 
			this.numericUpDown_RetardLimit.Location = new System.Drawing.Point( 247, 185 );
			this.numericUpDown_RetardLimit.Maximum = new decimal( new int[] {
            20,
            0,
            0,
            0} );
			this.numericUpDown_RetardLimit.Minimum = new decimal( new int[] {
            1,
            0,
            0,
            0} );
			this.numericUpDown_RetardLimit.Name = "numericUpDown_RetardLimit";
			this.numericUpDown_RetardLimit.Size = new System.Drawing.Size( 85, 20 );
			this.numericUpDown_RetardLimit.TabIndex = 4;
			this.numericUpDown_RetardLimit.Value = new decimal( new int[] {
            1,
            0,
            0,
            0} );
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point( 3, 187 );
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size( 231, 13 );
			this.label5.TabIndex = 57;
			this.label5.Text = "Knock Feedback Maximum Ignition Retard limit:";
			// 
			// panel_NoiseFilterSettings
			// 
			this.panel_NoiseFilterSettings.Controls.Add( this.label8 );
			this.panel_NoiseFilterSettings.Controls.Add( this.label7 );
			this.panel_NoiseFilterSettings.Controls.Add( this.comboBox_Time );
			this.panel_NoiseFilterSettings.Controls.Add( this.label6 );
			this.panel_NoiseFilterSettings.Controls.Add( this.comboBox_Gain );
			this.panel_NoiseFilterSettings.Controls.Add( this.label18 );
			this.panel_NoiseFilterSettings.Controls.Add( this.comboBox_Freq );
			this.panel_NoiseFilterSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel_NoiseFilterSettings.Location = new System.Drawing.Point( 0, 0 );
			this.panel_NoiseFilterSettings.Name = "panel_NoiseFilterSettings";
			this.panel_NoiseFilterSettings.Size = new System.Drawing.Size( 520, 216 );
			this.panel_NoiseFilterSettings.TabIndex = 8;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point( 3, 16 );
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size( 514, 105 );
			this.label8.TabIndex = 91;
			this.label8.Text = resources.GetString( "label8.Text" );
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point( 3, 181 );
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size( 138, 13 );
			this.label7.TabIndex = 90;
			this.label7.Text = "Integrator (smoothing) Time:";
			// 
			// comboBox_Time
			// 
			this.comboBox_Time.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Time.FormattingEnabled = true;
			this.comboBox_Time.Location = new System.Drawing.Point( 247, 178 );
			this.comboBox_Time.Name = "comboBox_Time";
			this.comboBox_Time.Size = new System.Drawing.Size( 123, 21 );
			this.comboBox_Time.TabIndex = 11;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point( 3, 154 );
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size( 74, 13 );
			this.label6.TabIndex = 88;
			this.label6.Text = "Amplifier Gain:";
			// 
			// comboBox_Gain
			// 
			this.comboBox_Gain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Gain.FormattingEnabled = true;
			this.comboBox_Gain.Location = new System.Drawing.Point( 247, 151 );
			this.comboBox_Gain.Name = "comboBox_Gain";
			this.comboBox_Gain.Size = new System.Drawing.Size( 123, 21 );
			this.comboBox_Gain.TabIndex = 10;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point( 3, 127 );
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size( 144, 13 );
			this.label18.TabIndex = 86;
			this.label18.Text = "Bandpass Center Frequency:";
			// 
			// comboBox_Freq
			// 
			this.comboBox_Freq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Freq.FormattingEnabled = true;
			this.comboBox_Freq.Location = new System.Drawing.Point( 247, 124 );
			this.comboBox_Freq.Name = "comboBox_Freq";
			this.comboBox_Freq.Size = new System.Drawing.Size( 123, 21 );
			this.comboBox_Freq.TabIndex = 9;
			// 
			// splitContainer1
			// 
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new System.Drawing.Point( 0, 289 );
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add( this.panel_NoiseFilterSettings );
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add( this.panel_OLV );
			this.splitContainer1.Panel2.Controls.Add( this.expanderButton_Sensor );
			this.splitContainer1.Size = new System.Drawing.Size( 520, 610 );
			this.splitContainer1.SplitterDistance = 216;
			this.splitContainer1.TabIndex = 62;
			// 
			// panel_OLV
			// 
			this.panel_OLV.Controls.Add( this.galrilorObjectListView_KnockSensors );
			this.panel_OLV.Controls.Add( this.label_EngineRunningWarning );
			this.panel_OLV.Location = new System.Drawing.Point( 6, 26 );
			this.panel_OLV.Name = "panel_OLV";
			this.panel_OLV.Size = new System.Drawing.Size( 496, 361 );
			this.panel_OLV.TabIndex = 6;
			// 
			// galrilorObjectListView_KnockSensors
			// 
			this.galrilorObjectListView_KnockSensors.AllColumns.Add( this.olvColumn_Cylinder );
			this.galrilorObjectListView_KnockSensors.AllColumns.Add( this.olvColumn_Assignment );
			this.galrilorObjectListView_KnockSensors.AllColumns.Add( this.olvColumn_Timing );
			this.galrilorObjectListView_KnockSensors.AllColumns.Add( this.olvColumn_Width );
			this.galrilorObjectListView_KnockSensors.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
			this.galrilorObjectListView_KnockSensors.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn_Cylinder,
            this.olvColumn_Assignment,
            this.olvColumn_Timing,
            this.olvColumn_Width});
			this.galrilorObjectListView_KnockSensors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.galrilorObjectListView_KnockSensors.FullRowSelect = true;
			this.galrilorObjectListView_KnockSensors.GridLines = true;
			this.galrilorObjectListView_KnockSensors.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.galrilorObjectListView_KnockSensors.Location = new System.Drawing.Point( 0, 13 );
			this.galrilorObjectListView_KnockSensors.MultiSelect = false;
			this.galrilorObjectListView_KnockSensors.Name = "galrilorObjectListView_KnockSensors";
			this.galrilorObjectListView_KnockSensors.SelectColumnsMenuStaysOpen = false;
			this.galrilorObjectListView_KnockSensors.SelectColumnsOnRightClick = false;
			this.galrilorObjectListView_KnockSensors.ShowGroups = false;
			this.galrilorObjectListView_KnockSensors.Size = new System.Drawing.Size( 496, 348 );
			this.galrilorObjectListView_KnockSensors.TabIndex = 13;
			this.galrilorObjectListView_KnockSensors.UseCompatibleStateImageBehavior = false;
			this.galrilorObjectListView_KnockSensors.UseOverlays = false;
			this.galrilorObjectListView_KnockSensors.View = System.Windows.Forms.View.Details;
			// 
			// olvColumn_Cylinder
			// 
			this.olvColumn_Cylinder.AspectName = "";
			this.olvColumn_Cylinder.IsEditable = false;
			this.olvColumn_Cylinder.Text = "Cylinder";
			// 
			// olvColumn_Assignment
			// 
			this.olvColumn_Assignment.AspectName = "";
			this.olvColumn_Assignment.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.olvColumn_Assignment.Text = "Sensor";
			this.olvColumn_Assignment.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.olvColumn_Assignment.Width = 120;
			// 
			// olvColumn_Timing
			// 
			this.olvColumn_Timing.AspectName = "";
			this.olvColumn_Timing.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.olvColumn_Timing.Text = "Knock Window Start (degBTDC)";
			this.olvColumn_Timing.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.olvColumn_Timing.Width = 180;
			// 
			// olvColumn_Width
			// 
			this.olvColumn_Width.AspectName = "";
			this.olvColumn_Width.FillsFreeSpace = true;
			this.olvColumn_Width.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.olvColumn_Width.Text = "Knock Window Width (degBTDC)";
			this.olvColumn_Width.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label_EngineRunningWarning
			// 
			this.label_EngineRunningWarning.AutoSize = true;
			this.label_EngineRunningWarning.BackColor = System.Drawing.Color.Pink;
			this.label_EngineRunningWarning.Dock = System.Windows.Forms.DockStyle.Top;
			this.label_EngineRunningWarning.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label_EngineRunningWarning.Location = new System.Drawing.Point( 0, 0 );
			this.label_EngineRunningWarning.Name = "label_EngineRunningWarning";
			this.label_EngineRunningWarning.Size = new System.Drawing.Size( 262, 13 );
			this.label_EngineRunningWarning.TabIndex = 7;
			this.label_EngineRunningWarning.Text = "This can only be used when the engine is not running.";
			// 
			// expanderButton_Sensor
			// 
			this.expanderButton_Sensor.Expanded = false;
			this.expanderButton_Sensor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.expanderButton_Sensor.Font = new System.Drawing.Font( "Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.expanderButton_Sensor.ForeColor = System.Drawing.Color.SteelBlue;
			this.expanderButton_Sensor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.expanderButton_Sensor.ImageIndex = 0;
			this.expanderButton_Sensor.Location = new System.Drawing.Point( 0, 0 );
			this.expanderButton_Sensor.Name = "expanderButton_Sensor";
			this.expanderButton_Sensor.Size = new System.Drawing.Size( 491, 23 );
			this.expanderButton_Sensor.TabIndex = 12;
			this.expanderButton_Sensor.Text = "Show Advanced Options: Sensor Assignment and Windowing Angle";
			this.expanderButton_Sensor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.expanderButton_Sensor.TextExpanded = "Hide Advanced Options: Sensor Assignment and Windowing Angle";
			this.expanderButton_Sensor.TextFolded = "Show Advanced Options: Sensor Assignment and Windowing Angle";
			// 
			// numericUpDown_FuelGain
			// 
			this.numericUpDown_FuelGain.DecimalPlaces = 1;
			this.numericUpDown_FuelGain.Increment = new decimal( new int[] {
            1,
            0,
            0,
            65536});
			this.numericUpDown_FuelGain.Location = new System.Drawing.Point( 247, 211 );
			this.numericUpDown_FuelGain.Minimum = new decimal( new int[] {
            1,
            0,
            0,
            65536});
			this.numericUpDown_FuelGain.Name = "numericUpDown_FuelGain";
			this.numericUpDown_FuelGain.Size = new System.Drawing.Size( 85, 20 );
			this.numericUpDown_FuelGain.TabIndex = 5;
			this.numericUpDown_FuelGain.Value = new decimal( new int[] {
            1,
            0,
            0,
            0});
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point( 3, 213 );
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size( 140, 13 );
			this.label9.TabIndex = 64;
			this.label9.Text = "Knock Feedback Fuel Gain:";
			// 
			// numericUpDown_FuelMax
			// 
			this.numericUpDown_FuelMax.DecimalPlaces = 2;
			this.numericUpDown_FuelMax.Increment = new decimal( new int[] {
            1,
            0,
            0,
            131072});
			this.numericUpDown_FuelMax.Location = new System.Drawing.Point( 247, 237 );
			this.numericUpDown_FuelMax.Maximum = new decimal( new int[] {
            3,
            0,
            0,
            65536});
			this.numericUpDown_FuelMax.Name = "numericUpDown_FuelMax";
			this.numericUpDown_FuelMax.Size = new System.Drawing.Size( 85, 20 );
			this.numericUpDown_FuelMax.TabIndex = 6;
			this.numericUpDown_FuelMax.Value = new decimal( new int[] {
            3,
            0,
            0,
            65536});
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point( 3, 239 );
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size( 218, 13 );
			this.label10.TabIndex = 66;
			this.label10.Text = "Knock Feedback Maximum Fuel Enrichment:";
			// 
			// expanderLabel_NoiseFilterSettings
			// 
			this.expanderLabel_NoiseFilterSettings.Expanded = false;
			this.expanderLabel_NoiseFilterSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.expanderLabel_NoiseFilterSettings.Font = new System.Drawing.Font( "Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.expanderLabel_NoiseFilterSettings.ForeColor = System.Drawing.Color.SteelBlue;
			this.expanderLabel_NoiseFilterSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.expanderLabel_NoiseFilterSettings.ImageIndex = 0;
			this.expanderLabel_NoiseFilterSettings.Location = new System.Drawing.Point( 0, 269 );
			this.expanderLabel_NoiseFilterSettings.Margin = new System.Windows.Forms.Padding( 0 );
			this.expanderLabel_NoiseFilterSettings.Name = "expanderLabel_NoiseFilterSettings";
			this.expanderLabel_NoiseFilterSettings.Size = new System.Drawing.Size( 341, 17 );
			this.expanderLabel_NoiseFilterSettings.TabIndex = 7;
			this.expanderLabel_NoiseFilterSettings.Text = "Show Advanced Options: Noise Filter Settings";
			this.expanderLabel_NoiseFilterSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.expanderLabel_NoiseFilterSettings.TextExpanded = "Hide Advanced Options: Noise Filter Settings";
			this.expanderLabel_NoiseFilterSettings.TextFolded = "Show Advanced Options: Noise Filter Settings";
			// 
			// functionExplanationHeader1
			// 
			this.functionExplanationHeader1.Content = resources.GetString( "functionExplanationHeader1.Content" );
			this.functionExplanationHeader1.Dock = System.Windows.Forms.DockStyle.Top;
			this.functionExplanationHeader1.Location = new System.Drawing.Point( 0, 0 );
			this.functionExplanationHeader1.Name = "functionExplanationHeader1";
			this.functionExplanationHeader1.Size = new System.Drawing.Size( 530, 98 );
			this.functionExplanationHeader1.TabIndex = 39;
			this.functionExplanationHeader1.Title = "Function Explanation:";
			this.functionExplanationHeader1.TitleVisible = true;
			// 
			// KnockSetupUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add( this.numericUpDown_FuelMax );
			this.Controls.Add( this.label10 );
			this.Controls.Add( this.numericUpDown_FuelGain );
			this.Controls.Add( this.label9 );
			this.Controls.Add( this.expanderLabel_NoiseFilterSettings );
			this.Controls.Add( this.splitContainer1 );
			this.Controls.Add( this.numericUpDown_RetardLimit );
			this.Controls.Add( this.label5 );
			this.Controls.Add( this.numericUpDown_Gain );
			this.Controls.Add( this.label4 );
			this.Controls.Add( this.label3 );
			this.Controls.Add( this.numericUpDown_TPS );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.checkBox_Enable );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.functionExplanationHeader1 );
			this.Name = "KnockSetupUserControl";
			this.Size = new System.Drawing.Size( 530, 911 );
			( ( System.ComponentModel.ISupportInitialize )( this.numericUpDown_TPS ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.numericUpDown_Gain ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.numericUpDown_RetardLimit ) ).EndInit();
			this.panel_NoiseFilterSettings.ResumeLayout( false );
			this.panel_NoiseFilterSettings.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout( false );
			this.splitContainer1.Panel2.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.splitContainer1 ) ).EndInit();
			this.splitContainer1.ResumeLayout( false );
			this.panel_OLV.ResumeLayout( false );
			this.panel_OLV.PerformLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.galrilorObjectListView_KnockSensors ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.numericUpDown_FuelGain ) ).EndInit();
			( ( System.ComponentModel.ISupportInitialize )( this.numericUpDown_FuelMax ) ).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();

		}

		#endregion

		private GALRILOR.InfinityTuner.Wizard.UI.FunctionExplanationHeader functionExplanationHeader1;
		private System.Windows.Forms.CheckBox checkBox_Enable;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericUpDown_TPS;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericUpDown_Gain;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numericUpDown_RetardLimit;
		private System.Windows.Forms.Label label5;
		private GALRILOR.InfinityTuner.Wizard.UI.ExpanderLabel expanderButton_Sensor;
		private GALRILOR.InfinityTuner.Wizard.UI.ExpanderLabel expanderLabel_NoiseFilterSettings;
		private System.Windows.Forms.Panel panel_NoiseFilterSettings;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBox_Time;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboBox_Gain;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.ComboBox comboBox_Freq;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private BrightIdeasSoftware.GALRILORObjectListView galrilorObjectListView_KnockSensors;
		private BrightIdeasSoftware.OLVColumn olvColumn_Cylinder;
		private BrightIdeasSoftware.OLVColumn olvColumn_Assignment;
		private BrightIdeasSoftware.OLVColumn olvColumn_Timing;
		private BrightIdeasSoftware.OLVColumn olvColumn_Width;
		private System.Windows.Forms.Panel panel_OLV;
		private System.Windows.Forms.Label label_EngineRunningWarning;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.NumericUpDown numericUpDown_FuelGain;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.NumericUpDown numericUpDown_FuelMax;
		private System.Windows.Forms.Label label10;

		#endregion

	}

}
