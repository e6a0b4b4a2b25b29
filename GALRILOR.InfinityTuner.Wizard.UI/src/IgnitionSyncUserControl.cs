/*
 * A wizard page for ignition timing that binds its controls to options of the calibration held by
 * WizardManager. The constructor builds the designer layout, then keeps only wizardPanel1, filling
 * the control. LoadCalibration binds the timing lock, the trigger offset step buttons, the pickup
 * sensor delay slider and box, and the cam sync adjustment, and then passes panel2 to the wizard
 * panel as rows. UnloadCalibration undoes the bindings and the event subscription and detaches
 * panel2. IsCalibrationLoaded makes repeated load or unload calls do nothing. A change to the cam
 * sync adjustment flags a pending restart and shows a notice, which RefreshLiveData hides once
 * that flag is clear.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public partial class IgnitionSyncUserControl : UserControl, IWizardUserControl
    {
        public const string WIZARD_NAME = "Ignition Sync";

        public IgnitionSyncUserControl()
        {
            InitializeComponent();

            // Starts unloaded so that the first LoadCalibration call does its binding work.
            IsCalibrationLoaded = false;

            Extensions.SetupToUsePlusMinusKey(trackBar_DelayLevel);

            // Bind ExpanderLabel and the appropriate panel
            panel_Advanced.DataBindings.Add("Visible", expanderLabel1, "Expanded");

            // The designer added panel2 and wizardPanel1 directly; after this only wizardPanel1 is
            // a child, and panel2 stays detached until LoadCalibration passes it to
            // UIRowsHelper.Add.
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

        public IWizardUserControlParent UIParent
        {
            get;
            set;
        }

        public bool IsCalibrationLoaded
        {
            get;
            private set;
        }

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
            // Returning early keeps bindings and the PropertyChanged handler from being added a
            // second time.
            if (IsCalibrationLoaded) return;

            var cal = WizardManager.GetInstance().Calibration;
            var uiExpl = cal.ModelInfo.GetUIExplanation(WizardName);

            BindingHelper.AddBindingBoolean(checkBox_SparkSyncEnabled,
                cal.GetOption("Lock Ignition Timing"));

            numericUpDown_SparkSyncTarget.BindToOption(cal.GetOption("Ignition Timing [degBTDC]"));

            // Each step button's Enabled follows a CanIncrease or CanDecrease property of the
            // trigger offset option, so a step the option refuses cannot be clicked.
            BindingHelper.Follow(button_AdvTimingLarge.DataBindings.Add("Enabled", cal.GetOptionAs<TrigOffset>("Trig Offset [degBTDC]"),
              "CanIncreaseLarge", false, DataSourceUpdateMode.OnPropertyChanged));

            BindingHelper.Follow(button_AdvTimingSmall.DataBindings.Add("Enabled", cal.GetOptionAs<TrigOffset>("Trig Offset [degBTDC]"),
              "CanIncreaseSmall", false, DataSourceUpdateMode.OnPropertyChanged));

            BindingHelper.Follow(button_RetTimingLarge.DataBindings.Add("Enabled", cal.GetOptionAs<TrigOffset>("Trig Offset [degBTDC]"),
              "CanDecreaseLarge", false, DataSourceUpdateMode.OnPropertyChanged));

            BindingHelper.Follow(button_RetTimingSmall.DataBindings.Add("Enabled", cal.GetOptionAs<TrigOffset>("Trig Offset [degBTDC]"),
              "CanDecreaseSmall", false, DataSourceUpdateMode.OnPropertyChanged));

            // Pickup Filter Delay
            // The track bar range comes from the option's limits, replacing the designer's 0 to
            // 5000, before the binding pushes the option's value into it. The slider stays in raw
            // us/10 units.
            trackBar_DelayLevel.Minimum =
              cal.GetOptionAs<ICalibrationOptionBase<int>>("Pickup Sensor Delay [us/10]").MinValue;
            trackBar_DelayLevel.Maximum =
              cal.GetOptionAs<ICalibrationOptionBase<int>>("Pickup Sensor Delay [us/10]").MaxValue;
            trackBar_DelayLevel.DataBindings.Add("Value", cal.GetOption("Pickup Sensor Delay [us/10]"),
              "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            // Applied after the range and binding are set: every tick, arrow step and page step is
            // 500 raw units, which the box below shows as 50.
            trackBar_DelayLevel.TickFrequency = 500;
            trackBar_DelayLevel.SmallChange = 500;
            trackBar_DelayLevel.LargeChange = 500;

            // A second binding to the same option feeds the numeric box in displayed units: Format
            // divides by 10 on the way in, and Parse multiplies by 10 on the way back, so a raw
            // 1230 shows as 123 and typing 45 stores 450.
            var b = new Binding("Value", cal.GetOption("Pickup Sensor Delay [us/10]"),
                "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            b.Format += delegate(object o, ConvertEventArgs e)
            {
                if (e.DesiredType == typeof(decimal))
                {
                    e.Value = Convert.ToDecimal(e.Value) / 10;
                }
            };
            b.Parse += delegate(object o, ConvertEventArgs e)
            {
                if (e.DesiredType == typeof(int))
                {
                    e.Value = Convert.ToInt32(e.Value) * 10;
                }
            };
            // The box's range is the option's too, in displayed units, set before the binding
            // pushes a value into it.
            numericUpDown_DelayLevel.Minimum = Convert.ToDecimal(cal.GetOptionAs<ICalibrationOptionBase<int>>("Pickup Sensor Delay [us/10]").MinValue) / 10;
            numericUpDown_DelayLevel.Maximum = Convert.ToDecimal(cal.GetOptionAs<ICalibrationOptionBase<int>>("Pickup Sensor Delay [us/10]").MaxValue) / 10;
            numericUpDown_DelayLevel.DataBindings.Add(b);

            // One box step equals one option resolution step, so a resolution of 50 raw gives an
            // increment of 5.
            numericUpDown_DelayLevel.Increment = (Convert.ToDecimal(cal.GetOptionAs<ICalibrationOptionBase<int>>("Pickup Sensor Delay [us/10]").Resolution) / 10);

            numericUpDown_TrigOffset.BindToOption(cal.GetOption("Trig Offset [degBTDC]"));
            numericUpDown_CamAdj.BindToOption(cal.GetOption("Cam Sync Adjustment"));

            // The matching unsubscribe is in UnloadCalibration and runs only while a calibration
            // still exists.
            var csa = cal.GetOption("Cam Sync Adjustment");
            csa.PropertyChanged += this.HandleCSAProperyChanged;

            // Builds a header row from the wizard name and the model's UI explanation, then adds
            // panel2 as the page body.
            var rows =
                UIRowsHelper.Add(
                UIRowsHelper.AddHeader(
                UIRowsHelper.CreateNew(), WIZARD_NAME, uiExpl, this.Font.FontFamily), panel2, null, null);

            // The panel is cleared and prepared before rows are added between BeginAddRow and
            // EndAddRow, so reloading does not stack old rows.
            wizardPanel1.Clear();
            wizardPanel1.PrepareForLoading();
            wizardPanel1.BeginAddRow();

            wizardPanel1.AddRows(UIRowsHelper.FinishAdding(rows, 0));
            wizardPanel1.EndAddRow();

            IsCalibrationLoaded = true;
        }

        public void UnloadCalibration()
        {
            if (!IsCalibrationLoaded) return;

            // Remove bindings
            numericUpDown_TrigOffset.Unbind();
            // Unbind detaches the option bindings set by BindToOption; RemoveDataBindings then
            // clears the remaining DataBindings, including the button Enabled bindings and the
            // track bar.
            numericUpDown_SparkSyncTarget.Unbind();
            numericUpDown_DelayLevel.Unbind();
            numericUpDown_CamAdj.Unbind();

            BindingHelper.RemoveDataBindings(checkBox_SparkSyncEnabled,
                button_AdvTimingLarge,
                button_AdvTimingSmall,
                button_RetTimingLarge,
                button_RetTimingSmall,
                trackBar_DelayLevel,
                numericUpDown_TrigOffset,
                numericUpDown_SparkSyncTarget,
                numericUpDown_DelayLevel,
                numericUpDown_CamAdj
                );

            // The calibration is gone when the wizard is closed off line.
            if (WizardManager.GetInstance().Calibration != null)
            {
                var csa = WizardManager.GetInstance().Calibration.GetOption("Cam Sync Adjustment");
                csa.PropertyChanged -= this.HandleCSAProperyChanged;
            }

            // Leaves panel2 without a parent, so the next LoadCalibration can hand it to
            // UIRowsHelper again.
            panel2.Parent.Controls.Remove(panel2);
            wizardPanel1.Clear();

            this.IsCalibrationLoaded = false;
        }

        /// <summary>
        /// Any property change on the cam sync option, not only its value, marks the calibration as
        /// needing a restart and shows the notice.
        /// </summary>
        void HandleCSAProperyChanged(object o, PropertyChangedEventArgs e)
        {
            var cal = WizardManager.GetInstance().Calibration;
            cal.SaveToModelWithRestartPending = true;
            label15.Visible = true;
        }

        public void RefreshLiveData()
        {
            var cal = WizardManager.GetInstance().Calibration;
            // The notice stays visible while the restart flag is set and hides once something else
            // clears it.
            if (!cal.SaveToModelWithRestartPending)
            {
                label15.Visible = false;
            }
        }

        public void DoBeforeDisactive()
        {
        }

        public void DoAfterDisactive()
        {
        }

        public void DoBeforeActive()
        {
            // Runs on each activation, so the hint follows the current crank tooth count: 360
            // divided by the count with integer division, e.g. 36 teeth gives 10 and 7 teeth gives
            // 51. A count of zero throws DivideByZeroException.
            var cal = WizardManager.GetInstance().Calibration;
            var numTeeth = cal.GetOption("Crank Teeth Count");
            int maxoffset = 360 / Convert.ToInt32(numTeeth.ValueString);
            label13.Text = "Based on the Cam/Crank trigger pattern that is currently selected, " +
                           "the value for Trigger Offset must be less than " + maxoffset + ".";
        }

        public void DoAfterActive()
        {
        }

        private void button_AdvTimingLarge_Click(object sender, EventArgs e)
        {
            // Each click looks the option up again and asks it to step; the Enabled bindings from
            // LoadCalibration keep the button disabled when the option reports that the step is
            // not possible.
            var optto = WizardManager.GetInstance().Calibration.GetOptionAs<TrigOffset>("Trig Offset [degBTDC]");
            optto.IncreaseLarge();
        }

        private void button_AdvTimingSmall_Click(object sender, EventArgs e)
        {
            var optto = WizardManager.GetInstance().Calibration.GetOptionAs<TrigOffset>("Trig Offset [degBTDC]"); ;
            optto.IncreaseSmall();
        }

        private void button_RetTimingSmall_Click(object sender, EventArgs e)
        {
            var optto = WizardManager.GetInstance().Calibration.GetOptionAs<TrigOffset>("Trig Offset [degBTDC]");
            optto.DecreaseSmall();
        }

        private void button_RetTimingLarge_Click(object sender, EventArgs e)
        {
            var optto = WizardManager.GetInstance().Calibration.GetOptionAs<TrigOffset>("Trig Offset [degBTDC]");
            optto.DecreaseLarge();
        }
    }
}
