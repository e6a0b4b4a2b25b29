/*
 * A numeric text box that filters keystrokes, steps its value through a query event, and commits
 * or reverts when editing ends. NumberEditor_KeyDown decides for each keystroke whether its
 * character is allowed and stores that in _isValidInput; NumberEditor_KeyPress, which follows for
 * the same key, cancels the character when it is not. Plus or minus with the whole text selected
 * raises QueryValue with a QueryValueEventArgs, and handlers supply the new value. Losing focus or
 * pressing Enter calls CommitValueIfPossible, which raises ValueComitted for valid, uncanceled
 * text and otherwise restores the stored default.
 */
using System.Windows.Forms;

namespace GALRILOR.UI
{    
    /// <summary>
    /// Carries the current value and a step count (±1, or ±10 with Ctrl) to QueryValue handlers,
    /// which write back Result, DecimalPlaces and Canceled.
    /// </summary>
    public class QueryValueEventArgs : System.EventArgs
    {
        private double _curValue;
        private int _rawSteps;

        public double Result;
        public int DecimalPlaces;
        public bool Canceled;

        public QueryValueEventArgs(double curValue, int rawSteps)
        {
            _curValue = curValue;
            _rawSteps = rawSteps;
            // With these defaults, a handler that sets nothing leaves Result at the current value,
            // so the text is rewritten with that value at 2 decimal places.
            this.Result = this.CurValue;
            this.Canceled = false;
            this.DecimalPlaces = 2;
        }

        public double CurValue
        {
            get { return _curValue; }
        }

        public int RawSteps
        {
            get { return _rawSteps; }
        }

    }

    public class NumberEditor : TextBox,IValueEditor
    {
        private bool _canceled;
        private bool _reqiureEnterToCommit;
        private double _defaultValue;
        private int _decimalPlaces;
        /// <summary>
        /// Written by the KeyDown handler and read by the KeyPress handler for the same keystroke.
        /// </summary>
        private bool _isValidInput;
        private ValueMode _valueFormatMode;

        public NumberEditor() : this(false, ValueMode.Normal) { }


        public NumberEditor(bool requireEnterToCommit) : this(requireEnterToCommit,ValueMode.Normal) { }

        public NumberEditor(bool requireEnterToCommit, ValueMode valueMode)
        {
            // Canceled starts true; it only matters when Enter is required, because the getter
            // reports false otherwise.
            this.Canceled = true;
            this.ReqiureEnterToCommit = requireEnterToCommit;
            _defaultValue = 0;
            _decimalPlaces = 0;
            _isValidInput = false;
            _valueFormatMode = valueMode;

            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NumberEditor_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumberEditor_KeyPress);

        }

        public bool ReqiureEnterToCommit
        {
            get
            {
                return _reqiureEnterToCommit;
            }
            set
            {
                _reqiureEnterToCommit = value;
            }
        }

        public bool Canceled
        {
            get
            {
                // Without the Enter requirement this reads false, so losing focus commits valid
                // text; with it, the stored flag decides.
                if (!ReqiureEnterToCommit) return false; else return _canceled;
            }
            set
            {
                _canceled = value;
            }
        }

        public ValueMode ValueFormatMode
        {
            get
            {
                return _valueFormatMode;
            }

            set
            {
                // Changing the mode resets the default to 0 with 0 decimals and rewrites the text,
                // so any earlier default is lost.
                if (_valueFormatMode != value)
                {
                    _valueFormatMode = value;
                    SetDefaultValue(0,0);
                }

            }
        }

        public bool IsValidValue
        {
            get
            {
                return Utility.IsValidNumberString(Text, ValueFormatMode);
            }
        }

        public double Value
        {
            get
            {
                // Text is parsed under the current mode, with _defaultValue passed along to the
                // parser.
                return Utility.GetNumberFromNumberString(Text, ValueFormatMode, _defaultValue);
            }
        }

        public void SetDefaultValue(double value, int decimalPlaces)
        {
            SetDefaultValue(Keys.None, value, decimalPlaces);
        }

        /// <summary>
        /// Stores what the editor reverts to and starts an edit. If the key that began editing is a
        /// digit for this mode, the text becomes that digit with the caret after it, so the key is
        /// not lost; a decimal key in Normal mode starts the text as "."; otherwise the formatted
        /// default is shown fully selected, so typing replaces it.
        /// </summary>
        public void SetDefaultValue(Keys userTypedKey, double value, int decimalPlaces)
        {
            _defaultValue = value;
            _decimalPlaces = decimalPlaces;

            if(InputHelper.IsValidNumber(userTypedKey, ValueFormatMode))
            {
                Text = InputHelper.KeyToNumber(userTypedKey).ToString();
                SelectionStart = Text.Length;
            }
            else if(InputHelper.IsDecimalKey(userTypedKey) && ValueFormatMode == ValueMode.Normal)
            {
                Text = ".";
                SelectionStart = Text.Length;
            }
            else
            {
                Text = Utility.CreateNumberString(_defaultValue, ValueFormatMode, _decimalPlaces);
                SelectAll();
                
            }


        }


        // Event
        public event System.EventHandler ValueComitted;




        public event QueryValueEventHandler QueryValue;

        #region Private Methods
        /// <summary>
        /// Raises ValueComitted only for text that is valid and not canceled; anything else is
        /// replaced by the stored default, so an invalid entry never survives a commit attempt.
        /// </summary>
        private void CommitValueIfPossible()
        {
            if (!(Canceled) && IsValidValue)
            {
                if (ValueComitted != null)
                    ValueComitted(this, System.EventArgs.Empty);
            }
            else
                SetDefaultValue(_defaultValue, _decimalPlaces);
        }
        #endregion

