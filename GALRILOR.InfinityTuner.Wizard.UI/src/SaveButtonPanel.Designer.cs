namespace GALRILOR.InfinityTuner.Wizard.UI
{
    partial class SaveButtonPanel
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
            this.button1 = new System.Windows.Forms.Button();
            this.label_hasInvalidData = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(4, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "&Save";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // label_hasInvalidData
            // 
            this.label_hasInvalidData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_hasInvalidData.AutoEllipsis = true;
            this.label_hasInvalidData.ForeColor = System.Drawing.Color.Red;
            this.label_hasInvalidData.Location = new System.Drawing.Point(111, 3);
            this.label_hasInvalidData.Margin = new System.Windows.Forms.Padding(0);
            this.label_hasInvalidData.Name = "label_hasInvalidData";
            this.label_hasInvalidData.Size = new System.Drawing.Size(406, 26);
            this.label_hasInvalidData.TabIndex = 1;
            this.label_hasInvalidData.Text = "It has been detected that the current model contains invalid data.\r\nPlease choose the desired settings and click \"Save\" to commit the change to model.";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::GALRILOR.InfinityTuner.Wizard.UI.Properties.Resources.exclamation;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Location = new System.Drawing.Point(85, 3);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 20);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // SaveButtonPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label_hasInvalidData);
            this.Controls.Add(this.button1);
            this.MinimumSize = new System.Drawing.Size(430, 37);
            this.Name = "SaveButtonPanel";
            this.Size = new System.Drawing.Size(525, 37);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label_hasInvalidData;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
