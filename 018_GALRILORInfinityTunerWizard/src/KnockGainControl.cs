using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class KnockGainControl : CalibrationOptionBase<KnockGainControlDisplayValues>
    {
        /// <summary>
        /// Writes the selected gain display enum as an integer.
        /// </summary>
        public const string NAME = "Amplifier Gain";

        protected override bool SaveToModelCore()
        {
            // The same integer is written both as the test output and as the initial value.
            return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.First(), (int)Value);
        }
    }
}
