namespace GALRILOR.InfinityTuner.Wizard
{
    /// <summary>
    /// Calibration option class for Cam Sync Adjust
    /// </summary>
    public class CamSyncAdjust : SingleCalibrationOptionFromNoOp
    {
        /// <summary>
        /// Name of Cam Sync Adjust calibration option
        /// </summary>
        public const string NAME = "Cam Sync Adjustment";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cal"></param>
        public CamSyncAdjust(IOptionsContainer cal)
            : base(cal, NAME, 0, 180, "Ignition Sync", "CamSyncAdjustment")
        {
            // Whole steps over 0 to 180. TrigOffset carries into and borrows from this value.
            this.Resolution = 1F;
        }
    }
}
