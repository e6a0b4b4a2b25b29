using System.Globalization;
using System.Windows.Forms;

namespace GALRILOR.UI
{
    /// <summary>
    /// Classifies key codes for number entry boxes.
    /// </summary>
    public static class InputHelper
    {
        public static bool IsPlusKey(Keys key)
        {
            return key == Keys.Add || key == Keys.Oemplus;
        }

        public static bool IsNegativeKey(Keys key)
        {
            return key == Keys.Subtract || key == Keys.OemMinus;
        }

        public static bool IsDecimalKey(Keys key)
        {
            return key == Keys.Decimal || key == Keys.OemPeriod;
        }

        /// <summary>
        /// Digit keys of the main row and the keypad; in Boolean mode only 0 and 1.
        /// </summary>
        public static bool IsValidNumber(Keys key, ValueMode mode = ValueMode.Normal)
        {
            int number = KeyToNumber(key);
            if (mode == ValueMode.Boolean)
                return number == 0 || number == 1;

            return number >= 0;
        }

        /// <summary>
        /// The digit a key types, or -1 for any other key.
        /// </summary>
        public static int KeyToNumber(Keys key)
        {
            if (key >= Keys.D0 && key <= Keys.D9)
                return key - Keys.D0;

            if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
                return key - Keys.NumPad0;

            return -1;
        }

        /// <summary>
        /// Letters that only a hexadecimal number holds (A to F).
        /// </summary>
        public static bool IsHexNumberOnlyKey(Keys key)
        {
            return key >= Keys.A && key <= Keys.F;
        }

        /// <summary>
        /// Copy, paste, cut and undo.
        /// </summary>
        public static bool IsCtrlCombinedKey(Keys key)
        {
            return key == Keys.C || key == Keys.V || key == Keys.X || key == Keys.Z;
        }

        public static bool IsClipboardContainsNumber()
        {
            if (!Clipboard.ContainsText())
                return false;

            double value;
            return double.TryParse(Clipboard.GetText().Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }
}
