/*
 * Wizard page that connects shift-cut calibration options to its editors. LoadCalibration looks up
 * each option by name in the calibration held by the WizardManager singleton. When an option
 * exists, it copies the option's limits onto the matching control, adds a two-way binding that
 * writes back on every property change, and shows the control; when it is missing, it hides the
 * editor but leaves its labels in place. The two voltage boxes share one Range-valued option, and
 * each box edits one end of it. UnloadCalibration removes the bindings from the same eight
 * controls; it must run before LoadCalibration is called again, because WinForms rejects a second
 * binding on a property that is already bound.
 */
using GALRILOR.InfinityTuner.Wizard;
using System;
using System.Windows.Forms;
using GALRILOR.UI;

namespace GALRILOR.InfinityTuner.Wizard.UI.Deprecated
{
    public partial class ShiftCutUserControl : UserControl, IWizardUserControl
    {
        /// <summary>
        /// Returned by WizardName as this page's display name.
        /// </summary>
        public const String WIZARD_NAME = "Shift Cut";

        public ShiftCutUserControl()
        {
            this.InitializeComponent();
        }

        #region IWizardControl<...> Members

        public String WizardName
        {
            get { return WIZARD_NAME; }
        }

        public Control UIControl
        {
            get { return this; }
        }

        /// <summary>
        /// Set by the hosting wizard; nothing in this class reads it.
        /// </summary>
        public IWizardUserControlParent UIParent { get; set; }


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
            // The option name joins two labels with " | " because a single option stores both
            // voltage bounds as one Range.
            if (WizardManager.GetInstance().Calibration.ContainsOption("Shift Input Active Below Volts | Shift Input Active Above Volts"))
            {
                ICalibrationOptionBase calOption = WizardManager.GetInstance().Calibration.GetOption("Shift Input Active Below Volts | Shift Input Active Above Volts");
                ICalibrationOptionBase<Range> range = (ICalibrationOptionBase<Range>)calOption;
                // Both boxes get the same limits: the upper end of MaxValue and the lower end of
                // MinValue.
                this.numericUpDown_ActiveBelow.Maximum = Convert.ToDecimal(range.MaxValue.Upper);
                this.numericUpDown_ActiveBelow.Minimum = Convert.ToDecimal(range.MinValue.Lower);

                this.numericUpDown_ActiveAbove.Maximum = Convert.ToDecimal(range.MaxValue.Upper);
                this.numericUpDown_ActiveAbove.Minimum = Convert.ToDecimal(range.MinValue.Lower);

                //numericUpDown_ActiveAbove
                Binding bind;

                bind = new Binding("Value", calOption, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
                // Format shows only the Upper end of the stored Range in the Above box.
                bind.Format += delegate(object o, ConvertEventArgs e)
                {
                    if (e.DesiredType == typeof(decimal))
                    {
                        e.Value = Convert.ToDecimal(((Range)e.Value).Upper);
                    }
                };
                // Parse rebuilds the whole Range, because the option stores both ends together.
                // For example, with Below at 1.5, setting Above to 3.2 writes Range(1.5f, 3.2f).
                bind.Parse += delegate(object o, ConvertEventArgs e)
                {
                    if (e.DesiredType == typeof(Range))
                    {
                        e.Value = new Range(Convert.ToSingle(this.numericUpDown_ActiveBelow.Value), Convert.ToSingle(e.Value));
                    }
                };
                this.numericUpDown_ActiveAbove.DataBindings.Add(bind);

                //numericUpDown_ActiveBelow
                bind = new Binding("Value", calOption, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
                // Format shows only the Lower end of the same Range in the Below box.
                bind.Format += delegate(object o, ConvertEventArgs e)
                {
                    if (e.DesiredType == typeof(decimal))
                    {
                        e.Value = Convert.ToDecimal(((Range)e.Value).Lower);
                    }
                };
                bind.Parse += delegate(object o, ConvertEventArgs e)
                {
                    if (e.DesiredType == typeof(Range))
                    {
                        // This mirrors the Above parser. The new lower value is paired with the
                        // Above box's current value, so editing one end keeps the other end
                        // unchanged.
                        e.Value = new Range(Convert.ToSingle(e.Value), Convert.ToSingle(this.numericUpDown_ActiveAbove.Value));
                    }
                };
                this.numericUpDown_ActiveBelow.DataBindings.Add(bind);
                this.numericUpDown_ActiveBelow.Visible = true;
                this.numericUpDown_ActiveAbove.Visible = true;
            }
            else
            {
                // Only the editors are hidden; the "Active Above/Below" labels and the "V" unit
                // labels stay visible.
                this.numericUpDown_ActiveAbove.Visible = false;
                this.numericUpDown_ActiveBelow.Visible = false;
            }

            if (WizardManager.GetInstance().Calibration.ContainsOption("Shift Input Invert"))
            {
                ICalibrationOptionBase calOption = WizardManager.GetInstance().Calibration.GetOption("Shift Input Invert");
                // Ties the checkbox state to the boolean option through the shared helper.
                BindingHelper.AddBindingBoolean(this.checkBox_Invert, calOption);
                this.checkBox_Invert.Visible = true;
            }
            else
            {
                this.checkBox_Invert.Visible = false;
            }

            if (WizardManager.GetInstance().Calibration.ContainsOption("Shift Cut Minimum RPM"))
            {
                ICalibrationOptionBase calOption = WizardManager.GetInstance().Calibration.GetOption("Shift Cut Minimum RPM");
                // Limits and binding are applied only to Int32 options. Any other data type still
                // shows the box, but it is unbound and keeps its designer range of 1500–20000.
                if (calOption.DataType == OptionDataType.Int32)
                {
                    ICalibrationOptionBase<Int32> range = (ICalibrationOptionBase<Int32>)calOption;
                    this.numericUpDown_MinRPM.Maximum = Convert.ToDecimal(range.MaxValue);
                    this.numericUpDown_MinRPM.Minimum = Convert.ToDecimal(range.MinValue);

                    // Forces whole-number steps so the decimal control matches the integer option.
                    numericUpDown_MinRPM.Increment = 1;
                    BindingHelper.AddBindingInt32Decimal(this.numericUpDown_MinRPM, calOption);
                }
                this.numericUpDown_MinRPM.Visible = true;
            }
            else
            {
                this.numericUpDown_MinRPM.Visible = false;
            }

            if (WizardManager.GetInstance().Calibration.ContainsOption("Shift Cut Re-Arm Delay Time [ms]"))
            {
                ICalibrationOptionBase calOption = WizardManager.GetInstance().Calibration.GetOption("Shift Cut Re-Arm Delay Time [ms]");
                // Same Int32 rule as above; without it the box stays unbound with its designer
                // range of 600–2000 ms.
                if (calOption.DataType == OptionDataType.Int32)
                {
                    ICalibrationOptionBase<Int32> range = (ICalibrationOptionBase<Int32>)calOption;
                    this.numericUpDown_DelayTime.Maximum = Convert.ToDecimal(range.MaxValue);
                    this.numericUpDown_DelayTime.Minimum = Convert.ToDecimal(range.MinValue);

                    numericUpDown_DelayTime.Increment = 1;
                    BindingHelper.AddBindingInt32Decimal(this.numericUpDown_DelayTime, calOption);
                }
                this.numericUpDown_DelayTime.Visible = true;
            }
            else
            {
                this.numericUpDown_DelayTime.Visible = false;
            }

            // Fills the combo with every ShiftCutMethods value, displayed through the converter.
            // This runs first so the list already holds the values that the SelectedValue binding
            // below selects from.
            GALRILOR.UI.ExtensionMethods.SetupDataSource<ShiftCutMethods>(this.comboBox_Method, EnumHelper.GetEnumArray<ShiftCutMethods>(), ValueStringConverters.ShiftCutMethodsConverter);

            // Unlike the other editors, this binding has no ContainsOption check; it is added
            // whatever the calibration contains.
            this.comboBox_Method.DataBindings.Add("SelectedValue",
              WizardManager.GetInstance().Calibration.GetOption("Shift Cut Method"), "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            if (WizardManager.GetInstance().Calibration.ContainsOption("Ign Retard Amount [degrees]"))
            {
                ICalibrationOptionBase calOption = WizardManager.GetInstance().Calibration.GetOption("Ign Retard Amount [degrees]");
                // Non-Int32 options leave this box unbound, with its designer range of 0–30
                // degrees.
                if (calOption.DataType == OptionDataType.Int32)
                {
                    ICalibrationOptionBase<Int32> range = (ICalibrationOptionBase<Int32>)calOption;
                    this.numericUpDown_RetardAmount.Maximum = Convert.ToDecimal(range.MaxValue);
                    this.numericUpDown_RetardAmount.Minimum = Convert.ToDecimal(range.MinValue);

                    numericUpDown_RetardAmount.Increment = 1;
                    BindingHelper.AddBindingInt32Decimal(this.numericUpDown_RetardAmount, calOption);
                }
                this.numericUpDown_RetardAmount.Visible = true;
            }
            else
            {
                this.numericUpDown_RetardAmount.Visible = false;
            }

            if (WizardManager.GetInstance().Calibration.ContainsOption("Ign Retard Ramp-Out Time [ms]"))
            {
                ICalibrationOptionBase calOption = WizardManager.GetInstance().Calibration.GetOption("Ign Retard Ramp-Out Time [ms]");
                // Non-Int32 options leave this box unbound, with its designer range of 10–500 ms.
                if (calOption.DataType == OptionDataType.Int32)
                {
                    ICalibrationOptionBase<Int32> range = (ICalibrationOptionBase<Int32>)calOption;
                    this.numericUpDown_RetardTime.Maximum = Convert.ToDecimal(range.MaxValue);
                    this.numericUpDown_RetardTime.Minimum = Convert.ToDecimal(range.MinValue);

                    numericUpDown_RetardTime.Increment = 1;
                    BindingHelper.AddBindingInt32Decimal(this.numericUpDown_RetardTime, calOption);
                }
                this.numericUpDown_RetardTime.Visible = true;
            }
            else
            {
                this.numericUpDown_RetardTime.Visible = false;
            }
        }

        public void UnloadCalibration()
        {
            // Clears bindings on every control that LoadCalibration may have bound, including the
            // combo, so the page can later be loaded against another calibration.
            BindingHelper.RemoveDataBindings(new Control[]{numericUpDown_ActiveAbove, 
			numericUpDown_ActiveBelow, 
			checkBox_Invert, 
			numericUpDown_MinRPM, 
			numericUpDown_DelayTime, 
			comboBox_Method,
			numericUpDown_RetardAmount,
			numericUpDown_RetardTime});
        }

        /// <summary>
        /// This page shows no live data; the refresh and activation hooks below are intentionally
        /// empty.
        /// </summary>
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

        #endregion
    }
}
