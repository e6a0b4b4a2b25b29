/*
 * Declares the cranking spark advance option, a float setting bounded -10 to 45 and labelled by
 * NAME.
 */
namespace GALRILOR.InfinityTuner.Wizard.Deprecated
{
    public class CrankingSparkAdvance : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Cranking Spark Advance";

        public CrankingSparkAdvance()
            : base(NAME, -10, 45, "Ignition", "CrankAdv [degBTDC]")
        {
        }
    }
}
