namespace GALRILOR.InfinityTuner.Wizard.UI
{
    partial class RevLimit2StepUserControl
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.twoStepInputMethodsRadioGroup1 = new GALRILOR.InfinityTuner.Wizard.UI.TwoStepInputMethodsRadioGroup();
            this.wizardPanel1 = new GALRILOR.InfinityTuner.Wizard.UI.WizardPanel();
            this.SuspendLayout();
            // 
            // twoStepInputMethodsRadioGroup1
            // 
            this.twoStepInputMethodsRadioGroup1.Location = new System.Drawing.Point(17, 13);
            this.twoStepInputMethodsRadioGroup1.Name = "twoStepInputMethodsRadioGroup1";
            this.twoStepInputMethodsRadioGroup1.Radio1Text = "radioButton1";
            this.twoStepInputMethodsRadioGroup1.Radio2Text = "radioButton2";
            this.twoStepInputMethodsRadioGroup1.Radio3Text = "radioButton3";
            this.twoStepInputMethodsRadioGroup1.SelectedMethod = GALRILOR.InfinityTuner.Wizard.TwoStepInputMethods.ActiveWhen12V;
            this.twoStepInputMethodsRadioGroup1.Size = new System.Drawing.Size(361, 71);
            this.twoStepInputMethodsRadioGroup1.TabIndex = 46;
            // 
            // wizardPanel1
            // 
            this.wizardPanel1.Location = new System.Drawing.Point(17, 119);
            this.wizardPanel1.Name = "wizardPanel1";
            this.wizardPanel1.Size = new System.Drawing.Size(131, 31);
            this.wizardPanel1.TabIndex = 47;
            // 
            // RevLimit2StepUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.wizardPanel1);
            this.Controls.Add(this.twoStepInputMethodsRadioGroup1);
            this.Name = "RevLimit2StepUserControl";
            this.Size = new System.Drawing.Size(504, 198);
            this.ResumeLayout(false);

        }

        #endregion

        private TwoStepInputMethodsRadioGroup twoStepInputMethodsRadioGroup1;
        private WizardPanel wizardPanel1;
    }
}
