using System.Linq;
namespace GALRILOR.InfinityTuner.Wizard
{
    public class AirflowCalculationMethod :
       CalibrationOptionBase<AirflowCalculationMethods>
    {
        public const string NAME = "Airflow Calculation Method";

        public AirflowCalculationMethod(IOptionsContainer cal)
            : base(cal, NAME, AirflowCalculationMethods.SpeedDensity, AirflowCalculationMethods.MAFDigital, new[] { SetupWizardTypes.Basic }, new[] { ELItemNames.Use_MAF_SD, ELItemNames.Use_MAF_Analog, ELItemNames.Use_MAF_Digital },
                ValueStringConverters.AirflowCalculationMethodsParser, ValueStringConverters.AirflowCalculationMethodsConverter)
        {
        }

        /// <summary>
        /// The method is the position of the first set flag.
        /// </summary>
        protected override bool ReadFromModelCore(ref AirflowCalculationMethods readin)
        {
            for (int i = 0; i < 3; i++)
            {
                float flag = 0;
                if (!ReadOutputValue(UsedELItemNames.ElementAt(i), ref flag))
                {
                    return false;
                }

                if (flag != 0)
                {
                    readin = (AirflowCalculationMethods)i;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Writes a one-hot flag per method: the three used item names must be ordered speed density,
        /// analog MAF, digital MAF, and exactly one gets 1. Stops at the first failed write, so earlier
        /// flags may already be changed.
        /// </summary>
        protected override bool SaveToModelCore()
        {
            if (!ELGenericItem.SetBothTestOutputAndInitialValue(
                UsedELItemNames.ElementAt(0), Value == AirflowCalculationMethods.SpeedDensity ? 1f : 0f))
            {
                return false;
            }

            if (!ELGenericItem.SetBothTestOutputAndInitialValue(
                UsedELItemNames.ElementAt(1), Value == AirflowCalculationMethods.MAFAnalog ? 1f : 0f))
            {
                return false;
            }

            if (!ELGenericItem.SetBothTestOutputAndInitialValue(
                UsedELItemNames.ElementAt(2), Value == AirflowCalculationMethods.MAFDigital ? 1f : 0f))
            {
                return false;
            }

            return true;
        }
    }
}
