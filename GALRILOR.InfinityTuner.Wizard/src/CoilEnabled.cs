/*
 * Provides a boolean enable option for one coil, built on BooleanCalibrationOptionFromNoOp. The
 * 0-based coil number chooses two things: the display name, from the fixed table in GetName, and
 * the required EL item name, which is "C" plus the 1-based number. Both are computed inside the
 * base constructor call, so an unsupported number throws before the object exists.
 */
using System;

namespace GALRILOR.InfinityTuner.Wizard
{
    // ReSharper disable once InconsistentNaming
    public class CoilEnabled : BooleanCalibrationOptionFromNoOp
    {
        /// <summary>
        /// These are the twelve display names. GetName returns exactly one of them for each 0-based
        /// coil number from 0 to 11.
        /// </summary>
        public const string NAME_COIL_1 = "Coil 1 Enabled";
        public const string NAME_COIL_2 = "Coil 2 Enabled";
        public const string NAME_COIL_3 = "Coil 3 Enabled";
        public const string NAME_COIL_4 = "Coil 4 Enabled";
        public const string NAME_COIL_5 = "Coil 5 Enabled";
        public const string NAME_COIL_6 = "Coil 6 Enabled";
        public const string NAME_COIL_7 = "Coil 7 Enabled";
        public const string NAME_COIL_8 = "Coil 8 Enabled";
        public const string NAME_COIL_9 = "Coil 9 Enabled";
        public const string NAME_COIL_10 = "Coil 10 Enabled";
        public const string NAME_COIL_11 = "Coil 11 Enabled";
        public const string NAME_COIL_12 = "Coil 12 Enabled";

        /// <summary>
        /// Arguments run left to right, so GetName runs before GetRequiredELName. Any coilNumber
        /// above 11 throws NotImplementedException there, before the constructor body assigns
        /// CoilNumber.
        /// </summary>
        public CoilEnabled(byte coilNumber, IOptionsContainer cal)
            : base(cal, GetName(coilNumber), new[] { "Injector Setup" }, GetRequiredELName(coilNumber))
        {
            CoilNumber = coilNumber;
        }

        /// <summary>
        /// Maps a 0-based coil number to its display name. For example, 0 gives "Coil 1 Enabled"
        /// and 11 gives "Coil 12 Enabled". Any value from 12 to 255 reaches the default branch and
        /// throws, with the number as the message.
        /// </summary>
        public static string GetName(byte coilNumber)
        {
            switch(coilNumber)
            {
                case 0:
                    return NAME_COIL_1;
                case 1:
                    return NAME_COIL_2;
                case 2:
                    return NAME_COIL_3;
                case 3:
                    return NAME_COIL_4;
                case 4:
                    return NAME_COIL_5;
                case 5:
                    return NAME_COIL_6;
                case 6:
                    return NAME_COIL_7;
                case 7:
                    return NAME_COIL_8;
                case 8:
                    return NAME_COIL_9;
                case 9:
                    return NAME_COIL_10;
                case 10:
                    return NAME_COIL_11;
                case 11:
                    return NAME_COIL_12;
                default:
                    throw new NotImplementedException(coilNumber.ToString());
            }
        }

        // Coil number is 0-based
        public byte CoilNumber { get; private set; }

        /// <summary>
        /// Converts to 1-based numbering, so coilNumber 3 yields "C4". The addition is done in int,
        /// so 255 would give "C256" rather than wrap. Within the constructor, GetName has already
        /// thrown for such values.
        /// </summary>
        private static string GetRequiredELName(byte coilNumber)
        {
            return $"C{coilNumber + 1}";
        }

    }
}
