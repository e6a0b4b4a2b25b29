/*
 * A wizard page for the Cam/Crank settings, built on IWizardUserControl; most of its interface
 * hooks do nothing. LoadCalibration builds a list of rows and hands it to wizardPanel1. The rows
 * are a header with a model-specific explanation, a browse label, and a read-only description box
 * bound to the matched wizard, followed by an "Advanced Setup" expander. Each option row after the
 * expander is shown only while it is expanded. UnloadCalibration removes the bindings, detaches
 * the description box and clears the panel. IsCalibrationLoaded makes a repeated load or unload
 * return without doing anything.
 */
using System.Linq;
using System.Windows.Forms;
using GALRILOR.Database;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public class CamCrankSetupWizardUserControl : UserControl, IWizardUserControl
    {
        public const string WIZARD_NAME = "Cam/Crank";
 
        public CamCrankSetupWizardUserControl()
        {
            InitializeComponent();

            IsCalibrationLoaded = false;

            // The designer adds both controls, so this clearing leaves only the panel; the
            // description box is placed later as a row by LoadCalibration.
            this.Controls.Clear();
            wizardPanel1.Dock = DockStyle.Fill;
            this.Controls.Add(wizardPanel1);
        }

        public string WizardName
        {
            get { return WIZARD_NAME; }
        }

        public Control UIControl
        {
            get { return this; }
        }

        public IWizardUserControlParent UIParent { get; set; }

        public bool IsCalibrationLoaded { get; private set; }

        public void RegisterHelpText(StatusStripHelpLabel extender)
        {
        }

        public void UnregisterHelpText(StatusStripHelpLabel extender)
        {
        }

        public void RefreshNonDataBindingUI()
        {
        }

        public void RefreshDatabaseRelatedUI()
        {
        }

        public void LoadCalibration()
        {
            if (IsCalibrationLoaded)
                return;

            var cal = WizardManager.GetInstance().Calibration;
            var description = cal.ModelInfo.GetUIExplanation(WizardName);
            // The binding is passed to BindingHelper.Follow, and UnloadCalibration later calls
            // BindingHelper.RemoveDataBindings on this same text box.
            BindingHelper.Follow(textBox_Description.DataBindings.Add("Text",
                    cal.GetMatchedWizard(InfinityTunerWizardTypes.CamCrank),
                    "Description",
                    false,
                    DataSourceUpdateMode.OnPropertyChanged));
            textBox_Description.Width = UIRowsHelper.BROWSELABEL_WIDTH;
            // The nested calls run from the inside out: new rows, then the header, then the
            // Cam/Crank browse label, then the description box with two null cells.
            var rows = UIRowsHelper.Add(UIRowsHelper.AddBrowseLabel(UIRowsHelper.AddHeader(UIRowsHelper.CreateNew(), WIZARD_NAME, description, Font.FontFamily), InfinityTunerWizardTypes.CamCrank), textBox_Description, null, null);

            var label_AdvSetup = UIRowsHelper.CreateExpanderLabel("Advanced Setup", Font.FontFamily);

            UIRowsHelper.Add(rows, label_AdvSetup, null, null);
            // Only rows at or past this count are later bound to the expander. If the count is 4
            // here, the two options land at indexes 4 and 5.
            var countEx = rows.Count;
            
            UIRowsHelper.AddOption(rows, "Crank Noise Cancellation", Font.FontFamily, null, null);
            UIRowsHelper.AddOption(rows, CamNoiseCancellation.FormatName(Cams.Cam1), Font.FontFamily, null, null);

            var ones = rows.Where((t, index) => index >= countEx);

            // Every row holds up to three controls. Each non-null control gets its Visible bound
            // to Expanded, so collapsing the expander hides the whole row.
            foreach (var group in ones)
            {
                if (group.Item1 != null)
                {
                    group.Item1.DataBindings.Add("Visible", label_AdvSetup, "Expanded");
                }
                if (group.Item2 != null)
                {
                    group.Item2.DataBindings.Add("Visible", label_AdvSetup, "Expanded");
                }
                if (group.Item3 != null)
                {
                    group.Item3.DataBindings.Add("Visible", label_AdvSetup, "Expanded");
                }
            }

            UIRowsHelper.FinishAdding(rows, 0);

            // The panel is cleared, prepared, and then filled between BeginAddRow and EndAddRow,
            // in that order.
            wizardPanel1.Clear();
            wizardPanel1.PrepareForLoading();
            wizardPanel1.BeginAddRow();
            wizardPanel1.AddRows(rows);
            wizardPanel1.EndAddRow();

            IsCalibrationLoaded = true;
        }

        public void UnloadCalibration()
        {
            if (!IsCalibrationLoaded)
                return;

            BindingHelper.RemoveDataBindings(textBox_Description);
            // The box is taken out of the parent it was given as a row, so the next load can add
            // it again.
            textBox_Description.Parent.Controls.Remove(textBox_Description);

            wizardPanel1.Clear();
            // The flag is reset so the next LoadCalibration builds the rows again.
            IsCalibrationLoaded = false;
        }

        public void RefreshLiveData()
        {
        }

        public void DoBeforeDisactive()
        {
        }

        public void DoAfterDisactive()
        {
        }

        public void DoBeforeActive()
        {
        }

        public void DoAfterActive()
        {
        }

        private System.ComponentModel.IContainer components;
        private TextBox textBox_Description;
        private WizardPanel wizardPanel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBox_Description = new TextBox();
            this.wizardPanel1 = new WizardPanel();
            this.SuspendLayout();
            // 
            // textBox_Description
            // 
            this.textBox_Description.Location = new System.Drawing.Point(6, 66);
            this.textBox_Description.Multiline = true;
            this.textBox_Description.Name = "textBox_Description";
            this.textBox_Description.ReadOnly = true;
            this.textBox_Description.ScrollBars = ScrollBars.Vertical;
            this.textBox_Description.Size = new System.Drawing.Size(502, 201);
            this.textBox_Description.TabIndex = 21;
            // 
            // wizardPanel1
            // 
            this.wizardPanel1.Location = new System.Drawing.Point(6, 14);
            this.wizardPanel1.Name = "wizardPanel1";
            this.wizardPanel1.Size = new System.Drawing.Size(131, 31);
            this.wizardPanel1.TabIndex = 55;
            // 
            // CamCrankSetupWizardUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.wizardPanel1);
            this.Controls.Add(this.textBox_Description);
            this.Name = "CamCrankSetupWizardUserControl";
            this.Size = new System.Drawing.Size(531, 293);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
