namespace GALRILOR.InfinityTuner.Wizard.UI.Deprecated
{
    partial class ShiftCutUserControl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

      #region Component Designer generated code
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShiftCutUserControl));
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDown_MinRPM = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.checkBox_Invert = new System.Windows.Forms.CheckBox();
            this.numericUpDown_ActiveAbove = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDown_ActiveBelow = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.functionExplanationHeader1 = new GALRILOR.InfinityTuner.Wizard.UI.FunctionExplanationHeader();
            this.numericUpDown_DelayTime = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox_Method = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDown_RetardTime = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDown_RetardAmount = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MinRPM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ActiveAbove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ActiveBelow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DelayTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RetardTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RetardAmount)).BeginInit();
            this.SuspendLayout();
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(306, 184);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(14, 13);
            this.label11.TabIndex = 85;
            this.label11.Text = "V";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(306, 158);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(14, 13);
            this.label10.TabIndex = 84;
            this.label10.Text = "V";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 208);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 13);
            this.label4.TabIndex = 83;
            this.label4.Text = "Shift Input Invert:";
            // 
            // numericUpDown_MinRPM
            // 
            this.numericUpDown_MinRPM.Location = new System.Drawing.Point(180, 228);
            this.numericUpDown_MinRPM.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.numericUpDown_MinRPM.Minimum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.numericUpDown_MinRPM.Name = "numericUpDown_MinRPM";
            this.numericUpDown_MinRPM.Size = new System.Drawing.Size(120, 20);
            this.numericUpDown_MinRPM.TabIndex = 4;
            this.numericUpDown_MinRPM.Value = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 230);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(121, 13);
            this.label8.TabIndex = 82;
            this.label8.Text = "Shift Cut Minimum RPM:";
            // 
            // checkBox_Invert
            // 
            this.checkBox_Invert.AutoSize = true;
            this.checkBox_Invert.Location = new System.Drawing.Point(180, 208);
            this.checkBox_Invert.Name = "checkBox_Invert";
            this.checkBox_Invert.Size = new System.Drawing.Size(15, 14);
            this.checkBox_Invert.TabIndex = 3;
            this.checkBox_Invert.UseVisualStyleBackColor = true;
            // 
            // numericUpDown_ActiveAbove
            // 
            this.numericUpDown_ActiveAbove.DecimalPlaces = 1;
            this.numericUpDown_ActiveAbove.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown_ActiveAbove.Location = new System.Drawing.Point(180, 156);
            this.numericUpDown_ActiveAbove.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDown_ActiveAbove.Name = "numericUpDown_ActiveAbove";
            this.numericUpDown_ActiveAbove.Size = new System.Drawing.Size(120, 20);
            this.numericUpDown_ActiveAbove.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 158);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(151, 13);
            this.label5.TabIndex = 81;
            this.label5.Text = "Shift Input Active Above Volts:";
            // 
            // numericUpDown_ActiveBelow
            // 
            this.numericUpDown_ActiveBelow.DecimalPlaces = 1;
            this.numericUpDown_ActiveBelow.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown_ActiveBelow.Location = new System.Drawing.Point(180, 182);
            this.numericUpDown_ActiveBelow.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDown_ActiveBelow.Name = "numericUpDown_ActiveBelow";
            this.numericUpDown_ActiveBelow.Size = new System.Drawing.Size(120, 20);
            this.numericUpDown_ActiveBelow.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 184);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(149, 13);
            this.label6.TabIndex = 80;
            this.label6.Text = "Shift Input Active Below Volts:";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label35.ForeColor = System.Drawing.Color.SteelBlue;
            this.label35.Location = new System.Drawing.Point(3, 130);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(131, 18);
            this.label35.TabIndex = 86;
            this.label35.Text = "Shift Cut Activation";
            // 
            // functionExplanationHeader1
            // 
            this.functionExplanationHeader1.Content = resources.GetString("functionExplanationHeader1.Content");
            this.functionExplanationHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.functionExplanationHeader1.Location = new System.Drawing.Point(0, 0);
            this.functionExplanationHeader1.Name = "functionExplanationHeader1";
            this.functionExplanationHeader1.Size = new System.Drawing.Size(530, 113);
            this.functionExplanationHeader1.TabIndex = 87;
            this.functionExplanationHeader1.Title = "Function Explanation:";
            this.functionExplanationHeader1.TitleVisible = true;
            // 
            // numericUpDown_DelayTime
            // 
            this.numericUpDown_DelayTime.Location = new System.Drawing.Point(180, 254);
            this.numericUpDown_DelayTime.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numericUpDown_DelayTime.Minimum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numericUpDown_DelayTime.Name = "numericUpDown_DelayTime";
            this.numericUpDown_DelayTime.Size = new System.Drawing.Size(120, 20);
            this.numericUpDown_DelayTime.TabIndex = 5;
            this.numericUpDown_DelayTime.Value = new decimal(new int[] {
            600,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 256);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 13);
            this.label1.TabIndex = 89;
            this.label1.Text = "Shift Cut Re-Arm Delay Time:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(306, 256);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 13);
            this.label2.TabIndex = 90;
            this.label2.Text = "ms";
            // 
            // comboBox_Method
            // 
            this.comboBox_Method.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Method.FormattingEnabled = true;
            this.comboBox_Method.Location = new System.Drawing.Point(180, 306);
            this.comboBox_Method.Name = "comboBox_Method";
            this.comboBox_Method.Size = new System.Drawing.Size(189, 21);
            this.comboBox_Method.TabIndex = 6;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 309);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(89, 13);
            this.label9.TabIndex = 92;
            this.label9.Text = "Shift Cut Method:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(306, 387);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 13);
            this.label3.TabIndex = 97;
            this.label3.Text = "ms";
            // 
            // numericUpDown_RetardTime
            // 
            this.numericUpDown_RetardTime.Location = new System.Drawing.Point(180, 385);
            this.numericUpDown_RetardTime.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numericUpDown_RetardTime.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_RetardTime.Name = "numericUpDown_RetardTime";
            this.numericUpDown_RetardTime.Size = new System.Drawing.Size(120, 20);
            this.numericUpDown_RetardTime.TabIndex = 8;
            this.numericUpDown_RetardTime.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 387);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(137, 13);
            this.label7.TabIndex = 96;
            this.label7.Text = "Ign Retard Ramp-Out Time:";
            // 
            // numericUpDown_RetardAmount
            // 
            this.numericUpDown_RetardAmount.Location = new System.Drawing.Point(180, 359);
            this.numericUpDown_RetardAmount.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDown_RetardAmount.Name = "numericUpDown_RetardAmount";
            this.numericUpDown_RetardAmount.Size = new System.Drawing.Size(120, 20);
            this.numericUpDown_RetardAmount.TabIndex = 7;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(3, 361);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(99, 13);
            this.label12.TabIndex = 94;
            this.label12.Text = "Ign Retard Amount:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(306, 361);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(45, 13);
            this.label13.TabIndex = 98;
            this.label13.Text = "degrees";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(306, 230);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(31, 13);
            this.label14.TabIndex = 99;
            this.label14.Text = "RPM";
            // 
            // ShiftCutUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numericUpDown_RetardTime);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.numericUpDown_RetardAmount);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.comboBox_Method);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericUpDown_DelayTime);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.functionExplanationHeader1);
            this.Controls.Add(this.label35);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numericUpDown_MinRPM);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.checkBox_Invert);
            this.Controls.Add(this.numericUpDown_ActiveAbove);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.numericUpDown_ActiveBelow);
            this.Controls.Add(this.label6);
            this.Name = "ShiftCutUserControl";
            this.Size = new System.Drawing.Size(530, 444);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MinRPM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ActiveAbove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ActiveBelow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DelayTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RetardTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RetardAmount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
      #endregion

        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDown_MinRPM;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox checkBox_Invert;
        private System.Windows.Forms.NumericUpDown numericUpDown_ActiveAbove;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numericUpDown_ActiveBelow;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label35;
        private GALRILOR.InfinityTuner.Wizard.UI.FunctionExplanationHeader functionExplanationHeader1;
        private System.Windows.Forms.NumericUpDown numericUpDown_DelayTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox_Method;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDown_RetardTime;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numericUpDown_RetardAmount;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
    }
}
