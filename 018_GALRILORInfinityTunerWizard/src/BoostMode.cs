using System.Linq;
namespace GALRILOR.InfinityTuner.Wizard
{
    public class BoostMode : CalibrationOptionBase<BoostModes>
    {
        public const string NAME = "Boost Mode";

        /// <summary>
        /// Saves the enum's numeric value as a float into both the test output and the initial
        /// value of the first item.
        /// </summary>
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
