/*
 * Defines the knock bandpass center frequency option, an enum of display values from _1_22_kHz to
 * _19_98_kHz, kept in the single Knock_BandPassFrequency EL item. It reads through
 * ReadEnumFromOutputValue and saves the enum's integer to the item's test output and initial
 * value. Dedicated parser and converter functions turn values to and from display text.
 */
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class KnockBandPassFrequency : CalibrationOptionBase<KnockBandPassFrequencyDisplayValues>
    {
        public const string NAME = "Bandpass Center Frequency";

        public KnockBandPassFrequency(IOptionsContainer cal)
            : base(cal, NAME, KnockBandPassFrequencyDisplayValues._1_22_kHz, KnockBandPassFrequencyDisplayValues._19_98_kHz, new[] { SetupWizardTypes.KnockSetup }, new[] { ELItemNames.Knock_BandPassFrequency },
                ValueStringConverters.KnockBandPassFrequencyDisplayValuesParser, ValueStringConverters.KnockBandPassFrequencyDisplayValuesConverter)
        {
        }

        protected override bool ReadFromModelCore(ref KnockBandPassFrequencyDisplayValues readin)
        {
            return ReadEnumFromOutputValue(UsedELItemNames.First(), ref readin);
        }

        protected override bool SaveToModelCore()
        {
            // The cast writes the enum's underlying integer, not its display text.
            return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.First(), (int)Value);
        }
    }
}
