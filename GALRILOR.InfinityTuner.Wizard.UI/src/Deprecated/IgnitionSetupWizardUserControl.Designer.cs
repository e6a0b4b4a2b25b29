using GALRILOR.UI;

namespace GALRILOR.InfinityTuner.Wizard.UI.Deprecated
{
    partial class IgnitionSetupWizardUserControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IgnitionSetupWizardUserControl));
            this.comboBox_IgnitionType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label_EditWarning = new System.Windows.Forms.Label();
            this.functionExplanationHeader1 = new FunctionExplanationHeader();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDown_CrankSpkAdv = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CrankSpkAdv)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBox_IgnitionType
            // 
            this.comboBox_IgnitionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_IgnitionType.FormattingEnabled = true;
            this.comboBox_IgnitionType.Location = new System.Drawing.Point(147, 137);
            this.comboBox_IgnitionType.Name = "comboBox_IgnitionType";
            this.comboBox_IgnitionType.Size = new System.Drawing.Size(181, 21);
            this.comboBox_IgnitionType.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 140);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Ignition Type:";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.label_EditWarning);
            this.splitContainer1.Panel1MinSize = 13;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.Controls.Add(this.label10);
            this.splitContainer1.Panel2.Controls.Add(this.functionExplanationHeader1);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.numericUpDown_CrankSpkAdv);
            this.splitContainer1.Panel2.Controls.Add(this.comboBox_IgnitionType);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Size = new System.Drawing.Size(530, 266);
            this.splitContainer1.SplitterDistance = 25;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 14;
            // 
            // label_EditWarning
            // 
            this.label_EditWarning.AutoSize = true;
            this.label_EditWarning.BackColor = System.Drawing.Color.Pink;
            this.label_EditWarning.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_EditWarning.Location = new System.Drawing.Point(4, 0);
            this.label_EditWarning.Name = "label_EditWarning";
            this.label_EditWarning.Size = new System.Drawing.Size(295, 13);
            this.label_EditWarning.TabIndex = 1;
            this.label_EditWarning.Text = "This wizard can only be used when the engine is not running.";
            // 
            // functionExplanationHeader1
            // 
            this.functionExplanationHeader1.Content = resources.GetString("functionExplanationHeader1.Content");
            this.functionExplanationHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.functionExplanationHeader1.Location = new System.Drawing.Point(0, 0);
            this.functionExplanationHeader1.Name = "functionExplanationHeader1";
            this.functionExplanationHeader1.Size = new System.Drawing.Size(530, 117);
            this.functionExplanationHeader1.TabIndex = 57;
            this.functionExplanationHeader1.Title = "Function Explanation:";
            this.functionExplanationHeader1.TitleVisible = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 185);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(129, 13);
            this.label2.TabIndex = 30;
            this.label2.Text = "Cranking Spark Advance:";
            // 
            // numericUpDown_CrankSpkAdv
            // 
            this.numericUpDown_CrankSpkAdv.DecimalPlaces = 2;
            this.numericUpDown_CrankSpkAdv.Location = new System.Drawing.Point(147, 183);
            this.numericUpDown_CrankSpkAdv.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.numericUpDown_CrankSpkAdv.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.numericUpDown_CrankSpkAdv.Name = "numericUpDown_CrankSpkAdv";
            this.numericUpDown_CrankSpkAdv.Size = new System.Drawing.Size(151, 20);
            this.numericUpDown_CrankSpkAdv.TabIndex = 31;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(304, 185);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 13);
            this.label10.TabIndex = 76;
            this.label10.Text = "degrees BTDC";
            // 
            // IgnitionSetupWizardUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "IgnitionSetupWizardUserControl";
            this.Size = new System.Drawing.Size(530, 266);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CrankSpkAdv)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox comboBox_IgnitionType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label label_EditWarning;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDown_CrankSpkAdv;
        private FunctionExplanationHeader functionExplanationHeader1;
        private System.Windows.Forms.Label label10;
    }
}
