/*
 * Defines how N2O ignition timing is applied, an enum between N2ORetardAsDelta and
 * N2ORetardAsFixed, kept in the single N2OIgnition EL item. It reads via ReadEnumFromOutputValue
 * and saves the enum's integer to both the test output and the initial value, using dedicated
 * parser and converter functions for display text.
 */
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class N2OIgnitionTiming : CalibrationOptionBase<N2OIgnitionTimingValues>
    {
        public const string NAME = "N2O Ignition Timing";

        public N2OIgnitionTiming(IOptionsContainer cal)
            : base(cal, NAME, N2OIgnitionTimingValues.N2ORetardAsDelta, N2OIgnitionTimingValues.N2ORetardAsFixed, new[] { SetupWizardTypes.N2O }, new[] { ELItemNames.N2OIgnition },
                ValueStringConverters.N20IgnitionTimingValuesParser, ValueStringConverters.N2OIgnitionTimingValuesConverter)
        {
        }

        protected override bool ReadFromModelCore(ref N2OIgnitionTimingValues readin)
        {
            return ReadEnumFromOutputValue(UsedELItemNames.First(), ref readin);
        }

        protected override bool SaveToModelCore()
        {
            return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.First(), (int)Value);
        }
    }
}
