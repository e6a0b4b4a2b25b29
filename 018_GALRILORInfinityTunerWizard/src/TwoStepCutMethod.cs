using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class TwoStepCutMethod : CalibrationOptionBase<TwoStepCutMethods>
    {
        public const string NAME = @"2 Step Cut Method";

        /// <summary>
        /// Item 0 is the spark cut flag and item 1 is the fuel cut flag. Any other value clears
        /// both, and &amp;&amp; skips the fuel write if the spark write fails.
        /// </summary>
        protected override bool SaveToModelCore()
        {
            float sparkCutValue = 0f;
            float fuelCutValue = 0f;
            switch (Value)
            {
                case TwoStepCutMethods.FuelCut:
                    fuelCutValue = 1f;
                    break;
                case TwoStepCutMethods.SparkCut:
                    sparkCutValue = 1f;
                    break;
                case TwoStepCutMethods.SparkAndFuelCut:
                    sparkCutValue = 1f;
                    fuelCutValue = 1f;
                    break;
            }

            return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.ElementAt(0), sparkCutValue) &&
                   ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.ElementAt(1), fuelCutValue);
        }
    }
}
