/*
 * Declares the oil pressure options. An installed flag and a smoothing setting take a plain
 * section string. Five sensor options take a one-element section array and the shared "OPress_raw"
 * item name. The sensor options are a 0 to 5 volts input pair, a 0 to 200 calibrated pair with its
 * clamp enable, and a failsafe value with its enable.
 */
namespace GALRILOR.InfinityTuner.Wizard.Deprecated
{
    public class OilPressureSensorInstalled : BooleanCalibrationOptionFromNoOp
    {
        public const string NAME = "Oil Pressure Sensor Installed";

        public OilPressureSensorInstalled()
            : base(NAME, "Oil Pressure", "HasOilPressSensor?")
        {
        }
    }

    public class OilPressureSmoothing : SingleCalibrationOptionFromNoOp
    {
        public const string NAME = "Oil Pressure Smoothing";

        /// <summary>
        /// Uses the same 0.0 to 0.98 bounds as the MAP smoothing option.
        /// </summary>
        public OilPressureSmoothing()
            : base(NAME, 0.0f, 0.98f, "Oil Pressure", "OPress_filt")
        {
        }
    }

    public class OilPressureVoltsMinMax : InputCalibrationOptionFromAIC
    {
        public const string NAME = "Oil Pressure Volts Min | Oil Pressure Volts Max";

        public OilPressureVoltsMinMax()
            : base(NAME, 0.0f, 5.0f, new[] { "Oil Pressure" }, "OPress_raw", 0.1f)
        {
        }
    }

    public class OilPressureCalMinMax : ClampOutputCalibrationOptionFromAIC
    {
        public const string NAME = "Oil Pressure Cal Min | Oil Pressure Cal Max";

        public OilPressureCalMinMax()
            : base(NAME, 0, 200, new[] { "Oil Pressure" }, "OPress_raw", 0.1f)
        {
        }
    }

    public class OilPressureClampOutput : ClampOutputEnableCalibrationOptionFromAIC
    {
        public const string NAME = "Oil Pressure Clamp Output";

        public OilPressureClampOutput()
            : base(NAME, new[] { "Oil Pressure" }, "OPress_raw")
        {
        }
    }

    public class OilPressureFailsafe : ClampOverrideCalibrationOptionFromAIC
    {
        public const string NAME = "Oil Pressure Failsafe";

        /// <summary>
        /// The failsafe is bounded 0 to 150, narrower than the 0 to 200 calibrated pair.
        /// </summary>
        public OilPressureFailsafe()
            : base(NAME, 0, 150, new[] { "Oil Pressure" }, "OPress_raw", 0.1f)
        {
        }
    }

    public class OilPressureFailsafeOn : ClampOverrideEnableCalibrationOptionFromAIC
    {
        public const string NAME = "Oil Pressure Failsafe On";

        /// <summary>
        /// Like the clamp enable, the failsafe enable takes no bounds.
        /// </summary>
        public OilPressureFailsafeOn()
            : base(NAME, new[] { "Oil Pressure" }, "OPress_raw")
        {
        }
    }
}
