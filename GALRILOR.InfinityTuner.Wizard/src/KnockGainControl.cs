/*
 * Defines the knock amplifier gain option, an enum of display values stored in the single
 * Knock_GainControl EL item. The base receives _2_000 as the first bound and _0_111 as the second.
 * Values are read with ReadEnumFromOutputValue and saved as the enum's integer to both the test
 * output and the initial value.
 */
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class KnockGainControl : CalibrationOptionBase<KnockGainControlDisplayValues>
    {
        public const string NAME = "Amplifier Gain";

        public KnockGainControl(IOptionsContainer cal)
            : base(cal, NAME, KnockGainControlDisplayValues._2_000, KnockGainControlDisplayValues._0_111, new[] { SetupWizardTypes.KnockSetup }, new[] { ELItemNames.Knock_GainControl },
                ValueStringConverters.KnockGainControlDisplayValuesParser, ValueStringConverters.KnockGainControlDisplayValuesConverter)
        {
        }

        protected override bool ReadFromModelCore(ref KnockGainControlDisplayValues readin)
        {
            return ReadEnumFromOutputValue(UsedELItemNames.First(), ref readin);
        }

        protected override bool SaveToModelCore()
        {
            return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.First(), (int)Value);
        }
    }
}
