/*
 * Drop-down editors built on AutoCompleteComboBox in DropDownList style. A shared base holds the
 * Enter-to-commit state, a two-choice box maps 0 and nonzero values to two texts, and a third box
 * works over a caller-supplied list of strings. The base opens its list on focus, so keyboard
 * selection goes through the parent's typed search and navigation handling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GALRILOR.UI
{
    public class ComboEditorBase : AutoCompleteComboBox, IValueEditor
    {
        protected bool _canceled;
        protected bool _reqiureEnterToCommit;

        public ComboEditorBase()
            : this(false)
        {
        }

        public ComboEditorBase(bool requireEnterToCommit)
        {
            // Canceled starts true; Enter clears it in IsInputKey.
            this.Canceled = true;
            this.ReqiureEnterToCommit = requireEnterToCommit;
            this.DropDownStyle = ComboBoxStyle.DropDownList;   
        }

 
        public bool ReqiureEnterToCommit
        {
            get { return _reqiureEnterToCommit; }
            set { _reqiureEnterToCommit = value; }
        }

        public bool Canceled
        {
            get
            {
                if (!this.ReqiureEnterToCommit) return false; else return _canceled;
            }
            set
            {

                _canceled = value;
            }
        }

        #region Misc Virtual Functions for Derived Coeditor classes

        /// Codes for Return is not Input key
        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Tab) return true;

            // Enter clears Canceled before the dropped-down check, so it counts as a commit
            // whether or not the list is open.
            if (keyData == Keys.Return || (keyData == Keys.Return))
                this.Canceled = false;

            if (DroppedDown)
            {
                // don't process the following keys when dropped down
                if ((keyData == Keys.Return) || (keyData == Keys.Return) || (keyData == Keys.Escape))
                    return false;

            }

            return base.IsInputKey(keyData);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Opening on focus lets typed letters and navigation keys act on a visible list.
            this.DroppedDown = true;
        }
        #endregion

    }

    public class BinaryStateComboBox : ComboEditorBase
    {
        private readonly string _zeroValueText;
        private readonly string _nonZeroValueText;

        public BinaryStateComboBox(string zeroValueText, string nonZeroValueText)
            : this(false, zeroValueText, nonZeroValueText)
        { }

        public BinaryStateComboBox(bool requireEnterToCommit, string zeroValueText, string nonZeroValueText)
            : base(requireEnterToCommit)
        {
            _zeroValueText = zeroValueText;
            _nonZeroValueText = nonZeroValueText;

            Items.Clear();
            // The nonzero text sits at index 0 and the zero text at index 1.
            Items.AddRange(new string[] { _nonZeroValueText, _zeroValueText });

        }

        public double Value
        {
            get
            {
                String booleanString = (String) this.SelectedItem;
                // Any selection other than the nonzero text, including no selection, reads as 0.
                return (string.Equals(booleanString, _nonZeroValueText)) ? 1 : 0;
            }
            
        }

        public bool ValueInBoolean
        {
            get { return (Value == 0) ? false : true; }
        }

        public void SetDefaultValue(double value)
        {
            int valueInt;

            // Only exact zero maps to the zero text; -3.5 or NaN select the nonzero text, since
            // NaN == 0 is false.
            if (value == 0)
                valueInt = 0;
            else
                valueInt = 1;

            SetDefaultValue((valueInt==0) ? false : true);
        }

        public void SetDefaultValue(bool value)
        {
            this.SelectedItem = (value) ? _nonZeroValueText : _zeroValueText;
            this.AdjustDropDownWidth();
        }

    }


    public class ComboEditor : ComboEditorBase
    {
        public ComboEditor()
            : this(false)
            
        { }

        public ComboEditor(bool requireEnterToCommit)
            : base(requireEnterToCommit)
        {
        }

        public string  Value
        {
            get { return (String) this.SelectedItem; }
        }

        public void SetDefaultValue(string value, string[] possibleValues)
        {
            this.Items.Clear();
            this.Items.AddRange(possibleValues);

            // possibleValues must hold at least one entry, because a null, empty or unlisted value
            // falls back to Items[0].
            if (!(string.IsNullOrEmpty(value)) && (this.Items.Contains(value)))
                this.SelectedItem = value;
            else
                this.SelectedItem = this.Items[0];

            this.AdjustDropDownWidth();

        }
    }
}
