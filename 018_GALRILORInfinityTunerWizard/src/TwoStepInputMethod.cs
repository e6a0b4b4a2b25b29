using System.Linq;

namespace GALRILOR.InfinityTuner.Wizard
{
    public class TwoStepInputMethod : CalibrationOptionBase<TwoStepInputMethods>
    {
        public const string NAME = @"2 Step Input Method";

        /// <summary>
        /// The first item selects main speed and the second selects speed density.
        /// SpeedDensityWithMainSpeed sets only the second item and leaves the first as it was.
        /// </summary>
        protected override bool SaveToModelCore()
        {
            switch (Value)
            {
                case TwoStepInputMethods.SpeedDensityWithMainSpeed:
                    return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.ElementAt(1), 1f);
                case TwoStepInputMethods.MainSpeed:
                    return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.ElementAt(0), 1f) &&
                           ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.ElementAt(1), 0f);
                default:
                    return ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.ElementAt(0), 0f) &&
                           ELGenericItem.SetBothTestOutputAndInitialValue(UsedELItemNames.ElementAt(1), 0f);
            }
        }
    }
}
