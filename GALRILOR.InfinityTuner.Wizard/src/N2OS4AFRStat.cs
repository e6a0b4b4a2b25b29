/*
 * Defines the stage 4 N2O lambda feedback mode, an enum between NormalLambdaFeedback and
 * OverrideTargetLambda, stored in the N20S4AFRStat EL item. Reads go through
 * ReadEnumFromOutputValue. Saves write the enum's integer to both the test output and the initial
 * value of that item.
 */
using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class N2OS4AFRStat : CalibrationOptionBase<N2OLambdaFeedbackValues>
    {
        public const string NAME = "Stage 4 Lambda Feedback";

        public N2OS4AFRStat(IOptionsContainer cal)
            : base(cal, NAME, N2OLambdaFeedbackValues.NormalLambdaFeedback, N2OLambdaFeedbackValues.OverrideTargetLambda, new[] { SetupWizardTypes.N2O }, new[] { ELItemNames.N20S4AFRStat },
                ValueStringConverters.N2OLambdaFeedbackValuesParser, ValueStringConverters.N2OLambdaFeedbackValuesConverter)
        {
        }

        protected override bool ReadFromModelCore(ref N2OLambdaFeedbackValues readin)
        {
            return ReadEnumFromOutputValue(UsedELItemNames.First(), ref readin);
        }

        protected override bool SaveToModelCore()
        {
            return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.First(), (int)Value);
        }
    }
}
