namespace GALRILOR.InfinityTuner.Wizard.UI
{
	partial class TwoStepInputMethodsRadioGroup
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
			this.radioButton_IgnoreSwitchInput = new System.Windows.Forms.RadioButton();
			this.radioButton_DisabledWhen12V = new System.Windows.Forms.RadioButton();
			this.radioButton_ActiveWhen12V = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// radioButton_IgnoreSwitchInput
			// 
			this.radioButton_IgnoreSwitchInput.AutoSize = true;
			this.radioButton_IgnoreSwitchInput.Location = new System.Drawing.Point(3, 49);
			this.radioButton_IgnoreSwitchInput.Name = "radioButton_IgnoreSwitchInput";
			this.radioButton_IgnoreSwitchInput.Size = new System.Drawing.Size(85, 17);
			this.radioButton_IgnoreSwitchInput.TabIndex = 7;
			this.radioButton_IgnoreSwitchInput.TabStop = true;
			this.radioButton_IgnoreSwitchInput.Text = "radioButton3";
			this.radioButton_IgnoreSwitchInput.UseVisualStyleBackColor = true;
			this.radioButton_IgnoreSwitchInput.CheckedChanged += new System.EventHandler(this.radioButton_IgnoreSwitchInput_CheckedChanged);
			// 
			// radioButton_DisabledWhen12V
			// 
			this.radioButton_DisabledWhen12V.AutoSize = true;
			this.radioButton_DisabledWhen12V.Location = new System.Drawing.Point(3, 26);
			this.radioButton_DisabledWhen12V.Name = "radioButton_DisabledWhen12V";
			this.radioButton_DisabledWhen12V.Size = new System.Drawing.Size(85, 17);
			this.radioButton_DisabledWhen12V.TabIndex = 6;
			this.radioButton_DisabledWhen12V.TabStop = true;
			this.radioButton_DisabledWhen12V.Text = "radioButton2";
			this.radioButton_DisabledWhen12V.UseVisualStyleBackColor = true;
			this.radioButton_DisabledWhen12V.CheckedChanged += new System.EventHandler(this.radioButton_DisabledWhen12V_CheckedChanged);
			// 
			// radioButton_ActiveWhen12V
			// 
			this.radioButton_ActiveWhen12V.AutoSize = true;
			this.radioButton_ActiveWhen12V.Location = new System.Drawing.Point(3, 3);
			this.radioButton_ActiveWhen12V.Name = "radioButton_ActiveWhen12V";
			this.radioButton_ActiveWhen12V.Size = new System.Drawing.Size(85, 17);
			this.radioButton_ActiveWhen12V.TabIndex = 5;
			this.radioButton_ActiveWhen12V.TabStop = true;
			this.radioButton_ActiveWhen12V.Text = "radioButton1";
			this.radioButton_ActiveWhen12V.UseVisualStyleBackColor = true;
			this.radioButton_ActiveWhen12V.CheckedChanged += new System.EventHandler(this.radioButton_ActiveWhen12V_CheckedChanged);
			// 
			// TwoStepInputMethodsRadioGroup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.radioButton_ActiveWhen12V);
			this.Controls.Add(this.radioButton_DisabledWhen12V);
			this.Controls.Add(this.radioButton_IgnoreSwitchInput);
			this.Name = "TwoStepInputMethodsRadioGroup";
			this.Size = new System.Drawing.Size(392, 77);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.RadioButton radioButton_IgnoreSwitchInput;
		private System.Windows.Forms.RadioButton radioButton_DisabledWhen12V;
		private System.Windows.Forms.RadioButton radioButton_ActiveWhen12V;
	}
}
