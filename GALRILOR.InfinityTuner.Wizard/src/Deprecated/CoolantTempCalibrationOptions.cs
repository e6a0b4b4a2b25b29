namespace GALRILOR.InfinityTuner.Wizard.Deprecated {

    /// <summary>
    ///     Calibration option, with min and max between -50.0f and 300.0f of the actual Coolant temperature
    /// </summary>
    public class CoolantTempFailMinMax : ClampOutputAndInputCalibrationOptionFromAIC
    {
        public const string NAME = "Coolant Temp Fail Min | Coolant Temp Fail Max";

        /// <summary>
        /// One option sets both the input and output clamp limits, from -50 to 300.
        /// </summary>
        public CoolantTempFailMinMax()
            : base(NAME, -50.0f, 300.0f, new[] { "Coolant Temperature" }, "CoolantTemp [C]")
        {
        }
    }

    /// <summary>
    ///     Calibration option, to enable output clamping for the Coolant Temperature
    /// </summary>
    public class CoolantTempClampOutput : ClampOutputEnableCalibrationOptionFromAIC
    {
        public const string NAME = "Coolant Temp Clamp Output";

        /// <summary>
        /// This enables the output clamp that uses the fail min/max limits.
        /// </summary>
        public CoolantTempClampOutput()
            : base(NAME, new[] { "Coolant Temperature" }, "CoolantTemp [C]")
        {
        }
    }

    /// <summary>
    ///     Calibration option, to get a range between -50.0f and 300.0f for the failsafe value for the coolant temp
    /// </summary>
    public class CoolantTempFailsafe : ClampOverrideCalibrationOptionFromAIC
    {
        public const string NAME = "Coolant Temp Failsafe";

        /// <summary>
        /// The failsafe range matches the fail min/max range.
        /// </summary>
        public CoolantTempFailsafe()
            : base(NAME, -50.0f, 300.0f, new[] { "Coolant Temperature" }, "CoolantTemp [C]")
        {
        }
    }

    /// <summary>
    ///     Calibration option, to enable the failsafe value for the coolant temp failsafe
    /// </summary>
    public class CoolantTempFailsafeOn : ClampOverrideEnableCalibrationOptionFromAIC
    {
        public const string NAME = "Coolant Temp Failsafe On";

        /// <summary>
        /// This toggles the failsafe value set in CoolantTempFailsafe.
        /// </summary>
        public CoolantTempFailsafeOn()
            : base(NAME, new[] { "Coolant Temperature" }, "CoolantTemp [C]")
        {
        }
    }
}
