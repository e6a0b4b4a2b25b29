/*
 * Declares the timing target option, a float bounded 0 to 45 whose display name differs from the
 * item name passed to the base.
 */
namespace GALRILOR.InfinityTuner.Wizard.Deprecated
{
    public class SparkSyncTarget : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Ignition Timing [degBTDC]";

        public SparkSyncTarget()
            : base(NAME, 0, 45, "Ignition Sync", "SpkSyncTarget [degBTDC]")
        {
        }
    }
}
