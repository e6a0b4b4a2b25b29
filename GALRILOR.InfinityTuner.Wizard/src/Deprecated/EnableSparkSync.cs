/*
 * Declares a boolean option labelled by NAME, passing the base class two model name strings.
 */
using System.Threading;

namespace GALRILOR.InfinityTuner.Wizard.Deprecated
{
    public class EnableSparkSync : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME = "Lock Ignition Timing";

        public EnableSparkSync()
            : base(NAME, "Ignition Sync", "SpkSyncEnable")
        {
        }
    }
}
