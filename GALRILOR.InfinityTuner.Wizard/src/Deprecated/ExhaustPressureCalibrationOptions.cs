namespace GALRILOR.InfinityTuner.Wizard.Deprecated {

    /// <summary>
    ///     Calibration option, to read the bool value for exhaust pressure sensor installed
    /// </summary>
    public class ExhaustPressureSensorInstalled : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME = "Exhaust Pressure Sensor Installed";

        /// <summary>
        /// The field name includes the trailing "?", so it has to match exactly.
        /// </summary>
        public ExhaustPressureSensorInstalled()
            : base(NAME, "Exhaust Pressure", "HasEBPSensor?")
        {
        }
    }

    /// <summary>
    ///     Calibration option, to get a value between 0.0f and 0.98f for exhaust pressure sensor smoothing
    /// </summary>
    public class ExhaustPressureSmoothing : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Exhaust Pressure Smoothing";

        /// <summary>
        /// Smoothing stops at 0.98, the same limit as the other pressure sensors.
        /// </summary>
        public ExhaustPressureSmoothing()
            : base(NAME, 0.0f, 0.98f, "Exhaust Pressure", "EBP_filt")
        {
        }
    }

    /// <summary>
    ///     Calibration option, to get a value between 0.0f and 5.0f for exhaust pressure sensors volts min and max
    /// </summary>
    public class ExhaustPressureVoltsMinMax : InputCalibrationOptionFromAIC
    {
        public const string NAME = "Exhaust Pressure Volts Min | Exhaust Pressure Volts Max";
 
        /// <summary>
        /// The volts range covers the 0 to 5 V sensor input.
        /// </summary>
        public ExhaustPressureVoltsMinMax()
            : base(NAME, 0.0f, 5.0f, new[] { "Exhaust Pressure" }, "EBP_raw")
        {
        }
    }

    /// <summary>
    ///     Calibration option, to get a value between 0.0f and 1150.0f for min and max exhaust pressure calibration
    /// </summary>
    public class ExhaustPressureCalMinMax : ClampOutputCalibrationOptionFromAIC
    {
        public const string NAME = "Exhaust Pressure Cal Min | Exhaust Pressure Cal Max";
 
        /// <summary>
        /// The cal range goes up to 1150 on the output side.
        /// </summary>
        public ExhaustPressureCalMinMax()
            : base(NAME, 0.0f, 1150.0f, new[] { "Exhaust Pressure" }, "EBP_raw")
        {
        }
    }

    /// <summary>
    ///     Calibration option, to enable the output clamp for exhaust pressure
    /// </summary>
    public class ExhaustPressureClampOutput : ClampOutputEnableCalibrationOptionFromAIC
    {
        public const string NAME = "Exhaust Pressure Clamp Output";
 
        public ExhaustPressureClampOutput()
            : base(NAME, new[] { "Exhaust Pressure" }, "EBP_raw")
        {
        }
    }

    /// <summary>
    ///     Calibration option, to get a value for exhaust pressure for when a failsafe override is applied
    /// </summary>
    public class ExhaustPressureFailsafe : ClampOverrideCalibrationOptionFromAIC
    {
        public const string NAME = "Exhaust Pressure Failsafe";
 
        /// <summary>
        /// The failsafe limit of 700 is lower than the cal max of 1150.
        /// </summary>
        public ExhaustPressureFailsafe()
            : base(NAME, 0.0f, 700.0f, new[] { "Exhaust Pressure" }, "EBP_raw")
        {
        }
    }

    /// <summary>
    ///     Calibration option, to enable failsafe for exhaust pressure
    /// </summary>
    public class ExhaustPressureFailsafeOn : ClampOverrideEnableCalibrationOptionFromAIC
    {
        public const string NAME = "Exhaust Pressure Failsafe On";
 
        /// <summary>
        /// This toggles the failsafe; the failsafe value is held by ExhaustPressureFailsafe.
        /// </summary>
        public ExhaustPressureFailsafeOn()
            : base(NAME, new[] { "Exhaust Pressure" }, "EBP_raw")
        {
        }
    }
}
