/*
 * Builds a wizard page with a primary injector flow option and browse link, followed by a
 * secondary section that is shown only while the calibration's "Has Secondary Injectors" option is
 * set. The constructor makes the designer's panel fill the control. LoadCalibration builds the row
 * list from the WizardManager's calibration and hands it to that panel, and UnloadCalibration
 * clears the panel. The IsCalibrationLoaded flag turns repeated loads or unloads into no-ops, so a
 * second load without an unload keeps the first rows.
 */
using GALRILOR.Database;
using GALRILOR.InfinityTuner.Wizard;
using System.Linq;
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public partial class InjectorFlowWizardUserControl : UserControl, IWizardUserControl
    {
        #region Constants

        public const string WIZARD_NAME = "Injector Flow";

        #endregion Constants

        #region Constructor

        public InjectorFlowWizardUserControl()
        {
            InitializeComponent();

            IsCalibrationLoaded = false;

            // Removing the panel and adding it back with Dock set to Fill drops its designer
            // position and size, so it covers the whole control.
            this.Controls.Clear();
            wizardPanel1.Dock = DockStyle.Fill;
            this.Controls.Add(wizardPanel1);
        }

        #endregion Constructor

        #region Properties|Indexers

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

        #endregion Properties|Indexers

        #region Methods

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
            // Skipping an already loaded page avoids building the rows and their bindings twice.
            if (IsCalibrationLoaded) return;

            var c = WizardManager.GetInstance().Calibration;

            var explanation = c.ModelInfo.GetUIExplanation(WizardName);
            var list =
                UIRowsHelper
                    .AddBrowseLabel(
                        UIRowsHelper.AddLabel(
                            UIRowsHelper.AddSpacer(
                                UIRowsHelper.AddOption(
                                    UIRowsHelper.AddHeader(UIRowsHelper.CreateNew(), WIZARD_NAME, explanation, Font.FontFamily),
                                    FuelPressureRegulatorReference.FormatName(InjectorTypes.Primary), Font.FontFamily, null, null),
                                1),
                            "Primary Injector Flow Wizard Selection:", null),
                        InfinityTunerWizardTypes.InjectorFlowPrimary);

            // Records where the primary rows end. The next calls' return value is ignored, so the
            // filter below only finds the secondary rows if they are appended to this same list.
            // For example, if the primary section produced 5 entries, indices 5 and up are the
            // secondary ones.
            var count = list.Count;

            UIRowsHelper
                .AddBrowseLabel(
                    UIRowsHelper.AddLabel(
                        UIRowsHelper.AddSpacer(
                            list, 1),
                            "Secondary Injector Flow Wizard Selection:", null),
                            InfinityTunerWizardTypes.InjectorFlowSecondary);

            var secondaries = list.Where((t, index) => index >= count);
            // Any of a row's three items may be null, and only non-null ones get bound. Each one's
            // Visible follows the option's Value in display-only mode, so the whole secondary
            // section hides while the option is false.
            foreach (var t in secondaries)
            {
                if (t.Item1 != null)
                {
                    BindingHelper.Follow(t.Item1.DataBindings.Add("Visible", c.GetOption("Has Secondary Injectors"), "Value", false, BindingHelper.DisplayOnly));
                }

                if (t.Item2 != null)
                {
                    BindingHelper.Follow(t.Item2.DataBindings.Add("Visible", c.GetOption("Has Secondary Injectors"), "Value", false, BindingHelper.DisplayOnly));
                }

                if (t.Item3 != null)
                {
                    BindingHelper.Follow(t.Item3.DataBindings.Add("Visible", c.GetOption("Has Secondary Injectors"), "Value", false, BindingHelper.DisplayOnly));
                } 
            }


            UIRowsHelper.FinishAdding(list, 0);

            wizardPanel1.Clear();
            wizardPanel1.PrepareForLoading();
            wizardPanel1.BeginAddRow();
            wizardPanel1.AddRows(list);
            wizardPanel1.EndAddRow();

            // Set only after the panel holds the rows, so a load that throws earlier can be
            // retried.
            IsCalibrationLoaded = true;
        }

        public void UnloadCalibration()
        {
            if (!IsCalibrationLoaded) return;

            wizardPanel1.Clear();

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

        #endregion Methods
    }
}
