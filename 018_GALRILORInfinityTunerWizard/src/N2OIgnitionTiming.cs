using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class N2OIgnitionTiming : CalibrationOptionBase<N2OIgnitionTimingValues>
    {
        /// <summary>
        /// Writes the timing selection as an integer.
        /// </summary>
        public const string NAME = "N2O Ignition Timing";

        protected override bool SaveToModelCore()
        {
            // The same integer is written both as the test output and as the initial value.
            return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.First(), (int)Value);
        }
    }
}
