namespace GALRILOR.InfinityTuner.Wizard.Deprecated {

    /// <summary>
    ///     Calibration option, gets a bool value for the availability and usage of a fuel pressure sensor
    /// </summary>
    public class FuelPressureSensorInstalled : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME = "Fuel Pressure Sensor Installed";

        /// <summary>
        /// The field name includes the trailing "?", so it has to match exactly.
        /// </summary>
        public FuelPressureSensorInstalled()
            : base(NAME, "Fuel Pressure", "HasFuelPressSensor?")
        {
        }
    }

    /// <summary>
    ///     Calibration option, to get a value between 0.0f and 0.98f for the 'Fuel Pressure' smoothing (exact no calibration
    ///     naming known)
    /// </summary>
    public class FuelPressureSmoothing : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Fuel Pressure Smoothing";

        /// <summary>
        /// Smoothing stops at 0.98 so the filter never reaches 1.0.
        /// </summary>
        public FuelPressureSmoothing()
            : base(NAME, 0.0f, 0.98f, "Fuel Pressure", "FPress_filt")
        {
        }
    }

    /// <summary>
    ///     Calibration option, to get a range between 0.0f and 5.0f for volts min and max
    /// </summary>
    public class FuelPressureVoltsMinMax : InputCalibrationOptionFromAIC
    {
        public const string NAME = "Fuel Pressure Volts Min | Fuel Pressure Volts Max";

        /// <summary>
        /// The volts range covers the 0 to 5 V sensor input.
        /// </summary>
        public FuelPressureVoltsMinMax()
            : base(NAME, 0.0f, 5.0f, new[] { "Fuel Pressure" }, "FPress_raw")
        {
        }
    }

    /// <summary>
    ///     Calibration option, to get a range between 0.0f and 200.0f for fuel pressure cal min and max
    /// </summary>
    public class FuelPressureCalMinMax : ClampOutputCalibrationOptionFromAIC
    {
        public const string NAME = "Fuel Pressure Cal Min | Fuel Pressure Cal Max";

        /// <summary>
        /// The cal range on the output side is 0 to 200.
        /// </summary>
        public FuelPressureCalMinMax()
            : base(NAME, 0.0f, 200.0f, new[] { "Fuel Pressure" }, "FPress_raw")
        {
        }
    }

    /// <summary>
    ///     Calibration option, to enable the fuel pressure sensors output clamp
    /// </summary>
    public class FuelPressureClampOutput : ClampOutputEnableCalibrationOptionFromAIC
    {
        public const string NAME = "Fuel Pressure Clamp Output";

        public FuelPressureClampOutput()
            : base(NAME, new[] { "Fuel Pressure" }, "FPress_raw")
        {
        }
    }

    /// <summary>
    ///     Calibration option, to get a value between 0.0f and 150.0f for the fuel pressure lower bound override / fail safe
    /// </summary>
    public class FuelPressureFailsafe : ClampOverrideCalibrationOptionFromAIC
    {
        public const string NAME = "Fuel Pressure Failsafe";

        /// <summary>
        /// The failsafe limit of 150 is lower than the cal max of 200.
        /// </summary>
        public FuelPressureFailsafe()
            : base(NAME, 0.0f, 150.0f, new[] { "Fuel Pressure" }, "FPress_raw")
        {
        }
    }

    /// <summary>
    ///     Calibration option, to enable the 'ClampOverride', which is also called 'Fail Safe' in Wizard
    /// </summary>
    public class FuelPressureFailsafeOn : ClampOverrideEnableCalibrationOptionFromAIC
    {
        public const string NAME = "Fuel Pressure Failsafe On";

        public FuelPressureFailsafeOn()
            : base(NAME, new[] { "Fuel Pressure" }, "FPress_raw")
        {
        }
    }
}
