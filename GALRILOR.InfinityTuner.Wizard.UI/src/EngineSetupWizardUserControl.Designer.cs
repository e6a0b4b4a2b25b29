namespace GALRILOR.InfinityTuner.Wizard.UI
{
    partial class EngineSetupWizardUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent( )
        {
            this.linkLabel_CustomizeFiringOrder = new System.Windows.Forms.LinkLabel( );
            this.comboBox_FiringOrder = new System.Windows.Forms.ComboBox( );
            this.label_FO = new System.Windows.Forms.Label( );
            this.wizardPanel1 = new WizardPanel( );
            this.comboBox_InjectorFiringOrder = new System.Windows.Forms.ComboBox( );
            this.label_IFO = new System.Windows.Forms.Label( );
            this.SuspendLayout( );
            // 
            // linkLabel_CustomizeFiringOrder
            // 
            this.linkLabel_CustomizeFiringOrder.AutoSize = true;
            this.linkLabel_CustomizeFiringOrder.Location = new System.Drawing.Point( 398, 63 );
            this.linkLabel_CustomizeFiringOrder.Name = "linkLabel_CustomizeFiringOrder";
            this.linkLabel_CustomizeFiringOrder.Size = new System.Drawing.Size( 54, 13 );
            this.linkLabel_CustomizeFiringOrder.TabIndex = 4;
            this.linkLabel_CustomizeFiringOrder.TabStop = true;
            this.linkLabel_CustomizeFiringOrder.Text = "customize";
            this.linkLabel_CustomizeFiringOrder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.linkLabel_CustomizeFiringOrder_LinkClicked );
            // 
            // comboBox_FiringOrder
            // 
            this.comboBox_FiringOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_FiringOrder.FormattingEnabled = true;
            this.comboBox_FiringOrder.Location = new System.Drawing.Point( 122, 60 );
            this.comboBox_FiringOrder.Name = "comboBox_FiringOrder";
            this.comboBox_FiringOrder.Size = new System.Drawing.Size( 270, 21 );
            this.comboBox_FiringOrder.TabIndex = 5;
            // 
            // label_FO
            // 
            this.label_FO.AutoSize = true;
            this.label_FO.Location = new System.Drawing.Point( 15, 63 );
            this.label_FO.Name = "label_FO";
            this.label_FO.Padding = new System.Windows.Forms.Padding( 0, 5, 0, 0 );
            this.label_FO.Size = new System.Drawing.Size( 61, 18 );
            this.label_FO.TabIndex = 39;
            this.label_FO.Text = "Firing Order";
            // 
            // wizardPanel1
            // 
            this.wizardPanel1.Location = new System.Drawing.Point( 12, 17 );
            this.wizardPanel1.Name = "wizardPanel1";
            this.wizardPanel1.Size = new System.Drawing.Size( 131, 31 );
            this.wizardPanel1.TabIndex = 56;
            // 
            // comboBox_InjectorFiringOrder
            // 
            this.comboBox_InjectorFiringOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_InjectorFiringOrder.FormattingEnabled = true;
            this.comboBox_InjectorFiringOrder.Location = new System.Drawing.Point( 122, 96 );
            this.comboBox_InjectorFiringOrder.Name = "comboBox_InjectorFiringOrder";
            this.comboBox_InjectorFiringOrder.Size = new System.Drawing.Size( 270, 21 );
            this.comboBox_InjectorFiringOrder.TabIndex = 58;
            // 
            // label_IFO
            // 
            this.label_IFO.AutoSize = true;
            this.label_IFO.Location = new System.Drawing.Point( 15, 99 );
            this.label_IFO.Name = "label_IFO";
            this.label_IFO.Padding = new System.Windows.Forms.Padding( 0, 5, 0, 0 );
            this.label_IFO.Size = new System.Drawing.Size( 99, 18 );
            this.label_IFO.TabIndex = 59;
            this.label_IFO.Text = "Injector Firing Order";
            // 
            // EngineSetupWizardUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.comboBox_InjectorFiringOrder );
            this.Controls.Add( this.label_IFO );
            this.Controls.Add( this.wizardPanel1 );
            this.Controls.Add( this.comboBox_FiringOrder );
            this.Controls.Add( this.linkLabel_CustomizeFiringOrder );
            this.Controls.Add( this.label_FO );
            this.Name = "BasicSetupWizardUserControl";
            this.Size = new System.Drawing.Size( 458, 155 );
            this.ResumeLayout( false );
            this.PerformLayout( );

        }

        #endregion

        private System.Windows.Forms.LinkLabel linkLabel_CustomizeFiringOrder;
        private System.Windows.Forms.ComboBox comboBox_FiringOrder;
        private System.Windows.Forms.Label label_FO;
        private WizardPanel wizardPanel1;
        private System.Windows.Forms.ComboBox comboBox_InjectorFiringOrder;
        private System.Windows.Forms.Label label_IFO;
    }
}
