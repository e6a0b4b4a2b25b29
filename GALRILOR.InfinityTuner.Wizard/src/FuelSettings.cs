/*
 * Holds the fuel type for one injector bank. On save it writes that fuel's default stoichiometric
 * air-fuel ratio and density for TargetInjectorType into the first used item. Both defaults come
 * from switch tables over the same five fuel types, and FormatName gives the display name for each
 * bank.
 */
using System;
using System.Linq;
using GALRILOR.InfinityTuner.Wizard.Core.Interfaces;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class FuelSettings : CalibrationOptionBase<FuelTypes>
    {
        public const string NAME_PRIMARY = "Primary Injector Fuel Type";
        public const string NAME_SECONDARY = "Secondary Injector Fuel Type";

        /// <summary>
        /// Both lookups run before the model call, so an unhandled fuel type throws
        /// NotImplementedException and nothing is written. Ethanol, for example, sends 9.0 and
        /// 0.785.
        /// </summary>
        protected override bool SaveToModelCore()
        {
            return ELItem.ELLambdaStagedItem.SetFuelStoichAfAndDensity
                (UsedELItemNames.First(), TargetInjectorType,
                GetDefaultFuelStoichRatioByFuelType(Value), GetDefaultFuelDensityByFuelType(Value));
        }

        public InjectorTypes TargetInjectorType { get; private set; }

        public static string FormatName(InjectorTypes injectorType)
        {
            switch (injectorType)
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
        /// HydrousETOH and LPG share a density of 0.78.
        /// </summary>
        private static float GetDefaultFuelDensityByFuelType(FuelTypes fuelType)
        {
            switch (fuelType)
            {
                case FuelTypes.Gasoline:
                    return 0.75f;
                case FuelTypes.Ethanol:
                    return 0.785f;
                case FuelTypes.Methanol:
                    return 0.792f;
                case FuelTypes.HydrousETOH:
                    return 0.78f;
                case FuelTypes.LPG:
                    return 0.78f;
                default:
                    throw new NotImplementedException(fuelType.ToString());
            }
        }

        /// <summary>
        /// These are air-to-fuel mass ratios, so Gasoline's 14.7 means 14.7 parts air to one part
        /// fuel.
        /// </summary>
        private static float GetDefaultFuelStoichRatioByFuelType(FuelTypes fuelType)
        {
            switch (fuelType)
            {
                case FuelTypes.Gasoline:
                    return 14.7f;
                case FuelTypes.Ethanol:
                    return 9.0f;
                case FuelTypes.Methanol:
                    return 6.47f;
                case FuelTypes.HydrousETOH:
                    return 10.0f;
                case FuelTypes.LPG:
                    return 15.5f;
                default:
                    throw new NotImplementedException(fuelType.ToString());
            }
        }
    }
}
