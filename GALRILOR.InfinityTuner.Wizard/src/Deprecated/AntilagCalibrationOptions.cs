namespace GALRILOR.InfinityTuner.Wizard.Deprecated {

    /// <summary>
    ///     Antilag option, option for enabling or disabling the launch retard
    /// </summary>
    public class LaunchRetardEnable : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME = "Launch Retard Enable";

        /// <summary>
        /// This one reads the field directly by group and field name, with no sensor calibration
        /// table behind it.
        /// </summary>
        public LaunchRetardEnable()
            : base(NAME, "Antilag", "LaunchRetardEnable")
        {
        }
    }

    /// <summary>
    ///     Antilag option, gets a value between 30.0f and 95.0f for the TPS RetardTPS (no name given in interface)
    /// </summary>
    public class LaunchRetardTPS : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Launch Retard Active Above Throttle";

        /// <summary>
        /// The limits 30 to 95 are in throttle percent, the same units as the other TPS options.
        /// </summary>
        public LaunchRetardTPS()
            : base(NAME, 30.0f, 95.0f, "Antilag", "LaunchRetardTPS")
        {
        }
    }
}
