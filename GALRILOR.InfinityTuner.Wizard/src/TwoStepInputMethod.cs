/*
 * Keeps the 2 step switch behavior in two numeric model items, with nonzero meaning set: the first
 * is an invert flag and the second is a bypass flag. Reading picks IgnoreSwitchInput whenever the
 * bypass is set, and otherwise picks DisableWhen12V or ActiveWhen12V from the invert flag. Saving
 * writes the flags that read back as the chosen value.
 */
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class TwoStepInputMethod : CalibrationOptionBase<TwoStepInputMethods>
    {
        public const string NAME = @"2 Step Input Method";

        public TwoStepInputMethod(IOptionsContainer cal)
            : base(cal, NAME, TwoStepInputMethods.ActiveWhen12V, TwoStepInputMethods.IgnoreSwitchInput, new[] { SetupWizardTypes.RevLimit2Step }, new[] { ELItemNames.TwoStepClutchInvert, ELItemNames.TwoStepClutchBypass },
                ValueStringConverters.TwoStepInputMethodsParser, ValueStringConverters.TwoStepInputMethodsConverter)
        {
        }

        /// <summary>
        /// A set second item ignores the switch whatever the first item holds.
        /// </summary>
        protected override bool ReadFromModelCore(ref TwoStepInputMethods readin)
        {
            float invert = 0;
            float bypass = 0;
            // A failed read of the invert item skips the bypass read and leaves readin unchanged.
            if (!ReadOutputValue(UsedELItemNames.ElementAt(0), ref invert) ||
                !ReadOutputValue(UsedELItemNames.ElementAt(1), ref bypass))
            {
                return false;
            }

            // Invert 1 with bypass 0 gives DisableWhen12V, bypass 1 gives IgnoreSwitchInput
            // whether invert is 0 or 1, and both 0 give ActiveWhen12V.
            readin = bypass != 0 ? TwoStepInputMethods.IgnoreSwitchInput :
                     invert != 0 ? TwoStepInputMethods.DisableWhen12V : TwoStepInputMethods.ActiveWhen12V;
            return true;
        }

        protected override bool SaveToModelCore()
        {
            switch (Value)
            {
                case TwoStepInputMethods.IgnoreSwitchInput:
                    // Only the bypass is written, so the invert item keeps its earlier value,
                    // which reading ignores while the bypass is set.
                    return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.ElementAt(1), 1f);
                case TwoStepInputMethods.DisableWhen12V:
                    // The bypass must be cleared as well, or a bypass left set would make reading
                    // return IgnoreSwitchInput.
                    return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.ElementAt(0), 1f) &&
                           ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.ElementAt(1), 0f);
                default:
                    // ActiveWhen12V and any unlisted value clear both flags, invert first; if the
                    // first write fails, the second is skipped.
                    return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.ElementAt(0), 0f) &&
                           ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.ElementAt(1), 0f);
            }
        }
    }
}
