using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class N2OEnable : CalibrationOptionBase<N2OEnableValues>
    {
        /// <summary>
        /// Writes the enable selection as an integer.
        /// </summary>
        public const string NAME = "N2O Enable";

        protected override bool SaveToModelCore()
        {
            // The same integer is written both as the test output and as the initial value.
            return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.First(), (int)Value);
        }
    }
}
