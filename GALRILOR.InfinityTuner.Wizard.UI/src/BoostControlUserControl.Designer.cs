using GALRILOR.UI;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    partial class BoostControlUserControl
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
            this.wizardPanel1 = new WizardPanel();
            this.SuspendLayout();
            // 
            // wizardPanel1
            // 
            this.wizardPanel1.Location = new System.Drawing.Point(15, 17);
            this.wizardPanel1.Name = "wizardPanel1";
            this.wizardPanel1.Size = new System.Drawing.Size(131, 31);
            this.wizardPanel1.TabIndex = 56;
            // 
            // BoostControlUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.wizardPanel1);
            this.Name = "BoostControlUserControl";
            this.Size = new System.Drawing.Size(252, 95);
            this.ResumeLayout(false);
        }

        #endregion

        private WizardPanel wizardPanel1;
    }
}
