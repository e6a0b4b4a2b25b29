namespace GALRILOR.InfinityTuner.Wizard.Deprecated {

    /// <summary>
    ///     Calibration option, gets a bool value for the baro sensor
    /// </summary>
    public class BaroPressureSensorInstalled : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME = "Baro Pressure Sensor Installed";

        /// <summary>
        /// The field name includes the trailing "?", so it has to match exactly.
        /// </summary>
        public BaroPressureSensorInstalled()
            : base(NAME, "Barometeric Pressure", "HasBaroSensor?")
        {
        }
    }

    /// <summary>
    ///     Calibration option, gets a value between 0.0f and 0.98f, naming not known
    /// </summary>
    public class BaroPressureSmoothing : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Baro Pressure Smoothing";

        /// <summary>
        /// Smoothing stops at 0.98, so the filter never reaches 1.0.
        /// </summary>
        public BaroPressureSmoothing()
            : base(NAME, 0.0f, 0.98f, "Barometeric Pressure", "Baro_filt")
        {
        }
    }

    /// <summary>
    ///     Calibration option, gets ranges between 0.0f and 5.0f for the voltage at the baro sensor for 'cal' min and max
    /// </summary>
    public class BaroPressureVoltsMinMax : InputCalibrationOptionFromAIC
    {
        public const string NAME = "Baro Pressure Volts Min | Baro Pressure Volts Max";

        /// <summary>
        /// Volts min/max works on the input side of the calibration, within the 0 to 5 V sensor
        /// supply.
        /// </summary>
        public BaroPressureVoltsMinMax()
            : base(NAME, 0.0f, 5.0f, new[] { "Barometeric Pressure" }, "Baro_raw")
        {
        }
    }

    /// <summary>
    ///     Calibration option, gets ranges between 0.0f and 350.0f for min and max calibration of the barometric pressure
    /// </summary>
    public class BaroPressureCalMinMax : ClampOutputCalibrationOptionFromAIC
    {
        public const string NAME = "Baro Pressure Cal Min | Baro Pressure Cal Max";

        /// <summary>
        /// Cal min/max works on the output side, in pressure units, while the volts option above
        /// sets the input.
        /// </summary>
        public BaroPressureCalMinMax()
            : base(NAME, 0.0f, 350.0f, new[] { "Barometeric Pressure" }, "Baro_raw")
        {
        }
    }

    /// <summary>
    ///     Calibration option, action to enable clamp output for barometric pressure
    /// </summary>
    public class BaroPressureClampOutput : ClampOutputEnableCalibrationOptionFromAIC
    {
        public const string NAME = "Baro Pressure Clamp Output";

        public BaroPressureClampOutput()
            : base(NAME, new[] { "Barometeric Pressure" }, "Baro_raw")
        {
        }
    }

    /// <summary>
    ///     Calibration option, gets a value between 0.0f and 125.0f which can provide a failsafe value for barometric pressure
    ///     sensor
    /// </summary>
    public class BaroPressureFailsafe : ClampOverrideCalibrationOptionFromAIC
    {
        public const string NAME = "Baro Pressure Failsafe";

        /// <summary>
        /// The failsafe upper limit of 125 is lower than the cal limit of 350.
        /// </summary>
        public BaroPressureFailsafe()
            : base(NAME, 0.0f, 125.0f, new[] { "Barometeric Pressure" }, "Baro_raw")
        {
        }
    }

    /// <summary>
    ///     Calibration option, gets an action to allow for a failsafe value for barometric pressure
    /// </summary>
    public class BaroPressureFailsafeOn : ClampOverrideEnableCalibrationOptionFromAIC
    {
        public const string NAME = "Baro Pressure Failsafe On";

        public BaroPressureFailsafeOn()
            : base(NAME, new[] { "Barometeric Pressure" }, "Baro_raw")
        {
        }
    }
}
