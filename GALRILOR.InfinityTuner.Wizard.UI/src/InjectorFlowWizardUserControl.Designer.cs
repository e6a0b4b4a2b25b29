namespace GALRILOR.InfinityTuner.Wizard.UI
{
    partial class InjectorFlowWizardUserControl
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
            this.wizardPanel1 = new GALRILOR.InfinityTuner.Wizard.UI.WizardPanel();
            this.SuspendLayout();
            // 
            // wizardPanel1
            // 
            this.wizardPanel1.Location = new System.Drawing.Point(16, 12);
            this.wizardPanel1.Name = "wizardPanel1";
            this.wizardPanel1.Size = new System.Drawing.Size(131, 31);
            this.wizardPanel1.TabIndex = 60;
            // 
            // InjectorFlowWizardUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.wizardPanel1);
            this.Name = "InjectorFlowWizardUserControl";
            this.Size = new System.Drawing.Size(247, 73);
            this.ResumeLayout(false);

        }

        #endregion

        private WizardPanel wizardPanel1;
    }
}
