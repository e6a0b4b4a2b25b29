using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class N2OS3AFRStat : CalibrationOptionBase<N2OLambdaFeedbackValues>
    {
        /// <summary>
        /// Lambda feedback setting for stage 3, stored as an integer.
        /// </summary>
        public const string NAME = "Stage 3 Lambda Feedback";

        protected override bool SaveToModelCore()
        {
            // The same integer is written both as the test output and as the initial value.
            return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.First(), (int)Value);
        }
    }
}
