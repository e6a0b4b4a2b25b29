/*
 * Holds an enum-valued option for the fuel pressure regulator reference. Saving converts the enum
 * to its numeric value as a float and writes it as both the test output and the initial value of
 * the first used item. The static helpers map an injector type to a display name or a required
 * item name.
 */
using System;
using System.Linq;
using GALRILOR.InfinityTuner.Wizard.Core.Interfaces;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class FuelPresssureRegulatorReference : CalibrationOptionBase<FuelPresureRegulatorReferences>
    {
        public const string NAME_PRIMARY = "Primary Fuel Presssure Regulator Reference";
        public const string NAME_SECONDARY = "Secondary Fuel Presssure Regulator Reference";

        protected override bool SaveToModelCore()
        {
            return ELItem.ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.First(), (float)Value);
        }

        public static string FormatName(InjectorTypes injectorType)
        {
            switch (injectorType)
            {
                case InjectorTypes.Primary:
                    return NAME_PRIMARY;
                case InjectorTypes.Secondary:
                    return NAME_SECONDARY;
                default:
                    // Any injector type other than Primary or Secondary throws.
                    throw new NotImplementedException(injectorType.ToString());
            }
        }

        private static string GetRequiredELName(InjectorTypes injectorType)
        {
            switch (injectorType)
            {
                case InjectorTypes.Primary:
                    return "InjPress_VacRef";
                case InjectorTypes.Secondary:
                    // Only Primary has an item name here. Secondary throws with a message pointing
                    // to the primary option.
                    throw new NotImplementedException("Secondary FuelPresssureRegulatorReference should not be used. Use the primary one instead.");
                default:
                    throw new NotImplementedException(injectorType.ToString());
            }
        }
    }
}
