/*
 * Defines a fuel specific gravity option per injector type. The value is a float limited to
 * 0.5–1.0 with a 0.001 step. It is read and written through ELLambdaStagedItem's fuel density
 * accessors on the Fuel_System item. The injector type given to the constructor selects the
 * display name and is passed to those accessors on every read and save.
 */
using System;
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class FuelSpecificGravity : CalibrationOptionBase<float>
    {
        public const string NAME_PRIMARY = "Primary Injector Fuel Specific Gravity";
        public const string NAME_SECONDARY = "Secondary Injector Fuel Specific Gravity";

        public FuelSpecificGravity(InjectorTypes injectorType, IOptionsContainer cal)
            : base(cal, FormatName(injectorType), 0.5f, 1f, new[] { SetupWizardTypes.Injector }, new[] { ELItemNames.Fuel_System },
                ValueStringConverters.SingleParser, ValueStringConverters.SingleConverter, 0.001f)
        {
            TargetInjectorType = injectorType;
        }

        /// <summary>
        /// Moves value by factor resolution steps. For example, 0.75 with factor 3 gives 0.75 +
        /// 0.001 * 3 = 0.753. A zero factor returns the value untouched, and the result is not
        /// clamped to the range here.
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
            // Primary and secondary share the Fuel_System item. TargetInjectorType tells the
            // accessor which of the two fuel entries to read.
            return ELLambdaStagedItem.GetFuelDensity(UsedELItemNames.First(), TargetInjectorType, ref readin);
        }

        protected override bool SaveToModelCore()
        {
            return ELLambdaStagedItem.SetFuelDensity(UsedELItemNames.First(), TargetInjectorType, this.Value);
        }

        public InjectorTypes TargetInjectorType { get; private set; }

        /// <summary>
        /// Primary and Secondary map to their name constants. Any other injector type throws during
        /// construction.
        /// </summary>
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
