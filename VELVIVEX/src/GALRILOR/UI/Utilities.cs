/*
 * Helpers for filling combo boxes: listing an enum's values, and binding any sequence to a
 * ComboBox with display text and widening it to fit. SetupDataSource wraps each value with its
 * text in a private item type, binds through the property names Text and Value, and passes the
 * longest text to AdjustWidthAndDropDownWidthTo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Linq.Expressions;

namespace GALRILOR.UI
{
    public static class EnumHelper
    {
        public enum SkipLastItem
        {
            No = 0,
            Yes = 1,
            /// <summary>
            /// FALSE and First are aliases carrying the same value as No.
            /// </summary>
            FALSE = No,
            First = No,
        }

        public static IEnumerable<T> GetEnumArray<T>(SkipLastItem skipLast = SkipLastItem.No)
        {
            // Names are parsed back to values, so an enum with aliased names yields the same value
            // once per name; Yes drops the last value in GetNames order.
            if (skipLast == SkipLastItem.No)
            {
                return System.Enum.GetNames(typeof(T)).Select(s => (T)System.Enum.Parse(typeof(T), s));

            }
            else
                return System.Enum.GetNames(typeof(T)).Select(s => (T)System.Enum.Parse(typeof(T), s)).Take(System.Enum.GetNames(typeof(T)).Length - 1);

        }

    }

    public static class ExtensionMethods
    {
        /// <summary>
        /// Its Text and Value property names are the DisplayMember and ValueMember strings set in
        /// SetupDataSource, so the names must match.
        /// </summary>
        private class ComboBoxItem<T>
        {
            private readonly string _text;
            private readonly T _value;

            public ComboBoxItem(string text, T value)
            {
                _text = text;
                _value = value;
            }

            public string Text
            {
                get { return _text; }
            }

            public T Value
            {
                get { return _value; }
            }
        }

        public static void ClearDataSource(this ComboBox cb)
        {
            cb.DataSource = null;
        }

        public static void SetupDataSource<T>(this ComboBox cb, IEnumerable<T> bindingValues, 
                                              Func<T, string> valueToStringConverter = null,
                                              bool adjustWidth = false)
        {
            if (cb == null)
            {
                throw new ArgumentNullException("cb");
            }

            if (bindingValues == null)
            {
                throw new ArgumentNullException("bindingValues");
            }

            string longestString =string.Empty;
            var comboBoxItemCollection = new List<ComboBoxItem<T>>();

            foreach (var val in bindingValues)
            {
                string itemString = (valueToStringConverter == null) ? (val.ToString()) : valueToStringConverter(val);

                // Longest is judged by character count, not by measured pixels.
                if(itemString.Length > longestString.Length)
                {
                    longestString = itemString;
                }

                comboBoxItemCollection.Add(new ComboBoxItem<T>(itemString, val));
                
            }

            cb.ValueMember = "Value";
            cb.DisplayMember = "Text";            
            cb.DataSource = comboBoxItemCollection;

            // The combo's own Width changes only when adjustWidth is set; by default only the
            // drop-down list is widened.
            AdjustWidthAndDropDownWidthTo(cb, longestString, adjustWidth);
        }

        public static void AdjustWidthAndDropDownWidthTo(this ComboBox cb, string longestString, bool adjustWidth = true)
        {
            if (string.IsNullOrEmpty(longestString))
                return;

            // Nothing here makes the combo's handle: under Mono a combo given one before it is
            // placed in its form never shows once it was hidden there.
            using (Graphics gr = Graphics.FromHwnd(IntPtr.Zero))
            {
                int maxWidth = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(gr.MeasureString(longestString.Trim(), cb.Font).Width)));
                // Scroll-bar width is added when the list will scroll, meaning more items than
                // MaxDropDownItems.
                maxWidth += (cb.Items.Count > cb.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;

                // Without a handle the left edge counts as 0, so the clamp uses the full
                // working-area width.
                int screenLeft = cb.IsHandleCreated ? cb.PointToScreen(new Point(0, cb.Left)).X : 0;

                
                if (maxWidth > Screen.PrimaryScreen.WorkingArea.Width - screenLeft)
                    // Do not let dropwidth greater than Screen Width
                    maxWidth = Screen.PrimaryScreen.WorkingArea.Width - screenLeft;

                int dropDownWidth = maxWidth;
                // The combo gets an extra scroll-bar width on top of the text; with a 17-pixel
                // scroll bar and text measuring 150, the list gets 150 and the combo 167.
                int comboBoxWidth = maxWidth + SystemInformation.VerticalScrollBarWidth;


                // A combo already at least that wide is left alone, drop-down width included; a
                // width of 200 against 167 returns here.
                if (comboBoxWidth <= cb.Width)
                    return;

                if (adjustWidth)
                {
                    cb.Width = comboBoxWidth;
                }
          
                cb.DropDownWidth = dropDownWidth;
            }

        }
    }

    
}
