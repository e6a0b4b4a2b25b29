namespace GALRILOR.InfinityTuner.Wizard.UI
{
    partial class LogbookChangePassword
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBoxTop = new System.Windows.Forms.GroupBox();
            this.labelRepeatPW = new System.Windows.Forms.Label();
            this.labelNewPW = new System.Windows.Forms.Label();
            this.textBoxNewPassword = new System.Windows.Forms.TextBox();
            this.textBoxRepeatPassword = new System.Windows.Forms.TextBox();
            this.labelError = new System.Windows.Forms.Label();
            this.labelPWRequirments = new System.Windows.Forms.Label();
            this.errorProviderRepeatPW = new System.Windows.Forms.ErrorProvider( this.components );
            this.errorProviderNewPW = new System.Windows.Forms.ErrorProvider( this.components );
            ( (System.ComponentModel.ISupportInitialize)( this.splitContainer1 ) ).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBoxTop.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.errorProviderRepeatPW ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.errorProviderNewPW ) ).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point( 198, 7 );
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size( 75, 23 );
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point( 117, 7 );
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size( 75, 23 );
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler( this.buttonOK_Click );
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point( 0, 0 );
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.splitContainer1.Panel1.Controls.Add( this.groupBoxTop );
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add( this.buttonCancel );
            this.splitContainer1.Panel2.Controls.Add( this.buttonOK );
            this.splitContainer1.Size = new System.Drawing.Size( 294, 172 );
            this.splitContainer1.SplitterDistance = 129;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 5;
            // 
            // groupBoxTop
            // 
            this.groupBoxTop.BackColor = System.Drawing.SystemColors.Control;
            this.groupBoxTop.Controls.Add( this.labelRepeatPW );
            this.groupBoxTop.Controls.Add( this.labelNewPW );
            this.groupBoxTop.Controls.Add( this.textBoxNewPassword );
            this.groupBoxTop.Controls.Add( this.textBoxRepeatPassword );
            this.groupBoxTop.Controls.Add( this.labelError );
            this.groupBoxTop.Controls.Add( this.labelPWRequirments );
            this.groupBoxTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTop.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.groupBoxTop.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupBoxTop.Location = new System.Drawing.Point( 0, 0 );
            this.groupBoxTop.Name = "groupBoxTop";
            this.groupBoxTop.Size = new System.Drawing.Size( 294, 129 );
            this.groupBoxTop.TabIndex = 8;
            this.groupBoxTop.TabStop = false;
            this.groupBoxTop.Text = "New Password";
            // 
            // labelRepeatPW
            // 
            this.labelRepeatPW.AutoSize = true;
            this.labelRepeatPW.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelRepeatPW.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelRepeatPW.Location = new System.Drawing.Point( 37, 104 );
            this.labelRepeatPW.Name = "labelRepeatPW";
            this.labelRepeatPW.Size = new System.Drawing.Size( 116, 13 );
            this.labelRepeatPW.TabIndex = 12;
            this.labelRepeatPW.Text = "Repeat New Password";
            // 
            // labelNewPW
            // 
            this.labelNewPW.AutoSize = true;
            this.labelNewPW.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelNewPW.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelNewPW.Location = new System.Drawing.Point( 75, 76 );
            this.labelNewPW.Name = "labelNewPW";
            this.labelNewPW.Size = new System.Drawing.Size( 78, 13 );
            this.labelNewPW.TabIndex = 11;
            this.labelNewPW.Text = "New Password";
            // 
            // textBoxNewPassword
            // 
            this.textBoxNewPassword.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.textBoxNewPassword.Location = new System.Drawing.Point( 159, 73 );
            this.textBoxNewPassword.MaxLength = 20;
            this.textBoxNewPassword.Name = "textBoxNewPassword";
            this.textBoxNewPassword.PasswordChar = '*';
            this.textBoxNewPassword.Size = new System.Drawing.Size( 114, 20 );
            this.textBoxNewPassword.TabIndex = 9;
            this.textBoxNewPassword.UseSystemPasswordChar = true;
            // 
            // textBoxRepeatPassword
            // 
            this.textBoxRepeatPassword.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.textBoxRepeatPassword.Location = new System.Drawing.Point( 159, 101 );
            this.textBoxRepeatPassword.MaxLength = 20;
            this.textBoxRepeatPassword.Name = "textBoxRepeatPassword";
            this.textBoxRepeatPassword.PasswordChar = '*';
            this.textBoxRepeatPassword.Size = new System.Drawing.Size( 114, 20 );
            this.textBoxRepeatPassword.TabIndex = 10;
            this.textBoxRepeatPassword.UseSystemPasswordChar = true;
            // 
            // labelError
            // 
            this.labelError.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelError.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelError.ForeColor = System.Drawing.Color.Red;
            this.labelError.Location = new System.Drawing.Point( 3, 54 );
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size( 288, 13 );
            this.labelError.TabIndex = 8;
            this.labelError.Text = "label1";
            this.labelError.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.labelError.Visible = false;
            // 
            // labelPWRequirments
            // 
            this.labelPWRequirments.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelPWRequirments.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.labelPWRequirments.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPWRequirments.Location = new System.Drawing.Point( 3, 17 );
            this.labelPWRequirments.Name = "labelPWRequirments";
            this.labelPWRequirments.Size = new System.Drawing.Size( 288, 37 );
            this.labelPWRequirments.TabIndex = 7;
            this.labelPWRequirments.Text = "Please type a new password. Password must be 6-10 characters. Characters must be" +
    " 0-9, Aa-Zz, ASCII only.";
            // 
            // errorProviderRepeatPW
            // 
            this.errorProviderRepeatPW.ContainerControl = this;
            // 
            // errorProviderNewPW
            // 
            this.errorProviderNewPW.ContainerControl = this;
            // 
            // ChangePassword
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size( 294, 172 );
            this.Controls.Add( this.splitContainer1 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePassword";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change Password";
            this.splitContainer1.Panel1.ResumeLayout( false );
            this.splitContainer1.Panel2.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.splitContainer1 ) ).EndInit();
            this.splitContainer1.ResumeLayout( false );
            this.groupBoxTop.ResumeLayout( false );
            this.groupBoxTop.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.errorProviderRepeatPW ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.errorProviderNewPW ) ).EndInit();
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ErrorProvider errorProviderRepeatPW;
        private System.Windows.Forms.ErrorProvider errorProviderNewPW;
        private System.Windows.Forms.GroupBox groupBoxTop;
        private System.Windows.Forms.Label labelRepeatPW;
        private System.Windows.Forms.Label labelNewPW;
        private System.Windows.Forms.TextBox textBoxNewPassword;
        private System.Windows.Forms.TextBox textBoxRepeatPassword;
        private System.Windows.Forms.Label labelError;
        private System.Windows.Forms.Label labelPWRequirments;
    }
}
