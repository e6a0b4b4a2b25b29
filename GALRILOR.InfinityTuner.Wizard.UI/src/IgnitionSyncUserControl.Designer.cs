using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    partial class IgnitionSyncUserControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IgnitionSyncUserControl));
            this.label14 = new System.Windows.Forms.Label();
            this.checkBox_SparkSyncEnabled = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel_Advanced = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.numericUpDown_CamAdj = new GALRILOR.InfinityTuner.Wizard.UI.OptionNumUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.numericUpDown_DelayLevel = new GALRILOR.InfinityTuner.Wizard.UI.OptionNumUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.numericUpDown_TrigOffset = new GALRILOR.InfinityTuner.Wizard.UI.OptionNumUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.trackBar_DelayLevel = new System.Windows.Forms.TrackBar();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.button_RetTimingSmall = new System.Windows.Forms.Button();
            this.button_AdvTimingLarge = new System.Windows.Forms.Button();
            this.button_RetTimingLarge = new System.Windows.Forms.Button();
            this.button_AdvTimingSmall = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.numericUpDown_SparkSyncTarget = new GALRILOR.InfinityTuner.Wizard.UI.OptionNumUpDown();
            this.expanderLabel1 = new GALRILOR.InfinityTuner.Wizard.UI.ExpanderLabel();
            this.wizardPanel1 = new GALRILOR.InfinityTuner.Wizard.UI.WizardPanel();
            this.panel_Advanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CamAdj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DelayLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TrigOffset)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_DelayLevel)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SparkSyncTarget)).BeginInit();
            this.SuspendLayout();
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.SteelBlue;
            this.label14.Location = new System.Drawing.Point(3, 63);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(118, 18);
            this.label14.TabIndex = 52;
            this.label14.Text = "Sync Adjustment";
            // 
            // checkBox_SparkSyncEnabled
            // 
            this.checkBox_SparkSyncEnabled.AutoSize = true;
            this.checkBox_SparkSyncEnabled.Location = new System.Drawing.Point(6, 30);
            this.checkBox_SparkSyncEnabled.Name = "checkBox_SparkSyncEnabled";
            this.checkBox_SparkSyncEnabled.Size = new System.Drawing.Size(128, 17);
            this.checkBox_SparkSyncEnabled.TabIndex = 0;
            this.checkBox_SparkSyncEnabled.Text = "Lock ignition timing at";
            this.checkBox_SparkSyncEnabled.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(203, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "degrees BTDC.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label4.Location = new System.Drawing.Point(230, 92);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 13);
            this.label4.TabIndex = 34;
            this.label4.Text = "Retard Timing";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.ForeColor = System.Drawing.Color.SteelBlue;
            this.label37.Location = new System.Drawing.Point(3, 0);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(102, 18);
            this.label37.TabIndex = 51;
            this.label37.Text = "Ignition Timing";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Green;
            this.label2.Location = new System.Drawing.Point(44, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 13);
            this.label2.TabIndex = 32;
            this.label2.Text = "Advance Timing";
            // 
            // panel_Advanced
            // 
            this.panel_Advanced.Controls.Add(this.label13);
            this.panel_Advanced.Controls.Add(this.label12);
            this.panel_Advanced.Controls.Add(this.numericUpDown_CamAdj);
            this.panel_Advanced.Controls.Add(this.label11);
            this.panel_Advanced.Controls.Add(this.label10);
            this.panel_Advanced.Controls.Add(this.numericUpDown_DelayLevel);
            this.panel_Advanced.Controls.Add(this.label9);
            this.panel_Advanced.Controls.Add(this.numericUpDown_TrigOffset);
            this.panel_Advanced.Controls.Add(this.label5);
            this.panel_Advanced.Controls.Add(this.label3);
            this.panel_Advanced.Controls.Add(this.label8);
            this.panel_Advanced.Controls.Add(this.panel1);
            this.panel_Advanced.Location = new System.Drawing.Point(0, 216);
            this.panel_Advanced.Name = "panel_Advanced";
            this.panel_Advanced.Size = new System.Drawing.Size(462, 208);
            this.panel_Advanced.TabIndex = 4;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(3, 39);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(454, 31);
            this.label13.TabIndex = 65;
            this.label13.Text = "Based on the Cam/Crank trigger pattern that is currently selected, the value for T" +
                "rigger Offset must be less than xx.";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(212, 74);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(31, 13);
            this.label12.TabIndex = 64;
            this.label12.Text = "teeth";
            // 
            // numericUpDown_CamAdj
            // 
            this.numericUpDown_CamAdj.CausesValidation = false;
            this.numericUpDown_CamAdj.DecimalPlaces = 1;
            this.numericUpDown_CamAdj.Location = new System.Drawing.Point(149, 72);
            this.numericUpDown_CamAdj.Maximum = new decimal(new int[] {
            719,
            0,
            0,
            0});
            this.numericUpDown_CamAdj.Name = "numericUpDown_CamAdj";
            this.numericUpDown_CamAdj.Size = new System.Drawing.Size(57, 20);
            this.numericUpDown_CamAdj.TabIndex = 63;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(3, 74);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(90, 13);
            this.label11.TabIndex = 59;
            this.label11.Text = "Cam Sync Adjust:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(427, 162);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(18, 13);
            this.label10.TabIndex = 62;
            this.label10.Text = "us";
            // 
            // numericUpDown_DelayLevel
            // 
            this.numericUpDown_DelayLevel.CausesValidation = false;
            this.numericUpDown_DelayLevel.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDown_DelayLevel.Location = new System.Drawing.Point(364, 160);
            this.numericUpDown_DelayLevel.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numericUpDown_DelayLevel.Name = "numericUpDown_DelayLevel";
            this.numericUpDown_DelayLevel.Size = new System.Drawing.Size(57, 20);
            this.numericUpDown_DelayLevel.TabIndex = 61;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(212, 12);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 13);
            this.label9.TabIndex = 60;
            this.label9.Text = "degrees BTDC";
            // 
            // numericUpDown_TrigOffset
            // 
            this.numericUpDown_TrigOffset.CausesValidation = false;
            this.numericUpDown_TrigOffset.DecimalPlaces = 1;
            this.numericUpDown_TrigOffset.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numericUpDown_TrigOffset.Location = new System.Drawing.Point(149, 10);
            this.numericUpDown_TrigOffset.Maximum = new decimal(new int[] {
            719,
            0,
            0,
            0});
            this.numericUpDown_TrigOffset.Name = "numericUpDown_TrigOffset";
            this.numericUpDown_TrigOffset.Size = new System.Drawing.Size(57, 20);
            this.numericUpDown_TrigOffset.TabIndex = 59;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 97);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(454, 54);
            this.label5.TabIndex = 57;
            this.label5.Text = resources.GetString("label5.Text");
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 162);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(109, 13);
            this.label3.TabIndex = 36;
            this.label3.Text = "Pickup Sensor Delay:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 12);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(74, 13);
            this.label8.TabIndex = 58;
            this.label8.Text = "Trigger Offset:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.trackBar_DelayLevel);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Location = new System.Drawing.Point(121, 162);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(237, 36);
            this.panel1.TabIndex = 46;
            // 
            // trackBar_DelayLevel
            // 
            this.trackBar_DelayLevel.AutoSize = false;
            this.trackBar_DelayLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackBar_DelayLevel.LargeChange = 500;
            this.trackBar_DelayLevel.Location = new System.Drawing.Point(35, 0);
            this.trackBar_DelayLevel.Margin = new System.Windows.Forms.Padding(0);
            this.trackBar_DelayLevel.Maximum = 5000;
            this.trackBar_DelayLevel.Name = "trackBar_DelayLevel";
            this.trackBar_DelayLevel.Size = new System.Drawing.Size(162, 36);
            this.trackBar_DelayLevel.SmallChange = 500;
            this.trackBar_DelayLevel.TabIndex = 8;
            this.trackBar_DelayLevel.TickFrequency = 500;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Dock = System.Windows.Forms.DockStyle.Right;
            this.label7.Location = new System.Drawing.Point(197, 0);
            this.label7.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 13);
            this.label7.TabIndex = 45;
            this.label7.Text = "+ More";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Left;
            this.label6.Location = new System.Drawing.Point(0, 0);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 13);
            this.label6.TabIndex = 44;
            this.label6.Text = "Less -";
            // 
            // button_RetTimingSmall
            // 
            this.button_RetTimingSmall.Image = global::GALRILOR.InfinityTuner.Wizard.UI.Properties.Resources.right_arrow_red;
            this.button_RetTimingSmall.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_RetTimingSmall.Location = new System.Drawing.Point(197, 115);
            this.button_RetTimingSmall.Name = "button_RetTimingSmall";
            this.button_RetTimingSmall.Size = new System.Drawing.Size(75, 23);
            this.button_RetTimingSmall.TabIndex = 5;
            this.button_RetTimingSmall.Text = "S&mall";
            this.button_RetTimingSmall.UseVisualStyleBackColor = true;
            this.button_RetTimingSmall.Click += new System.EventHandler(this.button_RetTimingSmall_Click);
            // 
            // button_AdvTimingLarge
            // 
            this.button_AdvTimingLarge.Image = global::GALRILOR.InfinityTuner.Wizard.UI.Properties.Resources.left_arrow_double_green;
            this.button_AdvTimingLarge.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_AdvTimingLarge.Location = new System.Drawing.Point(3, 115);
            this.button_AdvTimingLarge.Name = "button_AdvTimingLarge";
            this.button_AdvTimingLarge.Size = new System.Drawing.Size(75, 23);
            this.button_AdvTimingLarge.TabIndex = 3;
            this.button_AdvTimingLarge.Text = "L&arge";
            this.button_AdvTimingLarge.UseVisualStyleBackColor = true;
            this.button_AdvTimingLarge.Click += new System.EventHandler(this.button_AdvTimingLarge_Click);
            // 
            // button_RetTimingLarge
            // 
            this.button_RetTimingLarge.Image = global::GALRILOR.InfinityTuner.Wizard.UI.Properties.Resources.right_arrow_double_red;
            this.button_RetTimingLarge.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_RetTimingLarge.Location = new System.Drawing.Point(283, 115);
            this.button_RetTimingLarge.Name = "button_RetTimingLarge";
            this.button_RetTimingLarge.Size = new System.Drawing.Size(75, 23);
            this.button_RetTimingLarge.TabIndex = 6;
            this.button_RetTimingLarge.Text = "&Large";
            this.button_RetTimingLarge.UseVisualStyleBackColor = true;
            this.button_RetTimingLarge.Click += new System.EventHandler(this.button_RetTimingLarge_Click);
            // 
            // button_AdvTimingSmall
            // 
            this.button_AdvTimingSmall.Image = global::GALRILOR.InfinityTuner.Wizard.UI.Properties.Resources.left_arrow_green;
            this.button_AdvTimingSmall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_AdvTimingSmall.Location = new System.Drawing.Point(93, 115);
            this.button_AdvTimingSmall.Name = "button_AdvTimingSmall";
            this.button_AdvTimingSmall.Size = new System.Drawing.Size(75, 23);
            this.button_AdvTimingSmall.TabIndex = 4;
            this.button_AdvTimingSmall.Text = "&Small";
            this.button_AdvTimingSmall.UseVisualStyleBackColor = true;
            this.button_AdvTimingSmall.Click += new System.EventHandler(this.button_AdvTimingSmall_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.checkBox_SparkSyncEnabled);
            this.panel2.Controls.Add(this.numericUpDown_SparkSyncTarget);
            this.panel2.Controls.Add(this.label37);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.button_AdvTimingLarge);
            this.panel2.Controls.Add(this.button_AdvTimingSmall);
            this.panel2.Controls.Add(this.button_RetTimingSmall);
            this.panel2.Controls.Add(this.button_RetTimingLarge);
            this.panel2.Controls.Add(this.expanderLabel1);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.panel_Advanced);
            this.panel2.Controls.Add(this.label14);
            this.panel2.Location = new System.Drawing.Point(25, 71);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(478, 443);
            this.panel2.TabIndex = 58;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(0, 154);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(475, 37);
            this.label15.TabIndex = 68;
            this.label15.Text = "Cam Sync Adjust has been modified. Press [Restart ECU] before running the engine.";
            this.label15.Visible = false;
            // 
            // numericUpDown_SparkSyncTarget
            // 
            this.numericUpDown_SparkSyncTarget.CausesValidation = false;
            this.numericUpDown_SparkSyncTarget.DecimalPlaces = 1;
            this.numericUpDown_SparkSyncTarget.Location = new System.Drawing.Point(140, 29);
            this.numericUpDown_SparkSyncTarget.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.numericUpDown_SparkSyncTarget.Name = "numericUpDown_SparkSyncTarget";
            this.numericUpDown_SparkSyncTarget.Size = new System.Drawing.Size(57, 20);
            this.numericUpDown_SparkSyncTarget.TabIndex = 1;
            // 
            // expanderLabel1
            // 
            this.expanderLabel1.Expanded = false;
            this.expanderLabel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.expanderLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.expanderLabel1.ForeColor = System.Drawing.Color.SteelBlue;
            this.expanderLabel1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.expanderLabel1.ImageIndex = 0;
            this.expanderLabel1.Location = new System.Drawing.Point(3, 191);
            this.expanderLabel1.Name = "expanderLabel1";
            this.expanderLabel1.Size = new System.Drawing.Size(189, 23);
            this.expanderLabel1.TabIndex = 54;
            this.expanderLabel1.TabStop = true;
            this.expanderLabel1.Text = "Show Advanced Setup";
            this.expanderLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.expanderLabel1.TextExpanded = "Hide Advanced Setup";
            this.expanderLabel1.TextFolded = "Show Advanced Setup";
            // 
            // wizardPanel1
            // 
            this.wizardPanel1.Location = new System.Drawing.Point(7, 13);
            this.wizardPanel1.Name = "wizardPanel1";
            this.wizardPanel1.Size = new System.Drawing.Size(131, 31);
            this.wizardPanel1.TabIndex = 57;
            // 
            // IgnitionSyncUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.wizardPanel1);
            this.Name = "IgnitionSyncUserControl";
            this.Size = new System.Drawing.Size(545, 528);
            this.panel_Advanced.ResumeLayout(false);
            this.panel_Advanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CamAdj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DelayLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TrigOffset)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_DelayLevel)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SparkSyncTarget)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox checkBox_SparkSyncEnabled;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button_RetTimingSmall;
        private System.Windows.Forms.Button button_RetTimingLarge;
        private System.Windows.Forms.Button button_AdvTimingSmall;
        private System.Windows.Forms.Button button_AdvTimingLarge;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label37;
        private GALRILOR.InfinityTuner.Wizard.UI.OptionNumUpDown numericUpDown_SparkSyncTarget;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TrackBar trackBar_DelayLevel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel_Advanced;        
        private ExpanderLabel expanderLabel1;
        private Label label9;
        private OptionNumUpDown numericUpDown_TrigOffset;
        private Label label8;
        private Label label5;
        private WizardPanel wizardPanel1;
        private Panel panel2;
        private Label label10;
        private OptionNumUpDown numericUpDown_DelayLevel;
        private Label label12;
        private OptionNumUpDown numericUpDown_CamAdj;
        private Label label11;
        private Label label13;
        private Label label15;
    }
}
