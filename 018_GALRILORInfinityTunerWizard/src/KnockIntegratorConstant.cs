using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class KnockIntegratorConstant : CalibrationOptionBase<KnockIntegratorConstantDisplayValues>
    {
        /// <summary>
        /// Writes the selected integrator display enum as an integer.
        /// </summary>
        public const string NAME = "Integrator (smoothing) Time";

        protected override bool SaveToModelCore()
        {
            // The same integer is written both as the test output and as the initial value.
            return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.First(), (int)Value);
        }
    }
}
