namespace GALRILOR.InfinityTuner.Wizard.UI
{
    partial class KnockSensorsControl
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
            this.galrilorObjectListView_KnockSensors = new BrightIdeasSoftware.GALRILORObjectListView();
            this.olvColumn_Cylinder = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn_Assignment = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn_Timing = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn_Width = new BrightIdeasSoftware.OLVColumn();
            ((System.ComponentModel.ISupportInitialize)(this.galrilorObjectListView_KnockSensors)).BeginInit();
            this.SuspendLayout();
            // 
            // galrilorObjectListView_KnockSensors
            // 
            this.galrilorObjectListView_KnockSensors.AllColumns.Add(this.olvColumn_Cylinder);
            this.galrilorObjectListView_KnockSensors.AllColumns.Add(this.olvColumn_Assignment);
            this.galrilorObjectListView_KnockSensors.AllColumns.Add(this.olvColumn_Timing);
            this.galrilorObjectListView_KnockSensors.AllColumns.Add(this.olvColumn_Width);
            this.galrilorObjectListView_KnockSensors.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
            this.galrilorObjectListView_KnockSensors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn_Cylinder,
            this.olvColumn_Assignment,
            this.olvColumn_Timing,
            this.olvColumn_Width});
            this.galrilorObjectListView_KnockSensors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.galrilorObjectListView_KnockSensors.FullRowSelect = true;
            this.galrilorObjectListView_KnockSensors.GridLines = true;
            this.galrilorObjectListView_KnockSensors.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.galrilorObjectListView_KnockSensors.Location = new System.Drawing.Point(0, 0);
            this.galrilorObjectListView_KnockSensors.MultiSelect = false;
            this.galrilorObjectListView_KnockSensors.Name = "galrilorObjectListView_KnockSensors";
            this.galrilorObjectListView_KnockSensors.SelectColumnsMenuStaysOpen = false;
            this.galrilorObjectListView_KnockSensors.SelectColumnsOnRightClick = false;
            this.galrilorObjectListView_KnockSensors.ShowGroups = false;
            this.galrilorObjectListView_KnockSensors.Size = new System.Drawing.Size(573, 229);
            this.galrilorObjectListView_KnockSensors.TabIndex = 14;
            this.galrilorObjectListView_KnockSensors.UseCompatibleStateImageBehavior = false;
            this.galrilorObjectListView_KnockSensors.UseOverlays = false;
            this.galrilorObjectListView_KnockSensors.View = System.Windows.Forms.View.Details;
            // 
            // olvColumn_Cylinder
            // 
            this.olvColumn_Cylinder.AspectName = "";
            this.olvColumn_Cylinder.IsEditable = false;
            this.olvColumn_Cylinder.Text = "Cylinder";
            // 
            // olvColumn_Assignment
            // 
            this.olvColumn_Assignment.AspectName = "";
            this.olvColumn_Assignment.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumn_Assignment.Text = "Sensor";
            this.olvColumn_Assignment.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumn_Assignment.Width = 120;
            // 
            // olvColumn_Timing
            // 
            this.olvColumn_Timing.AspectName = "";
            this.olvColumn_Timing.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumn_Timing.Text = "Knock Window Start (degBTDC)";
            this.olvColumn_Timing.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumn_Timing.Width = 180;
            // 
            // olvColumn_Width
            // 
            this.olvColumn_Width.AspectName = "";
            this.olvColumn_Width.FillsFreeSpace = true;
            this.olvColumn_Width.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.olvColumn_Width.Text = "Knock Window Width (deg)";
            this.olvColumn_Width.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // KnockSensorsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.galrilorObjectListView_KnockSensors);
            this.Name = "KnockSensorsControl";
            this.Size = new System.Drawing.Size(573, 229);
            ((System.ComponentModel.ISupportInitialize)(this.galrilorObjectListView_KnockSensors)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private BrightIdeasSoftware.GALRILORObjectListView galrilorObjectListView_KnockSensors;
        private BrightIdeasSoftware.OLVColumn olvColumn_Cylinder;
        private BrightIdeasSoftware.OLVColumn olvColumn_Assignment;
        private BrightIdeasSoftware.OLVColumn olvColumn_Timing;
        private BrightIdeasSoftware.OLVColumn olvColumn_Width;
    }
}
