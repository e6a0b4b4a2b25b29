using System.Linq;
namespace GALRILOR.InfinityTuner.Wizard
{
    public class AirflowCalculationMethod :
       CalibrationOptionBase<AirflowCalculationMethods>
    {
        public const string NAME = "Airflow Calculation Method";

        /// <summary>
        /// Writes a one-hot flag per method: the three used item names must be ordered MAF, MAP,
        /// engine size/RPM, and exactly one gets 1. Stops at the first failed write, so earlier
        /// flags may already be changed.
        /// </summary>
        protected override bool SaveToModelCore()
        {
            if (!ELGenericItem.SetBothTestOutputAndInitialValue(
                UsedELItemNames.ElementAt(0), Value == AirflowCalculationMethods.MAF ? 1f : 0f))
            {
                return false;
            }

            if (!ELGenericItem.SetBothTestOutputAndInitialValue(
                UsedELItemNames.ElementAt(1), Value == AirflowCalculationMethods.MAP ? 1f : 0f))
            {
                return false;
            }

            if (!ELGenericItem.SetBothTestOutputAndInitialValue(
                UsedELItemNames.ElementAt(2), Value == AirflowCalculationMethods.ENGINE_SIZE_RPM ? 1f : 0f))
            {
                return false;
            }

            return true;
        }
    }
}
