/*
 * Presents the rev limit two step wizard page. After construction it shows only a docked wizard
 * panel, and LoadCalibration fills that panel with rows bound to options of the calibration held
 * by the WizardManager singleton. The input-method radio group is bound in two ways: its selection
 * follows the input method option, and its third caption is rebuilt from the maximum vehicle speed
 * option. IsCalibrationLoaded pairs LoadCalibration with UnloadCalibration so that each does its
 * work once per cycle, and the lifecycle and help-text hooks are empty.
 */
namespace GALRILOR.InfinityTuner.Wizard.UI
{
    using System.Windows.Forms;

    /// <summary>
    /// 
    /// </summary>
    public partial class RevLimit2StepUserControl : UserControl, IWizardUserControl
    {
        /// <summary>
        /// Same string as the key under which StockUIManager registers this control; it is also the
        /// key passed to GetUIExplanation and the title given to the header row.
        /// </summary>
        public const string WIZARD_NAME = "Rev Limit 2 Step";

        /// <summary>
        /// 
        /// </summary>
        public RevLimit2StepUserControl()
        {
            this.InitializeComponent();
            this.IsCalibrationLoaded = false;
            // Removes both designer-placed controls. The radio group stays detached until
            // LoadCalibration puts it into a row, and only the filled wizard panel is added back.
            this.Controls.Clear();
            wizardPanel1.Dock = DockStyle.Fill;
            this.Controls.Add(wizardPanel1);
        }

        /// <summary>
        /// 
        /// </summary>
        public string WizardName { get { return WIZARD_NAME; } }

        /// <summary>
        /// 
        /// </summary>
        public Control UIControl
        {
            // The control is its own UI, so hosts embed this instance directly.
            get { return this; }
        }

        /// <summary>
        /// 
        /// </summary>
        public IWizardUserControlParent UIParent { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public bool IsCalibrationLoaded { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="extender"></param>
        public void RegisterHelpText(StatusStripHelpLabel extender)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="extender"></param>
        public void UnregisterHelpText(StatusStripHelpLabel extender)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        public void RefreshNonDataBindingUI()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        public void RefreshDatabaseRelatedUI()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        public void LoadCalibration()
        {
            // This guard stops repeated calls from adding a second set of bindings and rows to the
            // same controls.
            if (this.IsCalibrationLoaded)
            {
                return;
            }

            Calibration cal = WizardManager.GetInstance().Calibration;
            string explain = cal.ModelInfo.GetUIExplanation(this.WizardName);

            // Bind Two Step Method
            BindingHelper.Follow(twoStepInputMethodsRadioGroup1.DataBindings.Add(
                "SelectedMethod",
                cal.GetOption("2 Step Input Method"),
                "Value",
                false,
                DataSourceUpdateMode.OnPropertyChanged));

            // The first two captions are fixed texts for the two switch-driven methods; only the
            // third depends on calibration data.
            twoStepInputMethodsRadioGroup1.Radio1Text =
                ValueStringConverters.TwoStepInputMethodsConverter(TwoStepInputMethods.ActiveWhen12V);
            twoStepInputMethodsRadioGroup1.Radio2Text =
                ValueStringConverters.TwoStepInputMethodsConverter(TwoStepInputMethods.DisableWhen12V);
            Binding b = new Binding("Radio3Text", cal.GetOption("2 Step Maximum Vehicle Speed"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            // This runs each time the speed value is pushed to Radio3Text. Instead of the raw
            // value it builds a sentence, and it reads the option again so the text shows the
            // current display value and unit symbol.
            b.Format += (o, e) =>
                {
                    if (e.DesiredType == typeof(string))
                    {
                        ICalibrationOptionBase op = cal.GetOption("2 Step Maximum Vehicle Speed");
                        e.Value = string.Format("Ignore switch input, 2 Step always active below {0} {1}", op.ValueStringInDisplayUnit, op.UnitsSysmbol);
                    }
                };

            twoStepInputMethodsRadioGroup1.DataBindings.Add(BindingHelper.Follow(b));
            // The nested calls run innermost first: a new row list, then the header with wizard
            // name and explanation, the maximum vehicle speed option, a labelled row holding the
            // radio group, and the cut method option, finished with 0.
            var rows =
                UIRowsHelper.FinishAdding(
                    UIRowsHelper.AddOption(
                    UIRowsHelper.Add(
                        UIRowsHelper.AddOption(
                            UIRowsHelper.AddHeader(UIRowsHelper.CreateNew(), this.WizardName, explain, this.Font.FontFamily),
                            "2 Step Maximum Vehicle Speed",
                            this.Font.FontFamily,
                            null,
                            null),
                        UIRowsHelper.CreateLabel("2 Step Input Method", null),
                        twoStepInputMethodsRadioGroup1,
                        null),
                    "2 Step Cut Method",
                    this.Font.FontFamily,
                    null,
                    null), 0);
            // The panel is cleared and prepared before any rows go in, and AddRows is bracketed by
            // BeginAddRow and EndAddRow.
            this.wizardPanel1.Clear();
            this.wizardPanel1.PrepareForLoading();
            this.wizardPanel1.BeginAddRow();
            this.wizardPanel1.AddRows(rows);
            this.wizardPanel1.EndAddRow();

            // This is set only after all bindings and rows are in place, so a failure part way
            // through leaves the control marked as unloaded.
            this.IsCalibrationLoaded = true;
        }

        /// <summary>
        /// 
        /// </summary>
        public void UnloadCalibration()
        {
            if (!this.IsCalibrationLoaded)
            {
                return;
            }

            // Drops the bindings added at load, then detaches the radio group from the row it was
            // placed in, so the next LoadCalibration can bind it and place it again.
            BindingHelper.RemoveDataBindings(twoStepInputMethodsRadioGroup1);
            twoStepInputMethodsRadioGroup1.Parent.Controls.Remove(twoStepInputMethodsRadioGroup1);
            this.wizardPanel1.Clear();
            this.IsCalibrationLoaded = false;
        }

        /// <summary>
        /// 
        /// </summary>
        public void RefreshLiveData()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        public void DoBeforeDisactive()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        public void DoAfterDisactive()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        public void DoBeforeActive()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        public void DoAfterActive()
        {
        }
    }
}
