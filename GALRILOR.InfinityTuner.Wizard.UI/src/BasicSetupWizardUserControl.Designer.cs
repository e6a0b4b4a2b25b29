namespace GALRILOR.InfinityTuner.Wizard.UI
{
    partial class BasicSetupWizardUserControl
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
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDown_EngineDisplacement = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.panel_VEAxis = new System.Windows.Forms.Panel();
            this.label_VEAxis = new System.Windows.Forms.Label();
            this.comboBox_VEAxis = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBox_Airflow = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox_CylinderCount = new System.Windows.Forms.ComboBox();
            this.comboBox_EngineCycleType = new System.Windows.Forms.ComboBox();
            this.linkLabel_CustomizeFiringOrder = new System.Windows.Forms.LinkLabel();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox_FiringOrder = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox_MainAxis = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.wizardPanel1 = new WizardPanel();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_EngineDisplacement)).BeginInit();
            this.panel_VEAxis.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Engine Displacement:";
            // 
            // numericUpDown_EngineDisplacement
            // 
            this.numericUpDown_EngineDisplacement.DecimalPlaces = 2;
            this.numericUpDown_EngineDisplacement.Location = new System.Drawing.Point(206, 3);
            this.numericUpDown_EngineDisplacement.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            65536});
            this.numericUpDown_EngineDisplacement.Minimum = new decimal(new int[] {
            250,
            0,
            0,
            196608});
            this.numericUpDown_EngineDisplacement.Name = "numericUpDown_EngineDisplacement";
            this.numericUpDown_EngineDisplacement.Size = new System.Drawing.Size(151, 20);
            this.numericUpDown_EngineDisplacement.TabIndex = 0;
            this.numericUpDown_EngineDisplacement.Value = new decimal(new int[] {
            250,
            0,
            0,
            196608});
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(363, 5);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(13, 13);
            this.label10.TabIndex = 75;
            this.label10.Text = "L";
            // 
            // panel_VEAxis
            // 
            this.panel_VEAxis.Controls.Add(this.label_VEAxis);
            this.panel_VEAxis.Controls.Add(this.comboBox_VEAxis);
            this.panel_VEAxis.Location = new System.Drawing.Point(-1, 164);
            this.panel_VEAxis.Name = "panel_VEAxis";
            this.panel_VEAxis.Size = new System.Drawing.Size(406, 34);
            this.panel_VEAxis.TabIndex = 44;
            // 
            // label_VEAxis
            // 
            this.label_VEAxis.AutoSize = true;
            this.label_VEAxis.Location = new System.Drawing.Point(4, 6);
            this.label_VEAxis.Name = "label_VEAxis";
            this.label_VEAxis.Size = new System.Drawing.Size(150, 13);
            this.label_VEAxis.TabIndex = 32;
            this.label_VEAxis.Text = "VE Table Load Axis Selection:";
            // 
            // comboBox_VEAxis
            // 
            this.comboBox_VEAxis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_VEAxis.FormattingEnabled = true;
            this.comboBox_VEAxis.Location = new System.Drawing.Point(207, 3);
            this.comboBox_VEAxis.Name = "comboBox_VEAxis";
            this.comboBox_VEAxis.Size = new System.Drawing.Size(181, 21);
            this.comboBox_VEAxis.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 113);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(135, 13);
            this.label7.TabIndex = 43;
            this.label7.Text = "Airflow Calculation Method:";
            // 
            // comboBox_Airflow
            // 
            this.comboBox_Airflow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Airflow.FormattingEnabled = true;
            this.comboBox_Airflow.Location = new System.Drawing.Point(206, 110);
            this.comboBox_Airflow.Name = "comboBox_Airflow";
            this.comboBox_Airflow.Size = new System.Drawing.Size(181, 21);
            this.comboBox_Airflow.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 13);
            this.label3.TabIndex = 37;
            this.label3.Text = "Number of Cylinders:";
            // 
            // comboBox_CylinderCount
            // 
            this.comboBox_CylinderCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_CylinderCount.FormattingEnabled = true;
            this.comboBox_CylinderCount.Location = new System.Drawing.Point(206, 29);
            this.comboBox_CylinderCount.Name = "comboBox_CylinderCount";
            this.comboBox_CylinderCount.Size = new System.Drawing.Size(181, 21);
            this.comboBox_CylinderCount.TabIndex = 1;
            // 
            // comboBox_EngineCycleType
            // 
            this.comboBox_EngineCycleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_EngineCycleType.FormattingEnabled = true;
            this.comboBox_EngineCycleType.Location = new System.Drawing.Point(206, 56);
            this.comboBox_EngineCycleType.Name = "comboBox_EngineCycleType";
            this.comboBox_EngineCycleType.Size = new System.Drawing.Size(181, 21);
            this.comboBox_EngineCycleType.TabIndex = 2;
            // 
            // linkLabel_CustomizeFiringOrder
            // 
            this.linkLabel_CustomizeFiringOrder.AutoSize = true;
            this.linkLabel_CustomizeFiringOrder.Location = new System.Drawing.Point(75, 86);
            this.linkLabel_CustomizeFiringOrder.Name = "linkLabel_CustomizeFiringOrder";
            this.linkLabel_CustomizeFiringOrder.Size = new System.Drawing.Size(54, 13);
            this.linkLabel_CustomizeFiringOrder.TabIndex = 4;
            this.linkLabel_CustomizeFiringOrder.TabStop = true;
            this.linkLabel_CustomizeFiringOrder.Text = "customize";
            this.linkLabel_CustomizeFiringOrder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_CustomizeFiringOrder_LinkClicked);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 59);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(99, 13);
            this.label5.TabIndex = 38;
            this.label5.Text = "Engine Cycle Type:";
            // 
            // comboBox_FiringOrder
            // 
            this.comboBox_FiringOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_FiringOrder.FormattingEnabled = true;
            this.comboBox_FiringOrder.Location = new System.Drawing.Point(206, 83);
            this.comboBox_FiringOrder.Name = "comboBox_FiringOrder";
            this.comboBox_FiringOrder.Size = new System.Drawing.Size(181, 21);
            this.comboBox_FiringOrder.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 86);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 13);
            this.label6.TabIndex = 39;
            this.label6.Text = "Firing Order:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 140);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(184, 13);
            this.label4.TabIndex = 34;
            this.label4.Text = "Main Spark Map Load Axis Selection:";
            // 
            // comboBox_MainAxis
            // 
            this.comboBox_MainAxis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_MainAxis.FormattingEnabled = true;
            this.comboBox_MainAxis.Location = new System.Drawing.Point(206, 137);
            this.comboBox_MainAxis.Name = "comboBox_MainAxis";
            this.comboBox_MainAxis.Size = new System.Drawing.Size(181, 21);
            this.comboBox_MainAxis.TabIndex = 8;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.numericUpDown_EngineDisplacement);
            this.panel1.Controls.Add(this.panel_VEAxis);
            this.panel1.Controls.Add(this.comboBox_MainAxis);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.comboBox_Airflow);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.comboBox_FiringOrder);
            this.panel1.Controls.Add(this.comboBox_CylinderCount);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.comboBox_EngineCycleType);
            this.panel1.Controls.Add(this.linkLabel_CustomizeFiringOrder);
            this.panel1.Location = new System.Drawing.Point(12, 87);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(429, 219);
            this.panel1.TabIndex = 31;
            // 
            // wizardPanel1
            // 
            this.wizardPanel1.Location = new System.Drawing.Point(12, 17);
            this.wizardPanel1.Name = "wizardPanel1";
            this.wizardPanel1.Size = new System.Drawing.Size(131, 31);
            this.wizardPanel1.TabIndex = 56;
            // 
            // BasicSetupWizardUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wizardPanel1);
            this.Controls.Add(this.panel1);
            this.Name = "BasicSetupWizardUserControl";
            this.Size = new System.Drawing.Size(458, 321);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_EngineDisplacement)).EndInit();
            this.panel_VEAxis.ResumeLayout(false);
            this.panel_VEAxis.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDown_EngineDisplacement;
        private System.Windows.Forms.ComboBox comboBox_MainAxis;
        private System.Windows.Forms.Label label_VEAxis;
        private System.Windows.Forms.ComboBox comboBox_VEAxis;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBox_CylinderCount;
        private System.Windows.Forms.ComboBox comboBox_EngineCycleType;
        private System.Windows.Forms.LinkLabel linkLabel_CustomizeFiringOrder;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBox_FiringOrder;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBox_Airflow;
        private System.Windows.Forms.Panel panel_VEAxis;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panel1;
        private WizardPanel wizardPanel1;
    }
}
