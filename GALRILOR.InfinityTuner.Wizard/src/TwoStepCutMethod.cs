/*
 * Keeps the 2 step cut option in two numeric model items, with nonzero meaning set: position 0
 * holds the spark flag and position 1 holds the fuel flag. Reading sums the flags into a
 * TwoStepCutMethods value, and saving sets each flag to 1 or 0 from the chosen value.
 */
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class TwoStepCutMethod : CalibrationOptionBase<TwoStepCutMethods>
    {
        public const string NAME = @"2 Step Cut Method";

        public TwoStepCutMethod(IOptionsContainer cal)
            : base(cal, NAME, TwoStepCutMethods.Disabled, TwoStepCutMethods.FuelAndSparkCut, new[] { SetupWizardTypes.RevLimit2Step }, new[] { ELItemNames.TwoStepSparkEnable, ELItemNames.TwoStepFuelEnable },
                ValueStringConverters.TwoStepCutMethodsParser, ValueStringConverters.TwoStepCutMethodsConverter)
        {
        }

        /// <summary>
        /// The fuel cut flag adds 1 and the spark cut flag adds 2.
        /// </summary>
        protected override bool ReadFromModelCore(ref TwoStepCutMethods readin)
        {
            float sparkCutValue = 0f;
            float fuelCutValue = 0f;
            // If the spark read fails, the fuel read is skipped and readin keeps its incoming
            // value.
            if (!ReadOutputValue(UsedELItemNames.ElementAt(0), ref sparkCutValue) ||
                !ReadOutputValue(UsedELItemNames.ElementAt(1), ref fuelCutValue))
            {
                return false;
            }

            // Spark set with fuel clear gives 2, fuel alone gives 1, both give 3 and both clear
            // give 0; these sums must line up with the enum's numeric values.
            readin = (TwoStepCutMethods)((fuelCutValue != 0 ? 1 : 0) + (sparkCutValue != 0 ? 2 : 0));
            return true;
        }

        protected override bool SaveToModelCore()
        {
            float sparkCutValue = 0f;
            float fuelCutValue = 0f;
            // Disabled, and any value not listed here, falls through with both flags at 0.
            switch (Value)
            {
                case TwoStepCutMethods.FuelCutOnly:
                    fuelCutValue = 1f;
                    break;
                case TwoStepCutMethods.SparkCutOnly:
                    sparkCutValue = 1f;
                    break;
                case TwoStepCutMethods.FuelAndSparkCut:
                    sparkCutValue = 1f;
                    fuelCutValue = 1f;
                    break;
            }

            // If the spark write fails, the fuel write never happens because && short-circuits,
            // and false is returned.
            return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.ElementAt(0), sparkCutValue) &&
                   ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.ElementAt(1), fuelCutValue);
        }
    }
}
