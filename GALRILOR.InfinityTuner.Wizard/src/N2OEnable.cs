/*
 * Defines the N2O enable mode, an enum ranging from N2ODisable to Enable2StageN2OFuel, held in the
 * single N2OEnable EL item. It reads via ReadEnumFromOutputValue and saves the enum's integer
 * value to both the test output and the initial value of that item.
 */
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class N2OEnable : CalibrationOptionBase<N2OEnableValues>
    {
        public const string NAME = "N2O Enable";

        public N2OEnable(IOptionsContainer cal)
            : base(cal, NAME, N2OEnableValues.N2ODisable, N2OEnableValues.Enable2StageN2OFuel, new[] { SetupWizardTypes.N2O }, new[] { ELItemNames.N2OEnable },
                ValueStringConverters.N20EnableValuesParser, ValueStringConverters.N2OValuesConverter)
        {
        }

        protected override bool ReadFromModelCore(ref N2OEnableValues readin)
        {
            return ReadEnumFromOutputValue(UsedELItemNames.First(), ref readin);
        }

        protected override bool SaveToModelCore()
        {
            return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.First(), (int)Value);
        }
    }
}