        #region Overriden Methods
        /// <summary>
        /// Leaving the control is a commit attempt; with Enter required, Canceled is true here and
        /// the text reverts to the default.
        /// </summary>
        protected override void OnLostFocus(System.EventArgs e)
        {
            base.OnLostFocus(e);
            CommitValueIfPossible();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Tab counts as an input key, so it reaches the key events instead of being taken by
            // dialog-key processing.
            if (keyData == Keys.Tab) return true;

            return base.IsInputKey(keyData);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Canceled is cleared for this commit only and set again after it, so a later edit
            // also needs Enter; the key still goes to base processing afterwards.
            if (keyData == Keys.Return || (keyData == Keys.Return))
            {
                this.Canceled = false;
                CommitValueIfPossible();
                this.Canceled = true;
            }


            return base.ProcessDialogKey(keyData);
        }
        #endregion

        private void NumberEditor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Cleared first, so any key not accepted below has its character cancelled in
            // NumberEditor_KeyPress.
            _isValidInput = false;

            if (InputHelper.IsPlusKey(e.KeyCode))
            {
                // Stepping needs the whole text selected; the plus character itself is never
                // typed, since _isValidInput stays false.
                if (SelectionLength == Text.Length)
                {          
                    int rawSteps = (e.Control) ? 10 : 1;                                       
                    BeginQueryValue(rawSteps);
                }
            }
            else if(InputHelper.IsNegativeKey(e.KeyCode))
            {
                // A minus sign is typed only at the very start with nothing selected, in Normal
                // mode; with the whole text selected, minus steps down instead (-1, or -10 with
                // Ctrl).
                if (SelectionStart == 0 && SelectionLength == 0 && ValueFormatMode == ValueMode.Normal)  
                    _isValidInput = true;

                else if (SelectionLength == Text.Length)
                {
                    int rawSteps = (e.Control) ? -10 : -1;
                    BeginQueryValue(rawSteps);
                }
            }
            else if(InputHelper.IsHexNumberOnlyKey(e.KeyCode) && (e.Modifiers == Keys.None || e.Modifiers == Keys.Shift))
            {
                // Hex-only keys are accepted with no modifier or with Shift, and only in hex
                // modes, after an existing "0x", with the caret past it.
                if ((ValueFormatMode == ValueMode.Hex || ValueFormatMode == ValueMode.HexCustom) && Text.StartsWith("0x") && SelectionStart >= 2)
                    _isValidInput = true;
            }

            else if (e.Modifiers == Keys.None)
            {
                       
                if(InputHelper.IsValidNumber(e.KeyCode, ValueFormatMode) )
                {
                    if (ValueFormatMode == ValueMode.Boolean)
                    {
                        // Boolean mode allows one character: empty text, or a single selected
                        // character that will be replaced.
                        if ( Text.Length == 0 || (Text.Length == 1 && (SelectionLength == 1)) ) _isValidInput = true;

                    }
                    else if (ValueFormatMode == ValueMode.Hex || ValueFormatMode == ValueMode.HexCustom)
                    {
                        // A digit in hex text that starts with "0x" must go past the prefix,
                        // unless the whole text is selected and replaced; hex text without the
                        // prefix takes digits anywhere.
                        if (Text.StartsWith("0x"))
                        {
                            if (SelectionLength == Text.Length) // first character, replace
                                _isValidInput = true;
                            else
                            if (SelectionStart >= 2)
                                _isValidInput = true;
                        } 
                        else
                            _isValidInput = true;

                    }
                    else
                        _isValidInput = true;
                }
                else if (InputHelper.IsDecimalKey(e.KeyCode) && ValueFormatMode == ValueMode.Normal)
                {
                    // One decimal point only: "3.5" with the caret at the end rejects '.', but
                    // with all of "3.5" selected the key is accepted as a replacement.
                    if ( Text.IndexOf(".") < 0 || SelectionLength == Text.Length )
                        _isValidInput = true;
                }
                else if(e.KeyCode == Keys.X && (ValueFormatMode == ValueMode.Hex || ValueFormatMode == ValueMode.HexCustom))
                {
                    // Turns a leading "0" into "0x", only with the caret right after that 0 and no
                    // 'x' present yet.
                    if(Text.IndexOf('x') < 0 && Text.StartsWith("0") && SelectionStart == 1)
                        _isValidInput = true;

                }
                else if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete )
                {
                    _isValidInput = true;
                }

            }
            else if (e.Modifiers == Keys.Control)
            {
                // Ctrl+V is accepted only when the clipboard holds a number, other Ctrl keys that
                // the helper accepts pass through, and Ctrl+A outside that set selects all.
                if (InputHelper.IsCtrlCombinedKey(e.KeyCode))
                {
                    if (e.KeyCode == Keys.V)
                    {
                        _isValidInput = InputHelper.IsClipboardContainsNumber(); // clipboard string must be valid 
                    }
                    else
                    {
                        _isValidInput = true;

                    }
                }
                else
                    if (e.KeyCode == Keys.A)
                        SelectAll();               
            }

        }

        private void NumberEditor_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Suppressing the character here is what enforces the KeyDown decision, since KeyDown
            // only sets the flag.
            e.Handled = !(_isValidInput);
        }

        private void BeginQueryValue(int rawSteps)
        {
            // Without a handler, plus and minus do nothing to the text.
            if (QueryValue != null)
            {
                double curValue = Value;
                QueryValueEventArgs qe = new QueryValueEventArgs(curValue, rawSteps);
                QueryValue(this, qe);
                if (!qe.Canceled)
                {
                    Text = Utility.CreateNumberString(qe.Result, ValueFormatMode, qe.DecimalPlaces);
                    // Selecting all after the update keeps the whole-text condition true, so
                    // repeated plus or minus keys keep stepping.
                    this.SelectAll();
                }

            }
        }
    }
}
