/*
 * Defines a stoichiometric ratio option per injector type. The value is a float from 1 to 20 with
 * a 0.01 step, stored in the Fuel_System item through ELLambdaStagedItem's stoich AF accessors.
 * Reading goes through a local, so a failed read leaves the caller's value as it was. Saving
 * passes the current Value and the injector type straight through.
 */
using System;
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class FuelStoichRatio  : CalibrationOptionBase<float>
    {
        public const string NAME_PRIMARY = "Primary Injector Fuel Stoichiometric Ratio";
        public const string NAME_SECONDARY = "Secondary Injector Fuel Stoichiometric Ratio";

        public FuelStoichRatio(InjectorTypes injectorType, IOptionsContainer cal)
            : base(cal, FormatName(injectorType), 1f, 20f, new[] { SetupWizardTypes.Injector }, new[] { ELItemNames.Fuel_System },
                ValueStringConverters.SingleParser, ValueStringConverters.SingleConverter, 0.01f)
        {
            TargetInjectorType = injectorType;
        }

        /// <summary>
        /// Example: 14.7 with factor -2 gives 14.7 + 0.01 * -2 = 14.68. Factor 0 returns the value
        /// untouched, and the result is not clamped to 1–20 here.
        /// </summary>
        public override float CalcValueIncreasedByResolution(float value, int factor)
        {
            if (factor == 0) 
                return value;
            return value + Resolution * factor;
        }

        public override UnitConverterFunc<float> UnitConverter => new UnitConverterFunc<float>(UnitConverters.SingleToSingle);
        protected override bool ReadFromModelCore(ref float readin)
        {
            // The value is read into a local and copied only on success. When GetFuelStoichAf
            // returns false, readin stays as the caller passed it.
            var value = 0f;
            if (ELLambdaStagedItem.GetFuelStoichAf(UsedELItemNames.First(), TargetInjectorType, ref value) == false)
            {
                return false;
            }

            readin = value;
            return true;
        }

        protected override bool SaveToModelCore()
        {
            // Both injector types live in the same Fuel_System item. TargetInjectorType picks
            // which entry is written.
            return ELLambdaStagedItem.SetFuelStoichAf(UsedELItemNames.First(), TargetInjectorType, this.Value);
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
    }
}
