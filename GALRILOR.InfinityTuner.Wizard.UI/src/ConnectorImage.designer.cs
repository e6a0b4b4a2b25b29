namespace GALRILOR.InfinityTuner.Wizard.UI
{
    partial class ConnectorImage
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
            this.pictureBoxConnectors = new System.Windows.Forms.PictureBox();
            this.labelC = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnectors)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxConnectors
            // 
            this.pictureBoxConnectors.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxConnectors.Image = global::GALRILOR.InfinityTuner.Wizard.UI.Properties.Resources.connectors_all1;
            this.pictureBoxConnectors.Location = new System.Drawing.Point(25, 5);
            this.pictureBoxConnectors.Name = "pictureBoxConnectors";
            this.pictureBoxConnectors.Size = new System.Drawing.Size(530, 400);
            this.pictureBoxConnectors.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxConnectors.TabIndex = 1;
            this.pictureBoxConnectors.TabStop = false;
            // 
            // labelC
            // 
            this.labelC.AutoSize = true;
            this.labelC.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelC.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelC.Location = new System.Drawing.Point(25, 408);
            this.labelC.Name = "labelC";
            this.labelC.Size = new System.Drawing.Size(110, 16);
            this.labelC.TabIndex = 2;
            this.labelC.Text = "Selected Pin: C1-";
            // 
            // ConnectorImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelC);
            this.Controls.Add(this.pictureBoxConnectors);
            this.Name = "ConnectorImage";
            this.Size = new System.Drawing.Size(371, 426);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ConnectorImage_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnectors)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxConnectors;
        private System.Windows.Forms.Label labelC;
    }
}
