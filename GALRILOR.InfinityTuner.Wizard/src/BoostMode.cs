/*
 * Boost mode is kept as one item whose float value is the enum's numeric value. Reading goes
 * through ReadEnumFromOutputValue on that item. Saving writes the same number to both the test
 * output and the initial value, and returns false when that write fails.
 */
using System.Linq;
namespace GALRILOR.InfinityTuner.Wizard
{
    public class BoostMode : CalibrationOptionBase<BoostModes>
    {
        public const string NAME = "Boost Mode";

        public BoostMode(IOptionsContainer cal)
            : base(cal, NAME, BoostModes.BoostByTargetTable, BoostModes.BoostByTime, new[] { SetupWizardTypes.BoostControl }, new[] { ELItemNames.BoostTimebase_Enable },
                ValueStringConverters.BoostModesParser, ValueStringConverters.BoostModesConverter)
        {
        }

        protected override bool ReadFromModelCore(ref BoostModes readin)
        {
            return ReadEnumFromOutputValue(UsedELItemNames.First(), ref readin);
        }

        protected override bool SaveToModelCore()
        {
            if (!ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.First(), (float)Value))
            {
                return false;
            }

            return true;
        }
    }
}
