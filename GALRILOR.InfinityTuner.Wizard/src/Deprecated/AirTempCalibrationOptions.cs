namespace GALRILOR.InfinityTuner.Wizard.Deprecated {

    /// <summary>
    ///     Calibration option, returns a range between -50.0f and 300.0f, to de Air Temp Fail Min and Max
    /// </summary>
    public class AirTempFailMinMax : ClampOutputAndInputCalibrationOptionFromAIC
    {
        /// <summary>
        /// The two names are joined with " | " because this one option covers both the min and max
        /// fields.
        /// </summary>
        public const string NAME = "Air Temp Fail Min | Air Temp Fail Max";

        /// <summary>
        /// Min and max share the range -50 to 300, and the same sensor group and field name as the
        /// clamp and failsafe options below.
        /// </summary>
        public AirTempFailMinMax()
            : base(NAME, -50.0f, 300.0f, new[] { "Air Temperature" }, "AirTemp [C]")
        {
        }
    }

    /// <summary>
    ///     Calibration option, to enable output clamping for Air Temperature
    /// </summary>
    public class AirTempClampOutput : ClampOutputEnableCalibrationOptionFromAIC
    {
        public const string NAME = "Air Temp Clamp Output";

        public AirTempClampOutput()
            : base(NAME, new[] { "Air Temperature" }, "AirTemp [C]")
        {
        }
    }

    /// <summary>
    ///     Calibration option, to set the air temperature failsafe value
    /// </summary>
    public class AirTempFailsafe : ClampOverrideCalibrationOptionFromAIC
    {
        public const string NAME = "Air Temp Failsafe";

        /// <summary>
        /// The failsafe range matches the fail min/max range, so any value inside the clamp limits
        /// is also a valid failsafe.
        /// </summary>
        public AirTempFailsafe()
            : base(NAME, -50.0f, 300.0f, new[] { "Air Temperature" }, "AirTemp [C]")
        {
        }
    }

    /// <summary>
    ///     Calibration option, to enable a failsafe value for air temperatures
    /// </summary>
    public class AirTempFailsafeOn : ClampOverrideEnableCalibrationOptionFromAIC
    {
        public const string NAME = "Air Temp Failsafe On";

        /// <summary>
        /// This option only turns the failsafe on or off; the failsafe value itself is held by
        /// AirTempFailsafe.
        /// </summary>
        public AirTempFailsafeOn()
            : base(NAME, new[] { "Air Temperature" }, "AirTemp [C]")
        {
        }
    }
}
