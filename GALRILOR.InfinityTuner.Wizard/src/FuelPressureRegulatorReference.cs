/*
 * Defines the option that chooses the fuel pressure regulator reference, either
 * AtmosphericReference or ManifoldVacuumReference, stored as an enum in a single EL item. Reading
 * delegates to ReadEnumFromOutputValue. Saving writes the enum's integer as both the test output
 * and the initial value of that item. The item name is resolved inside the base constructor call,
 * and only the primary injector type has one, so a Secondary instance cannot be constructed.
 */
using System;
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class FuelPressureRegulatorReference : CalibrationOptionBase<FuelPresureRegulatorReferences>
    {
        public const string NAME_PRIMARY = "Primary Fuel Pressure Regulator Reference";
        public const string NAME_SECONDARY = "Secondary Fuel Pressure Regulator Reference";

        /// <summary>
        /// GetRequiredELName runs during this base call. For Secondary it throws, so construction
        /// fails before the body runs.
        /// </summary>
        public FuelPressureRegulatorReference(InjectorTypes injectorType, IOptionsContainer cal)
            : base(cal, FormatName(injectorType), FuelPresureRegulatorReferences.AtmosphericReference, FuelPresureRegulatorReferences.ManifoldVacuumReference, new[] { SetupWizardTypes.Injector }, new[] { GetRequiredELName(injectorType) },
                ValueStringConverters.FuelPresureRegulatorReferencesParser, ValueStringConverters.FuelPresureRegulatorReferencesConverter)
        {
        }

        protected override bool ReadFromModelCore(ref FuelPresureRegulatorReferences readin)
        {
            // The option lists exactly one EL item name, so First() is that item.
            return ReadEnumFromOutputValue(UsedELItemNames.First(), ref readin);
        }

        protected override bool SaveToModelCore()
        {
            // The enum is cast to its underlying integer before writing. The same number goes to
            // both the test output and the initial value.
            return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.First(), (int)Value);
        }

        public static string FormatName(InjectorTypes injectorType)
        {
            switch(injectorType)
            {
                case InjectorTypes.Primary:
                    return NAME_PRIMARY;
                case InjectorTypes.Secondary:
                    return NAME_SECONDARY;
                default:
                    throw new NotImplementedException(injectorType.ToString());
            }
        }

        /// <summary>
        /// Only Primary maps to an item name, "InjPress_VacRef". Secondary throws with an
        /// explanatory message, and any other value throws with its name.
        /// </summary>
        private static string GetRequiredELName(InjectorTypes injectorType)
        {
            switch(injectorType)
            {
                case InjectorTypes.Primary:
                    return "InjPress_VacRef";
                case InjectorTypes.Secondary:
                    throw new NotImplementedException("Secondary FuelPressureRegulatorReference should not be used. Use the primary one instead.");
                default:
                    throw new NotImplementedException(injectorType.ToString());
            }
        }
    }
}
