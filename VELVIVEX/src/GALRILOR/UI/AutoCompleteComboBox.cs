/*
 * Two list controls that jump to items as the user types. In DropDownList style the combo box
 * collects typed characters in _typedString, opens its list and selects the first exact match or,
 * failing that, the first item starting with the buffer. Navigation keys in OnKeyDown move the
 * selection and clear the buffer. In editable styles it matches the text before the caret plus the
 * new key, then highlights the completed tail. The list box keeps the same kind of buffer, cleared
 * by control characters, arrow, Back and Delete keys or ClearSearchString; AdjustDropDownWidth
 * sizes the open list from the measured items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
namespace GALRILOR.UI
{
    public class AutoCompleteComboBox : ComboBox
    {
        /// <summary>
        /// Characters typed so far in DropDownList style; null means empty, and appending a char to
        /// null gives a one-character string.
        /// </summary>
        string _typedString;

        public AutoCompleteComboBox()
        {
            InitializeComponent();
            _typedString = null;
        }

        // Overridden so this can be used as AutoComplete ComboBox. For ComboBoxStyle = DropDown(Editable)
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // A DropDownList has no editable text, so matching runs against the buffer and this
            // branch always returns without base handling. Space passes the test below, but Tab,
            // Enter and Backspace are control characters and take the else branch, which empties
            // the buffer.
            if(DropDownStyle == ComboBoxStyle.DropDownList)
            {
                // Overridden so this can be used as AutoComplete ComboBox
                if (char.IsLetterOrDigit(e.KeyChar) || (char.IsWhiteSpace(e.KeyChar) && !(char.IsControl(e.KeyChar))))
                {
                    if (!(DroppedDown))
                        DroppedDown = true;

                    // Example: keys b then r build "br"; an exact match for "br" is tried first,
                    // then the first item beginning with it.
                    _typedString += e.KeyChar;

                    int index = FindStringExact(_typedString);

                    if (index == -1)
                    {
                        // try FindString
                        index = FindString(_typedString);
                    }

                    // With no match the selection stays where it is, but the character remains in
                    // the buffer, so later keys keep extending a string that cannot match until a
                    // reset.
                    if (index != -1)
                    {
                        SelectedIndex = index;
                    }

                    // Marked handled so the key does not also go through the base control's own
                    // key handling after this selection.
                    e.Handled = true;
                }
                else
                    _typedString = null;

                return;
            }


            // Editable style: base handlers run first, then Backspace and other control characters
            // return early and are left to normal editing.
            base.OnKeyPress(e);

            if (char.IsControl(e.KeyChar))
                return;


            // The prefix is the text before the caret plus the new key, so a highlighted suggested
            // tail is ignored. Example with items "apple" and "apricot": a selects "apple" with
            // "pple" highlighted, p gives "ap" and keeps "apple", r gives "apr" and switches to
            // "apricot".
            string prefix = this.Text.Substring(0, this.SelectionStart) + e.KeyChar;

            int i = this.FindStringExact(prefix);
            if (i == -1)
                i = this.FindString(prefix);

            if (i == -1)
                return;

            // Setting SelectedIndex replaces Text with the whole item; the caret then goes after
            // the typed prefix and the rest is selected, so the next key overwrites the
            // suggestion.
            this.SelectedIndex = i;
            this.SelectionStart = prefix.Length;
            this.SelectionLength = this.Text.Length - this.SelectionStart;
            // Handled because the character is already part of Text; with no match the key is left
            // for normal insertion.
            e.Handled = true;


        }

        //// add this code to make it work with dropdownlist 
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Navigation keys are handled here only in DropDownList style; every other key, and
            // every key in other styles, goes to base handling.
            if (DropDownStyle == ComboBoxStyle.DropDownList)
            {
                if (IsNavigationKey(e.KeyCode))
                {
                    if (!(DroppedDown))
                        DroppedDown = true;

                    // Any navigation resets the typed buffer, so the next letter starts a new
                    // search.
                    _typedString = null;

                    if (((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Subtract) || (e.KeyCode == Keys.OemMinus)))
                    {
                        // Stops at the first item; from no selection (-1) this key does nothing.
                        if (SelectedIndex > 0)
                        {
                            SelectedIndex -= 1;
                        }

                    }
                    else if (((e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Right) || (e.KeyCode == Keys.Add)
                              || (e.KeyCode == Keys.Oemplus)))
                    {
                        // From no selection (-1) this selects item 0 when the list is not empty.
                        if (SelectedIndex < (Items.Count - 1))
                        {
                            SelectedIndex += 1;
                        }

                    }
                    else if (e.KeyCode == Keys.Home)
                    {
                        if (Items.Count > 0)
                            SelectedIndex = 0;

                    }
                    else if (e.KeyCode == Keys.End)
                    {
                        // With an empty list this sets -1, which clears the selection.
                        SelectedIndex = Items.Count - 1;

                    }
                    else if (e.KeyCode == Keys.Prior)
                    {
                        // Moves up one page, a page being MaxDropDownItems - 1 rows, clamped at 0;
                        // with 8 visible rows, index 10 goes to 3 and index 2 goes to 0.
                        int newIndex = SelectedIndex - (this.MaxDropDownItems - 1);
                        if (Items.Count > 0)
                            SelectedIndex = ((newIndex >= 0) ? newIndex : 0);
                    }
                    else if (e.KeyCode == Keys.Next)
                    {
                        int newIndex = SelectedIndex + (this.MaxDropDownItems - 1);
                        // Clamped to the last index; with 8 visible rows and 20 items, index 3
                        // goes to 10 and index 15 to 19, while an empty list gives -1.
                        SelectedIndex = ((newIndex < Items.Count - 1) ? newIndex : (Items.Count - 1));
                    }

                    e.Handled = true;
                }
                else
                    base.OnKeyDown(e);


                return;
            }
            else
                base.OnKeyDown(e);


        }

        /// <summary>
        /// Keys that OnKeyDown treats as selection moves: arrows, Page Up/Down, Home/End, and plus
        /// and minus on the keypad and main keyboard.
        /// </summary>
        private static bool IsNavigationKey(Keys key)
        {
            bool result = false;


            switch (key)
            {
                case Keys.Prior:
                case Keys.Next:
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.Add:
                case Keys.Subtract:
                case Keys.Oemplus:
                case Keys.OemMinus:
                    result = true;
                    break;
            }

            return result;

        }


        // Adjusts the dropdown size to the longest string in the collection
        public void AdjustDropDownWidth()
        {
            int maxWidth = 0;


            // Each item's trimmed ToString is measured in the control's font on this control's
            // graphics and rounded up to whole pixels.
            using (Graphics gr = CreateGraphics())
            {
                foreach (object item in this.Items)
                {
                    string itemString = item.ToString();
                    if (itemString != null)
                        maxWidth = Math.Max(maxWidth, Convert.ToInt32(Math.Ceiling(Convert.ToDouble(gr.MeasureString(itemString.Trim(), this.Font).Width))));
                }
            }

            // Add width of scroll bar
            maxWidth += (this.Items.Count > MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;

            // Screen x of the control, used to keep the list from running past the right edge of
            // the primary screen's working area.
            int screenLeft = this.PointToScreen(new Point(0, this.Left)).X;

            if (maxWidth > Screen.PrimaryScreen.WorkingArea.Width - screenLeft)
                // Do not set the drop width greater than Screen Width
                maxWidth = Screen.PrimaryScreen.WorkingArea.Width - screenLeft;

            if (maxWidth < this.Width)
                // DropWidth should not be less than Control width
                maxWidth = this.Width;

            // Only a positive width is assigned; otherwise DropDownWidth keeps its current value.
            if (maxWidth > 0)
                this.DropDownWidth = maxWidth;

        }



        /// <summary>
        /// Disposes the container created in InitializeComponent together with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

    }

    /// <summary>
    /// Sorted is turned on in InitializeComponent, so the exact and prefix searches return the
    /// first hit in sorted order.
    /// </summary>
    public class AutoCompleteListBox : ListBox
    {
        private string _typedString;
        private IContainer components;


        public AutoCompleteListBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the collection into an array so AddRange can take it in one call; BeginUpdate and
        /// EndUpdate hold repainting until all items are in, and with Sorted on the items take
        /// sorted positions.
        /// </summary>
        public void AddItems(System.Collections.ICollection items)
        {
            BeginUpdate();
            object[] Items_Array = new object[items.Count];
            items.CopyTo(Items_Array, 0);
            this.Items.AddRange(Items_Array);
            EndUpdate();
        }




        /// <summary>
        /// Clear Search String that is used for auto completion
        /// </summary>
        public void ClearSearchString()
        {
            // Lets a caller make the next key press start a fresh search, for example after
            // changing the items.
            _typedString = null;
        }


        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            // Arrow, Back and Delete keys end the current search, since they move or edit outside
            // the typed buffer.
            if ((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Right) || (e.KeyCode == Keys.Back) || (e.KeyCode == Keys.Delete))
            {
                _typedString = null;

            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // With SelectionMode None nothing can be selected, so the key is left entirely to base
            // handling.
            if (SelectionMode == SelectionMode.None)
                return;

            // Control characters such as Enter, Escape or Backspace clear the buffer and are never
            // matched.
            if (char.IsControl(e.KeyChar))
            {
                _typedString = null;
                return;
            }

            _typedString += e.KeyChar;

            int index = this.FindStringExact(_typedString);

            if (index == -1)
            {
                // try FindString
                index = this.FindString(_typedString);
            }

            // No match: the key is swallowed and the selection kept, but the character stays in
            // the buffer, so later keys keep failing until a reset.
            if (index == -1)
            {
                e.Handled = true;
                return;
            }

            // In multi-select modes the earlier selection is cleared first, so only the matched
            // item ends up selected.
            if ((this.SelectionMode == SelectionMode.MultiSimple) || (this.SelectionMode == SelectionMode.MultiExtended))
                ClearSelected();


            SelectedIndex = index;
            e.Handled = true;
        }



        protected override void Dispose(System.Boolean disposing)
        {
            if (disposing)
                if (!(components == null))
                    components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Sorted = true;
            this.ResumeLayout(false);
        }
    }


}
