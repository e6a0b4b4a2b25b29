using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class KnockBandPassFrequency : CalibrationOptionBase<KnockBandPassFrequencyDisplayValues>
    {
        /// <summary>
        /// Writes the selected display enum as an integer.
        /// </summary>
        public const string NAME = "Bandpass Center Frequency";

        protected override bool SaveToModelCore()
        {
            // The same integer is written both as the test output and as the initial value.
            return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.First(), (int)Value);
        }
    }
}
