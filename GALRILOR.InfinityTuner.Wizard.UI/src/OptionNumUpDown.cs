/*
 * Numeric up-down that binds its value, increment and decimal places to a calibration option of
 * type single, int, byte or range, showing one end of a range as chosen by
 * RangeOptionBindingTarget. Once bound, the spin buttons and the plus and minus keys step the
 * option itself by its resolution rather than the control's own value. Keyboard input is filtered
 * in two stages: OnTextBoxKeyDown decides for each key whether it is allowed and stores that in
 * _isValidInput, and OnTextBoxKeyPress, which follows for the same key, swallows the character
 * when it is not allowed.
 */
using GALRILOR.InfinityTuner.Wizard;
using GALRILOR.UI;
using System;
using System.Windows.Forms;
using InputHelper = GALRILOR.UI.InputHelper;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public class OptionNumUpDown : NumericUpDown, IOptionControl
    {
        /// <summary>
        /// Set by OnTextBoxKeyDown for each key and read by the key press that follows it; false
        /// means the typed character is discarded.
        /// </summary>
        bool _isValidInput;

        public OptionNumUpDown()
        {
            // With validation off, moving focus into this box does not trigger validation of the
            // control being left.
            CausesValidation = false;
        }

        public ICalibrationOptionBase Option { get; private set; }

        public void BindToOption(ICalibrationOptionBase option)
        {
            // The one-argument form binds a range option's lower end.
            BindToOption(option, RangeOptionBindingTarget.Lower);
        }

        public void BindToOption(ICalibrationOptionBase option, RangeOptionBindingTarget rangeOptionBindingTarget = RangeOptionBindingTarget.Lower)
        {
            if (option == null) return;

            // Each supported type binds DecimalPlaces and Increment the same way, and only the
            // source of Value differs. Any other data type throws NotImplementedException.
            switch (option.DataType)
            {
                case OptionDataType.Single:
                    {
                        ICalibrationOptionBase<float> optionT = (ICalibrationOptionBase<float>)option;
                        BindingHelper.AddBindingSameDataType(this, "DecimalPlaces", option, "DisplayDecimalPlaces");
                        BindingHelper.AddBindingSingleDecimal(this, "Increment", option, "Resolution");
                        // The bounds are widened before Value is bound because NumericUpDown
                        // rejects values outside Minimum and Maximum. The default span of 0 to 100
                        // could not hold many option values.
                        Maximum = decimal.MaxValue;
                        Minimum = decimal.MinValue;
                        BindingHelper.AddBindingSingleDecimal(this, "Value", optionT, "ValueInDisplayUnit");
                        break;
                    }

                case OptionDataType.Int32:
                    {
                        ICalibrationOptionBase<int> optionT = (ICalibrationOptionBase<int>)option;
                        BindingHelper.AddBindingSameDataType(this, "DecimalPlaces", option, "DisplayDecimalPlaces");
                        BindingHelper.AddBindingSingleDecimal(this, "Increment", option, "Resolution");
                        Maximum = decimal.MaxValue;
                        Minimum = decimal.MinValue;
                        // Int and byte options are read through SingleValueInDisplayUnit rather
                        // than ValueInDisplayUnit.
                        BindingHelper.AddBindingSingleDecimal(this, "Value", optionT, "SingleValueInDisplayUnit");
                        break;
                    }

                case OptionDataType.Byte:
                    {
                        ICalibrationOptionBase<byte> optionT = (ICalibrationOptionBase<byte>)option;
                        BindingHelper.AddBindingSameDataType(this, "DecimalPlaces", option, "DisplayDecimalPlaces");
                        BindingHelper.AddBindingSingleDecimal(this, "Increment", option, "Resolution");
                        Maximum = decimal.MaxValue;
                        Minimum = decimal.MinValue;
                        BindingHelper.AddBindingSingleDecimal(this, "Value", optionT, "SingleValueInDisplayUnit");
                        break;
                    }

                case OptionDataType.Range:
                    {
                        ICalibrationOptionBase<Range> optionT = (ICalibrationOptionBase<Range>)option;
                        BindingHelper.AddBindingSameDataType(this, "DecimalPlaces", option, "DisplayDecimalPlaces");
                        BindingHelper.AddBindingSingleDecimal(this, "Increment", option, "Resolution");
                        Maximum = decimal.MaxValue;
                        Minimum = decimal.MinValue;

                        switch (rangeOptionBindingTarget)
                        {
                            case RangeOptionBindingTarget.Lower:
                                {
                                    // Both range bindings target the whole Range property. The
                                    // Format and Parse handlers convert between that Range and the
                                    // single decimal this control shows.
                                    Binding binding = new Binding("Value", option, "ValueInDisplayUnit", false, DataSourceUpdateMode.OnPropertyChanged);
                                    binding.Format += (o, e) =>
                                    {
                                        if (e.DesiredType == typeof(decimal)) // East(DP) -> View
                                        {
                                            // Example: an option holding (2.5, 8) shows 2.5.
                                            e.Value = Convert.ToDecimal(((Range)e.Value).Lower);
                                        }
                                    };

                                    binding.Parse += (o, e) =>
                                    {
                                        if (e.DesiredType == typeof(Range)) // View -> West(DM) 
                                        {
                                            // Typing 3 into that box writes Range(3, 8), pairing
                                            // the new lower end with the current upper end read
                                            // from the option.
                                            e.Value = new Range(Convert.ToSingle(e.Value), optionT.ValueInDisplayUnit.Upper);
                                        }
                                    };
                                    DataBindings.Add(BindingHelper.Follow(binding));
                                    break;
                                }

                            case RangeOptionBindingTarget.Upper:
                                {
                                    Binding binding = new Binding("Value", option, "ValueInDisplayUnit", false, DataSourceUpdateMode.OnPropertyChanged);
                                    binding.Format += (o, e) =>
                                    {
                                        if (e.DesiredType == typeof(decimal)) // East(DP) -> View
                                        {
                                            // This mirrors the lower case: the box shows the upper
                                            // end, and a typed value replaces only that end.
                                            e.Value = Convert.ToDecimal(((Range)e.Value).Upper);
                                        }
                                    };

                                    binding.Parse += (o, e) =>
                                    {
                                        if (e.DesiredType == typeof(Range)) // View -> West(DM) 
                                        {
                                            e.Value = new Range(optionT.ValueInDisplayUnit.Lower, Convert.ToSingle(e.Value));
                                        }
                                    };
                                    DataBindings.Add(BindingHelper.Follow(binding));
                                    break;
                                }

                            default:
                                // Only Lower and Upper are handled; any other target throws here.
                                throw new NotImplementedException(rangeOptionBindingTarget.ToString());
                        }
                        break;
                    }

                default:
                    throw new NotImplementedException(option.DataType.ToString());
            }

            // Option and the target are stored only after all bindings are in place, so a throw
            // for an unsupported type leaves Option unchanged.
            Option = option;
            RangeOptionBindingTarget = rangeOptionBindingTarget;
        }

        public void Unbind()
        {
            if (Option == null) return;

            Option = null;
            DataBindings.Clear();
        }

        public RangeOptionBindingTarget RangeOptionBindingTarget { get; private set; }

        public override void UpButton()
        {
            // A bound control steps the option itself and then reselects the text. The base step
            // on the control's own Increment is used only when no option is bound.
            if (IncreaseOptionByResolution(1))
            {
                SelectAllText();
            }
            else
            {
                base.UpButton();
            }
        }

        public override void DownButton()
        {
            if (IncreaseOptionByResolution(-1))
            {
                SelectAllText();
            }
            else
            {
                base.DownButton();
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // Selecting everything on focus lets typing replace the whole value. It also lets the
            // plus and minus keys step the value, since both need the full text selected.
            SelectAllText();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // An emptied box gets "?" before the base focus-loss handling runs, so that handling
            // does not work on empty text.
            if (string.IsNullOrEmpty(Text)) Text = "?";
            base.OnLostFocus(e);
        }

        /// <summary>
        /// Mono clears ChangingText only in the TextChanged that the new text raises. Text equal to
        /// the shown text raises none, and the flag left set would keep the next typed key from
        /// counting as a user edit, so leaving the box would not parse it.
        /// </summary>
        protected override void UpdateEditText()
        {
            base.UpdateEditText();
            ChangingText = false;
        }

        void SelectAllText()
        {
            Select(0, Text.Length);
        }

        bool IncreaseOptionByResolution(int factor)
        {
            // This returns false only when no option is bound, which sends the caller to the
            // control's own stepping. Every other path returns true.
            if (Option == null) return false;

            if (Option.DataType == OptionDataType.Range)
            {
                ICalibrationOptionBase<Range> optionT = (ICalibrationOptionBase<Range>)Option;
                // For a range, the stepped value is computed for the whole range, and then only
                // the bound end is taken from it.
                Range diff = optionT.CalcValueIncreasedByResolution(optionT.Value, factor);

                switch (RangeOptionBindingTarget)
                {
                    case RangeOptionBindingTarget.Lower:
                        // Example: if the value (2, 8) steps to (2.5, 8.5) on the lower target,
                        // the result is (2.5, 8), and the upper end stays as it was.
                        optionT.Value = new Range(diff.Lower, optionT.Value.Upper);
                        break;

                    case RangeOptionBindingTarget.Upper:
                        optionT.Value = new Range(optionT.Value.Lower, diff.Upper);
                        break;

                    default:
                        throw new NotImplementedException();
                }
            }
            else
            {
                // Other types step through the option's own IncreaseByResolution.
                Option.IncreaseByResolution(factor);
            }

            return true;
        }

        protected override void OnTextBoxKeyDown(object source, KeyEventArgs e)
        {
            // Keys that do not come from a TextBox go straight to the base handling and leave
            // _isValidInput unchanged.
            TextBox textBox = source as TextBox;
            if (textBox == null)
            {
                base.OnTextBoxKeyDown(source, e);
                return;
            }

            // Every key starts as rejected. Only the branches below that set the flag let its
            // character through, so Shift or Alt combinations are always swallowed.
            _isValidInput = false;

            if (InputHelper.IsPlusKey(e.KeyCode))
            {
                // Plus steps the option only when the whole text is selected; otherwise its
                // character is swallowed. Ctrl multiplies the step by 10.
                if (textBox.SelectionLength == Text.Length)
                {
                    int factor = e.Control ? 10 : 1;
                    if (IncreaseOptionByResolution(factor))
                    {
                        SelectAllText();
                    }
                }
            }
            else if (InputHelper.IsNegativeKey(e.KeyCode))
            {
                // A minus at the start with nothing selected is typed as a sign. With the whole
                // text selected it steps down instead, by 10 with Ctrl.
                if (textBox.SelectionStart == 0 && textBox.SelectionLength == 0)
                {
                    _isValidInput = true;
                }
                else if (textBox.SelectionLength == Text.Length)
                {
                    int factor = e.Control ? -10 : -1;
                    if (IncreaseOptionByResolution(factor))
                    {
                        SelectAllText();
                    }
                }
            }
            else if (e.Modifiers == 0)
            {
                if (InputHelper.IsValidNumber(e.KeyCode))
                {
                    _isValidInput = true;
                }
                else if (InputHelper.IsDecimalKey(e.KeyCode))
                {
                    // A decimal point is allowed only if the text has none yet, or if every
                    // character is selected and about to be replaced. For example, "1.5" with the
                    // caret at its end rejects a second point.
                    if (Text.IndexOf(".") < 0 || textBox.SelectionLength == Text.Length)
                    {
                        _isValidInput = true;
                    }
                }
                else if ((e.KeyCode == Keys.Back) || (e.KeyCode == Keys.Delete))
                {
                    _isValidInput = true;
                }
                else if (e.KeyCode == Keys.Return)
                {
                    _isValidInput = true;
                }
            }
            else if (e.Modifiers == Keys.Control)
            {
                if (InputHelper.IsCtrlCombinedKey(e.KeyCode))
                {
                    if (e.KeyCode == Keys.V)
                    {
                        // Paste is allowed only when the clipboard holds a number.
                        _isValidInput = InputHelper.IsClipboardContainsNumber();
                    }
                    else
                    {
                        _isValidInput = true;
                    }
                }
                else if (e.KeyCode == Keys.A)
                {
                    // Ctrl+A selects everything but leaves the flag false, so the matching key
                    // press is swallowed.
                    SelectAllText();
                }
            }

            // Base handling runs for every key, allowed or not. The filtering happens through the
            // flag in the key press that follows.
            base.OnTextBoxKeyDown(source, e);
        }

        protected override void OnTextBoxKeyPress(object source, KeyPressEventArgs e)
        {
            // Setting Handled to true drops the character, so anything OnTextBoxKeyDown did not
            // mark as valid is not added to the text.
            e.Handled = !_isValidInput;
            base.OnTextBoxKeyPress(source, e);
        }
    }
}
