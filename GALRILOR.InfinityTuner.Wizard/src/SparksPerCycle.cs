/*
 * Sparks per cycle is a whole-number option from 1 to 12 under the Basic wizard, stored in the
 * item of the same name.
 */
namespace GALRILOR.InfinityTuner.Wizard
{
    public class SparksPerCycle : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "SparksPerCycle";

        public SparksPerCycle(IOptionsContainer cal) :
            base(cal, "SparksPerCycle", 1f, 12f, "Basic", "SparksPerCycle")
        {
            Resolution = 1f;
        }
    }
}
