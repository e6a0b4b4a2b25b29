/*
 * Defines the knock integrator time option, an enum of display values from _40_us to _600_us,
 * stored in the single Knock_IntegratorConstant EL item. It reads through ReadEnumFromOutputValue
 * and saves the enum's integer to both the item's test output and initial value. A dedicated
 * parser and converter handle display text.
 */
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class KnockIntegratorConstant : CalibrationOptionBase<KnockIntegratorConstantDisplayValues>
    {
        public const string NAME = "Integrator (smoothing) Time";

        public KnockIntegratorConstant(IOptionsContainer cal)
            : base(cal, NAME, KnockIntegratorConstantDisplayValues._40_us, KnockIntegratorConstantDisplayValues._600_us, new[] { SetupWizardTypes.KnockSetup }, new[] { ELItemNames.Knock_IntegratorConstant },
                ValueStringConverters.KnockIntegratorConstantDisplayValuesParser, ValueStringConverters.KnockIntegratorConstantDisplayValuesConverter)
        {
        }

        protected override bool ReadFromModelCore(ref KnockIntegratorConstantDisplayValues readin)
        {
            return ReadEnumFromOutputValue(UsedELItemNames.First(), ref readin);
        }

        protected override bool SaveToModelCore()
        {
            // Writing both the test output and the initial value keeps them equal after each save.
            return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.First(), (int)Value);
        }
    }
}
