namespace GALRILOR.InfinityTuner.Wizard.UI
{
    partial class InvalidDataStatusPanel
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
            this.label_hasInvalidData = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel_status = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // label_hasInvalidData
            // 
            this.label_hasInvalidData.AutoEllipsis = true;
            this.label_hasInvalidData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_hasInvalidData.Location = new System.Drawing.Point(0, 5);
            this.label_hasInvalidData.Name = "label_hasInvalidData";
            this.label_hasInvalidData.Size = new System.Drawing.Size(418, 43);
            this.label_hasInvalidData.TabIndex = 0;
            this.label_hasInvalidData.Text = "It has been detected that current model contains invalid data.\r\nPlease choose the" +
    " desired settings and click \"Save\" to commit the change to model.";
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label2.Location = new System.Drawing.Point(0, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(418, 2);
            this.label2.TabIndex = 1;
            // 
            // panel_status
            // 
            this.panel_status.BackColor = System.Drawing.Color.Red;
            this.panel_status.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_status.Location = new System.Drawing.Point(0, 0);
            this.panel_status.Name = "panel_status";
            this.panel_status.Size = new System.Drawing.Size(418, 5);
            this.panel_status.TabIndex = 2;
            // 
            // InvalidDataStatusPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label_hasInvalidData);
            this.Controls.Add(this.panel_status);
            this.Controls.Add(this.label2);
            this.Name = "InvalidDataStatusPanel";
            this.Size = new System.Drawing.Size(418, 50);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label_hasInvalidData;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel_status;
    }
}
