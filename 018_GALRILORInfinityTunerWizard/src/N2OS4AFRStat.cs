using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class N2OS4AFRStat : CalibrationOptionBase<N2OLambdaFeedbackValues>
    {
        /// <summary>
        /// Lambda feedback setting for stage 4, stored as an integer.
        /// </summary>
        public const string NAME = "Stage 4 Lambda Feedback";

        protected override bool SaveToModelCore()
        {
            // The same integer is written both as the test output and as the initial value.
            return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.First(), (int)Value);
        }
    }
}
