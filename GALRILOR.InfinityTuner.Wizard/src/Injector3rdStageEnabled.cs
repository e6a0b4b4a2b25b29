/*
 * Provides a boolean 3rd-stage enable option for a single injector, accepting only 0-based
 * injector numbers 4 to 11. The number determines the display name, through the table in GetName,
 * and the EL item name, of the form Inj3rdStage_Inj{n}_En with n 1-based. Both are computed inside
 * the base constructor call.
 */
using System;

namespace GALRILOR.InfinityTuner.Wizard
{
    // ReSharper disable once InconsistentNaming
    public class Injector3rdStageEnabled : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME_INJECTOR_5 = "Injector 5 3rd Stage Enabled";
        public const string NAME_INJECTOR_6 = "Injector 6 3rd Stage Enabled";
        public const string NAME_INJECTOR_7 = "Injector 7 3rd Stage Enabled";
        public const string NAME_INJECTOR_8 = "Injector 8 3rd Stage Enabled";
        public const string NAME_INJECTOR_9 = "Injector 9 3rd Stage Enabled";
        public const string NAME_INJECTOR_10 = "Injector 10 3rd Stage Enabled";
        public const string NAME_INJECTOR_11 = "Injector 11 3rd Stage Enabled";
        public const string NAME_INJECTOR_12 = "Injector 12 3rd Stage Enabled";

        /// <summary>
        /// GetName runs inside this base call. Numbers 0–3 and above 11 therefore throw
        /// NotImplementedException there, before the range check in the body is reached.
        /// </summary>
        public Injector3rdStageEnabled(byte injectorNumber, IOptionsContainer cal)
            : base(cal, GetName(injectorNumber), new[] { "Injector Setup" }, GetRequiredELName(injectorNumber))
        {
            // The range check matches GetName's cases. Both must change together if the accepted
            // range changes.
            if (injectorNumber < 4 || injectorNumber > 11)
                throw new ArgumentException("Injector number can be only in the range of [4,11]");

            InjectorNumber = injectorNumber;
        }

        // Injector number is 0-based
        public byte InjectorNumber { get; private set; }

        /// <summary>
        /// Injector 4 (0-based) maps to "Injector 5 3rd Stage Enabled", and 11 maps to "Injector 12
        /// 3rd Stage Enabled". Any number outside 4–11 falls to the default branch and throws.
        /// </summary>
        public static string GetName(byte injectorNumber)
        {
            switch(injectorNumber)
            {
                case 4:
                    return NAME_INJECTOR_5;
                case 5:
                    return NAME_INJECTOR_6;
                case 6:
                    return NAME_INJECTOR_7;
                case 7:
                    return NAME_INJECTOR_8;
                case 8:
                    return NAME_INJECTOR_9;
                case 9:
                    return NAME_INJECTOR_10;
                case 10:
                    return NAME_INJECTOR_11;
                case 11:
                    return NAME_INJECTOR_12;
                default:
                    throw new NotImplementedException(injectorNumber.ToString());
            }
        }

        private static string GetRequiredELName(byte injectorNumber)
        {
            // The item name uses 1-based numbering, so injectorNumber 4 gives
            // "Inj3rdStage_Inj5_En".
            return $"Inj3rdStage_Inj{injectorNumber + 1}_En";
        }

    }
}
